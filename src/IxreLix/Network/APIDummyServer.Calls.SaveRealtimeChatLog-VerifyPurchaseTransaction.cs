/*
 * Routes each call here either to a replaceable handler or on to the wrapped _api object. Each
 * call has a settable Func property ending in Logic and two overloads. The short overload passes
 * null for error, cancellation and progress and defers to the long one. The long one checks the
 * Logic property: when it is set, the arguments go into a nested request object and that
 * delegate's enumerator is returned; otherwise every argument goes to the same-named method on
 * _api. In both paths a null error callback is replaced by the shared ErrorHandler member, and the
 * nested request classes at the end are plain field bags of that kind.
 */
namespace IxreLix.Network
{
    public partial class APIDummyServer : APIInterface
    {
        /// <summary>
        /// Long overload of the chat-log call. The caller supplies all ten values, and the nullable
        /// realtimeBattleId is passed through unchanged, null included, on either path.
        /// </summary>
        public System.Collections.IEnumerator SaveRealtimeChatLog(string roomName, string roomDisplayName, int creatorId, int roomState, System.Nullable<int> realtimeBattleId, int characterId, int spokeAt, string chatType, string message, string otherMemberIds, System.Action<SaveRealtimeChatLogResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            // SaveRealtimeChatLogLogic is read on every call rather than cached, so assigning or
            // clearing it between calls switches the route at once.
            if (SaveRealtimeChatLogLogic != null)
            {
                // A replacement routine sees only what the request holds: the ten call arguments,
                // success and the resolved error callback. throwIfCancelRequested and
                // reportProgress are not put in the request, so the routine cannot reach them.
                return SaveRealtimeChatLogLogic(new SaveRealtimeChatLogRequest() { RoomName = roomName, RoomDisplayName = roomDisplayName, CreatorId = creatorId, RoomState = roomState, RealtimeBattleId = realtimeBattleId, CharacterId = characterId, SpokeAt = spokeAt, ChatType = chatType, Message = message, OtherMemberIds = otherMemberIds, Success = success, Error = error ?? ErrorHandler});
            }
            // With no replacement set, _api gets the arguments in the same order. Only error
            // changes: it becomes ErrorHandler when the caller passed null.
            return _api.SaveRealtimeChatLog(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, spokeAt, chatType, message, otherMemberIds, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Replacement for SaveStampPosition. While it is null, calls are forwarded to _api.
        /// Whatever enumerator it returns goes straight back to the caller, so the routine alone
        /// decides when the call finishes and whether Success or Error is invoked.
        /// </summary>
        public System.Func<SaveStampPositionRequest, System.Collections.IEnumerator> SaveStampPositionLogic { get; set; }
        /// <summary>
        /// Convenience overload that passes null for error, throwIfCancelRequested and
        /// reportProgress. As a result the caller gets ErrorHandler as its error callback and no
        /// cancellation or progress hooks.
        /// </summary>
        public System.Collections.IEnumerator SaveStampPosition(int characterId, System.Collections.Generic.List<System.Nullable<int>> stampCodes, System.Action<SaveStampPositionResponse> success )
        {
            return SaveStampPosition(characterId, stampCodes, success, null, null, null);
        }

        public System.Collections.IEnumerator SaveStampPosition(int characterId, System.Collections.Generic.List<System.Nullable<int>> stampCodes, System.Action<SaveStampPositionResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (SaveStampPositionLogic != null)
            {
                // stampCodes goes into the request as the same List instance, not a copy, so any
                // change the replacement routine makes to it is visible to the caller. Null
                // entries and an empty list pass through unchecked.
                return SaveStampPositionLogic(new SaveStampPositionRequest() { CharacterId = characterId, StampCodes = stampCodes, Success = success, Error = error ?? ErrorHandler});
            }
            // Forwarding keeps the list reference too, so _api works on the caller's own list.
            return _api.SaveStampPosition(characterId, stampCodes, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Override hook for SaveTranshipmentPassword. It follows the same rule as every other
        /// Logic property here: null means forward to _api.
        /// </summary>
        public System.Func<SaveTranshipmentPasswordRequest, System.Collections.IEnumerator> SaveTranshipmentPasswordLogic { get; set; }
        /// <summary>
        /// Worked trace: SaveTranshipmentPassword(token, onDone) becomes
        /// SaveTranshipmentPassword(token, onDone, null, null, null). With no hook set, _api then
        /// receives (token, onDone, ErrorHandler, null, null).
        /// </summary>
        public System.Collections.IEnumerator SaveTranshipmentPassword(string token, System.Action<SaveTranshipmentPasswordResponse> success )
        {
            return SaveTranshipmentPassword(token, success, null, null, null);
        }

        public System.Collections.IEnumerator SaveTranshipmentPassword(string token, System.Action<SaveTranshipmentPasswordResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (SaveTranshipmentPasswordLogic != null)
            {
                // Only Token and the two callbacks reach the override. The token string is not
                // checked, so null or empty values arrive as given.
                return SaveTranshipmentPasswordLogic(new SaveTranshipmentPasswordRequest() { Token = token, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.SaveTranshipmentPassword(token, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for SaveTutorialProgress; leave it null to use the wrapped implementation.
        /// </summary>
        public System.Func<SaveTutorialProgressRequest, System.Collections.IEnumerator> SaveTutorialProgressLogic { get; set; }
        public System.Collections.IEnumerator SaveTutorialProgress(int tutorialStep, System.Action<SaveTutorialProgressResponse> success )
        {
            return SaveTutorialProgress(tutorialStep, success, null, null, null);
        }

        /// <summary>
        /// tutorialStep is not range-checked here, so zero or negative steps reach the hook or _api
        /// exactly as passed.
        /// </summary>
        public System.Collections.IEnumerator SaveTutorialProgress(int tutorialStep, System.Action<SaveTutorialProgressResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (SaveTutorialProgressLogic != null)
            {
                return SaveTutorialProgressLogic(new SaveTutorialProgressRequest() { TutorialStep = tutorialStep, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.SaveTutorialProgress(tutorialStep, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Assigning this hook changes only SearchGuild. Every other call keeps its own independent
        /// Logic property, so hooks can be mixed call by call.
        /// </summary>
        public System.Func<SearchGuildRequest, System.Collections.IEnumerator> SearchGuildLogic { get; set; }
        public System.Collections.IEnumerator SearchGuild(int characterId, string name, System.Action<SearchGuildResponse> success )
        {
            return SearchGuild(characterId, name, success, null, null, null);
        }

        public System.Collections.IEnumerator SearchGuild(int characterId, string name, System.Action<SearchGuildResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (SearchGuildLogic != null)
            {
                // name is copied into the request without trimming or an empty check. Any
                // filtering of the search text has to happen in the hook or behind _api.
                return SearchGuildLogic(new SearchGuildRequest() { CharacterId = characterId, Name = name, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.SearchGuild(characterId, name, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for SelectCharacter; null keeps the call on _api.
        /// </summary>
        public System.Func<SelectCharacterRequest, System.Collections.IEnumerator> SelectCharacterLogic { get; set; }
        /// <summary>
        /// Worked trace: SelectCharacter(5, onOk) calls SelectCharacter(5, onOk, null, null, null).
        /// With SelectCharacterLogic unset, that reaches _api.SelectCharacter(5, onOk,
        /// ErrorHandler, null, null).
        /// </summary>
        public System.Collections.IEnumerator SelectCharacter(int characterId, System.Action<SelectCharacterResponse> success )
        {
            return SelectCharacter(characterId, success, null, null, null);
        }

        public System.Collections.IEnumerator SelectCharacter(int characterId, System.Action<SelectCharacterResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (SelectCharacterLogic != null)
            {
                return SelectCharacterLogic(new SelectCharacterRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.SelectCharacter(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for SellCharacterEquipment. It receives the item list inside
        /// SellCharacterEquipmentRequest rather than as separate arguments.
        /// </summary>
        public System.Func<SellCharacterEquipmentRequest, System.Collections.IEnumerator> SellCharacterEquipmentLogic { get; set; }
        public System.Collections.IEnumerator SellCharacterEquipment(int characterId, System.Collections.Generic.List<int> characterItemList, System.Action<SellCharacterEquipmentResponse> success )
        {
            return SellCharacterEquipment(characterId, characterItemList, success, null, null, null);
        }

        public System.Collections.IEnumerator SellCharacterEquipment(int characterId, System.Collections.Generic.List<int> characterItemList, System.Action<SellCharacterEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (SellCharacterEquipmentLogic != null)
            {
                // characterItemList is stored by reference. An empty list is not rejected, so a
                // sale of zero items is passed on like any other.
                return SellCharacterEquipmentLogic(new SellCharacterEquipmentRequest() { CharacterId = characterId, CharacterItemList = characterItemList, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.SellCharacterEquipment(characterId, characterItemList, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for SellCharacterItem. Its request carries the item id and a quantity.
        /// </summary>
        public System.Func<SellCharacterItemRequest, System.Collections.IEnumerator> SellCharacterItemLogic { get; set; }
        public System.Collections.IEnumerator SellCharacterItem(int characterId, int characterItemId, int amount, System.Action<SellCharacterItemResponse> success )
        {
            return SellCharacterItem(characterId, characterItemId, amount, success, null, null, null);
        }

        /// <summary>
        /// amount is taken as given: zero or negative values are not filtered here. For example,
        /// SellCharacterItem(1, 7, 0, cb) still builds a request with Amount 0, or forwards 0 to
        /// _api.
        /// </summary>
        public System.Collections.IEnumerator SellCharacterItem(int characterId, int characterItemId, int amount, System.Action<SellCharacterItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (SellCharacterItemLogic != null)
            {
                return SellCharacterItemLogic(new SellCharacterItemRequest() { CharacterId = characterId, CharacterItemId = characterItemId, Amount = amount, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.SellCharacterItem(characterId, characterItemId, amount, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for SendReward; null means the reward call goes to _api.
        /// </summary>
        public System.Func<SendRewardRequest, System.Collections.IEnumerator> SendRewardLogic { get; set; }
        public System.Collections.IEnumerator SendReward(int userId, int characterId, int total, System.Action<SendRewardResponse> success )
        {
            return SendReward(userId, characterId, total, success, null, null, null);
        }

        /// <summary>
        /// userId, characterId and total are all carried, but nothing here checks that they belong
        /// together or that total is positive.
        /// </summary>
        public System.Collections.IEnumerator SendReward(int userId, int characterId, int total, System.Action<SendRewardResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (SendRewardLogic != null)
            {
                return SendRewardLogic(new SendRewardRequest() { UserId = userId, CharacterId = characterId, Total = total, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.SendReward(userId, characterId, total, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for SetUserFlag, which takes a string key and value pair.
        /// </summary>
        public System.Func<SetUserFlagRequest, System.Collections.IEnumerator> SetUserFlagLogic { get; set; }
        public System.Collections.IEnumerator SetUserFlag(string key, string value, System.Action<SetUserFlagResponse> success )
        {
            return SetUserFlag(key, value, success, null, null, null);
        }

        /// <summary>
        /// Both key and value travel as plain strings. The pair is neither validated nor
        /// deduplicated, so setting the same key twice makes two separate calls.
        /// </summary>
        public System.Collections.IEnumerator SetUserFlag(string key, string value, System.Action<SetUserFlagResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (SetUserFlagLogic != null)
            {
                return SetUserFlagLogic(new SetUserFlagRequest() { Key = key, Value = value, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.SetUserFlag(key, value, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// SnsActivate and SnsLogin take the same parameters and build requests of the same shape.
        /// They still have separate hooks and separate _api targets, so overriding one leaves the
        /// other forwarding.
        /// </summary>
        public System.Func<SnsActivateRequest, System.Collections.IEnumerator> SnsActivateLogic { get; set; }
        public System.Collections.IEnumerator SnsActivate(string deviceUniqueId, string snsId, System.Action<SnsActivateResponse> success )
        {
            return SnsActivate(deviceUniqueId, snsId, success, null, null, null);
        }

        public System.Collections.IEnumerator SnsActivate(string deviceUniqueId, string snsId, System.Action<SnsActivateResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (SnsActivateLogic != null)
            {
                // deviceUniqueId and snsId are placed side by side as strings. Because both
                // parameters are strings, swapping them at a call site would still compile.
                return SnsActivateLogic(new SnsActivateRequest() { DeviceUniqueId = deviceUniqueId, SnsId = snsId, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.SnsActivate(deviceUniqueId, snsId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for SnsLogin; it is independent of SnsActivateLogic even though the inputs match.
        /// </summary>
        public System.Func<SnsLoginRequest, System.Collections.IEnumerator> SnsLoginLogic { get; set; }
        public System.Collections.IEnumerator SnsLogin(string deviceUniqueId, string snsId, System.Action<SnsLoginResponse> success )
        {
            return SnsLogin(deviceUniqueId, snsId, success, null, null, null);
        }

        public System.Collections.IEnumerator SnsLogin(string deviceUniqueId, string snsId, System.Action<SnsLoginResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (SnsLoginLogic != null)
            {
                return SnsLoginLogic(new SnsLoginRequest() { DeviceUniqueId = deviceUniqueId, SnsId = snsId, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.SnsLogin(deviceUniqueId, snsId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for StartHole.
        /// </summary>
        public System.Func<StartHoleRequest, System.Collections.IEnumerator> StartHoleLogic { get; set; }
        public System.Collections.IEnumerator StartHole(int characterId, int masterHoleCode, System.Action<StartHoleResponse> success )
        {
            return StartHole(characterId, masterHoleCode, success, null, null, null);
        }

        public System.Collections.IEnumerator StartHole(int characterId, int masterHoleCode, System.Action<StartHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (StartHoleLogic != null)
            {
                // masterHoleCode is passed as received; no lookup or existence check on the code
                // happens before the request is built.
                return StartHoleLogic(new StartHoleRequest() { CharacterId = characterId, MasterHoleCode = masterHoleCode, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.StartHole(characterId, masterHoleCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for StartNightmareStage, the only start call here that also carries a session key
        /// string.
        /// </summary>
        public System.Func<StartNightmareStageRequest, System.Collections.IEnumerator> StartNightmareStageLogic { get; set; }
        public System.Collections.IEnumerator StartNightmareStage(int characterId, int nightmareStageCode, string sessionKey, System.Action<StartNightmareStageResponse> success )
        {
            return StartNightmareStage(characterId, nightmareStageCode, sessionKey, success, null, null, null);
        }

        public System.Collections.IEnumerator StartNightmareStage(int characterId, int nightmareStageCode, string sessionKey, System.Action<StartNightmareStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (StartNightmareStageLogic != null)
            {
                // sessionKey is copied into the request as is. The key is neither produced nor
                // stored by this class, so the caller must already hold it.
                return StartNightmareStageLogic(new StartNightmareStageRequest() { CharacterId = characterId, NightmareStageCode = nightmareStageCode, SessionKey = sessionKey, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.StartNightmareStage(characterId, nightmareStageCode, sessionKey, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for StartReplayBattleHole.
        /// </summary>
        public System.Func<StartReplayBattleHoleRequest, System.Collections.IEnumerator> StartReplayBattleHoleLogic { get; set; }
        public System.Collections.IEnumerator StartReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, System.Action<StartReplayBattleHoleResponse> success )
        {
            return StartReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, null, null, null);
        }

        public System.Collections.IEnumerator StartReplayBattleHole(int characterId, int replayBattleId, int masterHoleCode, System.Action<StartReplayBattleHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (StartReplayBattleHoleLogic != null)
            {
                // The three ints keep the order characterId, replayBattleId, masterHoleCode in
                // both the request and the forwarded call. Because all three are int, a reordering
                // would compile silently and send the wrong ids.
                return StartReplayBattleHoleLogic(new StartReplayBattleHoleRequest() { CharacterId = characterId, ReplayBattleId = replayBattleId, MasterHoleCode = masterHoleCode, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.StartReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for StartTrialEventStage, whose request names both the event code and the stage
        /// number within it.
        /// </summary>
        public System.Func<StartTrialEventStageRequest, System.Collections.IEnumerator> StartTrialEventStageLogic { get; set; }
        public System.Collections.IEnumerator StartTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, System.Action<StartTrialEventStageResponse> success )
        {
            return StartTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, null, null, null);
        }

        public System.Collections.IEnumerator StartTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, System.Action<StartTrialEventStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (StartTrialEventStageLogic != null)
            {
                return StartTrialEventStageLogic(new StartTrialEventStageRequest() { CharacterId = characterId, TrialEventCode = trialEventCode, TrialEventStageNumber = trialEventStageNumber, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.StartTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for StartTrialStage, which takes a stage number but no event code.
        /// </summary>
        public System.Func<StartTrialStageRequest, System.Collections.IEnumerator> StartTrialStageLogic { get; set; }
        public System.Collections.IEnumerator StartTrialStage(int characterId, int trialStageNumber, System.Action<StartTrialStageResponse> success )
        {
            return StartTrialStage(characterId, trialStageNumber, success, null, null, null);
        }

        public System.Collections.IEnumerator StartTrialStage(int characterId, int trialStageNumber, System.Action<StartTrialStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (StartTrialStageLogic != null)
            {
                return StartTrialStageLogic(new StartTrialStageRequest() { CharacterId = characterId, TrialStageNumber = trialStageNumber, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.StartTrialStage(characterId, trialStageNumber, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for SwitchLockCharacterEquipment; its request names a single item by
        /// characterItemId.
        /// </summary>
        public System.Func<SwitchLockCharacterEquipmentRequest, System.Collections.IEnumerator> SwitchLockCharacterEquipmentLogic { get; set; }
        public System.Collections.IEnumerator SwitchLockCharacterEquipment(int characterId, int characterItemId, System.Action<SwitchLockCharacterEquipmentResponse> success )
        {
            return SwitchLockCharacterEquipment(characterId, characterItemId, success, null, null, null);
        }

        public System.Collections.IEnumerator SwitchLockCharacterEquipment(int characterId, int characterItemId, System.Action<SwitchLockCharacterEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (SwitchLockCharacterEquipmentLogic != null)
            {
                // Only the item id is sent, with no target lock state. Whatever state results is
                // decided by the hook or by _api, not by this method.
                return SwitchLockCharacterEquipmentLogic(new SwitchLockCharacterEquipmentRequest() { CharacterId = characterId, CharacterItemId = characterItemId, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.SwitchLockCharacterEquipment(characterId, characterItemId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// UnlockAllHoles, UnlockHole and UnlockedHoleList each have their own hook. Overriding the
        /// list query leaves the unlock calls going to _api unless their hooks are also set.
        /// </summary>
        public System.Func<UnlockAllHolesRequest, System.Collections.IEnumerator> UnlockAllHolesLogic { get; set; }
        public System.Collections.IEnumerator UnlockAllHoles(int characterId, System.Action<UnlockAllHolesResponse> success )
        {
            return UnlockAllHoles(characterId, success, null, null, null);
        }

        public System.Collections.IEnumerator UnlockAllHoles(int characterId, System.Action<UnlockAllHolesResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (UnlockAllHolesLogic != null)
            {
                // The all-holes request carries only the character id and callbacks; no hole code
                // is involved.
                return UnlockAllHolesLogic(new UnlockAllHolesRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.UnlockAllHoles(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for UnlockHole, the single-hole counterpart that adds masterHoleCode.
        /// </summary>
        public System.Func<UnlockHoleRequest, System.Collections.IEnumerator> UnlockHoleLogic { get; set; }
        public System.Collections.IEnumerator UnlockHole(int characterId, int masterHoleCode, System.Action<UnlockHoleResponse> success )
        {
            return UnlockHole(characterId, masterHoleCode, success, null, null, null);
        }

        public System.Collections.IEnumerator UnlockHole(int characterId, int masterHoleCode, System.Action<UnlockHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (UnlockHoleLogic != null)
            {
                return UnlockHoleLogic(new UnlockHoleRequest() { CharacterId = characterId, MasterHoleCode = masterHoleCode, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.UnlockHole(characterId, masterHoleCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for UnlockedHoleList, which sends only a character id.
        /// </summary>
        public System.Func<UnlockedHoleListRequest, System.Collections.IEnumerator> UnlockedHoleListLogic { get; set; }
        public System.Collections.IEnumerator UnlockedHoleList(int characterId, System.Action<UnlockedHoleListResponse> success )
        {
            return UnlockedHoleList(characterId, success, null, null, null);
        }

        public System.Collections.IEnumerator UnlockedHoleList(int characterId, System.Action<UnlockedHoleListResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (UnlockedHoleListLogic != null)
            {
                return UnlockedHoleListLogic(new UnlockedHoleListRequest() { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.UnlockedHoleList(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for UseCharacterItem; unlike SellCharacterItem, there is no amount field in its
        /// request.
        /// </summary>
        public System.Func<UseCharacterItemRequest, System.Collections.IEnumerator> UseCharacterItemLogic { get; set; }
        public System.Collections.IEnumerator UseCharacterItem(int characterId, int characterItemId, System.Action<UseCharacterItemResponse> success )
        {
            return UseCharacterItem(characterId, characterItemId, success, null, null, null);
        }

        public System.Collections.IEnumerator UseCharacterItem(int characterId, int characterItemId, System.Action<UseCharacterItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (UseCharacterItemLogic != null)
            {
                return UseCharacterItemLogic(new UseCharacterItemRequest() { CharacterId = characterId, CharacterItemId = characterItemId, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.UseCharacterItem(characterId, characterItemId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// UseInviteCode, UsePassCode and UseSerialCode share one shape: a character id plus a
        /// single code string.
        /// </summary>
        public System.Func<UseInviteCodeRequest, System.Collections.IEnumerator> UseInviteCodeLogic { get; set; }
        public System.Collections.IEnumerator UseInviteCode(int characterId, string inviteCode, System.Action<UseInviteCodeResponse> success )
        {
            return UseInviteCode(characterId, inviteCode, success, null, null, null);
        }

        public System.Collections.IEnumerator UseInviteCode(int characterId, string inviteCode, System.Action<UseInviteCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (UseInviteCodeLogic != null)
            {
                // inviteCode is copied untouched, with no case folding or whitespace trimming.
                return UseInviteCodeLogic(new UseInviteCodeRequest() { CharacterId = characterId, InviteCode = inviteCode, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.UseInviteCode(characterId, inviteCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for UsePassCode.
        /// </summary>
        public System.Func<UsePassCodeRequest, System.Collections.IEnumerator> UsePassCodeLogic { get; set; }
        public System.Collections.IEnumerator UsePassCode(int characterId, string passCode, System.Action<UsePassCodeResponse> success )
        {
            return UsePassCode(characterId, passCode, success, null, null, null);
        }

        public System.Collections.IEnumerator UsePassCode(int characterId, string passCode, System.Action<UsePassCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (UsePassCodeLogic != null)
            {
                return UsePassCodeLogic(new UsePassCodeRequest() { CharacterId = characterId, PassCode = passCode, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.UsePassCode(characterId, passCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for UseSerialCode.
        /// </summary>
        public System.Func<UseSerialCodeRequest, System.Collections.IEnumerator> UseSerialCodeLogic { get; set; }
        public System.Collections.IEnumerator UseSerialCode(int characterId, string serialCode, System.Action<UseSerialCodeResponse> success )
        {
            return UseSerialCode(characterId, serialCode, success, null, null, null);
        }

        public System.Collections.IEnumerator UseSerialCode(int characterId, string serialCode, System.Action<UseSerialCodeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (UseSerialCodeLogic != null)
            {
                return UseSerialCodeLogic(new UseSerialCodeRequest() { CharacterId = characterId, SerialCode = serialCode, Success = success, Error = error ?? ErrorHandler});
            }
            return _api.UseSerialCode(characterId, serialCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Hook for VerifyPurchaseTransaction. It is the only call in this group that carries both
        /// userId and characterId together with a productId string.
        /// </summary>
        public System.Func<VerifyPurchaseTransactionRequest, System.Collections.IEnumerator> VerifyPurchaseTransactionLogic { get; set; }
        public System.Collections.IEnumerator VerifyPurchaseTransaction(int userId, int characterId, string productId, System.Action<VerifyPurchaseTransactionResponse> success )
        {
            return VerifyPurchaseTransaction(userId, characterId, productId, success, null, null, null);
        }

        public System.Collections.IEnumerator VerifyPurchaseTransaction(int userId, int characterId, string productId, System.Action<VerifyPurchaseTransactionResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress )
        {
            if (VerifyPurchaseTransactionLogic != null)
            {
                // The override gets the product id string as given. Any check of it has to happen
                // in the hook or behind _api.
                return VerifyPurchaseTransactionLogic(new VerifyPurchaseTransactionRequest() { UserId = userId, CharacterId = characterId, ProductId = productId, Success = success, Error = error ?? ErrorHandler});
            }
            // Forwarding passes the same three identifiers, with the error callback resolved the
            // same way as every other call.
            return _api.VerifyPurchaseTransaction(userId, characterId, productId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }

        /// <summary>
        /// Argument bundle of the same kind the methods above build: call parameters as public
        /// fields, followed by Success and Error. There is no constructor, so instances are filled
        /// with object initializers.
        /// </summary>
        public class CheckVersionRequest
        {
            /// <summary>
            /// Nullable, so a request can be built with no Os value at all.
            /// </summary>
            public System.Nullable<int> Os;
            public int Version;
            public System.Action<CheckVersionResponse> Success;
            /// <summary>
            /// When one of the forwarding methods here builds a request, Error holds ErrorHandler
            /// whenever the caller passed null.
            /// </summary>
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// Request shape for a login call: a single token string plus callbacks.
        /// </summary>
        public class LoginRequest
        {
            public string Token;
            public System.Action<LoginResponse> Success;
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// Carries callbacks only, because the matching call takes no other arguments.
        /// </summary>
        public class LogoutRequest
        {
            public System.Action<LogoutResponse> Success;
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// Holds one name string for a sanitizing call, alongside the usual callbacks.
        /// </summary>
        public class SanitizeCharacterNameRequest
        {
            public string Name;
            public System.Action<SanitizeCharacterNameResponse> Success;
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// Another callback-only bundle with no call parameters.
        /// </summary>
        public class TapGameStartRequest
        {
            public System.Action<TapGameStartResponse> Success;
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// Three ints in the order UserId, CharacterId, Status, followed by callbacks.
        /// </summary>
        public class VideoEventLogRequest
        {
            public int UserId;
            public int CharacterId;
            public int Status;
            public System.Action<VideoEventLogResponse> Success;
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// GuildRequestId is nullable here and in ApproveGuildRequestRequest, so a handler reading
        /// it must allow for a missing value.
        /// </summary>
        public class AcceptGuildRequestRequest
        {
            public int CharacterId;
            public System.Nullable<int> GuildRequestId;
            public System.Action<AcceptGuildRequestResponse> Success;
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// MasterItemCode picks the item kind and Amount the quantity; neither is constrained by
        /// the class itself.
        /// </summary>
        public class AddCharacterItemRequest
        {
            public int CharacterId;
            public int MasterItemCode;
            public int Amount;
            public System.Action<AddCharacterItemResponse> Success;
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// Single code field plus callbacks.
        /// </summary>
        public class ApplyUserAppRewardRequest
        {
            public int AppRewardCode;
            public System.Action<ApplyUserAppRewardResponse> Success;
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// Same fields as AcceptGuildRequestRequest, including the nullable GuildRequestId.
        /// </summary>
        public class ApproveGuildRequestRequest
        {
            public int CharacterId;
            public System.Nullable<int> GuildRequestId;
            public System.Action<ApproveGuildRequestResponse> Success;
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// The three box gacha requests share CharacterId and GachaCode fields and differ only in
        /// the response type their Success expects.
        /// </summary>
        public class BoxGachaContentsRequest
        {
            public int CharacterId;
            public int GachaCode;
            public System.Action<BoxGachaContentsResponse> Success;
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// Same fields as BoxGachaContentsRequest, typed for the reset response.
        /// </summary>
        public class BoxGachaResetRequest
        {
            public int CharacterId;
            public int GachaCode;
            public System.Action<BoxGachaResetResponse> Success;
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// Same fields again, typed for the status response.
        /// </summary>
        public class BoxGachaStatusRequest
        {
            public int CharacterId;
            public int GachaCode;
            public System.Action<BoxGachaStatusResponse> Success;
            public RpcErrorHandler Error;
        }

        /// <summary>
        /// Carries a LineupCode and a PriceCp amount. The class holds both as plain ints and does
        /// not relate them to each other.
        /// </summary>
        public class BuyShopItemRequest
        {
            public int CharacterId;
            public int LineupCode;
            public int PriceCp;
            public System.Action<BuyShopItemResponse> Success;
            public RpcErrorHandler Error;
        }

        public partial class BuyTradeShopRequest
        {
            /// <summary>
            /// Fields of the trade-shop request; unlike BuyShopItemRequest, there is no price
            /// field.
            /// </summary>
            public int CharacterId;
            public int LineupCode;
            public System.Action<BuyTradeShopResponse> Success;
            public RpcErrorHandler Error;
        }
    }
}
