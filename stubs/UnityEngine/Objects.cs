// Stands in for the Unity engine: objects, their components, transforms and messages.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// The rotation is ignored, unlike Unity, which applies it to the copy.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = ((GameObject)original).Clone();
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Only a GameObject can be destroyed here; a component fails the cast, whereas Unity
		/// removes just that component.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.doomed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return GetComponent<Transform>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public static GameObject Find (string path) {
			string[] names = path.Split('/');
			foreach (GameObject obj in Engine.objects) {
				Transform t = obj.transform;
				int i = names.Length - 1;
				while (i >= 0 && t != null && t.gameObject.name == names[i]) {
					t = t.parent;
					i--;
				}
				if (i < 0)
					return obj;
			}
			return null;
		}

		public void SendMessage (string method, params object[] args) {
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour)
					((MonoBehaviour)component).Call(method, args);
		}

		internal GameObject Clone () {
			GameObject copy = new GameObject(name);
			copy.components.Clear();
			foreach (Component component in components)
				copy.components.Add(component.CopyTo(copy));
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }

		internal Component CopyTo (GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string method, float time) {
			Engine.calls.Add(new Call { target = this, method = method, due = Time.now + time, frame = Engine.frame });
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume(new Call { target = this, routine = routine });
		}

		internal void Call (string method, object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// Only the parent's position is added, unlike Unity, which also applies the parent's
		/// rotation and scale.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Translate (Vector3 translation) {
			localPosition = localPosition + translation;
		}
	}
}
