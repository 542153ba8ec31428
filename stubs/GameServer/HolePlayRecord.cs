// Stand-in for the game's server (not the real server): one play of a hole as the game sent it (single
// play's FinishHole or a replay battle's save), kept to be replayed by other characters' replay battles.
namespace GameServer
{
	public class HolePlayRecord
	{
		/// <summary>Unique over the server; the game reads 0 as "no record".</summary>
		public int Id { get; set; }

		/// <summary>The HoleTable code.</summary>
		public int MasterHoleCode { get; set; }

		/// <summary>The record as the game wrote it: a HolePlayRecordInfo in JSON (cup position, wind, shots).</summary>
		public string PlayRecord { get; set; }

		/// <summary>The strokes of the play: its last shot's shotNumber, as the game counts them.</summary>
		public int StrokeCount { get; set; }
	}
}
