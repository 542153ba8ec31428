/*
 * Routes each server call either to an optional per-call delegate or to the wrapped _api object,
 * so the behaviour of any single call can be replaced by setting a property while callers keep the
 * same signatures. For each call, a settable Func property holds the optional replacement. A short
 * overload fills the error, cancellation and progress parameters with null and forwards to the
 * full overload. The full overload has no yield, so it runs as soon as it is called: it reads the
 * property, then either packs the arguments into a request object for the delegate or passes them
 * unchanged to _api. In both paths a null error handler is replaced by ErrorHandler, but the
 * cancellation and progress callbacks reach only _api.
 */
using System;
using System.Collections;
using ExitGames.Client.Photon;
using IxreLix.Network;

namespace IxreLix.Network
{
	public partial class APIDummyServer : APIInterface
	{
		/// <summary>
		/// Full form of the nightmare-stage finish call. Because the body has no yield, the choice
		/// between FinishNightmareStageLogic and _api is made at call time, not when the returned
		/// enumerator is first advanced. Assigning the property after calling but before iterating
		/// therefore does not change that call.
		/// </summary>
		public IEnumerator FinishNightmareStage(int characterId,
			System.String sessionKey,
			int strokeCount,
			int playPoint,
			System.String holeRecords,
			System.String playRecord,
			System.Action<FinishNightmareStageResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// The request carries only the six stage values plus Success and Error, so
			// throwIfCancelRequested and reportProgress have no field here. The delegate's
			// enumerator is returned as is and is not iterated by this method. A null returned by
			// the delegate reaches the caller as null.
			if (FinishNightmareStageLogic != null)
				return FinishNightmareStageLogic(new FinishNightmareStageRequest {
					CharacterId = characterId,
					SessionKey = sessionKey,
					StrokeCount = strokeCount,
					PlayPoint = playPoint,
					HoleRecords = holeRecords,
					PlayRecord = playRecord,
					Success = success,
					Error = error ?? ErrorHandler });

			// Without a delegate, all ten arguments go to _api in their declared order. Example:
			// with error = null, _api receives ErrorHandler in that slot, while
			// throwIfCancelRequested and reportProgress pass through unchanged, null included.
			return _api.FinishNightmareStage(characterId,sessionKey,strokeCount,playPoint,holeRecords,playRecord,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for FinishRealtimeBattle, read on every call. Assigning null sends
		/// later calls back to _api, while enumerators already returned keep whatever source
		/// produced them.
		/// </summary>
		public Func<FinishRealtimeBattleRequest, IEnumerator> FinishRealtimeBattleLogic { get; set; }

		/// <summary>
		/// Short form for callers with no error handler, cancellation check or progress sink. It
		/// delegates to the full overload with those three set to null, so the error slot ends up
		/// holding ErrorHandler.
		/// </summary>
		public IEnumerator FinishRealtimeBattle(System.String roomName,
			System.String roomDisplayName,
			int creatorId,
			int roomState,
			int? realtimeBattleId,
			int characterId,
			int firstId,
			int secondId,
			int thirdId,
			int fourthId,
			int firstStrokeCount,
			int secondStrokeCount,
			int thirdStrokeCount,
			int fourthStrokeCount,
			int firstPlayPoints,
			int secondPlayPoints,
			int thirdPlayPoints,
			int fourthPlayPoints,
			int firstScore,
			int secondScore,
			int thirdScore,
			int fourthScore,
			int firstUserId,
			int secondUserId,
			int thirdUserId,
			int fourthUserId,
			System.Action<FinishRealtimeBattleResponse> success)
		{
			// The argument order must match the full overload exactly. The per-player values are
			// all positional ints, so swapping secondScore and thirdScore, for example, would
			// still compile and would move one player's score to another.
			return FinishRealtimeBattle(roomName,roomDisplayName,creatorId,roomState,realtimeBattleId,characterId,firstId,secondId,thirdId,fourthId,firstStrokeCount,secondStrokeCount,thirdStrokeCount,fourthStrokeCount,firstPlayPoints,secondPlayPoints,thirdPlayPoints,fourthPlayPoints,firstScore,secondScore,thirdScore,fourthScore,firstUserId,secondUserId,thirdUserId,fourthUserId,success,null,null,null);
		}

		/// <summary>
		/// Takes four parallel groups of per-player values, one slot each from first to fourth: id,
		/// stroke count, play points, score and user id. It also takes the room fields, creatorId,
		/// characterId and a nullable realtimeBattleId.
		/// </summary>
		public IEnumerator FinishRealtimeBattle(System.String roomName,
			System.String roomDisplayName,
			int creatorId,
			int roomState,
			int? realtimeBattleId,
			int characterId,
			int firstId,
			int secondId,
			int thirdId,
			int fourthId,
			int firstStrokeCount,
			int secondStrokeCount,
			int thirdStrokeCount,
			int fourthStrokeCount,
			int firstPlayPoints,
			int secondPlayPoints,
			int thirdPlayPoints,
			int fourthPlayPoints,
			int firstScore,
			int secondScore,
			int thirdScore,
			int fourthScore,
			int firstUserId,
			int secondUserId,
			int thirdUserId,
			int fourthUserId,
			System.Action<FinishRealtimeBattleResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// Each positional argument is copied into the request property of the same name, so
			// the delegate reads slot data by name rather than by position. RealtimeBattleId stays
			// nullable, so the delegate sees a missing id as null rather than zero.
			if (FinishRealtimeBattleLogic != null)
				return FinishRealtimeBattleLogic(new FinishRealtimeBattleRequest {
					RoomName = roomName,
					RoomDisplayName = roomDisplayName,
					CreatorId = creatorId,
					RoomState = roomState,
					RealtimeBattleId = realtimeBattleId,
					CharacterId = characterId,
					FirstId = firstId,
					SecondId = secondId,
					ThirdId = thirdId,
					FourthId = fourthId,
					FirstStrokeCount = firstStrokeCount,
					SecondStrokeCount = secondStrokeCount,
					ThirdStrokeCount = thirdStrokeCount,
					FourthStrokeCount = fourthStrokeCount,
					FirstPlayPoints = firstPlayPoints,
					SecondPlayPoints = secondPlayPoints,
					ThirdPlayPoints = thirdPlayPoints,
					FourthPlayPoints = fourthPlayPoints,
					FirstScore = firstScore,
					SecondScore = secondScore,
					ThirdScore = thirdScore,
					FourthScore = fourthScore,
					FirstUserId = firstUserId,
					SecondUserId = secondUserId,
					ThirdUserId = thirdUserId,
					FourthUserId = fourthUserId,
					Success = success,
					Error = error ?? ErrorHandler });

			// Forwarding keeps the positional order of the signature, and a null realtimeBattleId
			// reaches _api as null. Example: when called through the short form, the final four
			// arguments arrive as success, ErrorHandler, null, null.
			return _api.FinishRealtimeBattle(roomName,roomDisplayName,creatorId,roomState,realtimeBattleId,characterId,firstId,secondId,thirdId,fourthId,firstStrokeCount,secondStrokeCount,thirdStrokeCount,fourthStrokeCount,firstPlayPoints,secondPlayPoints,thirdPlayPoints,fourthPlayPoints,firstScore,secondScore,thirdScore,fourthScore,firstUserId,secondUserId,thirdUserId,fourthUserId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the trial-event finish call. While it is null, every call goes
		/// to _api.
		/// </summary>
		public Func<FinishTrialEventStageRequest, IEnumerator> FinishTrialEventStageLogic { get; set; }

		/// <summary>
		/// Short form: trialEventCode selects the event, and result is a bool that is forwarded
		/// without interpretation. The error, cancellation and progress parameters become null.
		/// </summary>
		public IEnumerator FinishTrialEventStage(int characterId,
			int trialEventCode,
			System.String sessionKey,
			Boolean result,
			int trophyCount,
			int playPoint,
			int clearTime,
			System.String playRecord,
			System.Action<FinishTrialEventStageResponse> success)
		{
			return FinishTrialEventStage(characterId,trialEventCode,sessionKey,result,trophyCount,playPoint,clearTime,playRecord,success,null,null,null);
		}

		public IEnumerator FinishTrialEventStage(int characterId,
			int trialEventCode,
			System.String sessionKey,
			Boolean result,
			int trophyCount,
			int playPoint,
			int clearTime,
			System.String playRecord,
			System.Action<FinishTrialEventStageResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// This request matches the plain trial-stage request below plus TrialEventCode. The
			// delegate receives Error already defaulted, so it can invoke Error without its own
			// null check only if ErrorHandler itself is non-null.
			if (FinishTrialEventStageLogic != null)
				return FinishTrialEventStageLogic(new FinishTrialEventStageRequest {
					CharacterId = characterId,
					TrialEventCode = trialEventCode,
					SessionKey = sessionKey,
					Result = result,
					TrophyCount = trophyCount,
					PlayPoint = playPoint,
					ClearTime = clearTime,
					PlayRecord = playRecord,
					Success = success,
					Error = error ?? ErrorHandler });

			// Twelve arguments go to _api in declared order. Neither trophyCount, playPoint nor
			// clearTime is range-checked here, so zero or negative values arrive unchanged.
			return _api.FinishTrialEventStage(characterId,trialEventCode,sessionKey,result,trophyCount,playPoint,clearTime,playRecord,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the plain trial-stage finish call, checked afresh on each
		/// invocation of the full overload.
		/// </summary>
		public Func<FinishTrialStageRequest, IEnumerator> FinishTrialStageLogic { get; set; }

		public IEnumerator FinishTrialStage(int characterId,
			System.String sessionKey,
			Boolean result,
			int trophyCount,
			int playPoint,
			int clearTime,
			System.String playRecord,
			System.Action<FinishTrialStageResponse> success)
		{
			// Same shape as the trial-event short form without the event code. Null is passed for
			// the last three parameters.
			return FinishTrialStage(characterId,sessionKey,result,trophyCount,playPoint,clearTime,playRecord,success,null,null,null);
		}

		public IEnumerator FinishTrialStage(int characterId,
			System.String sessionKey,
			Boolean result,
			int trophyCount,
			int playPoint,
			int clearTime,
			System.String playRecord,
			System.Action<FinishTrialStageResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// The fields map one to one onto the parameters. Any of the callers' values reach the
			// delegate unchanged, including a null sessionKey or playRecord.
			if (FinishTrialStageLogic != null)
				return FinishTrialStageLogic(new FinishTrialStageRequest {
					CharacterId = characterId,
					SessionKey = sessionKey,
					Result = result,
					TrophyCount = trophyCount,
					PlayPoint = playPoint,
					ClearTime = clearTime,
					PlayRecord = playRecord,
					Success = success,
					Error = error ?? ErrorHandler });

			// Example: FinishTrialStage(7, key, true, 3, 120, 95, rec, cb) with no delegate set
			// ends here as _api.FinishTrialStage(7, key, true, 3, 120, 95, rec, cb, ErrorHandler,
			// null, null).
			return _api.FinishTrialStage(characterId,sessionKey,result,trophyCount,playPoint,clearTime,playRecord,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the gacha call. Because it is a public settable property, any
		/// holder of this object can swap it between calls.
		/// </summary>
		public Func<GachaExecuteRequest, IEnumerator> GachaExecuteLogic { get; set; }

		public IEnumerator GachaExecute(int characterId,
			int gachaCode,
			int gachaDrawTypeCode,
			System.Action<GachaExecuteResponse> success)
		{
			// Forwards characterId, gachaCode and gachaDrawTypeCode in that order. The two codes
			// are both ints, so their order is not type-checked.
			return GachaExecute(characterId,gachaCode,gachaDrawTypeCode,success,null,null,null);
		}

		public IEnumerator GachaExecute(int characterId,
			int gachaCode,
			int gachaDrawTypeCode,
			System.Action<GachaExecuteResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// The delegate receives both codes as given. No lookup or validation of either code
			// happens in this method.
			if (GachaExecuteLogic != null)
				return GachaExecuteLogic(new GachaExecuteRequest {
					CharacterId = characterId,
					GachaCode = gachaCode,
					GachaDrawTypeCode = gachaDrawTypeCode,
					Success = success,
					Error = error ?? ErrorHandler });

			// The _api path receives the cancellation and progress callbacks, which the delegate
			// path above has no way to see.
			return _api.GachaExecute(characterId,gachaCode,gachaDrawTypeCode,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the login call, whose request is keyed by deviceUniqueId and
		/// snsId instead of a character id.
		/// </summary>
		public Func<GameLoginRequest, IEnumerator> GameLoginLogic { get; set; }

		public IEnumerator GameLogin(System.String deviceUniqueId,
			System.String snsId,
			System.Action<GameLoginResponse> success)
		{
			// A null snsId or deviceUniqueId is not rejected here; it flows on through the full
			// overload unchanged.
			return GameLogin(deviceUniqueId,snsId,success,null,null,null);
		}

		public IEnumerator GameLogin(System.String deviceUniqueId,
			System.String snsId,
			System.Action<GameLoginResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// The login request holds the two ids plus callbacks. The success callback is passed
			// through even if null, leaving null handling to the delegate.
			if (GameLoginLogic != null)
				return GameLoginLogic(new GameLoginRequest {
					DeviceUniqueId = deviceUniqueId,
					SnsId = snsId,
					Success = success,
					Error = error ?? ErrorHandler });

			// The same arguments go to _api, with ErrorHandler substituted only when error is
			// null.
			return _api.GameLogin(deviceUniqueId,snsId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the achievement lookup. The request needs both userId and
		/// characterId.
		/// </summary>
		public Func<GetAchievementRequest, IEnumerator> GetAchievementLogic { get; set; }

		public IEnumerator GetAchievement(int userId,
			int characterId,
			System.Action<GetAchievementResponse> success)
		{
			// userId comes before characterId. Both are ints, so reversing them at a call site
			// compiles without warning.
			return GetAchievement(userId,characterId,success,null,null,null);
		}

		public IEnumerator GetAchievement(int userId,
			int characterId,
			System.Action<GetAchievementResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// The delegate gets both ids by name, which removes the positional ambiguity of the
			// method signature.
			if (GetAchievementLogic != null)
				return GetAchievementLogic(new GetAchievementRequest {
					UserId = userId,
					CharacterId = characterId,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetAchievement(userId,characterId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the item-list call, keyed only by characterId.
		/// </summary>
		public Func<GetAllItemsRequest, IEnumerator> GetAllItemsLogic { get; set; }

		public IEnumerator GetAllItems(int characterId,
			System.Action<GetAllItemsResponse> success)
		{
			return GetAllItems(characterId,success,null,null,null);
		}

		public IEnumerator GetAllItems(int characterId,
			System.Action<GetAllItemsResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// With one key, the request carries CharacterId, Success and Error; nothing about
			// cancellation or progress.
			if (GetAllItemsLogic != null)
				return GetAllItemsLogic(new GetAllItemsRequest {
					CharacterId = characterId,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetAllItems(characterId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the character-info call.
		/// </summary>
		public Func<GetCharacterInfoRequest, IEnumerator> GetCharacterInfoLogic { get; set; }

		public IEnumerator GetCharacterInfo(int characterId,
			System.Action<GetCharacterInfoResponse> success)
		{
			return GetCharacterInfo(characterId,success,null,null,null);
		}

		public IEnumerator GetCharacterInfo(int characterId,
			System.Action<GetCharacterInfoResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// Error is resolved here rather than later, so a delegate assigned to ErrorHandler
			// after this call still receives the handler captured at this moment.
			if (GetCharacterInfoLogic != null)
				return GetCharacterInfoLogic(new GetCharacterInfoRequest {
					CharacterId = characterId,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetCharacterInfo(characterId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the character trial-progress call.
		/// </summary>
		public Func<GetCharacterTrialProgressRequest, IEnumerator> GetCharacterTrialProgressLogic { get; set; }

		public IEnumerator GetCharacterTrialProgress(int characterId,
			System.Action<GetCharacterTrialProgressResponse> success)
		{
			return GetCharacterTrialProgress(characterId,success,null,null,null);
		}

		public IEnumerator GetCharacterTrialProgress(int characterId,
			System.Action<GetCharacterTrialProgressResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// The request object is created new on every call, so a delegate may keep or modify it
			// without affecting other calls.
			if (GetCharacterTrialProgressLogic != null)
				return GetCharacterTrialProgressLogic(new GetCharacterTrialProgressRequest {
					CharacterId = characterId,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetCharacterTrialProgress(characterId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the serial-code call, keyed by characterId and
		/// distributionCode.
		/// </summary>
		public Func<GetDistributionSerialCodeRequest, IEnumerator> GetDistributionSerialCodeLogic { get; set; }

		public IEnumerator GetDistributionSerialCode(int characterId,
			int distributionCode,
			System.Action<GetDistributionSerialCodeResponse> success)
		{
			return GetDistributionSerialCode(characterId,distributionCode,success,null,null,null);
		}

		public IEnumerator GetDistributionSerialCode(int characterId,
			int distributionCode,
			System.Action<GetDistributionSerialCodeResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// Both ints reach the delegate by name. distributionCode is not checked against any
			// list here.
			if (GetDistributionSerialCodeLogic != null)
				return GetDistributionSerialCodeLogic(new GetDistributionSerialCodeRequest {
					CharacterId = characterId,
					DistributionCode = distributionCode,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetDistributionSerialCode(characterId,distributionCode,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the event-log call.
		/// </summary>
		public Func<GetEventLogsRequest, IEnumerator> GetEventLogsLogic { get; set; }

		public IEnumerator GetEventLogs(int characterId,
			System.Action<GetEventLogsResponse> success)
		{
			return GetEventLogs(characterId,success,null,null,null);
		}

		public IEnumerator GetEventLogs(int characterId,
			System.Action<GetEventLogsResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// As with the other single-key calls, the delegate receives only CharacterId and the
			// two callbacks.
			if (GetEventLogsLogic != null)
				return GetEventLogsLogic(new GetEventLogsRequest {
					CharacterId = characterId,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetEventLogs(characterId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the guild-info call, the first of several calls keyed by
		/// guildId instead of characterId.
		/// </summary>
		public Func<GetGuildInfoRequest, IEnumerator> GetGuildInfoLogic { get; set; }

		public IEnumerator GetGuildInfo(int guildId,
			System.Action<GetGuildInfoResponse> success)
		{
			return GetGuildInfo(guildId,success,null,null,null);
		}

		public IEnumerator GetGuildInfo(int guildId,
			System.Action<GetGuildInfoResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// GuildId is copied as given. A zero or negative id is not filtered here.
			if (GetGuildInfoLogic != null)
				return GetGuildInfoLogic(new GetGuildInfoRequest {
					GuildId = guildId,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetGuildInfo(guildId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for a call that takes no call-specific arguments.
		/// </summary>
		public Func<GetMagicboxConfigRequest, IEnumerator> GetMagicboxConfigLogic { get; set; }

		public IEnumerator GetMagicboxConfig(System.Action<GetMagicboxConfigResponse> success)
		{
			// The only caller input is the success callback. The short form adds null for error,
			// cancellation and progress.
			return GetMagicboxConfig(success,null,null,null);
		}

		public IEnumerator GetMagicboxConfig(System.Action<GetMagicboxConfigResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// With no call-specific arguments, the delegate's request contains only Success and
			// the defaulted Error.
			if (GetMagicboxConfigLogic != null)
				return GetMagicboxConfigLogic(new GetMagicboxConfigRequest {
					Success = success,
					Error = error ?? ErrorHandler });

			// The _api path still receives the cancellation and progress callbacks even though the
			// call has no other arguments.
			return _api.GetMagicboxConfig(success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the guild members' trial-event progress call, keyed by guildId
		/// and trialEventCode.
		/// </summary>
		public Func<GetMembersTrialEventProgressRequest, IEnumerator> GetMembersTrialEventProgressLogic { get; set; }

		public IEnumerator GetMembersTrialEventProgress(int guildId,
			int trialEventCode,
			System.Action<GetMembersTrialEventProgressResponse> success)
		{
			return GetMembersTrialEventProgress(guildId,trialEventCode,success,null,null,null);
		}

		public IEnumerator GetMembersTrialEventProgress(int guildId,
			int trialEventCode,
			System.Action<GetMembersTrialEventProgressResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// The request pairs the guild with one event code, so one call covers one event.
			if (GetMembersTrialEventProgressLogic != null)
				return GetMembersTrialEventProgressLogic(new GetMembersTrialEventProgressRequest {
					GuildId = guildId,
					TrialEventCode = trialEventCode,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetMembersTrialEventProgress(guildId,trialEventCode,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the members' trial-event stage-log call, with the same two keys
		/// as the progress call above.
		/// </summary>
		public Func<GetMembersTrialEventStageLogsRequest, IEnumerator> GetMembersTrialEventStageLogsLogic { get; set; }

		public IEnumerator GetMembersTrialEventStageLogs(int guildId,
			int trialEventCode,
			System.Action<GetMembersTrialEventStageLogsResponse> success)
		{
			return GetMembersTrialEventStageLogs(guildId,trialEventCode,success,null,null,null);
		}

		public IEnumerator GetMembersTrialEventStageLogs(int guildId,
			int trialEventCode,
			System.Action<GetMembersTrialEventStageLogsResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// The request type differs from the progress request even though the fields are
			// identical. A delegate assigned to one property cannot be assigned to the other.
			if (GetMembersTrialEventStageLogsLogic != null)
				return GetMembersTrialEventStageLogsLogic(new GetMembersTrialEventStageLogsRequest {
					GuildId = guildId,
					TrialEventCode = trialEventCode,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetMembersTrialEventStageLogs(guildId,trialEventCode,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the members' trial progress call, keyed by guildId alone.
		/// </summary>
		public Func<GetMembersTrialProgressRequest, IEnumerator> GetMembersTrialProgressLogic { get; set; }

		public IEnumerator GetMembersTrialProgress(int guildId,
			System.Action<GetMembersTrialProgressResponse> success)
		{
			return GetMembersTrialProgress(guildId,success,null,null,null);
		}

		public IEnumerator GetMembersTrialProgress(int guildId,
			System.Action<GetMembersTrialProgressResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			if (GetMembersTrialProgressLogic != null)
				return GetMembersTrialProgressLogic(new GetMembersTrialProgressRequest {
					GuildId = guildId,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetMembersTrialProgress(guildId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the members' stage-log call, keyed by guildId and
		/// trialStageNumber.
		/// </summary>
		public Func<GetMembersTrialStageLogsRequest, IEnumerator> GetMembersTrialStageLogsLogic { get; set; }

		public IEnumerator GetMembersTrialStageLogs(int guildId,
			int trialStageNumber,
			System.Action<GetMembersTrialStageLogsResponse> success)
		{
			return GetMembersTrialStageLogs(guildId,trialStageNumber,success,null,null,null);
		}

		public IEnumerator GetMembersTrialStageLogs(int guildId,
			int trialStageNumber,
			System.Action<GetMembersTrialStageLogsResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// TrialStageNumber is forwarded as given. Nothing here ties it to a trial event code,
			// unlike the event variants above.
			if (GetMembersTrialStageLogsLogic != null)
				return GetMembersTrialStageLogsLogic(new GetMembersTrialStageLogsRequest {
					GuildId = guildId,
					TrialStageNumber = trialStageNumber,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetMembersTrialStageLogs(guildId,trialStageNumber,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the nightmare reward-log call.
		/// </summary>
		public Func<GetNightmareRewardLogsRequest, IEnumerator> GetNightmareRewardLogsLogic { get; set; }

		public IEnumerator GetNightmareRewardLogs(int characterId,
			System.Action<GetNightmareRewardLogsResponse> success)
		{
			return GetNightmareRewardLogs(characterId,success,null,null,null);
		}

		public IEnumerator GetNightmareRewardLogs(int characterId,
			System.Action<GetNightmareRewardLogsResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			if (GetNightmareRewardLogsLogic != null)
				return GetNightmareRewardLogsLogic(new GetNightmareRewardLogsRequest {
					CharacterId = characterId,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetNightmareRewardLogs(characterId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the nightmare stage-record call, keyed by characterId and
		/// nightmareStageCode.
		/// </summary>
		public Func<GetNightmareStageRecordRequest, IEnumerator> GetNightmareStageRecordLogic { get; set; }

		public IEnumerator GetNightmareStageRecord(int characterId,
			int nightmareStageCode,
			System.Action<GetNightmareStageRecordResponse> success)
		{
			return GetNightmareStageRecord(characterId,nightmareStageCode,success,null,null,null);
		}

		public IEnumerator GetNightmareStageRecord(int characterId,
			int nightmareStageCode,
			System.Action<GetNightmareStageRecordResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// The stage code reaches the delegate by name, alongside the character and the two
			// callbacks.
			if (GetNightmareStageRecordLogic != null)
				return GetNightmareStageRecordLogic(new GetNightmareStageRecordRequest {
					CharacterId = characterId,
					NightmareStageCode = nightmareStageCode,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetNightmareStageRecord(characterId,nightmareStageCode,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the replay fetch, keyed by characterId and replayBattleId.
		/// </summary>
		public Func<GetReplayBattleRequest, IEnumerator> GetReplayBattleLogic { get; set; }

		public IEnumerator GetReplayBattle(int characterId,
			int replayBattleId,
			System.Action<GetReplayBattleResponse> success)
		{
			return GetReplayBattle(characterId,replayBattleId,success,null,null,null);
		}

		public IEnumerator GetReplayBattle(int characterId,
			int replayBattleId,
			System.Action<GetReplayBattleResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// replayBattleId is a plain int here, unlike the nullable battle id in
			// FinishRealtimeBattle, so a value is always present.
			if (GetReplayBattleLogic != null)
				return GetReplayBattleLogic(new GetReplayBattleRequest {
					CharacterId = characterId,
					ReplayBattleId = replayBattleId,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetReplayBattle(characterId,replayBattleId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the replay rank-log call.
		/// </summary>
		public Func<GetReplayBattleRankLogRequest, IEnumerator> GetReplayBattleRankLogLogic { get; set; }

		public IEnumerator GetReplayBattleRankLog(int characterId,
			System.Action<GetReplayBattleRankLogResponse> success)
		{
			return GetReplayBattleRankLog(characterId,success,null,null,null);
		}

		public IEnumerator GetReplayBattleRankLog(int characterId,
			System.Action<GetReplayBattleRankLogResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			if (GetReplayBattleRankLogLogic != null)
				return GetReplayBattleRankLogLogic(new GetReplayBattleRankLogRequest {
					CharacterId = characterId,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetReplayBattleRankLog(characterId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the score lookup, which takes userId and characterId like the
		/// achievement call.
		/// </summary>
		public Func<GetScoreRequest, IEnumerator> GetScoreLogic { get; set; }

		public IEnumerator GetScore(int userId,
			int characterId,
			System.Action<GetScoreResponse> success)
		{
			return GetScore(userId,characterId,success,null,null,null);
		}

		public IEnumerator GetScore(int userId,
			int characterId,
			System.Action<GetScoreResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// The two ids are copied by name, so the delegate does not depend on their positional
			// order.
			if (GetScoreLogic != null)
				return GetScoreLogic(new GetScoreRequest {
					UserId = userId,
					CharacterId = characterId,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetScore(userId,characterId,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the team-event info call, keyed by characterId and
		/// teamEventCode.
		/// </summary>
		public Func<GetTeamEventInfoRequest, IEnumerator> GetTeamEventInfoLogic { get; set; }

		public IEnumerator GetTeamEventInfo(int characterId,
			int teamEventCode,
			System.Action<GetTeamEventInfoResponse> success)
		{
			return GetTeamEventInfo(characterId,teamEventCode,success,null,null,null);
		}

		public IEnumerator GetTeamEventInfo(int characterId,
			int teamEventCode,
			System.Action<GetTeamEventInfoResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			if (GetTeamEventInfoLogic != null)
				return GetTeamEventInfoLogic(new GetTeamEventInfoRequest {
					CharacterId = characterId,
					TeamEventCode = teamEventCode,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetTeamEventInfo(characterId,teamEventCode,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the team-event progress call, with the same keys as the info
		/// call.
		/// </summary>
		public Func<GetTeamEventProgressRequest, IEnumerator> GetTeamEventProgressLogic { get; set; }

		public IEnumerator GetTeamEventProgress(int characterId,
			int teamEventCode,
			System.Action<GetTeamEventProgressResponse> success)
		{
			return GetTeamEventProgress(characterId,teamEventCode,success,null,null,null);
		}

		public IEnumerator GetTeamEventProgress(int characterId,
			int teamEventCode,
			System.Action<GetTeamEventProgressResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// The info and progress requests share field names but are separate types, each served
			// by its own property.
			if (GetTeamEventProgressLogic != null)
				return GetTeamEventProgressLogic(new GetTeamEventProgressRequest {
					CharacterId = characterId,
					TeamEventCode = teamEventCode,
					Success = success,
					Error = error ?? ErrorHandler });

			return _api.GetTeamEventProgress(characterId,teamEventCode,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Optional replacement for the token call, keyed by a single string identifier.
		/// </summary>
		public Func<GetTokenRequest, IEnumerator> GetTokenLogic { get; set; }

		public IEnumerator GetToken(System.String identifier,
			System.Action<GetTokenResponse> success)
		{
			// Example: GetToken(id, cb) becomes GetToken(id, cb, null, null, null). With no
			// delegate, that ends as _api.GetToken(id, cb, ErrorHandler, null, null).
			return GetToken(identifier,success,null,null,null);
		}

		public IEnumerator GetToken(System.String identifier,
			System.Action<GetTokenResponse> success,
			RpcErrorHandler error,
			System.Action throwIfCancelRequested,
			System.Action<float> reportProgress)
		{
			// A null or empty identifier is copied into the request unchanged. Any check on it is
			// left to the delegate.
			if (GetTokenLogic != null)
				return GetTokenLogic(new GetTokenRequest {
					Identifier = identifier,
					Success = success,
					Error = error ?? ErrorHandler });

			// The _api path receives the identifier exactly as the caller gave it.
			return _api.GetToken(identifier,success,error ?? ErrorHandler,throwIfCancelRequested,reportProgress);
		}

		/// <summary>
		/// Settable replacement for the tournament-score call. Like every auto-property here, it
		/// holds null until assigned.
		/// </summary>
		public Func<GetTournamentScoreRequest, IEnumerator> GetTournamentScoreLogic { get; set; }}
}
