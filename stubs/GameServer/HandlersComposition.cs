// Stand-in for the game's server (not the real server): a character's items and enchanting one with a
// material, by the game's ParameterEnchant* tables.
using System;
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
	public static class CompositionHandlers
	{
		/// <summary>Items below this rarity take no part in an enchant (the game's Composition2HUD.EnchantMinRarity).</summary>
		public const int EnchantMinRarity = 3;

		private static readonly Random random = new Random();

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/inventory/list", ListCharacterItems);
			table.AddWithSession("/equipment/enchant", EnchantEquipment);
		}

		/// <summary>
		/// ListCharacterItems. Args: characterId (the session user's). Answer: items (every copy the
		/// character owns, oldest first, as CharacterItemInfo).
		/// </summary>
		public static JsonData ListCharacterItems(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["items"] = Models.ListOf(character.Items, Models.CharacterItemInfo);
			return answer;
		}

		/// <summary>
		/// EnchantEquipment. Args: characterId (the session user's), baseCharacterItemId, mergeCharacterItemId.
		/// The base (rarity EnchantMinRarity or more, with a skill, worn on head to feet) gets one parameter
		/// it has neither as main nor as sub parameter, picked by ParameterEnchantRandomSeedTable's weights,
		/// valued from min_value to max_value of the ParameterEnchantTable row of the material's rarity; an
		/// earlier enchant is replaced. The material (rarity EnchantMinRarity or more, no skill, a main
		/// parameter) is used up, taken off where it is worn, and the row's gold is paid. Answer:
		/// characterItemInfo (the base), characterEquipmentInfo. A copy not owned: RETENTION 403; another
		/// base or material: RETENTION 400; too little gold: RETENTION 409; nothing changes then.
		/// </summary>
		public static JsonData EnchantEquipment(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			CharacterItemRecord baseItem = OwnedItem(character, request.GetInt("baseCharacterItemId"));
			CharacterItemRecord material = OwnedItem(character, request.GetInt("mergeCharacterItemId"));
			ItemData baseData = request.MasterData.FindItem(baseItem.Code);
			ItemData materialData = request.MasterData.FindItem(material.Code);
			if (baseData.Rarity < EnchantMinRarity || baseData.SkillCode <= 0 || baseData.AttachPoint < StarterKit.Head || baseData.AttachPoint > StarterKit.Feet)
			{
				throw ServerRequest.BadArgument("The item " + baseItem.Id + " cannot be enchanted.");
			}
			if (materialData.Rarity < EnchantMinRarity || materialData.SkillCode > 0 || materialData.MainParamType == ItemData.NoParam)
			{
				throw ServerRequest.BadArgument("The item " + material.Id + " is no enchant material.");
			}
			CsvRow enchant = RowOf(request, "ParameterEnchantTable.csv", "material_rarity", materialData.Rarity);
			Pay(character, enchant.GetInt("gold"));
			List<CsvRow> seeds = request.MasterData.GameTable("ParameterEnchantRandomSeedTable.csv").FindAll(delegate(CsvRow seed)
			{
				int type = seed.GetInt("param_type");
				return seed.GetInt("weight") > 0 && type != baseData.MainParamType && type != baseData.SubParamType;
			});
			int total = 0;
			seeds.ForEach(delegate(CsvRow seed) { total += seed.GetInt("weight"); });
			int pick = random.Next(total);
			CsvRow picked = seeds.Find(delegate(CsvRow seed) { pick -= seed.GetInt("weight"); return pick < 0; });
			for (int type = ItemData.SkillPowerParam; type <= ItemData.StabilityParam; type++)
			{
				if (type != baseData.MainParamType && type != baseData.SubParamType)
				{
					baseItem.AddToParam(type, -baseItem.Param(type));
				}
			}
			baseItem.AddToParam(picked.GetInt("param_type"), random.Next(enchant.GetInt("min_value"), enchant.GetInt("max_value") + 1));
			UseUp(character, material);
			return Answer(character, baseItem);
		}

		private static CharacterItemRecord OwnedItem(CharacterRecord character, int id)
		{
			CharacterItemRecord item = character.FindItem(id);
			if (item == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotOwner, "The item " + id + " is not yours.");
			}
			return item;
		}

		/// <summary>Takes the gold from the character; too little: RETENTION 409.</summary>
		private static void Pay(CharacterRecord character, int gold)
		{
			if (character.Gold < gold)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "Not enough gold: " + gold + " needed, " + character.Gold + " held.");
			}
			character.Gold -= gold;
		}

		/// <summary>The copy leaves the character's items and whatever slot wears it.</summary>
		private static void UseUp(CharacterRecord character, CharacterItemRecord item)
		{
			character.Items.Remove(item);
			foreach (EquipmentSlotRecord slot in character.Equipment)
			{
				slot.SubItemIds.Remove(item.Id);
				if (slot.MainItemId == item.Id)
				{
					slot.MainItemId = null;
				}
			}
			character.Equipment.RemoveAll(delegate(EquipmentSlotRecord slot) { return !slot.MainItemId.HasValue && slot.SubItemIds.Count == 0; });
		}

		private static JsonData Answer(CharacterRecord character, CharacterItemRecord item)
		{
			JsonData answer = Json.NewObject();
			answer["characterItemInfo"] = Models.CharacterItemInfo(item);
			answer["characterEquipmentInfo"] = Models.CharacterEquipmentInfo(character);
			return answer;
		}

		/// <summary>The row whose column holds the value; none: RETENTION 400.</summary>
		private static CsvRow RowOf(ServerRequest request, string file, string column, int value)
		{
			CsvRow row = request.MasterData.GameTable(file).Find(delegate(CsvRow r) { return r.GetInt(column) == value; });
			if (row == null)
			{
				throw ServerRequest.BadArgument(file + " has no row for " + column + " " + value + ".");
			}
			return row;
		}
	}
}
