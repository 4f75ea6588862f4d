// Stand-in for the Unity engine (UnityEngine), which can't be had here: one scene of game objects,
// the frame loop with its messages, coroutines, PlayerPrefs in a file, and the few engine types the
// scripts use. It is not Unity; it only lets the game's scripts run as they would in the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		/// <summary>A component's name is its game object's.</summary>
		public string name
		{
			get => this is Component component ? component.gameObject.name : objectName;
			set
			{
				if (this is Component component)
					component.gameObject.name = value;
				else
					objectName = value;
			}
		}

		/// <summary>
		/// Gives only the name, unlike Unity, whose Object.ToString adds the type in parentheses
		/// after the name.
		/// </summary>
		public override string ToString() => name;

		public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

		/// <summary>Copies the object with its children and components; fields that point inside the
		/// original point at the copy. The copy is a top object until it is given a parent.</summary>
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<object, object>();
			var source = original as GameObject ?? ((Component)original).gameObject;
			var copy = Copy(source, null, map);
			copy.name += "(Clone)";
			var components = copy.Tree().SelectMany(g => g.components).ToList();
			foreach (var component in components)
				for (var type = component.GetType(); type != null; type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = field.GetValue(component);
						if (value != null && map.TryGetValue(value, out var inside))
							field.SetValue(component, inside);
						else if (value is Events.UnityEventBase || value is IList && !(value is Array))
							field.SetValue(component, Activator.CreateInstance(value.GetType(), value is IList ? new[] { value } : null));
					}
			foreach (var component in components.Where(c => c.gameObject.activeInHierarchy))
				EngineLoop.Awaken(component);
			return (Object)map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, self = source.self };
			copy.transform.SetParent(parent, false);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (var component in source.components)
			{
				var twin = (Component)component.MemberwiseClone();
				twin.gameObject = copy;
				twin.awoke = twin.started = false;
				copy.components.Add(twin);
				map[component] = twin;
			}
			foreach (var child in source.transform.children)
				Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>Destroys a game object now, or after t seconds of game time.</summary>
		public static void Destroy(Object obj, float t = 0)
		{
			// Takes only game objects: a component passed here throws an InvalidCastException,
			// where Unity removes just that component. With no delay the object goes at once,
			// while Unity destroys it at the end of the current frame.
			var gameObject = (GameObject)obj;
			if (t > 0)
			{
				EngineLoop.doomed.Add((gameObject, EngineLoop.time + t));
				return;
			}
			if (gameObject.destroyed)
				return;
			EngineLoop.Change(gameObject, () => { foreach (var g in gameObject.Tree()) g.destroyed = true; });
			gameObject.transform.Detach();
		}

		public static T[] FindObjectsOfType<T>() where T : Component =>
			EngineLoop.All().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal bool self = true, destroyed;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			// Every object gets a RectTransform, so UI objects and scene objects alike can be laid out.
			transform = new RectTransform { gameObject = this };
			EngineLoop.roots.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => self;
		public bool activeInHierarchy => !destroyed && self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public bool active
		{
			get => activeInHierarchy;
			set => SetActive(value);
		}

		public void SetActive(bool value)
		{
			if (self != value)
				EngineLoop.Change(this, () => self = value);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(required.type.IsInstanceOfType))
					AddComponent(required.type);
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (activeInHierarchy)
				EngineLoop.Awaken(component);
			return component;
		}

		public T GetComponent<T>() => GetComponents<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		public T GetComponentInChildren<T>() where T : class =>
			!activeInHierarchy ? null : GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		/// <summary>
		/// Matches the name alone, unlike Unity's Find, which also reads a name with slashes as a
		/// path down the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => EngineLoop.All().FirstOrDefault(g => g.activeInHierarchy && g.name == name);

		/// <summary>Calls the method on every script of the object, with value as its argument if given.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var found = false;
			foreach (var component in components.ToArray())
				found |= EngineLoop.Send(component, methodName, value == null ? new object[0] : new[] { value });
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoke, started;
		internal int born;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on == value)
					return;
				on = value;
				if (awoke && gameObject.activeInHierarchy)
					EngineLoop.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Returns nothing, unlike Unity, which returns a Coroutine that StopCoroutine can take.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => EngineLoop.Step(this, routine);

		public void StartCoroutine(string methodName) =>
			StartCoroutine((IEnumerator)EngineLoop.Method(GetType(), methodName, 0).Invoke(this, null));
	}

	public class Transform : Component
	{
		public Transform parent;
		internal readonly List<Transform> children = new List<Transform>();

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			if (gameObject.destroyed)
				return;
			EngineLoop.Change(gameObject, () =>
			{
				Detach();
				parent = newParent;
				if (newParent == null)
					EngineLoop.roots.Add(gameObject);
				else
					newParent.children.Add(this);
			});
		}

		internal void Detach()
		{
			if (parent == null)
				EngineLoop.roots.Remove(gameObject);
			else
				parent.children.Remove(this);
		}
	}

	public class RectTransform : Transform { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The engine's frame loop: 60 frames a game second, FixedUpdate every 0.02 s from time 0.</summary>
	public static class EngineLoop
	{
		public const double FrameTime = 1.0 / 60, FixedStep = 0.02;
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<(GameObject gameObject, double due)> doomed = new List<(GameObject, double)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		internal static double time, fixedTime;
		public static int frameCount;

		/// <summary>Empties the scene and sets game time back to 0.</summary>
		public static void Clear()
		{
			roots.Clear();
			doomed.Clear();
			routines.Clear();
			time = fixedTime = frameCount = 0;
		}

		public static void Run(double seconds)
		{
			for (var n = (int)Math.Round(seconds / FrameTime); n > 0; n--)
				Frame();
		}

		public static void Frame()
		{
			frameCount++;
			foreach (var component in Live())
				if (!component.started && component.born < frameCount && On(component) && component.gameObject.activeInHierarchy)
				{
					component.started = true;
					Send(component, "Start");
				}
			while (fixedTime <= time + 1e-9)
			{
				Call("FixedUpdate");
				fixedTime += FixedStep;
			}
			Call("Update");
			foreach (var r in routines.Where(r => r.due <= time + 1e-9).ToList())
			{
				routines.Remove(r);
				if (r.owner.gameObject.activeInHierarchy)
					Step(r.owner, r.routine);
			}
			foreach (var d in doomed.Where(d => d.due <= time + 1e-9).ToList())
			{
				doomed.Remove(d);
				Object.Destroy(d.gameObject);
			}
			time += FrameTime;
		}

		static void Call(string message)
		{
			foreach (var component in Live())
				if (component.started && On(component) && component.gameObject.activeInHierarchy)
					Send(component, message);
		}

		static bool On(Component component) => !(component is Behaviour behaviour) || behaviour.enabled;

		static Component[] Live() => Object.FindObjectsOfType<Component>();

		internal static IEnumerable<GameObject> All() => roots.ToList().SelectMany(g => g.Tree());

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
					routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		internal static void Awaken(Component component)
		{
			if (!component.awoke)
			{
				component.awoke = true;
				component.born = frameCount;
				Send(component, "Awake");
			}
			if (On(component))
				Send(component, "OnEnable");
		}

		/// <summary>Makes a change to the scene and sends Awake, OnEnable and OnDisable to the scripts
		/// of every object whose activeInHierarchy it turned.</summary>
		internal static void Change(GameObject top, Action change)
		{
			var tree = top.Tree().ToList();
			var was = tree.Select(g => g.activeInHierarchy).ToList();
			change();
			for (var i = 0; i < tree.Count; i++)
				if (tree[i].activeInHierarchy != was[i])
					foreach (var component in tree[i].components.ToArray())
						if (was[i])
						{
							if (On(component))
								Send(component, "OnDisable");
						}
						else
							Awaken(component);
		}

		internal static MethodInfo Method(Type type, string name, int arguments)
		{
			if (!methods.TryGetValue((type, name, arguments), out var method))
			{
				for (var t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arguments);
				methods[(type, name, arguments)] = method;
			}
			return method;
		}

		/// <summary>Calls a script's method if it has one; an exception it throws is logged and the
		/// frame goes on, as in the engine.</summary>
		internal static bool Send(Component component, string name, params object[] arguments)
		{
			var method = Method(component.GetType(), name, arguments.Length);
			if (method == null)
				return false;
			try
			{
				method.Invoke(component, arguments);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}
	}

	public static class Time
	{
		public static float time => (float)EngineLoop.time;
		/// <summary>
		/// Always the fixed frame length of 1/60 s, unlike Unity, where deltaTime is the measured
		/// time of the last frame.
		/// </summary>
		public static float deltaTime => (float)EngineLoop.FrameTime;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
		public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
	}

	/// <summary>Saved integers, kept in a file of key=value lines (PLAYERPREFS, else PlayerPrefs.txt).</summary>
	public static class PlayerPrefs
	{
		static string file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		public static string path
		{
			get => file;
			set { file = value; values = null; }
		}

		static Dictionary<string, int> Values => values ??= !File.Exists(file) ? new Dictionary<string, int>() :
			File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1], CultureInfo.InvariantCulture));

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var value) ? value : defaultValue;

		/// <summary>
		/// Writes the whole file on every call and keeps only integers, unlike Unity, which also
		/// stores floats and strings and writes to disk on Save or on quitting.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public override string ToString() => FormattableString.Invariant($"({x:0.###}, {y:0.###})");
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() => FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
	}

	public struct Rect { }

	public class Texture : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, (Texture texture, Vector2 offset, Vector2 scale)> properties = new Dictionary<string, (Texture, Vector2, Vector2)>();

		(Texture texture, Vector2 offset, Vector2 scale) Get(string name) =>
			properties.TryGetValue(name, out var p) ? p : (null, new Vector2(0, 0), new Vector2(1, 1));

		public Texture GetTexture(string name) => Get(name).texture;
		public Vector2 GetTextureOffset(string name) => Get(name).offset;
		public Vector2 GetTextureScale(string name) => Get(name).scale;
		public void SetTexture(string name, Texture value) => properties[name] = (value, Get(name).offset, Get(name).scale);
		public void SetTextureOffset(string name, Vector2 value) => properties[name] = (Get(name).texture, value, Get(name).scale);
		public void SetTextureScale(string name, Vector2 value) => properties[name] = (Get(name).texture, Get(name).offset, value);

		public override string ToString() =>
			string.Join(" ", properties.Select(p => p.Key + "(" + p.Value.texture + " offset " + p.Value.offset + " scale " + p.Value.scale + ")"));
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Collider : Component { }

	public class TextMesh : Component
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Camera : Behaviour
	{
		public float far = 1000;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		/// <summary>
		/// The flag is never set back to false, unlike Unity, where isPlaying turns false when the
		/// clip ends or Stop is called.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum ShadowQuality { Disable, HardOnly, All }

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

	public static class QualitySettings
	{
		public static ShadowQuality shadows = ShadowQuality.All;
		public static QualityLevel currentLevel = QualityLevel.Good;
	}

	/// <summary>Stand-in for the platform's sign-in service: the player is never signed in, so every
	/// report answers false.</summary>
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Social: not signed in, " + achievementID + " not reported");
			callback(false);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>There is one scene: every top object.</summary>
	public struct Scene
	{
		public GameObject[] GetRootGameObjects() => EngineLoop.roots.ToArray();
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene();
	}
}
