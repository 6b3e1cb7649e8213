// Stand-in for Unity's rendering, audio, animation and camera components: they hold state only, nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Material : Object { }

	public sealed class AudioClip : Object
	{
		float len = 1f;
		public float length { get { return len; } }
	}

	public sealed class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
	}

	/// <summary>Knows what it plays: a clip plays for its length (unscaled time) unless it loops.</summary>
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get; set; } = 1f;
		public bool playOnAwake { get; set; }
		float startedAt = -1f;
		public bool isPlaying {
			get {
				if (startedAt < 0 || clip == null) return false;
				return loop || Time.unscaledTime - startedAt < clip.length;
			}
		}
		public void Play () { startedAt = Time.unscaledTime; }
		public void Stop () { startedAt = -1f; }
	}

	public sealed class Animator : Behaviour
	{
		Dictionary<int, object> parameters = new Dictionary<int, object> ();
		public static int StringToHash (string name) { return name.GetHashCode (); }
		public void SetBool (string name, bool value) { parameters [StringToHash (name)] = value; }
		public void SetBool (int id, bool value) { parameters [id] = value; }
		public void SetFloat (string name, float value) { parameters [StringToHash (name)] = value; }
		public void SetFloat (int id, float value) { parameters [id] = value; }
		public float GetFloat (string name) { return GetFloat (StringToHash (name)); }
		public float GetFloat (int id) { object v; return parameters.TryGetValue (id, out v) && v is float ? (float)v : 0f; }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public void SetPositions (Vector3[] p) { positions = (Vector3[])p.Clone (); }
	}

	public sealed class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
	}

	// The legacy particle system (ParticleEmitter, EllipsoidParticleEmitter, ParticleRenderer), as state.
	public class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
		public float minSize { get; set; }
		public float maxSize { get; set; }
		public float minEnergy { get; set; }
		public float maxEnergy { get; set; }
	}
	public sealed class EllipsoidParticleEmitter : ParticleEmitter { }
	public sealed class ParticleRenderer : Renderer { }

	/// <summary>An orthographic view: world points map to screen pixels through the camera's position and rotation.</summary>
	public sealed class Camera : Behaviour
	{
		public Color backgroundColor { get; set; }
		public float orthographicSize { get; set; } = 5f;

		public static Camera main {
			get {
				foreach (GameObject go in Host.AllObjects ())
					if (go.tag == "MainCamera" && go.activeInHierarchy) {
						Camera c = go.GetComponent<Camera> ();
						if (c != null && c.enabled) return c;
					}
				return null;
			}
		}

		float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }

		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 l = Quaternion.Inverse (transform.rotation) * (p - transform.position);
			return new Vector3 (Screen.width / 2f + l.x * PixelsPerUnit, Screen.height / 2f + l.y * PixelsPerUnit, l.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 s)
		{
			Vector3 l = new Vector3 ((s.x - Screen.width / 2f) / PixelsPerUnit, (s.y - Screen.height / 2f) / PixelsPerUnit, s.z);
			return transform.position + transform.rotation * l;
		}

		/// <summary>
		/// The view is orthographic and sees what lies just behind the camera plane too (the game's camera follows
		/// one unit above the player, level with the world buttons), so a ray starts 20 units back.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 s)
		{
			return new Ray (ScreenToWorldPoint (new Vector3 (s.x, s.y, -20f)), transform.rotation * new Vector3 (0, 0, 1));
		}
	}
}
