using System;
using UnityEngine;
using Xunit;

// The stand-in's scene, keys and requests are global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the scenes through the example's own loading and frames.</summary>
static class Play
{
	/// <summary>Runs frames until one ends done, pressing the key on every other frame when one is given.</summary>
	public static void Until(Func<bool> done, KeyCode? key = null) {
		// 3000 frames caps a scene that never gets there.
		for (int frame = 0; frame < 3000; frame++) {
			// The key is sent only on even frames. The odd frames release it, so each hold reads
			// as a new press.
			if (key != null && frame % 2 == 0) Program.Frame(key.Value);
			else Program.Frame();
			if (done()) return;
		}
		Assert.Fail("the scene never got there");
	}

	/// <summary>Releases every key for a frame, then holds this one for a frame.</summary>
	public static void Press(KeyCode key) {
		Program.Frame();
		Program.Frame(key);
	}

	public static GameObject Find(string name, string child) {
		return GameObject.Find(name).transform.FindChild(child).gameObject;
	}

	public static string Level => Application.requestedLevel;
}
