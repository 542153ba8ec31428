// Stand-in for the game's server (not the real server): the JSON of the game's model objects inside the
// answers. Every key is the lowerCamelCase of the game model's property name; all keys live here so they
// can be adjusted in one place when the game-side models change. A null value is never written: its key
// is left out (see Json.SetOptional).
using LitJson;

namespace GameServer
{
	public static class Models
	{
		/// <summary>selectedCharacterId of a user without a character (ids start at 1).</summary>
		public const int NoCharacterId = 0;

		/// <summary>The game's ATTACH_POINT values, in the order of CharacterEquipmentInfo's properties.</summary>
		private static readonly string[] EquipmentKeys = new string[]
		{
			"head", "upperBody", "lowerBody", "hands", "feet", "club", "accessory", "hair", "face",
		};

		/// <summary>UserInfo: Id, SelectedCharacterId, GachaPoints, Cp, RaidGachaTickets, BoxGachaTickets, InviteCode, TranshipmentCode.</summary>
		public static JsonData UserInfo(UserRecord user)
		{
			JsonData json = Json.NewObject();
			json["id"] = user.Id;
			json["selectedCharacterId"] = user.SelectedCharacterId.HasValue ? user.SelectedCharacterId.Value : NoCharacterId;
			json["gachaPoints"] = user.GachaPoints;
			json["cp"] = user.Cp;
			json["raidGachaTickets"] = user.RaidGachaTickets;
			json["boxGachaTickets"] = user.BoxGachaTickets;
			Json.SetOptional(json, "inviteCode", user.InviteCode);
			Json.SetOptional(json, "transhipmentCode", user.TranshipmentCode);
			return json;
		}

		/// <summary>
		/// CharacterInfo: Id, Gender, Name, Level, Experience, MaxStorage, Rank, RankPoints, MedalCount,
		/// TrophyCount, GuildId, GuildMembershipType (both left out without a guild), PresentItemCount,
		/// Mp, PrefsMp, ResetRankFlag, BelongToGraveGuild. Null for a null character.
		/// </summary>
		public static JsonData CharacterInfo(CharacterRecord character)
		{
			if (character == null)
			{
				return null;
			}
			JsonData json = Json.NewObject();
			json["id"] = character.Id;
			json["gender"] = character.Gender;
			Json.SetOptional(json, "name", character.Name);
			json["level"] = character.Level;
			json["experience"] = character.Experience;
			json["maxStorage"] = character.MaxStorage;
			json["rank"] = character.Rank;
			json["rankPoints"] = character.RankPoints;
			json["medalCount"] = character.MedalCount;
			json["trophyCount"] = character.TrophyCount;
			Json.SetOptional(json, "guildId", character.GuildId);
			Json.SetOptional(json, "guildMembershipType", character.GuildMembershipType);
			json["presentItemCount"] = character.PresentItemCount;
			json["mp"] = character.Mp;
			json["prefsMp"] = character.PrefsMp;
			json["resetRankFlag"] = character.ResetRankFlag;
			json["belongToGraveGuild"] = character.BelongToGraveGuild;
			return json;
		}

		/// <summary>
		/// CharacterEquipmentInfo: Head, UpperBody, LowerBody, Hands, Feet, Club, Accessory, Hair, Face, each
		/// a CharacterAttachPointInfo (attach points 1..9). Characters own no equipment yet, so every slot
		/// is empty. Null for a null character.
		/// </summary>
		public static JsonData CharacterEquipmentInfo(CharacterRecord character)
		{
			if (character == null)
			{
				return null;
			}
			JsonData json = Json.NewObject();
			for (int i = 0; i < EquipmentKeys.Length; i++)
			{
				json[EquipmentKeys[i]] = CharacterAttachPointInfo(character.Id, i + 1);
			}
			return json;
		}

		/// <summary>
		/// CharacterAttachPointInfo (keys as its Create reads them): characterId, attachPoint,
		/// mainCharacterItem, subCharacterItems, visualCharacterItem. An empty slot: subCharacterItems [],
		/// mainCharacterItem and visualCharacterItem left out (Create reads an absent key as null).
		/// </summary>
		public static JsonData CharacterAttachPointInfo(int characterId, int attachPoint)
		{
			JsonData json = Json.NewObject();
			json["characterId"] = characterId;
			json["attachPoint"] = attachPoint;
			json["subCharacterItems"] = Json.NewArray();
			return json;
		}

		/// <summary>
		/// StampInfo (keys as its Create reads them): code, name, iconPath, stampPath, volume, order.
		/// ItemTable has no stamp picture column, so stampPath is the icon path; volume is 0; order is
		/// the slot, left out when the stamp is not equipped (StampInfo.Create reads that as null). item
		/// may be null (a code missing from ItemTable): name and paths are then left out.
		/// </summary>
		public static JsonData StampInfo(OwnedStamp stamp, ItemData item)
		{
			JsonData json = Json.NewObject();
			json["code"] = stamp.Code;
			Json.SetOptional(json, "name", item != null ? item.Name : null);
			Json.SetOptional(json, "iconPath", item != null ? item.IconPath : null);
			Json.SetOptional(json, "stampPath", item != null ? item.IconPath : null);
			json["volume"] = 0;
			Json.SetOptional(json, "order", stamp.Order);
			return json;
		}
	}
}
