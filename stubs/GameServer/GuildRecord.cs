// Stand-in for the game's server (not the real server): a guild (a "team" in the game's texts). Its
// members are the characters whose GuildId is its Id.
using System;

namespace GameServer
{
	public class GuildRecord
	{
		/// <summary>How many members a guild can have.</summary>
		public const int MemberMax = 30;

		public int Id { get; set; }
		public string Name { get; set; }
		public string Comment { get; set; }

		/// <summary>True when a character asking to join becomes a member at once.</summary>
		public bool AutoApprove { get; set; }

		/// <summary>True when the guild is offered in RecommendedGuilds.</summary>
		public bool Recommended { get; set; }

		/// <summary>Server clock.</summary>
		public DateTime CreatedAt { get; set; }
	}
}
