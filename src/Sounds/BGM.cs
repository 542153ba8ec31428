namespace Sounds
{
	/// <summary>
	/// Background music: one tune at a time.
	/// </summary>
	public static class BGM
	{
		private static readonly SoundChannel channel = new SoundChannel("Sounds/BGM");

		/// <summary>The tune playing now, or null.</summary>
		public static SoundLoader Playing
		{
			get { return channel.Playing; }
		}

		public static SoundLoader MainMenu
		{
			get { return channel.Get("MainMenu"); }
		}

		public static SoundLoader GreenChance
		{
			get { return channel.Get("GreenChance"); }
		}

		/// <summary>The course's own tune, by its master course code.</summary>
		public static SoundLoader GolfCourse(int courseCode)
		{
			return channel.Get("GolfCourse" + courseCode);
		}

		public static void Stop()
		{
			channel.Stop();
		}
	}
}
