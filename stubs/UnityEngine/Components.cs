// Stands in for the Unity engine: the components that the scripts use, with blank art and sound.
using System.Collections.Generic;

namespace UnityEngine {

	public class Sprite : Object {}
	public class Texture : Object {}

	public class AudioClip : Object {
		public float length = 1;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public float aspect = 0.6f;

		/// <summary>
		/// Returns the first listed object with any Camera, unlike Unity, which returns the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject obj in Engine.objects)
					if (obj.GetComponent<Camera>() != null)
						return obj.GetComponent<Camera>();
				return null;
			}
		}
	}

	public class Renderer : Behaviour {
		public Vector2 size;
		internal bool visible;

		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text;
		public Color color = Color.white;
	}

	public class ParticleEmitter : Component {
		public bool emit;
	}

	public class GUITexture : Behaviour {
		public Texture texture;
		public Rect pixelInset;

		/// <summary>
		/// Assumes a fixed 480 by 800 screen, unlike Unity, which uses the real screen size.
		/// </summary>
		public Rect GetScreenRect () {
			Vector3 p = transform.position;
			Vector3 s = transform.localScale;
			return new Rect(p.x * 480 - s.x * 240 + pixelInset.x, p.y * 800 - s.y * 400 + pixelInset.y,
				s.x * 480 + pixelInset.width, s.y * 800 + pixelInset.height);
		}

		public bool HitTest (Vector3 screenPosition) {
			return GetScreenRect().Contains(screenPosition);
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		bool playing;
		double playEnd, shotEnd;

		public bool isPlaying { get { return enabled && (playing && (clip == null || playEnd > Time.now) || shotEnd > Time.now); } }

		public void Play () {
			playing = true;
			if (clip != null)
				playEnd = Time.now + clip.length;
		}

		public void Pause () { playing = false; }
		public void Stop () { playing = false; }

		/// <summary>
		/// The volume is ignored here, while Unity scales the clip's loudness by it.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volume) {
			if (enabled)
				shotEnd = Time.now + clip.length;
		}
	}

	public class Animator : Behaviour {
		class ClipEvent {
			public string name, method;
			public float seconds, time;
			public bool sent;
		}

		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		List<ClipEvent> events = new List<ClipEvent>();

		public void SetBool (string name, bool value) { bools[name] = value; }

		public bool GetBool (string name) {
			bool value;
			bools.TryGetValue(name, out value);
			return value;
		}

		public IEnumerable<string> trueBools {
			get {
				foreach (KeyValuePair<string, bool> b in bools)
					if (b.Value)
						yield return b.Key;
			}
		}

		public void AddClipEvent (string name, float seconds, string method) {
			events.Add(new ClipEvent { name = name, seconds = seconds, method = method });
		}

		internal void Tick (float dt) {
			foreach (ClipEvent e in events) {
				if (!GetBool(e.name)) {
					e.time = 0;
					e.sent = false;
					continue;
				}
				e.time += dt;
				if (e.time >= e.seconds - 0.0001f && !e.sent) {
					e.sent = true;
					gameObject.SendMessage(e.method);
				}
			}
		}
	}

	public class Collider2D : Component {
		public Vector2 size;

		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		internal Vector2? target;

		public Vector2 position {
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}

		public void MovePosition (Vector2 position) { target = position; }
	}

	public class Collision2D {
		public GameObject gameObject;
	}
}
