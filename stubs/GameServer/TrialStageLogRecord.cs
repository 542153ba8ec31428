// Stand-in for the game's server (not the real server): a character's record of one trial stage.
namespace GameServer
{
	public class TrialStageLogRecord
	{
		/// <summary>0 for a regular stage, else the trial event's code.</summary>
		public int EventCode { get; set; }

		public int StageNumber { get; set; }

		/// <summary>True once the character has cleared the stage.</summary>
		public bool IsCleared { get; set; }

		/// <summary>The most trophies earned in one play of the stage (0 to 3).</summary>
		public int TrophyCount { get; set; }
	}
}
