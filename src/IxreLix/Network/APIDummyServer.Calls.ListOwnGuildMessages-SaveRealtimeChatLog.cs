/*
 * Sends each game-server call either to a hook that can be swapped per call or to the wrapped _api
 * object, and hands the resulting IEnumerator back to the caller without stepping it. Each call
 * has a settable Func property named after it. When that property is non-null, the full overload
 * packs the call's arguments into a matching request object and returns whatever the hook yields;
 * otherwise it forwards the same arguments to _api. The short overloads take only the call's data
 * and success callback and pass null error, cancellation and progress arguments to the full
 * overload. On both paths a null error handler is replaced by ErrorHandler.
 */
using System; 
using System.Collections; 
using System.Collections.Generic;
#pragma warning disable 168
#pragma warning disable 219
#pragma warning disable 162
#pragma warning disable 109
#pragma warning restore 612

namespace IxreLix.Network 
{
    public partial class APIDummyServer : IxreLix.Network.APIInterface 
    {
        /// <summary>
        /// Full overload for guild messages. It reads ListOwnGuildMessagesLogic when the call is
        /// made, so assigning that property affects the next call without any re-registration.
        /// </summary>
        public IEnumerator ListOwnGuildMessages(Int32 characterId, Int32? page, Action<ListOwnGuildMessagesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The request carries only the data arguments, success and the resolved error handler.
            // throwIfCancelRequested and reportProgress are not copied into it, so a hook never
            // receives them. A null page stays null in the request rather than being turned into a
            // number.
            if (ListOwnGuildMessagesLogic != null) return ListOwnGuildMessagesLogic(new ListOwnGuildMessagesRequest { CharacterId = characterId, Page = page, Success = success, Error = error ?? ErrorHandler });
            // Without a hook the call goes to _api with every argument, including the cancellation
            // and progress delegates. The enumerator it returns comes back unchanged, and this
            // method never iterates it, so the caller must drive it.
            return _api.ListOwnGuildMessages(characterId, page, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for ListPresentItems. It stays null until something assigns it, and while it is
        /// null every ListPresentItems call goes to _api. Setting it back to null restores that
        /// forwarding for later calls.
        /// </summary>
        public Func<ListPresentItemsRequest, IEnumerator> ListPresentItemsLogic { get; set; }
        /// <summary>
        /// Short form for callers that have no error, cancellation or progress callbacks.
        /// </summary>
        public IEnumerator ListPresentItems(Int32 characterId, Int32? page, Action<ListPresentItemsResponse> success)
        {
            // It passes null for error, so the full overload always resolves the handler to
            // ErrorHandler on this route. It also passes null for the cancellation and progress
            // delegates.
            return ListPresentItems(characterId, page, success, null, null, null);
        }
        public IEnumerator ListPresentItems(Int32 characterId, Int32? page, Action<ListPresentItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The hook is checked before _api is touched, so a set hook fully replaces the
            // forwarded call for present lists. If page is null, the request's Page is null too,
            // and the hook has to handle that case itself.
            if (ListPresentItemsLogic != null) return ListPresentItemsLogic(new ListPresentItemsRequest { CharacterId = characterId, Page = page, Success = success, Error = error ?? ErrorHandler });
            // error ?? ErrorHandler is evaluated separately on each path, so both routes receive
            // the same resolved handler. For example, a null error with a set ErrorHandler hands
            // ErrorHandler to _api.
            return _api.ListPresentItems(characterId, page, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for ranking lists. When set, it replaces the forwarded call and receives all four
        /// numeric ranking arguments.
        /// </summary>
        public Func<ListRankingRequest, IEnumerator> ListRankingLogic { get; set; }
        /// <summary>
        /// The caller supplies the ranking type, group and starting rank. The short form adds null
        /// for the three optional callbacks.
        /// </summary>
        public IEnumerator ListRanking(Int32 characterId, Int32 rankingType, Int32 rankingGroupType, Int32 startingRank, Action<ListRankingResponse> success)
        {
            return ListRanking(characterId, rankingType, rankingGroupType, startingRank, success, null, null, null);
        }
        /// <summary>
        /// Full ranking overload. The argument order on both paths is characterId, rankingType,
        /// rankingGroupType, startingRank, so swapping any two of these here would silently change
        /// which ranking is asked for.
        /// </summary>
        public IEnumerator ListRanking(Int32 characterId, Int32 rankingType, Int32 rankingGroupType, Int32 startingRank, Action<ListRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Each ranking argument is copied into the request property of the same name, so a
            // hook reads StartingRank to learn where the page begins. For example, a call with
            // startingRank 51 reaches the hook as StartingRank = 51.
            if (ListRankingLogic != null) return ListRankingLogic(new ListRankingRequest { CharacterId = characterId, RankingType = rankingType, RankingGroupType = rankingGroupType, StartingRank = startingRank, Success = success, Error = error ?? ErrorHandler });
            return _api.ListRanking(characterId, rankingType, rankingGroupType, startingRank, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for ranking history. It is keyed only by characterId.
        /// </summary>
        public Func<ListRankingHistoryRequest, IEnumerator> ListRankingHistoryLogic { get; set; }
        public IEnumerator ListRankingHistory(Int32 characterId, Action<ListRankingHistoryResponse> success)
        {
            return ListRankingHistory(characterId, success, null, null, null);
        }
        /// <summary>
        /// Full ranking-history overload, following the same hook-or-forward choice as the other
        /// calls.
        /// </summary>
        public IEnumerator ListRankingHistory(Int32 characterId, Action<ListRankingHistoryResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // When the hook is used, only CharacterId, Success and Error reach it, because the
            // cancellation and progress delegates are left out of the request.
            if (ListRankingHistoryLogic != null) return ListRankingHistoryLogic(new ListRankingHistoryRequest { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            return _api.ListRankingHistory(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for replay battle rankings, which receives the starting rank along with the
        /// character.
        /// </summary>
        public Func<ListReplayBattleRankingRequest, IEnumerator> ListReplayBattleRankingLogic { get; set; }
        public IEnumerator ListReplayBattleRanking(Int32 characterId, Int32 startingRank, Action<ListReplayBattleRankingResponse> success)
        {
            return ListReplayBattleRanking(characterId, startingRank, success, null, null, null);
        }
        /// <summary>
        /// Full overload. startingRank is a non-nullable Int32, so every call sends some value. A
        /// caller that means the first page still has to pass a number here.
        /// </summary>
        public IEnumerator ListReplayBattleRanking(Int32 characterId, Int32 startingRank, Action<ListReplayBattleRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The request is built anew on every call, so a hook that keeps one request object
            // does not see later calls change it.
            if (ListReplayBattleRankingLogic != null) return ListReplayBattleRankingLogic(new ListReplayBattleRankingRequest { CharacterId = characterId, StartingRank = startingRank, Success = success, Error = error ?? ErrorHandler });
            return _api.ListReplayBattleRanking(characterId, startingRank, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for stamp lists.
        /// </summary>
        public Func<ListStampsRequest, IEnumerator> ListStampsLogic { get; set; }
        public IEnumerator ListStamps(Int32 characterId, Action<ListStampsResponse> success)
        {
            return ListStamps(characterId, success, null, null, null);
        }
        /// <summary>
        /// Full stamp-list overload. With no hook, the call returns _api's enumerator unchanged.
        /// </summary>
        public IEnumerator ListStamps(Int32 characterId, Action<ListStampsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The hook's IEnumerator is returned as is. If the hook returns null, the caller gets
            // null back, because nothing here substitutes a default.
            if (ListStampsLogic != null) return ListStampsLogic(new ListStampsRequest { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            return _api.ListStamps(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for tournament rankings, which receives the event code and point type as they were
        /// passed in.
        /// </summary>
        public Func<ListTournamentRankingsRequest, IEnumerator> ListTournamentRankingsLogic { get; set; }
        public IEnumerator ListTournamentRankings(Int32 characterId, Int32 eventCode, Int32 pointType, Action<ListTournamentRankingsResponse> success)
        {
            return ListTournamentRankings(characterId, eventCode, pointType, success, null, null, null);
        }
        /// <summary>
        /// Full overload. eventCode and pointType are forwarded in that order after characterId,
        /// matching the order of the request properties.
        /// </summary>
        public IEnumerator ListTournamentRankings(Int32 characterId, Int32 eventCode, Int32 pointType, Action<ListTournamentRankingsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // No range check is made on eventCode or pointType here. Whatever integers the caller
            // gives reach the hook or _api directly.
            if (ListTournamentRankingsLogic != null) return ListTournamentRankingsLogic(new ListTournamentRankingsRequest { CharacterId = characterId, EventCode = eventCode, PointType = pointType, Success = success, Error = error ?? ErrorHandler });
            return _api.ListTournamentRankings(characterId, eventCode, pointType, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for the trade shop log.
        /// </summary>
        public Func<ListTradeShopLogRequest, IEnumerator> ListTradeShopLogLogic { get; set; }
        public IEnumerator ListTradeShopLog(Int32 characterId, Action<ListTradeShopLogResponse> success)
        {
            return ListTradeShopLog(characterId, success, null, null, null);
        }
        /// <summary>
        /// Full trade-shop-log overload.
        /// </summary>
        public IEnumerator ListTradeShopLog(Int32 characterId, Action<ListTradeShopLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Success is handed through untouched, so the hook decides when, and whether, to
            // invoke it.
            if (ListTradeShopLogLogic != null) return ListTradeShopLogLogic(new ListTradeShopLogRequest { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            return _api.ListTradeShopLog(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for listing guilds that can be transferred to.
        /// </summary>
        public Func<ListTransferableGuildsRequest, IEnumerator> ListTransferableGuildsLogic { get; set; }
        public IEnumerator ListTransferableGuilds(Int32 characterId, Action<ListTransferableGuildsResponse> success)
        {
            return ListTransferableGuilds(characterId, success, null, null, null);
        }
        /// <summary>
        /// Full overload, following the same pattern of a hook first and _api second.
        /// </summary>
        public IEnumerator ListTransferableGuilds(Int32 characterId, Action<ListTransferableGuildsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The hook is tested for null once per call. Assigning a hook while an earlier call's
            // enumerator is still running does not redirect that earlier call.
            if (ListTransferableGuildsLogic != null) return ListTransferableGuildsLogic(new ListTransferableGuildsRequest { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            return _api.ListTransferableGuilds(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for LockHole, which receives the hole code to lock.
        /// </summary>
        public Func<LockHoleRequest, IEnumerator> LockHoleLogic { get; set; }
        /// <summary>
        /// Short form that locks a hole with only a success callback.
        /// </summary>
        public IEnumerator LockHole(Int32 characterId, Int32 masterHoleCode, Action<LockHoleResponse> success)
        {
            return LockHole(characterId, masterHoleCode, success, null, null, null);
        }
        /// <summary>
        /// Full overload. masterHoleCode goes after characterId on both paths.
        /// </summary>
        public IEnumerator LockHole(Int32 characterId, Int32 masterHoleCode, Action<LockHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The hook sees MasterHoleCode exactly as given. Nothing here checks whether the code
            // exists.
            if (LockHoleLogic != null) return LockHoleLogic(new LockHoleRequest { CharacterId = characterId, MasterHoleCode = masterHoleCode, Success = success, Error = error ?? ErrorHandler });
            return _api.LockHole(characterId, masterHoleCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for the login bonus call.
        /// </summary>
        public Func<LoginBonusRequest, IEnumerator> LoginBonusLogic { get; set; }
        public IEnumerator LoginBonus(Int32 characterId, Action<LoginBonusResponse> success)
        {
            return LoginBonus(characterId, success, null, null, null);
        }
        /// <summary>
        /// Full login-bonus overload.
        /// </summary>
        public IEnumerator LoginBonus(Int32 characterId, Action<LoginBonusResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // With a hook set, _api.LoginBonus is not called at all on this route, so its side
            // effects do not happen.
            if (LoginBonusLogic != null) return LoginBonusLogic(new LoginBonusRequest { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            return _api.LoginBonus(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for LoginLogin. Unlike most calls here, it takes string identity and device data
        /// instead of a characterId.
        /// </summary>
        public Func<LoginLoginRequest, IEnumerator> LoginLoginLogic { get; set; }
        /// <summary>
        /// Short form taking the four login strings.
        /// </summary>
        public IEnumerator LoginLogin(String loginId, String version, String baseLogin, String deviceInfo, Action<LoginLoginResponse> success)
        {
            return LoginLogin(loginId, version, baseLogin, deviceInfo, success, null, null, null);
        }
        /// <summary>
        /// Full login overload. Its four strings go in the order loginId, version, baseLogin,
        /// deviceInfo on both paths.
        /// </summary>
        public IEnumerator LoginLogin(String loginId, String version, String baseLogin, String deviceInfo, Action<LoginLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // A null string is copied into the request as null. This method does not replace empty
            // or missing strings.
            if (LoginLoginLogic != null) return LoginLoginLogic(new LoginLoginRequest { LoginId = loginId, Version = version, BaseLogin = baseLogin, DeviceInfo = deviceInfo, Success = success, Error = error ?? ErrorHandler });
            // The forwarded call receives the same four strings in the same order, along with the
            // resolved error handler.
            return _api.LoginLogin(loginId, version, baseLogin, deviceInfo, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for second-season replay battle matching.
        /// </summary>
        public Func<MatchingReplayBattleSecondSeasonRequest, IEnumerator> MatchingReplayBattleSecondSeasonLogic { get; set; }
        public IEnumerator MatchingReplayBattleSecondSeason(Int32 characterId, Action<MatchingReplayBattleSecondSeasonResponse> success)
        {
            return MatchingReplayBattleSecondSeason(characterId, success, null, null, null);
        }
        /// <summary>
        /// Full matching overload.
        /// </summary>
        public IEnumerator MatchingReplayBattleSecondSeason(Int32 characterId, Action<MatchingReplayBattleSecondSeasonResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Only characterId identifies the request, so a hook wanting different opponents per
            // call has to track call state itself.
            if (MatchingReplayBattleSecondSeasonLogic != null) return MatchingReplayBattleSecondSeasonLogic(new MatchingReplayBattleSecondSeasonRequest { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            return _api.MatchingReplayBattleSecondSeason(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for Monitorid. It is keyed by userId rather than characterId.
        /// </summary>
        public Func<MonitoridRequest, IEnumerator> MonitoridLogic { get; set; }
        /// <summary>
        /// Short form that passes userId and success only.
        /// </summary>
        public IEnumerator Monitorid(Int32 userId, Action<MonitoridResponse> success)
        {
            return Monitorid(userId, success, null, null, null);
        }
        /// <summary>
        /// Full overload, forwarding userId in the first position.
        /// </summary>
        public IEnumerator Monitorid(Int32 userId, Action<MonitoridResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The request fills UserId, not CharacterId. A hook written for character-based calls
            // would read the wrong field here.
            if (MonitoridLogic != null) return MonitoridLogic(new MonitoridRequest { UserId = userId, Success = success, Error = error ?? ErrorHandler });
            return _api.Monitorid(userId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for the top ranking screen.
        /// </summary>
        public Func<RankingTopRequest, IEnumerator> RankingTopLogic { get; set; }
        public IEnumerator RankingTop(Int32 characterId, Action<RankingTopResponse> success)
        {
            return RankingTop(characterId, success, null, null, null);
        }
        /// <summary>
        /// Full overload.
        /// </summary>
        public IEnumerator RankingTop(Int32 characterId, Action<RankingTopResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Both paths receive the same characterId and the same resolved error handler, so a
            // hook and _api see identical inputs apart from the two dropped delegates.
            if (RankingTopLogic != null) return RankingTopLogic(new RankingTopRequest { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            return _api.RankingTop(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for receiving all present items of one receive type.
        /// </summary>
        public Func<ReceiveAllPresentItemRequest, IEnumerator> ReceiveAllPresentItemLogic { get; set; }
        public IEnumerator ReceiveAllPresentItem(Int32 characterId, Int32 receiveTypeCode, Action<ReceiveAllPresentItemResponse> success)
        {
            return ReceiveAllPresentItem(characterId, receiveTypeCode, success, null, null, null);
        }
        /// <summary>
        /// Full overload. receiveTypeCode is forwarded as is, with no filtering.
        /// </summary>
        public IEnumerator ReceiveAllPresentItem(Int32 characterId, Int32 receiveTypeCode, Action<ReceiveAllPresentItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The hook receives ReceiveTypeCode next to CharacterId and is left to decide which
            // presents count as received.
            if (ReceiveAllPresentItemLogic != null) return ReceiveAllPresentItemLogic(new ReceiveAllPresentItemRequest { CharacterId = characterId, ReceiveTypeCode = receiveTypeCode, Success = success, Error = error ?? ErrorHandler });
            return _api.ReceiveAllPresentItem(characterId, receiveTypeCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for receiving chosen present items by id.
        /// </summary>
        public Func<ReceivePresentItemRequest, IEnumerator> ReceivePresentItemLogic { get; set; }
        /// <summary>
        /// Short form that takes the list of present ids.
        /// </summary>
        public IEnumerator ReceivePresentItem(Int32 characterId, List<Int32> presentIds, Action<ReceivePresentItemResponse> success)
        {
            return ReceivePresentItem(characterId, presentIds, success, null, null, null);
        }
        /// <summary>
        /// Full overload. presentIds is a List reference, so the hook or _api gets the caller's own
        /// list instance.
        /// </summary>
        public IEnumerator ReceivePresentItem(Int32 characterId, List<Int32> presentIds, Action<ReceivePresentItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Because the request stores the same list reference, changes the caller makes to
            // presentIds after this call are visible to the hook. Changes made by the hook are
            // visible to the caller. A null list is stored as null.
            if (ReceivePresentItemLogic != null) return ReceivePresentItemLogic(new ReceivePresentItemRequest { CharacterId = characterId, PresentIds = presentIds, Success = success, Error = error ?? ErrorHandler });
            return _api.ReceivePresentItem(characterId, presentIds, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for recommended guild lists.
        /// </summary>
        public Func<RecommendedGuildsRequest, IEnumerator> RecommendedGuildsLogic { get; set; }
        public IEnumerator RecommendedGuilds(Int32 characterId, Action<RecommendedGuildsResponse> success)
        {
            return RecommendedGuilds(characterId, success, null, null, null);
        }
        /// <summary>
        /// Full overload.
        /// </summary>
        public IEnumerator RecommendedGuilds(Int32 characterId, Action<RecommendedGuildsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The request is built only when the hook is set, so with no hook no request object is
            // allocated.
            if (RecommendedGuildsLogic != null) return RecommendedGuildsLogic(new RecommendedGuildsRequest { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            return _api.RecommendedGuilds(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for rejecting a guild join request. The request id may be null.
        /// </summary>
        public Func<RejectGuildRequestRequest, IEnumerator> RejectGuildRequestLogic { get; set; }
        public IEnumerator RejectGuildRequest(Int32 characterId, Int32? guildRequestId, Action<RejectGuildRequestResponse> success)
        {
            return RejectGuildRequest(characterId, guildRequestId, success, null, null, null);
        }
        /// <summary>
        /// Full overload. guildRequestId is Int32?, so a null id is forwarded as null on both paths
        /// rather than being turned into zero.
        /// </summary>
        public IEnumerator RejectGuildRequest(Int32 characterId, Int32? guildRequestId, Action<RejectGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // For example, a call with guildRequestId null reaches the hook with
            // GuildRequestId.HasValue false.
            if (RejectGuildRequestLogic != null) return RejectGuildRequestLogic(new RejectGuildRequestRequest { CharacterId = characterId, GuildRequestId = guildRequestId, Success = success, Error = error ?? ErrorHandler });
            return _api.RejectGuildRequest(characterId, guildRequestId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for removing a quantity of one item from a character.
        /// </summary>
        public Func<RemoveCharacterItemRequest, IEnumerator> RemoveCharacterItemLogic { get; set; }
        public IEnumerator RemoveCharacterItem(Int32 characterId, Int32 masterItemCode, Int32 amount, Action<RemoveCharacterItemResponse> success)
        {
            return RemoveCharacterItem(characterId, masterItemCode, amount, success, null, null, null);
        }
        /// <summary>
        /// Full overload. The order is characterId, masterItemCode, then amount, on both paths.
        /// </summary>
        public IEnumerator RemoveCharacterItem(Int32 characterId, Int32 masterItemCode, Int32 amount, Action<RemoveCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The amount is passed through without a sign or range check. For example, an amount
            // of 0 reaches the hook or _api as 0.
            if (RemoveCharacterItemLogic != null) return RemoveCharacterItemLogic(new RemoveCharacterItemRequest { CharacterId = characterId, MasterItemCode = masterItemCode, Amount = amount, Success = success, Error = error ?? ErrorHandler });
            return _api.RemoveCharacterItem(characterId, masterItemCode, amount, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for resetting a character.
        /// </summary>
        public Func<ResetCharacterRequest, IEnumerator> ResetCharacterLogic { get; set; }
        public IEnumerator ResetCharacter(Int32 characterId, Action<ResetCharacterResponse> success)
        {
            return ResetCharacter(characterId, success, null, null, null);
        }
        /// <summary>
        /// Full overload.
        /// </summary>
        public IEnumerator ResetCharacter(Int32 characterId, Action<ResetCharacterResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // When this hook is set, the reset is handled only by the hook and _api.ResetCharacter
            // is skipped.
            if (ResetCharacterLogic != null) return ResetCharacterLogic(new ResetCharacterRequest { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            return _api.ResetCharacter(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for ResetUser, the only call in this part that takes no identifying argument.
        /// </summary>
        public Func<ResetUserRequest, IEnumerator> ResetUserLogic { get; set; }
        /// <summary>
        /// Short form with just a success callback.
        /// </summary>
        public IEnumerator ResetUser(Action<ResetUserResponse> success)
        {
            return ResetUser(success, null, null, null);
        }
        /// <summary>
        /// Full overload. The request carries only the callbacks, because the call has no data
        /// arguments.
        /// </summary>
        public IEnumerator ResetUser(Action<ResetUserResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // ResetUserRequest is filled with Success and Error alone.
            if (ResetUserLogic != null) return ResetUserLogic(new ResetUserRequest { Success = success, Error = error ?? ErrorHandler });
            return _api.ResetUser(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for account restoration, which takes a code, a token and an identifier.
        /// </summary>
        public Func<RestoreAccountRequest, IEnumerator> RestoreAccountLogic { get; set; }
        public IEnumerator RestoreAccount(String code, String token, String identifier, Action<RestoreAccountResponse> success)
        {
            return RestoreAccount(code, token, identifier, success, null, null, null);
        }
        /// <summary>
        /// Full overload. The three strings keep the order code, token, identifier on both paths.
        /// </summary>
        public IEnumerator RestoreAccount(String code, String token, String identifier, Action<RestoreAccountResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // The strings are copied into the request unchanged. Null stays null, and nothing here
            // trims or validates them.
            if (RestoreAccountLogic != null) return RestoreAccountLogic(new RestoreAccountRequest { Code = code, Token = token, Identifier = identifier, Success = success, Error = error ?? ErrorHandler });
            return _api.RestoreAccount(code, token, identifier, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for retiring every unfinished replay battle of a character.
        /// </summary>
        public Func<RetireAllUnfinishedReplayBattleRequest, IEnumerator> RetireAllUnfinishedReplayBattleLogic { get; set; }
        public IEnumerator RetireAllUnfinishedReplayBattle(Int32 characterId, Action<RetireAllUnfinishedReplayBattleResponse> success)
        {
            return RetireAllUnfinishedReplayBattle(characterId, success, null, null, null);
        }
        /// <summary>
        /// Full overload.
        /// </summary>
        public IEnumerator RetireAllUnfinishedReplayBattle(Int32 characterId, Action<RetireAllUnfinishedReplayBattleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Like every other hook, this one does not get throwIfCancelRequested, so a
            // cancellation requested by the caller is not visible to it.
            if (RetireAllUnfinishedReplayBattleLogic != null) return RetireAllUnfinishedReplayBattleLogic(new RetireAllUnfinishedReplayBattleRequest { CharacterId = characterId, Success = success, Error = error ?? ErrorHandler });
            return _api.RetireAllUnfinishedReplayBattle(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for saving one hole's play record inside a replay battle.
        /// </summary>
        public Func<SaveHolePlayRecordRequest, IEnumerator> SaveHolePlayRecordLogic { get; set; }
        /// <summary>
        /// Short form. Note that replayBattleId comes first here, ahead of masterHoleCode and
        /// characterId.
        /// </summary>
        public IEnumerator SaveHolePlayRecord(Int32 replayBattleId, Int32 masterHoleCode, Int32 characterId, String playRecord, Action<SaveHolePlayRecordResponse> success)
        {
            return SaveHolePlayRecord(replayBattleId, masterHoleCode, characterId, playRecord, success, null, null, null);
        }
        /// <summary>
        /// Full overload. Its argument order differs from most calls, with characterId in third
        /// place, and it is kept the same on both paths.
        /// </summary>
        public IEnumerator SaveHolePlayRecord(Int32 replayBattleId, Int32 masterHoleCode, Int32 characterId, String playRecord, Action<SaveHolePlayRecordResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // playRecord is a string passed through unchanged. Its size and format are not checked
            // at this layer.
            if (SaveHolePlayRecordLogic != null) return SaveHolePlayRecordLogic(new SaveHolePlayRecordRequest { ReplayBattleId = replayBattleId, MasterHoleCode = masterHoleCode, CharacterId = characterId, PlayRecord = playRecord, Success = success, Error = error ?? ErrorHandler });
            return _api.SaveHolePlayRecord(replayBattleId, masterHoleCode, characterId, playRecord, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for saving realtime room activity. Several of its room fields are nullable here.
        /// </summary>
        public Func<SaveRealtimeActivityRequest, IEnumerator> SaveRealtimeActivityLogic { get; set; }
        /// <summary>
        /// Short form with ten data arguments.
        /// </summary>
        public IEnumerator SaveRealtimeActivity(String roomName, String roomDisplayName, Int32? creatorId, Int32? roomState, Int32? realtimeBattleId, Int32 characterId, String param1, String param2, String param3, String activityType, Action<SaveRealtimeActivityResponse> success)
        {
            return SaveRealtimeActivity(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, param1, param2, param3, activityType, success, null, null, null);
        }
        /// <summary>
        /// Full overload. creatorId, roomState and realtimeBattleId are Int32? in this call, so any
        /// of them may be sent as null.
        /// </summary>
        public IEnumerator SaveRealtimeActivity(String roomName, String roomDisplayName, Int32? creatorId, Int32? roomState, Int32? realtimeBattleId, Int32 characterId, String param1, String param2, String param3, String activityType, Action<SaveRealtimeActivityResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // All ten data values map one-to-one onto request properties of matching names. param1
            // to param3 and activityType are strings forwarded as is.
            if (SaveRealtimeActivityLogic != null) return SaveRealtimeActivityLogic(new SaveRealtimeActivityRequest { RoomName = roomName, RoomDisplayName = roomDisplayName, CreatorId = creatorId, RoomState = roomState, RealtimeBattleId = realtimeBattleId, CharacterId = characterId, Param1 = param1, Param2 = param2, Param3 = param3, ActivityType = activityType, Success = success, Error = error ?? ErrorHandler });
            // The forwarded call keeps the same ten-argument order, so adding a parameter means
            // updating the short form, the request initializer and this line together.
            return _api.SaveRealtimeActivity(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, param1, param2, param3, activityType, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for saving a realtime battle hole result, including stroke count, score, play
        /// points and ring count.
        /// </summary>
        public Func<SaveRealtimeBattlePlayRecordRequest, IEnumerator> SaveRealtimeBattlePlayRecordLogic { get; set; }
        /// <summary>
        /// Short form. Here creatorId and roomState are non-nullable, unlike in
        /// SaveRealtimeActivity, and only realtimeBattleId may be null.
        /// </summary>
        public IEnumerator SaveRealtimeBattlePlayRecord(String roomName, String roomDisplayName, Int32 creatorId, Int32 roomState, Int32? realtimeBattleId, Int32 characterId, Int32 masterHoleSetCode, Int32 masterHoleCode, String playRecord, Int32 strokeCount, Int32 score, Int32 playPoints, Int32 ringCount, Action<SaveRealtimeBattlePlayRecordResponse> success)
        {
            return SaveRealtimeBattlePlayRecord(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, masterHoleSetCode, masterHoleCode, playRecord, strokeCount, score, playPoints, ringCount, success, null, null, null);
        }
        /// <summary>
        /// Full overload with thirteen data arguments, passed to the hook and to _api in the same
        /// order.
        /// </summary>
        public IEnumerator SaveRealtimeBattlePlayRecord(String roomName, String roomDisplayName, Int32 creatorId, Int32 roomState, Int32? realtimeBattleId, Int32 characterId, Int32 masterHoleSetCode, Int32 masterHoleCode, String playRecord, Int32 strokeCount, Int32 score, Int32 playPoints, Int32 ringCount, Action<SaveRealtimeBattlePlayRecordResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Every score field is copied into the request unchanged. For example, strokeCount 4
            // and score 0 arrive as StrokeCount = 4 and Score = 0 with no recalculation.
            if (SaveRealtimeBattlePlayRecordLogic != null) return SaveRealtimeBattlePlayRecordLogic(new SaveRealtimeBattlePlayRecordRequest { RoomName = roomName, RoomDisplayName = roomDisplayName, CreatorId = creatorId, RoomState = roomState, RealtimeBattleId = realtimeBattleId, CharacterId = characterId, MasterHoleSetCode = masterHoleSetCode, MasterHoleCode = masterHoleCode, PlayRecord = playRecord, StrokeCount = strokeCount, Score = score, PlayPoints = playPoints, RingCount = ringCount, Success = success, Error = error ?? ErrorHandler });
            // The forwarded call gets the full argument list together with the cancellation and
            // progress delegates, which the hook path leaves out.
            return _api.SaveRealtimeBattlePlayRecord(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, masterHoleSetCode, masterHoleCode, playRecord, strokeCount, score, playPoints, ringCount, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for saving a realtime chat log line. It is read by the full SaveRealtimeChatLog
        /// overload.
        /// </summary>
        public Func<SaveRealtimeChatLogRequest, IEnumerator> SaveRealtimeChatLogLogic { get; set; }
        /// <summary>
        /// Short form. spokeAt is an Int32, and otherMemberIds is a single string rather than a
        /// list.
        /// </summary>
        public IEnumerator SaveRealtimeChatLog(String roomName, String roomDisplayName, Int32 creatorId, Int32 roomState, Int32? realtimeBattleId, Int32 characterId, Int32 spokeAt, String chatType, String message, String otherMemberIds, Action<SaveRealtimeChatLogResponse> success)
        {
            // It passes null for error, cancellation and progress, so the full overload resolves
            // the error handler to ErrorHandler.
            return SaveRealtimeChatLog(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, spokeAt, chatType, message, otherMemberIds, success, null, null, null);
        }
    }
}
#pragma warning restore 168
#pragma warning restore 219
#pragma warning restore 162
#pragma warning restore 109
