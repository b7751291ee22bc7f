// Stand-in for Unity's built-in components (UnityEngine): Camera, audio, Animator, particles,
// renderers and Light. Not the engine: nothing is drawn or heard; each keeps the state the game's
// scripts set, so a scene can be checked.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// Looks along +z; rotation is ignored.
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public float aspect => (float)Screen.width / Screen.height;
		public Rect pixelRect => new Rect(0, 0, Screen.width, Screen.height);

		// Half the view's height in world units at depth z.
		float HalfHeight(float z) => orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float z = p.z - c.z, h = HalfHeight(z);
			return new Vector3(Screen.width / 2f + (p.x - c.x) / (h * aspect) * Screen.width / 2f,
				Screen.height / 2f + (p.y - c.y) / h * Screen.height / 2f, z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			float h = HalfHeight(s.z);
			return new Vector3(c.x + (s.x - Screen.width / 2f) / (Screen.width / 2f) * h * aspect,
				c.y + (s.y - Screen.height / 2f) / (Screen.height / 2f) * h, c.z + s.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool loop;
		// The clips played, in order.
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) { if (clip != null) played.Add(clip); }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();
		public void SetLayerWeight(int layer, float weight) => weights[layer] = weight;
		public float GetLayerWeight(int layer) => weights.TryGetValue(layer, out float w) ? w : 0;
	}

	// Alive while active and younger than its duration since it was activated.
	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public float duration = 1;
		float activatedAt = Time.time;
		internal override void Activated() => activatedAt = Time.time;
		public bool IsAlive(bool withChildren = true) => gameObject.activeInHierarchy && Time.time - activatedAt < duration;
	}

	public class Renderer : Behaviour { }
	public class SpriteRenderer : Renderer { }
	public class TrailRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		readonly Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) => positions[index] = position;
		public Vector3 GetPosition(int index) => positions[index];
	}

	public class Light : Behaviour { }
}
