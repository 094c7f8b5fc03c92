// Stand-in for the Unity engine: keys and scene requests, passed between the scripts and the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		UpArrow, DownArrow, LeftArrow, RightArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input
	{
		/// <summary>The keys that the host holds down for the current frame.</summary>
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode aKey) {
			return heldKeys.Contains(aKey);
		}
		public static bool GetKey(string aName) {
			return Enum.TryParse(aName, true, out KeyCode key) && GetKey(key);
		}
	}

	public static class Application
	{
		/// <summary>The level that a script asked for, until the host loads it.</summary>
		public static string requestedLevel;
		public static bool quitRequested;

		public static void LoadLevel(string aName) {
			requestedLevel = aName;
		}
		public static void Quit() {
			quitRequested = true;
		}
	}
}
