/*
 * Client-side wrappers for a group of HTTP POST endpoints: rewards, user flags, SNS activation and
 * login, stage and hole starts, equipment locks, hole unlocks, item use and code redemption. Each
 * full overload is an iterator coroutine. It packs its request arguments into a LitJson object,
 * re-yields every step of PostTextFromWww against BaseUrl plus a fixed path, and then either
 * reports a failure through the error handler or hands the body to ParseResponse. ParseResponse
 * gets a lambda that copies named JSON fields onto a typed response. The short overloads only pass
 * null for the three optional delegates. Nothing is sent until the returned enumerator is driven,
 * for example by a Unity coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;





namespace IxreLix.Network
{
	public partial class API : APIInterface
	{
		/// <summary>
		/// Requests a reward for a user and character with a count in total. Because the method is
		/// an iterator, the body is built and the POST sent only once the caller starts
		/// enumerating, so calling it and dropping the result sends nothing. In the response,
		/// Amount comes through a string cast like Status and Message, so any numeric use needs
		/// parsing by the caller.
		/// </summary>
		public IEnumerator SendReward(int userId, int characterId, int total, Action<SendRewardResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			// The path is joined to BaseUrl by plain concatenation. A BaseUrl ending in a slash
			// would produce a doubled slash, as in ".../" + "/video_ad/send_reward".
			string path = "/video_ad/send_reward";
			// Setting string keys on a fresh JsonData makes it a JSON object. With userId 7,
			// characterId 3 and total 2, args.ToJson() gives
			// {"userId":7,"characterId":3,"total":2}.
			var args = new JsonData();
			args["userId"] = userId;
			args["characterId"] = characterId;
			args["total"] = total;
		    // Both locals start null and are filled only by the two callbacks passed below. The
		    // code after the loop treats a non-null errorText as failure, whatever responseString
		    // holds.
		    string responseString = null;
		    string errorText = null;
			// Each step from PostTextFromWww is yielded up unchanged, so the outer coroutine
			// suspends exactly when the request does. The true flag and the cancel and progress
			// delegates are passed straight through without being inspected here.
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    // The fallback runs after the request finishes, so ErrorHandler is read at that moment
		    // rather than when the call was made. The same handler is also the one ParseResponse
		    // receives.
		    if (error == null) error = ErrorHandler;
			// A transport failure is reported with RESTART, -1 and a null last argument, and
			// success is not called on this branch. In debug builds the message gains the URL, the
			// JSON body and the raw error text, e.g. DefaultErrorMessage + "\n" + BaseUrl +
			// "/video_ad/send_reward {\"userId\":7,...}\n" + errorText. Other builds append
			// string.Empty, so only DefaultErrorMessage is shown.
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<SendRewardResponse>("SendReward", responseString, jsonData => new SendRewardResponse()
			{
				Status = (string)jsonData.GetValueOrDefault("status"), 
				RewardType = (string)jsonData.GetValueOrDefault("rewardType"), 
				Amount = (string)jsonData.GetValueOrDefault("amount"), 
				Message = (string)jsonData.GetValueOrDefault("message")			}, success, error);

		}

		/// <summary>
		/// Passes null for error, cancellation and progress. The null error becomes ErrorHandler
		/// inside the full overload. This method is not an iterator itself; it returns the full
		/// overload's enumerator directly, so the deferred behaviour is unchanged.
		/// </summary>
		public IEnumerator SetUserFlag(string key, string value, Action<SetUserFlagResponse> success)
		{
			
			return SetUserFlag(key, value, success, null, null, null);
			
			
		}

		/// <summary>
		/// Sends one key and value, both as JSON strings. On success the response holds a list that
		/// UserFlagInfo.CreateList builds from the "userFlags" field, not a single flag.
		/// </summary>
		public IEnumerator SetUserFlag(string key, string value, Action<SetUserFlagResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/users/set_flag";
			var args = new JsonData();
			args["key"] = key;
			args["value"] = value;
		    string responseString = null;
		    string errorText = null;
			// Same request loop as in SendReward. Only the path, the body keys and the response
			// mapping differ between the full overloads in this class.
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<SetUserFlagResponse>("SetUserFlag", responseString, jsonData => new SetUserFlagResponse()
			{
				UserFlags = UserFlagInfo.CreateList(jsonData.GetValueOrDefault("userFlags"))			}, success, error);

		}

		/// <summary>
		/// Forwards with null error, cancellation and progress delegates to the full SnsActivate.
		/// </summary>
		public IEnumerator SnsActivate(string deviceUniqueId, string snsId, Action<SnsActivateResponse> success)
		{
			
			return SnsActivate(deviceUniqueId, snsId, success, null, null, null);
			
			
		}

		/// <summary>
		/// Posts the device id and SNS id as strings. The response maps only "status", as a string,
		/// so any outcome beyond that string is left to the caller to interpret.
		/// </summary>
		public IEnumerator SnsActivate(string deviceUniqueId, string snsId, Action<SnsActivateResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/sns/activate";
			var args = new JsonData();
			args["deviceUniqueId"] = deviceUniqueId;
			args["snsId"] = snsId;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<SnsActivateResponse>("SnsActivate", responseString, jsonData => new SnsActivateResponse()
			{
				Status = (string)jsonData.GetValueOrDefault("status")			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full SnsLogin.
		/// </summary>
		public IEnumerator SnsLogin(string deviceUniqueId, string snsId, Action<SnsLoginResponse> success)
		{
			
			return SnsLogin(deviceUniqueId, snsId, success, null, null, null);
			
			
		}

		/// <summary>
		/// Body keys and response shape match SnsActivate exactly; only the path differs. Swapping
		/// the two calls would compile and still parse, but would hit the other endpoint.
		/// </summary>
		public IEnumerator SnsLogin(string deviceUniqueId, string snsId, Action<SnsLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/sns/login";
			var args = new JsonData();
			args["deviceUniqueId"] = deviceUniqueId;
			args["snsId"] = snsId;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<SnsLoginResponse>("SnsLogin", responseString, jsonData => new SnsLoginResponse()
			{
				Status = (string)jsonData.GetValueOrDefault("status")			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full StartHole.
		/// </summary>
		public IEnumerator StartHole(int characterId, int masterHoleCode, Action<StartHoleResponse> success)
		{
			
			return StartHole(characterId, masterHoleCode, success, null, null, null);
			
			
		}

		/// <summary>
		/// Sends characterId and masterHoleCode as JSON numbers. The response carries a Started
		/// bool, a SessionKey string, and a CharacterHoleInfo built by CharacterHoleInfo.Create
		/// from the nested "characterHoleInfo" field.
		/// </summary>
		public IEnumerator StartHole(int characterId, int masterHoleCode, Action<StartHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/holes/start";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["masterHoleCode"] = masterHoleCode;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<StartHoleResponse>("StartHole", responseString, jsonData => new StartHoleResponse()
			{
				Started = (bool)jsonData.GetValueOrDefault("started"), 
				SessionKey = (string)jsonData.GetValueOrDefault("sessionKey"), 
				CharacterHoleInfo = CharacterHoleInfo.Create(jsonData.GetValueOrDefault("characterHoleInfo"))			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates; sessionKey is passed through as given, including
		/// null.
		/// </summary>
		public IEnumerator StartNightmareStage(int characterId, int nightmareStageCode, string sessionKey, Action<StartNightmareStageResponse> success)
		{
			
			return StartNightmareStage(characterId, nightmareStageCode, sessionKey, success, null, null, null);
			
			
		}

		/// <summary>
		/// Returns Allowed and a SessionKey, the same shape as the trial-event and trial-stage
		/// starts further down.
		/// </summary>
		public IEnumerator StartNightmareStage(int characterId, int nightmareStageCode, string sessionKey, Action<StartNightmareStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/nightmare/start";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["nightmareStageCode"] = nightmareStageCode;
			// The key is added only for a non-null sessionKey. A null argument therefore leaves
			// "sessionKey" out of the body entirely instead of sending a JSON null; for example,
			// characterId 3 and stage 10 give {"characterId":3,"nightmareStageCode":10}.
			if (sessionKey != null) args["sessionKey"] = sessionKey;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<StartNightmareStageResponse>("StartNightmareStage", responseString, jsonData => new StartNightmareStageResponse()
			{
				Allowed = (bool)jsonData.GetValueOrDefault("allowed"), 
				SessionKey = (string)jsonData.GetValueOrDefault("sessionKey")			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full StartReplayBattleHole.
		/// </summary>
		public IEnumerator StartReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, Action<StartReplayBattleHoleResponse> success)
		{
			
			return StartReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, null, null, null);
			
			
		}

		/// <summary>
		/// Sends three numeric ids. The response holds only a HolePlayRecordInfo built by
		/// HolePlayRecordInfo.Create from "holePlayRecordInfo", with no Started flag or session key
		/// as in StartHole.
		/// </summary>
		public IEnumerator StartReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, Action<StartReplayBattleHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/replaybattle/starthole";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["replayBattleId"] = replayBattleId;
			args["masterHoleCode"] = masterHoleCode;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<StartReplayBattleHoleResponse>("StartReplayBattleHole", responseString, jsonData => new StartReplayBattleHoleResponse()
			{
				HolePlayRecordInfo = HolePlayRecordInfo.Create(jsonData.GetValueOrDefault("holePlayRecordInfo"))			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full StartTrialEventStage.
		/// </summary>
		public IEnumerator StartTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, Action<StartTrialEventStageResponse> success)
		{
			
			return StartTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, null, null, null);
			
			
		}

		/// <summary>
		/// Identifies the stage by both an event code and a stage number within it. The response
		/// maps Allowed and SessionKey the same way as the nightmare start.
		/// </summary>
		public IEnumerator StartTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, Action<StartTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/trial_event/start";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["trialEventCode"] = trialEventCode;
			args["trialEventStageNumber"] = trialEventStageNumber;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<StartTrialEventStageResponse>("StartTrialEventStage", responseString, jsonData => new StartTrialEventStageResponse()
			{
				Allowed = (bool)jsonData.GetValueOrDefault("allowed"), 
				SessionKey = (string)jsonData.GetValueOrDefault("sessionKey")			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full StartTrialStage.
		/// </summary>
		public IEnumerator StartTrialStage(int characterId, int trialStageNumber, Action<StartTrialStageResponse> success)
		{
			
			return StartTrialStage(characterId, trialStageNumber, success, null, null, null);
			
			
		}

		/// <summary>
		/// Same response mapping as StartTrialEventStage, but the body has only characterId and
		/// trialStageNumber, with no event code.
		/// </summary>
		public IEnumerator StartTrialStage(int characterId, int trialStageNumber, Action<StartTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/trial/start";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["trialStageNumber"] = trialStageNumber;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<StartTrialStageResponse>("StartTrialStage", responseString, jsonData => new StartTrialStageResponse()
			{
				Allowed = (bool)jsonData.GetValueOrDefault("allowed"), 
				SessionKey = (string)jsonData.GetValueOrDefault("sessionKey")			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full SwitchLockCharacterEquipment.
		/// </summary>
		public IEnumerator SwitchLockCharacterEquipment(int characterId, int characterItemId, Action<SwitchLockCharacterEquipmentResponse> success)
		{
			
			return SwitchLockCharacterEquipment(characterId, characterItemId, success, null, null, null);
			
			
		}

		/// <summary>
		/// The body names only the item, not a desired lock state, so the request carries no target
		/// value. The response is the item record built by CharacterItemInfo.Create from
		/// "characterItemInfo".
		/// </summary>
		public IEnumerator SwitchLockCharacterEquipment(int characterId, int characterItemId, Action<SwitchLockCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/equipment/switch_lock";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["characterItemId"] = characterItemId;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<SwitchLockCharacterEquipmentResponse>("SwitchLockCharacterEquipment", responseString, jsonData => new SwitchLockCharacterEquipmentResponse()
			{
				CharacterItemInfo = CharacterItemInfo.Create(jsonData.GetValueOrDefault("characterItemInfo"))			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full UnlockAllHoles.
		/// </summary>
		public IEnumerator UnlockAllHoles(int characterId, Action<UnlockAllHolesResponse> success)
		{
			
			return UnlockAllHoles(characterId, success, null, null, null);
			
			
		}

		/// <summary>
		/// The only argument is the character. The response reduces to the single Unlocked bool,
		/// with no list of which holes changed.
		/// </summary>
		public IEnumerator UnlockAllHoles(int characterId, Action<UnlockAllHolesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/holes/unlock/all";
			var args = new JsonData();
			args["characterId"] = characterId;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<UnlockAllHolesResponse>("UnlockAllHoles", responseString, jsonData => new UnlockAllHolesResponse()
			{
				Unlocked = (bool)jsonData.GetValueOrDefault("unlocked")			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full UnlockHole.
		/// </summary>
		public IEnumerator UnlockHole(int characterId, int masterHoleCode, Action<UnlockHoleResponse> success)
		{
			
			return UnlockHole(characterId, masterHoleCode, success, null, null, null);
			
			
		}

		/// <summary>
		/// Shares the "unlocked" response mapping with UnlockAllHoles but targets one hole by
		/// masterHoleCode, at the path "/holes/unlock" rather than "/holes/unlock/all".
		/// </summary>
		public IEnumerator UnlockHole(int characterId, int masterHoleCode, Action<UnlockHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/holes/unlock";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["masterHoleCode"] = masterHoleCode;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<UnlockHoleResponse>("UnlockHole", responseString, jsonData => new UnlockHoleResponse()
			{
				Unlocked = (bool)jsonData.GetValueOrDefault("unlocked")			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full UnlockedHoleList.
		/// </summary>
		public IEnumerator UnlockedHoleList(int characterId, Action<UnlockedHoleListResponse> success)
		{
			
			return UnlockedHoleList(characterId, success, null, null, null);
			
			
		}

		/// <summary>
		/// A read request still sent as a POST with a JSON body. The list comes from
		/// CharacterHoleInfo.CreateList on "unlockedHoles", the same element type StartHole returns
		/// singly.
		/// </summary>
		public IEnumerator UnlockedHoleList(int characterId, Action<UnlockedHoleListResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/holes/unlocked";
			var args = new JsonData();
			args["characterId"] = characterId;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<UnlockedHoleListResponse>("UnlockedHoleList", responseString, jsonData => new UnlockedHoleListResponse()
			{
				UnlockedHoles = CharacterHoleInfo.CreateList(jsonData.GetValueOrDefault("unlockedHoles"))			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full UseCharacterItem.
		/// </summary>
		public IEnumerator UseCharacterItem(int characterId, int characterItemId, Action<UseCharacterItemResponse> success)
		{
			
			return UseCharacterItem(characterId, characterItemId, success, null, null, null);
			
			
		}

		/// <summary>
		/// The response maps a whole CharacterInfo from "characterInfo" rather than the used item,
		/// so callers refresh character state from it.
		/// </summary>
		public IEnumerator UseCharacterItem(int characterId, int characterItemId, Action<UseCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/inventory/use";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["characterItemId"] = characterItemId;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<UseCharacterItemResponse>("UseCharacterItem", responseString, jsonData => new UseCharacterItemResponse()
			{
				CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo"))			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full UseInviteCode.
		/// </summary>
		public IEnumerator UseInviteCode(int characterId, string inviteCode, Action<UseInviteCodeResponse> success)
		{
			
			return UseInviteCode(characterId, inviteCode, success, null, null, null);
			
			
		}

		/// <summary>
		/// The invite code is placed in the body as given, with no trimming or checks here. The
		/// response has a Success bool and an AllPresentCount int, the same pair as the pass-code
		/// and serial-code calls.
		/// </summary>
		public IEnumerator UseInviteCode(int characterId, string inviteCode, Action<UseInviteCodeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/codes/invite";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["inviteCode"] = inviteCode;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<UseInviteCodeResponse>("UseInviteCode", responseString, jsonData => new UseInviteCodeResponse()
			{
				Success = (bool)jsonData.GetValueOrDefault("success"), 
				AllPresentCount = (int)jsonData.GetValueOrDefault("allPresentCount")			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full UsePassCode.
		/// </summary>
		public IEnumerator UsePassCode(int characterId, string passCode, Action<UsePassCodeResponse> success)
		{
			
			return UsePassCode(characterId, passCode, success, null, null, null);
			
			
		}

		/// <summary>
		/// Only the path and the body key "passCode" distinguish this from UseInviteCode and
		/// UseSerialCode. The response mapping is identical across the three.
		/// </summary>
		public IEnumerator UsePassCode(int characterId, string passCode, Action<UsePassCodeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/codes/passcode";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["passCode"] = passCode;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<UsePassCodeResponse>("UsePassCode", responseString, jsonData => new UsePassCodeResponse()
			{
				Success = (bool)jsonData.GetValueOrDefault("success"), 
				AllPresentCount = (int)jsonData.GetValueOrDefault("allPresentCount")			}, success, error);

		}

		/// <summary>
		/// Forwards with null optional delegates to the full UseSerialCode.
		/// </summary>
		public IEnumerator UseSerialCode(int characterId, string serialCode, Action<UseSerialCodeResponse> success)
		{
			
			return UseSerialCode(characterId, serialCode, success, null, null, null);
			
			
		}

		/// <summary>
		/// Posts the serial code under "serialCode" to "/codes/serial". AllPresentCount is read
		/// through an int cast, so a non-integer field in the reply would not map cleanly.
		/// </summary>
		public IEnumerator UseSerialCode(int characterId, string serialCode, Action<UseSerialCodeResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			
			string path = "/codes/serial";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["serialCode"] = serialCode;
		    string responseString = null;
		    string errorText = null;
			foreach (var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseString = x, x => errorText = x)) yield return x;
		    if (error == null) error = ErrorHandler;
			if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse<UseSerialCodeResponse>("UseSerialCode", responseString, jsonData => new UseSerialCodeResponse()
			{
				Success = (bool)jsonData.GetValueOrDefault("success"), 
				AllPresentCount = (int)jsonData.GetValueOrDefault("allPresentCount")			}, success, error);

		}

		/// <summary>
		/// Passes null for the error, cancellation and progress delegates to the seven-argument
		/// VerifyPurchaseTransaction. As with the other short forms, it returns that overload's
		/// enumerator without starting it.
		/// </summary>
		public IEnumerator VerifyPurchaseTransaction(int userId, int characterId, string productId, Action<VerifyPurchaseTransactionResponse> success)
		{
			
			return VerifyPurchaseTransaction(userId, characterId, productId, success, null, null, null);
			
			
		}

	}

}
