// Stand-in for the Unity engine: the components that the scripts use.
// Nothing is drawn or heard here; each keeps what it was told, for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Material
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	/// <summary>There is no sound device: a sound counts its plays.</summary>
	public class AudioSource : Component
	{
		public int playCount;

		public void Play() {
			playCount++;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
		public WrapMode wrapMode;
	}

	/// <summary>
	/// There are no clips: a clip set to WrapMode.Once is over as soon as it is asked about,
	/// any other plays until another one is played.
	/// </summary>
	public class Animation : Component
	{
		public readonly List<string> played = new List<string>();
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string aName] {
			get {
				if (!states.ContainsKey(aName)) states[aName] = new AnimationState();
				return states[aName];
			}
		}

		public void Play(string aName) {
			played.Add(aName);
		}

		public bool IsPlaying(string aName) {
			return played.Count > 0 && played[played.Count - 1] == aName && this[aName].wrapMode != WrapMode.Once;
		}
	}
}
