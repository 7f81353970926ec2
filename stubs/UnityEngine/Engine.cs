// Stands in for the Unity engine: the scene and its frame, the one call a host makes. Not part of the
// engine's API; it does the engine's part of calling the scripts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every object in the scene, active or not, in the order made.
		/// </summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		/// <summary>
		/// Empties the scene and lets go of all input, for a new scene.
		/// </summary>
		public static void Clear()
		{
			objects.Clear();
			touching.Clear();
			Input.Release();
			GUI.drawn.Clear();
			Time.frameCount = 0;
			Screen.showCursor = true;
		}

		/// <summary>
		/// One frame: Start on scripts new to the scene, then FixedUpdate, the triggers, the
		/// animations' time, Update and OnGUI, on the enabled scripts of active objects.
		/// </summary>
		public static void Frame()
		{
			Time.frameCount++;
			foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => !s.started)) {
				script.started = true;
				Send(script, "Start");
			}
			foreach (MonoBehaviour script in Started())
				Send(script, "FixedUpdate");
			Triggers();
			foreach (Animation animation in Live<Animation>())
				foreach (AnimationState state in animation.states)
					state.time += state.speed * Time.deltaTime;
			foreach (MonoBehaviour script in Started())
				Send(script, "Update");
			GUI.drawn.Clear();
			foreach (MonoBehaviour script in Started())
				Send(script, "OnGUI");
			Input.EndFrame();
		}

		// A snapshot; a script that a call before it made inactive, disabled or destroyed is passed over.
		static IEnumerable<T> Live<T>() where T : Behaviour
		{
			return Object.FindObjectsOfType(typeof(T)).Cast<T>().ToList()
				.Where(b => b && b.enabled && b.gameObject.active);
		}

		static IEnumerable<MonoBehaviour> Started()
		{
			return Live<MonoBehaviour>().Where(s => s.started);
		}

		static void Triggers()
		{
			var colliders = Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().ToList();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
						now.Add(Tuple.Create(a, b));
				}
			foreach (var pair in now)
				Touch(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (var pair in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2))
				Touch(pair, "OnTriggerExit");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Touch(Tuple<Collider, Collider> pair, string message)
		{
			foreach (MonoBehaviour script in pair.Item1.gameObject.components.OfType<MonoBehaviour>().ToList())
				Send(script, message, pair.Item2);
			foreach (MonoBehaviour script in pair.Item2.gameObject.components.OfType<MonoBehaviour>().ToList())
				Send(script, message, pair.Item1);
		}

		// Calls the script's method of that name, public or not, if it has one. An exception thrown
		// by the script is printed and the frame goes on, as in the engine.
		static void Send(MonoBehaviour script, string name, params object[] args)
		{
			var key = Tuple.Create(script.GetType(), name);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null || !script)
				return;
			try {
				method.Invoke(script, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine("{0} in {1}.{2} on {3}: {4}", e.InnerException.GetType().Name, script.GetType().Name, name, script.name, e.InnerException.Message);
			}
		}
	}
}
