// Stands in for the Unity engine: the frame, scaled time, Invoke and coroutines, 2D physics and visibility.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		internal static double now;
	}

	class Call {
		public MonoBehaviour target;
		public string method;
		public IEnumerator routine;
		public double due;
		public int frame;
	}

	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<Call> calls = new List<Call>();
		internal static int frame;
		static List<GameObject[]> contacts = new List<GameObject[]>();
		static double fixedTime;
		const float step = 0.02f;

		public static void Frame (float dt) {
			frame++;
			Time.now += dt * Time.timeScale;
			fixedTime += dt * Time.timeScale;
			Starts();
			while (fixedTime >= step - 0.000001) {
				fixedTime -= step;
				Time.deltaTime = step;
				Send("FixedUpdate");
				Step();
				Flush();
			}
			Time.deltaTime = dt * Time.timeScale;
			Starts();
			Send("Update");
			RunCalls();
			foreach (GameObject obj in objects.ToArray())
				if (obj.GetComponent<Animator>() != null)
					obj.GetComponent<Animator>().Tick(Time.deltaTime);
			Visibility();
			Send("OnGUI");
			Flush();
			Application.LoadPending();
		}

		public static void Send (string message, params object[] args) {
			foreach (GameObject obj in objects.ToArray())
				obj.SendMessage(message, args);
		}

		internal static void Clear () {
			objects.Clear();
			doomed.Clear();
			calls.Clear();
			contacts.Clear();
		}

		internal static void Resume (Call call) {
			if (!call.routine.MoveNext())
				return;
			WaitForSeconds wait = call.routine.Current as WaitForSeconds;
			call.due = Time.now + (wait == null ? 0 : wait.seconds);
			call.frame = frame;
			calls.Add(call);
		}

		static void Starts () {
			foreach (GameObject obj in objects.ToArray())
				foreach (Component component in obj.components.ToArray()) {
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && !behaviour.started) {
						behaviour.started = true;
						behaviour.Call("Start", null);
					}
				}
		}

		static void RunCalls () {
			foreach (Call call in calls.ToArray()) {
				if (!calls.Contains(call) || call.frame >= frame || call.due > Time.now + 0.000001)
					continue;
				calls.Remove(call);
				if (call.routine == null)
					call.target.Call(call.method, null);
				else
					Resume(call);
			}
		}

		static void Flush () {
			foreach (GameObject obj in doomed) {
				objects.Remove(obj);
				calls.RemoveAll(call => call.target.gameObject == obj);
			}
			doomed.Clear();
		}

		/// <summary>
		/// Only OnBecameInvisible is sent, when a renderer stops overlapping the first camera's
		/// view; unlike Unity, OnBecameVisible is never sent.
		/// </summary>
		static void Visibility () {
			Camera camera = Camera.main;
			if (camera == null)
				return;
			Vector2 view = new Vector2(2 * camera.orthographicSize * camera.aspect, 2 * camera.orthographicSize);
			Bounds seen = new Bounds(camera.transform.position, view);
			foreach (GameObject obj in objects.ToArray()) {
				Renderer renderer = obj.renderer;
				if (renderer == null)
					continue;
				Vector2 overlap = Overlap(renderer.bounds, seen);
				bool visible = renderer.enabled && overlap.x > 0 && overlap.y > 0;
				if (renderer.visible && !visible)
					obj.SendMessage("OnBecameInvisible");
				renderer.visible = visible;
			}
		}

		static void Step () {
			Dictionary<GameObject, Vector2> moved = new Dictionary<GameObject, Vector2>();
			foreach (GameObject obj in objects.FindAll(o => o.rigidbody2D != null)) {
				Rigidbody2D body = obj.rigidbody2D;
				Vector2 from = body.position;
				body.position = body.target ?? from + body.velocity * step;
				body.target = null;
				moved[obj] = body.position - from;
			}
			// Unlike Unity, two colliders with no Rigidbody2D between them still get collision
			// messages, and a gap of up to 0.01 counts as touching.
			List<GameObject> solid = objects.FindAll(o => o.collider2D != null);
			List<GameObject[]> touching = new List<GameObject[]>();
			for (int i = 0; i < solid.Count; i++)
				for (int j = i + 1; j < solid.Count; j++) {
					PushOut(solid[i], solid[j], moved);
					Vector2 overlap = Overlap(solid[i].collider2D.bounds, solid[j].collider2D.bounds);
					if (overlap.x >= -0.01f && overlap.y >= -0.01f)
						touching.Add(new GameObject[] { solid[i], solid[j] });
				}
			foreach (GameObject[] pair in touching)
				Collide(pair, Has(contacts, pair) ? "OnCollisionStay2D" : "OnCollisionEnter2D");
			foreach (GameObject[] pair in contacts)
				if (!Has(touching, pair))
					Collide(pair, "OnCollisionExit2D");
			contacts = touching;
		}

		static void PushOut (GameObject a, GameObject b, Dictionary<GameObject, Vector2> moved) {
			Vector2 overlap = Overlap(a.collider2D.bounds, b.collider2D.bounds);
			if (overlap.x <= 0 || overlap.y <= 0)
				return;
			bool alongX = overlap.x < overlap.y;
			float movedA = moved.ContainsKey(a) ? Math.Abs(alongX ? moved[a].x : moved[a].y) : -1;
			float movedB = moved.ContainsKey(b) ? Math.Abs(alongX ? moved[b].x : moved[b].y) : -1;
			if (movedA < 0 && movedB < 0)
				return;
			GameObject mover = movedA >= movedB ? a : b;
			Vector2 from = mover.rigidbody2D.position;
			Vector2 other = (mover == a ? b : a).transform.position;
			float away = (alongX ? from.x < other.x : from.y < other.y) ? -1 : 1;
			float push = away * ((alongX ? overlap.x : overlap.y) + 0.005f);
			mover.rigidbody2D.position = from + (alongX ? new Vector2(push, 0) : new Vector2(0, push));
		}

		static Vector2 Overlap (Bounds a, Bounds b) {
			return new Vector2(Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x),
				Math.Min(a.max.y, b.max.y) - Math.Max(a.min.y, b.min.y));
		}

		static bool Has (List<GameObject[]> pairs, GameObject[] pair) {
			return pairs.Exists(p => p[0] == pair[0] && p[1] == pair[1] || p[0] == pair[1] && p[1] == pair[0]);
		}

		static void Collide (GameObject[] pair, string message) {
			if (objects.Contains(pair[0]))
				pair[0].SendMessage(message, new Collision2D { gameObject = pair[1] });
			if (objects.Contains(pair[1]))
				pair[1].SendMessage(message, new Collision2D { gameObject = pair[0] });
		}
	}
}
