/*
 * Sends each API call either to a per-call delegate that can be swapped in, or to the wrapped _api
 * object, so single calls can be answered locally while the rest pass through. Every call comes as
 * a pair: a short overload that leaves the error handler, cancellation check and progress reporter
 * null, and a full overload that does the dispatch. The full overload checks its *Logic property
 * each time it runs. When the property is set, the arguments, success callback and error handler
 * are packed into a request object and handed to that delegate; otherwise every argument goes
 * unchanged to the matching method on _api. In both paths a null error handler is replaced by
 * ErrorHandler, and neither method yields, so the delegate or _api method runs as soon as the call
 * is made.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace IxreLix.Network
{
    public partial class APIDummyServer : APIInterface
    {
        /// <summary>
        /// Short form: passes null for the error handler, cancellation check and progress reporter.
        /// The full overload then puts ErrorHandler in place of the null error handler, and the
        /// other two stay null.
        /// </summary>
        public IEnumerator GetTournamentScore(int characterId, int eventCode, Action<GetTournamentScoreResponse> success)
        {
            return GetTournamentScore(characterId, eventCode, success, null, null, null);
        }
        /// <summary>
        /// Full form. The choice between override and _api is made on every call, so assigning or
        /// clearing GetTournamentScoreLogic between two calls changes where the second one goes
        /// without any other setup.
        /// </summary>
        public IEnumerator GetTournamentScore(int characterId, int eventCode, Action<GetTournamentScoreResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (this.GetTournamentScoreLogic != null)
            {
                // The request holds only the two ids, the success callback and the resolved error
                // handler. throwIfCancelRequested and reportProgress are not copied into it, so an
                // override never receives them. Whatever IEnumerator the delegate returns,
                // including null, is handed back to the caller as is.
                return this.GetTournamentScoreLogic(new GetTournamentScoreRequest
                {
                    CharacterId = characterId,
                    EventCode = eventCode,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                // Pass-through path: all six values reach _api in the same order, and only the
                // error handler is resolved. When both error and ErrorHandler are null, _api
                // receives null.
                return this._api.GetTournamentScore(characterId, eventCode, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for GetTrialEventProgress. An auto-property starts out null, so
        /// until a delegate is assigned, calls are forwarded to _api.
        /// </summary>
        public Func<GetTrialEventProgressRequest, IEnumerator> GetTrialEventProgressLogic { get; set; }
        /// <summary>
        /// Example: GetTrialEventProgress(5, 12, cb) becomes GetTrialEventProgress(5, 12, cb, null,
        /// null, null). With the override set, the override receives a request with CharacterId 5,
        /// TrialEventCode 12, Success cb and Error set to ErrorHandler.
        /// </summary>
        public IEnumerator GetTrialEventProgress(int characterId, int trialEventCode, Action<GetTrialEventProgressResponse> success)
        {
            return GetTrialEventProgress(characterId, trialEventCode, success, null, null, null);
        }
        public IEnumerator GetTrialEventProgress(int characterId, int trialEventCode, Action<GetTrialEventProgressResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // This check comes before any argument is looked at, and neither branch validates
            // anything. A null success callback or any code value is passed on exactly as given.
            if (this.GetTrialEventProgressLogic != null)
            {
                return this.GetTrialEventProgressLogic(new GetTrialEventProgressRequest
                {
                    CharacterId = characterId,
                    TrialEventCode = trialEventCode,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                // Because this is a plain return and not a yield, _api.GetTrialEventProgress is
                // called right away. Only the enumerator it returns is left for the caller to step
                // through.
                return this._api.GetTrialEventProgress(characterId, trialEventCode, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for GetTrialProgress. This call takes only a character id, so the
        /// request carries CharacterId, Success and Error.
        /// </summary>
        public Func<GetTrialProgressRequest, IEnumerator> GetTrialProgressLogic { get; set; }
        public IEnumerator GetTrialProgress(int characterId, Action<GetTrialProgressResponse> success)
        {
            return GetTrialProgress(characterId, success, null, null, null);
        }
        public IEnumerator GetTrialProgress(int characterId, Action<GetTrialProgressResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The delegate is read once here and invoked at once. Replacing it later does not
            // affect an enumerator already returned.
            if (this.GetTrialProgressLogic != null)
            {
                return this.GetTrialProgressLogic(new GetTrialProgressRequest
                {
                    CharacterId = characterId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                // Same argument order as the public signature, with the resolved error handler in
                // the fourth position.
                return this._api.GetTrialProgress(characterId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for GetUserFlags. The call has no id parameters, so the request
        /// holds only the success callback and the resolved error handler.
        /// </summary>
        public Func<GetUserFlagsRequest, IEnumerator> GetUserFlagsLogic { get; set; }
        public IEnumerator GetUserFlags(Action<GetUserFlagsResponse> success)
        {
            return GetUserFlags(success, null, null, null);
        }
        public IEnumerator GetUserFlags(Action<GetUserFlagsResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // With no ids to pass, the request built below carries just the two callbacks.
            if (this.GetUserFlagsLogic != null)
            {
                return this.GetUserFlagsLogic(new GetUserFlagsRequest
                {
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.GetUserFlags(success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for GetUserInfo. Like GetUserFlags, its request carries only the
        /// callbacks.
        /// </summary>
        public Func<GetUserInfoRequest, IEnumerator> GetUserInfoLogic { get; set; }
        public IEnumerator GetUserInfo(Action<GetUserInfoResponse> success)
        {
            return GetUserInfo(success, null, null, null);
        }
        public IEnumerator GetUserInfo(Action<GetUserInfoResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // When no override is set, the call below forwards the cancellation check and progress
            // reporter, which the override path drops.
            if (this.GetUserInfoLogic != null)
            {
                return this.GetUserInfoLogic(new GetUserInfoRequest
                {
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.GetUserInfo(success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for GetUserTotalPayCp. It takes no ids, and its request is built
        /// the same way as the other parameterless calls.
        /// </summary>
        public Func<GetUserTotalPayCpRequest, IEnumerator> GetUserTotalPayCpLogic { get; set; }
        public IEnumerator GetUserTotalPayCp(Action<GetUserTotalPayCpResponse> success)
        {
            return GetUserTotalPayCp(success, null, null, null);
        }
        public IEnumerator GetUserTotalPayCp(Action<GetUserTotalPayCpResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The error fallback is applied separately in each branch, so both routes see the same
            // resolved handler.
            if (this.GetUserTotalPayCpLogic != null)
            {
                return this.GetUserTotalPayCpLogic(new GetUserTotalPayCpRequest
                {
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.GetUserTotalPayCp(success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for GiveupNightmareStage. Its request carries the character id and
        /// the sessionKey string as well as the callbacks.
        /// </summary>
        public Func<GiveupNightmareStageRequest, IEnumerator> GiveupNightmareStageLogic { get; set; }
        public IEnumerator GiveupNightmareStage(int characterId, string sessionKey, Action<GiveupNightmareStageResponse> success)
        {
            return GiveupNightmareStage(characterId, sessionKey, success, null, null, null);
        }
        /// <summary>
        /// sessionKey goes on unchanged in both paths; a null or empty string is not rejected here.
        /// </summary>
        public IEnumerator GiveupNightmareStage(int characterId, string sessionKey, Action<GiveupNightmareStageResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (this.GiveupNightmareStageLogic != null)
            {
                return this.GiveupNightmareStageLogic(new GiveupNightmareStageRequest
                {
                    CharacterId = characterId,
                    SessionKey = sessionKey,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.GiveupNightmareStage(characterId, sessionKey, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for GiveupReplayBattle. characterId and replayBattleId are both
        /// int, so swapping them while editing would still compile.
        /// </summary>
        public Func<GiveupReplayBattleRequest, IEnumerator> GiveupReplayBattleLogic { get; set; }
        public IEnumerator GiveupReplayBattle(int characterId, int replayBattleId, Action<GiveupReplayBattleResponse> success)
        {
            return GiveupReplayBattle(characterId, replayBattleId, success, null, null, null);
        }
        public IEnumerator GiveupReplayBattle(int characterId, int replayBattleId, Action<GiveupReplayBattleResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Both branches must keep characterId before replayBattleId to match the public
            // parameter order.
            if (this.GiveupReplayBattleLogic != null)
            {
                return this.GiveupReplayBattleLogic(new GiveupReplayBattleRequest
                {
                    CharacterId = characterId,
                    ReplayBattleId = replayBattleId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.GiveupReplayBattle(characterId, replayBattleId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for InsertAchievement. Its request carries userId, characterId and
        /// the two achievement strings.
        /// </summary>
        public Func<InsertAchievementRequest, IEnumerator> InsertAchievementLogic { get; set; }
        public IEnumerator InsertAchievement(int userId, int characterId, string googleAchievementKey, string googleAchievementId, Action<InsertAchievementResponse> success)
        {
            return InsertAchievement(userId, characterId, googleAchievementKey, googleAchievementId, success, null, null, null);
        }
        /// <summary>
        /// The two achievement strings share a type, as do the two ids, so a swapped pair in either
        /// branch would compile unnoticed. The order here is key, then id, in both branches.
        /// </summary>
        public IEnumerator InsertAchievement(int userId, int characterId, string googleAchievementKey, string googleAchievementId, Action<InsertAchievementResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            if (this.InsertAchievementLogic != null)
            {
                return this.InsertAchievementLogic(new InsertAchievementRequest
                {
                    UserId = userId,
                    CharacterId = characterId,
                    GoogleAchievementKey = googleAchievementKey,
                    GoogleAchievementId = googleAchievementId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                // Forwards userId, characterId, key and id in the signature's order, followed by
                // the callbacks.
                return this._api.InsertAchievement(userId, characterId, googleAchievementKey, googleAchievementId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for InsertMagicboxLogin. The mbAccessToken argument is stored on
        /// the request as MbAccessToken.
        /// </summary>
        public Func<InsertMagicboxLoginRequest, IEnumerator> InsertMagicboxLoginLogic { get; set; }
        public IEnumerator InsertMagicboxLogin(int userId, int characterId, string mbAccessToken, Action<InsertMagicboxLoginResponse> success)
        {
            return InsertMagicboxLogin(userId, characterId, mbAccessToken, success, null, null, null);
        }
        public IEnumerator InsertMagicboxLogin(int userId, int characterId, string mbAccessToken, Action<InsertMagicboxLoginResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The token string goes unchanged to whichever target is chosen. Nothing here checks
            // or changes it.
            if (this.InsertMagicboxLoginLogic != null)
            {
                return this.InsertMagicboxLoginLogic(new InsertMagicboxLoginRequest
                {
                    UserId = userId,
                    CharacterId = characterId,
                    MbAccessToken = mbAccessToken,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.InsertMagicboxLogin(userId, characterId, mbAccessToken, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for JoinGuild. Here characterId comes before guildId, which is the
        /// reverse of LastGuildMessage and ListGuildRequests.
        /// </summary>
        public Func<JoinGuildRequest, IEnumerator> JoinGuildLogic { get; set; }
        public IEnumerator JoinGuild(int characterId, int guildId, Action<JoinGuildResponse> success)
        {
            return JoinGuild(characterId, guildId, success, null, null, null);
        }
        public IEnumerator JoinGuild(int characterId, int guildId, Action<JoinGuildResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Both ids are int, so the compiler cannot catch a swap between the request properties
            // and the _api arguments.
            if (this.JoinGuildLogic != null)
            {
                return this.JoinGuildLogic(new JoinGuildRequest
                {
                    CharacterId = characterId,
                    GuildId = guildId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.JoinGuild(characterId, guildId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for KickMember. It takes three ints in the order guildId,
        /// characterId, kickedCharacterId.
        /// </summary>
        public Func<KickMemberRequest, IEnumerator> KickMemberLogic { get; set; }
        public IEnumerator KickMember(int guildId, int characterId, int kickedCharacterId, Action<KickMemberResponse> success)
        {
            return KickMember(guildId, characterId, kickedCharacterId, success, null, null, null);
        }
        public IEnumerator KickMember(int guildId, int characterId, int kickedCharacterId, Action<KickMemberResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // characterId and kickedCharacterId are set by name in the request and by position in
            // the _api call. Any reordering has to be made in both places, or the two routes will
            // disagree.
            if (this.KickMemberLogic != null)
            {
                return this.KickMemberLogic(new KickMemberRequest
                {
                    GuildId = guildId,
                    CharacterId = characterId,
                    KickedCharacterId = kickedCharacterId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                // Positional order here must stay guildId, characterId, kickedCharacterId to match
                // the parameters.
                return this._api.KickMember(guildId, characterId, kickedCharacterId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for LastEnabledCourse. Its request holds the character id and the
        /// two callbacks.
        /// </summary>
        public Func<LastEnabledCourseRequest, IEnumerator> LastEnabledCourseLogic { get; set; }
        public IEnumerator LastEnabledCourse(int characterId, Action<LastEnabledCourseResponse> success)
        {
            return LastEnabledCourse(characterId, success, null, null, null);
        }
        public IEnumerator LastEnabledCourse(int characterId, Action<LastEnabledCourseResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // If the delegate itself throws, the exception comes out of this method at call time,
            // not during enumeration, because nothing here is deferred.
            if (this.LastEnabledCourseLogic != null)
            {
                return this.LastEnabledCourseLogic(new LastEnabledCourseRequest
                {
                    CharacterId = characterId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.LastEnabledCourse(characterId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for LastGuildMessage. Here guildId comes before characterId, unlike
        /// JoinGuild.
        /// </summary>
        public Func<LastGuildMessageRequest, IEnumerator> LastGuildMessageLogic { get; set; }
        public IEnumerator LastGuildMessage(int guildId, int characterId, Action<LastGuildMessageResponse> success)
        {
            return LastGuildMessage(guildId, characterId, success, null, null, null);
        }
        public IEnumerator LastGuildMessage(int guildId, int characterId, Action<LastGuildMessageResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Checked on every call; the request below maps each argument by name.
            if (this.LastGuildMessageLogic != null)
            {
                return this.LastGuildMessageLogic(new LastGuildMessageRequest
                {
                    GuildId = guildId,
                    CharacterId = characterId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.LastGuildMessage(guildId, characterId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for LastOwnGuildMessage. It takes only a character id, with no
        /// guild id.
        /// </summary>
        public Func<LastOwnGuildMessageRequest, IEnumerator> LastOwnGuildMessageLogic { get; set; }
        public IEnumerator LastOwnGuildMessage(int characterId, Action<LastOwnGuildMessageResponse> success)
        {
            return LastOwnGuildMessage(characterId, success, null, null, null);
        }
        public IEnumerator LastOwnGuildMessage(int characterId, Action<LastOwnGuildMessageResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The request gets CharacterId and the callbacks; the cancel and progress callbacks go
            // only to the _api path.
            if (this.LastOwnGuildMessageLogic != null)
            {
                return this.LastOwnGuildMessageLogic(new LastOwnGuildMessageRequest
                {
                    CharacterId = characterId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.LastOwnGuildMessage(characterId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListAvatarCustomizeByAttachPoint. attachPoint is a plain int
        /// and goes through without a range check.
        /// </summary>
        public Func<ListAvatarCustomizeByAttachPointRequest, IEnumerator> ListAvatarCustomizeByAttachPointLogic { get; set; }
        public IEnumerator ListAvatarCustomizeByAttachPoint(int characterId, int attachPoint, Action<ListAvatarCustomizeByAttachPointResponse> success)
        {
            return ListAvatarCustomizeByAttachPoint(characterId, attachPoint, success, null, null, null);
        }
        public IEnumerator ListAvatarCustomizeByAttachPoint(int characterId, int attachPoint, Action<ListAvatarCustomizeByAttachPointResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The same two-field shape as ListEquipmentByAttachPoint; the two calls differ only in
            // their request and response types.
            if (this.ListAvatarCustomizeByAttachPointLogic != null)
            {
                return this.ListAvatarCustomizeByAttachPointLogic(new ListAvatarCustomizeByAttachPointRequest
                {
                    CharacterId = characterId,
                    AttachPoint = attachPoint,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListAvatarCustomizeByAttachPoint(characterId, attachPoint, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListBillings. storeType is an int passed through unchanged; no
        /// value is mapped or checked here.
        /// </summary>
        public Func<ListBillingsRequest, IEnumerator> ListBillingsLogic { get; set; }
        public IEnumerator ListBillings(int characterId, int storeType, Action<ListBillingsResponse> success)
        {
            return ListBillings(characterId, storeType, success, null, null, null);
        }
        public IEnumerator ListBillings(int characterId, int storeType, Action<ListBillingsResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Both branches pass characterId before storeType.
            if (this.ListBillingsLogic != null)
            {
                return this.ListBillingsLogic(new ListBillingsRequest
                {
                    CharacterId = characterId,
                    StoreType = storeType,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListBillings(characterId, storeType, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListCharacterEquipment. The request holds one id and the
        /// callbacks.
        /// </summary>
        public Func<ListCharacterEquipmentRequest, IEnumerator> ListCharacterEquipmentLogic { get; set; }
        public IEnumerator ListCharacterEquipment(int characterId, Action<ListCharacterEquipmentResponse> success)
        {
            return ListCharacterEquipment(characterId, success, null, null, null);
        }
        public IEnumerator ListCharacterEquipment(int characterId, Action<ListCharacterEquipmentResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // An override assigned here handles only this call; every other call still goes to
            // _api unless its own property is set.
            if (this.ListCharacterEquipmentLogic != null)
            {
                return this.ListCharacterEquipmentLogic(new ListCharacterEquipmentRequest
                {
                    CharacterId = characterId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListCharacterEquipment(characterId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListCharacterItems. It has the same one-id shape as
        /// ListCharacterEquipment.
        /// </summary>
        public Func<ListCharacterItemsRequest, IEnumerator> ListCharacterItemsLogic { get; set; }
        public IEnumerator ListCharacterItems(int characterId, Action<ListCharacterItemsResponse> success)
        {
            return ListCharacterItems(characterId, success, null, null, null);
        }
        public IEnumerator ListCharacterItems(int characterId, Action<ListCharacterItemsResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The success callback is not wrapped. The override or _api decides when, or whether,
            // to invoke it.
            if (this.ListCharacterItemsLogic != null)
            {
                return this.ListCharacterItemsLogic(new ListCharacterItemsRequest
                {
                    CharacterId = characterId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListCharacterItems(characterId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListEnabledFeatures. It takes no ids, so the request carries
        /// only the callbacks.
        /// </summary>
        public Func<ListEnabledFeaturesRequest, IEnumerator> ListEnabledFeaturesLogic { get; set; }
        public IEnumerator ListEnabledFeatures(Action<ListEnabledFeaturesResponse> success)
        {
            return ListEnabledFeatures(success, null, null, null);
        }
        public IEnumerator ListEnabledFeatures(Action<ListEnabledFeaturesResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The override's returned enumerator becomes this call's result unchanged.
            if (this.ListEnabledFeaturesLogic != null)
            {
                return this.ListEnabledFeaturesLogic(new ListEnabledFeaturesRequest
                {
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListEnabledFeatures(success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListEquipmentByAttachPoint. Its request carries CharacterId and
        /// AttachPoint.
        /// </summary>
        public Func<ListEquipmentByAttachPointRequest, IEnumerator> ListEquipmentByAttachPointLogic { get; set; }
        public IEnumerator ListEquipmentByAttachPoint(int characterId, int attachPoint, Action<ListEquipmentByAttachPointResponse> success)
        {
            return ListEquipmentByAttachPoint(characterId, attachPoint, success, null, null, null);
        }
        public IEnumerator ListEquipmentByAttachPoint(int characterId, int attachPoint, Action<ListEquipmentByAttachPointResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The attach point value is copied as given; zero or negative values reach the target
            // unchanged.
            if (this.ListEquipmentByAttachPointLogic != null)
            {
                return this.ListEquipmentByAttachPointLogic(new ListEquipmentByAttachPointRequest
                {
                    CharacterId = characterId,
                    AttachPoint = attachPoint,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListEquipmentByAttachPoint(characterId, attachPoint, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListGachaLog. page is a non-nullable int here, so callers must
        /// always supply a page number.
        /// </summary>
        public Func<ListGachaLogRequest, IEnumerator> ListGachaLogLogic { get; set; }
        public IEnumerator ListGachaLog(int characterId, int page, Action<ListGachaLogResponse> success)
        {
            return ListGachaLog(characterId, page, success, null, null, null);
        }
        public IEnumerator ListGachaLog(int characterId, int page, Action<ListGachaLogResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Example: ListGachaLog(7, 2, cb) with the override set produces a request with
            // CharacterId 7, Page 2 and Error set to ErrorHandler.
            if (this.ListGachaLogLogic != null)
            {
                return this.ListGachaLogLogic(new ListGachaLogRequest
                {
                    CharacterId = characterId,
                    Page = page,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListGachaLog(characterId, page, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListGuildInvitations. It takes one character id and the
        /// callbacks.
        /// </summary>
        public Func<ListGuildInvitationsRequest, IEnumerator> ListGuildInvitationsLogic { get; set; }
        public IEnumerator ListGuildInvitations(int characterId, Action<ListGuildInvitationsResponse> success)
        {
            return ListGuildInvitations(characterId, success, null, null, null);
        }
        public IEnumerator ListGuildInvitations(int characterId, Action<ListGuildInvitationsResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Without an override, the call goes to _api.ListGuildInvitations with the cancel and
            // progress callbacks included.
            if (this.ListGuildInvitationsLogic != null)
            {
                return this.ListGuildInvitationsLogic(new ListGuildInvitationsRequest
                {
                    CharacterId = characterId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListGuildInvitations(characterId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListGuildMembers. It is keyed by guildId alone, with no
        /// character id.
        /// </summary>
        public Func<ListGuildMembersRequest, IEnumerator> ListGuildMembersLogic { get; set; }
        public IEnumerator ListGuildMembers(int guildId, Action<ListGuildMembersResponse> success)
        {
            return ListGuildMembers(guildId, success, null, null, null);
        }
        public IEnumerator ListGuildMembers(int guildId, Action<ListGuildMembersResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The request gets GuildId, Success and Error.
            if (this.ListGuildMembersLogic != null)
            {
                return this.ListGuildMembersLogic(new ListGuildMembersRequest
                {
                    GuildId = guildId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListGuildMembers(guildId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListGuildMessages. Unlike ListGachaLog, page here is int?, so a
        /// missing page can be expressed.
        /// </summary>
        public Func<ListGuildMessagesRequest, IEnumerator> ListGuildMessagesLogic { get; set; }
        public IEnumerator ListGuildMessages(int guildId, int characterId, int? page, Action<ListGuildMessagesResponse> success)
        {
            return ListGuildMessages(guildId, characterId, page, success, null, null, null);
        }
        public IEnumerator ListGuildMessages(int guildId, int characterId, int? page, Action<ListGuildMessagesResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // page is copied to the request or to _api exactly as given, null included. No default
            // page is filled in by either branch.
            if (this.ListGuildMessagesLogic != null)
            {
                return this.ListGuildMessagesLogic(new ListGuildMessagesRequest
                {
                    GuildId = guildId,
                    CharacterId = characterId,
                    Page = page,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListGuildMessages(guildId, characterId, page, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListGuildRequests, with guildId before characterId.
        /// </summary>
        public Func<ListGuildRequestsRequest, IEnumerator> ListGuildRequestsLogic { get; set; }
        public IEnumerator ListGuildRequests(int guildId, int characterId, Action<ListGuildRequestsResponse> success)
        {
            return ListGuildRequests(guildId, characterId, success, null, null, null);
        }
        public IEnumerator ListGuildRequests(int guildId, int characterId, Action<ListGuildRequestsResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Both ids are int; the request sets them by name and the _api call passes them by
            // position in the same guild-then-character order.
            if (this.ListGuildRequestsLogic != null)
            {
                return this.ListGuildRequestsLogic(new ListGuildRequestsRequest
                {
                    GuildId = guildId,
                    CharacterId = characterId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListGuildRequests(guildId, characterId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListInvitableCharacters. Its request holds the calling
        /// character id and the callbacks.
        /// </summary>
        public Func<ListInvitableCharactersRequest, IEnumerator> ListInvitableCharactersLogic { get; set; }
        public IEnumerator ListInvitableCharacters(int characterId, Action<ListInvitableCharactersResponse> success)
        {
            return ListInvitableCharacters(characterId, success, null, null, null);
        }
        public IEnumerator ListInvitableCharacters(int characterId, Action<ListInvitableCharactersResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The override path runs the delegate immediately and returns whatever it gives back.
            if (this.ListInvitableCharactersLogic != null)
            {
                return this.ListInvitableCharactersLogic(new ListInvitableCharactersRequest
                {
                    CharacterId = characterId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListInvitableCharacters(characterId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListNightmareStageRanking. It takes three ints: character id,
        /// stage code and startingRank.
        /// </summary>
        public Func<ListNightmareStageRankingRequest, IEnumerator> ListNightmareStageRankingLogic { get; set; }
        public IEnumerator ListNightmareStageRanking(int characterId, int nightmareStageCode, int startingRank, Action<ListNightmareStageRankingResponse> success)
        {
            return ListNightmareStageRanking(characterId, nightmareStageCode, startingRank, success, null, null, null);
        }
        public IEnumerator ListNightmareStageRanking(int characterId, int nightmareStageCode, int startingRank, Action<ListNightmareStageRankingResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // startingRank is passed on unchecked; zero or negative starting ranks reach the
            // override or _api unchanged.
            if (this.ListNightmareStageRankingLogic != null)
            {
                return this.ListNightmareStageRankingLogic(new ListNightmareStageRankingRequest
                {
                    CharacterId = characterId,
                    NightmareStageCode = nightmareStageCode,
                    StartingRank = startingRank,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListNightmareStageRanking(characterId, nightmareStageCode, startingRank, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListNotifications. Its request carries userId and characterId,
        /// in that order.
        /// </summary>
        public Func<ListNotificationsRequest, IEnumerator> ListNotificationsLogic { get; set; }
        public IEnumerator ListNotifications(int userId, int characterId, Action<ListNotificationsResponse> success)
        {
            return ListNotifications(userId, characterId, success, null, null, null);
        }
        public IEnumerator ListNotifications(int userId, int characterId, Action<ListNotificationsResponse> success,
            RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Both ids share a type, so the request properties and the positional _api arguments
            // must keep userId first.
            if (this.ListNotificationsLogic != null)
            {
                return this.ListNotificationsLogic(new ListNotificationsRequest
                {
                    UserId = userId,
                    CharacterId = characterId,
                    Success = success,
                    Error = error != null ? error : this.ErrorHandler,
                });
            }
            else
            {
                return this._api.ListNotifications(userId, characterId, success, error != null ? error : this.ErrorHandler, throwIfCancelRequested, reportProgress);
            }
        }
        /// <summary>
        /// Optional replacement for ListOwnGuildMessages. It combines a character id with a
        /// nullable page, like ListGuildMessages but with no guild id.
        /// </summary>
        public Func<ListOwnGuildMessagesRequest, IEnumerator> ListOwnGuildMessagesLogic { get; set; }
        /// <summary>
        /// Short form: passes null for the error handler, cancellation check and progress reporter.
        /// The page value, null included, goes on untouched.
        /// </summary>
        public IEnumerator ListOwnGuildMessages(int characterId, int? page, Action<ListOwnGuildMessagesResponse> success)
        {
            return ListOwnGuildMessages(characterId, page, success, null, null, null);
        }
    }
}
