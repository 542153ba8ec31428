// Stand-in for the game's server (not the real server): a character's unlocked and cleared holes, and the
// play of a hole (confirm, start, finish).
using System;
using LitJson;

namespace GameServer
{
	public static class HoleHandlers
	{
		/// <summary>CheckClearHole's status values (text, as the game compares them).</summary>
		public const string Cleared = "1";
		public const string NotCleared = "0";

		/// <summary>The lie of a shot that ended in the cup (the game's GroundType.Cup) in a play record.</summary>
		public const int CupLieType = 7;

		/// <summary>The experience a holed-out play gives for each stroke of the hole's par (play points add theirs).</summary>
		public const int ExperiencePerPar = 30;

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/characterhole/check_clear_hole", CheckClearHole);
			table.AddWithSession("/holes/unlocked", UnlockedHoleList);
			table.AddWithSession("/holes/confirm", ConfirmHole);
			table.AddWithSession("/holes/start", StartHole);
			table.AddWithSession("/holes/finish", FinishHole);
		}

		/// <summary>
		/// ConfirmHole. Args: characterId (the session user's), masterHoleCode (an unlocked hole). Answer:
		/// characterHoleInfo of that hole. A hole the character has not unlocked: RETENTION 409.
		/// </summary>
		public static JsonData ConfirmHole(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["characterHoleInfo"] = Models.CharacterHoleInfo(character.Id, UnlockedHole(character, request.GetInt("masterHoleCode")));
			return answer;
		}

		/// <summary>
		/// StartHole. Args as ConfirmHole. Answer: started (true), sessionKey (a new key; it replaces a play
		/// the character left unfinished) and characterHoleInfo.
		/// </summary>
		public static JsonData StartHole(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			CharacterHoleRecord hole = UnlockedHole(character, request.GetInt("masterHoleCode"));
			character.HoleSession = new PlaySessionRecord { Key = Guid.NewGuid().ToString("N"), Stage = hole.MasterHoleCode };
			JsonData answer = Json.NewObject();
			answer["started"] = true;
			answer["sessionKey"] = character.HoleSession.Key;
			answer["characterHoleInfo"] = Models.CharacterHoleInfo(character.Id, hole);
			return answer;
		}

		/// <summary>
		/// FinishHole. Args: characterId (the session user's), sessionKey (of its unfinished play),
		/// strokeCount (1 or more), playPoints (0 or more), playRecord (the game's HolePlayRecordInfo JSON;
		/// optional; kept for replay battles, see ReplayBattleHandlers.KeepPlayRecord). The play ends its session. It holed out when the record's last shot lies in the cup:
		/// then the hole's stroke record keeps the fewest strokes (a new one counts the character's medals
		/// again, see MedalCountOf), the experience is ExperiencePerPar times
		/// the par, and the next hole of the HoleTable is unlocked. The play points always count toward the
		/// experience and the hole's play-point record (the most). The level follows the LevelTable.
		/// Answer: characterInfo, rewardExperience (no other reward, no team event), nextCharacterHoleInfo (holed out and a next hole exists)
		/// and unlockedHoleIds (the holes this play unlocked). A key that is not the character's open play:
		/// RETENTION 409; bad counts: RETENTION 400.
		/// </summary>
		public static JsonData FinishHole(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			PlaySessionRecord session = character.HoleSession;
			if (session == null || session.Key != request.GetOptionalString("sessionKey"))
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "This hole play was not started or has already finished.");
			}
			int strokeCount = request.GetInt("strokeCount");
			int playPoints = request.GetInt("playPoints");
			if (strokeCount < 1 || playPoints < 0)
			{
				throw ServerRequest.BadArgument("strokeCount must be 1 or more and playPoints 0 or more.");
			}
			CharacterHoleRecord hole = UnlockedHole(character, session.Stage);
			ReplayBattleHandlers.KeepPlayRecord(request.State, character, hole.MasterHoleCode, request.GetOptionalString("playRecord"));
			HoleData holeData = request.MasterData.FindHole(hole.MasterHoleCode);
			character.HoleSession = null;

			bool holedOut = IsHoledOut(request.GetOptionalString("playRecord"));
			int experience = playPoints;
			if (!hole.PlayPointsRecord.HasValue || hole.PlayPointsRecord.Value < playPoints)
			{
				hole.PlayPointsRecord = playPoints;
			}
			JsonData unlocked = Json.NewArray();
			HoleData next = null;
			if (holedOut)
			{
				experience += ExperiencePerPar * (holeData == null ? 0 : holeData.Par);
				if (!hole.StrokeRecord.HasValue || hole.StrokeRecord.Value > strokeCount)
				{
					hole.StrokeRecord = strokeCount;
					character.MedalCount = MedalCountOf(character, request.MasterData);
				}
				next = request.MasterData.NextHole(hole.MasterHoleCode);
				if (next != null && character.FindUnlockedHole(next.Code) == null)
				{
					CharacterHoleRecord nextRecord = new CharacterHoleRecord();
					nextRecord.MasterHoleCode = next.Code;
					character.UnlockedHoles.Add(nextRecord);
					unlocked.Add(next.Code);
				}
			}
			character.Experience += experience;
			character.Level = request.MasterData.LevelFor(character.Level, character.Experience);

			JsonData answer = Json.NewObject();
			answer["characterInfo"] = Models.CharacterInfo(character);
			answer["rewardExperience"] = experience;
			// This server rewards a hole with experience only and runs no team event; the game's parser casts
			// each of these keys, so they are written as none.
			answer["rewardGold"] = 0;
			answer["rewardGachaPoints"] = 0;
			answer["rewardItemIsPresent"] = false;
			answer["teamEventPp"] = 0;
			answer["teamEventTep"] = 0;
			answer["teamEventPpCoefficient"] = 0;
			answer["unlockedHoleIds"] = unlocked;
			if (next != null)
			{
				answer["nextCharacterHoleInfo"] = Models.CharacterHoleInfo(character.Id, character.FindUnlockedHole(next.Code));
			}
			return answer;
		}

		/// <summary>The character's unlocked hole with that code; a locked or unknown one: RETENTION 409.</summary>
		private static CharacterHoleRecord UnlockedHole(CharacterRecord character, int masterHoleCode)
		{
			CharacterHoleRecord hole = character.FindUnlockedHole(masterHoleCode);
			if (hole == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "This hole is not unlocked.");
			}
			return hole;
		}

		/// <summary>
		/// The medals of the character's best strokes, as the game counts them on a hole
		/// (ProfileMedalHole.UpdateMedal): one each for a best at par-1, par-2 and par-3, none of these below 1.
		/// </summary>
		private static int MedalCountOf(CharacterRecord character, MasterData masterData)
		{
			int medals = 0;
			foreach (CharacterHoleRecord hole in character.UnlockedHoles)
			{
				HoleData data = masterData.FindHole(hole.MasterHoleCode);
				for (int under = 1; under <= 3 && data != null && hole.StrokeRecord.HasValue; under++)
				{
					if (hole.StrokeRecord.Value <= Math.Max(1, data.Par - under))
					{
						medals++;
					}
				}
			}
			return medals;
		}

		/// <summary>Whether the play record's last shot lies in the cup.</summary>
		private static bool IsHoledOut(string playRecord)
		{
			if (string.IsNullOrEmpty(playRecord))
			{
				return false;
			}
			JsonData shots = JsonMapper.ToObject(playRecord)["shotRecords"];
			return shots != null && shots.IsArray && shots.Count > 0 && (int)shots[shots.Count - 1]["lieType"] == CupLieType;
		}

		/// <summary>
		/// CheckClearHole. Args: characterId (any character), holeId (a HoleTable code). Answer: status,
		/// Cleared ("1") when the character has holed out on that hole, else NotCleared ("0"), also for a
		/// hole it has not unlocked or that does not exist.
		/// </summary>
		public static JsonData CheckClearHole(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			CharacterHoleRecord hole = character.FindUnlockedHole(request.GetInt("holeId"));
			JsonData answer = Json.NewObject();
			answer["status"] = hole != null && hole.IsCleared ? Cleared : NotCleared;
			return answer;
		}

		/// <summary>
		/// UnlockedHoleList (/holes/unlocked).
		/// Args: characterId (any character). Answer: unlockedHoles, the character's unlocked holes as
		/// CharacterHoleInfo in the order they were unlocked.
		/// </summary>
		public static JsonData UnlockedHoleList(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["unlockedHoles"] = Models.ListOf(character.UnlockedHoles, hole => Models.CharacterHoleInfo(character.Id, hole));
			return answer;
		}

		/// <summary>
		/// The highest course (HoleTable master_course_code) of the character's unlocked holes; without
		/// any, the lowest CourseTable code, or SessionHandlers.LastEnabledCourse without master data.
		/// </summary>
		public static int LastEnabledCourseOf(CharacterRecord character, MasterData masterData)
		{
			int? highest = null;
			foreach (CharacterHoleRecord hole in character.UnlockedHoles)
			{
				HoleData data = masterData.FindHole(hole.MasterHoleCode);
				if (data != null && (!highest.HasValue || data.CourseCode > highest.Value))
				{
					highest = data.CourseCode;
				}
			}
			if (highest.HasValue)
			{
				return highest.Value;
			}
			return masterData.CourseCodes.Count > 0 ? masterData.CourseCodes[0] : SessionHandlers.LastEnabledCourse;
		}
	}
}
