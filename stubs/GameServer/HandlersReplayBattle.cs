// Stand-in for the game's server (not the real server): replay battles. A battle plays a hole set hole by
// hole against the recorded plays of another character (the plays that FinishHole and the battles' saves
// send are kept, see KeepPlayRecord); fewer strokes over the set wins, and the result moves the
// character's rank points.
using System;
using System.Globalization;
using System.Linq;
using LitJson;

namespace GameServer
{
	public static class ReplayBattleHandlers
	{
		/// <summary>ReplayBattleRecord.Result values.</summary>
		public const string Won = "won";
		public const string Lost = "lost";
		public const string Drawn = "drawn";
		public const string Retired = "retired";

		/// <summary>The rank points a won battle gives and a lost or retired one takes (never below 0).</summary>
		public const int RankPointsPerBattle = 100;

		/// <summary>The rank points of one rank (the game's PLAYER_RANKS.MAX_RANK_POINT).</summary>
		public const int RankPointsPerRank = 1000;

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/replaybattle/create", CreateReplayBattle);
			table.AddWithSession("/replaybattle/starthole", StartReplayBattleHole);
			table.AddWithSession("/replaybattle/decide", DecideReplayBattleHole);
			table.AddWithSession("/replaybattle/save", SaveHolePlayRecord);
			table.AddWithSession("/replaybattle/retire_all_unfinished", RetireAllUnfinishedReplayBattle);
			table.AddWithSession("/replaybattle/rank_log", GetReplayBattleRankLog);
			table.AddWithSession("/replaybattle/secondseason/history", ListRankingHistory);
		}

		/// <summary>
		/// Keeps a play of a hole that the game sent (a HolePlayRecordInfo in JSON) as the character's, to be
		/// replayed by others; null when none was sent. A play that is not such JSON or holds no shot:
		/// RETENTION 400.
		/// </summary>
		public static HolePlayRecord KeepPlayRecord(ServerState state, CharacterRecord character, int masterHoleCode, string playRecord)
		{
			if (playRecord == null)
			{
				return null;
			}
			JsonData shots = null;
			try
			{
				JsonData info = JsonMapper.ToObject(playRecord);
				shots = info.IsObject && info.ContainsKey("shotRecords") ? info["shotRecords"] : null;
			}
			catch (JsonException)
			{
			}
			if (shots == null || !shots.IsArray || shots.Count == 0)
			{
				throw ServerRequest.BadArgument("playRecord holds no shot.");
			}
			HolePlayRecord record = new HolePlayRecord();
			record.Id = state.Characters.SelectMany(c => c.PlayRecords).Select(r => r.Id).DefaultIfEmpty(0).Max() + 1;
			record.MasterHoleCode = masterHoleCode;
			record.PlayRecord = playRecord;
			record.StrokeCount = (int)shots[shots.Count - 1]["shotNumber"];
			character.PlayRecords.Add(record);
			return record;
		}

		/// <summary>
		/// CreateReplayBattle. Args: characterId (the session user's), masterHoleSetCode (a HoleSetTable
		/// code). The opponent is another character who has played every hole of the set, the one with
		/// the latest such play; its latest play of each hole is what the battle replays. Answer:
		/// replayBattleId, parentBattleId (0, none: the battle is played against plays, not against another
		/// battle; the game reads the key as a number). An unknown set: RETENTION 404; nobody else has played all its holes: RETENTION 404.
		/// </summary>
		public static JsonData CreateReplayBattle(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			HoleSetData holeSet = FindHoleSet(request, request.GetInt("masterHoleSetCode"));
			CharacterRecord opponent = request.State.Characters
				.Where(c => c.Id != character.Id && holeSet.HoleCodes.All(code => LatestPlay(c, code) != null))
				.OrderByDescending(c => holeSet.HoleCodes.Max(code => LatestPlay(c, code).Id))
				.FirstOrDefault();
			if (opponent == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "No other player has played these holes yet.");
			}
			ReplayBattleRecord battle = new ReplayBattleRecord();
			battle.Id = request.State.Characters.SelectMany(c => c.ReplayBattles).Select(b => b.Id).DefaultIfEmpty(0).Max() + 1;
			battle.MasterHoleSetCode = holeSet.Code;
			battle.OpponentCharacterId = opponent.Id;
			battle.OpponentRecordIds = holeSet.HoleCodes.Select(code => LatestPlay(opponent, code).Id).ToList();
			character.ReplayBattles.Add(battle);
			JsonData answer = Json.NewObject();
			answer["replayBattleId"] = battle.Id;
			answer["parentBattleId"] = 0;
			return answer;
		}

		/// <summary>
		/// StartReplayBattleHole. Args: characterId (the session user's), replayBattleId (its battle being
		/// played), masterHoleCode (the set's hole the battle is at). Answer: holePlayRecordInfo, the
		/// opponent's play of that hole with its id and the opponent's characterId. See PlayingHole for
		/// the refusals.
		/// </summary>
		public static JsonData StartReplayBattleHole(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			ReplayBattleRecord battle = PlayingHole(request, character);
			CharacterRecord opponent = request.State.FindCharacter(battle.OpponentCharacterId);
			HolePlayRecord record = opponent.PlayRecords.First(r => r.Id == battle.OpponentRecordIds[battle.PlayerStrokeCounts.Count]);
			JsonData info = JsonMapper.ToObject(record.PlayRecord);
			info["id"] = record.Id;
			info["characterId"] = opponent.Id;
			JsonData answer = Json.NewObject();
			answer["holePlayRecordInfo"] = info;
			return answer;
		}

		/// <summary>
		/// DecideReplayBattleHole. Args as StartReplayBattleHole. The player starts that hole: its play may
		/// now be saved. Answer: {}.
		/// </summary>
		public static JsonData DecideReplayBattleHole(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			ReplayBattleRecord battle = PlayingHole(request, character);
			battle.DecidedHoleCode = request.GetInt("masterHoleCode");
			return Json.NewObject();
		}

		/// <summary>
		/// SaveHolePlayRecord. Args: replayBattleId, masterHoleCode (the hole started with
		/// DecideReplayBattleHole), characterId (the session user's), playRecord (a HolePlayRecordInfo in
		/// JSON; kept, see KeepPlayRecord). Answer: isSuccess (true), characterInfo; after the set's last hole
		/// the battle ends (Finish) and rewardInfo comes too (unlockedHoleIds: none, the battle unlocks no
		/// hole). A hole not started: RETENTION 409; see PlayingHole for the other refusals.
		/// </summary>
		public static JsonData SaveHolePlayRecord(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			ReplayBattleRecord battle = PlayingHole(request, character);
			int holeCode = request.GetInt("masterHoleCode");
			if (battle.DecidedHoleCode != holeCode)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "This hole of the replay battle was not started.");
			}
			HolePlayRecord record = KeepPlayRecord(request.State, character, holeCode, request.GetOptionalString("playRecord"));
			if (record == null)
			{
				throw ServerRequest.BadArgument("playRecord is missing.");
			}
			battle.PlayerStrokeCounts.Add(record.StrokeCount);
			battle.DecidedHoleCode = 0;
			JsonData answer = Json.NewObject();
			answer["isSuccess"] = true;
			if (battle.PlayerStrokeCounts.Count == battle.OpponentRecordIds.Count)
			{
				CharacterRecord opponent = request.State.FindCharacter(battle.OpponentCharacterId);
				int playerStrokes = battle.PlayerStrokeCounts.Sum();
				int opponentStrokes = battle.OpponentRecordIds.Sum(id => opponent.PlayRecords.First(r => r.Id == id).StrokeCount);
				Finish(character, battle, playerStrokes < opponentStrokes ? Won : playerStrokes > opponentStrokes ? Lost : Drawn);
				JsonData reward = Json.NewObject();
				reward["unlockedHoleIds"] = Json.NewArray();
				answer["rewardInfo"] = reward;
			}
			answer["characterInfo"] = Models.CharacterInfo(character);
			return answer;
		}

		/// <summary>
		/// RetireAllUnfinishedReplayBattle. Args: characterId (the session user's). Every battle of the
		/// character still being played ends as Retired (rank points as a loss). Answer: characterInfo.
		/// </summary>
		public static JsonData RetireAllUnfinishedReplayBattle(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			foreach (ReplayBattleRecord battle in character.ReplayBattles.Where(b => b.Result == null))
			{
				Finish(character, battle, Retired);
			}
			JsonData answer = Json.NewObject();
			answer["characterInfo"] = Models.CharacterInfo(character);
			return answer;
		}

		/// <summary>
		/// GetReplayBattleRankLog. Args: characterId (any character). Answer: logs, the character's ended
		/// battles newest first (replayBattleId, masterHoleSetCode, result, rankPointsChange).
		/// </summary>
		public static JsonData GetReplayBattleRankLog(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["logs"] = Models.ListOf(character.ReplayBattles.Where(b => b.Result != null).Reverse(), battle =>
			{
				JsonData log = Json.NewObject();
				log["replayBattleId"] = battle.Id;
				log["masterHoleSetCode"] = battle.MasterHoleSetCode;
				log["result"] = battle.Result;
				log["rankPointsChange"] = battle.RankPointsChange;
				return log;
			});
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

		/// <summary>
		/// The character's battle replayBattleId, still being played, whose hole now is masterHoleCode.
		/// An unknown battle: RETENTION 404; an ended one or another hole: RETENTION 409.
		/// </summary>
		private static ReplayBattleRecord PlayingHole(ServerRequest request, CharacterRecord character)
		{
			int battleId = request.GetInt("replayBattleId");
			ReplayBattleRecord battle = character.ReplayBattles.FirstOrDefault(b => b.Id == battleId);
			if (battle == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "This replay battle was not found.");
			}
			if (battle.Result != null)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "This replay battle has ended.");
			}
			if (FindHoleSet(request, battle.MasterHoleSetCode).HoleCodes[battle.PlayerStrokeCounts.Count] != request.GetInt("masterHoleCode"))
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "The replay battle is not at this hole.");
			}
			return battle;
		}

		/// <summary>The hole set with that code; an unknown one: RETENTION 404.</summary>
		private static HoleSetData FindHoleSet(ServerRequest request, int code)
		{
			HoleSetData holeSet = request.MasterData.HoleSets.FirstOrDefault(s => s.Code == code);
			if (holeSet == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "This hole set was not found.");
			}
			return holeSet;
		}

		/// <summary>The character's latest play of the hole, or null.</summary>
		private static HolePlayRecord LatestPlay(CharacterRecord character, int masterHoleCode)
		{
			return character.PlayRecords.LastOrDefault(r => r.MasterHoleCode == masterHoleCode);
		}

		/// <summary>Ends the battle: a win gives RankPointsPerBattle, a loss or retirement takes as much (down to
		/// 0), a draw nothing; every RankPointsPerRank points make the next rank.</summary>
		private static void Finish(CharacterRecord character, ReplayBattleRecord battle, string result)
		{
			battle.Result = result;
			battle.RankPointsChange = result == Won ? RankPointsPerBattle : result == Drawn ? 0 : -Math.Min(RankPointsPerBattle, character.RankPoints);
			character.RankPoints += battle.RankPointsChange;
			while (character.RankPoints >= RankPointsPerRank)
			{
				character.Rank++;
				character.RankPoints -= RankPointsPerRank;
			}
		}
	}
}
