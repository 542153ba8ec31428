// Stand-in for the game's server (not the real server): a present waiting in a character's present box.
using System;

namespace GameServer
{
	public class PresentRecord
	{
		/// <summary>The game's PRESENT_TYPE values the server gives.</summary>
		public const int EquipmentType = 1;
		public const int ConsumableType = 2;
		public const int StampType = 11;

		/// <summary>Unique over all characters.</summary>
		public int Id { get; set; }

		/// <summary>PRESENT_TYPE, from the item's type.</summary>
		public int PresentType { get; set; }

		/// <summary>The ItemTable code of what the present holds.</summary>
		public int MasterItemCode { get; set; }

		public int Amount { get; set; }

		/// <summary>Why it was given (shown in the box), e.g. "Login bonus: day 3".</summary>
		public string Message { get; set; }

		/// <summary>Server clock.</summary>
		public DateTime CreatedAt { get; set; }

		/// <summary>The PRESENT_TYPE of a present holding item (consumable for an unknown item).</summary>
		public static int PresentTypeOf(ItemData item)
		{
			if (item == null)
			{
				return ConsumableType;
			}
			switch (item.ItemType)
			{
				case ItemData.Equipment:
					return EquipmentType;
				case ItemData.ChatStamp:
					return StampType;
				default:
					return ConsumableType;
			}
		}
	}
}
