// Stand-in for the game's server (not the real server): the realtime battle's records: activities and
// chat lines of the lobby and rooms, a battle's start, its members' holes and its finish, whose ranks
// and rewards the server works out from the scores sent.
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
	public static class RealtimeHandlers
	{
		/// <summary>The RewardTable names a member gets for rank 1, 2, 3 and 4.</summary>
		private static readonly string[] RankRewards = { "realtime_reward_1st", "realtime_reward_2nd", "realtime_reward_3rd", "realtime_reward_4th" };

		private static readonly string[] Places = { "first", "second", "third", "fourth" };

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/realtime/save_activity", SaveRealtimeActivity);
			table.AddWithSession("/realtime/start", CreateAndStartRealtimeBattle);
			table.AddWithSession("/realtime/save", SaveRealtimeBattlePlayRecord);
			table.AddWithSession("/realtime/finish", FinishRealtimeBattle);
			table.AddWithSession("/realtime/save_chat_log", SaveRealtimeChatLog);
		}

		/// <summary>
		/// SaveRealtimeActivity. Args: characterId (the session user's, or 0 for a quick battle's anonymous
		/// character), activityType, the room's fields (optional), param1..3. The activity is kept.
		/// Answer: inSession (see InSession).
		/// </summary>
		public static JsonData SaveRealtimeActivity(ServerRequest request)
		{
			int characterId = Speaker(request);
			request.State.Realtime.Activities.Add(Log(request, characterId, request.GetOptionalString("activityType"),
				string.Join(",", request.GetOptionalString("param1"), request.GetOptionalString("param2"), request.GetOptionalString("param3"))));
			return Answer(InSession(request));
		}

		/// <summary>
		/// CreateAndStartRealtimeBattle. Args: the room's fields, characterId, masterRealtimeHoleSetCode,
		/// difficulty, holeCount (1 or more), firstId..fourthId (the members' user ids, optional, 0 for an
		/// empty slot). The members are those users and the caller's. Answer: realtimeBattleId, inSession (true).
		/// </summary>
		public static JsonData CreateAndStartRealtimeBattle(ServerRequest request)
		{
			Speaker(request);
			int holeCount = request.GetInt("holeCount");
			if (holeCount < 1)
			{
				throw ServerRequest.BadArgument("holeCount must be 1 or more.");
			}
			List<int> members = new List<int> { request.User.Id };
			foreach (string place in Places)
			{
				int? userId = request.GetOptionalInt(place + "Id");
				if (userId.HasValue && userId.Value != 0 && !members.Contains(userId.Value))
				{
					members.Add(userId.Value);
				}
			}
			RealtimeBattleRecord battle = request.State.Realtime.StartBattle(request.GetOptionalString("roomName"), request.GetInt("masterRealtimeHoleSetCode"), holeCount, members);
			JsonData answer = Answer(true);
			answer["realtimeBattleId"] = battle.Id;
			return answer;
		}

		/// <summary>
		/// SaveRealtimeBattlePlayRecord. Args: the room's fields, characterId, masterHoleSetCode,
		/// masterHoleCode, playRecord, strokeCount, score, playPoints, ringCount. Within the session the
		/// hole is kept with its battle. Answer: inSession.
		/// </summary>
		public static JsonData SaveRealtimeBattlePlayRecord(ServerRequest request)
		{
			int characterId = Speaker(request);
			bool inSession = InSession(request);
			if (inSession && request.GetInt("roomState") != 0)
			{
				request.State.Realtime.Battles[request.GetInt("realtimeBattleId")].HoleRecords.Add(string.Join(":", characterId,
					request.GetInt("masterHoleCode"), request.GetInt("strokeCount"), request.GetInt("score"), request.GetInt("playPoints")));
			}
			return Answer(inSession);
		}

		/// <summary>
		/// FinishRealtimeBattle. Args: the room's fields, realtimeBattleId, characterId and, for each of the
		/// four slots (first..fourth), its character id (firstId ...), StrokeCount, PlayPoints, Score and
		/// UserId (0 for an empty slot). The server ranks the members from these scores: fewer strokes
		/// first, then more play points; equal scores share a rank. The battle is finished. Answer:
		/// inSession, and within the session firstRewards..fourthRewards: the reward names of each slot's
		/// rank ([] for an empty slot). A battle that is not running answers inSession false only.
		/// </summary>
		public static JsonData FinishRealtimeBattle(ServerRequest request)
		{
			Speaker(request);
			if (!InSession(request) || request.GetInt("roomState") == 0)
			{
				return Answer(false);
			}
			int[] strokes = new int[Places.Length];
			int[] playPoints = new int[Places.Length];
			bool[] taken = new bool[Places.Length];
			for (int i = 0; i < Places.Length; i++)
			{
				taken[i] = request.GetInt(Places[i] + "UserId") != 0;
				strokes[i] = request.GetInt(Places[i] + "StrokeCount");
				playPoints[i] = request.GetInt(Places[i] + "PlayPoints");
			}
			JsonData answer = Answer(true);
			for (int i = 0; i < Places.Length; i++)
			{
				JsonData rewards = Json.NewArray();
				if (taken[i])
				{
					int rank = 1;
					for (int j = 0; j < Places.Length; j++)
					{
						if (taken[j] && (strokes[j] < strokes[i] || (strokes[j] == strokes[i] && playPoints[j] > playPoints[i])))
						{
							rank++;
						}
					}
					rewards.Add(RankRewards[rank - 1]);
				}
				answer[Places[i] + "Rewards"] = rewards;
			}
			request.State.Realtime.Battles[request.GetInt("realtimeBattleId")].Finished = true;
			return answer;
		}

		/// <summary>
		/// SaveRealtimeChatLog. Args: the room's fields, characterId, spokeAt, chatType ("text" or
		/// "stamp"), message, otherMemberIds. The line is kept. Answer: inSession.
		/// </summary>
		public static JsonData SaveRealtimeChatLog(ServerRequest request)
		{
			int characterId = Speaker(request);
			request.State.Realtime.ChatLogs.Add(Log(request, characterId, request.GetOptionalString("chatType"), request.GetOptionalString("message")));
			return Answer(InSession(request));
		}

		/// <summary>The caller's characterId: its own character, or 0 (a quick battle's anonymous one).</summary>
		private static int Speaker(ServerRequest request)
		{
			int characterId = request.GetInt("characterId");
			if (characterId != 0)
			{
				CharacterHandlers.OwnCharacter(request, characterId);
			}
			return characterId;
		}

		/// <summary>
		/// A call made while its room plays (roomState above 0) belongs to the battle named by
		/// realtimeBattleId: it is in the session while that battle runs and the caller is one of its
		/// members. Any other call is in the session.
		/// </summary>
		private static bool InSession(ServerRequest request)
		{
			if ((request.GetOptionalInt("roomState") ?? 0) == 0)
			{
				return true;
			}
			RealtimeBattleRecord battle;
			int? battleId = request.GetOptionalInt("realtimeBattleId");
			return battleId.HasValue && request.State.Realtime.Battles.TryGetValue(battleId.Value, out battle)
				&& !battle.Finished && battle.MemberUserIds.Contains(request.User.Id);
		}

		private static RealtimeLogRecord Log(ServerRequest request, int characterId, string kind, string text)
		{
			RealtimeLogRecord log = new RealtimeLogRecord();
			log.UserId = request.User.Id;
			log.CharacterId = characterId;
			log.RoomName = request.GetOptionalString("roomName");
			log.Kind = kind;
			log.Text = text;
			return log;
		}

		private static JsonData Answer(bool inSession)
		{
			JsonData answer = Json.NewObject();
			answer["inSession"] = inSession;
			return answer;
		}
	}
}
