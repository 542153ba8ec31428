// Stand-in for the game's server (not the real server): the master data it reads from the same data
// folder the game ships (plain CSV, one file per table, header row = column names).
using System.Collections.Generic;
using System.IO;

namespace GameServer
{
	/// <summary>The tables the server uses. For now only ItemTable.csv (code, name, itemType, iconPath).</summary>
	public class MasterData
	{
		public const string ItemTableFile = "ItemTable.csv";

		private readonly List<ItemData> items = new List<ItemData>();
		private readonly Dictionary<int, ItemData> itemsByCode = new Dictionary<int, ItemData>();

		/// <summary>Reads the tables in dataFolder; a null folder or a missing file gives an empty table.</summary>
		public static MasterData Load(string dataFolder)
		{
			MasterData data = new MasterData();
			if (dataFolder == null)
			{
				return data;
			}
			string itemPath = Path.Combine(dataFolder, ItemTableFile);
			if (File.Exists(itemPath))
			{
				foreach (CsvRow row in CsvTable.Read(itemPath))
				{
					data.AddItem(new ItemData(
						row.GetInt("code"),
						row.GetString("name"),
						row.GetInt("itemType"),
						row.GetString("iconPath")));
				}
			}
			data.items.Sort(delegate(ItemData a, ItemData b) { return a.Code.CompareTo(b.Code); });
			return data;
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
	}
}
