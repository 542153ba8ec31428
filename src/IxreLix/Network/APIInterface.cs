/*
 * Declares the client contract for calling server endpoints as enumerators that a caller drives
 * step by step, with results delivered only through callbacks and never as return values. Each
 * endpoint appears as two overloads. The short one takes the request arguments plus a success
 * callback typed to that endpoint's response. The long one adds a per-call RpcErrorHandler, a
 * cancellation hook and a float progress reporter. Settings shared across calls live on the same
 * instance: BaseUrl, Logger, a default ErrorHandler, a response-header callback and a string
 * key/value set of common parameters managed through AddCommonParameter and RemoveCommonParameter.
 */
using System.Collections;
using System.Collections.Generic;
namespace IxreLix.Network
{
	/// <summary>
	/// Members fall into two groups: instance-wide settings and per-endpoint calls. Among the
	/// settings, only the error handler also has a per-call form, as the error argument of the long
	/// overloads. BaseUrl, Logger, the header callback and the common parameters have no per-call
	/// counterpart, so changing them affects an implementation as a whole.
	/// </summary>
	public interface APIInterface {
		/// <summary>
		/// Readable and writable with no format imposed. No endpoint method takes a URL or path of
		/// its own, so this property is the only address input the contract exposes.
		/// </summary>
		string BaseUrl { set; get; }
		/// <summary>
		/// No method takes a logger argument, so this one property is the only place the contract
		/// lets a caller attach logging to its calls.
		/// </summary>
		RpcLogger Logger { set; get; }

		/// <summary>
		/// Key and value are both plain strings, and none of the endpoint methods takes either of
		/// them. They are held alongside each call's own arguments. The signature fixes nothing
		/// about what happens on a duplicate or null key.
		/// </summary>
		void AddCommonParameter(string key, string value);
		/// <summary>
		/// Takes the same string key used by AddCommonParameter and returns a string instead of
		/// void, so removal hands a value back to the caller. What comes back for a key never added
		/// is left to the implementation.
		/// </summary>
		string RemoveCommonParameter(string key);

		/// <summary>
		/// Has the same RpcErrorHandler type as the error argument of the long overloads. The short
		/// overloads have no error argument, so this property is the only handler the contract
		/// makes available to them.
		/// </summary>
		RpcErrorHandler ErrorHandler { set; get; }
		/// <summary>
		/// Exposed as a get/set property rather than an event, so a plain assignment replaces
		/// whatever value was held before.
		/// </summary>
		ResponseHeadersReceived OnResponseHeadersReceived { set; get; } 

		/// <summary>
		/// CheckVersion
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CheckVersion(int? os, int version, System.Action<CheckVersionResponse> success);
		/// <summary>
		/// Beyond the short form, this overload adds three things. The first is an error handler
		/// scoped to this one call. The second is throwIfCancelRequested, an Action with no return
		/// value, which can stop the work only by throwing, as its name says. The third is
		/// reportProgress, fed a float. os is nullable while version is a plain int, so only os can
		/// be left unset.
		/// </summary>
		IEnumerator CheckVersion(int? os, int version, System.Action<CheckVersionResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// Login
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator Login(string token, System.Action<LoginResponse> success);
		/// <summary>
		/// Takes one token string and neither characterId nor userId, like the other account-level
		/// calls such as SaveTranshipmentPassword and GetToken.
		/// </summary>
		IEnumerator Login(string token, System.Action<LoginResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// Logout
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator Logout(System.Action<LogoutResponse> success);
		/// <summary>
		/// Has no request arguments at all, so any request data it carries can only come from
		/// instance state such as BaseUrl and the common parameters.
		/// </summary>
		IEnumerator Logout(System.Action<LogoutResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SanitizeCharacterName
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SanitizeCharacterName(string name, System.Action<SanitizeCharacterNameResponse> success);
		/// <summary>
		/// Takes only a name string. ChangeCharacterName pairs the same kind of argument with a
		/// characterId, and CreateCharacter pairs it with a masterCharacterCode.
		/// </summary>
		IEnumerator SanitizeCharacterName(string name, System.Action<SanitizeCharacterNameResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// TapGameStart
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator TapGameStart(System.Action<TapGameStartResponse> success);
		/// <summary>
		/// Like Logout, it takes nothing but the callbacks, so the request is shaped entirely by
		/// instance state.
		/// </summary>
		IEnumerator TapGameStart(System.Action<TapGameStartResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// VideoEventLog
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator VideoEventLog(int userId, int characterId, int status, System.Action<VideoEventLogResponse> success);
		/// <summary>
		/// userId and characterId are adjacent ints, so swapping them still compiles; argument
		/// order has to be checked by hand. status is an unconstrained int.
		/// </summary>
		IEnumerator VideoEventLog(int userId, int characterId, int status, System.Action<VideoEventLogResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// AcceptGuildRequest
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator AcceptGuildRequest(int characterId, int? guildRequestId, System.Action<AcceptGuildRequestResponse> success);
		/// <summary>
		/// guildRequestId is nullable here, as it is in ApproveGuildRequest, CancelGuildRequest and
		/// RejectGuildRequest, which share this exact argument list. A caller can pass null, and
		/// how that is sent is up to the implementation.
		/// </summary>
		IEnumerator AcceptGuildRequest(int characterId, int? guildRequestId, System.Action<AcceptGuildRequestResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// AddCharacterItem
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator AddCharacterItem(int characterId, int masterItemCode, int amount, System.Action<AddCharacterItemResponse> success);
		/// <summary>
		/// Identifies the item by masterItemCode plus an amount. SellCharacterItem instead uses
		/// characterItemId, and both are ints, so the two kinds of identifier are easy to mix up.
		/// </summary>
		IEnumerator AddCharacterItem(int characterId, int masterItemCode, int amount, System.Action<AddCharacterItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ApplyUserAppReward
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ApplyUserAppReward(int appRewardCode, System.Action<ApplyUserAppRewardResponse> success);
		/// <summary>
		/// Takes a single appRewardCode and no characterId. Its counterpart ConfirmUserAppReward
		/// takes no request arguments at all.
		/// </summary>
		IEnumerator ApplyUserAppReward(int appRewardCode, System.Action<ApplyUserAppRewardResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ApproveGuildRequest
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ApproveGuildRequest(int characterId, int? guildRequestId, System.Action<ApproveGuildRequestResponse> success);
		/// <summary>
		/// Same argument list as AcceptGuildRequest: an acting characterId and a nullable
		/// guildRequestId.
		/// </summary>
		IEnumerator ApproveGuildRequest(int characterId, int? guildRequestId, System.Action<ApproveGuildRequestResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// BoxGachaContents
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator BoxGachaContents(int characterId, int gachaCode, System.Action<BoxGachaContentsResponse> success);
		/// <summary>
		/// Shares the (characterId, gachaCode) pair with BoxGachaReset and BoxGachaStatus.
		/// GachaExecute takes the same pair plus a gachaDrawTypeCode.
		/// </summary>
		IEnumerator BoxGachaContents(int characterId, int gachaCode, System.Action<BoxGachaContentsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// BoxGachaReset
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator BoxGachaReset(int characterId, int gachaCode, System.Action<BoxGachaResetResponse> success);
		/// <summary>
		/// Same two int arguments as BoxGachaContents, in the same order: characterId, then
		/// gachaCode.
		/// </summary>
		IEnumerator BoxGachaReset(int characterId, int gachaCode, System.Action<BoxGachaResetResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// BoxGachaStatus
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator BoxGachaStatus(int characterId, int gachaCode, System.Action<BoxGachaStatusResponse> success);
		/// <summary>
		/// Same argument shape as BoxGachaContents and BoxGachaReset, so the three differ only in
		/// which endpoint they call.
		/// </summary>
		IEnumerator BoxGachaStatus(int characterId, int gachaCode, System.Action<BoxGachaStatusResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// BuyShopItem
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator BuyShopItem(int characterId, int lineupCode, int priceCp, System.Action<BuyShopItemResponse> success);
		/// <summary>
		/// Carries priceCp alongside lineupCode, while BuyTradeShop takes lineupCode with no price.
		/// All three arguments are ints, so a price passed in the lineup slot would still compile.
		/// </summary>
		IEnumerator BuyShopItem(int characterId, int lineupCode, int priceCp, System.Action<BuyShopItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// BuyTradeShop
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator BuyTradeShop(int characterId, int lineupCode, System.Action<BuyTradeShopResponse> success);
		/// <summary>
		/// Takes lineupCode with no price argument, unlike BuyShopItem. ListTradeShopLog takes only
		/// characterId.
		/// </summary>
		IEnumerator BuyTradeShop(int characterId, int lineupCode, System.Action<BuyTradeShopResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// CancelGuildRequest
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CancelGuildRequest(int characterId, int? guildRequestId, System.Action<CancelGuildRequestResponse> success);
		/// <summary>
		/// Same argument list as AcceptGuildRequest, ApproveGuildRequest and RejectGuildRequest.
		/// </summary>
		IEnumerator CancelGuildRequest(int characterId, int? guildRequestId, System.Action<CancelGuildRequestResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ChangeAvatarCustomize
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ChangeAvatarCustomize(int characterId, int? hairMainCharacterItemId, int? faceMainCharacterItemId, System.Action<ChangeAvatarCustomizeResponse> success);
		/// <summary>
		/// Both customize slots, hair and face, are nullable main item ids, so a caller can supply
		/// one and pass null for the other. ListAvatarCustomizeByAttachPoint takes an attachPoint
		/// int instead.
		/// </summary>
		IEnumerator ChangeAvatarCustomize(int characterId, int? hairMainCharacterItemId, int? faceMainCharacterItemId, System.Action<ChangeAvatarCustomizeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ChangeCharacterEquipment
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ChangeCharacterEquipment(int characterId, int? headMainCharacterItemId, List<int?> headSubCharacterItemIdList, int? upperBodyMainCharacterItemId, List<int?> upperBodySubCharacterItemIdList, int? lowerBodyMainCharacterItemId, List<int?> lowerBodySubCharacterItemIdList, int? handsMainCharacterItemId, List<int?> handsSubCharacterItemIdList, int? feetMainCharacterItemId, List<int?> feetSubCharacterItemIdList, int? clubMainCharacterItemId, List<int?> clubSubCharacterItemIdList, int? accessoryMainCharacterItemId, List<int?> accessorySubCharacterItemIdList, System.Action<ChangeCharacterEquipmentResponse> success);
		/// <summary>
		/// Seven slots follow characterId, each as a nullable main item id followed by a
		/// List&lt;int?&gt; of sub ids: head, upperBody, lowerBody, hands, feet, club, accessory.
		/// Counting characterId as the first argument, the club main id is the 12th argument and
		/// its sub list the 13th. A shifted position still compiles, because every main is int? and
		/// every list has the same type.
		/// </summary>
		IEnumerator ChangeCharacterEquipment(int characterId, int? headMainCharacterItemId, List<int?> headSubCharacterItemIdList, int? upperBodyMainCharacterItemId, List<int?> upperBodySubCharacterItemIdList, int? lowerBodyMainCharacterItemId, List<int?> lowerBodySubCharacterItemIdList, int? handsMainCharacterItemId, List<int?> handsSubCharacterItemIdList, int? feetMainCharacterItemId, List<int?> feetSubCharacterItemIdList, int? clubMainCharacterItemId, List<int?> clubSubCharacterItemIdList, int? accessoryMainCharacterItemId, List<int?> accessorySubCharacterItemIdList, System.Action<ChangeCharacterEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ChangeCharacterName
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ChangeCharacterName(int characterId, string name, System.Action<ChangeCharacterNameResponse> success);
		/// <summary>
		/// Pairs characterId with a name string. SanitizeCharacterName takes the name alone.
		/// </summary>
		IEnumerator ChangeCharacterName(int characterId, string name, System.Action<ChangeCharacterNameResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ChangeMembershipType
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ChangeMembershipType(int guildId, int characterId, int promotedCharacterId, int membershipType, System.Action<ChangeMembershipTypeResponse> success);
		/// <summary>
		/// Takes guildId first, then the acting characterId, then promotedCharacterId, then
		/// membershipType, all as ints. Two character ids sit side by side, so their order matters.
		/// </summary>
		IEnumerator ChangeMembershipType(int guildId, int characterId, int promotedCharacterId, int membershipType, System.Action<ChangeMembershipTypeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ChangeReplayBattleComment
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ChangeReplayBattleComment(int characterId, string comment, System.Action<ChangeReplayBattleCommentResponse> success);
		/// <summary>
		/// Takes a comment string with characterId but no replayBattleId, unlike GetReplayBattle
		/// and GiveupReplayBattle.
		/// </summary>
		IEnumerator ChangeReplayBattleComment(int characterId, string comment, System.Action<ChangeReplayBattleCommentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// CharacterUnlockedHoleList
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CharacterUnlockedHoleList(int characterId, System.Action<CharacterUnlockedHoleListResponse> success);
		/// <summary>
		/// Has the same single-characterId shape as UnlockedHoleList, yet is a separate endpoint
		/// with its own response type.
		/// </summary>
		IEnumerator CharacterUnlockedHoleList(int characterId, System.Action<CharacterUnlockedHoleListResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// CheckClearHole
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CheckClearHole(int characterId, int holeId, System.Action<CheckClearHoleResponse> success);
		/// <summary>
		/// Names its hole argument holeId, while ConfirmHole, LockHole, UnlockHole and StartHole
		/// take masterHoleCode.
		/// </summary>
		IEnumerator CheckClearHole(int characterId, int holeId, System.Action<CheckClearHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ClearTrialEventStage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ClearTrialEventStage(int characterId, int masterTrialEventCode, int stageNumber, System.Action<ClearTrialEventStageResponse> success);
		/// <summary>
		/// Uses masterTrialEventCode and stageNumber. ConfirmTrialEventStage and
		/// StartTrialEventStage name the same positions trialEventCode and trialEventStageNumber.
		/// </summary>
		IEnumerator ClearTrialEventStage(int characterId, int masterTrialEventCode, int stageNumber, System.Action<ClearTrialEventStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ClearTrialStage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ClearTrialStage(int characterId, int stageNumber, System.Action<ClearTrialStageResponse> success);
		/// <summary>
		/// Takes stageNumber, where ConfirmTrialStage and StartTrialStage call the matching
		/// argument trialStageNumber.
		/// </summary>
		IEnumerator ClearTrialStage(int characterId, int stageNumber, System.Action<ClearTrialStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// CombineEquipment
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CombineEquipment(int characterId, int baseCharacterItemId, List<int> mergeCharacterItemIdList, System.Action<CombineEquipmentResponse> success);
		/// <summary>
		/// One base item and a List&lt;int&gt; of items to merge. The list element type is
		/// non-nullable, unlike the List&lt;int?&gt; arguments elsewhere. EnchantEquipment takes a
		/// single merge id instead of a list.
		/// </summary>
		IEnumerator CombineEquipment(int characterId, int baseCharacterItemId, List<int> mergeCharacterItemIdList, System.Action<CombineEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ConfirmAccount
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ConfirmAccount(string code, string token, System.Action<ConfirmAccountResponse> success);
		/// <summary>
		/// Two strings, code then token. RestoreAccount takes the same two in the same order plus
		/// an identifier, so order mistakes between these strings are not caught by the compiler.
		/// </summary>
		IEnumerator ConfirmAccount(string code, string token, System.Action<ConfirmAccountResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ConfirmHole
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ConfirmHole(int characterId, int masterHoleCode, System.Action<ConfirmHoleResponse> success);
		/// <summary>
		/// Shares the (characterId, masterHoleCode) shape with LockHole, UnlockHole and StartHole.
		/// </summary>
		IEnumerator ConfirmHole(int characterId, int masterHoleCode, System.Action<ConfirmHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ConfirmTrialEventStage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ConfirmTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, System.Action<ConfirmTrialEventStageResponse> success);
		/// <summary>
		/// Same three ints as StartTrialEventStage, in the same order: characterId, trialEventCode,
		/// trialEventStageNumber.
		/// </summary>
		IEnumerator ConfirmTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, System.Action<ConfirmTrialEventStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ConfirmTrialStage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ConfirmTrialStage(int characterId, int trialStageNumber, System.Action<ConfirmTrialStageResponse> success);
		/// <summary>
		/// Same two ints as StartTrialStage.
		/// </summary>
		IEnumerator ConfirmTrialStage(int characterId, int trialStageNumber, System.Action<ConfirmTrialStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ConfirmUserAppReward
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ConfirmUserAppReward(System.Action<ConfirmUserAppRewardResponse> success);
		/// <summary>
		/// Takes no request arguments, unlike ApplyUserAppReward, which needs an appRewardCode.
		/// </summary>
		IEnumerator ConfirmUserAppReward(System.Action<ConfirmUserAppRewardResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ConsumeAndroidReceipt
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ConsumeAndroidReceipt(int characterId, string purchaseData, string signature, System.Action<ConsumeAndroidReceiptResponse> success);
		/// <summary>
		/// purchaseData and signature are both strings, in that order after characterId, so passing
		/// them swapped still compiles.
		/// </summary>
		IEnumerator ConsumeAndroidReceipt(int characterId, string purchaseData, string signature, System.Action<ConsumeAndroidReceiptResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ConsumeIosReceipt
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ConsumeIosReceipt(int characterId, string receipt, System.Action<ConsumeIosReceiptResponse> success);
		/// <summary>
		/// Takes the whole receipt as one string, where ConsumeAndroidReceipt splits its input into
		/// purchaseData and signature.
		/// </summary>
		IEnumerator ConsumeIosReceipt(int characterId, string receipt, System.Action<ConsumeIosReceiptResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// CreateAndStartRealtimeBattle
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CreateAndStartRealtimeBattle(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterRealtimeHoleSetCode, int difficulty, int holeCount, int? firstId, int? secondId, int? thirdId, int? fourthId, System.Action<CreateAndStartRealtimeBattleResponse> success);
		/// <summary>
		/// Opens with the room fields shared by the realtime calls: roomName, roomDisplayName,
		/// creatorId, roomState and a nullable realtimeBattleId. The four player ids firstId to
		/// fourthId are nullable here, so fewer than four can be given. FinishRealtimeBattle takes
		/// them as plain ints.
		/// </summary>
		IEnumerator CreateAndStartRealtimeBattle(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterRealtimeHoleSetCode, int difficulty, int holeCount, int? firstId, int? secondId, int? thirdId, int? fourthId, System.Action<CreateAndStartRealtimeBattleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// CreateCharacter
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CreateCharacter(string name, int masterCharacterCode, System.Action<CreateCharacterResponse> success);
		/// <summary>
		/// Starts with the name string rather than a characterId, and pairs it with
		/// masterCharacterCode.
		/// </summary>
		IEnumerator CreateCharacter(string name, int masterCharacterCode, System.Action<CreateCharacterResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// CreateEncountReplayBattle
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CreateEncountReplayBattle(int characterId, List<int?> exclusiveCharacterIds, int? masterHoleSetCode, System.Action<CreateEncountReplayBattleResponse> success);
		/// <summary>
		/// exclusiveCharacterIds is a List&lt;int?&gt; and masterHoleSetCode is nullable.
		/// CreateReplayBattle requires a plain int masterHoleSetCode and takes no exclusion list.
		/// </summary>
		IEnumerator CreateEncountReplayBattle(int characterId, List<int?> exclusiveCharacterIds, int? masterHoleSetCode, System.Action<CreateEncountReplayBattleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// CreateGuild
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CreateGuild(int characterId, string name, string comment, bool? recommended, bool? autoApproval, System.Action<CreateGuildResponse> success);
		/// <summary>
		/// The two nullable flags come in the order recommended, then autoApproval. EditGuild lists
		/// autoApproval first and recommended last, so positional arguments cannot be copied
		/// between the two calls.
		/// </summary>
		IEnumerator CreateGuild(int characterId, string name, string comment, bool? recommended, bool? autoApproval, System.Action<CreateGuildResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// CreateGuildMessage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CreateGuildMessage(int guildId, int characterId, string message, bool stamp, System.Action<CreateGuildMessageResponse> success);
		/// <summary>
		/// stamp is a plain bool, not nullable like the guild settings flags, so every message call
		/// must state it.
		/// </summary>
		IEnumerator CreateGuildMessage(int guildId, int characterId, string message, bool stamp, System.Action<CreateGuildMessageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// CreateGuildRequestApply
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CreateGuildRequestApply(int guildId, int characterId, System.Action<CreateGuildRequestApplyResponse> success);
		/// <summary>
		/// Takes guildId before characterId, as most guild calls here do. JoinGuild reverses the
		/// order, and since both are ints a swap compiles.
		/// </summary>
		IEnumerator CreateGuildRequestApply(int guildId, int characterId, System.Action<CreateGuildRequestApplyResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// CreateGuildRequestInvite
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CreateGuildRequestInvite(int guildId, int characterId, int invitedCharacterId, System.Action<CreateGuildRequestInviteResponse> success);
		/// <summary>
		/// Carries two character ids: the acting characterId and invitedCharacterId, both ints in
		/// that order after guildId.
		/// </summary>
		IEnumerator CreateGuildRequestInvite(int guildId, int characterId, int invitedCharacterId, System.Action<CreateGuildRequestInviteResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// CreateReplayBattle
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator CreateReplayBattle(int characterId, int masterHoleSetCode, System.Action<CreateReplayBattleResponse> success);
		/// <summary>
		/// masterHoleSetCode is required here, unlike the nullable one in
		/// CreateEncountReplayBattle.
		/// </summary>
		IEnumerator CreateReplayBattle(int characterId, int masterHoleSetCode, System.Action<CreateReplayBattleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// DebugRegisterUser
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator DebugRegisterUser(string loginId, string nickname, System.Action<DebugRegisterUserResponse> success);
		/// <summary>
		/// Two strings, loginId then nickname. DebugRemoveUser takes loginId alone.
		/// </summary>
		IEnumerator DebugRegisterUser(string loginId, string nickname, System.Action<DebugRegisterUserResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// DebugRemoveUser
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator DebugRemoveUser(string loginId, System.Action<DebugRemoveUserResponse> success);
		/// <summary>
		/// Keyed only by the loginId string used in DebugRegisterUser.
		/// </summary>
		IEnumerator DebugRemoveUser(string loginId, System.Action<DebugRemoveUserResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// DecideReplayBattleHole
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator DecideReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, System.Action<DecideReplayBattleHoleResponse> success);
		/// <summary>
		/// Same three ints in the same order as StartReplayBattleHole: characterId, replayBattleId,
		/// masterHoleCode.
		/// </summary>
		IEnumerator DecideReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, System.Action<DecideReplayBattleHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// EditCharacterItem
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator EditCharacterItem(int characterId, int characterItemId, int level, int skillLevel, System.Action<EditCharacterItemResponse> success);
		/// <summary>
		/// Four ints in a row (characterId, characterItemId, level, skillLevel); level and
		/// skillLevel in particular can be swapped without a compile error.
		/// </summary>
		IEnumerator EditCharacterItem(int characterId, int characterItemId, int level, int skillLevel, System.Action<EditCharacterItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// EditGuild
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator EditGuild(int guildId, int characterId, string name, string comment, bool? autoApproval, bool? autoKick, bool? recommended, System.Action<EditGuildResponse> success);
		/// <summary>
		/// Three nullable flags in the order autoApproval, autoKick, recommended. This differs from
		/// CreateGuild's order, and autoKick appears only here.
		/// </summary>
		IEnumerator EditGuild(int guildId, int characterId, string name, string comment, bool? autoApproval, bool? autoKick, bool? recommended, System.Action<EditGuildResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// EnchantEquipment
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator EnchantEquipment(int characterId, int baseCharacterItemId, int mergeCharacterItemId, System.Action<EnchantEquipmentResponse> success);
		/// <summary>
		/// Merges exactly one item id into the base item, where CombineEquipment takes a list.
		/// </summary>
		IEnumerator EnchantEquipment(int characterId, int baseCharacterItemId, int mergeCharacterItemId, System.Action<EnchantEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ErrorReport
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ErrorReport(string message, string version, int? characterId, double clientTime, string errorType, System.Action<ErrorReportResponse> success);
		/// <summary>
		/// characterId is nullable here, unlike the other methods taking characterId, so a report
		/// can be sent with no character. clientTime is the only double argument in the contract.
		/// </summary>
		IEnumerator ErrorReport(string message, string version, int? characterId, double clientTime, string errorType, System.Action<ErrorReportResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// FinishHole
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator FinishHole(int characterId, string sessionKey, int strokeCount, int playPoints, string playRecord, System.Action<FinishHoleResponse> success);
		/// <summary>
		/// Takes a sessionKey string, although StartHole takes none. strokeCount and playPoints are
		/// ints, and playRecord is a string.
		/// </summary>
		IEnumerator FinishHole(int characterId, string sessionKey, int strokeCount, int playPoints, string playRecord, System.Action<FinishHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// FinishNightmareStage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator FinishNightmareStage(int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, string playRecord, System.Action<FinishNightmareStageResponse> success);
		/// <summary>
		/// Uses playPoint (singular) and two strings, holeRecords then playRecord, which compile if
		/// swapped. The sessionKey is the same kind of string StartNightmareStage takes as input
		/// and GiveupNightmareStage also takes.
		/// </summary>
		IEnumerator FinishNightmareStage(int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, string playRecord, System.Action<FinishNightmareStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// FinishRealtimeBattle
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator FinishRealtimeBattle(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int firstId, int secondId, int thirdId, int fourthId, int firstStrokeCount, int secondStrokeCount, int thirdStrokeCount, int fourthStrokeCount, int firstPlayPoints, int secondPlayPoints, int thirdPlayPoints, int fourthPlayPoints, int firstScore, int secondScore, int thirdScore, int fourthScore, int firstUserId, int secondUserId, int thirdUserId, int fourthUserId, System.Action<FinishRealtimeBattleResponse> success);
		/// <summary>
		/// After the five room fields and characterId come five groups of four ints, one per player
		/// slot: ids, stroke counts, play points, scores and user ids. Counting roomName as the
		/// first argument, the third player's values sit at positions 9, 13, 17, 21 and 25. All of
		/// these are plain ints, so a slot mix-up is not caught.
		/// </summary>
		IEnumerator FinishRealtimeBattle(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int firstId, int secondId, int thirdId, int fourthId, int firstStrokeCount, int secondStrokeCount, int thirdStrokeCount, int fourthStrokeCount, int firstPlayPoints, int secondPlayPoints, int thirdPlayPoints, int fourthPlayPoints, int firstScore, int secondScore, int thirdScore, int fourthScore, int firstUserId, int secondUserId, int thirdUserId, int fourthUserId, System.Action<FinishRealtimeBattleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// FinishTrialEventStage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator FinishTrialEventStage(int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, System.Action<FinishTrialEventStageResponse> success);
		/// <summary>
		/// Takes trialEventCode and sessionKey but no stage number. StartTrialEventStage takes a
		/// stage number but no sessionKey.
		/// </summary>
		IEnumerator FinishTrialEventStage(int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, System.Action<FinishTrialEventStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// FinishTrialStage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator FinishTrialStage(int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, System.Action<FinishTrialStageResponse> success);
		/// <summary>
		/// Same as FinishTrialEventStage without the trialEventCode. result is a plain bool, and
		/// trophyCount, playPoint and clearTime are ints.
		/// </summary>
		IEnumerator FinishTrialStage(int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, System.Action<FinishTrialStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GachaExecute
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GachaExecute(int characterId, int gachaCode, int gachaDrawTypeCode, System.Action<GachaExecuteResponse> success);
		/// <summary>
		/// Extends the (characterId, gachaCode) pair used by the box calls with gachaDrawTypeCode.
		/// </summary>
		IEnumerator GachaExecute(int characterId, int gachaCode, int gachaDrawTypeCode, System.Action<GachaExecuteResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GameLogin
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GameLogin(string deviceUniqueId, string snsId, System.Action<GameLoginResponse> success);
		/// <summary>
		/// Same two strings, deviceUniqueId then snsId, as SnsActivate and SnsLogin.
		/// </summary>
		IEnumerator GameLogin(string deviceUniqueId, string snsId, System.Action<GameLoginResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetAchievement
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetAchievement(int userId, int characterId, System.Action<GetAchievementResponse> success);
		/// <summary>
		/// userId then characterId, both ints. GetScore, ListNotifications and InsertAchievement
		/// start the same way.
		/// </summary>
		IEnumerator GetAchievement(int userId, int characterId, System.Action<GetAchievementResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetAllItems
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetAllItems(int characterId, System.Action<GetAllItemsResponse> success);
		/// <summary>
		/// Takes only characterId, the same shape as ListCharacterItems and ListCharacterEquipment.
		/// </summary>
		IEnumerator GetAllItems(int characterId, System.Action<GetAllItemsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetCharacterInfo
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetCharacterInfo(int characterId, System.Action<GetCharacterInfoResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator GetCharacterInfo(int characterId, System.Action<GetCharacterInfoResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetCharacterTrialProgress
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetCharacterTrialProgress(int characterId, System.Action<GetCharacterTrialProgressResponse> success);
		/// <summary>
		/// Same single-characterId shape as GetTrialProgress, with a different response type.
		/// </summary>
		IEnumerator GetCharacterTrialProgress(int characterId, System.Action<GetCharacterTrialProgressResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetDistributionSerialCode
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetDistributionSerialCode(int characterId, int distributionCode, System.Action<GetDistributionSerialCodeResponse> success);
		/// <summary>
		/// Takes a distributionCode int. UseSerialCode takes its code as a string.
		/// </summary>
		IEnumerator GetDistributionSerialCode(int characterId, int distributionCode, System.Action<GetDistributionSerialCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetEventLogs
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetEventLogs(int characterId, System.Action<GetEventLogsResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator GetEventLogs(int characterId, System.Action<GetEventLogsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetGuildInfo
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetGuildInfo(int guildId, System.Action<GetGuildInfoResponse> success);
		/// <summary>
		/// Takes guildId with no acting characterId, unlike most guild calls.
		/// </summary>
		IEnumerator GetGuildInfo(int guildId, System.Action<GetGuildInfoResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetMagicboxConfig
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetMagicboxConfig(System.Action<GetMagicboxConfigResponse> success);
		/// <summary>
		/// No request arguments.
		/// </summary>
		IEnumerator GetMagicboxConfig(System.Action<GetMagicboxConfigResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetMembersTrialEventProgress
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetMembersTrialEventProgress(int guildId, int trialEventCode, System.Action<GetMembersTrialEventProgressResponse> success);
		/// <summary>
		/// Keyed by guildId, where GetTrialEventProgress takes characterId with the same
		/// trialEventCode.
		/// </summary>
		IEnumerator GetMembersTrialEventProgress(int guildId, int trialEventCode, System.Action<GetMembersTrialEventProgressResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetMembersTrialEventStageLogs
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetMembersTrialEventStageLogs(int guildId, int trialEventCode, System.Action<GetMembersTrialEventStageLogsResponse> success);
		/// <summary>
		/// Same (guildId, trialEventCode) shape as GetMembersTrialEventProgress.
		/// </summary>
		IEnumerator GetMembersTrialEventStageLogs(int guildId, int trialEventCode, System.Action<GetMembersTrialEventStageLogsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetMembersTrialProgress
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetMembersTrialProgress(int guildId, System.Action<GetMembersTrialProgressResponse> success);
		/// <summary>
		/// Takes only guildId.
		/// </summary>
		IEnumerator GetMembersTrialProgress(int guildId, System.Action<GetMembersTrialProgressResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetMembersTrialStageLogs
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetMembersTrialStageLogs(int guildId, int trialStageNumber, System.Action<GetMembersTrialStageLogsResponse> success);
		/// <summary>
		/// Pairs guildId with trialStageNumber, the name StartTrialStage and ConfirmTrialStage use.
		/// </summary>
		IEnumerator GetMembersTrialStageLogs(int guildId, int trialStageNumber, System.Action<GetMembersTrialStageLogsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetNightmareRewardLogs
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetNightmareRewardLogs(int characterId, System.Action<GetNightmareRewardLogsResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator GetNightmareRewardLogs(int characterId, System.Action<GetNightmareRewardLogsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetNightmareStageRecord
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetNightmareStageRecord(int characterId, int nightmareStageCode, System.Action<GetNightmareStageRecordResponse> success);
		/// <summary>
		/// nightmareStageCode is the same kind of code StartNightmareStage and
		/// ListNightmareStageRanking take.
		/// </summary>
		IEnumerator GetNightmareStageRecord(int characterId, int nightmareStageCode, System.Action<GetNightmareStageRecordResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetReplayBattle
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetReplayBattle(int characterId, int replayBattleId, System.Action<GetReplayBattleResponse> success);
		/// <summary>
		/// Same (characterId, replayBattleId) shape as GiveupReplayBattle.
		/// </summary>
		IEnumerator GetReplayBattle(int characterId, int replayBattleId, System.Action<GetReplayBattleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetReplayBattleRankLog
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetReplayBattleRankLog(int characterId, System.Action<GetReplayBattleRankLogResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator GetReplayBattleRankLog(int characterId, System.Action<GetReplayBattleRankLogResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetScore
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetScore(int userId, int characterId, System.Action<GetScoreResponse> success);
		/// <summary>
		/// userId before characterId, both ints.
		/// </summary>
		IEnumerator GetScore(int userId, int characterId, System.Action<GetScoreResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetTeamEventInfo
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetTeamEventInfo(int characterId, int teamEventCode, System.Action<GetTeamEventInfoResponse> success);
		/// <summary>
		/// Same (characterId, teamEventCode) shape as GetTeamEventProgress.
		/// </summary>
		IEnumerator GetTeamEventInfo(int characterId, int teamEventCode, System.Action<GetTeamEventInfoResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetTeamEventProgress
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetTeamEventProgress(int characterId, int teamEventCode, System.Action<GetTeamEventProgressResponse> success);
		/// <summary>
		/// Same arguments as GetTeamEventInfo.
		/// </summary>
		IEnumerator GetTeamEventProgress(int characterId, int teamEventCode, System.Action<GetTeamEventProgressResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetToken
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetToken(string identifier, System.Action<GetTokenResponse> success);
		/// <summary>
		/// Takes the identifier string, the same kind of value RestoreAccount takes as its third
		/// argument.
		/// </summary>
		IEnumerator GetToken(string identifier, System.Action<GetTokenResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetTournamentScore
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetTournamentScore(int characterId, int eventCode, System.Action<GetTournamentScoreResponse> success);
		/// <summary>
		/// Shares eventCode with ListTournamentRankings, which adds a pointType.
		/// </summary>
		IEnumerator GetTournamentScore(int characterId, int eventCode, System.Action<GetTournamentScoreResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetTrialEventProgress
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetTrialEventProgress(int characterId, int trialEventCode, System.Action<GetTrialEventProgressResponse> success);
		/// <summary>
		/// characterId with trialEventCode. The guild-wide form is GetMembersTrialEventProgress.
		/// </summary>
		IEnumerator GetTrialEventProgress(int characterId, int trialEventCode, System.Action<GetTrialEventProgressResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetTrialProgress
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetTrialProgress(int characterId, System.Action<GetTrialProgressResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator GetTrialProgress(int characterId, System.Action<GetTrialProgressResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetUserFlags
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetUserFlags(System.Action<GetUserFlagsResponse> success);
		/// <summary>
		/// No request arguments. SetUserFlag writes flags as key and value strings.
		/// </summary>
		IEnumerator GetUserFlags(System.Action<GetUserFlagsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetUserInfo
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetUserInfo(System.Action<GetUserInfoResponse> success);
		/// <summary>
		/// No request arguments.
		/// </summary>
		IEnumerator GetUserInfo(System.Action<GetUserInfoResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GetUserTotalPayCp
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GetUserTotalPayCp(System.Action<GetUserTotalPayCpResponse> success);
		/// <summary>
		/// No request arguments.
		/// </summary>
		IEnumerator GetUserTotalPayCp(System.Action<GetUserTotalPayCpResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GiveupNightmareStage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GiveupNightmareStage(int characterId, string sessionKey, System.Action<GiveupNightmareStageResponse> success);
		/// <summary>
		/// Takes the sessionKey string, as FinishNightmareStage does, but no nightmareStageCode.
		/// </summary>
		IEnumerator GiveupNightmareStage(int characterId, string sessionKey, System.Action<GiveupNightmareStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// GiveupReplayBattle
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator GiveupReplayBattle(int characterId, int replayBattleId, System.Action<GiveupReplayBattleResponse> success);
		/// <summary>
		/// Same (characterId, replayBattleId) shape as GetReplayBattle.
		/// </summary>
		IEnumerator GiveupReplayBattle(int characterId, int replayBattleId, System.Action<GiveupReplayBattleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// InsertAchievement
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator InsertAchievement(int userId, int characterId, string googleAchievementKey, string googleAchievementId, System.Action<InsertAchievementResponse> success);
		/// <summary>
		/// Two strings follow userId and characterId, the key before the id. Swapping them
		/// compiles.
		/// </summary>
		IEnumerator InsertAchievement(int userId, int characterId, string googleAchievementKey, string googleAchievementId, System.Action<InsertAchievementResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// InsertMagicboxLogin
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator InsertMagicboxLogin(int userId, int characterId, string mbAccessToken, System.Action<InsertMagicboxLoginResponse> success);
		/// <summary>
		/// The token is a single string after userId and characterId.
		/// </summary>
		IEnumerator InsertMagicboxLogin(int userId, int characterId, string mbAccessToken, System.Action<InsertMagicboxLoginResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// JoinGuild
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator JoinGuild(int characterId, int guildId, System.Action<JoinGuildResponse> success);
		/// <summary>
		/// Takes characterId before guildId, the reverse of CreateGuildRequestApply and most guild
		/// calls. Both are ints, so swapping them compiles.
		/// </summary>
		IEnumerator JoinGuild(int characterId, int guildId, System.Action<JoinGuildResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// KickMember
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator KickMember(int guildId, int characterId, int kickedCharacterId, System.Action<KickMemberResponse> success);
		/// <summary>
		/// guildId, then the acting characterId, then kickedCharacterId.
		/// </summary>
		IEnumerator KickMember(int guildId, int characterId, int kickedCharacterId, System.Action<KickMemberResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// LastEnabledCourse
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator LastEnabledCourse(int characterId, System.Action<LastEnabledCourseResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator LastEnabledCourse(int characterId, System.Action<LastEnabledCourseResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// LastGuildMessage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator LastGuildMessage(int guildId, int characterId, System.Action<LastGuildMessageResponse> success);
		/// <summary>
		/// guildId then characterId. LastOwnGuildMessage drops the guildId.
		/// </summary>
		IEnumerator LastGuildMessage(int guildId, int characterId, System.Action<LastGuildMessageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// LastOwnGuildMessage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator LastOwnGuildMessage(int characterId, System.Action<LastOwnGuildMessageResponse> success);
		/// <summary>
		/// Takes characterId with no guildId.
		/// </summary>
		IEnumerator LastOwnGuildMessage(int characterId, System.Action<LastOwnGuildMessageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListAvatarCustomizeByAttachPoint
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListAvatarCustomizeByAttachPoint(int characterId, int attachPoint, System.Action<ListAvatarCustomizeByAttachPointResponse> success);
		/// <summary>
		/// Same (characterId, attachPoint) shape as ListEquipmentByAttachPoint.
		/// </summary>
		IEnumerator ListAvatarCustomizeByAttachPoint(int characterId, int attachPoint, System.Action<ListAvatarCustomizeByAttachPointResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListBillings
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListBillings(int characterId, int storeType, System.Action<ListBillingsResponse> success);
		/// <summary>
		/// storeType is an unconstrained int next to characterId.
		/// </summary>
		IEnumerator ListBillings(int characterId, int storeType, System.Action<ListBillingsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListCharacterEquipment
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListCharacterEquipment(int characterId, System.Action<ListCharacterEquipmentResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator ListCharacterEquipment(int characterId, System.Action<ListCharacterEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListCharacterItems
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListCharacterItems(int characterId, System.Action<ListCharacterItemsResponse> success);
		/// <summary>
		/// Same shape as GetAllItems.
		/// </summary>
		IEnumerator ListCharacterItems(int characterId, System.Action<ListCharacterItemsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListEnabledFeatures
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListEnabledFeatures(System.Action<ListEnabledFeaturesResponse> success);
		/// <summary>
		/// No request arguments.
		/// </summary>
		IEnumerator ListEnabledFeatures(System.Action<ListEnabledFeaturesResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListEquipmentByAttachPoint
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListEquipmentByAttachPoint(int characterId, int attachPoint, System.Action<ListEquipmentByAttachPointResponse> success);
		/// <summary>
		/// Same arguments as ListAvatarCustomizeByAttachPoint.
		/// </summary>
		IEnumerator ListEquipmentByAttachPoint(int characterId, int attachPoint, System.Action<ListEquipmentByAttachPointResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListGachaLog
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListGachaLog(int characterId, int page, System.Action<ListGachaLogResponse> success);
		/// <summary>
		/// page is a plain int here, while ListGuildMessages, ListOwnGuildMessages and
		/// ListPresentItems take a nullable page.
		/// </summary>
		IEnumerator ListGachaLog(int characterId, int page, System.Action<ListGachaLogResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListGuildInvitations
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListGuildInvitations(int characterId, System.Action<ListGuildInvitationsResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator ListGuildInvitations(int characterId, System.Action<ListGuildInvitationsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListGuildMembers
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListGuildMembers(int guildId, System.Action<ListGuildMembersResponse> success);
		/// <summary>
		/// Takes only guildId.
		/// </summary>
		IEnumerator ListGuildMembers(int guildId, System.Action<ListGuildMembersResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListGuildMessages
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListGuildMessages(int guildId, int characterId, int? page, System.Action<ListGuildMessagesResponse> success);
		/// <summary>
		/// page is nullable, so it may be omitted with null.
		/// </summary>
		IEnumerator ListGuildMessages(int guildId, int characterId, int? page, System.Action<ListGuildMessagesResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListGuildRequests
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListGuildRequests(int guildId, int characterId, System.Action<ListGuildRequestsResponse> success);
		/// <summary>
		/// guildId then characterId.
		/// </summary>
		IEnumerator ListGuildRequests(int guildId, int characterId, System.Action<ListGuildRequestsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListInvitableCharacters
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListInvitableCharacters(int characterId, System.Action<ListInvitableCharactersResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator ListInvitableCharacters(int characterId, System.Action<ListInvitableCharactersResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListNightmareStageRanking
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListNightmareStageRanking(int characterId, int nightmareStageCode, int startingRank, System.Action<ListNightmareStageRankingResponse> success);
		/// <summary>
		/// startingRank is an int, as in ListRanking and ListReplayBattleRanking.
		/// </summary>
		IEnumerator ListNightmareStageRanking(int characterId, int nightmareStageCode, int startingRank, System.Action<ListNightmareStageRankingResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListNotifications
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListNotifications(int userId, int characterId, System.Action<ListNotificationsResponse> success);
		/// <summary>
		/// userId then characterId.
		/// </summary>
		IEnumerator ListNotifications(int userId, int characterId, System.Action<ListNotificationsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListOwnGuildMessages
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListOwnGuildMessages(int characterId, int? page, System.Action<ListOwnGuildMessagesResponse> success);
		/// <summary>
		/// Like ListGuildMessages without the guildId, with a nullable page.
		/// </summary>
		IEnumerator ListOwnGuildMessages(int characterId, int? page, System.Action<ListOwnGuildMessagesResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListPresentItems
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListPresentItems(int characterId, int? page, System.Action<ListPresentItemsResponse> success);
		/// <summary>
		/// page is nullable.
		/// </summary>
		IEnumerator ListPresentItems(int characterId, int? page, System.Action<ListPresentItemsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListRanking
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListRanking(int characterId, int rankingType, int rankingGroupType, int startingRank, System.Action<ListRankingResponse> success);
		/// <summary>
		/// Four ints in a row (characterId, rankingType, rankingGroupType, startingRank); the two
		/// type codes can be swapped without a compile error.
		/// </summary>
		IEnumerator ListRanking(int characterId, int rankingType, int rankingGroupType, int startingRank, System.Action<ListRankingResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListRankingHistory
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListRankingHistory(int characterId, System.Action<ListRankingHistoryResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator ListRankingHistory(int characterId, System.Action<ListRankingHistoryResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListReplayBattleRanking
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListReplayBattleRanking(int characterId, int startingRank, System.Action<ListReplayBattleRankingResponse> success);
		/// <summary>
		/// characterId then startingRank.
		/// </summary>
		IEnumerator ListReplayBattleRanking(int characterId, int startingRank, System.Action<ListReplayBattleRankingResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListStamps
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListStamps(int characterId, System.Action<ListStampsResponse> success);
		/// <summary>
		/// Identified by characterId alone. SaveStampPosition writes the stamp codes.
		/// </summary>
		IEnumerator ListStamps(int characterId, System.Action<ListStampsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListTournamentRankings
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListTournamentRankings(int characterId, int eventCode, int pointType, System.Action<ListTournamentRankingsResponse> success);
		/// <summary>
		/// Adds pointType to the (characterId, eventCode) pair used by GetTournamentScore.
		/// </summary>
		IEnumerator ListTournamentRankings(int characterId, int eventCode, int pointType, System.Action<ListTournamentRankingsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListTradeShopLog
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListTradeShopLog(int characterId, System.Action<ListTradeShopLogResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator ListTradeShopLog(int characterId, System.Action<ListTradeShopLogResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ListTransferableGuilds
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ListTransferableGuilds(int characterId, System.Action<ListTransferableGuildsResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator ListTransferableGuilds(int characterId, System.Action<ListTransferableGuildsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// LockHole
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator LockHole(int characterId, int masterHoleCode, System.Action<LockHoleResponse> success);
		/// <summary>
		/// Same (characterId, masterHoleCode) shape as UnlockHole.
		/// </summary>
		IEnumerator LockHole(int characterId, int masterHoleCode, System.Action<LockHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// LoginBonus
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator LoginBonus(int characterId, System.Action<LoginBonusResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator LoginBonus(int characterId, System.Action<LoginBonusResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// LoginLogin
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator LoginLogin(string loginId, string version, string baseLogin, string deviceInfo, System.Action<LoginLoginResponse> success);
		/// <summary>
		/// Four strings in a row (loginId, version, baseLogin, deviceInfo), so their order is not
		/// checked by the compiler.
		/// </summary>
		IEnumerator LoginLogin(string loginId, string version, string baseLogin, string deviceInfo, System.Action<LoginLoginResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// MatchingReplayBattleSecondSeason
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator MatchingReplayBattleSecondSeason(int characterId, System.Action<MatchingReplayBattleSecondSeasonResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator MatchingReplayBattleSecondSeason(int characterId, System.Action<MatchingReplayBattleSecondSeasonResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// Monitorid
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator Monitorid(int userId, System.Action<MonitoridResponse> success);
		/// <summary>
		/// Takes only a userId.
		/// </summary>
		IEnumerator Monitorid(int userId, System.Action<MonitoridResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// RankingTop
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator RankingTop(int characterId, System.Action<RankingTopResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator RankingTop(int characterId, System.Action<RankingTopResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ReceiveAllPresentItem
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ReceiveAllPresentItem(int characterId, int receiveTypeCode, System.Action<ReceiveAllPresentItemResponse> success);
		/// <summary>
		/// Takes a receiveTypeCode in place of the explicit id list ReceivePresentItem uses.
		/// </summary>
		IEnumerator ReceiveAllPresentItem(int characterId, int receiveTypeCode, System.Action<ReceiveAllPresentItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ReceivePresentItem
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ReceivePresentItem(int characterId, List<int> presentIds, System.Action<ReceivePresentItemResponse> success);
		/// <summary>
		/// presentIds is a List&lt;int&gt; with non-nullable entries.
		/// </summary>
		IEnumerator ReceivePresentItem(int characterId, List<int> presentIds, System.Action<ReceivePresentItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// RecommendedGuilds
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator RecommendedGuilds(int characterId, System.Action<RecommendedGuildsResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator RecommendedGuilds(int characterId, System.Action<RecommendedGuildsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// RejectGuildRequest
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator RejectGuildRequest(int characterId, int? guildRequestId, System.Action<RejectGuildRequestResponse> success);
		/// <summary>
		/// Same argument list as AcceptGuildRequest.
		/// </summary>
		IEnumerator RejectGuildRequest(int characterId, int? guildRequestId, System.Action<RejectGuildRequestResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// RemoveCharacterItem
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator RemoveCharacterItem(int characterId, int masterItemCode, int amount, System.Action<RemoveCharacterItemResponse> success);
		/// <summary>
		/// Mirrors AddCharacterItem: masterItemCode and amount after characterId.
		/// </summary>
		IEnumerator RemoveCharacterItem(int characterId, int masterItemCode, int amount, System.Action<RemoveCharacterItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ResetCharacter
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ResetCharacter(int characterId, System.Action<ResetCharacterResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator ResetCharacter(int characterId, System.Action<ResetCharacterResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// ResetUser
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator ResetUser(System.Action<ResetUserResponse> success);
		/// <summary>
		/// No request arguments.
		/// </summary>
		IEnumerator ResetUser(System.Action<ResetUserResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// RestoreAccount
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator RestoreAccount(string code, string token, string identifier, System.Action<RestoreAccountResponse> success);
		/// <summary>
		/// code and token in the same order as ConfirmAccount, then identifier, all strings.
		/// </summary>
		IEnumerator RestoreAccount(string code, string token, string identifier, System.Action<RestoreAccountResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// RetireAllUnfinishedReplayBattle
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator RetireAllUnfinishedReplayBattle(int characterId, System.Action<RetireAllUnfinishedReplayBattleResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator RetireAllUnfinishedReplayBattle(int characterId, System.Action<RetireAllUnfinishedReplayBattleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SaveHolePlayRecord
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SaveHolePlayRecord(int replayBattleId, int masterHoleCode, int characterId, string playRecord, System.Action<SaveHolePlayRecordResponse> success);
		/// <summary>
		/// characterId comes third here, after replayBattleId and masterHoleCode, unlike most calls
		/// that open with it. All three are ints, so order errors compile.
		/// </summary>
		IEnumerator SaveHolePlayRecord(int replayBattleId, int masterHoleCode, int characterId, string playRecord, System.Action<SaveHolePlayRecordResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SaveRealtimeActivity
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SaveRealtimeActivity(string roomName, string roomDisplayName, int? creatorId, int? roomState, int? realtimeBattleId, int characterId, string param1, string param2, string param3, string activityType, System.Action<SaveRealtimeActivityResponse> success);
		/// <summary>
		/// creatorId and roomState are nullable here, though they are plain ints in the other
		/// realtime calls. param1 to param3 and activityType are free strings.
		/// </summary>
		IEnumerator SaveRealtimeActivity(string roomName, string roomDisplayName, int? creatorId, int? roomState, int? realtimeBattleId, int characterId, string param1, string param2, string param3, string activityType, System.Action<SaveRealtimeActivityResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SaveRealtimeBattlePlayRecord
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SaveRealtimeBattlePlayRecord(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterHoleSetCode, int masterHoleCode, string playRecord, int strokeCount, int score, int playPoints, int ringCount, System.Action<SaveRealtimeBattlePlayRecordResponse> success);
		/// <summary>
		/// After the room fields come characterId, masterHoleSetCode and masterHoleCode. playRecord
		/// is a string, followed by the ints strokeCount, score, playPoints and ringCount.
		/// </summary>
		IEnumerator SaveRealtimeBattlePlayRecord(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterHoleSetCode, int masterHoleCode, string playRecord, int strokeCount, int score, int playPoints, int ringCount, System.Action<SaveRealtimeBattlePlayRecordResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SaveRealtimeChatLog
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SaveRealtimeChatLog(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int spokeAt, string chatType, string message, string otherMemberIds, System.Action<SaveRealtimeChatLogResponse> success);
		/// <summary>
		/// spokeAt is an int, and otherMemberIds is passed as one string, not a list.
		/// </summary>
		IEnumerator SaveRealtimeChatLog(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int spokeAt, string chatType, string message, string otherMemberIds, System.Action<SaveRealtimeChatLogResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SaveStampPosition
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SaveStampPosition(int characterId, List<int?> stampCodes, System.Action<SaveStampPositionResponse> success);
		/// <summary>
		/// stampCodes is a List&lt;int?&gt;, so entries may be null.
		/// </summary>
		IEnumerator SaveStampPosition(int characterId, List<int?> stampCodes, System.Action<SaveStampPositionResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SaveTranshipmentPassword
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SaveTranshipmentPassword(string token, System.Action<SaveTranshipmentPasswordResponse> success);
		/// <summary>
		/// Takes only a token string.
		/// </summary>
		IEnumerator SaveTranshipmentPassword(string token, System.Action<SaveTranshipmentPasswordResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SaveTutorialProgress
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SaveTutorialProgress(int tutorialStep, System.Action<SaveTutorialProgressResponse> success);
		/// <summary>
		/// Takes only tutorialStep, with no characterId.
		/// </summary>
		IEnumerator SaveTutorialProgress(int tutorialStep, System.Action<SaveTutorialProgressResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SearchGuild
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SearchGuild(int characterId, string name, System.Action<SearchGuildResponse> success);
		/// <summary>
		/// characterId with a name string.
		/// </summary>
		IEnumerator SearchGuild(int characterId, string name, System.Action<SearchGuildResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SelectCharacter
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SelectCharacter(int characterId, System.Action<SelectCharacterResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator SelectCharacter(int characterId, System.Action<SelectCharacterResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SellCharacterEquipment
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SellCharacterEquipment(int characterId, List<int> characterItemList, System.Action<SellCharacterEquipmentResponse> success);
		/// <summary>
		/// characterItemList is a List&lt;int&gt; with non-nullable entries.
		/// </summary>
		IEnumerator SellCharacterEquipment(int characterId, List<int> characterItemList, System.Action<SellCharacterEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SellCharacterItem
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SellCharacterItem(int characterId, int characterItemId, int amount, System.Action<SellCharacterItemResponse> success);
		/// <summary>
		/// Uses characterItemId with an amount, where RemoveCharacterItem uses masterItemCode.
		/// </summary>
		IEnumerator SellCharacterItem(int characterId, int characterItemId, int amount, System.Action<SellCharacterItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SendReward
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SendReward(int userId, int characterId, int total, System.Action<SendRewardResponse> success);
		/// <summary>
		/// userId, characterId, then total, all ints.
		/// </summary>
		IEnumerator SendReward(int userId, int characterId, int total, System.Action<SendRewardResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SetUserFlag
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SetUserFlag(string key, string value, System.Action<SetUserFlagResponse> success);
		/// <summary>
		/// Both key and value are strings.
		/// </summary>
		IEnumerator SetUserFlag(string key, string value, System.Action<SetUserFlagResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SnsActivate
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SnsActivate(string deviceUniqueId, string snsId, System.Action<SnsActivateResponse> success);
		/// <summary>
		/// Same two strings as GameLogin and SnsLogin.
		/// </summary>
		IEnumerator SnsActivate(string deviceUniqueId, string snsId, System.Action<SnsActivateResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SnsLogin
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SnsLogin(string deviceUniqueId, string snsId, System.Action<SnsLoginResponse> success);
		/// <summary>
		/// Same arguments as SnsActivate.
		/// </summary>
		IEnumerator SnsLogin(string deviceUniqueId, string snsId, System.Action<SnsLoginResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// StartHole
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator StartHole(int characterId, int masterHoleCode, System.Action<StartHoleResponse> success);
		/// <summary>
		/// Takes no sessionKey, although FinishHole needs one.
		/// </summary>
		IEnumerator StartHole(int characterId, int masterHoleCode, System.Action<StartHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// StartNightmareStage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator StartNightmareStage(int characterId, int nightmareStageCode, string sessionKey, System.Action<StartNightmareStageResponse> success);
		/// <summary>
		/// Takes sessionKey as an input, so the caller supplies it. FinishNightmareStage and
		/// GiveupNightmareStage take the same kind of string.
		/// </summary>
		IEnumerator StartNightmareStage(int characterId, int nightmareStageCode, string sessionKey, System.Action<StartNightmareStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// StartReplayBattleHole
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator StartReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, System.Action<StartReplayBattleHoleResponse> success);
		/// <summary>
		/// Same arguments as DecideReplayBattleHole.
		/// </summary>
		IEnumerator StartReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, System.Action<StartReplayBattleHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// StartTrialEventStage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator StartTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, System.Action<StartTrialEventStageResponse> success);
		/// <summary>
		/// Takes no sessionKey, though FinishTrialEventStage does.
		/// </summary>
		IEnumerator StartTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, System.Action<StartTrialEventStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// StartTrialStage
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator StartTrialStage(int characterId, int trialStageNumber, System.Action<StartTrialStageResponse> success);
		/// <summary>
		/// Takes no sessionKey, though FinishTrialStage does.
		/// </summary>
		IEnumerator StartTrialStage(int characterId, int trialStageNumber, System.Action<StartTrialStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// SwitchLockCharacterEquipment
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator SwitchLockCharacterEquipment(int characterId, int characterItemId, System.Action<SwitchLockCharacterEquipmentResponse> success);
		/// <summary>
		/// Carries only the item id, with no lock flag argument.
		/// </summary>
		IEnumerator SwitchLockCharacterEquipment(int characterId, int characterItemId, System.Action<SwitchLockCharacterEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// UnlockAllHoles
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator UnlockAllHoles(int characterId, System.Action<UnlockAllHolesResponse> success);
		/// <summary>
		/// Identified by characterId alone.
		/// </summary>
		IEnumerator UnlockAllHoles(int characterId, System.Action<UnlockAllHolesResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// UnlockHole
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator UnlockHole(int characterId, int masterHoleCode, System.Action<UnlockHoleResponse> success);
		/// <summary>
		/// Same shape as LockHole.
		/// </summary>
		IEnumerator UnlockHole(int characterId, int masterHoleCode, System.Action<UnlockHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// UnlockedHoleList
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator UnlockedHoleList(int characterId, System.Action<UnlockedHoleListResponse> success);
		/// <summary>
		/// Same shape as CharacterUnlockedHoleList.
		/// </summary>
		IEnumerator UnlockedHoleList(int characterId, System.Action<UnlockedHoleListResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// UseCharacterItem
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator UseCharacterItem(int characterId, int characterItemId, System.Action<UseCharacterItemResponse> success);
		/// <summary>
		/// Has no amount argument, unlike SellCharacterItem.
		/// </summary>
		IEnumerator UseCharacterItem(int characterId, int characterItemId, System.Action<UseCharacterItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// UseInviteCode
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator UseInviteCode(int characterId, string inviteCode, System.Action<UseInviteCodeResponse> success);
		/// <summary>
		/// The code is a string after characterId.
		/// </summary>
		IEnumerator UseInviteCode(int characterId, string inviteCode, System.Action<UseInviteCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// UsePassCode
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator UsePassCode(int characterId, string passCode, System.Action<UsePassCodeResponse> success);
		/// <summary>
		/// Same shape as UseInviteCode.
		/// </summary>
		IEnumerator UsePassCode(int characterId, string passCode, System.Action<UsePassCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// UseSerialCode
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator UseSerialCode(int characterId, string serialCode, System.Action<UseSerialCodeResponse> success);
		/// <summary>
		/// Takes the code as a string, unlike the int distributionCode of
		/// GetDistributionSerialCode.
		/// </summary>
		IEnumerator UseSerialCode(int characterId, string serialCode, System.Action<UseSerialCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

		/// <summary>
		/// VerifyPurchaseTransaction
		/// 
		/// パスパラメータ: なし
		/// </summary>
		IEnumerator VerifyPurchaseTransaction(int userId, int characterId, string productId, System.Action<VerifyPurchaseTransactionResponse> success);
		/// <summary>
		/// userId, characterId, then productId as a string.
		/// </summary>
		IEnumerator VerifyPurchaseTransaction(int userId, int characterId, string productId, System.Action<VerifyPurchaseTransactionResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress);

	}
}
