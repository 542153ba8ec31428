/*
 * Routes each endpoint call in this part of APIDummyServer to one of two places: a settable
 * per-endpoint delegate, or, when that delegate is null, the matching method on _api with the same
 * arguments. Each endpoint has a short overload that passes null for the error, cancellation and
 * progress parameters and forwards to a full overload, which holds the branch. In both branches a
 * null error handler is replaced by the class's ErrorHandler before anything is passed on. The
 * delegate branch packs the arguments into a new request object and leaves out the cancellation
 * and progress callbacks, while the _api branch passes all of them through. Neither branch
 * advances the IEnumerator it returns; driving it is left to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace IxreLix.Network
{
    public partial class APIDummyServer : APIInterface
    {
        /// <summary>
        /// Only the full form of ClearTrialStage appears here. It follows the same pattern as the
        /// endpoints below: ClearTrialStageLogic is consulted first, and the call falls back to
        /// _api when it is null.
        /// </summary>
        public IEnumerator ClearTrialStage(int characterId, int stageNumber, Action<ClearTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A non-null delegate takes over the whole call, and _api.ClearTrialStage is not
            // called on this path.
            if (ClearTrialStageLogic != null)
            {
                // The delegate is invoked at once and its IEnumerator is returned as is. The
                // request object has no slot for throwIfCancelRequested or reportProgress, so
                // those two callbacks never reach the replacement logic.
                return ClearTrialStageLogic(new ClearTrialStageRequest
                {
                    CharacterId = characterId,
                    StageNumber = stageNumber,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // This is the fallback when no delegate is set. Every argument is forwarded in the
            // same order, with error swapped for ErrorHandler when null, so both branches use the
            // same error handler for a given call.
            return _api.ClearTrialStage(
                characterId,
                stageNumber,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Replacement logic for CombineEquipment. It starts null, so calls go to _api until
        /// something assigns it. Assigning null again restores the pass-through.
        /// </summary>
        public Func<CombineEquipmentRequest, IEnumerator> CombineEquipmentLogic { get; set; }

        /// <summary>
        /// Convenience form for callers with no error, cancel or progress callbacks. All three are
        /// passed as null, so the full overload falls back to ErrorHandler for errors and hands
        /// null cancel and progress callbacks to _api.
        /// </summary>
        public IEnumerator CombineEquipment(int characterId, int baseCharacterItemId, List<int> mergeCharacterItemIdList, Action<CombineEquipmentResponse> success)
        {
            return CombineEquipment(characterId, baseCharacterItemId, mergeCharacterItemIdList, success, null, null, null);
        }

        /// <summary>
        /// Worked example: CombineEquipment(7, 12, a list holding 3 and 4, cb) with no delegate set
        /// reaches _api.CombineEquipment(7, 12, that list, cb, ErrorHandler, null, null).
        /// </summary>
        public IEnumerator CombineEquipment(int characterId, int baseCharacterItemId, List<int> mergeCharacterItemIdList, Action<CombineEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (CombineEquipmentLogic != null)
            {
                // The list goes into MergeCharacterItemIdList with no null or empty check in this
                // method. Whatever the caller supplied is what the delegate has to handle.
                return CombineEquipmentLogic(new CombineEquipmentRequest
                {
                    CharacterId = characterId,
                    BaseCharacterItemId = baseCharacterItemId,
                    MergeCharacterItemIdList = mergeCharacterItemIdList,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // throwIfCancelRequested and reportProgress reach _api unchanged; when the call came
            // through the short overload, both are null.
            return _api.CombineEquipment(
                characterId,
                baseCharacterItemId,
                mergeCharacterItemIdList,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Replacement for ConfirmAccount. It follows the same rule as the other Logic properties:
        /// null means pass-through to _api.
        /// </summary>
        public Func<ConfirmAccountRequest, IEnumerator> ConfirmAccountLogic { get; set; }

        /// <summary>
        /// Code and token are forwarded without any validation at this layer, so null or empty
        /// strings travel on as given.
        /// </summary>
        public IEnumerator ConfirmAccount(string code, string token, Action<ConfirmAccountResponse> success)
        {
            return ConfirmAccount(code, token, success, null, null, null);
        }

        /// <summary>
        /// In this full form, the only change made to any argument is error ?? ErrorHandler;
        /// everything else is forwarded verbatim.
        /// </summary>
        public IEnumerator ConfirmAccount(string code, string token, Action<ConfirmAccountResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ConfirmAccountLogic != null)
            {
                // Only Code, Token and the two outcome callbacks go into the request. This method
                // never calls Success or Error itself, so whether and when they run is up to the
                // delegate.
                return ConfirmAccountLogic(new ConfirmAccountRequest
                {
                    Code = code,
                    Token = token,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Without a delegate, both the call and the way its outcome is reported depend
            // entirely on _api.ConfirmAccount.
            return _api.ConfirmAccount(
                code,
                token,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Per-endpoint override for ConfirmHole, read on every call. Assigning it between two
        /// calls changes the routing of the second call.
        /// </summary>
        public Func<ConfirmHoleRequest, IEnumerator> ConfirmHoleLogic { get; set; }

        /// <summary>
        /// Short form: forwards characterId and masterHoleCode with null error, cancel and progress
        /// callbacks.
        /// </summary>
        public IEnumerator ConfirmHole(int characterId, int masterHoleCode, Action<ConfirmHoleResponse> success)
        {
            return ConfirmHole(characterId, masterHoleCode, success, null, null, null);
        }

        public IEnumerator ConfirmHole(int characterId, int masterHoleCode, Action<ConfirmHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The branch is chosen per call by checking the property, so there is no cached
            // routing to reset.
            if (ConfirmHoleLogic != null)
            {
                // The request carries CharacterId, MasterHoleCode, Success and an Error that is
                // never null unless ErrorHandler itself is null.
                return ConfirmHoleLogic(new ConfirmHoleRequest
                {
                    CharacterId = characterId,
                    MasterHoleCode = masterHoleCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Pass-through path; the argument order here must match _api.ConfirmHole's parameter
            // order, since both ids are ints and a swap would still compile.
            return _api.ConfirmHole(
                characterId,
                masterHoleCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for ConfirmTrialEventStage, the endpoint taking three int identifiers.
        /// </summary>
        public Func<ConfirmTrialEventStageRequest, IEnumerator> ConfirmTrialEventStageLogic { get; set; }

        /// <summary>
        /// Short form; trialEventCode and trialEventStageNumber keep their positions when forwarded
        /// to the full overload.
        /// </summary>
        public IEnumerator ConfirmTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, Action<ConfirmTrialEventStageResponse> success)
        {
            return ConfirmTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, null, null, null);
        }

        public IEnumerator ConfirmTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, Action<ConfirmTrialEventStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ConfirmTrialEventStageLogic != null)
            {
                // All three ints are copied into named request fields, so the delegate reads them
                // by name rather than by position.
                return ConfirmTrialEventStageLogic(new ConfirmTrialEventStageRequest
                {
                    CharacterId = characterId,
                    TrialEventCode = trialEventCode,
                    TrialEventStageNumber = trialEventStageNumber,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Here the three ints are positional. Reordering any two of them in this call would
            // compile without complaint and send the values to the wrong parameters of
            // _api.ConfirmTrialEventStage.
            return _api.ConfirmTrialEventStage(
                characterId,
                trialEventCode,
                trialEventStageNumber,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for ConfirmTrialStage; it is distinct from ConfirmTrialEventStageLogic above,
        /// and setting one does not affect the other.
        /// </summary>
        public Func<ConfirmTrialStageRequest, IEnumerator> ConfirmTrialStageLogic { get; set; }

        /// <summary>
        /// Short form: trialStageNumber is forwarded as given, with no range check on it or on
        /// characterId.
        /// </summary>
        public IEnumerator ConfirmTrialStage(int characterId, int trialStageNumber, Action<ConfirmTrialStageResponse> success)
        {
            return ConfirmTrialStage(characterId, trialStageNumber, success, null, null, null);
        }

        public IEnumerator ConfirmTrialStage(int characterId, int trialStageNumber, Action<ConfirmTrialStageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ConfirmTrialStageLogic != null)
            {
                // The request field is named TrialStageNumber, matching the parameter, while
                // ClearTrialStage uses StageNumber for its own request type.
                return ConfirmTrialStageLogic(new ConfirmTrialStageRequest
                {
                    CharacterId = characterId,
                    TrialStageNumber = trialStageNumber,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api with the full callback set.
            return _api.ConfirmTrialStage(
                characterId,
                trialStageNumber,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for ConfirmUserAppReward, which takes no data arguments.
        /// </summary>
        public Func<ConfirmUserAppRewardRequest, IEnumerator> ConfirmUserAppRewardLogic { get; set; }

        /// <summary>
        /// Short form: with only a success callback supplied, the full overload fills the remaining
        /// three parameters with null.
        /// </summary>
        public IEnumerator ConfirmUserAppReward(Action<ConfirmUserAppRewardResponse> success)
        {
            return ConfirmUserAppReward(success, null, null, null);
        }

        public IEnumerator ConfirmUserAppReward(Action<ConfirmUserAppRewardResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ConfirmUserAppRewardLogic != null)
            {
                // The request holds nothing but the two outcome callbacks, so a replacement
                // delegate can only report results through them.
                return ConfirmUserAppRewardLogic(new ConfirmUserAppRewardRequest
                {
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // The fallback passes only callbacks, because this endpoint has no data parameters to
            // forward.
            return _api.ConfirmUserAppReward(
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for ConsumeAndroidReceipt. A replacement delegate receives the purchase data
        /// and signature strings directly.
        /// </summary>
        public Func<ConsumeAndroidReceiptRequest, IEnumerator> ConsumeAndroidReceiptLogic { get; set; }

        /// <summary>
        /// Short form; purchaseData and signature are forwarded as opaque strings, and nothing here
        /// parses or verifies them.
        /// </summary>
        public IEnumerator ConsumeAndroidReceipt(int characterId, string purchaseData, string signature, Action<ConsumeAndroidReceiptResponse> success)
        {
            return ConsumeAndroidReceipt(characterId, purchaseData, signature, success, null, null, null);
        }

        public IEnumerator ConsumeAndroidReceipt(int characterId, string purchaseData, string signature, Action<ConsumeAndroidReceiptResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ConsumeAndroidReceiptLogic != null)
            {
                // PurchaseData and Signature are stored under the same names as the parameters;
                // CharacterId identifies the character the call is made for.
                return ConsumeAndroidReceiptLogic(new ConsumeAndroidReceiptRequest
                {
                    CharacterId = characterId,
                    PurchaseData = purchaseData,
                    Signature = signature,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback: _api.ConsumeAndroidReceipt gets the same three data arguments in the same
            // order as this method's parameters.
            return _api.ConsumeAndroidReceipt(
                characterId,
                purchaseData,
                signature,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for ConsumeIosReceipt, which carries a single receipt string instead of the
        /// data and signature pair used by the Android endpoint.
        /// </summary>
        public Func<ConsumeIosReceiptRequest, IEnumerator> ConsumeIosReceiptLogic { get; set; }

        /// <summary>
        /// Short form; the receipt string is passed on untouched.
        /// </summary>
        public IEnumerator ConsumeIosReceipt(int characterId, string receipt, Action<ConsumeIosReceiptResponse> success)
        {
            return ConsumeIosReceipt(characterId, receipt, success, null, null, null);
        }

        public IEnumerator ConsumeIosReceipt(int characterId, string receipt, Action<ConsumeIosReceiptResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ConsumeIosReceiptLogic != null)
            {
                // The request holds CharacterId and Receipt plus the outcome callbacks.
                return ConsumeIosReceiptLogic(new ConsumeIosReceiptRequest
                {
                    CharacterId = characterId,
                    Receipt = receipt,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api with the receipt and full callback set.
            return _api.ConsumeIosReceipt(
                characterId,
                receipt,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for CreateAndStartRealtimeBattle, the endpoint here with the longest parameter
        /// list.
        /// </summary>
        public Func<CreateAndStartRealtimeBattleRequest, IEnumerator> CreateAndStartRealtimeBattleLogic { get; set; }

        /// <summary>
        /// Short form with thirteen data parameters. realtimeBattleId and firstId through fourthId
        /// are nullable, and a null value is forwarded as null rather than replaced with a default.
        /// </summary>
        public IEnumerator CreateAndStartRealtimeBattle(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterRealtimeHoleSetCode, int difficulty, int holeCount, int? firstId, int? secondId, int? thirdId, int? fourthId, Action<CreateAndStartRealtimeBattleResponse> success)
        {
            // The thirteen arguments are positional and many are int, so they must stay in
            // declaration order; the trailing three nulls fill error, throwIfCancelRequested and
            // reportProgress.
            return CreateAndStartRealtimeBattle(
                roomName,
                roomDisplayName,
                creatorId,
                roomState,
                realtimeBattleId,
                characterId,
                masterRealtimeHoleSetCode,
                difficulty,
                holeCount,
                firstId,
                secondId,
                thirdId,
                fourthId,
                success,
                null,
                null,
                null);
        }

        public IEnumerator CreateAndStartRealtimeBattle(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterRealtimeHoleSetCode, int difficulty, int holeCount, int? firstId, int? secondId, int? thirdId, int? fourthId, Action<CreateAndStartRealtimeBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (CreateAndStartRealtimeBattleLogic != null)
            {
                // Every parameter has a same-named request field, which makes a mismatch easy to
                // spot here and removes any ordering risk on the delegate path.
                return CreateAndStartRealtimeBattleLogic(new CreateAndStartRealtimeBattleRequest
                {
                    RoomName = roomName,
                    RoomDisplayName = roomDisplayName,
                    CreatorId = creatorId,
                    RoomState = roomState,
                    RealtimeBattleId = realtimeBattleId,
                    CharacterId = characterId,
                    MasterRealtimeHoleSetCode = masterRealtimeHoleSetCode,
                    Difficulty = difficulty,
                    HoleCount = holeCount,
                    FirstId = firstId,
                    SecondId = secondId,
                    ThirdId = thirdId,
                    FourthId = fourthId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // The positional forwarding to _api mirrors the short overload. A swap between, for
            // example, difficulty and holeCount would compile and go unnoticed.
            return _api.CreateAndStartRealtimeBattle(
                roomName,
                roomDisplayName,
                creatorId,
                roomState,
                realtimeBattleId,
                characterId,
                masterRealtimeHoleSetCode,
                difficulty,
                holeCount,
                firstId,
                secondId,
                thirdId,
                fourthId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for CreateCharacter.
        /// </summary>
        public Func<CreateCharacterRequest, IEnumerator> CreateCharacterLogic { get; set; }

        /// <summary>
        /// Short form: name and masterCharacterCode are forwarded with null callbacks for error,
        /// cancel and progress.
        /// </summary>
        public IEnumerator CreateCharacter(string name, int masterCharacterCode, Action<CreateCharacterResponse> success)
        {
            return CreateCharacter(name, masterCharacterCode, success, null, null, null);
        }

        public IEnumerator CreateCharacter(string name, int masterCharacterCode, Action<CreateCharacterResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (CreateCharacterLogic != null)
            {
                // The request pairs the name string with the int code; neither is checked here.
                return CreateCharacterLogic(new CreateCharacterRequest
                {
                    Name = name,
                    MasterCharacterCode = masterCharacterCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api in the same order as this method's parameters.
            return _api.CreateCharacter(
                name,
                masterCharacterCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for CreateEncountReplayBattle, whose arguments include a list of nullable ints
        /// and a nullable hole set code.
        /// </summary>
        public Func<CreateEncountReplayBattleRequest, IEnumerator> CreateEncountReplayBattleLogic { get; set; }

        /// <summary>
        /// Short form. A null masterHoleSetCode or a list containing null entries passes through as
        /// is.
        /// </summary>
        public IEnumerator CreateEncountReplayBattle(int characterId, List<int?> exclusiveCharacterIds, int? masterHoleSetCode, Action<CreateEncountReplayBattleResponse> success)
        {
            return CreateEncountReplayBattle(characterId, exclusiveCharacterIds, masterHoleSetCode, success, null, null, null);
        }

        public IEnumerator CreateEncountReplayBattle(int characterId, List<int?> exclusiveCharacterIds, int? masterHoleSetCode, Action<CreateEncountReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (CreateEncountReplayBattleLogic != null)
            {
                // ExclusiveCharacterIds and MasterHoleSetCode are put into the request with no
                // filtering of null values.
                return CreateEncountReplayBattleLogic(new CreateEncountReplayBattleRequest
                {
                    CharacterId = characterId,
                    ExclusiveCharacterIds = exclusiveCharacterIds,
                    MasterHoleSetCode = masterHoleSetCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api, with the list and nullable code forwarded unchanged.
            return _api.CreateEncountReplayBattle(
                characterId,
                exclusiveCharacterIds,
                masterHoleSetCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for CreateGuild.
        /// </summary>
        public Func<CreateGuildRequest, IEnumerator> CreateGuildLogic { get; set; }

        /// <summary>
        /// recommended and autoApproval are bool?, so null is kept distinct from false all the way
        /// through to the delegate or _api.
        /// </summary>
        public IEnumerator CreateGuild(int characterId, string name, string comment, bool? recommended, bool? autoApproval, Action<CreateGuildResponse> success)
        {
            return CreateGuild(characterId, name, comment, recommended, autoApproval, success, null, null, null);
        }

        public IEnumerator CreateGuild(int characterId, string name, string comment, bool? recommended, bool? autoApproval, Action<CreateGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (CreateGuildLogic != null)
            {
                // Name and Comment are strings placed into the request with no length or null
                // check at this layer.
                return CreateGuildLogic(new CreateGuildRequest
                {
                    CharacterId = characterId,
                    Name = name,
                    Comment = comment,
                    Recommended = recommended,
                    AutoApproval = autoApproval,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Order here is recommended then autoApproval, the reverse of EditGuild's autoApproval
            // then recommended. Copying either call shape into the other would compile but swap
            // the two flags.
            return _api.CreateGuild(
                characterId,
                name,
                comment,
                recommended,
                autoApproval,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for CreateGuildMessage.
        /// </summary>
        public Func<CreateGuildMessageRequest, IEnumerator> CreateGuildMessageLogic { get; set; }

        /// <summary>
        /// stamp is a plain bool, unlike the nullable flags on the guild create and edit endpoints,
        /// so it always carries a definite value.
        /// </summary>
        public IEnumerator CreateGuildMessage(int guildId, int characterId, string message, bool stamp, Action<CreateGuildMessageResponse> success)
        {
            return CreateGuildMessage(guildId, characterId, message, stamp, success, null, null, null);
        }

        public IEnumerator CreateGuildMessage(int guildId, int characterId, string message, bool stamp, Action<CreateGuildMessageResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (CreateGuildMessageLogic != null)
            {
                // GuildId comes before CharacterId here, matching the parameter order of this
                // method.
                return CreateGuildMessageLogic(new CreateGuildMessageRequest
                {
                    GuildId = guildId,
                    CharacterId = characterId,
                    Message = message,
                    Stamp = stamp,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api; guildId and characterId are both ints, so their positions must
            // match _api.CreateGuildMessage exactly.
            return _api.CreateGuildMessage(
                guildId,
                characterId,
                message,
                stamp,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for CreateGuildRequestApply.
        /// </summary>
        public Func<CreateGuildRequestApplyRequest, IEnumerator> CreateGuildRequestApplyLogic { get; set; }

        /// <summary>
        /// Short form taking the guild and the applying character.
        /// </summary>
        public IEnumerator CreateGuildRequestApply(int guildId, int characterId, Action<CreateGuildRequestApplyResponse> success)
        {
            return CreateGuildRequestApply(guildId, characterId, success, null, null, null);
        }

        public IEnumerator CreateGuildRequestApply(int guildId, int characterId, Action<CreateGuildRequestApplyResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (CreateGuildRequestApplyLogic != null)
            {
                // The request carries only the two ids and the callbacks.
                return CreateGuildRequestApplyLogic(new CreateGuildRequestApplyRequest
                {
                    GuildId = guildId,
                    CharacterId = characterId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api with the guild id first, as in this method's signature.
            return _api.CreateGuildRequestApply(
                guildId,
                characterId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for CreateGuildRequestInvite, which involves two character ids.
        /// </summary>
        public Func<CreateGuildRequestInviteRequest, IEnumerator> CreateGuildRequestInviteLogic { get; set; }

        /// <summary>
        /// characterId and invitedCharacterId are separate ints, and nothing here stops them from
        /// being equal.
        /// </summary>
        public IEnumerator CreateGuildRequestInvite(int guildId, int characterId, int invitedCharacterId, Action<CreateGuildRequestInviteResponse> success)
        {
            return CreateGuildRequestInvite(guildId, characterId, invitedCharacterId, success, null, null, null);
        }

        public IEnumerator CreateGuildRequestInvite(int guildId, int characterId, int invitedCharacterId, Action<CreateGuildRequestInviteResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (CreateGuildRequestInviteLogic != null)
            {
                // The named fields CharacterId and InvitedCharacterId keep the two ids apart on
                // the delegate path.
                return CreateGuildRequestInviteLogic(new CreateGuildRequestInviteRequest
                {
                    GuildId = guildId,
                    CharacterId = characterId,
                    InvitedCharacterId = invitedCharacterId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // On the positional path, keeping characterId before invitedCharacterId is what keeps
            // the two roles apart when calling _api.
            return _api.CreateGuildRequestInvite(
                guildId,
                characterId,
                invitedCharacterId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for CreateReplayBattle. Here masterHoleSetCode is a non-nullable int, unlike in
        /// CreateEncountReplayBattle.
        /// </summary>
        public Func<CreateReplayBattleRequest, IEnumerator> CreateReplayBattleLogic { get; set; }

        /// <summary>
        /// Short form with null error, cancel and progress callbacks.
        /// </summary>
        public IEnumerator CreateReplayBattle(int characterId, int masterHoleSetCode, Action<CreateReplayBattleResponse> success)
        {
            return CreateReplayBattle(characterId, masterHoleSetCode, success, null, null, null);
        }

        public IEnumerator CreateReplayBattle(int characterId, int masterHoleSetCode, Action<CreateReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (CreateReplayBattleLogic != null)
            {
                // The request holds CharacterId and MasterHoleSetCode plus the outcome callbacks.
                return CreateReplayBattleLogic(new CreateReplayBattleRequest
                {
                    CharacterId = characterId,
                    MasterHoleSetCode = masterHoleSetCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api.
            return _api.CreateReplayBattle(
                characterId,
                masterHoleSetCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for DebugRegisterUser, routed exactly like every other endpoint; nothing in
        /// this class restricts when it can be called.
        /// </summary>
        public Func<DebugRegisterUserRequest, IEnumerator> DebugRegisterUserLogic { get; set; }

        /// <summary>
        /// Short form: loginId and nickname are forwarded as given.
        /// </summary>
        public IEnumerator DebugRegisterUser(string loginId, string nickname, Action<DebugRegisterUserResponse> success)
        {
            return DebugRegisterUser(loginId, nickname, success, null, null, null);
        }

        public IEnumerator DebugRegisterUser(string loginId, string nickname, Action<DebugRegisterUserResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (DebugRegisterUserLogic != null)
            {
                // The request carries LoginId and Nickname together with the callbacks.
                return DebugRegisterUserLogic(new DebugRegisterUserRequest
                {
                    LoginId = loginId,
                    Nickname = nickname,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api.DebugRegisterUser.
            return _api.DebugRegisterUser(
                loginId,
                nickname,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for DebugRemoveUser, which is keyed only by loginId.
        /// </summary>
        public Func<DebugRemoveUserRequest, IEnumerator> DebugRemoveUserLogic { get; set; }

        /// <summary>
        /// Short form with null error, cancel and progress callbacks.
        /// </summary>
        public IEnumerator DebugRemoveUser(string loginId, Action<DebugRemoveUserResponse> success)
        {
            return DebugRemoveUser(loginId, success, null, null, null);
        }

        public IEnumerator DebugRemoveUser(string loginId, Action<DebugRemoveUserResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (DebugRemoveUserLogic != null)
            {
                // Only LoginId and the callbacks reach the delegate.
                return DebugRemoveUserLogic(new DebugRemoveUserRequest
                {
                    LoginId = loginId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api.
            return _api.DebugRemoveUser(
                loginId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for DecideReplayBattleHole.
        /// </summary>
        public Func<DecideReplayBattleHoleRequest, IEnumerator> DecideReplayBattleHoleLogic { get; set; }

        /// <summary>
        /// Short form; replayBattleId sits between characterId and masterHoleCode and keeps that
        /// position when forwarded.
        /// </summary>
        public IEnumerator DecideReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, Action<DecideReplayBattleHoleResponse> success)
        {
            return DecideReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, null, null, null);
        }

        public IEnumerator DecideReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, Action<DecideReplayBattleHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (DecideReplayBattleHoleLogic != null)
            {
                // The request names all three ids, so the delegate does not depend on their order.
                return DecideReplayBattleHoleLogic(new DecideReplayBattleHoleRequest
                {
                    CharacterId = characterId,
                    ReplayBattleId = replayBattleId,
                    MasterHoleCode = masterHoleCode,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // On the positional call to _api the three ints must keep this order.
            return _api.DecideReplayBattleHole(
                characterId,
                replayBattleId,
                masterHoleCode,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for EditCharacterItem.
        /// </summary>
        public Func<EditCharacterItemRequest, IEnumerator> EditCharacterItemLogic { get; set; }

        /// <summary>
        /// level and skillLevel are plain ints forwarded without range checks; zero or negative
        /// values pass straight through.
        /// </summary>
        public IEnumerator EditCharacterItem(int characterId, int characterItemId, int level, int skillLevel, Action<EditCharacterItemResponse> success)
        {
            return EditCharacterItem(characterId, characterItemId, level, skillLevel, success, null, null, null);
        }

        public IEnumerator EditCharacterItem(int characterId, int characterItemId, int level, int skillLevel, Action<EditCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (EditCharacterItemLogic != null)
            {
                // The request stores Level and SkillLevel alongside the item and character ids.
                return EditCharacterItemLogic(new EditCharacterItemRequest
                {
                    CharacterId = characterId,
                    CharacterItemId = characterItemId,
                    Level = level,
                    SkillLevel = skillLevel,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api with the four ints in declaration order.
            return _api.EditCharacterItem(
                characterId,
                characterItemId,
                level,
                skillLevel,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for EditGuild.
        /// </summary>
        public Func<EditGuildRequest, IEnumerator> EditGuildLogic { get; set; }

        /// <summary>
        /// The three flags are bool?, and null is forwarded as null. Their order is autoApproval,
        /// autoKick, recommended.
        /// </summary>
        public IEnumerator EditGuild(int guildId, int characterId, string name, string comment, bool? autoApproval, bool? autoKick, bool? recommended, Action<EditGuildResponse> success)
        {
            return EditGuild(guildId, characterId, name, comment, autoApproval, autoKick, recommended, success, null, null, null);
        }

        public IEnumerator EditGuild(int guildId, int characterId, string name, string comment, bool? autoApproval, bool? autoKick, bool? recommended, Action<EditGuildResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (EditGuildLogic != null)
            {
                // Named request fields mean the delegate path is unaffected by the flag order that
                // differs from CreateGuild.
                return EditGuildLogic(new EditGuildRequest
                {
                    GuildId = guildId,
                    CharacterId = characterId,
                    Name = name,
                    Comment = comment,
                    AutoApproval = autoApproval,
                    AutoKick = autoKick,
                    Recommended = recommended,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Positional call to _api. Since the three flags share one type, their order here must
            // match _api.EditGuild's signature.
            return _api.EditGuild(
                guildId,
                characterId,
                name,
                comment,
                autoApproval,
                autoKick,
                recommended,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for EnchantEquipment. Unlike CombineEquipment, it takes a single
        /// mergeCharacterItemId rather than a list.
        /// </summary>
        public Func<EnchantEquipmentRequest, IEnumerator> EnchantEquipmentLogic { get; set; }

        /// <summary>
        /// Short form with null error, cancel and progress callbacks.
        /// </summary>
        public IEnumerator EnchantEquipment(int characterId, int baseCharacterItemId, int mergeCharacterItemId, Action<EnchantEquipmentResponse> success)
        {
            return EnchantEquipment(characterId, baseCharacterItemId, mergeCharacterItemId, success, null, null, null);
        }

        public IEnumerator EnchantEquipment(int characterId, int baseCharacterItemId, int mergeCharacterItemId, Action<EnchantEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (EnchantEquipmentLogic != null)
            {
                // Base and merge item ids are stored under separate names, so the delegate can
                // tell them apart.
                return EnchantEquipmentLogic(new EnchantEquipmentRequest
                {
                    CharacterId = characterId,
                    BaseCharacterItemId = baseCharacterItemId,
                    MergeCharacterItemId = mergeCharacterItemId,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api; baseCharacterItemId must stay before mergeCharacterItemId.
            return _api.EnchantEquipment(
                characterId,
                baseCharacterItemId,
                mergeCharacterItemId,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for ErrorReport, which has the same routing as the other endpoints.
        /// </summary>
        public Func<ErrorReportRequest, IEnumerator> ErrorReportLogic { get; set; }

        /// <summary>
        /// characterId is int? here, so a report can be sent with no character. clientTime is a
        /// double and is forwarded unchanged.
        /// </summary>
        public IEnumerator ErrorReport(string message, string version, int? characterId, double clientTime, string errorType, Action<ErrorReportResponse> success)
        {
            return ErrorReport(message, version, characterId, clientTime, errorType, success, null, null, null);
        }

        public IEnumerator ErrorReport(string message, string version, int? characterId, double clientTime, string errorType, Action<ErrorReportResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (ErrorReportLogic != null)
            {
                // Message, Version and ErrorType are strings stored without checks; CharacterId
                // may be null in the request.
                return ErrorReportLogic(new ErrorReportRequest
                {
                    Message = message,
                    Version = version,
                    CharacterId = characterId,
                    ClientTime = clientTime,
                    ErrorType = errorType,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api. message and version are adjacent strings, so their order here
            // matters.
            return _api.ErrorReport(
                message,
                version,
                characterId,
                clientTime,
                errorType,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for FinishHole.
        /// </summary>
        public Func<FinishHoleRequest, IEnumerator> FinishHoleLogic { get; set; }

        /// <summary>
        /// Short form: sessionKey and playRecord are opaque strings, and strokeCount and playPoints
        /// are ints with no range check here.
        /// </summary>
        public IEnumerator FinishHole(int characterId, string sessionKey, int strokeCount, int playPoints, string playRecord, Action<FinishHoleResponse> success)
        {
            return FinishHole(characterId, sessionKey, strokeCount, playPoints, playRecord, success, null, null, null);
        }

        public IEnumerator FinishHole(int characterId, string sessionKey, int strokeCount, int playPoints, string playRecord, Action<FinishHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (FinishHoleLogic != null)
            {
                // Every hole result field goes into the request by name, and the delegate decides
                // which callback to run.
                return FinishHoleLogic(new FinishHoleRequest
                {
                    CharacterId = characterId,
                    SessionKey = sessionKey,
                    StrokeCount = strokeCount,
                    PlayPoints = playPoints,
                    PlayRecord = playRecord,
                    Success = success,
                    Error = error ?? ErrorHandler,
                });
            }

            // Fallback to _api. strokeCount and playPoints are adjacent ints, so a swap here would
            // compile silently.
            return _api.FinishHole(
                characterId,
                sessionKey,
                strokeCount,
                playPoints,
                playRecord,
                success,
                error ?? ErrorHandler,
                throwIfCancelRequested,
                reportProgress);
        }

        /// <summary>
        /// Override for FinishNightmareStage. Its request type and routing follow the same rules as
        /// FinishHole's.
        /// </summary>
        public Func<FinishNightmareStageRequest, IEnumerator> FinishNightmareStageLogic { get; set; }

        /// <summary>
        /// The parameter is named playPoint, not playPoints as in FinishHole, and there is an extra
        /// holeRecords string before playRecord.
        /// </summary>
        public IEnumerator FinishNightmareStage(int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, string playRecord, Action<FinishNightmareStageResponse> success)
        {
            // Forwards to the full FinishNightmareStage overload with null error, cancel and
            // progress callbacks. The two adjacent strings, holeRecords and playRecord, must keep
            // this order.
            return FinishNightmareStage(
                characterId, sessionKey, strokeCount,
                playPoint, holeRecords, playRecord, success, null, null, null);
        }
    }
}
