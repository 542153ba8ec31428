// Stand-in for the game's server (not the real server): the events' points and rankings (events and
// their dates from the game's EventTable), moving an account to another device, and achievements.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
	public static class EventHandlers
	{
		/// <summary>The game's RANKING_ORDERING.TOURNAMENT_POINT, the only ranking kept here.</summary>
		public const int TournamentPoint = 0;

		/// <summary>The game's COMPETITION_TYPE of teams (guilds); the other one ranks single characters.</summary>
		public const int Team = 0;

		/// <summary>The most entries one ListRanking answer lists.</summary>
		public const int RankingPageSize = 20;

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/tournament/rankings", ListTournamentRankings);
			table.AddWithSession("/ranking/list", ListRanking);
			table.AddWithSession("/transhipments/save", SaveTranshipmentPassword);
			table.AddPublic("/transhipments/confirm", ConfirmAccount);
			table.AddPublic("/transhipments/restre", RestoreAccount);
			table.AddWithSession("/achievement/insert_achievement", InsertAchievement);
		}

		/// <summary>
		/// ListTournamentRankings. Args: characterId (the session user's), eventCode, pointType. Answer:
		/// pointType, points (the total of that type of the character's guild members, or its own without
		/// a guild), myRecords (the character's score of each of the event's point types, ranked among all
		/// characters with points), rankings (the guild members' scores of pointType, highest first, ties
		/// sharing a rank). An unknown event: RETENTION 404.
		/// </summary>
		public static JsonData ListTournamentRankings(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			EventData data = request.MasterData.FindEvent(request.GetInt("eventCode"));
			int pointType = request.GetInt("pointType");
			if (data == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "This event was not found.");
			}
			List<CharacterRecord> members = character.GuildId.HasValue ? request.State.MembersOf(character.GuildId.Value) : new List<CharacterRecord> { character };
			JsonData answer = Json.NewObject();
			answer["pointType"] = pointType;
			answer["points"] = members.Sum(m => PointsOf(m, data.Code, pointType));
			answer["myRecords"] = Models.ListOf(data.PointTypes, type => ScoreInfo(character, type, data.Code, request.State.Characters));
			answer["rankings"] = Models.ListOf(members.OrderByDescending(m => PointsOf(m, data.Code, pointType)), m => ScoreInfo(m, pointType, data.Code, members));
			return answer;
		}

		/// <summary>
		/// ListRanking. Args: characterId (the session user's), rankingType (TournamentPoint), rankingGroupType
		/// (Team, else single characters), startingRank (the first rank listed). The ranking of the current event (the
		/// first one shown now, Japan time, that counts points) by its first point type: characters with points, or guilds by
		/// their members' total, ties sharing a rank. Answer: myRank (left out when the character, or its
		/// guild, has no points), rankings (at most RankingPageSize ranks from startingRank), maxRank.
		/// Another ranking type: RETENTION 400.
		/// </summary>
		public static JsonData ListRanking(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			int group = request.GetInt("rankingGroupType");
			int startingRank = request.GetInt("startingRank");
			if (request.GetInt("rankingType") != TournamentPoint)
			{
				throw ServerRequest.BadArgument("Only the tournament point ranking is kept.");
			}
			DateTime japanNow = request.State.Now.ToUniversalTime().AddHours(9);
			EventData data = request.MasterData.Events.FirstOrDefault(e => e.IsVisible(japanNow) && e.PointTypes.Count > 0);
			Dictionary<int, int> points = new Dictionary<int, int>();
			foreach (CharacterRecord c in request.State.Characters)
			{
				int key = group == Team ? c.GuildId ?? 0 : c.Id;
				int value = data == null ? 0 : PointsOf(c, data.Code, data.PointTypes[0]);
				if (key != 0 && value > 0)
				{
					points[key] = (points.ContainsKey(key) ? points[key] : 0) + value;
				}
			}
			List<int> ranks = points.Values.Select(v => Rank(v, points.Values)).OrderBy(r => r).ToList();
			int mine = group == Team ? character.GuildId ?? 0 : character.Id;
			JsonData answer = Json.NewObject();
			if (points.ContainsKey(mine))
			{
				answer["myRank"] = RankingEntity(Rank(points[mine], points.Values));
			}
			answer["rankings"] = Models.ListOf(ranks.Where(r => r >= startingRank).Take(RankingPageSize), RankingEntity);
			answer["maxRank"] = ranks.Count;
			return answer;
		}

		/// <summary>
		/// SaveTranshipmentPassword. Args: token (the password, not empty). The session user's account can
		/// then be moved with its transhipmentCode and this password. Answer: success (true). An empty
		/// password: RETENTION 400.
		/// </summary>
		public static JsonData SaveTranshipmentPassword(ServerRequest request)
		{
			string token = request.GetOptionalString("token");
			if (string.IsNullOrEmpty(token))
			{
				throw ServerRequest.BadArgument("Please enter a password.");
			}
			request.User.TranshipmentPassword = token;
			JsonData answer = Json.NewObject();
			answer["success"] = true;
			return answer;
		}

		/// <summary>
		/// ConfirmAccount. Args: code, token. Answer: success (whether an account has that transhipment code
		/// and password), characterLevel and characterName of its selected character (0 and "" when not).
		/// </summary>
		public static JsonData ConfirmAccount(ServerRequest request)
		{
			UserRecord account = TranshipmentAccount(request);
			CharacterRecord character = account == null ? null : request.State.SelectedCharacterOf(account);
			JsonData answer = Json.NewObject();
			answer["success"] = account != null;
			answer["characterLevel"] = character == null ? 0 : character.Level;
			answer["characterName"] = character == null ? string.Empty : character.Name;
			return answer;
		}

		/// <summary>
		/// RestoreAccount. Args: code, token, identifier (the login id of the device the account moves to).
		/// The account with that code and password takes the login id (the account that had it keeps its
		/// data under a new login id nobody knows), and its password is cleared. Answer: success (false
		/// when no account has that code and password).
		/// </summary>
		public static JsonData RestoreAccount(ServerRequest request)
		{
			UserRecord account = TranshipmentAccount(request);
			string identifier = request.GetOptionalString("identifier");
			if (account != null)
			{
				UserRecord previous = request.State.FindUserByLoginId(identifier);
				if (previous != null && previous != account)
				{
					previous.LoginId = Guid.NewGuid().ToString("N");
					previous.SessionToken = null;
				}
				account.LoginId = identifier;
				account.TranshipmentPassword = null;
			}
			JsonData answer = Json.NewObject();
			answer["success"] = account != null;
			return answer;
		}

		/// <summary>
		/// InsertAchievement. Args: userId (the session user), characterId (its character),
		/// googleAchievementKey, googleAchievementId. Answer: status "1" when the achievement is new for the
		/// character (it is kept), "0" when the character has it already. Another user: RETENTION 403.
		/// </summary>
		public static JsonData InsertAchievement(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			string key = request.GetOptionalString("googleAchievementKey");
			if (request.GetInt("userId") != request.User.Id)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotOwner, "This user is not yours.");
			}
			if (string.IsNullOrEmpty(key))
			{
				throw ServerRequest.BadArgument("googleAchievementKey is required.");
			}
			bool isNew = !character.Achievements.Contains(key);
			if (isNew)
			{
				character.Achievements.Add(key);
			}
			JsonData answer = Json.NewObject();
			answer["status"] = isNew ? "1" : "0";
			return answer;
		}

		/// <summary>The character's points of that type in the event (0 when it has none).</summary>
		public static int PointsOf(CharacterRecord character, int eventCode, int pointType)
		{
			EventPointRecord record = character.EventPoints.FirstOrDefault(p => p.EventCode == eventCode && p.PointType == pointType);
			return record == null ? 0 : record.Value;
		}

		/// <summary>1 + how many values beat it: ties share a rank, the next one after them skips (90, 90, 80 rank 1, 1, 3).</summary>
		private static int Rank(int value, IEnumerable<int> values)
		{
			return 1 + values.Count(v => v > value);
		}

		/// <summary>EventScoreInfo: PointType, Rank (among the others' points of that type; left out without points), CharacterId, Name, Value.</summary>
		private static JsonData ScoreInfo(CharacterRecord character, int pointType, int eventCode, IEnumerable<CharacterRecord> others)
		{
			int value = PointsOf(character, eventCode, pointType);
			JsonData json = Json.NewObject();
			json["pointType"] = pointType;
			if (value > 0)
			{
				json["rank"] = Rank(value, others.Select(o => PointsOf(o, eventCode, pointType)));
			}
			json["characterId"] = character.Id;
			Json.SetOptional(json, "name", character.Name);
			json["value"] = value;
			return json;
		}

		/// <summary>RankingEntityInfo: Rank.</summary>
		private static JsonData RankingEntity(int rank)
		{
			JsonData json = Json.NewObject();
			json["rank"] = rank;
			return json;
		}

		/// <summary>The account with the code and token (password) of the call, or null.</summary>
		private static UserRecord TranshipmentAccount(ServerRequest request)
		{
			string code = request.GetOptionalString("code");
			string token = request.GetOptionalString("token");
			return request.State.Users.FirstOrDefault(u => u.TranshipmentCode == code && u.TranshipmentPassword != null && u.TranshipmentPassword == token);
		}
	}
}
