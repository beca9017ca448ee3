// Stand-in for Unity's assets and media components (not Unity itself): nothing is drawn or heard;
// what a script plays or shows is kept so that it can be seen.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object { }

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class SkinnedMeshRenderer : Component
	{
		public Material[] materials = new Material[0];
	}

	public class CharacterController : Component { }

	public class Camera : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>The clip last played, by Play or PlayOneShot.</summary>
		public AudioClip lastClip;

		public void Play() { isPlaying = true; lastClip = clip; }

		public void Stop() => isPlaying = false;

		public void PlayOneShot(AudioClip oneShot) => lastClip = oneShot;
	}

	public class Animation : Behaviour
	{
		public string playing;

		public bool Play(string animation) { playing = animation; return true; }
	}

	public class Animator : Behaviour
	{
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();

		/// <summary>The name of the state last played.</summary>
		public string state;

		public static int StringToHash(string name)
		{
			int hash = 17;
			foreach (char ch in name) hash = unchecked(hash * 31 + ch);
			names[hash] = name;
			return hash;
		}

		public void Play(string stateName) => state = stateName;

		public void Play(int stateNameHash) => state = names.TryGetValue(stateNameHash, out string n) ? n : stateNameHash.ToString();
	}
}
