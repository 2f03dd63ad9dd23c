// Stand-in for Unity's built-in components and assets (UnityEngine): cameras, lights, renderers, sphere
// colliders and physics, audio, animation states, text meshes and terrain. Art is a blank placeholder:
// textures, clips and animation states are only a name and a size or a length.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object { }

	public class AudioClip : Object
	{
		public float length;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true, isKinematic;
	}

	// Every collider is a sphere about its transform's position.
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public float radius = 0.5f;
		internal bool Live => enabled && gameObject.activeSelf && !destroyed && !gameObject.destroyed;
	}

	public class Light : Behaviour { }

	public class Projector : Behaviour { }

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class TerrainData
	{
		public Vector3 size;
	}

	public class Terrain : Component
	{
		public TerrainData terrainData = new TerrainData();
	}

	public class Camera : Behaviour
	{
		internal static int stamp;
		internal int shown;

		internal override void Toggled(bool value)
		{
			if (value) shown = ++stamp;
		}

		// The enabled camera on an active object that was enabled last.
		internal static Camera Showing => Host.Live().Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Camera>())
			.Where(c => c.enabled).OrderByDescending(c => c.shown).FirstOrDefault();

		// A pinhole with a 60 degree vertical field of view; the viewport's origin is bottom left.
		public Ray ViewportPointToRay(Vector3 p)
		{
			float t = (float)Math.Tan(Math.PI / 6), aspect = (float)Screen.width / Screen.height;
			Vector3 local = new Vector3((p.x - 0.5f) * 2 * t * aspect, (p.y - 0.5f) * 2 * t, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0));
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in Host.Colliders())
			{
				Vector3 oc = c.transform.position - ray.origin;
				float r2 = c.radius * c.radius, along = Vector3.Dot(oc, ray.direction), miss = Vector3.Dot(oc, oc) - along * along;
				if (Vector3.Dot(oc, oc) <= r2 || along < 0 || miss > r2) continue;
				float d = along - (float)Math.Sqrt(r2 - miss);
				if (d <= distance && d < hit.distance) hit = new RaycastHit { collider = c, distance = d };
			}
			return hit.collider != null;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute;
		double end = -1;

		// From Play until the clip's length has passed or Stop; while loop is set, until Stop.
		public bool isPlaying => end >= 0 && (loop || Time.now < end);

		public void Play()
		{
			if (!clip) return;
			Host.Print($"[audio] {name}: {clip.name}");
			end = Time.now + clip.length;
		}

		public void PlayOneShot(AudioClip one)
		{
			if (one) Host.Print($"[audio] {name}: {one.name}");
		}

		public void Stop() => end = -1;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }

	public enum AnimationBlendMode { Blend, Additive }

	public class AnimationState
	{
		public string name;
		public float time, speed = 1, length = 1, weight;
		public int layer;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		internal bool playing;

		internal AnimationState Copy() => (AnimationState)MemberwiseClone();

		internal void Advance(float dt)
		{
			time += speed * dt;
			if (wrapMode == WrapMode.Loop)
				time = length > 0 ? (time % length + length) % length : 0;
			else if (wrapMode == WrapMode.ClampForever)
				time = Math.Clamp(time, 0, length);
			else if (time >= length || time <= 0)
			{
				playing = false;
				time = 0;
			}
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		internal List<AnimationState> states = new List<AnimationState>();

		// The host's way to give an object its placeholder animation states.
		public AnimationState Add(string name, float length)
		{
			AnimationState s = new AnimationState { name = name, length = length };
			states.Add(s);
			return s;
		}

		public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);

		// Playing a state stops the others of its layer, as Unity's default does.
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			foreach (AnimationState o in states.Where(o => o != s && o.layer == s.layer && o.playing))
			{
				o.playing = false;
				o.time = 0;
			}
			s.playing = true;
			return true;
		}

		/// <summary>
		/// CrossFade switches to the state at once with no blend, unlike Unity, which fades over a
		/// default 0.3 seconds.
		/// </summary>
		public void CrossFade(string name) => Play(name);

		public bool IsPlaying(string name) => this[name]?.playing == true;

		public IEnumerator GetEnumerator() => states.GetEnumerator();

		internal override Component Clone()
		{
			Animation a = (Animation)base.Clone();
			a.states = states.Select(s => s.Copy()).ToList();
			return a;
		}
	}
}
