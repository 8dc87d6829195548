// Stand-in for the Unity engine: physics, rendering, audio, animation and particle components; they keep their state and nothing more.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	/// <summary>No simulation: velocity changes only by AddForce or by the caller; the body is not moved.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic, useGravity = true;
		/// <summary>
		/// Mass is taken as 1, whereas Unity divides Force and Impulse by the body's mass. Here
		/// Force and Acceleration both add force times deltaTime, and the other two modes add force
		/// unchanged.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Force:
				case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
				default: velocity += force; break;
			}
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		/// <summary>
		/// Rotation is ignored: the box is axis-aligned, built from lossyScale times size around
		/// the position plus the scaled center. Unity's world bounds enclose the rotated box.
		/// </summary>
		public Bounds bounds
		{
			get
			{
				Vector3 e = transform.lossyScale;
				Vector3 t = Vector3.Scale(e, size);
				return new Bounds(transform.position + Vector3.Scale(e, center), new Vector3(Math.Abs(t.x), Math.Abs(t.y), Math.Abs(t.z)));
			}
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		static readonly HashSet<(int, int)> ignoradas = new HashSet<(int, int)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			var par = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) ignoradas.Add(par); else ignoradas.Remove(par);
		}

		/// <summary>Tests the ray against the enabled box colliders of active objects on the mask's layers.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float mejor = maxDistance;
			bool tocado = false;
			foreach (GameObject g in Motor.Objetos)
			{
				if (g.destruido || !g.activeInHierarchy || (layerMask & (1 << g.layer)) == 0) continue;
				foreach (Component c in g.componentes)
					if (c is BoxCollider b && b.enabled && Corta(ray, b.bounds, out float d) && d <= mejor)
					{
						mejor = d;
						tocado = true;
						hitInfo = new RaycastHit { transform = g.transform };
					}
			}
			return tocado;
		}

		static bool Corta(Ray r, Bounds b, out float d)
		{
			float tmin = 0, tmax = float.PositiveInfinity;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, v = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			d = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(v[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			d = tmin;
			return tmin <= tmax && !(tmin == 0 && b.Contains(r.origin));
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }

	public class Texture2D : Object
	{
		public int width, height;
		public static int Leidas;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// Unlike Unity, no pixels are copied; only the Leidas counter grows.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { Leidas++; }
		public void Apply() { }
	}

	/// <summary>Bounds: the transform's position and scale.</summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		bool propio;
		public Material sharedMaterial { get { return mat; } set { mat = value; propio = false; } }
		public Material material
		{
			get { if (!propio && mat != null) { mat = new Material(mat); propio = true; } return mat; }
			set { mat = value; propio = false; }
		}
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }

	public class Light : Behaviour { public Color color = Color.white; }
	public static class RenderSettings { public static Color ambientSkyColor; }
	public static class QualitySettings { public static float shadowDistance = 40; }

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Motor.Objetos)
					if (g.tag == "MainCamera" && g.activeInHierarchy && !g.destruido && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public float speed = 1;
		public RuntimeAnimatorController runtimeAnimatorController;
		public void SetBool(string name, bool value) { bools[name] = value; }
		/// <summary>
		/// string.GetHashCode can change between runs on .NET Core, unlike Unity's stable hash, so
		/// a value holds only within one process.
		/// </summary>
		public static int StringToHash(string name) { return name.GetHashCode(); }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool sonando;
		public static int Sonados;
		public bool isPlaying { get { return sonando; } }
		public void Play() { sonando = true; }
		public void Stop() { sonando = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1) { Sonados++; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1) { Sonados++; }
	}
	public static class AudioListener { public static float volume = 1; }

	/// <summary>Plays from its enabling for duration seconds of game time, then it is stopped and no longer alive.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1, time;
		bool sonando, parado = true;
		public bool isPlaying { get { return sonando; } }
		public bool isStopped { get { return parado; } }
		public void Play(bool withChildren = true) { sonando = true; parado = false; }
		public void Stop(bool withChildren = true) { sonando = false; parado = true; }
		public void Clear(bool withChildren = true) { }
		public bool IsAlive(bool withChildren = true) { return !parado; }
		internal override void AlActivar() { time = 0; Play(); }
		internal void Correr(float dt)
		{
			if (!sonando) return;
			time += dt;
			if (time >= duration) Stop();
		}
	}

	public class ParticleEmitter : Component { public float maxEmission; }
}
