// Stand-in for the game's server (not the real server): what a character wears.
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
	public static class EquipmentHandlers
	{
		/// <summary>The slots ChangeCharacterEquipment sets: Models.EquipmentKeys' first seven (head .. accessory); hair and face are avatar customization.</summary>
		public const int ChangeableSlotCount = 7;

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/equipment/list", ListCharacterEquipment);
			table.AddWithSession("/equipment/change", ChangeCharacterEquipment);
		}

		/// <summary>
		/// ListCharacterEquipment. Args: characterId (any character). Answer: characterEquipmentInfo (the
		/// same as the login answer's for that character).
		/// </summary>
		public static JsonData ListCharacterEquipment(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["characterEquipmentInfo"] = Models.CharacterEquipmentInfo(character);
			return answer;
		}

		/// <summary>
		/// ChangeCharacterEquipment. Args: characterId (the session user's), and for each slot S of head,
		/// upperBody, lowerBody, hands, feet, club, accessory: SMainCharacterItemId (optional) and
		/// SSubCharacterItemIdList (optional, nulls skipped). The game sends all seven slots, so a slot
		/// whose keys are absent is emptied. Hair and face stay as they are. Answer: characterEquipmentInfo.
		/// An item id the character does not own: RETENTION 403; an item worn at another attach point than
		/// its ItemTable attachPoint, or an id given twice: RETENTION 400; nothing changes then.
		/// </summary>
		public static JsonData ChangeCharacterEquipment(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			List<EquipmentSlotRecord> changed = new List<EquipmentSlotRecord>();
			HashSet<int> used = new HashSet<int>();
			for (int i = 0; i < ChangeableSlotCount; i++)
			{
				string key = Models.EquipmentKeys[i];
				EquipmentSlotRecord slot = new EquipmentSlotRecord();
				slot.AttachPoint = i + 1;
				slot.MainItemId = request.GetOptionalInt(key + "MainCharacterItemId");
				if (slot.MainItemId.HasValue)
				{
					CheckWearable(request, character, slot.MainItemId.Value, slot.AttachPoint, used);
				}
				List<int?> subIds = request.GetOptionalNullableIntList(key + "SubCharacterItemIdList");
				if (subIds != null)
				{
					foreach (int? id in subIds)
					{
						if (id.HasValue)
						{
							CheckWearable(request, character, id.Value, slot.AttachPoint, used);
							slot.SubItemIds.Add(id.Value);
						}
					}
				}
				changed.Add(slot);
			}
			foreach (EquipmentSlotRecord slot in changed)
			{
				character.Equipment.RemoveAll(s => s.AttachPoint == slot.AttachPoint);
				if (slot.MainItemId.HasValue || slot.SubItemIds.Count > 0)
				{
					character.Equipment.Add(slot);
				}
			}
			character.Equipment.Sort(delegate(EquipmentSlotRecord a, EquipmentSlotRecord b) { return a.AttachPoint.CompareTo(b.AttachPoint); });
			JsonData answer = Json.NewObject();
			answer["characterEquipmentInfo"] = Models.CharacterEquipmentInfo(character);
			return answer;
		}

		private static void CheckWearable(ServerRequest request, CharacterRecord character, int itemId, int attachPoint, HashSet<int> used)
		{
			CharacterItemRecord item = character.FindItem(itemId);
			if (item == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotOwner, "The item " + itemId + " is not yours.");
			}
			ItemData data = request.MasterData.FindItem(item.Code);
			if (data == null || data.AttachPoint != attachPoint)
			{
				throw ServerRequest.BadArgument("The item " + itemId + " cannot be worn there.");
			}
			if (!used.Add(itemId))
			{
				throw ServerRequest.BadArgument("The item " + itemId + " is worn twice.");
			}
		}
	}
}
