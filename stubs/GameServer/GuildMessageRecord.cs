// Stand-in for the game's server (not the real server): one message of a guild's chat.
using System;

namespace GameServer
{
	public class GuildMessageRecord
	{
		public int Id { get; set; }
		public int GuildId { get; set; }

		/// <summary>The sender; for an alert, the character it tells about.</summary>
		public int CharacterId { get; set; }

		/// <summary>The text, or the stamp's item code as text when Stamp is true.</summary>
		public string Message { get; set; }

		public bool Stamp { get; set; }

		/// <summary>True for the server's own notices (a guild founded, a member joined).</summary>
		public bool Alert { get; set; }

		/// <summary>Server clock.</summary>
		public DateTime CreatedAt { get; set; }
	}
}
