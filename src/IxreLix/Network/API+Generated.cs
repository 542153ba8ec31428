/*
 * Each public method here is a coroutine for one server endpoint. It builds a JsonData body from
 * its arguments and leaves out any optional argument that was not given. It posts that body to
 * BaseUrl plus a fixed path through PostTextFromWww and passes on every step that call yields. It
 * then either reports a failed request to the error handler or hands the reply text to
 * ParseResponse, along with a lambda that turns the JSON into the endpoint's response object.
 * Nothing is sent until the returned enumerator is iterated. The shorter overloads forward to the
 * full ones with null error, cancel and progress arguments, so ErrorHandler ends up handling their
 * errors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;

namespace IxreLix.Network
{
	public partial class API : APIInterface
	{
		/// <summary>
		/// Sets the item's level and skillLevel for one character item through /inventory/edit. It
		/// follows the same steps as every full overload in this class: fill args, post and pass on
		/// the yields, pick a default error handler, then report the error or parse the reply. On
		/// success the item JSON goes through CharacterItemInfo.Create into the response's Item.
		/// </summary>
		public IEnumerator EditCharacterItem(int characterId, int characterItemId, int level, int skillLevel, Action<EditCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// The path is used twice: once appended to BaseUrl for the request, and again in the
			// debug error text so the failing endpoint can be seen.
			var path = "/inventory/edit";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["characterItemId"] = characterItemId;
			args["level"] = level;
			args["skillLevel"] = skillLevel;

			// The two callbacks below fill these locals while the request runs, and they are only
			// read once the loop has finished. If errorText was set, the error branch runs even
			// when text was set as well.
			string text = null;
			string errorText = null;
			// Every value PostTextFromWww yields is passed straight on, so whatever drives this
			// coroutine waits on the same steps. The cancel check and the progress callback are
			// passed through unchanged and are null when the short overload is used.
			foreach(var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; }))
				yield return x;
			// The default is chosen here, after the request and before both branches. That way the
			// ErrorHandler fallback covers both a failed request and the error callback that
			// ParseResponse receives.
			if(error == null) error = ErrorHandler;
			
			// A failed request always reaches the handler with RESTART and -1, and its last
			// argument is null. In a debug build the message adds a newline, the full URL, the
			// request JSON and the raw error text, for example DefaultErrorMessage, then
			// "BaseUrl/inventory/edit {"characterId":3,...}", then the error. In other builds only
			// DefaultErrorMessage is sent.
			if(errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse("EditCharacterItem", text, (jsonData) => new EditCharacterItemResponse
				{
					Item = CharacterItemInfo.Create(jsonData.GetValueOrDefault("item")),
				},  success, error);
		}
		

		/// <summary>
		/// Updates a guild's name and comment, and optionally its three flags, through /guild/edit.
		/// The reply's guildInfo is turned into a GuildInfo by GuildInfo.Create.
		/// </summary>
		public IEnumerator EditGuild(int guildId, int characterId, string name, string comment, bool? autoApproval, bool? autoKick, bool? recommended, Action<EditGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/guild/edit";
			var args = new JsonData();
			args["guildId"] = guildId;
			args["characterId"] = characterId;
			args["name"] = name;
			args["comment"] = comment;
			// Each of the three nullable flags is added only when it has a value. For example,
			// autoApproval null, autoKick false and recommended null sends guildId, characterId,
			// name, comment and "autoKick":false, with no autoApproval or recommended key at all.
			// The server sees a missing key, not false.
			if(autoApproval != null)
			{
				args["autoApproval"] = autoApproval.Value;
			}
			if(autoKick != null)
			{
				args["autoKick"] = autoKick.Value;
			}
			if(recommended != null)
			{
				args["recommended"] = recommended.Value;
			}

			string text = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; }))
				yield return x;
			if(error == null) error = ErrorHandler;
			
			if(errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse("EditGuild", text, (jsonData) => new EditGuildResponse
				{
					GuildInfo = GuildInfo.Create(jsonData.GetValueOrDefault("guildInfo")),
				},  success, error);
		}
		

		/// <summary>
		/// Forwards with null error, cancel and progress, so ErrorHandler takes over errors. The
		/// returned enumerator is the full overload's iterator, so nothing runs until it is
		/// iterated.
		/// </summary>
		public IEnumerator EditGuild(int guildId, int characterId, string name, string comment, bool? autoApproval, bool? autoKick, bool? recommended, Action<EditGuildResponse> success)
		{
			return EditGuild(guildId, characterId, name, comment, autoApproval, autoKick, recommended, success, null, null, null);
		}
		
		
		/// <summary>
		/// Merges the item mergeCharacterItemId into baseCharacterItemId through
		/// /equipment/enchant. Two objects are built from the reply: a CharacterItemInfo from
		/// characterItemInfo and a CharacterEquipmentInfo from characterEquipmentInfo.
		/// </summary>
		public IEnumerator EnchantEquipment(int characterId, int baseCharacterItemId, int mergeCharacterItemId, Action<EnchantEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/equipment/enchant";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["baseCharacterItemId"] = baseCharacterItemId;
			args["mergeCharacterItemId"] = mergeCharacterItemId;

			string text = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; }))
				yield return x;
			if(error == null) error = ErrorHandler;
			
			if(errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse("EnchantEquipment", text, (jsonData) => new EnchantEquipmentResponse
				{
					CharacterItemInfo = CharacterItemInfo.Create(jsonData.GetValueOrDefault("characterItemInfo")),
					CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo")),
				},  success, error);
		}
		

		/// <summary>
		/// Same forwarding as the other short overloads: the last three arguments are null, so
		/// errors go to ErrorHandler.
		/// </summary>
		public IEnumerator EnchantEquipment(int characterId, int baseCharacterItemId, int mergeCharacterItemId, Action<EnchantEquipmentResponse> success)
		{
			return EnchantEquipment(characterId, baseCharacterItemId, mergeCharacterItemId, success, null, null, null);
		}
		
		
		/// <summary>
		/// Sends a client error report to /debug/errorreport. The response lambda sets no fields,
		/// so success only learns that the reply was parsed.
		/// </summary>
		public IEnumerator ErrorReport(string message, string version, int? characterId, double clientTime, string errorType, Action<ErrorReportResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/debug/errorreport";
			var args = new JsonData();
			args["message"] = message;
			// version and characterId are left out of the body when they are null. message,
			// clientTime and errorType are always written.
			if(version != null)
			{
				args["version"] = version;
			}
			if(characterId != null)
			{
				args["characterId"] = characterId.Value;
			}
			args["clientTime"] = clientTime;
			args["errorType"] = errorType;

			string text = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; }))
				yield return x;
			if(error == null) error = ErrorHandler;
			
			if(errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse("ErrorReport", text, (jsonData) => new ErrorReportResponse
				{
				},  success, error);
		}
		

		/// <summary>
		/// Forwards to the full ErrorReport with nulls for error, cancel and progress. Its own
		/// failure is therefore reported through ErrorHandler too.
		/// </summary>
		public IEnumerator ErrorReport(string message, string version, int? characterId, double clientTime, string errorType, Action<ErrorReportResponse> success)
		{
			return ErrorReport(message, version, characterId, clientTime, errorType, success, null, null, null);
		}
		
		
		/// <summary>
		/// Reports a finished hole for a session to /holes/finish. In the reply, unlockedHoleIds is
		/// serialized back to text and read into a List&lt;int?&gt;, and the list is null when the
		/// key is absent. rewardGold, rewardExperience and rewardGachaPoints are cast to int, while
		/// rewardItemIsPresent and the three teamEvent values are cast to nullable types. Medal
		/// bonuses and the character come from their own Create helpers.
		/// </summary>
		public IEnumerator FinishHole(int characterId, string sessionKey, int strokeCount, int playPoints, string playRecord, Action<FinishHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/holes/finish";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["sessionKey"] = sessionKey;
			args["strokeCount"] = strokeCount;
			args["playPoints"] = playPoints;
			// A null playRecord leaves the key out. For example, characterId 7, sessionKey "k",
			// strokeCount 4, playPoints 120 and playRecord null sends exactly those four keys.
			if(playRecord != null)
			{
				args["playRecord"] = playRecord;
			}

			string text = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; }))
				yield return x;
			if(error == null) error = ErrorHandler;
			
			if(errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse("FinishHole", text, (jsonData) => new FinishHoleResponse
				{
					UnlockedHoleIds = jsonData.ContainsKey("unlockedHoleIds") ? JsonMapper.ToObject<List<int?>>(jsonData["unlockedHoleIds"].ToJson()) : null,
					NextCharacterHoleInfo = CharacterHoleInfo.Create(jsonData.GetValueOrDefault("nextCharacterHoleInfo")),
					RewardGold = (int)jsonData.GetValueOrDefault("rewardGold"),
					RewardExperience = (int)jsonData.GetValueOrDefault("rewardExperience"),
					RewardGachaPoints = (int)jsonData.GetValueOrDefault("rewardGachaPoints"),
					RewardItem = CharacterItemInfo.Create(jsonData.GetValueOrDefault("rewardItem")),
					RewardItemIsPresent = (bool?)jsonData.GetValueOrDefault("rewardItemIsPresent"),
					MedalBonuses = MedalBonus.CreateList(jsonData.GetValueOrDefault("medalBonuses")),
					CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")),
					TeamEventPp = (int?)jsonData.GetValueOrDefault("teamEventPp"),
					TeamEventTep = (int?)jsonData.GetValueOrDefault("teamEventTep"),
					TeamEventPpCoefficient = (int?)jsonData.GetValueOrDefault("teamEventPpCoefficient"),
				},  success, error);
		}
		

		/// <summary>
		/// Forwards with the last three arguments null, so ErrorHandler handles errors.
		/// </summary>
		public IEnumerator FinishHole(int characterId, string sessionKey, int strokeCount, int playPoints, string playRecord, Action<FinishHoleResponse> success)
		{
			return FinishHole(characterId, sessionKey, strokeCount, playPoints, playRecord, success, null, null, null);
		}
		
		
		/// <summary>
		/// Reports a finished nightmare stage to /nightmare/finish. holeRecords is always sent and
		/// playRecord only when it is non-null. The reply fills CharacterInfo and UserInfo through
		/// their Create helpers, and initialReward and bestStrokeCount through nullable casts.
		/// </summary>
		public IEnumerator FinishNightmareStage(int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, string playRecord, Action<FinishNightmareStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/nightmare/finish";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["sessionKey"] = sessionKey;
			args["strokeCount"] = strokeCount;
			args["playPoint"] = playPoint;
			args["holeRecords"] = holeRecords;
			if(playRecord != null)
			{
				args["playRecord"] = playRecord;
			}

			string text = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; }))
				yield return x;
			if(error == null) error = ErrorHandler;
			
			if(errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse("FinishNightmareStage", text, (jsonData) => new FinishNightmareStageResponse
				{
					CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")),
					UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")),
					InitialReward = (bool?)jsonData.GetValueOrDefault("initialReward"),
					BestStrokeCount = (int?)jsonData.GetValueOrDefault("bestStrokeCount"),
				},  success, error);
		}
		

		/// <summary>
		/// Forwards to the full FinishNightmareStage with nulls for error, cancel and progress.
		/// </summary>
		public IEnumerator FinishNightmareStage(int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, string playRecord, Action<FinishNightmareStageResponse> success)
		{
			return FinishNightmareStage(characterId, sessionKey, strokeCount, playPoint, holeRecords, playRecord, success, null, null, null);
		}
		
		
		/// <summary>
		/// Reports a four-player realtime match to /realtime/finish. Each first/second/third/fourth
		/// set of id, stroke count, play points, score and user id describes one player. The server
		/// reply returns one string list per slot in firstRewards through fourthRewards, each null
		/// when its key is missing, plus an inSession flag cast to bool?.
		/// </summary>
		public IEnumerator FinishRealtimeBattle(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int firstId, int secondId, int thirdId, int fourthId, int firstStrokeCount, int secondStrokeCount, int thirdStrokeCount, int fourthStrokeCount, int firstPlayPoints, int secondPlayPoints, int thirdPlayPoints, int fourthPlayPoints, int firstScore, int secondScore, int thirdScore, int fourthScore, int firstUserId, int secondUserId, int thirdUserId, int fourthUserId, Action<FinishRealtimeBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/realtime/finish";
			var args = new JsonData();
			args["roomName"] = roomName;
			args["roomDisplayName"] = roomDisplayName;
			args["creatorId"] = creatorId;
			args["roomState"] = roomState;
			// realtimeBattleId is the only optional argument here. When it is null the key is left
			// out, and every other room and player value is always sent.
			if(realtimeBattleId != null)
			{
				args["realtimeBattleId"] = realtimeBattleId.Value;
			}
			args["characterId"] = characterId;
			args["firstId"] = firstId;
			args["secondId"] = secondId;
			args["thirdId"] = thirdId;
			args["fourthId"] = fourthId;
			args["firstStrokeCount"] = firstStrokeCount;
			args["secondStrokeCount"] = secondStrokeCount;
			args["thirdStrokeCount"] = thirdStrokeCount;
			args["fourthStrokeCount"] = fourthStrokeCount;
			args["firstPlayPoints"] = firstPlayPoints;
			args["secondPlayPoints"] = secondPlayPoints;
			args["thirdPlayPoints"] = thirdPlayPoints;
			args["fourthPlayPoints"] = fourthPlayPoints;
			args["firstScore"] = firstScore;
			args["secondScore"] = secondScore;
			args["thirdScore"] = thirdScore;
			args["fourthScore"] = fourthScore;
			args["firstUserId"] = firstUserId;
			args["secondUserId"] = secondUserId;
			args["thirdUserId"] = thirdUserId;
			args["fourthUserId"] = fourthUserId;

			string text = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; }))
				yield return x;
			if(error == null) error = ErrorHandler;
			
			if(errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse("FinishRealtimeBattle", text, (jsonData) => new FinishRealtimeBattleResponse
				{
					InSession = (bool?)jsonData.GetValueOrDefault("inSession"),
					FirstRewards = jsonData.ContainsKey("firstRewards") ? JsonMapper.ToObject<List<string>>(jsonData["firstRewards"].ToJson()) : null,
					SecondRewards = jsonData.ContainsKey("secondRewards") ? JsonMapper.ToObject<List<string>>(jsonData["secondRewards"].ToJson()) : null,
					ThirdRewards = jsonData.ContainsKey("thirdRewards") ? JsonMapper.ToObject<List<string>>(jsonData["thirdRewards"].ToJson()) : null,
					FourthRewards = jsonData.ContainsKey("fourthRewards") ? JsonMapper.ToObject<List<string>>(jsonData["fourthRewards"].ToJson()) : null,
				},  success, error);
		}
		

		/// <summary>
		/// Forwards all twenty-six match values unchanged and adds null error, cancel and progress
		/// arguments.
		/// </summary>
		public IEnumerator FinishRealtimeBattle(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int firstId, int secondId, int thirdId, int fourthId, int firstStrokeCount, int secondStrokeCount, int thirdStrokeCount, int fourthStrokeCount, int firstPlayPoints, int secondPlayPoints, int thirdPlayPoints, int fourthPlayPoints, int firstScore, int secondScore, int thirdScore, int fourthScore, int firstUserId, int secondUserId, int thirdUserId, int fourthUserId, Action<FinishRealtimeBattleResponse> success)
		{
			return FinishRealtimeBattle(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, firstId, secondId, thirdId, fourthId, firstStrokeCount, secondStrokeCount, thirdStrokeCount, fourthStrokeCount, firstPlayPoints, secondPlayPoints, thirdPlayPoints, fourthPlayPoints, firstScore, secondScore, thirdScore, fourthScore, firstUserId, secondUserId, thirdUserId, fourthUserId, success, null, null, null);
		}
		
		
		/// <summary>
		/// Reports a finished trial event stage to /trial_event/finish, identified by
		/// trialEventCode. The body and reply match FinishTrialStage, except that this one adds
		/// trialEventCode to the body and reads no unlockedHoleIds. Reward items come as a list
		/// through CharacterItemInfo.CreateList.
		/// </summary>
		public IEnumerator FinishTrialEventStage(int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, Action<FinishTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/trial_event/finish";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["trialEventCode"] = trialEventCode;
			args["sessionKey"] = sessionKey;
			args["result"] = result;
			args["trophyCount"] = trophyCount;
			args["playPoint"] = playPoint;
			args["clearTime"] = clearTime;
			// playRecord is the only argument that may be left out. result, trophyCount, playPoint
			// and clearTime are always sent.
			if(playRecord != null)
			{
				args["playRecord"] = playRecord;
			}

			string text = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; }))
				yield return x;
			if(error == null) error = ErrorHandler;
			
			if(errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse("FinishTrialEventStage", text, (jsonData) => new FinishTrialEventStageResponse
				{
					RewardGold = (int)jsonData.GetValueOrDefault("rewardGold"),
					RewardExperience = (int)jsonData.GetValueOrDefault("rewardExperience"),
					RewardGachaPoints = (int)jsonData.GetValueOrDefault("rewardGachaPoints"),
					RewardItems = CharacterItemInfo.CreateList(jsonData.GetValueOrDefault("rewardItems")),
					CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")),
					UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")),
				},  success, error);
		}
		

		/// <summary>
		/// Forwards with nulls for the last three arguments, so ErrorHandler handles errors.
		/// </summary>
		public IEnumerator FinishTrialEventStage(int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, Action<FinishTrialEventStageResponse> success)
		{
			return FinishTrialEventStage(characterId, trialEventCode, sessionKey, result, trophyCount, playPoint, clearTime, playRecord, success, null, null, null);
		}
		
		
		/// <summary>
		/// Reports a finished trial stage to /trial/finish. The reply is read like
		/// FinishTrialEventStage's, with one addition: unlockedHoleIds is read as a
		/// List&lt;int?&gt; that is null when the key is absent.
		/// </summary>
		public IEnumerator FinishTrialStage(int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, Action<FinishTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/trial/finish";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["sessionKey"] = sessionKey;
			args["result"] = result;
			args["trophyCount"] = trophyCount;
			args["playPoint"] = playPoint;
			args["clearTime"] = clearTime;
			if(playRecord != null)
			{
				args["playRecord"] = playRecord;
			}

			string text = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; }))
				yield return x;
			if(error == null) error = ErrorHandler;
			
			if(errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse("FinishTrialStage", text, (jsonData) => new FinishTrialStageResponse
				{
					UnlockedHoleIds = jsonData.ContainsKey("unlockedHoleIds") ? JsonMapper.ToObject<List<int?>>(jsonData["unlockedHoleIds"].ToJson()) : null,
					RewardGold = (int)jsonData.GetValueOrDefault("rewardGold"),
					RewardExperience = (int)jsonData.GetValueOrDefault("rewardExperience"),
					RewardGachaPoints = (int)jsonData.GetValueOrDefault("rewardGachaPoints"),
					RewardItems = CharacterItemInfo.CreateList(jsonData.GetValueOrDefault("rewardItems")),
					CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")),
					UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")),
				},  success, error);
		}
		

		/// <summary>
		/// Forwards to the full FinishTrialStage with null error, cancel and progress.
		/// </summary>
		public IEnumerator FinishTrialStage(int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, Action<FinishTrialStageResponse> success)
		{
			return FinishTrialStage(characterId, sessionKey, result, trophyCount, playPoint, clearTime, playRecord, success, null, null, null);
		}
		
		
		/// <summary>
		/// Runs a draw for the given gachaCode and gachaDrawTypeCode through /gacha/execute. The
		/// drawn items come back in itemList and are turned into a list by
		/// CharacterItemInfo.CreateList.
		/// </summary>
		public IEnumerator GachaExecute(int characterId, int gachaCode, int gachaDrawTypeCode, Action<GachaExecuteResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/gacha/execute";
			var args = new JsonData();
			args["characterId"] = characterId;
			args["gachaCode"] = gachaCode;
			args["gachaDrawTypeCode"] = gachaDrawTypeCode;

			string text = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; }))
				yield return x;
			if(error == null) error = ErrorHandler;
			
			if(errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse("GachaExecute", text, (jsonData) => new GachaExecuteResponse
				{
					ItemList = CharacterItemInfo.CreateList(jsonData.GetValueOrDefault("itemList")),
				},  success, error);
		}
		

		/// <summary>
		/// Forwards with null error, cancel and progress. The explicit this makes no difference to
		/// which overload is chosen.
		/// </summary>
		public IEnumerator GachaExecute(int characterId, int gachaCode, int gachaDrawTypeCode, Action<GachaExecuteResponse> success)
		{
			return this.GachaExecute(characterId, gachaCode, gachaDrawTypeCode, success, null, null, null);
		}
		
		
		/// <summary>
		/// Logs in with a device id and an sns id through /sns/gamelogin. Only loginId is read from
		/// the reply, cast to string.
		/// </summary>
		public IEnumerator GameLogin(string deviceUniqueId, string snsId, Action<GameLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/sns/gamelogin";
			var args = new JsonData();
			args["deviceUniqueId"] = deviceUniqueId;
			args["snsId"] = snsId;

			string text = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; }))
				yield return x;
			if(error == null) error = ErrorHandler;
			
			if(errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse("GameLogin", text, (jsonData) => new GameLoginResponse
				{
					LoginId = (string)jsonData.GetValueOrDefault("loginId"),
				},  success, error);
		}
		

		/// <summary>
		/// Forwards to the full GameLogin with null error, cancel and progress, so ErrorHandler
		/// handles a failed login.
		/// </summary>
		public IEnumerator GameLogin(string deviceUniqueId, string snsId, Action<GameLoginResponse> success)
		{
			return GameLogin(deviceUniqueId, snsId, success, null, null, null);
		}
		
		
		/// <summary>
		/// Fetches achievement data for a user and character through /achievement/get_achievement.
		/// The reply's userAchievementKeys is read as one string, not a list.
		/// </summary>
		public IEnumerator GetAchievement(int userId, int characterId, Action<GetAchievementResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			var path = "/achievement/get_achievement";
			var args = new JsonData();
			args["userId"] = userId;
			args["characterId"] = characterId;

			string text = null;
			string errorText = null;
			foreach(var x in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => { text = x; }, (x) => { errorText = x; }))
				yield return x;
			if(error == null) error = ErrorHandler;
			
			if(errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
			else ParseResponse("GetAchievement", text, (jsonData) => new GetAchievementResponse
				{
					UserAchievementKeys = (string)jsonData.GetValueOrDefault("userAchievementKeys"),
				},  success, error);
		}
		

		/// <summary>
		/// Forwards with the last three arguments null, so errors go to ErrorHandler.
		/// </summary>
		public IEnumerator GetAchievement(int userId, int characterId, Action<GetAchievementResponse> success)
		{
			return GetAchievement(userId, characterId, success, null, null, null);
		}
		

		/// <summary>
		/// Forwards to the five-argument GetAllItems with null error, cancel and progress. Errors
		/// therefore fall back to ErrorHandler, as with the other short overloads.
		/// </summary>
		public IEnumerator GetAllItems(int characterId, Action<GetAllItemsResponse> success)
		{
			return GetAllItems(characterId, success, null, null, null);
		}
		
	}
}
