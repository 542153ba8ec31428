// Stand-in for the game's server (not the real server): what a new character starts with - its
// starting clothes and club (owned and worn), its MP, the holes of the first hole set, and a welcome present.
using System.Collections.Generic;

namespace GameServer
{
	public static class StarterKit
	{
		/// <summary>The game's INITIAL_ITEM codes (IxreLix/Network/INITIAL_ITEM.cs): shirt, gloves, shoes.</summary>
		public static readonly int[] MaleInitialItems = new int[] { 102002000, 104002000, 105002000 };
		public static readonly int[] FemaleInitialItems = new int[] { 202002000, 204002000, 205002000 };

		/// <summary>The game's ATTACH_POINT values.</summary>
		public const int Head = 1;
		public const int UpperBody = 2;
		public const int LowerBody = 3;
		public const int Hands = 4;
		public const int Feet = 5;
		public const int Club = 6;
		public const int Accessory = 7;
		public const int Hair = 8;
		public const int Face = 9;

		/// <summary>
		/// The attach points a new character wears something at: everything but the accessory. Those the
		/// INITIAL_ITEM codes leave empty get the gender's rarity-1 (starter series) item.
		/// </summary>
		public static readonly int[] StarterAttachPoints = new int[] { Head, UpperBody, LowerBody, Hands, Feet, Club, Hair, Face };

		/// <summary>The rarity of the starter series.</summary>
		public const int StarterRarity = 1;

		/// <summary>The welcome present: one Gacha Ticket.</summary>
		public const int WelcomePresentItemCode = 201002;
		public const int WelcomePresentAmount = 1;
		public const string WelcomePresentMessage = "Welcome to IxreLix!";

		/// <summary>
		/// Gives the character its starting kit, once (StarterKitGiven): one copy of each starting item of
		/// its gender (StartingItems), worn at the item's attach point; its MP full, at the maximum the worn
		/// items' skill power gives (MasterData.MaxMp); the holes of the first HoleSetTable
		/// set unlocked; the welcome present in its box. Codes missing from the master data are skipped.
		/// </summary>
		public static void Give(ServerState state, MasterData masterData, CharacterRecord character)
		{
			if (character.StarterKitGiven)
			{
				return;
			}
			int skillPower = 0;
			foreach (ItemData item in StartingItems(masterData, character.Gender))
			{
				CharacterItemRecord copy = state.AddItemCopy(character, item);
				skillPower += copy.Skill;
				EquipmentSlotRecord slot = new EquipmentSlotRecord();
				slot.AttachPoint = item.AttachPoint;
				slot.MainItemId = copy.Id;
				character.Equipment.Add(slot);
			}
			character.Mp = character.PrefsMp = masterData.MaxMp(skillPower);
			foreach (int holeCode in FirstHoleSetHoles(masterData))
			{
				if (character.FindUnlockedHole(holeCode) == null)
				{
					CharacterHoleRecord hole = new CharacterHoleRecord();
					hole.MasterHoleCode = holeCode;
					character.UnlockedHoles.Add(hole);
				}
			}
			ItemData present = masterData.FindItem(WelcomePresentItemCode);
			if (present != null)
			{
				state.AddPresent(character, present.Code, present, WelcomePresentAmount, WelcomePresentMessage);
			}
			character.StarterKitGiven = true;
		}

		/// <summary>
		/// The starting equipment of a gender (1 male, 2 female), one per attach point, head first: the
		/// INITIAL_ITEM codes, then for each other StarterAttachPoints point the gender's rarity-1 equipment
		/// item of that point with the lowest code.
		/// </summary>
		public static List<ItemData> StartingItems(MasterData masterData, int gender)
		{
			Dictionary<int, ItemData> byAttachPoint = new Dictionary<int, ItemData>();
			int[] initialItems = gender == CharacterHandlers.Female ? FemaleInitialItems : MaleInitialItems;
			foreach (int code in initialItems)
			{
				ItemData item = masterData.FindItem(code);
				if (item != null && item.AttachPoint > 0 && !byAttachPoint.ContainsKey(item.AttachPoint))
				{
					byAttachPoint.Add(item.AttachPoint, item);
				}
			}
			foreach (int attachPoint in StarterAttachPoints)
			{
				if (byAttachPoint.ContainsKey(attachPoint))
				{
					continue;
				}
				// Items are sorted by code, so the first match has the lowest code.
				foreach (ItemData item in masterData.ItemsOfType(ItemData.Equipment))
				{
					if (item.AttachPoint == attachPoint && item.Rarity == StarterRarity && item.Gender == gender)
					{
						byAttachPoint.Add(attachPoint, item);
						break;
					}
				}
			}
			List<ItemData> items = new List<ItemData>();
			foreach (int attachPoint in StarterAttachPoints)
			{
				ItemData item;
				if (byAttachPoint.TryGetValue(attachPoint, out item))
				{
					items.Add(item);
				}
			}
			return items;
		}

		/// <summary>The holes of the HoleSetTable set with the lowest code that HoleTable knows, in play order.</summary>
		public static List<int> FirstHoleSetHoles(MasterData masterData)
		{
			List<int> holes = new List<int>();
			if (masterData.HoleSets.Count == 0)
			{
				return holes;
			}
			foreach (int code in masterData.HoleSets[0].HoleCodes)
			{
				if (masterData.FindHole(code) != null && !holes.Contains(code))
				{
					holes.Add(code);
				}
			}
			return holes;
		}
	}
}
