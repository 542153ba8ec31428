// Stand-in for the game's server (not the real server): the JSON of the game's model objects inside the
// answers. Every key is the lowerCamelCase of the game model's property name; all keys live here so they
// can be adjusted in one place when the game-side models change. A null value is never written: its key
// is left out (see Json.SetOptional).
using System;
using System.Collections.Generic;
using System.Globalization;
using LitJson;

namespace GameServer
{
	public static class Models
	{
		/// <summary>selectedCharacterId of a user without a character (ids start at 1).</summary>
		public const int NoCharacterId = 0;

		/// <summary>How the server writes a date and time (server clock): the game reads it with DateTime.Parse.</summary>
		public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";

		/// <summary>
		/// The keys of CharacterEquipmentInfo's properties, in the order of the game's ATTACH_POINT values
		/// (index + 1 = attach point: 1 head ... 9 face).
		/// </summary>
		public static readonly string[] EquipmentKeys = new string[]
		{
			"head", "upperBody", "lowerBody", "hands", "feet", "club", "accessory", "hair", "face",
		};

		/// <summary>A date and time as the server writes it (DateTimeFormat).</summary>
		public static string DateTimeText(DateTime time)
		{
			return time.ToString(DateTimeFormat, CultureInfo.InvariantCulture);
		}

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
		/// a CharacterAttachPointInfo (attach points 1..9), every slot written, an empty one too. Null for a
		/// null character.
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
				json[EquipmentKeys[i]] = CharacterAttachPointInfo(character, i + 1);
			}
			return json;
		}

		/// <summary>
		/// CharacterAttachPointInfo (keys as its Create reads them): characterId, attachPoint,
		/// mainCharacterItem (a CharacterItemInfo), subCharacterItems (a list of them), visualCharacterItem.
		/// subCharacterItems is always written ([] for none); mainCharacterItem is left out for an empty
		/// slot and visualCharacterItem always (no visual override is kept): Create reads an absent key as
		/// null, and its casts would throw on a JSON null.
		/// </summary>
		public static JsonData CharacterAttachPointInfo(CharacterRecord character, int attachPoint)
		{
			JsonData json = Json.NewObject();
			json["characterId"] = character.Id;
			json["attachPoint"] = attachPoint;
			JsonData subItems = Json.NewArray();
			EquipmentSlotRecord slot = character.FindSlot(attachPoint);
			if (slot != null)
			{
				if (slot.MainItemId.HasValue)
				{
					Json.SetOptional(json, "mainCharacterItem", CharacterItemInfo(character.FindItem(slot.MainItemId.Value)));
				}
				foreach (int id in slot.SubItemIds)
				{
					CharacterItemRecord item = character.FindItem(id);
					if (item != null)
					{
						subItems.Add(CharacterItemInfo(item));
					}
				}
			}
			json["subCharacterItems"] = subItems;
			return json;
		}

		/// <summary>
		/// CharacterItemInfo (keys as its Create reads them): id, masterItemCode, level, skillLevel, skill,
		/// power, control, stability, spin. Null for a null item.
		/// </summary>
		public static JsonData CharacterItemInfo(CharacterItemRecord item)
		{
			if (item == null)
			{
				return null;
			}
			JsonData json = Json.NewObject();
			json["id"] = item.Id;
			json["masterItemCode"] = item.Code;
			json["level"] = item.Level;
			json["skillLevel"] = item.SkillLevel;
			json["skill"] = item.Skill;
			json["power"] = item.Power;
			json["control"] = item.Control;
			json["stability"] = item.Stability;
			json["spin"] = item.Spin;
			return json;
		}

		/// <summary>
		/// CharacterHoleInfo (keys as its Create reads them): characterId, masterHoleCode, strokeRecord,
		/// playPointsRecord; a record the character has not set yet is left out (Create reads that as null).
		/// </summary>
		public static JsonData CharacterHoleInfo(int characterId, CharacterHoleRecord hole)
		{
			JsonData json = Json.NewObject();
			json["characterId"] = characterId;
			json["masterHoleCode"] = hole.MasterHoleCode;
			Json.SetOptional(json, "strokeRecord", hole.StrokeRecord);
			Json.SetOptional(json, "playPointsRecord", hole.PlayPointsRecord);
			return json;
		}

		/// <summary>
		/// One present of the present box. The game's PresentItemInfo reads no key yet, so these are the
		/// server's own: id, presentType (PRESENT_TYPE), masterItemCode, amount, message, createdAt.
		/// </summary>
		public static JsonData PresentItemInfo(PresentRecord present)
		{
			JsonData json = Json.NewObject();
			json["id"] = present.Id;
			json["presentType"] = present.PresentType;
			json["masterItemCode"] = present.MasterItemCode;
			json["amount"] = present.Amount;
			Json.SetOptional(json, "message", present.Message);
			json["createdAt"] = DateTimeText(present.CreatedAt);
			return json;
		}

		/// <summary>ItemInfo (keys as its Create reads them): masterItemCode, amount.</summary>
		public static JsonData ItemInfo(int masterItemCode, int amount)
		{
			JsonData json = Json.NewObject();
			json["masterItemCode"] = masterItemCode;
			json["amount"] = amount;
			return json;
		}

		/// <summary>GachaLogInfo (keys as its Create reads them): id, masterGachaDrawTypeCode, masterItemCode, createdAt.</summary>
		public static JsonData GachaLogInfo(GachaLogRecord log)
		{
			JsonData json = Json.NewObject();
			json["id"] = log.Id;
			json["masterGachaDrawTypeCode"] = log.DrawTypeCode;
			json["masterItemCode"] = log.ItemCode;
			json["createdAt"] = DateTimeText(log.CreatedAt);
			return json;
		}

		/// <summary>FeatureFlagInfo (keys as its Create reads them): key, extra (left out when the flag has none).</summary>
		public static JsonData FeatureFlagInfo(FeatureFlagData flag)
		{
			JsonData json = Json.NewObject();
			json["key"] = flag.Key;
			Json.SetOptional(json, "extra", flag.Extra);
			return json;
		}

		/// <summary>
		/// GuildInfo (keys as its Create reads them): id, name, comment, memberCount, memberMax,
		/// autoApprove. Null for a null guild.
		/// </summary>
		public static JsonData GuildInfo(GuildRecord guild, int memberCount)
		{
			if (guild == null)
			{
				return null;
			}
			JsonData json = Json.NewObject();
			json["id"] = guild.Id;
			Json.SetOptional(json, "name", guild.Name);
			Json.SetOptional(json, "comment", guild.Comment);
			json["memberCount"] = memberCount;
			json["memberMax"] = GuildRecord.MemberMax;
			json["autoApprove"] = guild.AutoApprove;
			return json;
		}

		/// <summary>
		/// GuildRequestInfo (keys as its Create reads them): id, guildInfo, characterInfo, status
		/// (GUILD_REQUEST_STATUS), priority (always false), fromInvite. Its Create casts every key it finds
		/// without a null check, so guildInfo and characterInfo are left out when unknown, never null.
		/// </summary>
		public static JsonData GuildRequestInfo(GuildRequestRecord request, JsonData guildInfo, JsonData characterInfo)
		{
			JsonData json = Json.NewObject();
			json["id"] = request.Id;
			Json.SetOptional(json, "guildInfo", guildInfo);
			Json.SetOptional(json, "characterInfo", characterInfo);
			json["status"] = request.Status;
			json["priority"] = false;
			json["fromInvite"] = false;
			return json;
		}

		/// <summary>
		/// GuildMessageInfo (keys as its Create reads them): id, characterInfo (the sender; for an alert the
		/// character it tells about; left out when unknown), message, stamp, alert, createdAt (DateTimeFormat).
		/// </summary>
		public static JsonData GuildMessageInfo(GuildMessageRecord message, CharacterRecord character)
		{
			JsonData json = Json.NewObject();
			json["id"] = message.Id;
			Json.SetOptional(json, "characterInfo", CharacterInfo(character));
			json["message"] = message.Message ?? string.Empty;
			json["stamp"] = message.Stamp;
			json["alert"] = message.Alert;
			json["createdAt"] = DateTimeText(message.CreatedAt);
			return json;
		}

		/// <summary>A JSON array of the items' models.</summary>
		public static JsonData ListOf<T>(IEnumerable<T> items, Func<T, JsonData> model)
		{
			JsonData list = Json.NewArray();
			foreach (T item in items)
			{
				list.Add(model(item));
			}
			return list;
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
