// Stand-in for the game's server (not the real server): one item a character drew from a gacha.
using System;

namespace GameServer
{
	public class GachaLogRecord
	{
		/// <summary>1, 2, 3 ... per character, in the order of the draws.</summary>
		public int Id { get; set; }

		/// <summary>The GachaDrawTypeTable code of the draw.</summary>
		public int DrawTypeCode { get; set; }

		public int ItemCode { get; set; }

		/// <summary>Server clock.</summary>
		public DateTime CreatedAt { get; set; }
	}
}
