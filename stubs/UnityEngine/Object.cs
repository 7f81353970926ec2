// Stands in for the Unity engine: objects, game objects and components, with only the members the
// scripts call. As in the engine, a destroyed Object compares equal to null and is false as a bool.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool destroyed;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		internal virtual bool gone { get { return destroyed; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.gone, bNull = ReferenceEquals(b, null) || b.gone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		/// <summary>
		/// Copies a game object with its children and components into the scene. Field values are
		/// copied; those that point inside the copied object are pointed at the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			// The argument is cast to GameObject, so passing a component throws here, while Unity
			// accepts a component, copies its whole game object and returns the matching component
			// of the copy.
			GameObject copy = CopyTree((GameObject)original, null, map);
			foreach (var pair in map) {
				if (pair.Key is Transform || !(pair.Key is Component))
					continue;
				// Only public instance fields are copied here, while Unity copies serialized
				// fields, which also include private ones marked SerializeField and leave out
				// public ones marked NonSerialized.
				foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
					object value = field.GetValue(pair.Key);
					Object mapped;
					if (value is Object && map.TryGetValue((Object)value, out mapped))
						value = mapped;
					field.SetValue(pair.Value, value);
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			Transform from = original.transform, to = copy.transform;
			to.parent = parent;
			to.localPosition = from.localPosition;
			to.localRotation = from.localRotation;
			to.localScale = from.localScale;
			map[original] = copy;
			map[from] = to;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
				map[component] = copy.AddComponent(component.GetType());
			foreach (Transform child in from.children.ToList())
				CopyTree(child.gameObject, to, map);
			return copy;
		}

		public static void DestroyImmediate(Object obj)
		{
			// A component passed here fails this cast, while Unity's DestroyImmediate removes just
			// that component.
			var gameObject = (GameObject)obj;
			gameObject.transform.parent = null;
			foreach (Transform child in gameObject.transform.children.ToList())
				DestroyImmediate(child.gameObject);
			Engine.objects.Remove(gameObject);
			gameObject.destroyed = true;
		}

		/// <summary>
		/// Every component of that type on active objects (or the active objects themselves), in an
		/// array of that very type.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.objects.Where(g => g.active)
				.SelectMany(g => type == typeof(GameObject) ? new Object[] { g } : g.components.Where(type.IsInstanceOfType).ToArray())
				.ToList();
			var result = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		// Each object has its own active flag, as in the engine's old API.
		public bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.active && g.tag == tag).ToArray();
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(required.type) == null)
					AddComponent(required.type);
			var component = (Component)Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			return component;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		internal override bool gone { get { return destroyed || owner.destroyed; } }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public sealed class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}
}
