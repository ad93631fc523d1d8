// A plain stand-in for the Unity engine, not the engine: only the members that src/ calls, and
// Scene, the host's part of Unity's player loop (Start, Update, coroutines). No rendering, and no
// physics beyond a raycast against box colliders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Copies only the name and tag onto a new object with a fresh transform, whereas Unity
		/// copies every component and appends (Clone) to the name.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;
		readonly List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		// This stand-in has no parents, so the hierarchy is the object itself.
		public bool activeInHierarchy { get { return active; } }
		public void SetActive (bool value) { active = value; }

		/// <summary>
		/// Runs no Awake or OnEnable, unlike Unity, which calls them at once on an active object;
		/// here the first RunFrame calls Start.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components)
				if (component is T found) return found;
			return null;
		}

		internal List<Component> Components () { return new List<Component>(components); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Rotate (float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
		public Vector3 TransformPoint (Vector3 point) { return position + rotation * point; }
		public Vector3 InverseTransformPoint (Vector3 point) { return Quaternion.Inverse(rotation) * (point - position); }
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>
		/// Returns nothing, unlike Unity's Coroutine handle, and the routine keeps running after
		/// its object is deactivated, which in Unity stops it.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Scene.Resume(new Scene.Coroutine { routine = routine }); }
		public static void print (object message) { Console.WriteLine(message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 Lerp (Vector2 a, Vector2 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }
		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public override string ToString () { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return Axis(y, new Vector3(0, 1, 0)) * Axis(x, new Vector3(1, 0, 0)) * Axis(z, new Vector3(0, 0, 1));
		}
		static Quaternion Axis (float degrees, Vector3 axis) {
			float half = degrees * MathF.PI / 360f, s = MathF.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
		}
		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion p = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(p.x, p.y, p.z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color Lerp (Color a, Color b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t) { a = a.a + (b.a - a.a) * t };
		}
	}

	public static class Mathf {
		public static int Min (int a, int b) { return Math.Min(a, b); }
	}

	public static class Time {
		public static float deltaTime;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public enum KeyCode { D }

	// The host sets the input for the coming frame; Scene.RunFrame clears the presses after it.
	public static class Input {
		public static Vector3 mousePosition;
		public static readonly HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>();
		public static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();

		public static void Press (string button) { held.Add(button); pressed.Add(button); }
		public static bool GetKeyDown (KeyCode key) { return keysPressed.Contains(key); }
		public static bool GetButton (string button) { return held.Contains(button); }
		public static bool GetButtonDown (string button) { return pressed.Contains(button); }
	}

	public class Texture : Object { }

	public enum TextureFormat { RGBAHalf }

	public enum FilterMode { Point }

	public class Texture2D : Texture {
		public FilterMode filterMode;
		readonly int width;
		readonly Color[] pixels;

		public Texture2D (int width, int height) {
			this.width = width;
			pixels = new Color[width * height];
		}
		public Texture2D (int width, int height, TextureFormat format, bool mipChain, bool linear) : this(width, height) { }

		/// <summary>
		/// Coordinates outside the texture throw here, whereas Unity clamps or repeats them by the
		/// texture's wrap mode.
		/// </summary>
		public Color GetPixel (int x, int y) { return pixels[y * width + x]; }
		public void SetPixel (int x, int y, Color color) { pixels[y * width + x] = color; }
		// There is no GPU copy to upload to.
		public void Apply () { }
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	/// <summary>
	/// One shared material, whereas Unity's material property gives the renderer its own copy on
	/// first use.
	/// </summary>
	public class Renderer : Component {
		public Material material = new Material();
	}

	public class AnimationClip : Object { }

	public class AnimationState {
		public float normalizedTime, speed;
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		public bool isPlaying;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// A clip name with no state gets a new state here, where Unity returns null.
		/// </summary>
		public AnimationState this[string clipName] {
			get {
				if (!states.ContainsKey(clipName)) states[clipName] = new AnimationState();
				return states[clipName];
			}
		}
		/// <summary>
		/// Only sets the flag, which nothing here clears, and returns nothing, whereas Unity's Play
		/// returns a bool.
		/// </summary>
		public void Play () { isPlaying = true; }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Vector3 point;
		public Transform transform;
		public Collider collider;
		public Vector2 textureCoord;
	}

	// A box of the given size around its transform's position, turned with it.
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (GameObject o in Scene.objects)
					if (o.tag == "MainCamera" && o.activeSelf && o.GetComponent<Camera>() != null) return o.GetComponent<Camera>();
				return null;
			}
		}

		// The screen point moves the ray's start in world units across the camera's view.
		public Ray ScreenPointToRay (Vector3 screenPoint) {
			Quaternion r = transform.rotation;
			return new Ray(transform.position + r * new Vector3(screenPoint.x, screenPoint.y, 0), r * new Vector3(0, 0, 1));
		}
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject o in Scene.objects) {
				Collider box = o.activeSelf ? o.GetComponent<Collider>() : null;
				if (box == null) continue;
				Vector3 p = box.transform.InverseTransformPoint(ray.origin), d = Quaternion.Inverse(box.transform.rotation) * ray.direction;
				float[] start = { p.x, p.y, p.z }, dir = { d.x, d.y, d.z }, size = { box.size.x, box.size.y, box.size.z };
				float enter = float.MinValue, exit = float.MaxValue;
				int face = 0;
				for (int i = 0; i < 3; i++) {
					if (dir[i] == 0) {
						if (Math.Abs(start[i]) > size[i] / 2) exit = float.MinValue;
						continue;
					}
					float t1 = (-size[i] / 2 - start[i]) / dir[i], t2 = (size[i] / 2 - start[i]) / dir[i];
					if (Math.Min(t1, t2) > enter) { enter = Math.Min(t1, t2); face = i; }
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter > exit || enter < 0 || enter >= nearest) continue;
				nearest = enter;
				// The texture spans the hit face along its two other axes, in order.
				int u = face == 0 ? 1 : 0, v = face == 2 ? 1 : 2;
				hit.point = ray.origin + ray.direction * enter;
				hit.collider = box;
				hit.transform = box.transform;
				// Unity fills textureCoord only for mesh colliders; here every box hit gets
				// coordinates on the face it hit.
				hit.textureCoord = new Vector2((start[u] + dir[u] * enter) / size[u] + 0.5f, (start[v] + dir[v] * enter) / size[v] + 0.5f);
			}
			return hit.collider != null;
		}
	}

	// The host's part of Unity's player loop.
	public static class Scene {
		internal class Coroutine {
			public IEnumerator routine;
			public float wait;
			public int frame;
		}

		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static int frame;

		public static void Clear () {
			objects.Clear();
			coroutines.Clear();
			Input.held.Clear();
			Input.mousePosition = new Vector3();
		}

		// Start once, then Update, on each MonoBehaviour of an active GameObject, then the
		// coroutines that are due: WaitForSeconds after that much frame time, others a frame on.
		public static void RunFrame (float deltaTime) {
			frame++;
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeSelf)
					foreach (Component c in o.Components())
						if (c is MonoBehaviour b) behaviours.Add(b);
			foreach (MonoBehaviour b in behaviours)
				if (!b.started) {
					b.started = true;
					Call(b, "Start");
				}
			foreach (MonoBehaviour b in behaviours)
				Call(b, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (c.frame < frame && (c.wait -= deltaTime) <= 0) {
					coroutines.Remove(c);
					Resume(c);
				}
			Input.pressed.Clear();
			Input.keysPressed.Clear();
		}

		internal static void Resume (Coroutine c) {
			if (!c.routine.MoveNext()) return;
			WaitForSeconds seconds = c.routine.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds resumes on a later frame, WaitForEndOfFrame
			// included, whereas in Unity WaitForEndOfFrame resumes at the end of the same frame.
			c.wait = seconds != null ? seconds.seconds : 0;
			c.frame = frame;
			coroutines.Add(c);
		}

		static void Call (MonoBehaviour b, string method) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, null);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		public Color color;
		/// <summary>
		/// A transform apart from gameObject.transform, unlike Unity, where an Image's
		/// rectTransform is its object's own transform.
		/// </summary>
		public RectTransform rectTransform = new RectTransform();
	}

	public class Button : Behaviour { }

	public class Toggle : Behaviour { }
}
