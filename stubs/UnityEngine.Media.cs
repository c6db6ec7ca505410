// Stand-in for Unity's sound, animation and sprite components: nothing is heard or drawn; each
// keeps what it was asked to do, so the host can show it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>A named sound with no samples.</summary>
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;

		/// <summary>The clips it was asked to play, in order.</summary>
		public List<AudioClip> played { get; private set; } = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
		public void PlayOneShot(AudioClip clip, float volumeScale) { played.Add(clip); }
		public void Play() { played.Add(clip); }

		internal override Component Copy()
		{
			var copy = (AudioSource)base.Copy();
			copy.played = new List<AudioClip>();
			return copy;
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;

		/// <summary>The triggers set, in order.</summary>
		public List<string> triggers { get; private set; } = new List<string>();

		public void SetTrigger(string name) { triggers.Add(name); }

		internal override Component Copy()
		{
			var copy = (Animator)base.Copy();
			copy.triggers = new List<string>();
			return copy;
		}
	}

	/// <summary>A sprite with nothing drawn.</summary>
	public class SpriteRenderer : Behaviour { }
}
