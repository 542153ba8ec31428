namespace Sounds
{
	/// <summary>
	/// Short tunes of the gacha and enchant performances.
	/// </summary>
	public static class Jingle
	{
		private static readonly SoundChannel channel = new SoundChannel("Sounds/Jingle");

		public static SoundLoader EnchantStart
		{
			get { return channel.Get("EnchantStart"); }
		}

		public static SoundLoader EnchantFinish
		{
			get { return channel.Get("EnchantFinish"); }
		}

		public static SoundLoader AlchemySuzu
		{
			get { return channel.Get("AlchemySuzu"); }
		}

		public static SoundLoader AlchemyLulu
		{
			get { return channel.Get("AlchemyLulu"); }
		}

		/// <summary>The first jingle of a drawn item's reveal, by the item's rarity.</summary>
		public static SoundLoader AlchemyRareFirst(int rarity)
		{
			return channel.Get("AlchemyRareFirst" + rarity);
		}

		/// <summary>The second jingle of a drawn item's reveal, by the item's rarity.</summary>
		public static SoundLoader AlchemyRareSecond(int rarity)
		{
			return channel.Get("AlchemyRareSecond" + rarity);
		}

		public static void Stop()
		{
			channel.Stop();
		}
	}
}
