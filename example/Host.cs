// The engine's part, in a console: builds scenes 1 to 4 as the scripts load them, fills the scripts' fields as a scene
// file would, runs the frames and carries out the commands that README.md lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Host {
	const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
	// The scripts' objects of each scene, by build index.
	static readonly string[] Scenes = { "", "SceneChange", "LevelChange", "loading",
		"levelManager MainDest KeyTrigger DriverCollide Destination TankerAttached AnimalTrigger FirbrigadeTrigger GameFiniShed MoveAnimal bl_CreateItemExample bl_RandomBot Camera" };
	// What else an object holds, by its name (an array's entries by the array's name).
	static readonly Dictionary<string, string> Parts = new Dictionary<string, string> {
		["MainDest"] = "bl_MiniMapItem", ["KeyTrigger"] = "bl_MiniMapItem", ["DriverCollide"] = "bl_MiniMapItem", ["TankerAttached"] = "bl_MiniMapItem",
		["bl_CreateItemExample"] = "bl_MMExampleManager bl_MiniMap", ["bl_RandomBot"] = "NavMeshAgent", ["Camera"] = "SmoothFollow",
		["Timer"] = "TimeRequiredScript", ["Players"] = "Rigidbody ExplosionScript", ["Driver"] = "Rigidbody", ["Gate"] = "Animator" };
	// An array gets an entry for each index the scripts use: ten, for the levels, unless named here.
	static readonly Dictionary<string, int> Lengths = new Dictionary<string, int> { ["Players"] = 7, ["Locks"] = 11, ["Par"] = 4 };
	// An object made for a field starts hidden, but for these, which the scripts hide before they ever show them.
	static readonly HashSet<string> Shown = new HashSet<string>(("Locks DownloadPanel Objective Par OilTanker Left Right WheelSteer ChangeCam Settbtn " +
		"HookKey Boxes CrainBOxes boxpack1 boxpack2 DemoTruck ThisDest EatingAnim Steer Pause ChangeCamera Driver Dest TankerDemo").Split(' '), StringComparer.OrdinalIgnoreCase);

	readonly List<GameObject> objects = new List<GameObject>();
	readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
	readonly HashSet<Behaviour> started = new HashSet<Behaviour>();

	public Host() {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Time.unscaledDeltaTime = 0.1f;
		Application.isPlaying = true;
		SceneManager.scenes = new[] { "", "MainMenu", "LevelSelection", "Loading", "Gameplay" };
		Build(1);
	}

	// Carries out one command and returns what it printed.
	public string Run(string line) {
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try { Do(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
		catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	void Do(string[] words) {
		switch (words.FirstOrDefault()) {
			case null: return;
			case "wait":
				for (int i = (int)Math.Round(double.Parse(words[1]) / Time.unscaledDeltaTime); i > 0; i--) Frame();
				break;
			case "press":
				Input.down.Add(words[1]);
				if (words.Length > 2) Input.mousePosition = Vector(words[2]);
				Frame();
				Input.down.Clear();
				break;
			case "show":
				Console.WriteLine(Get(words[1]));
				break;
			case "set":
				var (owner, member) = Last(words[1]);
				var value = string.Join(" ", words.Skip(2));
				if (owner.GetType().GetField(member, Members) is { } field) field.SetValue(owner, Parse(value, field.FieldType));
				else if (owner.GetType().GetProperty(member, Members) is { } property) property.SetValue(owner, Parse(value, property.PropertyType));
				else throw new ArgumentException("no " + words[1]);
				break;
			case "enter":
				var trigger = ObjectOf(Get(words[1]));
				var other = new GameObject(words[2]) { tag = words[2] }.AddComponent<Collider>();
				if (trigger.activeSelf)
					foreach (var script in trigger.GetComponents<Behaviour>().Where(b => b.enabled)) Call(script, "OnTriggerEnter", other);
				break;
			default:
				var (clicked, name) = Last(words[0]);
				var method = clicked.GetType().GetMethod(name, Members) ?? throw new ArgumentException("no " + words[0]);
				var result = Call(clicked, name, method.GetParameters().Select((p, i) => Parse(words[i + 1], p.ParameterType)).ToArray());
				if (method.ReturnType != typeof(void)) Console.WriteLine(result);
				break;
		}
		Switch();
	}

	// A scene asked for is built after the frame.
	void Switch() {
		if (SceneManager.next is int scene) Build(scene);
	}

	// One frame: Start before a script's first Update, FixedUpdate and Update, due invokes, coroutine steps, the
	// background load.
	void Frame() {
		Time.time += Time.deltaTime;
		Each("FixedUpdate");
		Each("Update");
		foreach (var script in Scripts())
			foreach (var invoke in script.invokes.ToArray())
				if (invoke.time <= Time.time + 1e-4) {
					script.invokes.Remove(invoke);
					if (invoke.repeat > 0) script.invokes.Add((invoke.method, invoke.time + invoke.repeat, invoke.repeat));
					Call(script, invoke.method);
				}
		foreach (var script in Scripts())
			foreach (var routine in script.coroutines.ToArray())
				if (!routine.MoveNext()) script.coroutines.Remove(routine);
		if (SceneManager.operation is { } load && (load.progress = Math.Min(1, load.progress + 0.25f)) == 1 && load.allowSceneActivation) {
			load.isDone = true;
			SceneManager.next = load.scene;
		}
		Switch();
	}

	// Invokes fire on hidden objects and disabled scripts too.
	IEnumerable<MonoBehaviour> Scripts() => objects.ToArray().SelectMany(g => g.GetComponents<MonoBehaviour>());

	void Each(string method) {
		foreach (var script in objects.ToArray().SelectMany(g => g.GetComponents<Behaviour>()))
			if (script.enabled && script.gameObject.activeSelf) {
				if (started.Add(script)) Call(script, "Start");
				if (method != null) Call(script, method);
			}
	}

	static object Call(object target, string method, params object[] args) {
		try { return target.GetType().GetMethod(method, Members)?.Invoke(target, args); }
		catch (TargetInvocationException e) { Console.WriteLine("error: " + e.InnerException.Message); return null; }
	}

	void Build(int scene) {
		var console = Console.Out;
		Console.SetOut(TextWriter.Null);
		try {
			objects.Clear();
			named.Clear();
			SceneManager.next = null;
			SceneManager.operation = null;
			Application.loadedLevel = scene;
			foreach (var script in Scenes[scene].Split(' ')) Make(script, TypeNamed(script));
			for (int i = 0; i < objects.Count; i++)
				foreach (var script in objects[i].GetComponents<MonoBehaviour>().Where(s => s.GetType().Assembly == typeof(levelManager).Assembly))
					foreach (var field in script.GetType().GetFields().Where(f => f.GetValue(script) == null))
						field.SetValue(script, Fill(field.FieldType, field.Name, false));
			named.GetValueOrDefault("Fillbar")?.GetComponent<Image>()?.fillAmount = 0;
		}
		finally { Console.SetOut(console); }
		Console.WriteLine($"scene {scene} {SceneManager.scenes[scene]}");
		Each(null);
	}

	// A field typed as a script points at the scene's one object of that type; any other at an object named after it.
	object Fill(Type type, string name, bool entry) {
		if (type.IsArray) {
			var array = Array.CreateInstance(type.GetElementType(), Lengths.GetValueOrDefault(name, 10));
			for (int i = 0; i < array.Length; i++) array.SetValue(Fill(type.GetElementType(), $"{name}[{i}]", true), i);
			return array;
		}
		if (type == typeof(GameObject)) return Make(name);
		if (!entry && typeof(MonoBehaviour).IsAssignableFrom(type) && objects.Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null) is { } one) return one;
		var holder = Make(name);
		return holder.GetComponent(type) ?? holder.AddComponent(type);
	}

	GameObject Make(string name, Type script = null) {
		if (named.TryGetValue(name, out var made)) return made;
		var kind = name.Split('[')[0];
		named[name] = made = new GameObject(name);
		objects.Add(made);
		if (script != null) made.AddComponent(script);
		foreach (var part in Parts.GetValueOrDefault(kind, "").Split(' ', StringSplitOptions.RemoveEmptyEntries)) made.AddComponent(TypeNamed(part));
		made.GetComponent<ExplosionScript>()?.enabled = false;
		if (made.GetComponent<Camera>() is { } camera) {
			made.tag = "MainCamera";
			Camera.main = camera;
		}
		if (script == null && !Shown.Contains(kind)) made.SetActive(false);
		return made;
	}

	static Type TypeNamed(string name) => typeof(levelManager).Assembly.GetType(name) ?? typeof(GameObject).Assembly.GetTypes().First(t => t.Name == name);

	// A PATH starts at a script of the scene by its type name and goes on through fields, properties, array indexes
	// and component type names.
	object Get(string path) {
		var names = path.Split('.');
		object at = objects.Select(g => g.GetComponent(names[0])).FirstOrDefault(c => c != null) ?? throw new ArgumentException("no " + names[0]);
		foreach (var segment in names.Skip(1)) {
			var parts = segment.Split('[', ']');
			var type = at.GetType();
			at = type.GetField(parts[0], Members) is { } field ? field.GetValue(at)
				: type.GetProperty(parts[0], Members) is { } property ? property.GetValue(at)
				: ObjectOf(at).GetComponent(parts[0]);
			if (parts.Length > 1) at = ((IList)at)[int.Parse(parts[1])];
		}
		return at;
	}

	static GameObject ObjectOf(object at) => at as GameObject ?? ((Component)at).gameObject;

	(object owner, string member) Last(string path) {
		int dot = path.LastIndexOf('.');
		return (Get(path[..dot]), path[(dot + 1)..]);
	}

	static object Parse(string value, Type type) =>
		value == "null" ? null : type == typeof(Vector3) ? Vector(value) : Convert.ChangeType(value, type);

	static Vector3 Vector(string value) {
		var v = value.Split(',').Select(float.Parse).Append(0).ToArray();
		return new Vector3(v[0], v[1], v[2]);
	}
}
