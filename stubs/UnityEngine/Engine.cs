// Stand-in for the Unity engine's runtime: time, input, physics, IMGUI, application, WWW, and the host's side (Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280x720 here, unlike Unity, which reports the actual window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	// The device: the host sets its state; keys and button presses last one frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		internal static HashSet<string> keysDown = new HashSet<string>();
		internal static bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];

		public static bool GetKeyDown(string key) { return keysDown.Contains(key); }
		public static bool GetMouseButton(int button) { return buttons[button]; }
		public static bool GetMouseButtonDown(int button) { return buttonsDown[button]; }
		public static bool GetMouseButtonUp(int button) { return buttonsUp[button]; }

		// Host side.
		public static void PressKey(string key) { keysDown.Add(key); }
		public static void SetMouseButton(int button, bool down)
		{
			if (down != buttons[button]) (down ? buttonsDown : buttonsUp)[button] = true;
			buttons[button] = down;
		}
		internal static void EndFrame()
		{
			keysDown.Clear();
			buttonsDown = new bool[3];
			buttonsUp = new bool[3];
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
	}

	// Rays against the enabled BoxColliders of active objects; a ray that starts inside a box does not hit it.
	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			return Raycast(new Ray(origin, direction), out hit, Mathf.Infinity);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			return Raycast(new Ray(origin, direction), out hit, maxDistance);
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = maxDistance };
			foreach (GameObject go in Engine.Live())
				foreach (BoxCollider box in go.GetComponents<BoxCollider>())
				{
					if (!box.enabled) continue;
					Vector3 min = go.transform.position + box.center - box.size / 2, max = min + box.size;
					float near = 0, far = float.PositiveInfinity;
					bool miss = false;
					for (int axis = 0; axis < 3 && !miss; axis++)
					{
						float o = axis == 0 ? ray.origin.x : axis == 1 ? ray.origin.y : ray.origin.z;
						float d = axis == 0 ? ray.direction.x : axis == 1 ? ray.direction.y : ray.direction.z;
						float lo = axis == 0 ? min.x : axis == 1 ? min.y : min.z, hi = axis == 0 ? max.x : axis == 1 ? max.y : max.z;
						if (Math.Abs(d) < 1e-9f) { miss = o < lo || o > hi; continue; }
						float t1 = (lo - o) / d, t2 = (hi - o) / d;
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
						miss = near > far;
					}
					bool inside = ray.origin.x > min.x && ray.origin.x < max.x && ray.origin.y > min.y && ray.origin.y < max.y && ray.origin.z > min.z && ray.origin.z < max.z;
					if (!miss && !inside && near < hit.distance)
						hit = new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = box };
				}
			return hit.collider != null;
		}
	}

	// IMGUI: controls drawn this frame are kept for the host to show.
	public static class GUI
	{
		public static GUISkin skin;
		public static string tooltip = "";
		public static List<string> drawn = new List<string>();

		static Vector2 mouse { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }

		static void Draw(string kind, Rect position, GUIContent content)
		{
			drawn.Add(kind + " " + position + " \"" + content.text + "\"");
			if (position.Contains(mouse) && content.tooltip != "") tooltip = content.tooltip;
		}
		public static void Label(Rect position, string text) { Draw("Label", position, new GUIContent(text)); }
		public static bool Button(Rect position, GUIContent content)
		{
			Draw("Button", position, content);
			// This stub returns true on the frame the left button goes down inside the rectangle,
			// while Unity's GUI.Button reports the click on release.
			return Input.GetMouseButtonDown(0) && position.Contains(mouse);
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
	}

	public static class Application
	{
		/// <summary>
		/// Always false in this stub; Unity gives true when running inside the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static void LoadLevel(int index) { Engine.pendingLevel = index; }
		/// <summary>
		/// Only prints the address, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("open URL: " + url); }
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int value) { AddField(fieldName, value.ToString()); }
	}

	// Posts the form over HTTP, through the proxy that the http_proxy setting names; the answer is there when a yield on it resumes.
	public class WWW
	{
		public string text = "";
		public string error;

		/// <summary>
		/// The constructor blocks until the answer arrives or 10 seconds pass, while Unity's WWW
		/// starts the request and returns at once.
		/// </summary>
		public WWW(string url, WWWForm form)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			HttpClientHandler handler = new HttpClientHandler { UseProxy = proxy != null, Proxy = proxy == null ? null : new WebProxy(proxy) };
			try
			{
				using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
				{
					HttpResponseMessage response = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
					text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { error = e.InnerException == null ? e.Message : e.InnerException.Message; }
		}
	}

	// The host's side, not Unity's: levels, frames, prefabs and the world's bookkeeping.
	public static class Engine
	{
		/// <summary>
		/// Each frame advances exactly 0.02 seconds of game time, scaled by timeScale, unlike
		/// Unity, where frame time follows the real clock.
		/// </summary>
		public const float frameSeconds = 0.02f, fixedSeconds = 0.02f;
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static readonly List<string> log = new List<string>();
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static double time, fixedTime;
		internal static float deltaTime;
		internal static int frameCount;
		internal static int? pendingLevel;
		internal static bool building;
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Print(string line) { log.Add(line); Console.WriteLine(line); }
		internal static void Report(Exception e)
		{
			if (e is TargetInvocationException) e = e.InnerException;
			Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		public static IEnumerable<GameObject> Live() { return scene.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); }

		// Builds objects whose Awake waits until the build is done, as a scene's fields are set before Awake.
		public static void Build(Action build)
		{
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in scene.ToList()) Enter(go);
		}

		public static void LoadLevel(int index)
		{
			foreach (GameObject go in scene.Where(g => !g.transform.root.gameObject.keep).ToList()) Remove(go);
			Build(levels[index]);
			Send("OnLevelWasLoaded", index);
		}

		// Holds the object and its children out of the scene: not found, not updated, copied in by Instantiate.
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInTree()) { scene.Remove(t.gameObject); t.gameObject.inScene = false; }
			return go;
		}

		public static void Clear()
		{
			foreach (GameObject go in scene.ToList()) Remove(go);
			scene.Clear(); destroyQueue.Clear(); coroutines.Clear(); log.Clear(); GUI.drawn.Clear();
			time = fixedTime = 0; frameCount = 0; pendingLevel = null;
			Time.timeScale = 1;
			Input.touches = new Touch[0];
			Input.mousePosition = Vector3.zero;
			Input.buttons = new bool[3];
			Input.EndFrame();
			Random.InitState(1);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / frameSeconds); i++) Frame();
		}

		public static void Frame()
		{
			float dt = frameSeconds * Time.timeScale;
			double target = time + dt;
			StartAll();
			while (fixedTime + fixedSeconds <= target + 1e-9)
			{
				fixedTime += fixedSeconds;
				time = fixedTime;
				deltaTime = fixedSeconds;
				Send("FixedUpdate");
				StartAll();
			}
			time = target;
			deltaTime = dt;
			Send("Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) continue;
				if (frameCount < c.resumeFrame || time < c.resumeAt) continue;
				c.Step();
			}
			coroutines.RemoveAll(c => c.done || !c.owner);
			Send("LateUpdate");
			GUI.drawn.Clear();
			GUI.tooltip = "";
			// OnGUI runs once per frame here, while Unity calls it several times per frame, once
			// for each GUI event.
			Send("OnGUI");
			foreach (KeyValuePair<Object, float> entry in destroyQueue.Where(e => e.Value <= time).ToList())
			{
				destroyQueue.Remove(entry);
				if (entry.Key is GameObject) Remove((GameObject)entry.Key);
				else if (entry.Key is Component) { ((Component)entry.Key).gameObject.components.Remove((Component)entry.Key); entry.Key.destroyed = true; }
			}
			Input.EndFrame();
			frameCount++;
			if (pendingLevel.HasValue) { int level = pendingLevel.Value; pendingLevel = null; LoadLevel(level); }
		}

		static void Remove(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInTree())
			{
				t.gameObject.destroyed = true;
				foreach (Component c in t.gameObject.components) c.destroyed = true;
				scene.Remove(t.gameObject);
			}
			if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
		}

		internal static List<Transform> GetComponentsInTree(this GameObject go)
		{
			List<Transform> all = new List<Transform> { go.transform };
			foreach (Transform child in go.transform.children.ToList()) all.AddRange(child.gameObject.GetComponentsInTree());
			return all;
		}

		// Puts a built or cloned hierarchy into the scene and wakes its scripts.
		internal static void Enter(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInTree())
			{
				if (!t.gameObject.inScene) { t.gameObject.inScene = true; scene.Add(t.gameObject); }
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Awake(b);
			}
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
		}

		static void StartAll()
		{
			foreach (GameObject go in Live())
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
					if (b.enabled && !b.started && !b.destroyed)
					{
						b.started = true;
						MethodInfo start = Find(b.GetType(), "Start", 0);
						if (start != null && start.ReturnType == typeof(IEnumerator)) b.StartCoroutine((IEnumerator)Call(b, "Start"));
						else Call(b, "Start");
					}
		}

		static void Send(string message, params object[] args)
		{
			foreach (GameObject go in Live())
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
					if ((b.enabled || message == "OnLevelWasLoaded") && b.started && !b.destroyed && go.activeInHierarchy)
						Call(b, message, args);
		}

		static MethodInfo Find(Type type, string name, int count)
		{
			string key = type.FullName + "." + name + "/" + count;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
				methods[key] = method;
			}
			return method;
		}

		internal static object Invoke(object target, string name, object[] args) { return Find(target.GetType(), name, args.Length).Invoke(target, args); }

		static object Call(MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo method = Find(b.GetType(), name, args.Length);
			if (method == null) return null;
			try { return method.Invoke(b, args); }
			catch (Exception e) { Report(e); return null; }
		}

		// Copies a hierarchy; references inside it are pointed at the copies.
		internal static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer, activeSelf = original.activeSelf };
			scene.Remove(copy);
			copy.inScene = false;
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.CopyLocal(original.transform);
			if (parent != null) { copy.transform.parent = parent; copy.transform.CopyLocal(original.transform); }
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(clone);
				map[c] = clone;
			}
			foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform, map);
			if (parent == null)
				foreach (KeyValuePair<Object, Object> pair in map.ToList())
					if (pair.Key is Component && !(pair.Key is Transform))
						for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
							foreach (FieldInfo field in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
							{
								if (t == typeof(MonoBehaviour)) continue;
								object value = field.GetValue(pair.Key);
								Object mapped;
								if (value is Object && map.TryGetValue((Object)value, out mapped)) value = mapped;
								// Every instance field is copied, private ones too, and reference
								// values such as lists are shared with the original. Unity's
								// Instantiate copies only serialized fields and duplicates
								// serialized arrays and lists.
								field.SetValue(pair.Value, value);
							}
			return copy;
		}
	}
}
