// Plain stand-in for the Unity 4 engine (UnityEngine, UnityEngine.UI): not Unity itself. It holds only
// the members the game's scripts call, with plain behaviour, and the Engine class through which a
// host builds the scenes, feeds input and runs frames of simulated time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static Vector2 operator *(Vector2 v, float f) { return new Vector2(v.x * f, v.y * f); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double h = angle * Math.PI / 360;
			float s = (float)Math.Sin(h) / Math.Max(Vector3.Distance(axis, Vector3.zero), 1e-6f);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}

		/// <summary>Rotation by z, then x, then y degrees, as Unity applies Euler angles.</summary>
		public static Quaternion Euler(Vector3 e)
		{
			return AngleAxis(e.y, Vector3.up) * AngleAxis(e.x, new Vector3(1, 0, 0)) * AngleAxis(e.z, Vector3.forward);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		/// <summary>Normalised blend from a to b, with t clamped to 0..1.</summary>
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			// Unity's Slerp moves along the arc at a constant angular speed, so points midway
			// differ slightly from this blend.
			t = Math.Max(0, Math.Min(1, t));
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return n == 0 ? b : new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public enum KeyCode { Escape = 27 }

	/// <summary>
	/// Base of every engine object. As in Unity, a destroyed object compares equal to null.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Clones the original's object with its children and components; returns the clone of the
		/// original's own type (the clone's Transform for a Transform).
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component part = original as Component;
			GameObject source = part == null ? (GameObject)original : part.gameObject;
			GameObject copy = Engine.Clone(source, null, position - source.transform.position);
			copy.name = source.name + "(Clone)";
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return part == null ? (Object)copy : copy.components[source.components.IndexOf(part)];
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.destroying.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		/// <summary>
		/// Only a GameObject is accepted here, and a component throws InvalidCastException; Unity
		/// also takes a component and keeps its object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, inWorld;
		public bool activeSelf { get; private set; }

		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inWorld)
		{
			this.name = name;
			this.inWorld = inWorld;
			activeSelf = true;
			Attach(new Transform());
			if (inWorld)
				Engine.world.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only the flag changes: OnEnable and OnDisable are not called here, whereas Unity calls
		/// them when activation changes.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		internal Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// A component added at run time gets no Awake or OnEnable until its object is woken, which
		/// only scene loads and Instantiate do; Unity calls them at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// Components on inactive children are found here too; Unity's GetComponentInChildren skips
		/// inactive objects by default.
		/// </summary>
		public Component GetComponentInChildren(Type type)
		{
			Component found = components.FirstOrDefault(type.IsInstanceOfType);
			foreach (Transform child in transform.children)
				found = found ?? child.gameObject.GetComponentInChildren(type);
			return found;
		}

		/// <summary>The first active object of that name in the loaded scenes.</summary>
		public static GameObject Find(string name)
		{
			return Engine.world.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	/// <summary>World position, rotation and scale; children keep their own world positions.</summary>
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
			}
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			Engine.routines.Add(r);
			r.Step();
			return new Coroutine();
		}

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.routines.Add(new Engine.Routine { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}
	}

	public sealed class Coroutine { }

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// A real HTTP GET, through the standard proxy setting (http_proxy, https_proxy); the text is
	/// empty when the download fails. Reading text waits for the download.
	/// </summary>
	public class WWW
	{
		readonly Task<string> download;

		public WWW(string url)
		{
			Debug.Log("WWW: GET " + url);
			download = Get(url);
		}

		static async Task<string> Get(string url)
		{
			try
			{
				using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
					return await client.GetStringAsync(url);
			}
			catch (Exception)
			{
				return "";
			}
		}

		public string text { get { return download.Result; } }
	}

	/// <summary>An orthographic camera that maps screen pixels onto the world.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// The camera is always orthographic here. With size 5, a pixel is 2·5/800 = 0.0125 world
		/// units, so the view is 6 by 10 units; a Unity camera may be perspective.
		/// </summary>
		public float orthographicSize = 5;

		public static Camera main
		{
			// The first active object with a Camera counts as main here, whereas Unity picks an
			// enabled camera tagged MainCamera.
			get { return Engine.world.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		float unit { get { return 2 * orthographicSize / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / unit + Screen.width / 2f, (w.y - c.y) / unit + Screen.height / 2f, w.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 o = ScreenToWorldPoint(p);
			return new Ray(new Vector3(o.x, o.y, transform.position.z), Vector3.forward);
		}
	}

	/// <summary>3D box collider, axis aligned around the object's position; size in world units.</summary>
	public class Collider : Behaviour
	{
		/// <summary>
		/// The box is tested only in x and y, ignoring rotation, scale and z; Unity turns and
		/// scales a box collider with its transform.
		/// </summary>
		public Vector3 size = Vector3.one;
	}

	public class BoxCollider : Collider { }

	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D { }

	/// <summary>Falls under gravity unless kinematic.</summary>
	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			// The ray's direction is ignored: any collider covering its origin in x and y is hit,
			// whereas Unity traces along the ray.
			hitInfo = new RaycastHit { collider = Engine.HitTest<Collider>(ray.origin) };
			return hitInfo.collider != null;
		}
	}

	public static class Physics2D
	{
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			// Direction and distance are unused: only a collider covering the origin is returned,
			// while Unity also finds colliders further along the ray.
			return new RaycastHit2D { collider = Engine.HitTest<Collider2D>(origin) };
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioClip : Object { }

	/// <summary>Keeps isPlaying and prints the clip it plays.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// isPlaying stays true until Stop, and nothing is heard; Unity clears it on its own
			// when a non-looping clip ends.
			isPlaying = true;
			Debug.Log("Audio: play " + (clip == null ? "nothing" : clip.name));
		}

		public void Stop()
		{
			isPlaying = false;
			Debug.Log("Audio: stop " + (clip == null ? "nothing" : clip.name));
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Canvas : Behaviour { }

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 480 by 800, while Unity reports the real window or device size.
		/// </summary>
		public static int width { get { return 480; } }
		public static int height { get { return 800; } }
	}

	public static class Time
	{
		public static int frameCount { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Random
	{
		/// <summary>
		/// Reset seeds this with 1, so every run draws the same numbers; Unity seeds randomly at
		/// start-up.
		/// </summary>
		static System.Random generator = new System.Random(1);
		public static int seed { set { generator = new System.Random(value); } }
		public static int Range(int min, int max) { return generator.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}

	/// <summary>Mouse and keys as the host sets them for the coming frame.</summary>
	public static class Input
	{
		internal static bool mouseDown, mouseUp;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>The UNITY_DATA_PATH setting, else the folder Data under the current one.</summary>
		public static string dataPath
		{
			get { return Directory.CreateDirectory(Environment.GetEnvironmentVariable("UNITY_DATA_PATH") ?? "Data").FullName; }
		}

		/// <summary>The scene is switched at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			Engine.quitRequested = true;
		}
	}

	/// <summary>Key=value lines in PlayerPrefs.txt under Application.dataPath, written on every set.</summary>
	public static class PlayerPrefs
	{
		static string path { get { return Path.Combine(Application.dataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Read()
		{
			return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		}

		public static bool HasKey(string key) { return Read().ContainsKey(key); }
		public static int GetInt(string key, int defaultValue) { string v; return Read().TryGetValue(key, out v) ? int.Parse(v) : defaultValue; }

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value.ToString();
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		/// <summary>Nothing is left to write: every set is already in the file.</summary>
		public static void Save() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>
	/// Not part of Unity: the host's side of the stand-in. Scenes are registered by name and built
	/// on load; Frame runs one fixed step of physics, mouse events, Start, Update, coroutines and
	/// invokes, the frame callbacks (tweens), OnGUI, then the end-of-frame destroys and scene switch.
	/// </summary>
	public static class Engine
	{
		public const float deltaTime = 0.02f;
		const float gravity = 9.81f;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<Action> frameCallbacks = new List<Action>();
		public static bool quitRequested;
		internal static readonly List<GameObject> world = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> destroying = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static string pendingLevel;
		static readonly HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static GameObject pressed;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public float due, repeat;
			public int frame = -1;

			/// <summary>Runs the coroutine to its next yield; false once it has ended.</summary>
			public bool Step()
			{
				frame = Time.frameCount;
				bool more = Guard(owner, "coroutine", () => body.MoveNext());
				// Only WaitForSeconds delays a resume. Any other yielded value, such as a nested
				// coroutine or a WWW, resumes next frame, where Unity would wait for it to finish.
				WaitForSeconds wait = more ? body.Current as WaitForSeconds : null;
				due = Time.time + (wait == null ? 0 : wait.seconds);
				return more;
			}
		}

		/// <summary>Destroys every object and clears time, input and pending work, as a fresh start does.</summary>
		public static void Reset()
		{
			world.ToList().ForEach(Remove);
			destroying.Clear();
			routines.Clear();
			contacts.Clear();
			Time.frameCount = 0;
			Time.time = 0;
			pendingLevel = null;
			quitRequested = false;
			pressed = null;
			Application.loadedLevelName = null;
			Random.seed = 1;
		}

		/// <summary>An object outside the scenes, as a prefab is: never updated nor found.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		public static IEnumerable<GameObject> Objects { get { return world.Where(go => go.activeInHierarchy).ToList(); } }

		/// <summary>Loads a scene now, as at the end of a frame.</summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = name;
			EndFrame();
		}

		public static void Press(Vector3 screen) { Input.mousePosition = screen; Input.mouseDown = true; }
		public static void MoveMouse(Vector3 screen) { Input.mousePosition = screen; }
		public static void Release() { Input.mouseUp = true; }
		public static void PressKey(KeyCode key) { Input.keysDown.Add(key); Input.keysUp.Add(key); }

		public static void Frame()
		{
			Time.frameCount++;
			// Time moves by a fixed 0.02 s each frame, whatever the wall clock does; Unity's
			// Time.time follows real time.
			Time.time += deltaTime;
			Physics2DStep();
			if (Input.mouseDown)
			{
				Component hit = HitTest<Component>(Camera.main.ScreenToWorldPoint(Input.mousePosition));
				pressed = hit == null ? null : hit.gameObject;
				Send(pressed, "OnMouseDown", null);
			}
			if (Input.mouseUp && pressed != null)
				Send(pressed, "OnMouseUp", null);
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				// started is set even when Call skips a disabled behaviour, so a behaviour
				// disabled on its first frame never gets Start; Unity calls Start when it is first
				// enabled.
				b.started = true;
				Call(b, "Start", null);
			}
			// No FixedUpdate or LateUpdate is ever called here, unlike Unity.
			foreach (MonoBehaviour b in Behaviours())
				Call(b, "Update", null);
			foreach (Routine r in routines.ToList())
				if (r.owner != null && r.frame != Time.frameCount && r.due <= Time.time + deltaTime / 2)
					Resume(r);
			frameCallbacks.ToList().ForEach(f => f());
			foreach (MonoBehaviour b in Behaviours())
				Call(b, "OnGUI", null);
			Input.mouseDown = Input.mouseUp = false;
			Input.keysDown.Clear();
			Input.keysUp.Clear();
			EndFrame();
		}

		static void Resume(Routine r)
		{
			if (r.body != null)
			{
				if (!r.Step())
					routines.Remove(r);
				return;
			}
			r.frame = Time.frameCount;
			if (r.repeat < 0)
				routines.Remove(r);
			else
				r.due += r.repeat;
			Call(r.owner, r.method, null);
		}

		static void EndFrame()
		{
			DestroyDue();
			if (pendingLevel == null)
				return;
			string name = pendingLevel;
			pendingLevel = null;
			world.Where(go => !Root(go).keep).ToList().ForEach(Remove);
			routines.RemoveAll(r => r.owner == null);
			int first = world.Count;
			Application.loadedLevelName = name;
			if (scenes.ContainsKey(name))
				scenes[name]();
			else
				Debug.LogError("no scene " + name);
			world.Skip(first).ToList().ForEach(Wake);
			DestroyDue();
		}

		static void DestroyDue()
		{
			foreach (KeyValuePair<Object, float> d in destroying.Where(d => d.Value <= Time.time).ToList())
			{
				destroying.Remove(d);
				// A destroyed component, as opposed to a GameObject, is dropped with no effect,
				// whereas Unity removes that component.
				if (d.Key is GameObject)
					Remove((GameObject)d.Key);
			}
		}

		static GameObject Root(GameObject go) { return go.transform.parent == null ? go : Root(go.transform.parent.gameObject); }

		/// <summary>
		/// Removal calls no OnDisable or OnDestroy, which Unity sends to a destroyed object's
		/// scripts.
		/// </summary>
		static void Remove(GameObject go)
		{
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
			go.transform.children.ForEach(t => Remove(t.gameObject));
			world.Remove(go);
		}

		internal static GameObject Clone(GameObject source, Transform parent, Vector3 offset)
		{
			GameObject copy = new GameObject(source.name, true);
			copy.SetActive(source.activeSelf);
			copy.transform.position = source.transform.position + offset;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.parent = parent;
			foreach (Component c in source.components.Skip(1))
			{
				Component part = copy.Attach(c.Copy());
				if (part is MonoBehaviour)
					((MonoBehaviour)part).started = false;
			}
			foreach (Transform child in source.transform.children.ToList())
				Clone(child.gameObject, copy.transform, offset);
			return copy;
		}

		/// <summary>Awake, then OnEnable, for each behaviour of a new object and its children.</summary>
		internal static void Wake(GameObject go)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
			{
				// Call skips disabled behaviours and inactive objects. So a disabled script gets
				// no Awake, though Unity gives it one, and an object that starts inactive never
				// gets Awake, even once it is activated.
				Call(b, "Awake", null);
				if (b.enabled && go.activeInHierarchy)
					Call(b, "OnEnable", null);
			}
			go.transform.children.ForEach(t => Wake(t.gameObject));
		}

		static List<MonoBehaviour> Behaviours()
		{
			return Objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Send(GameObject go, string message, object argument)
		{
			if (go != null)
				go.components.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, message, argument));
		}

		/// <summary>Calls the behaviour's method of that name, if it has one, as Unity does.</summary>
		static void Call(MonoBehaviour b, string name, object argument)
		{
			if (b == null || !b.enabled || !b.gameObject.activeInHierarchy)
				return;
			string key = b.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				Guard(b, name, () => m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { argument }));
		}

		/// <summary>An exception in one callback is logged, and the frame goes on.</summary>
		static T Guard<T>(MonoBehaviour b, string name, Func<T> call)
		{
			try
			{
				return call();
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				Debug.LogError(b.GetType().Name + "." + name + ": " + inner.GetType().Name + ": " + inner.Message);
				return default(T);
			}
		}

		static bool Contains(Component c, Vector3 p)
		{
			Vector3 size = c is Collider ? ((Collider)c).size : (Vector3)((Collider2D)c).size;
			Vector3 d = p - c.transform.position;
			return Math.Abs(d.x) <= size.x / 2 && Math.Abs(d.y) <= size.y / 2;
		}

		/// <summary>The enabled collider of that kind under the point that is nearest the camera.</summary>
		internal static T HitTest<T>(Vector3 point) where T : Component
		{
			return Objects.SelectMany(go => go.components.OfType<T>())
				.Where(c => (c is Collider || c is Collider2D) && ((Behaviour)(Component)c).enabled && Contains(c, point))
				.OrderBy(c => c.transform.position.z).FirstOrDefault();
		}

		static void Physics2DStep()
		{
			foreach (Rigidbody2D body in Objects.Select(go => go.rigidbody2D).Where(r => r != null && !r.isKinematic).ToList())
			{
				body.velocity.y -= gravity * deltaTime;
				body.transform.position += (Vector3)(body.velocity * deltaTime);
				foreach (Collider2D mine in body.gameObject.components.OfType<Collider2D>().Where(c => c.enabled))
					foreach (Collider2D other in Objects.SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.enabled && c.gameObject != body.gameObject).ToList())
					{
						Tuple<Collider2D, Collider2D> pair = Tuple.Create(mine, other);
						Vector3 d = other.transform.position - mine.transform.position;
						bool overlap = Math.Abs(d.x) < (mine.size.x + other.size.x) / 2 && Math.Abs(d.y) < (mine.size.y + other.size.y) / 2;
						// Overlapping colliders are never pushed apart, and the only contact
						// message is OnTriggerEnter2D, so a falling body passes through solid
						// colliders; Unity stops it and also sends exit, stay and collision
						// messages.
						if (!overlap)
							contacts.Remove(pair);
						else if ((mine.isTrigger || other.isTrigger) && contacts.Add(pair))
						{
							Send(body.gameObject, "OnTriggerEnter2D", other);
							Send(other.gameObject, "OnTriggerEnter2D", mine);
						}
					}
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
