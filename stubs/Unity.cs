// Stand-in for the Unity engine (UnityEngine, its SceneManagement, UI and AI parts): the members that src/ and the
// console host in example/ call. Nothing is rendered: an object shown or hidden prints +name or -name, a UI value
// that changes prints name: value. The host runs the frames, fires the invokes and steps the coroutines kept here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GameObject {
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}
		public void SetActive(bool value) {
			if (value != activeSelf) Console.WriteLine((value ? "+" : "-") + name);
			activeSelf = value;
		}
		public Component AddComponent(Type type) {
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public override string ToString() => name;
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public override string ToString() => gameObject.name + " (" + GetType().Name + ")";
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		// Pending Invoke and InvokeRepeating calls, due at a time of Time.time; the host fires them.
		public readonly List<(string method, double time, float repeat)> invokes = new List<(string, double, float)>();
		// Coroutines that have yielded; the host steps each one a frame.
		public readonly List<IEnumerator> coroutines = new List<IEnumerator>();

		public void Invoke(string methodName, float time) => invokes.Add((methodName, Time.time + time, 0));
		public void InvokeRepeating(string methodName, float time, float repeatRate) => invokes.Add((methodName, Time.time + time, repeatRate));
		public void CancelInvoke(string methodName) => invokes.RemoveAll(i => i.method == methodName);
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) coroutines.Add(routine);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;

		public void Translate(Vector3 translation) => position += translation;
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion {}

	public struct Color {
		public static Color red => new Color();
	}

	public class Collider : Component {}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.GetValueOrDefault(name);
	}

	public class Camera : Behaviour {
		// Set by the host to the scene's camera, the object tagged MainCamera.
		public static Camera main;

		// A ray straight down from the camera, moved over the ground by the screen point.
		public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position + new Vector3(pos.x, 0, pos.y), new Vector3(0, -1, 0));
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Vector3 point;
	}

	public static class Physics {
		// The only collider is the flat ground at y = 0: a ray hits it when it points down from above it.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { point = ray.origin + ray.direction * (ray.origin.y / -ray.direction.y) };
			return ray.origin.y > 0 && ray.direction.y < 0;
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static Vector3 insideUnitSphere {
			get {
				Vector3 v;
				do v = new Vector3(Next(), Next(), Next()); while (v.x * v.x + v.y * v.y + v.z * v.z > 1);
				return v;
			}
		}
		static float Next() => (float)random.NextDouble() * 2 - 1;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeFieldAttribute : Attribute {}

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Time {
		public static float timeScale = 1;
		// The host's frame time; game time (time) runs at it times timeScale.
		public static float unscaledDeltaTime;
		public static double time;
		public static float deltaTime => unscaledDeltaTime * timeScale;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color) {}
	}

	public static class Application {
		public static int loadedLevel;
		public static bool isPlaying = true;

		public static void OpenURL(string url) => Console.WriteLine("open " + url);
		public static void Quit() {
			Console.WriteLine("quit");
			isPlaying = false;
		}
	}

	public enum KeyCode { Escape, H }

	public static class Input {
		// What the host presses for one frame: key and button names.
		public static readonly HashSet<string> down = new HashSet<string>();
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) => down.Contains(key.ToString());
		public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
	}

	public class AsyncOperation {
		public int scene;
		public bool allowSceneActivation, isDone;
		public float progress;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// The scenes by build index, set by the host.
		public static string[] scenes = {};
		// The scene asked for, which the host builds after the frame, and the one loading in the background.
		public static int? next;
		public static AsyncOperation operation;

		public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;
		public static void LoadScene(string sceneName) => next = Array.IndexOf(scenes, sceneName);
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => operation = new AsyncOperation { scene = sceneBuildIndex };
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		float fill = 1;

		public float fillAmount { get => fill; set => fill = Shown.Change(this, fill, Math.Clamp(value, 0, 1)); }
	}

	public class Text : Component {
		string current;

		public string text { get => current; set => current = Shown.Change(this, current, value); }
	}

	public class Slider : Component {
		float current;

		public float value { get => current; set => current = Shown.Change(this, current, value); }
	}

	static class Shown {
		// What the screen would show: a value that changes prints as name: value.
		internal static T Change<T>(Component c, T old, T value) {
			if (!Equals(old, value)) Console.WriteLine(c.gameObject.name + ": " + value);
			return value;
		}
	}
}

namespace UnityEngine.AI {
	public struct NavMeshHit {
		public Vector3 position;
	}

	public static class NavMesh {
		// The NavMesh is the flat ground at y = 0.
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask) {
			hit = new NavMeshHit { position = new Vector3(sourcePosition.x, 0, sourcePosition.z) };
			return Math.Abs(sourcePosition.y) <= maxDistance;
		}
	}

	public class NavMeshAgent : Behaviour {
		const float speed = 3.5f;
		public Vector3 destination { get; private set; }
		public bool hasPath { get; private set; }

		public bool SetDestination(Vector3 target) {
			destination = target;
			return hasPath = true;
		}
		// Called by the host each frame, as it calls the scripts' Update: walks towards the destination.
		void Update() {
			if (!hasPath) return;
			float dx = destination.x - transform.position.x, dz = destination.z - transform.position.z;
			float left = MathF.Sqrt(dx * dx + dz * dz), step = speed * Time.deltaTime;
			if (left <= step) {
				transform.position = destination;
				hasPath = false;
			}
			else transform.position += new Vector3(dx, 0, dz) * (step / left);
		}
	}
}
