// Stand-in for the game's server (not the real server): a hole a character has unlocked, with its records.
namespace GameServer
{
	public class CharacterHoleRecord
	{
		/// <summary>The HoleTable code.</summary>
		public int MasterHoleCode { get; set; }

		/// <summary>The fewest strokes in which the character holed out; null until it has.</summary>
		public int? StrokeRecord { get; set; }

		/// <summary>The most play points the character scored on the hole; null until it has played it to the end.</summary>
		public int? PlayPointsRecord { get; set; }

		/// <summary>True once the character has holed out (cleared the hole).</summary>
		public bool IsCleared
		{
			get { return this.StrokeRecord.HasValue; }
		}
	}
}
