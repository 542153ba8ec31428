// Stand-in for the game's server (not the real server): a character's record of one nightmare stage.
namespace GameServer
{
	public class NightmareStageRecord
	{
		public int StageCode { get; set; }

		/// <summary>The fewest total strokes the stage was finished in under its limit; null until then.</summary>
		public int? BestStrokeCount { get; set; }

		/// <summary>The per-hole bests as the game sent them last (Base64 "strokes,points;" per hole).</summary>
		public string HoleRecords { get; set; }
	}
}
