// Stand-in for the game's server (not the real server): chat stamps and their slots.
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
	public static class StampHandlers
	{
		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/stamp/list", ListStamps);
			table.AddWithSession("/stamp/save", SaveStampPosition);
		}

		/// <summary>
		/// ListStamps. Args: characterId (any character, or 0: a quick battle's anonymous character, which
		/// owns none). Answer: stamps (the character's owned stamps as StampInfo, lowest code first),
		/// maxExistStampCount (the number of chat stamps in ItemTable).
		/// </summary>
		public static JsonData ListStamps(ServerRequest request)
		{
			int characterId = request.GetInt("characterId");
			List<OwnedStamp> owned = characterId == 0 ? new List<OwnedStamp>() : new List<OwnedStamp>(CharacterHandlers.ExistingCharacter(request, characterId).Stamps);
			owned.Sort(delegate(OwnedStamp a, OwnedStamp b) { return a.Code.CompareTo(b.Code); });
			JsonData stamps = Json.NewArray();
			foreach (OwnedStamp stamp in owned)
			{
				stamps.Add(Models.StampInfo(stamp, request.MasterData.FindItem(stamp.Code)));
			}
			JsonData answer = Json.NewObject();
			answer["stamps"] = stamps;
			answer["maxExistStampCount"] = request.MasterData.ChatStamps().Count;
			return answer;
		}

		/// <summary>
		/// SaveStampPosition. Args: characterId (the session user's), stampCodes (list in slot order,
		/// elements may be null). Each owned stamp's order becomes its index in the list, or null when
		/// it is not in the list. Answer: success (true). A code the character does not own, or a code
		/// twice: RETENTION 400, and nothing changes.
		/// </summary>
		public static JsonData SaveStampPosition(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			List<int?> stampCodes = request.GetNullableIntList("stampCodes");
			Dictionary<int, int> orders = new Dictionary<int, int>();
			for (int i = 0; i < stampCodes.Count; i++)
			{
				if (!stampCodes[i].HasValue)
				{
					continue;
				}
				int code = stampCodes[i].Value;
				if (character.FindStamp(code) == null)
				{
					throw ServerRequest.BadArgument("The stamp " + code + " is not owned.");
				}
				if (orders.ContainsKey(code))
				{
					throw ServerRequest.BadArgument("The stamp " + code + " is placed twice.");
				}
				orders.Add(code, i);
			}
			foreach (OwnedStamp stamp in character.Stamps)
			{
				int order;
				if (orders.TryGetValue(stamp.Code, out order))
				{
					stamp.Order = order;
				}
				else
				{
					stamp.Order = null;
				}
			}
			JsonData answer = Json.NewObject();
			answer["success"] = true;
			return answer;
		}
	}
}
