// Stand-in for the game's server (not the real server): one character of a user in its memory.
using System.Collections.Generic;

namespace GameServer
{
	public class CharacterRecord
	{
		public const int StartLevel = 1;
		public const int StartRank = 1;
		public const int StartMaxStorage = 100;
		public const int StartMp = 100;

		public CharacterRecord()
		{
			this.Level = StartLevel;
			this.Rank = StartRank;
			this.MaxStorage = StartMaxStorage;
			this.Mp = StartMp;
			this.PrefsMp = StartMp;
			this.Stamps = new List<OwnedStamp>();
		}

		public int Id { get; set; }
		public int UserId { get; set; }
		public string Name { get; set; }
		/// <summary>1 male, 2 female (the game's GENDER).</summary>
		public int Gender { get; set; }
		public int Level { get; set; }
		public int Experience { get; set; }
		public int MaxStorage { get; set; }
		public int Rank { get; set; }
		public int RankPoints { get; set; }
		public int MedalCount { get; set; }
		public int TrophyCount { get; set; }
		public int? GuildId { get; set; }
		public int? GuildMembershipType { get; set; }
		public int PresentItemCount { get; set; }
		public int Mp { get; set; }
		public int PrefsMp { get; set; }
		public bool ResetRankFlag { get; set; }
		public bool BelongToGraveGuild { get; set; }

		/// <summary>The chat stamps the character owns, each with its slot (or none).</summary>
		public List<OwnedStamp> Stamps { get; set; }

		/// <summary>The owned stamp with that item code, or null.</summary>
		public OwnedStamp FindStamp(int code)
		{
			for (int i = 0; i < this.Stamps.Count; i++)
			{
				if (this.Stamps[i].Code == code)
				{
					return this.Stamps[i];
				}
			}
			return null;
		}
	}
}
