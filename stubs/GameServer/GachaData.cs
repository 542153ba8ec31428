// Stand-in for the game's server (not the real server): the gachas of the master data the game ships,
// GachaTable.csv (code, gacha_type), GachaDrawTypeTable.csv (code, master_gacha_code, cost_type,
// cost_value, draw_count) and GachaLineupTable.csv (code, master_gacha_code, master_item_code,
// initial_skill_level, amount).
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
	/// <summary>One GachaTable row, with its draw types and its lineup.</summary>
	public class GachaData
	{
		/// <summary>The game's GACHA_TYPES.BOX: each copy in the box comes out once until the box is reset.</summary>
		public const int BoxType = 2;

		public GachaData(int code, int gachaType)
		{
			this.Code = code;
			this.GachaType = gachaType;
			this.DrawTypes = new List<GachaDrawTypeData>();
			this.Lineups = new List<GachaLineupData>();
		}

		public int Code { get; private set; }
		public int GachaType { get; private set; }
		public List<GachaDrawTypeData> DrawTypes { get; private set; }

		/// <summary>The prizes, lowest code first.</summary>
		public List<GachaLineupData> Lineups { get; private set; }

		public bool IsBox
		{
			get { return this.GachaType == BoxType; }
		}

		/// <summary>The gachas of the three tables in dataFolder by code (none when GachaTable.csv is missing).</summary>
		public static Dictionary<int, GachaData> Load(string dataFolder)
		{
			Dictionary<int, GachaData> gachas = new Dictionary<int, GachaData>();
			if (!File.Exists(Path.Combine(dataFolder, "GachaTable.csv")))
			{
				return gachas;
			}
			foreach (CsvRow row in CsvTable.Read(Path.Combine(dataFolder, "GachaTable.csv")))
			{
				gachas.Add(row.GetInt("code"), new GachaData(row.GetInt("code"), row.GetInt("gacha_type")));
			}
			foreach (CsvRow row in CsvTable.Read(Path.Combine(dataFolder, "GachaDrawTypeTable.csv")))
			{
				gachas[row.GetInt("master_gacha_code")].DrawTypes.Add(new GachaDrawTypeData(row.GetInt("code"), row.GetInt("cost_type"), row.GetInt("cost_value"), row.GetInt("draw_count")));
			}
			foreach (CsvRow row in CsvTable.Read(Path.Combine(dataFolder, "GachaLineupTable.csv")))
			{
				gachas[row.GetInt("master_gacha_code")].Lineups.Add(new GachaLineupData(row.GetInt("code"), row.GetInt("master_item_code"), row.GetInt("initial_skill_level"), row.GetInt("amount")));
			}
			foreach (GachaData gacha in gachas.Values)
			{
				gacha.Lineups.Sort(delegate(GachaLineupData a, GachaLineupData b) { return a.Code.CompareTo(b.Code); });
			}
			return gachas;
		}
	}

	/// <summary>One GachaDrawTypeTable row: what a draw costs and how many items it gives.</summary>
	public class GachaDrawTypeData
	{
		/// <summary>The game's GACHA_COST_TYPE values.</summary>
		public const int GachaPoints = 1;
		public const int Cp = 2;
		public const int Ticket = 3;
		public const int BoxTicket = 4;

		public GachaDrawTypeData(int code, int costType, int costValue, int drawCount)
		{
			this.Code = code;
			this.CostType = costType;
			this.CostValue = costValue;
			this.DrawCount = drawCount;
		}

		public int Code { get; private set; }
		public int CostType { get; private set; }

		/// <summary>The price of DrawCount items.</summary>
		public int CostValue { get; private set; }
		public int DrawCount { get; private set; }
	}

	/// <summary>One GachaLineupTable row: a prize, its weight in a draw and, for a box, its copies in the box.</summary>
	public class GachaLineupData
	{
		public GachaLineupData(int code, int itemCode, int initialSkillLevel, int amount)
		{
			this.Code = code;
			this.ItemCode = itemCode;
			this.InitialSkillLevel = initialSkillLevel;
			this.Amount = amount;
		}

		public int Code { get; private set; }
		public int ItemCode { get; private set; }

		/// <summary>The skill level a drawn copy of an item with a skill comes with.</summary>
		public int InitialSkillLevel { get; private set; }
		public int Amount { get; private set; }
	}
}
