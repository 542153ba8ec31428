// Stand-in for the game's server (not the real server): the records a character's profile shows.
using LitJson;

namespace GameServer
{
	public static class ProfileHandlers
	{
		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/trial/get_character_progress", GetCharacterTrialProgress);
			table.AddWithSession("/profile/get_event_logs", GetEventLogs);
		}

		/// <summary>
		/// GetCharacterTrialProgress. Args: characterId (any character). Answer: stages (the cleared trial
		/// stages as CharacterTrialStageLogInfo): its records of the regular stages (TrialHandlers.StageLogs).
		/// </summary>
		public static JsonData GetCharacterTrialProgress(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["stages"] = TrialHandlers.StageLogs(character, 0);
			return answer;
		}

		/// <summary>
		/// GetEventLogs. Args: characterId (any character). Answer: logs (the character's event scores as
		/// AllEventScoreLogInfo). The server holds no events yet: always [].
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
