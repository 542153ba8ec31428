// Stand-in for the game's server (not the real server): a character's replay battle records. The server
// holds no replay battles yet, so every character has none.
using System;
using System.Globalization;
using System.Linq;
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
		/// chart points as ChartPointInfo, newest first). The server keeps no past rankings, so each holds
		/// one point: this week's (dated its Monday, "M/d"), the character's place by rank points among all
		/// characters (1 + those with more points), out of range while it has no rank points.
		/// </summary>
		public static JsonData ListRankingHistory(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			DateTime today = request.State.Now.Date;
			JsonData point = Json.NewObject();
			point["date"] = today.AddDays(-(((int)today.DayOfWeek + 6) % 7)).ToString("M/d", CultureInfo.InvariantCulture);
			point["value"] = 1 + request.State.Characters.Count(c => c.RankPoints > character.RankPoints);
			point["outOfRange"] = character.RankPoints == 0;
			JsonData answer = Json.NewObject();
			answer["week"] = Json.NewArray();
			answer["week"].Add(point);
			answer["period"] = Json.NewArray();
			answer["period"].Add(point);
			return answer;
		}
	}
}
