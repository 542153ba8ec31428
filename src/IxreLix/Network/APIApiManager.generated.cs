/*
 * Wraps callback-style calls on an APIInterface in Task objects from Solleren.IteratorTasks, with
 * one extension method per server request. Each progress-taking overload creates a fresh
 * cancellation source, a closure that checks it, and an optional progress delegate. It then
 * returns a Task whose body passes the request fields to the matching api method, followed by the
 * Task's success callback, ThrowOnError, the cancellation check and the progress delegate. The
 * shorter overloads pass null for progress and delegate to the longer form. Calls share no state,
 * because each returned Task owns its own cancellation source.
 */
using System;


namespace IxreLix.Network {
using Solleren.IteratorTasks;
public static partial class APIApiExtensions {
	/// <summary>
	/// Only the progress-taking form of Monitorid is declared here. Callers with no progress sink
	/// pass null, which leaves report null below.
	/// </summary>
	public static Task<IxreLix.Network.MonitoridResponse> MonitoridAsync(this APIInterface api, int userId, IProgress<float> progress) {
		// A new source is made per call, so cancelling one returned Task leaves every other
		// request alone. The same source is attached to the Task through its Cancellation
		// property.
		var cts = new CancellationTokenSource();
		// The closure captures the variable cts and reads its Token each time it runs, so a
		// cancellation requested before any invocation makes that invocation throw. The api method
		// decides when, or whether, to invoke it.
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		// This stays null when no progress sink is given, and that null is passed straight to the
		// api method.
		Action<float> report = null;
		if (progress != null) {
			// The method-group conversion builds a delegate bound to this progress instance, so
			// each value the api reports reaches that instance's Report method.
			report = progress.Report;
		}

		// The Task constructor supplies success, and the lambda returns whatever the api method
		// returns. The forwarded arguments must match the api signature in order: request fields
		// first, then success, ThrowOnError, the cancellation check and the progress delegate.
		return new Task<IxreLix.Network.MonitoridResponse>(success => {
			// userId is forwarded unchanged, with no range check here, so zero or negative values
			// reach the api as given.
			return api.Monitorid(
				userId,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// This overload is identical to calling the next method with null progress, so the resulting
	/// Task gets no progress delegate.
	/// </summary>
	public static Task<IxreLix.Network.RankingTopResponse> RankingTopAsync(this APIInterface api, int characterId) {
		return RankingTopAsync(api, characterId, null);
	}
	/// <summary>
	/// The wrapper has the same shape as MonitoridAsync, but it is keyed by characterId instead of
	/// userId.
	/// </summary>
	public static Task<IxreLix.Network.RankingTopResponse> RankingTopAsync(this APIInterface api, int characterId, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		// Cancellation set on the returned Task only takes effect when RankingTop invokes the
		// check closure.
		return new Task<IxreLix.Network.RankingTopResponse>(success => {
			return api.RankingTop(
				characterId,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// receiveTypeCode is an int forwarded unchanged after characterId. This layer gives it no
	/// meaning and does not validate it.
	/// </summary>
	public static Task<IxreLix.Network.ReceiveAllPresentItemResponse> ReceiveAllPresentItemAsync(this APIInterface api, int characterId, int receiveTypeCode) {
		return ReceiveAllPresentItemAsync(api, characterId, receiveTypeCode, null);
	}
	public static Task<IxreLix.Network.ReceiveAllPresentItemResponse> ReceiveAllPresentItemAsync(this APIInterface api, int characterId, int receiveTypeCode, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		// characterId must come before receiveTypeCode here. Both are int, so swapping them would
		// still compile.
		return new Task<IxreLix.Network.ReceiveAllPresentItemResponse>(success => {
			return api.ReceiveAllPresentItem(
				characterId,
				receiveTypeCode,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// presentIds is handed on as a reference, so the api receives the caller's own List object. A
	/// null or empty list is not rejected at this layer.
	/// </summary>
	public static Task<IxreLix.Network.ReceivePresentItemResponse> ReceivePresentItemAsync(this APIInterface api, int characterId, System.Collections.Generic.List<int> presentIds) {
		return ReceivePresentItemAsync(api, characterId, presentIds, null);
	}
	/// <summary>
	/// The list is captured by the Task lambda, so it is read when the lambda runs, not when this
	/// method returns.
	/// </summary>
	public static Task<IxreLix.Network.ReceivePresentItemResponse> ReceivePresentItemAsync(this APIInterface api, int characterId, System.Collections.Generic.List<int> presentIds, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.ReceivePresentItemResponse>(success => {
			return api.ReceivePresentItem(
				characterId,
				presentIds,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// This overload forwards characterId with null progress to the method below.
	/// </summary>
	public static Task<IxreLix.Network.RecommendedGuildsResponse> RecommendedGuildsAsync(this APIInterface api, int characterId) {
		return RecommendedGuildsAsync(api, characterId, null);
	}
	public static Task<IxreLix.Network.RecommendedGuildsResponse> RecommendedGuildsAsync(this APIInterface api, int characterId, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.RecommendedGuildsResponse>(success => {
			// Only characterId precedes the four control arguments in this call.
			return api.RecommendedGuilds(
				characterId,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// guildRequestId is nullable and forwarded as int?, so a missing id reaches the api as null
	/// rather than as 0.
	/// </summary>
	public static Task<IxreLix.Network.RejectGuildRequestResponse> RejectGuildRequestAsync(this APIInterface api, int characterId, int? guildRequestId) {
		return RejectGuildRequestAsync(api, characterId, guildRequestId, null);
	}
	public static Task<IxreLix.Network.RejectGuildRequestResponse> RejectGuildRequestAsync(this APIInterface api, int characterId, int? guildRequestId, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.RejectGuildRequestResponse>(success => {
			// characterId, then guildRequestId, follow the declaration order of the overload.
			return api.RejectGuildRequest(
				characterId,
				guildRequestId,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// masterItemCode precedes amount in both the signature and the forwarded call. Both are int,
	/// so swapping them would compile silently.
	/// </summary>
	public static Task<IxreLix.Network.RemoveCharacterItemResponse> RemoveCharacterItemAsync(this APIInterface api, int characterId, int masterItemCode, int amount) {
		return RemoveCharacterItemAsync(api, characterId, masterItemCode, amount, null);
	}
	public static Task<IxreLix.Network.RemoveCharacterItemResponse> RemoveCharacterItemAsync(this APIInterface api, int characterId, int masterItemCode, int amount, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.RemoveCharacterItemResponse>(success => {
			// amount is passed as given, so a zero or negative count is not filtered here.
			return api.RemoveCharacterItem(
				characterId,
				masterItemCode,
				amount,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// This overload is equivalent to calling the next method with null progress.
	/// </summary>
	public static Task<IxreLix.Network.ResetCharacterResponse> ResetCharacterAsync(this APIInterface api, int characterId) {
		return ResetCharacterAsync(api, characterId, null);
	}
	public static Task<IxreLix.Network.ResetCharacterResponse> ResetCharacterAsync(this APIInterface api, int characterId, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.ResetCharacterResponse>(success => {
			return api.ResetCharacter(
				characterId,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// ResetUser takes no request fields, so the only argument left to supply is progress, set to
	/// null.
	/// </summary>
	public static Task<IxreLix.Network.ResetUserResponse> ResetUserAsync(this APIInterface api) {
		return ResetUserAsync(api, null);
	}
	public static Task<IxreLix.Network.ResetUserResponse> ResetUserAsync(this APIInterface api, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.ResetUserResponse>(success => {
			// With no request fields, the api receives only the four control arguments.
			return api.ResetUser(
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// The three strings go in the order code, token, identifier. Because all are string, a mix-up
	/// compiles without error, and nothing here checks for null or empty values.
	/// </summary>
	public static Task<IxreLix.Network.RestoreAccountResponse> RestoreAccountAsync(this APIInterface api, string code, string token, string identifier) {
		return RestoreAccountAsync(api, code, token, identifier, null);
	}
	public static Task<IxreLix.Network.RestoreAccountResponse> RestoreAccountAsync(this APIInterface api, string code, string token, string identifier, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.RestoreAccountResponse>(success => {
			// The order code, token, identifier is repeated exactly as in the signature.
			return api.RestoreAccount(
				code,
				token,
				identifier,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// This overload forwards characterId with null progress.
	/// </summary>
	public static Task<IxreLix.Network.RetireAllUnfinishedReplayBattleResponse> RetireAllUnfinishedReplayBattleAsync(this APIInterface api, int characterId) {
		return RetireAllUnfinishedReplayBattleAsync(api, characterId, null);
	}
	public static Task<IxreLix.Network.RetireAllUnfinishedReplayBattleResponse> RetireAllUnfinishedReplayBattleAsync(this APIInterface api, int characterId, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.RetireAllUnfinishedReplayBattleResponse>(success => {
			return api.RetireAllUnfinishedReplayBattle(
				characterId,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// There are four request fields, and characterId comes third here rather than first as in most
	/// methods of this class. playRecord is forwarded without inspection.
	/// </summary>
	public static Task<IxreLix.Network.SaveHolePlayRecordResponse> SaveHolePlayRecordAsync(this APIInterface api, int replayBattleId, int masterHoleCode, int characterId, string playRecord) {
		return SaveHolePlayRecordAsync(api, replayBattleId, masterHoleCode, characterId, playRecord, null);
	}
	public static Task<IxreLix.Network.SaveHolePlayRecordResponse> SaveHolePlayRecordAsync(this APIInterface api, int replayBattleId, int masterHoleCode, int characterId, string playRecord, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.SaveHolePlayRecordResponse>(success => {
			// The call order must stay replayBattleId, masterHoleCode, characterId, playRecord.
			// The first three are all int.
			return api.SaveHolePlayRecord(
				replayBattleId,
				masterHoleCode,
				characterId,
				playRecord,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// There are ten request fields. creatorId, roomState and realtimeBattleId are nullable here,
	/// unlike the two realtime methods that follow, where only realtimeBattleId is.
	/// </summary>
	public static Task<IxreLix.Network.SaveRealtimeActivityResponse> SaveRealtimeActivityAsync(this APIInterface api, string roomName, string roomDisplayName, int? creatorId, int? roomState, int? realtimeBattleId, int characterId, string param1, string param2, string param3, string activityType) {
		return SaveRealtimeActivityAsync(api, roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, param1, param2, param3, activityType, null);
	}
	public static Task<IxreLix.Network.SaveRealtimeActivityResponse> SaveRealtimeActivityAsync(this APIInterface api, string roomName, string roomDisplayName, int? creatorId, int? roomState, int? realtimeBattleId, int characterId, string param1, string param2, string param3, string activityType, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.SaveRealtimeActivityResponse>(success => {
			// param1, param2, param3 and activityType are adjacent strings, so their order in this
			// call has to mirror the api signature.
			return api.SaveRealtimeActivity(
				roomName,
				roomDisplayName,
				creatorId,
				roomState,
				realtimeBattleId,
				characterId,
				param1,
				param2,
				param3,
				activityType,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// Thirteen request fields are forwarded in declaration order. creatorId and roomState are
	/// plain int here, so callers cannot pass null for them as they can in
	/// SaveRealtimeActivityAsync.
	/// </summary>
	public static Task<IxreLix.Network.SaveRealtimeBattlePlayRecordResponse> SaveRealtimeBattlePlayRecordAsync(this APIInterface api, string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterHoleSetCode, int masterHoleCode, string playRecord, int strokeCount, int score, int playPoints, int ringCount) {
		return SaveRealtimeBattlePlayRecordAsync(api, roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, masterHoleSetCode, masterHoleCode, playRecord, strokeCount, score, playPoints, ringCount, null);
	}
	public static Task<IxreLix.Network.SaveRealtimeBattlePlayRecordResponse> SaveRealtimeBattlePlayRecordAsync(this APIInterface api, string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterHoleSetCode, int masterHoleCode, string playRecord, int strokeCount, int score, int playPoints, int ringCount, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.SaveRealtimeBattlePlayRecordResponse>(success => {
			// strokeCount, score, playPoints and ringCount are consecutive ints that follow
			// playRecord. Reordering them would compile yet send wrong values.
			return api.SaveRealtimeBattlePlayRecord(
				roomName,
				roomDisplayName,
				creatorId,
				roomState,
				realtimeBattleId,
				characterId,
				masterHoleSetCode,
				masterHoleCode,
				playRecord,
				strokeCount,
				score,
				playPoints,
				ringCount,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// spokeAt is an int, and otherMemberIds is a single string, not a list. Both are forwarded
	/// without conversion.
	/// </summary>
	public static Task<IxreLix.Network.SaveRealtimeChatLogResponse> SaveRealtimeChatLogAsync(this APIInterface api, string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int spokeAt, string chatType, string message, string otherMemberIds) {
		return SaveRealtimeChatLogAsync(api, roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, spokeAt, chatType, message, otherMemberIds, null);
	}
	public static Task<IxreLix.Network.SaveRealtimeChatLogResponse> SaveRealtimeChatLogAsync(this APIInterface api, string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int spokeAt, string chatType, string message, string otherMemberIds, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.SaveRealtimeChatLogResponse>(success => {
			// The first six fields repeat the room and character fields of the other realtime
			// calls, in the same order.
			return api.SaveRealtimeChatLog(
				roomName,
				roomDisplayName,
				creatorId,
				roomState,
				realtimeBattleId,
				characterId,
				spokeAt,
				chatType,
				message,
				otherMemberIds,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// stampCodes is a list of nullable ints, so individual entries may be null. The list itself
	/// goes to the api unchanged.
	/// </summary>
	public static Task<IxreLix.Network.SaveStampPositionResponse> SaveStampPositionAsync(this APIInterface api, int characterId, System.Collections.Generic.List<int?> stampCodes) {
		return SaveStampPositionAsync(api, characterId, stampCodes, null);
	}
	public static Task<IxreLix.Network.SaveStampPositionResponse> SaveStampPositionAsync(this APIInterface api, int characterId, System.Collections.Generic.List<int?> stampCodes, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.SaveStampPositionResponse>(success => {
			return api.SaveStampPosition(
				characterId,
				stampCodes,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// This overload forwards token with null progress.
	/// </summary>
	public static Task<IxreLix.Network.SaveTranshipmentPasswordResponse> SaveTranshipmentPasswordAsync(this APIInterface api, string token) {
		return SaveTranshipmentPasswordAsync(api, token, null);
	}
	public static Task<IxreLix.Network.SaveTranshipmentPasswordResponse> SaveTranshipmentPasswordAsync(this APIInterface api, string token, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.SaveTranshipmentPasswordResponse>(success => {
			// token is the only request field, passed ahead of the control arguments.
			return api.SaveTranshipmentPassword(
				token,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// tutorialStep is forwarded as given, and no range check is made here.
	/// </summary>
	public static Task<IxreLix.Network.SaveTutorialProgressResponse> SaveTutorialProgressAsync(this APIInterface api, int tutorialStep) {
		return SaveTutorialProgressAsync(api, tutorialStep, null);
	}
	public static Task<IxreLix.Network.SaveTutorialProgressResponse> SaveTutorialProgressAsync(this APIInterface api, int tutorialStep, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.SaveTutorialProgressResponse>(success => {
			return api.SaveTutorialProgress(
				tutorialStep,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// name is forwarded unchanged, so an empty or null search string reaches the api as is.
	/// </summary>
	public static Task<IxreLix.Network.SearchGuildResponse> SearchGuildAsync(this APIInterface api, int characterId, string name) {
		return SearchGuildAsync(api, characterId, name, null);
	}
	public static Task<IxreLix.Network.SearchGuildResponse> SearchGuildAsync(this APIInterface api, int characterId, string name, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.SearchGuildResponse>(success => {
			return api.SearchGuild(
				characterId,
				name,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// This overload forwards characterId with null progress.
	/// </summary>
	public static Task<IxreLix.Network.SelectCharacterResponse> SelectCharacterAsync(this APIInterface api, int characterId) {
		return SelectCharacterAsync(api, characterId, null);
	}
	public static Task<IxreLix.Network.SelectCharacterResponse> SelectCharacterAsync(this APIInterface api, int characterId, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.SelectCharacterResponse>(success => {
			return api.SelectCharacter(
				characterId,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// characterItemList is a List of int passed by reference, as with presentIds above, and it is
	/// not checked for null here.
	/// </summary>
	public static Task<IxreLix.Network.SellCharacterEquipmentResponse> SellCharacterEquipmentAsync(this APIInterface api, int characterId, System.Collections.Generic.List<int> characterItemList) {
		return SellCharacterEquipmentAsync(api, characterId, characterItemList, null);
	}
	public static Task<IxreLix.Network.SellCharacterEquipmentResponse> SellCharacterEquipmentAsync(this APIInterface api, int characterId, System.Collections.Generic.List<int> characterItemList, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.SellCharacterEquipmentResponse>(success => {
			return api.SellCharacterEquipment(
				characterId,
				characterItemList,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// characterItemId and amount are both int and must stay in this order after characterId.
	/// </summary>
	public static Task<IxreLix.Network.SellCharacterItemResponse> SellCharacterItemAsync(this APIInterface api, int characterId, int characterItemId, int amount) {
		return SellCharacterItemAsync(api, characterId, characterItemId, amount, null);
	}
	public static Task<IxreLix.Network.SellCharacterItemResponse> SellCharacterItemAsync(this APIInterface api, int characterId, int characterItemId, int amount, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.SellCharacterItemResponse>(success => {
			return api.SellCharacterItem(
				characterId,
				characterItemId,
				amount,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// userId, characterId and total are three adjacent ints, so their order in the forwarded call
	/// must match the api exactly.
	/// </summary>
	public static Task<IxreLix.Network.SendRewardResponse> SendRewardAsync(this APIInterface api, int userId, int characterId, int total) {
		return SendRewardAsync(api, userId, characterId, total, null);
	}
	public static Task<IxreLix.Network.SendRewardResponse> SendRewardAsync(this APIInterface api, int userId, int characterId, int total, IProgress<float> progress) {
		var cts = new CancellationTokenSource();
		var throwIfCancellationRequested = (Action)(() => cts.Token.ThrowIfCancellationRequested());
		Action<float> report = null;
		if (progress != null) {
			report = progress.Report;
		}

		return new Task<IxreLix.Network.SendRewardResponse>(success => {
			return api.SendReward(
				userId,
				characterId,
				total,
				success,
				ThrowOnError,
				throwIfCancellationRequested,
				report);
		}) { Cancellation = cts };
	}

	/// <summary>
	/// This overload forwards key and value with null progress to the progress-taking
	/// SetUserFlagAsync overload of this partial class. Both strings pass through without checks.
	/// </summary>
	public static Task<IxreLix.Network.SetUserFlagResponse> SetUserFlagAsync(this APIInterface api, string key, string value) {
		return SetUserFlagAsync(api, key, value, null);
	}
}
} // namespace IxreLix.Network
