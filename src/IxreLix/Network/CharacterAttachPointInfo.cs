/*
 * Models the equipment a character holds at one attach point (a main item, a list of sub items and
 * a visual item), sums item costs, writes itself as JSON text and is rebuilt from LitJson data.
 * Create reads each key only if present, so ints missing from the data stay 0 and missing items
 * stay null. ToString writes the same keys Create reads, which lets Parse(ToString()) rebuild an
 * equal object.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using LitJson;

namespace IxreLix.Network
{
	[Serializable]
	public class CharacterAttachPointInfo
	{
		public CharacterAttachPointInfo() {}

		public CharacterAttachPointInfo(int characterId,
		                                int attachPoint,
                                        CharacterItemInfo mainCharacterItem,
                                        List<CharacterItemInfo> subCharacterItems,
                                        CharacterItemInfo visualCharacterItem)
		{
			this.CharacterId = characterId;
			this.AttachPoint = attachPoint;
			this.MainCharacterItem = mainCharacterItem;
			this.SubCharacterItems = subCharacterItems;
			this.VisualCharacterItem = visualCharacterItem;
		}

        /// <summary>
        /// Adds the cost from GetItemData of the main item and every non-null sub item, skipping
        /// nulls; the visual item is not counted, and an object with no items gives 0.
        /// </summary>
        public int GetTotalCost()
        {
            int cost = 0;
            
            if (MainCharacterItem != null)
            {
                cost += MainCharacterItem.GetItemData().cost;
            }

            if (SubCharacterItems != null)
            {
                SubCharacterItems.ForEach(
                    (CharacterItemInfo item) => { if (item != null) { cost += item.GetItemData().cost; } });
            }

            return cost;
        }

        /// <summary>
        /// The lookup key is the enum member's name, so the text depends on the member name rather
        /// than its numeric value.
        /// </summary>
        public static string GetAttachPointName(ATTACH_POINT attachPoint)
        {
            return TextManager.GetString(Enum.GetName(typeof(ATTACH_POINT), attachPoint));
        }

		
		/// <summary>
		/// Builds nine empty slots for attach points 1 through 9 in order, each with CharacterId 0,
		/// null items and an empty sub item list.
		/// </summary>
		public static List<CharacterAttachPointInfo> FillCharacterAttachPointInfoList()
		{
			List<CharacterAttachPointInfo> characterAttachPointInfoList = new List<CharacterAttachPointInfo>();

            for (int i = 1; i <= 9; i++)
            {
                characterAttachPointInfoList.Add(FillNullCharacterAttachPointInfo(i));
            }

			return characterAttachPointInfoList;
		}

		public static CharacterAttachPointInfo FillNullCharacterAttachPointInfo(int attachPoint)
		{
			CharacterAttachPointInfo characterAttachPointInfo = 
				new CharacterAttachPointInfo()
				{
					AttachPoint = attachPoint,
					SubCharacterItems = new List<CharacterItemInfo>(),
				};

			return characterAttachPointInfo;
		}


		public int CharacterId { get; set; }
		public int AttachPoint { get; set; }
        public CharacterItemInfo MainCharacterItem { get; set; }
        public List<CharacterItemInfo> SubCharacterItems { get; set; }
        public CharacterItemInfo VisualCharacterItem { get; set; }		


		public override string ToString()
		{
			// A null sub item list is written as "[]", so after a round trip through Parse it
			// comes back as an empty list rather than null.
			string[] members = new string[]
				{
					"\"characterId\":" + this.CharacterId.ToString(),
					"\"attachPoint\":" + this.AttachPoint.ToString(),
					"\"mainCharacterItem\":" + ((this.MainCharacterItem != null) ? this.MainCharacterItem.ToString() : "null"),
                    "\"subCharacterItems\":[" + string.Join(",", (this.SubCharacterItems ?? new List<CharacterItemInfo>()).Select(i => (i == null) ? "null" : i.ToString()).ToArray()) + "]",
					"\"visualCharacterItem\":" + ((this.VisualCharacterItem != null) ? this.VisualCharacterItem.ToString() : "null"),
				};
			
			return "{" + string.Join(",", members) + "}";
		}

		public static CharacterAttachPointInfo Create(JsonData jsonData)
		{
			// Null input yields null; a key absent from the object leaves its field at the
			// default.
			if (jsonData == null)
				return null;
			
			CharacterAttachPointInfo result = new CharacterAttachPointInfo();

			JsonData characterId;
			// The explicit cast expects the JSON value to hold an int.
			if (jsonData.TryGetValue("characterId", out characterId))
				result.CharacterId = (int) characterId;

			JsonData attachPoint;
			if (jsonData.TryGetValue("attachPoint", out attachPoint))
				result.AttachPoint = (int) attachPoint;

			JsonData mainCharacterItem;
			if (jsonData.TryGetValue("mainCharacterItem", out mainCharacterItem))
				result.MainCharacterItem = CharacterItemInfo.Create(mainCharacterItem);
			else
				result.MainCharacterItem = null;

            JsonData subCharacterItems;
			if (jsonData.TryGetValue("subCharacterItems", out subCharacterItems))
				result.SubCharacterItems = CharacterItemInfo.CreateList(subCharacterItems);
			else
				result.SubCharacterItems = null;

			JsonData visualCharacterItem;
			if (jsonData.TryGetValue("visualCharacterItem", out visualCharacterItem))
				result.VisualCharacterItem = CharacterItemInfo.Create(visualCharacterItem);
			else
				result.VisualCharacterItem = null;

			return result;
		}

		/// <summary>
		/// Entries are converted one by one with Create, so the result keeps the input order and
		/// has the same count.
		/// </summary>
		public static List<CharacterAttachPointInfo> CreateList(JsonData jsonData)
		{
			if (jsonData == null)
				return null;
			
			List<CharacterAttachPointInfo> result = new List<CharacterAttachPointInfo>();
			
			for (int i = 0; i < jsonData.Count; i++)
				result.Add(Create(jsonData[i]));
			
			return result;
		}
		
		/// <summary>
		/// JsonMapper.ToObject parses the text into a JsonData tree before Create maps it to
		/// fields.
		/// </summary>
		public static CharacterAttachPointInfo Parse(string json)
		{
			return Create(JsonMapper.ToObject(json));
		}
		
		public static List<CharacterAttachPointInfo> ParseList(string json)
		{
			return CreateList(JsonMapper.ToObject(json));
		}
	}

    public static class ATTACH_POINT_EXTENSION
    {
        /// <summary>
        /// Turns an attach point into a single bit so several points can be OR-ed into one mask;
        /// for example, value 3 gives 1 &lt;&lt; 3 = 8.
        /// </summary>
        public static int AttachPointBit(this ATTACH_POINT attachPoint)
        {
            return 1 << (int) attachPoint;
        }
    }
}
