// Stand-in for the game engine, not the engine: audio, renderers, camera and textures with no
// output. A sound or an animation prints one line; a renderer only knows if it is visible.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : Object { }
	public class Font : Object { }

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		float until = -1;

		/// <summary>Playing for the clip's length in scaled time, or for good when looping.</summary>
		public bool isPlaying { get { return Time.time < until; } }

		public void Play()
		{
			until = loop ? float.MaxValue : Time.time + (clip == null ? 0 : clip.length);
			Engine.Print("sound " + (clip == null ? "(none)" : clip.name) + (loop ? " loop" : string.Empty) + " volume " + volume);
		}
	}

	public class Animation : Behaviour
	{
		public void Play() { Engine.Print("animation " + name); }
	}

	public class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();
		public Vector2 GetTextureOffset(string prop) { Vector2 v; return offsets.TryGetValue(prop, out v) ? v : Vector2.zero; }
		public void SetTextureOffset(string prop, Vector2 v) { offsets[prop] = v; }
		public void SetTextureScale(string prop, Vector2 v) { scales[prop] = v; }
	}

	public class Renderer : Component
	{
		public Material material;

		/// <summary>Enabled, active, and its x/z inside the main camera's view.</summary>
		public bool isVisible
		{
			get
			{
				Camera cam = Camera.main;
				if (!enabled || !gameObject.active || cam == null) return false;
				Vector3 p = transform.position - cam.transform.position;
				float h = cam.orthographicSize;
				return System.Math.Abs(p.x) <= h * Screen.width / Screen.height && System.Math.Abs(p.z) <= h;
			}
		}
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public void SetColors(Color start, Color end) { }
		public void SetVertexCount(int count) { System.Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 p) { positions[index] = p; }
	}

	public class TrailRenderer : Renderer
	{
		public float time = 1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	/// <summary>Looks straight down: screen x is world x, screen y is world z.</summary>
	public class Camera : Behaviour
	{
		public float far = 1000, orthographicSize = 30;

		public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); } }
		public static Camera mainCamera { get { return main; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			float k = orthographicSize / (Screen.height / 2f);
			Vector3 o = transform.position;
			return new Ray(new Vector3(o.x + (p.x - Screen.width / 2f) * k, o.y, o.z + (p.y - Screen.height / 2f) * k), -Vector3.up);
		}
	}
}
