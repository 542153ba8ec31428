// Stand-in for the game's server (not the real server): one character of a user in its memory.
using System;
using System.Collections.Generic;

namespace GameServer
{
	public class CharacterRecord
	{
		public const int StartLevel = 1;
		public const int StartRank = 1;
		public const int StartMaxStorage = 100;

		public CharacterRecord()
		{
			this.Level = StartLevel;
			this.Rank = StartRank;
			this.MaxStorage = StartMaxStorage;
			this.Stamps = new List<OwnedStamp>();
			this.Items = new List<CharacterItemRecord>();
			this.Equipment = new List<EquipmentSlotRecord>();
			this.UnlockedHoles = new List<CharacterHoleRecord>();
			this.Presents = new List<PresentRecord>();
			this.BoxGachaDrawn = new Dictionary<int, List<int>>();
			this.GachaLog = new List<GachaLogRecord>();
			this.EventPoints = new List<EventPointRecord>();
			this.Achievements = new List<string>();
			this.PlayRecords = new List<HolePlayRecord>();
			this.ReplayBattles = new List<ReplayBattleRecord>();
			this.TrialStageLogs = new List<TrialStageLogRecord>();
			this.NightmareStageRecords = new List<NightmareStageRecord>();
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
		/// <summary>The guild the character belongs to, or null.</summary>
		public int? GuildId { get; set; }
		/// <summary>The game's GUILD_MEMBERSHIP_TYPE (0 general, 1 sub-master, 2 master) while in a guild, else null.</summary>
		public int? GuildMembershipType { get; set; }
		/// <summary>The number of Presents (kept by AddPresent).</summary>
		public int PresentItemCount { get; set; }
		public int Mp { get; set; }
		public int PrefsMp { get; set; }
		public bool ResetRankFlag { get; set; }
		public bool BelongToGraveGuild { get; set; }
		/// <summary>The character's gold, which enchanting costs.</summary>
		public int Gold { get; set; }

		/// <summary>The chat stamps the character owns, each with its slot (or none).</summary>
		public List<OwnedStamp> Stamps { get; set; }

		/// <summary>The item copies the character owns (equipment and others).</summary>
		public List<CharacterItemRecord> Items { get; set; }

		/// <summary>What the character wears, one record per attach point that holds something.</summary>
		public List<EquipmentSlotRecord> Equipment { get; set; }

		/// <summary>The holes the character may play, with its records on them.</summary>
		public List<CharacterHoleRecord> UnlockedHoles { get; set; }

		/// <summary>The hole play started last (StartHole) and not finished yet, or null.</summary>
		public PlaySessionRecord HoleSession { get; set; }

		/// <summary>The character's records of the trial stages it has finished, regular and event ones.</summary>
		public List<TrialStageLogRecord> TrialStageLogs { get; set; }

		/// <summary>The character's records of the nightmare stages it has finished.</summary>
		public List<NightmareStageRecord> NightmareStageRecords { get; set; }

		/// <summary>The trial stage play started and not finished yet, or null.</summary>
		public PlaySessionRecord TrialSession { get; set; }

		/// <summary>The nightmare stage play started and neither finished nor given up yet, or null.</summary>
		public PlaySessionRecord NightmareSession { get; set; }

		/// <summary>The stamina spent and not restored yet when StaminaUsedAt (see TrialHandlers.SpendStamina).</summary>
		public int UsedStamina { get; set; }

		public DateTime StaminaUsedAt { get; set; }

		/// <summary>The present box, oldest first.</summary>
		public List<PresentRecord> Presents { get; set; }

		/// <summary>Per box gacha code, the lineup codes of the copies drawn from its box since the last reset.</summary>
		public Dictionary<int, List<int>> BoxGachaDrawn { get; set; }

		/// <summary>The items the character drew, oldest first.</summary>
		public List<GachaLogRecord> GachaLog { get; set; }

		/// <summary>The character's points in the events (see EventHandlers).</summary>
		public List<EventPointRecord> EventPoints { get; set; }

		/// <summary>The keys of the achievements the server inserted for the character.</summary>
		public List<string> Achievements { get; set; }

		/// <summary>The character's plays of holes, oldest first (see ReplayBattleHandlers.KeepPlayRecord).</summary>
		public List<HolePlayRecord> PlayRecords { get; set; }

		/// <summary>The character's replay battles, oldest first.</summary>
		public List<ReplayBattleRecord> ReplayBattles { get; set; }

		/// <summary>The tutorial step the game saved last (0 before any).</summary>
		public int TutorialStep { get; set; }

		/// <summary>The number of login days on which the login bonus was given.</summary>
		public int TotalLoginDays { get; set; }

		/// <summary>The login bonus day (see PresentHandlers.LoginBonusDay) of the last bonus, or null before the first.</summary>
		public DateTime? LastLoginBonusDay { get; set; }

		/// <summary>True once the starting items, holes and present were given (see StarterKit).</summary>
		public bool StarterKitGiven { get; set; }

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

		/// <summary>The owned copy with that id, or null.</summary>
		public CharacterItemRecord FindItem(int id)
		{
			for (int i = 0; i < this.Items.Count; i++)
			{
				if (this.Items[i].Id == id)
				{
					return this.Items[i];
				}
			}
			return null;
		}

		/// <summary>What is worn at that attach point, or null when nothing is.</summary>
		public EquipmentSlotRecord FindSlot(int attachPoint)
		{
			for (int i = 0; i < this.Equipment.Count; i++)
			{
				if (this.Equipment[i].AttachPoint == attachPoint)
				{
					return this.Equipment[i];
				}
			}
			return null;
		}

		/// <summary>The unlocked hole with that code, or null when it is locked.</summary>
		public CharacterHoleRecord FindUnlockedHole(int masterHoleCode)
		{
			for (int i = 0; i < this.UnlockedHoles.Count; i++)
			{
				if (this.UnlockedHoles[i].MasterHoleCode == masterHoleCode)
				{
					return this.UnlockedHoles[i];
				}
			}
			return null;
		}

		/// <summary>Puts the present into the box and counts it in PresentItemCount.</summary>
		public void AddPresent(PresentRecord present)
		{
			this.Presents.Add(present);
			this.PresentItemCount = this.Presents.Count;
		}
	}
}
