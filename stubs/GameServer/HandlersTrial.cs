// Stand-in for the game's server (not the real server): trial stages, regular (/trial/*) and of a trial
// event (/trial_event/*). A stage opens once the stage before it in its series is cleared; a start costs
// the stage's stamina; the finish keeps the character's best record of the stage.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
	public static class TrialHandlers
	{
		/// <summary>The stamina of a rested character.</summary>
		public const int MaxStamina = 20;

		/// <summary>One point of spent stamina comes back every this many seconds (the game's STAMINA_RESTORE).</summary>
		public const int StaminaRestoreSeconds = 120;

		/// <summary>The gacha points each trophy earned for the first time on a stage gives.</summary>
		public const int TrophyGachaPoints = 10;

		/// <summary>The most trophies a stage gives: one for the clear and one for each of its two clear conditions.</summary>
		public const int MaxTrophyCount = 3;

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/trial/get_progress", GetTrialProgress);
			table.AddWithSession("/trial/get_character_progress", GetTrialProgress);
			table.AddWithSession("/trial/confirm", ConfirmTrialStage);
			table.AddWithSession("/trial/start", StartTrialStage);
			table.AddWithSession("/trial/finish", FinishTrialStage);
			table.AddWithSession("/trial/get_members_stage_logs", GetMembersTrialStageLogs);
			table.AddWithSession("/trial_event/get_progress", GetTrialProgress);
			table.AddWithSession("/trial_event/confirm", ConfirmTrialStage);
			table.AddWithSession("/trial_event/start", StartTrialStage);
			table.AddWithSession("/trial_event/finish", FinishTrialStage);
			table.AddWithSession("/trial_event/get_members_stage_logs", GetMembersTrialStageLogs);
		}

		/// <summary>
		/// GetTrialProgress (/trial/get_progress), GetCharacterTrialProgress (/trial/get_character_progress,
		/// a profile's) and GetTrialEventProgress (/trial_event/get_progress). Args: characterId (any
		/// character), trialEventCode (the event's calls). Answer: stages, the character's records of the
		/// series' stages as CharacterTrialStageLogInfo, by stage number.
		/// </summary>
		public static JsonData GetTrialProgress(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			int eventCode = request.GetOptionalInt("trialEventCode") ?? 0;
			JsonData answer = Json.NewObject();
			answer["stages"] = Models.ListOf(character.TrialStageLogs.Where(l => l.EventCode == eventCode).OrderBy(l => l.StageNumber), StageLog);
			return answer;
		}

		/// <summary>
		/// ConfirmTrialStage and ConfirmTrialEventStage. Args: characterId (the session user's),
		/// trialStageNumber, or trialEventCode and trialEventStageNumber. Answer: allowed (true). Refused
		/// (RETENTION) as the start is: see PlayableStage.
		/// </summary>
		public static JsonData ConfirmTrialStage(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			PlayableStage(request, character);
			JsonData answer = Json.NewObject();
			answer["allowed"] = true;
			return answer;
		}

		/// <summary>
		/// StartTrialStage and StartTrialEventStage (args as the confirm). The stage's stamina is spent and
		/// a new play begins (a play left unfinished is dropped). Answer: allowed (true), sessionKey.
		/// </summary>
		public static JsonData StartTrialStage(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			TrialStageData stage = PlayableStage(request, character);
			SpendStamina(character, stage.StaminaCost, request.State.Now);
			character.TrialSession = new PlaySessionRecord { Key = Guid.NewGuid().ToString("N"), EventCode = stage.EventCode, Stage = stage.StageNumber };
			JsonData answer = Json.NewObject();
			answer["allowed"] = true;
			answer["sessionKey"] = character.TrialSession.Key;
			return answer;
		}

		/// <summary>
		/// FinishTrialStage and FinishTrialEventStage. Args: characterId (the session user's), sessionKey
		/// (of the play started last, of a regular stage or of the event trialEventCode), result (cleared),
		/// trophyCount (0 to 3; at least 1 when cleared, else 0), playPoint, clearTime, playRecord. The
		/// stage's record keeps the clear and the most trophies; the character gains playPoint experience,
		/// and on a clear HoleHandlers.ExperiencePerPar times the par of the stage's hole (its level follows
		/// the LevelTable); each trophy beyond the record's gives TrophyGachaPoints to
		/// the user; a regular stage cleared unlocks its hole when the character has not. Answer:
		/// rewardGold (0: a stage gives no gold), rewardExperience, rewardGachaPoints, rewardItems ([]),
		/// characterInfo, userInfo, and for a regular stage unlockedHoleIds. Another key, a finished play or
		/// bad counts: RETENTION.
		/// </summary>
		public static JsonData FinishTrialStage(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			int eventCode = request.GetOptionalInt("trialEventCode") ?? 0;
			PlaySessionRecord session = character.TrialSession;
			if (session == null || session.Key != request.GetOptionalString("sessionKey") || session.EventCode != eventCode)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "This trial stage play was not started or is already finished.");
			}
			bool cleared = request.GetBool("result");
			int trophyCount = request.GetInt("trophyCount");
			int playPoint = request.GetInt("playPoint");
			if (playPoint < 0 || trophyCount > MaxTrophyCount || (cleared ? trophyCount < 1 : trophyCount != 0))
			{
				throw ServerRequest.BadArgument("The trophy count or the play points do not fit the result.");
			}
			character.TrialSession = null;

			TrialStageLogRecord log = FindLog(character, eventCode, session.Stage);
			if (log == null)
			{
				log = new TrialStageLogRecord { EventCode = eventCode, StageNumber = session.Stage };
				character.TrialStageLogs.Add(log);
			}
			int newTrophies = Math.Max(0, trophyCount - log.TrophyCount);
			log.IsCleared = log.IsCleared || cleared;
			log.TrophyCount += newTrophies;
			character.TrophyCount += newTrophies;
			int holeCode = request.MasterData.FindTrialStage(eventCode, session.Stage).HoleCode;
			int experience = playPoint + (cleared ? HoleHandlers.ExperiencePerPar * request.MasterData.FindHole(holeCode).Par : 0);
			character.Experience += experience;
			character.Level = request.MasterData.LevelFor(character.Level, character.Experience);
			request.User.GachaPoints += newTrophies * TrophyGachaPoints;

			JsonData answer = Json.NewObject();
			if (eventCode == 0)
			{
				List<int> unlocked = new List<int>();
				if (cleared && character.FindUnlockedHole(holeCode) == null)
				{
					character.UnlockedHoles.Add(new CharacterHoleRecord { MasterHoleCode = holeCode });
					unlocked.Add(holeCode);
				}
				answer["unlockedHoleIds"] = Models.ListOf(unlocked, code => new JsonData(code));
			}
			answer["rewardGold"] = 0;
			answer["rewardExperience"] = experience;
			answer["rewardGachaPoints"] = newTrophies * TrophyGachaPoints;
			answer["rewardItems"] = Json.NewArray();
			answer["characterInfo"] = Models.CharacterInfo(character);
			answer["userInfo"] = Models.UserInfo(request.User);
			return answer;
		}

		/// <summary>
		/// GetMembersTrialStageLogs (guildId, trialStageNumber) and GetMembersTrialEventStageLogs (guildId,
		/// trialEventCode). Answer: members and stages, two lists of one length: the guild's members
		/// (CharacterInfo) each beside one of its records of the stage (of the event's stages), members in
		/// the guild's order. An unknown guild: RETENTION 404.
		/// </summary>
		public static JsonData GetMembersTrialStageLogs(ServerRequest request)
		{
			int guildId = request.GetInt("guildId");
			if (request.State.FindGuild(guildId) == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "This team was not found.");
			}
			int eventCode = request.GetOptionalInt("trialEventCode") ?? 0;
			int? stageNumber = request.GetOptionalInt("trialStageNumber");
			JsonData members = Json.NewArray();
			JsonData stages = Json.NewArray();
			foreach (CharacterRecord member in request.State.MembersOf(guildId))
			{
				foreach (TrialStageLogRecord log in member.TrialStageLogs.Where(l => l.EventCode == eventCode && (stageNumber == null || l.StageNumber == stageNumber)))
				{
					members.Add(Models.CharacterInfo(member));
					stages.Add(StageLog(log));
				}
			}
			JsonData answer = Json.NewObject();
			answer["members"] = members;
			answer["stages"] = stages;
			return answer;
		}

		/// <summary>
		/// The stage the request names (trialStageNumber, or trialEventCode and trialEventStageNumber), when
		/// the character may play it now: it exists (else RETENTION 404), the stage before it is cleared
		/// and the character has its stamina (else RETENTION 409).
		/// </summary>
		private static TrialStageData PlayableStage(ServerRequest request, CharacterRecord character)
		{
			int eventCode = request.GetOptionalInt("trialEventCode") ?? 0;
			int stageNumber = request.GetInt(eventCode == 0 ? "trialStageNumber" : "trialEventStageNumber");
			TrialStageData stage = request.MasterData.FindTrialStage(eventCode, stageNumber);
			if (stage == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "This trial stage was not found.");
			}
			TrialStageLogRecord previous = FindLog(character, eventCode, stageNumber - 1);
			if (stageNumber > 1 && (previous == null || !previous.IsCleared))
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "Clear stage " + (stageNumber - 1) + " first.");
			}
			if (Stamina(character, request.State.Now) < stage.StaminaCost)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "Not enough stamina.");
			}
			return stage;
		}

		/// <summary>The character's stamina now: MaxStamina less what is spent and not restored yet.</summary>
		public static int Stamina(CharacterRecord character, DateTime now)
		{
			return MaxStamina - Math.Max(0, character.UsedStamina - Restored(character, now));
		}

		/// <summary>Spends stamina, as the game counts it: what was restored since the last spending first comes back.</summary>
		public static void SpendStamina(CharacterRecord character, int cost, DateTime now)
		{
			character.UsedStamina = Math.Max(0, character.UsedStamina - Restored(character, now)) + cost;
			character.StaminaUsedAt = now;
		}

		private static int Restored(CharacterRecord character, DateTime now)
		{
			return (int)((now - character.StaminaUsedAt).TotalSeconds / StaminaRestoreSeconds);
		}

		private static TrialStageLogRecord FindLog(CharacterRecord character, int eventCode, int stageNumber)
		{
			return character.TrialStageLogs.Find(l => l.EventCode == eventCode && l.StageNumber == stageNumber);
		}

		/// <summary>CharacterTrialStageLogInfo: TrialStageNumber, IsStageCleared, TrophyCount.</summary>
		private static JsonData StageLog(TrialStageLogRecord log)
		{
			JsonData json = Json.NewObject();
			json["trialStageNumber"] = log.StageNumber;
			json["isStageCleared"] = log.IsCleared;
			json["trophyCount"] = log.TrophyCount;
			return json;
		}
	}
}
