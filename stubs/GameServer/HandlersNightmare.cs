// Stand-in for the game's server (not the real server): nightmare stages. A stage's holes are played in a
// row on one play (session); the game reports the stage when its last hole is done, or gives it up.
using System;
using LitJson;

namespace GameServer
{
	public static class NightmareHandlers
	{
		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/nightmare/get_stage_record", GetNightmareStageRecord);
			table.AddWithSession("/nightmare/start", StartNightmareStage);
			table.AddWithSession("/nightmare/finish", FinishNightmareStage);
			table.AddWithSession("/nightmare/giveup", GiveupNightmareStage);
		}

		/// <summary>
		/// GetNightmareStageRecord. Args: characterId (any character), nightmareStageCode. Answer:
		/// stageRecord (NightmareStageRecordInfo: strokeCount, the best total, left out until the stage is
		/// finished under its limit; holeRecords), left out when the character has not finished the stage.
		/// </summary>
		public static JsonData GetNightmareStageRecord(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			NightmareStageRecord record = FindRecord(character, request.GetInt("nightmareStageCode"));
			JsonData answer = Json.NewObject();
			if (record != null)
			{
				JsonData json = Json.NewObject();
				Json.SetOptional(json, "strokeCount", record.BestStrokeCount);
				json["holeRecords"] = record.HoleRecords;
				answer["stageRecord"] = json;
			}
			return answer;
		}

		/// <summary>
		/// StartNightmareStage. Args: characterId (the session user's), nightmareStageCode, sessionKey (to go
		/// on with a play of that stage, optional). The play named goes on under its key; without it a new
		/// play begins (one left unfinished is dropped). An unknown stage: RETENTION 404; a stage whose
		/// event is not open (server clock): RETENTION 409. Answer: allowed (true), sessionKey.
		/// </summary>
		public static JsonData StartNightmareStage(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			int stageCode = request.GetInt("nightmareStageCode");
			NightmareStageData stage = request.MasterData.FindNightmareStage(stageCode);
			if (stage == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "This nightmare stage was not found.");
			}
			DateTime now = request.State.Now;
			if (now < stage.EventStart || now >= stage.EventEnd)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "The Nightmare event is not open.");
			}
			PlaySessionRecord session = character.NightmareSession;
			string key = request.GetOptionalString("sessionKey");
			if (session == null || session.Stage != stageCode || key == null || session.Key != key)
			{
				character.NightmareSession = new PlaySessionRecord { Key = Guid.NewGuid().ToString("N"), Stage = stageCode };
			}
			JsonData answer = Json.NewObject();
			answer["allowed"] = true;
			answer["sessionKey"] = character.NightmareSession.Key;
			return answer;
		}

		/// <summary>
		/// FinishNightmareStage. Args: characterId (the session user's), sessionKey (of the play going on),
		/// strokeCount (the stage's total), playPoint, holeRecords (the per-hole bests, kept as sent),
		/// playRecord. A total under the stage's limit finishes the stage: the best total is kept, and the
		/// first such finish is the initial reward. Answer: characterInfo, userInfo, initialReward,
		/// bestStrokeCount (left out until there is one). Another key: RETENTION 409.
		/// </summary>
		public static JsonData FinishNightmareStage(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			PlaySessionRecord session = character.NightmareSession;
			if (session == null || session.Key != request.GetOptionalString("sessionKey"))
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "This nightmare stage play was not started or is already over.");
			}
			int strokeCount = request.GetInt("strokeCount");
			character.NightmareSession = null;

			NightmareStageRecord record = FindRecord(character, session.Stage);
			if (record == null)
			{
				record = new NightmareStageRecord { StageCode = session.Stage };
				character.NightmareStageRecords.Add(record);
			}
			record.HoleRecords = request.GetOptionalString("holeRecords") ?? string.Empty;
			bool initialReward = false;
			if (strokeCount < request.MasterData.FindNightmareStage(session.Stage).StrokeLimit)
			{
				initialReward = !record.BestStrokeCount.HasValue;
				record.BestStrokeCount = Math.Min(strokeCount, record.BestStrokeCount ?? int.MaxValue);
			}
			JsonData answer = Json.NewObject();
			answer["characterInfo"] = Models.CharacterInfo(character);
			answer["userInfo"] = Models.UserInfo(request.User);
			answer["initialReward"] = initialReward;
			Json.SetOptional(answer, "bestStrokeCount", record.BestStrokeCount);
			return answer;
		}

		/// <summary>
		/// GiveupNightmareStage. Args: characterId (the session user's), sessionKey (of the play going on;
		/// without one, whatever play is going on). The play ends unrecorded. Another key, or no play going
		/// on: RETENTION 409. Answer: userInfo.
		/// </summary>
		public static JsonData GiveupNightmareStage(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			string key = request.GetOptionalString("sessionKey");
			if (character.NightmareSession == null || (key != null && key != character.NightmareSession.Key))
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "This nightmare stage play was not started or is already over.");
			}
			character.NightmareSession = null;
			JsonData answer = Json.NewObject();
			answer["userInfo"] = Models.UserInfo(request.User);
			return answer;
		}

		private static NightmareStageRecord FindRecord(CharacterRecord character, int stageCode)
		{
			return character.NightmareStageRecords.Find(r => r.StageCode == stageCode);
		}
	}
}
