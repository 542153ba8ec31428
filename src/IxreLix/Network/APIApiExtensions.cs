/*
 * Turns each callback-style APIInterface request into an IteratorTasks Task<T> through extension
 * methods. Every request has a short overload that passes a null progress to a longer one. The
 * longer one builds a fresh CancellationTokenSource, a cancellation-check delegate and an optional
 * report delegate. It then creates a Task whose delegate forwards the request arguments, the
 * task's success callback, ThrowOnError, the check and the report to the matching APIInterface
 * method, and it stores the source in the task's Cancellation property. No state is shared between
 * calls.
 */
using System;
using System.Collections.Generic;
using IxreLix.Network;

namespace IxreLix.Network
{
using Solleren.IteratorTasks;
	public static partial class APIApiExtensions
	{
		/// <summary>
		/// default(IProgress&lt;float&gt;) is null. So CheckVersionAsync(api, 1, 3) becomes
		/// CheckVersionAsync(api, 1, 3, null), and the api later receives a null report delegate.
		/// The nullable os is forwarded unchanged, null included.
		/// </summary>
		public static Task<CheckVersionResponse> CheckVersionAsync (this APIInterface api, int? os, int version)
		{
			return CheckVersionAsync (api, os, version, default(IProgress<float>));
		}
		public static Task<CheckVersionResponse> CheckVersionAsync (this APIInterface api, int? os, int version, IProgress<float> progress)
		{
			// One source is made per returned task. It is also assigned to Cancellation below, so
			// cancelling through the task reaches the same token that the check delegate reads.
			var cts = new CancellationTokenSource ();
			// Wrapped in a lambda so the token is read each time the api invokes it, not once
			// here. A cancellation that happens after the task is built still makes the next check
			// throw.
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			// Stays null when no progress is given, so the api method receives a null report in
			// that case. Otherwise it is bound to progress.Report, and each reported float goes
			// straight to that object.
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			// The api call sits inside the delegate rather than running in this method. The task
			// supplies success, and ThrowOnError is passed as the error handler. Argument order
			// follows the api method: request values first, then success, error handler,
			// cancellation check and report.
			return new Task<CheckVersionResponse> (success => api.CheckVersion (os, version, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		/// <summary>
		/// Same pattern as CheckVersionAsync. The token string is captured by the delegate and
		/// passed as is, null included.
		/// </summary>
		public static Task<LoginResponse> LoginAsync (this APIInterface api, string token)
		{
			return LoginAsync (api, token, default(IProgress<float>));
		}
		/// <summary>
		/// Like every progress overload here, it only prepares the task. api.Login is invoked from
		/// inside the task's delegate, not directly by this method.
		/// </summary>
		public static Task<LoginResponse> LoginAsync (this APIInterface api, string token, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<LoginResponse> (success => api.Login (token, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		/// <summary>
		/// This request has no arguments of its own, so only the four control arguments reach
		/// api.Logout.
		/// </summary>
		public static Task<LogoutResponse> LogoutAsync (this APIInterface api)
		{
			return LogoutAsync (api, default(IProgress<float>));
		}
		public static Task<LogoutResponse> LogoutAsync (this APIInterface api, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<LogoutResponse> (success => api.Logout (success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<SanitizeCharacterNameResponse> SanitizeCharacterNameAsync (this APIInterface api, string name)
		{
			return SanitizeCharacterNameAsync (api, name, default(IProgress<float>));
		}
		/// <summary>
		/// A new task and a new source are made on every call, so two sanitize requests for the
		/// same name can be cancelled separately.
		/// </summary>
		public static Task<SanitizeCharacterNameResponse> SanitizeCharacterNameAsync (this APIInterface api, string name, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<SanitizeCharacterNameResponse> (success => api.SanitizeCharacterName (name, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<TapGameStartResponse> TapGameStartAsync (this APIInterface api)
		{
			return TapGameStartAsync (api, default(IProgress<float>));
		}
		/// <summary>
		/// Same shape as LogoutAsync. There are no request values, so the delegate passes only
		/// success, ThrowOnError, the check and the report.
		/// </summary>
		public static Task<TapGameStartResponse> TapGameStartAsync (this APIInterface api, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<TapGameStartResponse> (success => api.TapGameStart (success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<VideoEventLogResponse> VideoEventLogAsync (this APIInterface api, int userId, int characterId, int status)
		{
			return VideoEventLogAsync (api, userId, characterId, status, default(IProgress<float>));
		}
		/// <summary>
		/// All three ints are forwarded in the order userId, characterId, status. That order must
		/// match the api method, because the three share a type and a swapped pair would still
		/// compile.
		/// </summary>
		public static Task<VideoEventLogResponse> VideoEventLogAsync (this APIInterface api, int userId, int characterId, int status, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<VideoEventLogResponse> (success => api.VideoEventLog (userId, characterId, status, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<AcceptGuildRequestResponse> AcceptGuildRequestAsync (this APIInterface api, int characterId, int? guildRequestId)
		{
			return AcceptGuildRequestAsync (api, characterId, guildRequestId, default(IProgress<float>));
		}
		/// <summary>
		/// guildRequestId is int?, so null is forwarded to api.AcceptGuildRequest without any check
		/// here. characterId is a plain int.
		/// </summary>
		public static Task<AcceptGuildRequestResponse> AcceptGuildRequestAsync (this APIInterface api, int characterId, int? guildRequestId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<AcceptGuildRequestResponse> (success => api.AcceptGuildRequest (characterId, guildRequestId, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<AddCharacterItemResponse> AddCharacterItemAsync (this APIInterface api, int characterId, int masterItemCode, int amount)
		{
			return AddCharacterItemAsync (api, characterId, masterItemCode, amount, default(IProgress<float>));
		}
		/// <summary>
		/// characterId, masterItemCode and amount are all int, and their order here must match
		/// api.AddCharacterItem. A swapped pair would compile and send the wrong values.
		/// </summary>
		public static Task<AddCharacterItemResponse> AddCharacterItemAsync (this APIInterface api, int characterId, int masterItemCode, int amount, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<AddCharacterItemResponse> (success => api.AddCharacterItem (characterId, masterItemCode, amount, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<ApplyUserAppRewardResponse> ApplyUserAppRewardAsync (this APIInterface api, int appRewardCode)
		{
			return ApplyUserAppRewardAsync (api, appRewardCode, default(IProgress<float>));
		}
		/// <summary>
		/// Takes a single request value. The returned task is the only holder of its cancellation
		/// source, so a caller that drops the task has no way left to cancel this request.
		/// </summary>
		public static Task<ApplyUserAppRewardResponse> ApplyUserAppRewardAsync (this APIInterface api, int appRewardCode, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<ApplyUserAppRewardResponse> (success => api.ApplyUserAppReward (appRewardCode, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<ApproveGuildRequestResponse> ApproveGuildRequestAsync (this APIInterface api, int characterId, int? guildRequestId)
		{
			return ApproveGuildRequestAsync (api, characterId, guildRequestId, default(IProgress<float>));
		}
		/// <summary>
		/// Takes the same arguments as AcceptGuildRequestAsync and CancelGuildRequestAsync. It
		/// differs only in the api method called and the response type.
		/// </summary>
		public static Task<ApproveGuildRequestResponse> ApproveGuildRequestAsync (this APIInterface api, int characterId, int? guildRequestId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<ApproveGuildRequestResponse> (success => api.ApproveGuildRequest (characterId, guildRequestId, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		/// <summary>
		/// This and the two methods below take the same characterId and gachaCode pair. Each builds
		/// its own task and source, so cancelling one call does not affect another.
		/// </summary>
		public static Task<BoxGachaContentsResponse> BoxGachaContentsAsync (this APIInterface api, int characterId, int gachaCode)
		{
			return BoxGachaContentsAsync (api, characterId, gachaCode, default(IProgress<float>));
		}
		public static Task<BoxGachaContentsResponse> BoxGachaContentsAsync (this APIInterface api, int characterId, int gachaCode, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<BoxGachaContentsResponse> (success => api.BoxGachaContents (characterId, gachaCode, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<BoxGachaResetResponse> BoxGachaResetAsync (this APIInterface api, int characterId, int gachaCode)
		{
			return BoxGachaResetAsync (api, characterId, gachaCode, default(IProgress<float>));
		}
		/// <summary>
		/// The reset call uses the same two ints as the contents and status calls. Only the api
		/// method and the response type differ.
		/// </summary>
		public static Task<BoxGachaResetResponse> BoxGachaResetAsync (this APIInterface api, int characterId, int gachaCode, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<BoxGachaResetResponse> (success => api.BoxGachaReset (characterId, gachaCode, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<BoxGachaStatusResponse> BoxGachaStatusAsync (this APIInterface api, int characterId, int gachaCode)
		{
			return BoxGachaStatusAsync (api, characterId, gachaCode, default(IProgress<float>));
		}
		public static Task<BoxGachaStatusResponse> BoxGachaStatusAsync (this APIInterface api, int characterId, int gachaCode, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<BoxGachaStatusResponse> (success => api.BoxGachaStatus (characterId, gachaCode, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<BuyShopItemResponse> BuyShopItemAsync (this APIInterface api, int characterId, int lineupCode, int priceCp)
		{
			return BuyShopItemAsync (api, characterId, lineupCode, priceCp, default(IProgress<float>));
		}
		public static Task<BuyShopItemResponse> BuyShopItemAsync (this APIInterface api, int characterId, int lineupCode, int priceCp, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<BuyShopItemResponse> (success => api.BuyShopItem (characterId, lineupCode, priceCp, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<BuyTradeShopResponse> BuyTradeShopAsync (this APIInterface api, int characterId, int lineupCode)
		{
			return BuyTradeShopAsync (api, characterId, lineupCode, default(IProgress<float>));
		}
		/// <summary>
		/// Like BuyShopItemAsync, but without a price argument, so only characterId and lineupCode
		/// are forwarded.
		/// </summary>
		public static Task<BuyTradeShopResponse> BuyTradeShopAsync (this APIInterface api, int characterId, int lineupCode, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<BuyTradeShopResponse> (success => api.BuyTradeShop (characterId, lineupCode, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		/// <summary>
		/// Follows the Accept and Approve methods: characterId, then the nullable guildRequestId,
		/// both passed unchanged.
		/// </summary>
		public static Task<CancelGuildRequestResponse> CancelGuildRequestAsync (this APIInterface api, int characterId, int? guildRequestId)
		{
			return CancelGuildRequestAsync (api, characterId, guildRequestId, default(IProgress<float>));
		}
		public static Task<CancelGuildRequestResponse> CancelGuildRequestAsync (this APIInterface api, int characterId, int? guildRequestId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<CancelGuildRequestResponse> (success => api.CancelGuildRequest (characterId, guildRequestId, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		/// <summary>
		/// Both item ids are int? and pass through as given, so a caller can send null for either
		/// one. The delegate keeps hair before face in the api call.
		/// </summary>
		public static Task<ChangeAvatarCustomizeResponse> ChangeAvatarCustomizeAsync (this APIInterface api, int characterId, int? hairMainCharacterItemId, int? faceMainCharacterItemId)
		{
			return ChangeAvatarCustomizeAsync (api, characterId, hairMainCharacterItemId, faceMainCharacterItemId, default(IProgress<float>));
		}
		public static Task<ChangeAvatarCustomizeResponse> ChangeAvatarCustomizeAsync (this APIInterface api, int characterId, int? hairMainCharacterItemId, int? faceMainCharacterItemId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<ChangeAvatarCustomizeResponse> (success => api.ChangeAvatarCustomize (characterId, hairMainCharacterItemId, faceMainCharacterItemId, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		/// <summary>
		/// Repeats all fifteen request arguments in order and appends a null progress. Adding or
		/// reordering a slot means changing both overloads and the delegate below together.
		/// </summary>
		public static Task<ChangeCharacterEquipmentResponse> ChangeCharacterEquipmentAsync (this APIInterface api, int characterId, int? headMainCharacterItemId, List<int?> headSubCharacterItemIdList, int? upperBodyMainCharacterItemId, List<int?> upperBodySubCharacterItemIdList, int? lowerBodyMainCharacterItemId, List<int?> lowerBodySubCharacterItemIdList, int? handsMainCharacterItemId, List<int?> handsSubCharacterItemIdList, int? feetMainCharacterItemId, List<int?> feetSubCharacterItemIdList, int? clubMainCharacterItemId, List<int?> clubSubCharacterItemIdList, int? accessoryMainCharacterItemId, List<int?> accessorySubCharacterItemIdList)
		{
			return ChangeCharacterEquipmentAsync (api, characterId, headMainCharacterItemId, headSubCharacterItemIdList, upperBodyMainCharacterItemId, upperBodySubCharacterItemIdList, lowerBodyMainCharacterItemId, lowerBodySubCharacterItemIdList, handsMainCharacterItemId, handsSubCharacterItemIdList, feetMainCharacterItemId, feetSubCharacterItemIdList, clubMainCharacterItemId, clubSubCharacterItemIdList, accessoryMainCharacterItemId, accessorySubCharacterItemIdList, default(IProgress<float>));
		}
		public static Task<ChangeCharacterEquipmentResponse> ChangeCharacterEquipmentAsync (this APIInterface api, int characterId, int? headMainCharacterItemId, List<int?> headSubCharacterItemIdList, int? upperBodyMainCharacterItemId, List<int?> upperBodySubCharacterItemIdList, int? lowerBodyMainCharacterItemId, List<int?> lowerBodySubCharacterItemIdList, int? handsMainCharacterItemId, List<int?> handsSubCharacterItemIdList, int? feetMainCharacterItemId, List<int?> feetSubCharacterItemIdList, int? clubMainCharacterItemId, List<int?> clubSubCharacterItemIdList, int? accessoryMainCharacterItemId, List<int?> accessorySubCharacterItemIdList, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			// Each slot pairs a nullable main item id with a list of nullable sub ids. The
			// delegate captures the list references, so a list the caller changes before the
			// delegate runs is seen by the api call.
			return new Task<ChangeCharacterEquipmentResponse> (success => api.ChangeCharacterEquipment (characterId, headMainCharacterItemId, headSubCharacterItemIdList, upperBodyMainCharacterItemId, upperBodySubCharacterItemIdList, lowerBodyMainCharacterItemId, lowerBodySubCharacterItemIdList, handsMainCharacterItemId, handsSubCharacterItemIdList, feetMainCharacterItemId, feetSubCharacterItemIdList, clubMainCharacterItemId, clubSubCharacterItemIdList, accessoryMainCharacterItemId, accessorySubCharacterItemIdList, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<ChangeCharacterNameResponse> ChangeCharacterNameAsync (this APIInterface api, int characterId, string name)
		{
			return ChangeCharacterNameAsync (api, characterId, name, default(IProgress<float>));
		}
		/// <summary>
		/// The name string is forwarded unchanged together with characterId.
		/// SanitizeCharacterNameAsync is the request that takes a name alone.
		/// </summary>
		public static Task<ChangeCharacterNameResponse> ChangeCharacterNameAsync (this APIInterface api, int characterId, string name, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<ChangeCharacterNameResponse> (success => api.ChangeCharacterName (characterId, name, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<ChangeMembershipTypeResponse> ChangeMembershipTypeAsync (this APIInterface api, int guildId, int characterId, int promotedCharacterId, int membershipType)
		{
			return ChangeMembershipTypeAsync (api, guildId, characterId, promotedCharacterId, membershipType, default(IProgress<float>));
		}
		/// <summary>
		/// guildId, characterId, promotedCharacterId and membershipType are four ints. Their order
		/// is the only thing that ties each value to the right api parameter.
		/// </summary>
		public static Task<ChangeMembershipTypeResponse> ChangeMembershipTypeAsync (this APIInterface api, int guildId, int characterId, int promotedCharacterId, int membershipType, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<ChangeMembershipTypeResponse> (success => api.ChangeMembershipType (guildId, characterId, promotedCharacterId, membershipType, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<ChangeReplayBattleCommentResponse> ChangeReplayBattleCommentAsync (this APIInterface api, int characterId, string comment)
		{
			return ChangeReplayBattleCommentAsync (api, characterId, comment, default(IProgress<float>));
		}
		/// <summary>
		/// The comment text is captured as given, so null or empty strings pass straight through to
		/// the api method.
		/// </summary>
		public static Task<ChangeReplayBattleCommentResponse> ChangeReplayBattleCommentAsync (this APIInterface api, int characterId, string comment, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<ChangeReplayBattleCommentResponse> (success => api.ChangeReplayBattleComment (characterId, comment, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		public static Task<CharacterUnlockedHoleListResponse> CharacterUnlockedHoleListAsync (this APIInterface api, int characterId)
		{
			return CharacterUnlockedHoleListAsync (api, characterId, default(IProgress<float>));
		}
		/// <summary>
		/// A single characterId request. The report delegate is still forwarded, and it is null
		/// when no progress was supplied.
		/// </summary>
		public static Task<CharacterUnlockedHoleListResponse> CharacterUnlockedHoleListAsync (this APIInterface api, int characterId, IProgress<float> progress)
		{
			var cts = new CancellationTokenSource ();
			Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested ();
			Action<float> report = null;
			if (progress != null) {
				report = progress.Report;
			}
			return new Task<CharacterUnlockedHoleListResponse> (success => api.CharacterUnlockedHoleList (characterId, success, ThrowOnError, throwIfCancellationRequested, report)) {
				Cancellation = cts
			};
		}

		/// <summary>
		/// Passes characterId, holeId and a null progress to the overload that takes
		/// IProgress&lt;float&gt;, following the same pattern as the pairs above.
		/// </summary>
		public static Task<CheckClearHoleResponse> CheckClearHoleAsync (this APIInterface api, int characterId, int holeId)
		{
			return CheckClearHoleAsync (api, characterId, holeId, default(IProgress<float>));
		}
	} // end APIApiExtensions
} // end IxreLix.Network
