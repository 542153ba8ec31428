// Stand-in for the game's server (not the real server): one row of the master data's ItemTable.
namespace GameServer
{
	/// <summary>One ItemTable row.</summary>
	public class ItemData
	{
		/// <summary>The game's ITEM_TYPE values.</summary>
		public const int Equipment = 1;
		public const int Consumable = 2;
		public const int AvatarCustomize = 3;
		public const int ChatStamp = 4;

		/// <summary>The game's MAIN_PARAMETER values (mainParamType, subParamType).</summary>
		public const int NoParam = 0;
		public const int SkillPowerParam = 1;
		public const int PowerParam = 2;
		public const int ControlParam = 3;
		public const int SpinParam = 4;
		public const int StabilityParam = 5;

		/// <summary>Equipment codes have nine digits, the first being the gender (1 male, 2 female).</summary>
		private const int GenderDigit = 100000000;

		public ItemData(int code, string name, int itemType, string iconPath)
		{
			this.Code = code;
			this.Name = name;
			this.ItemType = itemType;
			this.IconPath = iconPath;
		}

		public int Code { get; private set; }
		public string Name { get; private set; }
		public int ItemType { get; private set; }
		public string IconPath { get; private set; }

		/// <summary>1 (lowest) .. 6.</summary>
		public int Rarity { get; set; }

		/// <summary>The game's ATTACH_POINT (1 head .. 9 face); 0 for items that are not worn.</summary>
		public int AttachPoint { get; set; }

		/// <summary>The skill the item carries; 0 for none.</summary>
		public int SkillCode { get; set; }

		/// <summary>The MAIN_PARAMETER of the item's first and second stat (NoParam for none).</summary>
		public int MainParamType { get; set; }
		public int SubParamType { get; set; }

		/// <summary>The value of the main stat at its highest.</summary>
		public int MaxParam { get; set; }

		/// <summary>
		/// The gender an equipment item is made for, read from its code (1xx... male, 2xx... female);
		/// 0 for an item of any gender (consumables, stamps).
		/// </summary>
		public int Gender
		{
			get
			{
				if (this.ItemType != Equipment)
				{
					return 0;
				}
				int digit = this.Code / GenderDigit;
				return digit >= 1 && digit <= 9 ? digit : 0;
			}
		}
	}
}
