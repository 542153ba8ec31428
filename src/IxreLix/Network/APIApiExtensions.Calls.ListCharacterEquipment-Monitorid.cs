/*
 * Wraps callback-style calls on APIInterface in Task objects from Solleren.IteratorTasks, with one
 * pair of extension methods for most remote operations. The short overload forwards a null
 * progress to the full overload. The full overload creates a fresh CancellationTokenSource and a
 * closure that checks its token. It also builds an optional progress delegate and a new
 * RpcErrorHandler around ThrowOnError, then passes all four, after the operation's own arguments,
 * to the matching api method. The same source is stored as the task's Cancellation, which ties
 * cancelling the task to the check the api method receives.
 */
using System;
namespace IxreLix.Network
{
	using Solleren.IteratorTasks;

	/// <summary>
	/// Extensions to API class.
	/// </summary>
	public static partial class APIApiExtensions
	{
		/// <summary>
		/// Builds the task for ListCharacterEquipment from characterId and an explicit progress
		/// argument. Null progress is accepted and leaves the report delegate unset, as in every
		/// full overload below.
		/// </summary>
		public static Task<ListCharacterEquipmentResponse> ListCharacterEquipmentAsync(this APIInterface api, int characterId, IProgress<float> progress)
		{
			// A new source is made for each call, so cancelling one returned task has no effect on
			// any other task built by these wrappers.
			CancellationTokenSource cts = new CancellationTokenSource();
			// The closure captures cts itself rather than a copied token, so it reads the same
			// source that is later attached to the task. The api method receives this check
			// instead of the token.
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			// Stays null when no progress object is given, so the api method gets a null report
			// delegate rather than a do-nothing one.
			Action<float> report = null;
			if (progress != null)
			{
				// Method-group conversion: each value the api method reports, for example 0.5f,
				// goes straight to progress.Report with no scaling or clamping.
				report = progress.Report;
			}
			// The Task constructor supplies success to this lambda, and the lambda hands it to the
			// api method as its success callback. The lambda returns whatever the api method
			// returns.
			return new Task<ListCharacterEquipmentResponse>((success) =>
			{
				// Argument order is fixed: the operation's own values first, then success, the
				// error handler, the cancellation check and report. A new RpcErrorHandler wrapping
				// ThrowOnError from this partial class is built on every call.
				return api.ListCharacterEquipment(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Shorthand that passes a null progress to the overload below, so no progress is reported
		/// for this call.
		/// </summary>
		public static Task<ListCharacterItemsResponse> ListCharacterItemsAsync(this APIInterface api, int characterId)
		{
			return api.ListCharacterItemsAsync(characterId, null);
		}

		/// <summary>
		/// Same shape as ListCharacterEquipmentAsync. characterId is passed first to
		/// ListCharacterItems, followed by the four shared callbacks.
		/// </summary>
		public static Task<ListCharacterItemsResponse> ListCharacterItemsAsync(this APIInterface api, int characterId, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListCharacterItemsResponse>((success) =>
			{
				return api.ListCharacterItems(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Takes no operation arguments, so the only thing it forwards is the null progress.
		/// </summary>
		public static Task<ListEnabledFeaturesResponse> ListEnabledFeaturesAsync(this APIInterface api)
		{
			return api.ListEnabledFeaturesAsync(null);
		}

		/// <summary>
		/// With no operation arguments, success is the very first argument passed to
		/// ListEnabledFeatures.
		/// </summary>
		public static Task<ListEnabledFeaturesResponse> ListEnabledFeaturesAsync(this APIInterface api, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListEnabledFeaturesResponse>((success) =>
			{
				return api.ListEnabledFeatures(success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards both ints in the order received, together with a null progress.
		/// </summary>
		public static Task<ListEquipmentByAttachPointResponse> ListEquipmentByAttachPointAsync(this APIInterface api, int characterId, int attachPoint)
		{
			return api.ListEquipmentByAttachPointAsync(characterId, attachPoint, null);
		}

		/// <summary>
		/// characterId and attachPoint are both int, so swapping them would still compile. The call
		/// keeps them in the same order they arrive in.
		/// </summary>
		public static Task<ListEquipmentByAttachPointResponse> ListEquipmentByAttachPointAsync(this APIInterface api, int characterId, int attachPoint, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListEquipmentByAttachPointResponse>((success) =>
			{
				return api.ListEquipmentByAttachPoint(characterId, attachPoint, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Here page is a plain int, unlike the nullable page taken by the guild message and
		/// present item wrappers.
		/// </summary>
		public static Task<ListGachaLogResponse> ListGachaLogAsync(this APIInterface api, int characterId, int page)
		{
			return api.ListGachaLogAsync(characterId, page, null);
		}

		/// <summary>
		/// Builds the ListGachaLog task. characterId and page are passed first, unchanged and
		/// unchecked.
		/// </summary>
		public static Task<ListGachaLogResponse> ListGachaLogAsync(this APIInterface api, int characterId, int page, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListGachaLogResponse>((success) =>
			{
				return api.ListGachaLog(characterId, page, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards characterId with a null progress.
		/// </summary>
		public static Task<ListGuildInvitationsResponse> ListGuildInvitationsAsync(this APIInterface api, int characterId)
		{
			return api.ListGuildInvitationsAsync(characterId, null);
		}

		/// <summary>
		/// Wraps ListGuildInvitations with characterId as its only operation argument.
		/// </summary>
		public static Task<ListGuildInvitationsResponse> ListGuildInvitationsAsync(this APIInterface api, int characterId, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListGuildInvitationsResponse>((success) =>
			{
				return api.ListGuildInvitations(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Keyed by guildId rather than characterId, and the value is passed on as given.
		/// </summary>
		public static Task<ListGuildMembersResponse> ListGuildMembersAsync(this APIInterface api, int guildId)
		{
			return api.ListGuildMembersAsync(guildId, null);
		}

		/// <summary>
		/// Builds the ListGuildMembers task from guildId and the shared callbacks.
		/// </summary>
		public static Task<ListGuildMembersResponse> ListGuildMembersAsync(this APIInterface api, int guildId, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListGuildMembersResponse>((success) =>
			{
				return api.ListGuildMembers(guildId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// page is int?, and a null page is forwarded as null. No default page is chosen at this
		/// layer.
		/// </summary>
		public static Task<ListGuildMessagesResponse> ListGuildMessagesAsync(this APIInterface api, int guildId, int characterId, int? page)
		{
			return api.ListGuildMessagesAsync(guildId, characterId, page, null);
		}

		/// <summary>
		/// guildId, characterId and page reach ListGuildMessages in this order. Neither ID is
		/// checked here, so zero or negative values pass through to the api method.
		/// </summary>
		public static Task<ListGuildMessagesResponse> ListGuildMessagesAsync(this APIInterface api, int guildId, int characterId, int? page, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListGuildMessagesResponse>((success) =>
			{
				return api.ListGuildMessages(guildId, characterId, page, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Two int IDs plus a null progress are forwarded in their given order.
		/// </summary>
		public static Task<ListGuildRequestsResponse> ListGuildRequestsAsync(this APIInterface api, int guildId, int characterId)
		{
			return api.ListGuildRequestsAsync(guildId, characterId, null);
		}

		/// <summary>
		/// guildId comes before characterId in the call to ListGuildRequests, matching this
		/// method's parameter order.
		/// </summary>
		public static Task<ListGuildRequestsResponse> ListGuildRequestsAsync(this APIInterface api, int guildId, int characterId, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListGuildRequestsResponse>((success) =>
			{
				return api.ListGuildRequests(guildId, characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards characterId with a null progress.
		/// </summary>
		public static Task<ListInvitableCharactersResponse> ListInvitableCharactersAsync(this APIInterface api, int characterId)
		{
			return api.ListInvitableCharactersAsync(characterId, null);
		}

		/// <summary>
		/// Wraps ListInvitableCharacters with characterId as the single operation argument.
		/// </summary>
		public static Task<ListInvitableCharactersResponse> ListInvitableCharactersAsync(this APIInterface api, int characterId, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListInvitableCharactersResponse>((success) =>
			{
				return api.ListInvitableCharacters(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Three ints are forwarded in order with a null progress.
		/// </summary>
		public static Task<ListNightmareStageRankingResponse> ListNightmareStageRankingAsync(this APIInterface api, int characterId, int nightmareStageCode, int startingRank)
		{
			return api.ListNightmareStageRankingAsync(characterId, nightmareStageCode, startingRank, null);
		}

		/// <summary>
		/// startingRank is passed as is, with no range check here, so a value such as 0 or -1
		/// reaches ListNightmareStageRanking unchanged.
		/// </summary>
		public static Task<ListNightmareStageRankingResponse> ListNightmareStageRankingAsync(this APIInterface api, int characterId, int nightmareStageCode, int startingRank, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListNightmareStageRankingResponse>((success) =>
			{
				return api.ListNightmareStageRanking(characterId, nightmareStageCode, startingRank, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Both userId and characterId are required. This overload only adds the null progress.
		/// </summary>
		public static Task<ListNotificationsResponse> ListNotificationsAsync(this APIInterface api, int userId, int characterId)
		{
			return api.ListNotificationsAsync(userId, characterId, null);
		}

		/// <summary>
		/// Wraps ListNotifications with userId placed before characterId.
		/// </summary>
		public static Task<ListNotificationsResponse> ListNotificationsAsync(this APIInterface api, int userId, int characterId, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListNotificationsResponse>((success) =>
			{
				return api.ListNotifications(userId, characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Like ListGuildMessagesAsync but without a guildId. The nullable page is forwarded
		/// unchanged.
		/// </summary>
		public static Task<ListOwnGuildMessagesResponse> ListOwnGuildMessagesAsync(this APIInterface api, int characterId, int? page)
		{
			return api.ListOwnGuildMessagesAsync(characterId, page, null);
		}

		/// <summary>
		/// characterId and page, which may be null, go first in the call to ListOwnGuildMessages.
		/// </summary>
		public static Task<ListOwnGuildMessagesResponse> ListOwnGuildMessagesAsync(this APIInterface api, int characterId, int? page, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListOwnGuildMessagesResponse>((success) =>
			{
				return api.ListOwnGuildMessages(characterId, page, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// page may be null and is forwarded without substitution.
		/// </summary>
		public static Task<ListPresentItemsResponse> ListPresentItemsAsync(this APIInterface api, int characterId, int? page)
		{
			return api.ListPresentItemsAsync(characterId, page, null);
		}

		/// <summary>
		/// Builds the ListPresentItems task from characterId and the nullable page.
		/// </summary>
		public static Task<ListPresentItemsResponse> ListPresentItemsAsync(this APIInterface api, int characterId, int? page, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListPresentItemsResponse>((success) =>
			{
				return api.ListPresentItems(characterId, page, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Four ints are forwarded in order with a null progress.
		/// </summary>
		public static Task<ListRankingResponse> ListRankingAsync(this APIInterface api, int characterId, int rankingType, int rankingGroupType, int startingRank)
		{
			return api.ListRankingAsync(characterId, rankingType, rankingGroupType, startingRank, null);
		}

		/// <summary>
		/// characterId, rankingType, rankingGroupType and startingRank keep this order in the call
		/// to ListRanking. Because all four are int, a reordering would compile silently.
		/// </summary>
		public static Task<ListRankingResponse> ListRankingAsync(this APIInterface api, int characterId, int rankingType, int rankingGroupType, int startingRank, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListRankingResponse>((success) =>
			{
				return api.ListRanking(characterId, rankingType, rankingGroupType, startingRank, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards characterId with a null progress.
		/// </summary>
		public static Task<ListRankingHistoryResponse> ListRankingHistoryAsync(this APIInterface api, int characterId)
		{
			return api.ListRankingHistoryAsync(characterId, null);
		}

		/// <summary>
		/// Wraps ListRankingHistory with characterId as the only operation argument.
		/// </summary>
		public static Task<ListRankingHistoryResponse> ListRankingHistoryAsync(this APIInterface api, int characterId, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListRankingHistoryResponse>((success) =>
			{
				return api.ListRankingHistory(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards characterId and startingRank with a null progress.
		/// </summary>
		public static Task<ListReplayBattleRankingResponse> ListReplayBattleRankingAsync(this APIInterface api, int characterId, int startingRank)
		{
			return api.ListReplayBattleRankingAsync(characterId, startingRank, null);
		}

		/// <summary>
		/// startingRank goes to ListReplayBattleRanking unchecked, right after characterId.
		/// </summary>
		public static Task<ListReplayBattleRankingResponse> ListReplayBattleRankingAsync(this APIInterface api, int characterId, int startingRank, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListReplayBattleRankingResponse>((success) =>
			{
				return api.ListReplayBattleRanking(characterId, startingRank, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards characterId with a null progress.
		/// </summary>
		public static Task<ListStampsResponse> ListStampsAsync(this APIInterface api, int characterId)
		{
			return api.ListStampsAsync(characterId, null);
		}

		/// <summary>
		/// Wraps ListStamps with characterId as the only operation argument.
		/// </summary>
		public static Task<ListStampsResponse> ListStampsAsync(this APIInterface api, int characterId, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListStampsResponse>((success) =>
			{
				return api.ListStamps(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards characterId, eventCode and pointType, in that order, with a null progress.
		/// </summary>
		public static Task<ListTournamentRankingsResponse> ListTournamentRankingsAsync(this APIInterface api, int characterId, int eventCode, int pointType)
		{
			return api.ListTournamentRankingsAsync(characterId, eventCode, pointType, null);
		}

		/// <summary>
		/// The three ints reach ListTournamentRankings in parameter order, ahead of the shared
		/// callbacks.
		/// </summary>
		public static Task<ListTournamentRankingsResponse> ListTournamentRankingsAsync(this APIInterface api, int characterId, int eventCode, int pointType, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListTournamentRankingsResponse>((success) =>
			{
				return api.ListTournamentRankings(characterId, eventCode, pointType, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards characterId with a null progress.
		/// </summary>
		public static Task<ListTradeShopLogResponse> ListTradeShopLogAsync(this APIInterface api, int characterId)
		{
			return api.ListTradeShopLogAsync(characterId, null);
		}

		/// <summary>
		/// Wraps ListTradeShopLog with characterId as the only operation argument.
		/// </summary>
		public static Task<ListTradeShopLogResponse> ListTradeShopLogAsync(this APIInterface api, int characterId, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListTradeShopLogResponse>((success) =>
			{
				return api.ListTradeShopLog(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards characterId with a null progress.
		/// </summary>
		public static Task<ListTransferableGuildsResponse> ListTransferableGuildsAsync(this APIInterface api, int characterId)
		{
			return api.ListTransferableGuildsAsync(characterId, null);
		}

		/// <summary>
		/// Wraps ListTransferableGuilds with characterId as the only operation argument.
		/// </summary>
		public static Task<ListTransferableGuildsResponse> ListTransferableGuildsAsync(this APIInterface api, int characterId, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<ListTransferableGuildsResponse>((success) =>
			{
				return api.ListTransferableGuilds(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards characterId and masterHoleCode with a null progress.
		/// </summary>
		public static Task<LockHoleResponse> LockHoleAsync(this APIInterface api, int characterId, int masterHoleCode)
		{
			return api.LockHoleAsync(characterId, masterHoleCode, null);
		}

		/// <summary>
		/// Wraps LockHole. It uses the same task and callback wiring as the listing calls above.
		/// </summary>
		public static Task<LockHoleResponse> LockHoleAsync(this APIInterface api, int characterId, int masterHoleCode, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<LockHoleResponse>((success) =>
			{
				return api.LockHole(characterId, masterHoleCode, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards characterId with a null progress.
		/// </summary>
		public static Task<LoginBonusResponse> LoginBonusAsync(this APIInterface api, int characterId)
		{
			return api.LoginBonusAsync(characterId, null);
		}

		/// <summary>
		/// Wraps LoginBonus with characterId as the only operation argument.
		/// </summary>
		public static Task<LoginBonusResponse> LoginBonusAsync(this APIInterface api, int characterId, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<LoginBonusResponse>((success) =>
			{
				return api.LoginBonus(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// The only wrapper here with string arguments. All four strings are forwarded with a null
		/// progress.
		/// </summary>
		public static Task<LoginLoginResponse> LoginLoginAsync(this APIInterface api, string loginId, string version, string baseLogin, string deviceInfo)
		{
			return api.LoginLoginAsync(loginId, version, baseLogin, deviceInfo, null);
		}

		/// <summary>
		/// loginId, version, baseLogin and deviceInfo are passed to LoginLogin in this order,
		/// unvalidated. Null or empty strings reach the api method as given.
		/// </summary>
		public static Task<LoginLoginResponse> LoginLoginAsync(this APIInterface api, string loginId, string version, string baseLogin, string deviceInfo, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<LoginLoginResponse>((success) =>
			{
				return api.LoginLogin(loginId, version, baseLogin, deviceInfo, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards characterId with a null progress.
		/// </summary>
		public static Task<MatchingReplayBattleSecondSeasonResponse> MatchingReplayBattleSecondSeasonAsync(this APIInterface api, int characterId)
		{
			return api.MatchingReplayBattleSecondSeasonAsync(characterId, null);
		}

		/// <summary>
		/// Wraps MatchingReplayBattleSecondSeason with characterId as the only operation argument.
		/// </summary>
		public static Task<MatchingReplayBattleSecondSeasonResponse> MatchingReplayBattleSecondSeasonAsync(this APIInterface api, int characterId, IProgress<float> progress)
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
			Action<float> report = null;
			if (progress != null)
			{
				report = progress.Report;
			}
			return new Task<MatchingReplayBattleSecondSeasonResponse>((success) =>
			{
				return api.MatchingReplayBattleSecondSeason(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report);
			}) { Cancellation = cts };
		}
		
		/// <summary>
		/// Forwards userId with a null progress to the progress-taking MonitoridAsync overload.
		/// </summary>
		public static Task<MonitoridResponse> MonitoridAsync(this APIInterface api, int userId)
		{
			return api.MonitoridAsync(userId, null);
		}
	}
}
