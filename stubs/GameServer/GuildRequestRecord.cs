// Stand-in for the game's server (not the real server): a character's request to join a guild.
using System;

namespace GameServer
{
	public class GuildRequestRecord
	{
		/// <summary>The game's GUILD_REQUEST_STATUS values.</summary>
		public const int Created = 0;
		public const int Invited = 1;
		public const int Applied = 2;
		public const int Cancelled = 3;
		public const int Rejected = 4;
		public const int Approved = 5;

		public int Id { get; set; }
		public int GuildId { get; set; }

		/// <summary>The character that asked to join.</summary>
		public int CharacterId { get; set; }

		/// <summary>GUILD_REQUEST_STATUS: Applied while it waits for a guild master's answer.</summary>
		public int Status { get; set; }

		/// <summary>Server clock.</summary>
		public DateTime CreatedAt { get; set; }
	}
}
