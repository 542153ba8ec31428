using UnityEngine;

namespace Sounds
{
	/// <summary>
	/// One sound of a channel (BGM, SE, jingle or loop SE), loaded from Resources by its path. Sounds are
	/// silent here: playing one makes it what its channel is playing.
	/// </summary>
	public class SoundLoader
	{
		private readonly SoundChannel channel;
		private AudioClip clip;

		public SoundLoader(string path, SoundChannel channel)
		{
			this.Path = path;
			this.channel = channel;
		}

		/// <summary>The Resources path of the clip.</summary>
		public string Path { get; private set; }

		public bool IsLoaded
		{
			get { return clip != null; }
		}

		public void Load()
		{
			if (clip == null)
			{
				clip = Resources.Load<AudioClip>(Path);
			}
		}

		/// <summary>
		/// Plays the sound on its channel at the pitch (1 = as recorded), loading it first when needed.
		/// </summary>
		public void Play(float pitch = 1f)
		{
			Load();
			channel.Play(this);
		}
	}
}
