// Stand-in for the game's server (not the real server): the records a character's profile shows.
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
		/// GetEventLogs. Args: characterId (any character). Answer: logs (the character's event scores as
		/// AllEventScoreLogInfo). The server keeps no such logs: always [].
		/// </summary>
		public static JsonData GetEventLogs(ServerRequest request)
		{
			CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["logs"] = Json.NewArray();
			return answer;
		}
	}
}
