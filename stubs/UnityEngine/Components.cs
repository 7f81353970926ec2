// Stands in for the Unity engine: the built-in components the scripts use, each with only the
// members they call and the plain work behind them. There is no renderer and no physics beyond
// what is written here: every collider is a sphere of its radius, and only the terrain is ground.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float maxAngularVelocity = 7;

		// A force on a body of unit mass, over one frame.
		public void AddForce(Vector3 force) { velocity += force * Time.deltaTime; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public float radius = 0.5f;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody)
						return t.rigidbody;
				return null;
			}
		}
	}

	[Flags]
	public enum CollisionFlags { None = 0, CollidedBelow = 4 }

	public class CharacterController : Collider
	{
		/// <summary>
		/// Moves by motion and stops on the terrain, reporting CollidedBelow when it does.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			transform.position += motion;
			Terrain terrain = Terrain.activeTerrain;
			if (terrain == null || transform.position.y > terrain.GroundUnder(transform.position).y)
				return CollisionFlags.None;
			transform.position = terrain.GroundUnder(transform.position);
			return CollisionFlags.CollidedBelow;
		}
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		/// <summary>
		/// The terrain point under the wheel.
		/// </summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			Terrain terrain = Terrain.activeTerrain;
			if (terrain == null)
				return false;
			hit.point = terrain.GroundUnder(transform.position);
			return true;
		}
	}

	/// <summary>
	/// A heightmap: heights[i, j] in world units, its samples spread evenly over size.x along x and
	/// size.z along z from the terrain's position.
	/// </summary>
	public class Terrain : Behaviour
	{
		public float[,] heights = new float[2, 2];
		public Vector3 size = new Vector3(1000, 0, 1000);

		public static Terrain activeTerrain
		{
			get { return (Terrain)FindObjectsOfType(typeof(Terrain)).FirstOrDefault(); }
		}

		/// <summary>
		/// The height under the position, measured from the terrain's own position.
		/// </summary>
		public float SampleHeight(Vector3 worldPosition)
		{
			Vector3 local = worldPosition - transform.position;
			int last0 = heights.GetLength(0) - 1, last1 = heights.GetLength(1) - 1;
			float u = Math.Clamp(local.x / size.x, 0, 1) * last0, v = Math.Clamp(local.z / size.z, 0, 1) * last1;
			int i = Math.Min((int)u, last0 - 1), j = Math.Min((int)v, last1 - 1);
			float fu = u - i, fv = v - j;
			return (heights[i, j] * (1 - fu) + heights[i + 1, j] * fu) * (1 - fv)
				+ (heights[i, j + 1] * (1 - fu) + heights[i + 1, j + 1] * fu) * fv;
		}

		internal Vector3 GroundUnder(Vector3 p)
		{
			return new Vector3(p.x, transform.position.y + SampleHeight(p), p.z);
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get { return FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class AudioSource : Behaviour
	{
		// Plays on awake, as the engine's default.
		public bool isPlaying = true;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class GUITexture : Behaviour
	{
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public float speed = 1;

		public override string ToString() { return name + " time " + time.ToString("0.###") + " speed " + speed.ToString("0.###"); }
	}

	/// <summary>
	/// Its states advance their time by their speed every frame (see Engine).
	/// </summary>
	public class Animation : Behaviour, IEnumerable
	{
		public List<AnimationState> states = new List<AnimationState>();

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}
}
