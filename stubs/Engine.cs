// Stand-in for the Unity engine's core (UnityEngine): objects and components, transforms under parents,
// the scripts' lifecycle and coroutines, time, scene loading and PlayerPrefs. Engine is the host's side of it:
// the build list, loading a scene, running a frame and delivering messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Makes a bare object with only a Transform, unlike Unity, which copies the original's
		/// components and children.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.Objects.Add(this);
		}
		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			bool was = activeSelf;
			activeSelf = value;
			// Only Awake is sent, through Wake; Unity also sends OnEnable on activation and
			// OnDisable on deactivation, which never happen here.
			if (value && !was) Engine.Wake();
		}
		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() where T : class =>
			GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
	}

	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get => parentTransform; set => SetParent(value); }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}
		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}
		public Vector3 eulerAngles => rotation.eulerAngles;

		public void SetParent(Transform newParent) {
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = worldPosition;
			rotation = worldRotation;
		}
		public Vector3 InverseTransformPoint(Vector3 point) => Quaternion.Inverse(rotation) * (point - position);
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
		public static void print(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static int frameCount { get; internal set; }
	}

	public static class Application {
		public static int loadedLevel => Engine.Level;
		public static void LoadLevel(int index) => Engine.Pending = index;
		/// <summary>
		/// Loads at the end of the frame exactly like LoadLevel, with no AsyncOperation returned,
		/// unlike Unity, which loads over several frames.
		/// </summary>
		public static void LoadLevelAsync(int index) => Engine.Pending = index;
	}

	public static class PlayerPrefs {
		public static int GetInt(string key) => Engine.Prefs.TryGetValue(key, out var value) && value is int number ? number : 0;
		public static void SetInt(string key, int value) => Engine.Prefs[key] = value;
		public static string GetString(string key) => Engine.Prefs.TryGetValue(key, out var value) && value is string text ? text : "";
		public static void SetString(string key, string value) => Engine.Prefs[key] = value;
		public static bool HasKey(string key) => Engine.Prefs.ContainsKey(key);
		public static void DeleteAll() => Engine.Prefs.Clear();
	}

	public static class Engine {
		class Routine { public IEnumerator steps; public int frame; public double until; }

		public static readonly List<(string name, Action build)> BuildList = new List<(string, Action)>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly SortedDictionary<string, object> Prefs = new SortedDictionary<string, object>();
		public static int Level { get; private set; }
		internal static int Pending = -1;
		static readonly List<Routine> routines = new List<Routine>();
		static bool building;
		static double clock;

		public static void LoadScene(int index) {
			Objects.Clear();
			routines.Clear();
			Pending = -1;
			Level = index;
			building = true;
			BuildList[index].build();
			building = false;
			Wake();
		}

		// Runs one frame of step seconds; true when a scene was loaded at its end.
		public static bool Frame(float step) {
			Time.deltaTime = step * Time.timeScale;
			Time.frameCount++;
			clock += Time.deltaTime;
			foreach (var b in Live()) if (!b.started) { b.started = true; Send(b, "Start"); }
			foreach (var b in Live()) if (b.started) Send(b, "Update");
			foreach (var r in routines.ToList()) if (r.frame < Time.frameCount && r.until <= clock) Step(r);
			foreach (var b in Live()) if (b.started && b.GetComponent<Animator>() != null) Send(b, "OnAnimatorIK");
			foreach (var b in Live()) if (b.started) Send(b, "LateUpdate");
			if (Pending < 0) return false;
			LoadScene(Pending);
			return true;
		}

		public static GameObject Find(string name) =>
			Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy) ?? Objects.FirstOrDefault(o => o.name == name);

		// A message to every enabled behaviour of an active object, as the engine sends OnApplicationQuit.
		public static void Broadcast(string message) {
			foreach (var b in Live()) Send(b, message);
		}

		// A physics message to one object's behaviours, disabled ones too.
		public static void Send(GameObject target, string message, object argument) {
			foreach (var b in target.GetComponents<MonoBehaviour>()) Send(b, message, argument);
		}

		static void Send(MonoBehaviour b, string message, params object[] arguments) =>
			b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arguments, null);

		// Taken at once, each checked as it comes up, since a script may switch others on or off.
		static IEnumerable<MonoBehaviour> Behaviours() => Objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
		static IEnumerable<MonoBehaviour> Live() => Behaviours().Where(b => b.enabled && b.gameObject.activeInHierarchy);

		internal static void Wake() {
			if (building) return;
			foreach (var b in Behaviours())
				if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; Send(b, "Awake"); }
		}

		internal static void Run(IEnumerator steps) {
			var r = new Routine { steps = steps };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r) {
			if (!r.steps.MoveNext()) { routines.Remove(r); return; }
			r.frame = Time.frameCount;
			r.until = clock + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static Scene GetActiveScene() => new Scene { name = Engine.BuildList[Engine.Level].name };
	}
}
