// Stand-in for the game's server (not the real server): a character's replay battle records. The server
// holds no replay battles yet, so every character has none.
using LitJson;

namespace GameServer
{
	public static class ReplayBattleHandlers
	{
		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/replaybattle/retire_all_unfinished", RetireAllUnfinishedReplayBattle);
			table.AddWithSession("/replaybattle/rank_log", GetReplayBattleRankLog);
			table.AddWithSession("/replaybattle/secondseason/history", ListRankingHistory);
		}

		/// <summary>
		/// RetireAllUnfinishedReplayBattle. Args: characterId (the session user's). The character has no
		/// unfinished replay battle, so nothing changes. Answer: characterInfo (as it is).
		/// </summary>
		public static JsonData RetireAllUnfinishedReplayBattle(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["characterInfo"] = Models.CharacterInfo(character);
			return answer;
		}

		/// <summary>
		/// GetReplayBattleRankLog. Args: characterId (any character). Answer: logs (the rank changes as
		/// ReplayBattleRankLogInfo): [].
		/// </summary>
		public static JsonData GetReplayBattleRankLog(ServerRequest request)
		{
			CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["logs"] = Json.NewArray();
			return answer;
		}

		/// <summary>
		/// ListRankingHistory. Args: characterId (any character). Answer: week and period (the ranking
		/// chart points as ChartPointInfo): both [].
		/// </summary>
		public static JsonData ListRankingHistory(ServerRequest request)
		{
			CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["week"] = Json.NewArray();
			answer["period"] = Json.NewArray();
			return answer;
		}
	}
}
