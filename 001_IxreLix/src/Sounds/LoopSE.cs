namespace Sounds
{
	/// <summary>
	/// Sound effects that loop until stopped.
	/// </summary>
	public static class LoopSE
	{
		private static readonly SoundChannel channel = new SoundChannel("Sounds/LoopSE");

		/// <summary>The loop playing now, or null.</summary>
		public static SoundLoader Playing
		{
			get { return channel.Playing; }
		}

		public static SoundLoader BallSpin
		{
			get { return channel.Get("BallSpin"); }
		}

		public static void Stop()
		{
			channel.Stop();
		}
	}
}
