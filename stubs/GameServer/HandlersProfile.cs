// Stand-in for the game's server (not the real server): the records a character's profile shows.
using System.Linq;
using LitJson;

namespace GameServer
{
	public static class ProfileHandlers
	{
		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/profile/get_event_logs", GetEventLogs);
		}

		/// <summary>
		/// GetEventLogs. Args: characterId (any character). Answer: logs, an AllEventScoreLogInfo for each
		/// event of the EventTable (in its order) the character has points kept in: the event's name, its
		/// term, and the character's points of the event's first three point types as score01 .. score03
		/// (0 for a type the event does not count).
		/// </summary>
		public static JsonData GetEventLogs(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			JsonData logs = Json.NewArray();
			foreach (EventData data in request.MasterData.Events)
			{
				if (!character.EventPoints.Any(p => p.EventCode == data.Code))
				{
					continue;
				}
				JsonData log = Json.NewObject();
				log["characterId"] = character.Id;
				log["eventCode"] = data.Code;
				log["eventName"] = data.Name;
				log["eventTerm"] = data.Term;
				for (int i = 0; i < 3; i++)
				{
					log["score0" + (i + 1)] = i < data.PointTypes.Count ? EventHandlers.PointsOf(character, data.Code, data.PointTypes[i]) : 0;
				}
				logs.Add(log);
			}
			JsonData answer = Json.NewObject();
			answer["logs"] = logs;
			return answer;
		}
	}
}
