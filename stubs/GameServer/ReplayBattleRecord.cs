// Stand-in for the game's server (not the real server): a replay battle of a character, a hole set played
// hole by hole against the recorded plays of another character.
using System.Collections.Generic;

namespace GameServer
{
	public class ReplayBattleRecord
	{
		public ReplayBattleRecord()
		{
			this.OpponentRecordIds = new List<int>();
			this.PlayerStrokeCounts = new List<int>();
		}

		/// <summary>Unique over the server.</summary>
		public int Id { get; set; }

		/// <summary>The HoleSetTable code.</summary>
		public int MasterHoleSetCode { get; set; }

		public int OpponentCharacterId { get; set; }

		/// <summary>The opponent's HolePlayRecord ids, one a hole of the set in play order.</summary>
		public List<int> OpponentRecordIds { get; set; }

		/// <summary>The player's strokes on the holes saved so far, in play order; their count is the index of the hole being played.</summary>
		public List<int> PlayerStrokeCounts { get; set; }

		/// <summary>The hole the player has started (decide) and not saved yet, or 0.</summary>
		public int DecidedHoleCode { get; set; }

		/// <summary>Null while the battle is played; then ReplayBattleHandlers.Won, Lost, Drawn or Retired.</summary>
		public string Result { get; set; }

		/// <summary>The rank points the result gave (negative when lost).</summary>
		public int RankPointsChange { get; set; }
	}
}
