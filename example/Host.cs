// The host: the engine's part for the game's scripts. It loads scene 0, then reads commands, one a line, from
// standard input and prints what each does: the taps that Buttons and EventTriggers would send, the frames,
// the triggers and collisions that physics would report, and what the screen would show.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Every command runs whole frames of Step seconds, so script timing here is counted in sixtieths
/// of a second, not wall time.
/// </summary>
public static class Host {
	const float Step = 1f / 60;

	public static void Main() {
		Open();
		// Reading stops at end of input or at a line that is "quit" after trimming; a command that
		// throws prints "error: " with its message, and the loop goes on.
		for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";) {
			try { Console.WriteLine(Do(line)); }
			catch (Exception e) { Console.WriteLine("error: " + e.Message); }
		}
		Engine.Broadcast("OnApplicationQuit");
		Console.WriteLine("quit");
	}

	public static void Open() {
		// Register fills the build list only once, so Open can run again to rebuild the menu from
		// scratch; the frame after the load runs Start on the scripts of active objects before the
		// first command arrives.
		Scenes.Register();
		Engine.LoadScene(0);
		Engine.Frame(Step);
	}

	public static string Do(string line) {
		// A blank line gives no words, so FirstOrDefault is null and the command prints an empty
		// line; a command missing its required words throws and is reported as an error.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
			case null: return "";
			case "click": return Click(words[1], words.ElementAtOrDefault(2));
			case "wait":
				// "wait 2" runs Math.Round(2 / (1/60)) = 120 frames; a time under half a frame, or
				// a negative one, runs none yet still reports. Scene loads inside these frames
				// simply happen.
				for (int i = (int)Math.Round(float.Parse(words[1]) / Step); i > 0; i--) Engine.Frame(Step);
				return "waited " + words[1] + " s";
			case "trigger":
				// The first object's behaviours get OnTriggerEnter with the second object's
				// Collider, or null if it has none.
				Engine.Send(Find(words[1]), "OnTriggerEnter", Find(words[2]).GetComponent<Collider>());
				return words[2] + " entered " + words[1];
			case "collide":
				var other = Find(words[2]);
				// The collision carries a single contact point, placed at the other object's world
				// position.
				Engine.Send(Find(words[1]), "OnCollisionEnter", new Collision { gameObject = other, contacts = new[] { new ContactPoint { point = other.transform.position } } });
				return words[1] + " hit " + words[2];
			case "gizmos":
				// Clearing first makes the reply hold only what this broadcast drew.
				Gizmos.drawn.Clear();
				Engine.Broadcast("OnDrawGizmos");
				return string.Join("\n", Gizmos.drawn);
			case "show": return words.Length > 1 ? Show(Find(words[1])) : Show();
			default: return "unknown command: " + words[0];
		}
	}

	/// <summary>
	/// A missing name becomes an error naming the object instead of a null passed on to the engine.
	/// </summary>
	static GameObject Find(string name) => Engine.Find(name) ?? throw new ArgumentException("no object " + name);

	/// <summary>
	/// The target is "Type.Member", as in "click Play.CarSelect true"; the member runs on the first
	/// enabled behaviour of exactly that type on an active object, and First throws when there is
	/// none.
	/// </summary>
	static string Click(string target, string argument) {
		var names = target.Split('.');
		var type = typeof(Play).Assembly.GetType(names[0]);
		var script = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).First(b => b.GetType() == type && b.enabled);
		// With no method of that name, the property's getter runs, so a click can also read a
		// value.
		var method = type.GetMethod(names[1]) ?? type.GetProperty(names[1]).GetMethod;
		// The one argument string is converted to every parameter's type, so "true" becomes a
		// bool; a parameterless member gets an empty array.
		var arguments = method.GetParameters().Select(p => Convert.ChangeType(argument, p.ParameterType)).ToArray();
		// DoNotWrapExceptions lets the script's own exception message reach the "error:" line
		// instead of a TargetInvocationException.
		var result = method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		// A scene loaded at the end of the frame shows its first frame before the next tap.
		if (Engine.Frame(Step)) Engine.Frame(Step);
		// Engine.Level is read after the frames, so the name is the scene now showing, e.g. Race
		// after a level is chosen.
		return target + "(" + argument + ") in " + Engine.BuildList[Engine.Level].name + (result == null ? "" : ": " + result);
	}

	static string Show() {
		var active = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
		// Panels are active objects holding an Image or a Button; inactive panels are left out.
		var shown = "panels: " + string.Join(", ", active.Where(o => o.GetComponent<Image>() != null || o.GetComponent<Button>() != null).Select(o => o.name));
		foreach (var text in active.Select(o => o.GetComponent<Text>()).Where(t => t != null)) shown += "\n" + text.name + ": " + text.text;
		// Mute states come from every object, active or not.
		shown += "\nmuted: " + string.Join(", ", Engine.Objects.Select(o => o.GetComponent<AudioSource>()).Where(a => a != null && a.mute).Select(a => a.name));
		shown += $"\nskybox: {RenderSettings.skybox?.name}, fog: {RenderSettings.fogMode} {RenderSettings.fogColor} {RenderSettings.fogDensity}";
		shown += "\ninterstitials: " + GoogleMobileAd.Interstitials;
		return shown + "\nPlayerPrefs: " + string.Join(", ", Engine.Prefs.Select(p => p.Key + "=" + p.Value));
	}

	static string Show(GameObject o) {
		var t = o.transform;
		var shown = $"{o.name}: active {o.activeSelf}, position {t.position}, rotation {t.eulerAngles}, parent {t.parent?.name}";
		// Skip(1) passes over the Transform, which the GameObject constructor always adds first;
		// each other component lists its public instance fields.
		foreach (var c in o.GetComponents<Component>().Skip(1)) {
			shown += "\n  " + c.GetType().Name;
			foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) shown += " " + f.Name + "=" + Value(f.GetValue(c));
		}
		return shown;
	}

	/// <summary>
	/// Strings are matched before IEnumerable so they are not split into characters; engine objects
	/// show their name, collections are formatted item by item, and null gives null, which the
	/// concatenation shows as empty.
	/// </summary>
	static string Value(object value) => value switch {
		string text => text,
		UnityEngine.Object o => o.name,
		IEnumerable items => "[" + string.Join(", ", items.Cast<object>().Select(Value)) + "]",
		_ => value?.ToString()
	};
}
