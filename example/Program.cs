// Does Unity's part for the scene scripts: loads a scene, calls its Awake, then its Update
// each frame, and follows Application.LoadLevel and Quit. What a screen would show is printed.
//   dotnet run --project example -- [Maker|Title|Stage1|Stage2|Stage3|End]
// Each line of standard input holds its keys (KeyCode names) down for one frame.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

public static class Program
{
	static MonoBehaviour script;
	static readonly Stopwatch sinceFrame = new Stopwatch();
	static readonly Dictionary<Component, string> shownTexts = new Dictionary<Component, string>();
	static readonly Dictionary<Component, int> heardPlays = new Dictionary<Component, int>();

	public static void Main(string[] args) {
		BlockingCollection<string> lines = new BlockingCollection<string>();
		// Standard input is read on its own thread, so frames keep running while no line is typed.
		// As a background thread it does not keep the process alive once Main returns.
		new Thread(() => {
			for (string line; (line = Console.ReadLine()) != null; ) lines.Add(line);
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();

		Load(args.Length > 0 ? args[0] : "Maker");
		while (!lines.IsCompleted) {
			// TryTake does not wait, so a frame with no line ready runs with no keys held.
			lines.TryTake(out string line);
			// Key names match without regard to case. Names that are not KeyCode values are
			// dropped without notice.
			KeyCode[] keys = (line ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries)
				.Where(name => Enum.TryParse<KeyCode>(name, true, out _))
				.Select(name => Enum.Parse<KeyCode>(name, true)).ToArray();
			if (!Frame(keys)) break;
		}
	}

	/// <summary>Clears the scene's objects, creates the scene's script Scn&lt;scene&gt; and calls its Awake.</summary>
	public static void Load(string scene) {
		GameObject.ClearScene();
		shownTexts.Clear();
		heardPlays.Clear();
		script = (MonoBehaviour)Activator.CreateInstance(typeof(ScnMaker).Assembly.GetType("Scn" + scene, true));
		Console.WriteLine("[scene] " + scene);
		Call("Awake");
	}

	/// <summary>One frame with these keys held, at least 17 ms after the last; false once the game has quit.</summary>
	public static bool Frame(params KeyCode[] keys) {
		while (sinceFrame.IsRunning && sinceFrame.ElapsedMilliseconds < 17) Thread.Sleep(1);
		Input.heldKeys.Clear();
		Input.heldKeys.UnionWith(keys);
		Application.requestedLevel = null;
		Application.quitRequested = false;
		Call("Update");
		sinceFrame.Restart();
		Show();
		if (Application.quitRequested) return false;
		// The new scene loads only after Show, so the old scene's last texts and sounds are still
		// printed.
		if (Application.requestedLevel != null) Load(Application.requestedLevel);
		return true;
	}

	static void Call(string method) {
		// Awake and Update must be non-public instance methods without parameters, because these
		// flags do not find a public one.
		script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
	}

	/// <summary>Prints each text that has changed and each sound that has played since the last frame.</summary>
	static void Show() {
		foreach (Component c in GameObject.sceneObjects.SelectMany(o => o.components)) {
			if (c is TextMesh mesh) {
				shownTexts.TryGetValue(c, out string shown);
				// An empty text prints nothing but is still recorded, so when the same text comes
				// back it prints again.
				if (mesh.text != shown && !string.IsNullOrEmpty(mesh.text)) {
					Console.WriteLine("[text] " + mesh.text.Replace("\r\n", " ").Replace("\n", " "));
				}
				shownTexts[c] = mesh.text;
			}
			if (c is AudioSource sound) {
				heardPlays.TryGetValue(c, out int heard);
				for (int i = heard; i < sound.playCount; i++) Console.WriteLine("[sound] " + c.gameObject.name);
				heardPlays[c] = sound.playCount;
			}
		}
	}
}
