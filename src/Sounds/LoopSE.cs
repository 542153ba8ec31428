namespace Sounds
{
	/// <summary>
	/// Sound effects that loop until stopped.
	/// </summary>
	public static class LoopSE
	{
		private static readonly SoundChannel channel = new SoundChannel("Sounds/LoopSE");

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
