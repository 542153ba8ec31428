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
	}
}
