// Stand-in for the game's server (not the real server): the gachas of the game's master data,
// GachaTable.csv (code, gacha_type), GachaDrawTypeTable.csv (code, master_gacha_code, cost_type,
// cost_value, draw_count) and GachaLineupTable.csv (code, master_gacha_code, master_item_code,
// initial_skill_level, amount).
using System.Collections.Generic;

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
