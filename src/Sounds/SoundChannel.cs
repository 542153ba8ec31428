using System.Collections.Generic;

namespace Sounds
{
	/// <summary>
	/// A player of one kind of sound: it plays one sound at a time and keeps which one that is.
	/// </summary>
	public class SoundChannel
	{
		private readonly string folder;
		private readonly Dictionary<string, SoundLoader> sounds = new Dictionary<string, SoundLoader>();

		public SoundChannel(string folder)
		{
			this.folder = folder;
		}

		/// <summary>The sound playing now, or null.</summary>
		public SoundLoader Playing { get; private set; }

		/// <summary>The channel's sound of that name; the same object each time.</summary>
		public SoundLoader Get(string name)
		{
			SoundLoader sound;
			if (!sounds.TryGetValue(name, out sound))
			{
				sound = new SoundLoader(folder + "/" + name, this);
				sounds.Add(name, sound);
			}
			return sound;
		}

		public void Play(SoundLoader sound)
		{
			Playing = sound;
		}

		public void Stop()
		{
			Playing = null;
		}
	}
}
