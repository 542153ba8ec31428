namespace Sounds
{
	/// <summary>
	/// Sound effects.
	/// </summary>
	public static class SE
	{
		private static readonly SoundChannel channel = new SoundChannel("Sounds/SE");

		public static SoundLoader CupIn
		{
			get { return channel.Get("CupIn"); }
		}

		public static SoundLoader Fireworks
		{
			get { return channel.Get("Fireworks"); }
		}

		public static SoundLoader Stars
		{
			get { return channel.Get("Stars"); }
		}

		/// <summary>The sound of the ball landing on that ground.</summary>
		public static SoundLoader TouchGround(GroundType groundType)
		{
			return channel.Get("TouchGround" + groundType);
		}

		public static void Stop()
		{
			channel.Stop();
		}
	}
}
