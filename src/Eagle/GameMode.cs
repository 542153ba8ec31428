namespace Eagle
{
	/// <summary>
	/// The kind of golf play the next or current course scene runs, set by the SceneSelector loaders:
	/// 0 single play, 1 replay battle, 2 trial stage, 3 nightmare, 4 realtime battle.
	/// </summary>
	public static class GameMode
	{
		private const int SinglePlay = 0;
		private const int ReplayBattle = 1;
		private const int TrialStage = 2;
		private const int Nightmare = 3;
		private const int RealtimeBattle = 4;

		public static int Mode { get; set; }

		public static bool IsSinglePlay
		{
			get { return Mode == SinglePlay; }
		}

		public static bool IsReplayBattle
		{
			get { return Mode == ReplayBattle; }
		}

		public static bool IsTrialStage
		{
			get { return Mode == TrialStage; }
		}

		public static bool IsNightmare
		{
			get { return Mode == Nightmare; }
		}

		public static bool IsRealtimeBattle
		{
			get { return Mode == RealtimeBattle; }
		}
	}
}
