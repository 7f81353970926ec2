// Stands in for the Unity engine: the transform hierarchy, with only the members the scripts call.
// A rotation set on it is normalized, as in the engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		Quaternion m_localRotation = Quaternion.identity;
		Transform m_parent;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting the parent keeps the world position and rotation, as in the engine.
		/// </summary>
		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				if (m_parent != null)
					m_parent.children.Remove(this);
				m_parent = value;
				if (value != null)
					value.children.Add(this);
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Quaternion localRotation
		{
			get { return m_localRotation; }
			set { m_localRotation = value.Normalized(); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { localRotation = m_parent == null ? value : m_parent.rotation.Inverse() * value.Normalized(); }
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * Vector3.Scale(LossyScale(), point);
		}

		Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 scale = LossyScale();
			Vector3 local = rotation.Inverse() * (point - position);
			return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
		}

		Vector3 LossyScale()
		{
			return m_parent == null ? localScale : Vector3.Scale(m_parent.LossyScale(), localScale);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void Rotate(Vector3 eulerAngles) { localRotation = m_localRotation * Quaternion.Euler(eulerAngles); }

		public void Rotate(Vector3 axis, float angle) { localRotation = m_localRotation * Quaternion.AngleAxis(angle, axis); }

		public void LookAt(Vector3 worldPosition)
		{
			if ((worldPosition - position).magnitude > 0)
				rotation = Quaternion.LookRotation(worldPosition - position);
		}

		/// <summary>
		/// A child by name, or a path of names below this transform ("Chasis/Top1").
		/// </summary>
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string part in path.Split('/')) {
				found = found.children.Find(child => child.name == part);
				if (found == null)
					return null;
			}
			return found;
		}
	}
}
