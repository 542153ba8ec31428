// Stand-in for the game's server (not the real server): the master data it reads from the same data
// folder as the game (plain CSV, one file per table, header row = column names), and the server's
// own small tables, which are CSV files beside this file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GameServer
{
	/// <summary>
	/// The tables the server uses. From the game's data folder: ItemTable.csv (code, name, itemType,
	/// iconPath, rarity, attachPoint, skillCode, seriesId, mainParamType, subParamType, maxParam),
	/// HoleTable.csv (code, master_course_code, par), HoleSetTable.csv (code, master_hole_code),
	/// CourseTable.csv (code), LevelTable.csv (code, experience), the gacha tables (GachaData), EventTable.csv
	/// and EventRewardTable.csv, TrialStageTable.csv and TrialEventStageTable.csv (master_trial_event_code,
	/// stage_number, master_hole_code, stamina_cost), NightmareStageTable.csv (code,
	/// master_nightmare_event_code, stroke_limit) with NightmareEventTable.csv (code, event_start_at,
	/// event_end_at), PlayerParamMaster's skill table (SkillParamFile: param, maxMp). The server's own, from
	/// stubs/GameServer (see ServerTablesFolder):
	/// FeatureFlags.csv (key, enabled, extra) and LoginBonusRewards.csv (day, masterItemCode, amount).
	/// </summary>
	public class MasterData
	{
		public const string ItemTableFile = "ItemTable.csv";
		public const string HoleTableFile = "HoleTable.csv";
		public const string HoleSetTableFile = "HoleSetTable.csv";
		public const string CourseTableFile = "CourseTable.csv";
		public const string GachaTableFile = "GachaTable.csv";
		public const string GachaDrawTypeTableFile = "GachaDrawTypeTable.csv";
		public const string GachaLineupTableFile = "GachaLineupTable.csv";
		public const string EventTableFile = "EventTable.csv";
		public const string EventRewardTableFile = "EventRewardTable.csv";
		public const string LevelTableFile = "LevelTable.csv";
		public const string TrialStageTableFile = "TrialStageTable.csv";
		public const string TrialEventStageTableFile = "TrialEventStageTable.csv";
		public const string NightmareStageTableFile = "NightmareStageTable.csv";
		public const string NightmareEventTableFile = "NightmareEventTable.csv";
		public const string FeatureFlagFile = "FeatureFlags.csv";
		public const string LoginBonusRewardFile = "LoginBonusRewards.csv";

		/// <summary>The game's PlayerParamMaster skill table, in the folder beside the master data's.</summary>
		public static readonly string SkillParamFile = Path.Combine("..", "PlayerParamMaster", "skillParamList.csv");

		private readonly List<ItemData> items = new List<ItemData>();
		private readonly Dictionary<int, ItemData> itemsByCode = new Dictionary<int, ItemData>();
		private readonly Dictionary<int, HoleData> holesByCode = new Dictionary<int, HoleData>();
		private readonly List<HoleSetData> holeSets = new List<HoleSetData>();
		private readonly List<int> courseCodes = new List<int>();
		private readonly List<EventData> events = new List<EventData>();
		private readonly SortedList<int, int> levelExperience = new SortedList<int, int>();
		private readonly List<TrialStageData> trialStages = new List<TrialStageData>();
		private readonly List<NightmareStageData> nightmareStages = new List<NightmareStageData>();
		private readonly List<FeatureFlagData> featureFlags = new List<FeatureFlagData>();
		private readonly List<LoginBonusRewardData> loginBonusRewards = new List<LoginBonusRewardData>();
		private readonly Dictionary<int, GachaData> gachas = new Dictionary<int, GachaData>();
		private string dataFolder;

		/// <summary>
		/// Reads the game's tables in dataFolder (a null folder or a missing file gives an empty table)
		/// and the server's own tables from ServerTablesFolder (none when it is not found).
		/// </summary>
		public static MasterData Load(string dataFolder)
		{
			MasterData data = new MasterData();
			data.dataFolder = dataFolder;
			data.LoadGameTables();
			string serverFolder = ServerTablesFolder();
			if (serverFolder != null)
			{
				data.LoadServerTables(serverFolder);
			}
			else
			{
				Console.Error.WriteLine("[GameServer stand-in] " + FeatureFlagFile + " not found: no feature flags and no login bonus rewards.");
			}
			return data;
		}

		/// <summary>The folder holding the server's own tables: they are copied beside the program.</summary>
		public static string ServerTablesFolder()
		{
			return Path.Combine(AppContext.BaseDirectory, "GameServer");
		}

		private void LoadGameTables()
		{
			foreach (CsvRow row in GameTable(ItemTableFile))
			{
				ItemData item = new ItemData(
					row.GetInt("code"),
					row.GetString("name"),
					row.GetInt("itemType"),
					row.GetString("iconPath"));
				item.Rarity = row.GetInt("rarity");
				item.AttachPoint = row.GetInt("attachPoint");
				item.SkillCode = row.GetInt("skillCode");
				item.MainParamType = row.GetInt("mainParamType");
				item.SubParamType = row.GetInt("subParamType");
				item.MaxParam = row.GetInt("maxParam");
				AddItem(item);
			}
			this.items.Sort(delegate(ItemData a, ItemData b) { return a.Code.CompareTo(b.Code); });

			foreach (CsvRow row in GameTable(HoleTableFile))
			{
				HoleData hole = new HoleData(row.GetInt("code"), row.GetInt("master_course_code"), row.GetInt("par"));
				if (this.holesByCode.ContainsKey(hole.Code))
				{
					throw new InvalidDataException(HoleTableFile + ": the hole code " + hole.Code + " appears twice.");
				}
				this.holesByCode.Add(hole.Code, hole);
			}

			foreach (CsvRow row in GameTable(HoleSetTableFile))
			{
				List<int> holeCodes = new List<int>();
				foreach (string part in row.GetString("master_hole_code").Split('|'))
				{
					int code;
					if (int.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out code))
					{
						holeCodes.Add(code);
					}
				}
				this.holeSets.Add(new HoleSetData(row.GetInt("code"), holeCodes));
			}
			this.holeSets.Sort(delegate(HoleSetData a, HoleSetData b) { return a.Code.CompareTo(b.Code); });

			foreach (CsvRow row in GameTable(CourseTableFile))
			{
				this.courseCodes.Add(row.GetInt("code"));
			}
			this.courseCodes.Sort();

			foreach (CsvRow row in GameTable(GachaTableFile))
			{
				this.gachas.Add(row.GetInt("code"), new GachaData(row.GetInt("code"), row.GetInt("gacha_type")));
			}
			foreach (CsvRow row in GameTable(GachaDrawTypeTableFile))
			{
				this.gachas[row.GetInt("master_gacha_code")].DrawTypes.Add(new GachaDrawTypeData(row.GetInt("code"), row.GetInt("cost_type"), row.GetInt("cost_value"), row.GetInt("draw_count")));
			}
			foreach (CsvRow row in GameTable(GachaLineupTableFile))
			{
				this.gachas[row.GetInt("master_gacha_code")].Lineups.Add(new GachaLineupData(row.GetInt("code"), row.GetInt("master_item_code"), row.GetInt("initial_skill_level"), row.GetInt("amount")));
			}
			foreach (GachaData gacha in this.gachas.Values)
			{
				gacha.Lineups.Sort(delegate(GachaLineupData a, GachaLineupData b) { return a.Code.CompareTo(b.Code); });
			}

			foreach (CsvRow row in GameTable(LevelTableFile))
			{
				this.levelExperience[row.GetInt("code")] = row.GetInt("experience");
			}

			foreach (CsvRow row in GameTable(EventTableFile))
			{
				string term = EventTime(row, "event_start_at").ToString("yyyy/MM/dd", CultureInfo.InvariantCulture) + " - " + EventTime(row, "event_end_at").ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
				this.events.Add(new EventData(row.GetInt("code"), row.GetString("name"), term, EventTime(row, "event_announce_at"), EventTime(row, "event_expire_at")));
			}
			foreach (CsvRow row in GameTable(EventRewardTableFile))
			{
				EventData data = FindEvent(row.GetInt("master_event_code"));
				if (data != null && !data.PointTypes.Contains(row.GetInt("point_type")))
				{
					data.PointTypes.Add(row.GetInt("point_type"));
				}
			}

			foreach (string file in new string[] { TrialStageTableFile, TrialEventStageTableFile })
			{
				foreach (CsvRow row in GameTable(file))
				{
					int eventCode = file == TrialStageTableFile ? 0 : row.GetInt("master_trial_event_code");
					this.trialStages.Add(new TrialStageData(eventCode, row.GetInt("stage_number"), row.GetInt("master_hole_code"), row.GetInt("stamina_cost")));
				}
			}

			Dictionary<int, CsvRow> nightmareEvents = new Dictionary<int, CsvRow>();
			foreach (CsvRow row in GameTable(NightmareEventTableFile))
			{
				nightmareEvents[row.GetInt("code")] = row;
			}
			foreach (CsvRow row in GameTable(NightmareStageTableFile))
			{
				CsvRow nightmareEvent;
				if (nightmareEvents.TryGetValue(row.GetInt("master_nightmare_event_code"), out nightmareEvent))
				{
					this.nightmareStages.Add(new NightmareStageData(row.GetInt("code"), row.GetInt("stroke_limit"),
						EventTime(nightmareEvent, "event_start_at"), EventTime(nightmareEvent, "event_end_at")));
				}
			}
		}

		/// <summary>The rows of a table of the game's data folder (none when the folder or the file is missing).</summary>
		public List<CsvRow> GameTable(string file)
		{
			string path = this.dataFolder == null ? null : Path.Combine(this.dataFolder, file);
			return File.Exists(path) ? CsvTable.Read(path) : new List<CsvRow>();
		}

		/// <summary>
		/// The game's maximum MP for a skill power (PlayerParamMaster.GetMaxMp): the maxMp of the last
		/// SkillParamFile row whose param it reaches; 0 without one.
		/// </summary>
		public int MaxMp(int skillPower)
		{
			int maxMp = 0;
			foreach (CsvRow row in GameTable(SkillParamFile))
			{
				if (row.GetInt("param") <= skillPower)
				{
					maxMp = row.GetInt("maxMp");
				}
			}
			return maxMp;
		}

		private static DateTime EventTime(CsvRow row, string column)
		{
			return DateTime.Parse(row.GetString(column), CultureInfo.InvariantCulture);
		}

		private void LoadServerTables(string folder)
		{
			string flagPath = Path.Combine(folder, FeatureFlagFile);
			if (File.Exists(flagPath))
			{
				foreach (CsvRow row in CsvTable.Read(flagPath))
				{
					string key = row.GetString("key").Trim();
					string extra = row.GetString("extra").Trim();
					this.featureFlags.Add(new FeatureFlagData(key, row.GetInt("enabled") != 0, extra.Length > 0 ? extra : null));
				}
			}

			string rewardPath = Path.Combine(folder, LoginBonusRewardFile);
			if (File.Exists(rewardPath))
			{
				foreach (CsvRow row in CsvTable.Read(rewardPath))
				{
					LoginBonusRewardData reward = new LoginBonusRewardData(row.GetInt("day"), row.GetInt("masterItemCode"), row.GetInt("amount"));
					// The game shows the item's name from its own ItemTable: a code it lacks would break the dialog.
					if (this.items.Count > 0 && FindItem(reward.MasterItemCode) == null)
					{
						throw new InvalidDataException(LoginBonusRewardFile + ": day " + reward.Day + " gives the item " + reward.MasterItemCode + ", which " + ItemTableFile + " lacks.");
					}
					this.loginBonusRewards.Add(reward);
				}
			}
			this.loginBonusRewards.Sort(delegate(LoginBonusRewardData a, LoginBonusRewardData b) { return a.Day.CompareTo(b.Day); });
		}

		private void AddItem(ItemData item)
		{
			if (this.itemsByCode.ContainsKey(item.Code))
			{
				throw new InvalidDataException(ItemTableFile + ": the item code " + item.Code + " appears twice.");
			}
			this.items.Add(item);
			this.itemsByCode.Add(item.Code, item);
		}

		/// <summary>All items, lowest code first.</summary>
		public IList<ItemData> Items
		{
			get { return this.items.AsReadOnly(); }
		}

		/// <summary>The item with that code, or null.</summary>
		public ItemData FindItem(int code)
		{
			ItemData item;
			return this.itemsByCode.TryGetValue(code, out item) ? item : null;
		}

		/// <summary>The items of that type (ItemData.ChatStamp ...), lowest code first.</summary>
		public List<ItemData> ItemsOfType(int itemType)
		{
			List<ItemData> result = new List<ItemData>();
			foreach (ItemData item in this.items)
			{
				if (item.ItemType == itemType)
				{
					result.Add(item);
				}
			}
			return result;
		}

		/// <summary>The chat stamps (itemType 4), lowest code first.</summary>
		public List<ItemData> ChatStamps()
		{
			return ItemsOfType(ItemData.ChatStamp);
		}

		/// <summary>The gacha with that code (GachaData), or null.</summary>
		public GachaData FindGacha(int code)
		{
			GachaData gacha;
			return this.gachas.TryGetValue(code, out gacha) ? gacha : null;
		}

		/// <summary>The hole with that code, or null.</summary>
		public HoleData FindHole(int code)
		{
			HoleData hole;
			return this.holesByCode.TryGetValue(code, out hole) ? hole : null;
		}

		/// <summary>The hole that follows in the HoleTable (the next higher code), or null after the last.</summary>
		public HoleData NextHole(int code)
		{
			HoleData next = null;
			foreach (HoleData hole in this.holesByCode.Values)
			{
				if (hole.Code > code && (next == null || hole.Code < next.Code))
				{
					next = hole;
				}
			}
			return next;
		}

		/// <summary>
		/// The level a character's total experience reaches from its level: a LevelTable row gives the
		/// total experience that level needs to go on to the next; a level without a row is the cap.
		/// </summary>
		public int LevelFor(int level, int experience)
		{
			int needed;
			while (this.levelExperience.TryGetValue(level, out needed) && experience >= needed)
			{
				level++;
			}
			return level;
		}

		/// <summary>The trial stage of that number of the event (0: the regular stages), or null.</summary>
		public TrialStageData FindTrialStage(int eventCode, int stageNumber)
		{
			return this.trialStages.Find(s => s.EventCode == eventCode && s.StageNumber == stageNumber);
		}

		/// <summary>The nightmare stage with that code, or null (also when its event is not in the table).</summary>
		public NightmareStageData FindNightmareStage(int code)
		{
			return this.nightmareStages.Find(s => s.Code == code);
		}

		/// <summary>The hole sets, lowest code first.</summary>
		public IList<HoleSetData> HoleSets
		{
			get { return this.holeSets.AsReadOnly(); }
		}

		/// <summary>The course codes, lowest first.</summary>
		public IList<int> CourseCodes
		{
			get { return this.courseCodes.AsReadOnly(); }
		}

		/// <summary>The events, in EventTable's order.</summary>
		public IList<EventData> Events
		{
			get { return this.events.AsReadOnly(); }
		}

		/// <summary>The event with that code, or null.</summary>
		public EventData FindEvent(int code)
		{
			return this.events.Find(delegate(EventData e) { return e.Code == code; });
		}

		/// <summary>The server's feature flags, in the file's order (enabled or not).</summary>
		public IList<FeatureFlagData> FeatureFlags
		{
			get { return this.featureFlags.AsReadOnly(); }
		}

		/// <summary>The login bonus cycle, day 1 first; empty when the server gives no login bonus.</summary>
		public IList<LoginBonusRewardData> LoginBonusRewards
		{
			get { return this.loginBonusRewards.AsReadOnly(); }
		}
	}
}
