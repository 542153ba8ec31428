/*
 * Wraps callback-style APIInterface requests in Task objects from the IteratorTasks library, with
 * one pair of extension methods per request. The short overload of a pair only forwards to the
 * long one with a null progress. The long overload builds its own CancellationTokenSource, a
 * closure that throws once that source is cancelled, and an optional progress callback. It then
 * creates a Task whose body hands the task's success callback and those pieces to the matching
 * APIInterface method. The same source is stored on the task's Cancellation property, so each
 * request's task and the closure it gives the API share one cancellation state, and no state is
 * shared between requests.
 */
using System;

namespace IxreLix.Network
{
using Solleren.IteratorTasks;
    public static partial class APIApiExtensions
    {
        /// <summary>
        /// Builds the reward-log request for characterId without starting any work here: the API
        /// call sits inside the lambda given to the Task constructor. The returned task carries the
        /// source that the cancellation closure reads. Progress may be null, in which case no
        /// progress callback reaches the API.
        /// </summary>
        public static Task<GetNightmareRewardLogsResponse> GetNightmareRewardLogsAsync(this APIInterface api, int characterId, IProgress<float> progress)
        {
            // Each call gets its own source, so cancelling one request never reaches a task built
            // by another call.
            var cts = new CancellationTokenSource();
            // The closure reads cts.Token each time it runs, not once when it is built. A
            // cancellation made after this method has returned is therefore still seen.
            // ThrowIfCancellationRequested throws OperationCanceledException when the token is
            // cancelled and returns quietly otherwise.
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            // The null check matters: forming the method group progress.Report on a null progress
            // would throw NullReferenceException at once. With it, a missing progress simply gives
            // the API a null report delegate.
            Action<float> report = (progress != null) ? progress.Report : null;
            // The lambda's parameter is the success callback the Task supplies, and it is passed
            // unchanged to the API method. Before it come the request's own arguments, here just
            // characterId. After it come a fresh RpcErrorHandler wrapping ThrowOnError, the
            // cancellation closure and report, in that order.
            return new Task<GetNightmareRewardLogsResponse>(success => api.GetNightmareRewardLogs(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                // Storing the same cts on the task ties the task's Cancellation to the closure
                // captured above. Cancelling through the task therefore trips the closure handed
                // to the API.
                Cancellation = cts
            };
        }

        /// <summary>
        /// Convenience form with no progress reporting: the stage record for characterId and
        /// nightmareStageCode.
        /// </summary>
        public static Task<GetNightmareStageRecordResponse> GetNightmareStageRecordAsync(this APIInterface api, int characterId, int nightmareStageCode)
        {
            // The null progress travels on to the long overload, where it becomes a null report
            // delegate.
            return api.GetNightmareStageRecordAsync(characterId, nightmareStageCode, null);
        }

        public static Task<GetNightmareStageRecordResponse> GetNightmareStageRecordAsync(this APIInterface api, int characterId, int nightmareStageCode, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // The request sends characterId and then nightmareStageCode, ahead of the four
            // trailing callbacks that every call in this class shares.
            return new Task<GetNightmareStageRecordResponse>(success => api.GetNightmareStageRecord(characterId, nightmareStageCode, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GetReplayBattleResponse> GetReplayBattleAsync(this APIInterface api, int characterId, int replayBattleId)
        {
            // Forwards with a null progress, so the call takes the same path as the long overload
            // without a report callback.
            return api.GetReplayBattleAsync(characterId, replayBattleId, null);
        }

        public static Task<GetReplayBattleResponse> GetReplayBattleAsync(this APIInterface api, int characterId, int replayBattleId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // characterId comes before replayBattleId, matching the parameter order of this
            // overload.
            return new Task<GetReplayBattleResponse>(success => api.GetReplayBattle(characterId, replayBattleId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GetReplayBattleRankLogResponse> GetReplayBattleRankLogAsync(this APIInterface api, int characterId)
        {
            return api.GetReplayBattleRankLogAsync(characterId, null);
        }

        public static Task<GetReplayBattleRankLogResponse> GetReplayBattleRankLogAsync(this APIInterface api, int characterId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // The only request argument is characterId; cancellation and progress are wired
            // exactly as in the other calls.
            return new Task<GetReplayBattleRankLogResponse>(success => api.GetReplayBattleRankLog(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GetScoreResponse> GetScoreAsync(this APIInterface api, int userId, int characterId)
        {
            // Unlike most calls here, userId comes first, before characterId.
            return api.GetScoreAsync(userId, characterId, null);
        }

        public static Task<GetScoreResponse> GetScoreAsync(this APIInterface api, int userId, int characterId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // Sends userId, then characterId, then success, the error handler, the cancellation
            // closure and report.
            return new Task<GetScoreResponse>(success => api.GetScore(userId, characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GetTeamEventInfoResponse> GetTeamEventInfoAsync(this APIInterface api, int characterId, int teamEventCode)
        {
            return api.GetTeamEventInfoAsync(characterId, teamEventCode, null);
        }

        public static Task<GetTeamEventInfoResponse> GetTeamEventInfoAsync(this APIInterface api, int characterId, int teamEventCode, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // teamEventCode goes after characterId. The task's Cancellation gets this call's own
            // source in the initializer below.
            return new Task<GetTeamEventInfoResponse>(success => api.GetTeamEventInfo(characterId, teamEventCode, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GetTeamEventProgressResponse> GetTeamEventProgressAsync(this APIInterface api, int characterId, int teamEventCode)
        {
            return api.GetTeamEventProgressAsync(characterId, teamEventCode, null);
        }

        public static Task<GetTeamEventProgressResponse> GetTeamEventProgressAsync(this APIInterface api, int characterId, int teamEventCode, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // Same two request arguments as GetTeamEventInfo, sent to a different API method and
            // with a different response type.
            return new Task<GetTeamEventProgressResponse>(success => api.GetTeamEventProgress(characterId, teamEventCode, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GetTokenResponse> GetTokenAsync(this APIInterface api, string identifier)
        {
            // identifier is a string and is forwarded as given, null included; nothing here checks
            // it.
            return api.GetTokenAsync(identifier, null);
        }

        public static Task<GetTokenResponse> GetTokenAsync(this APIInterface api, string identifier, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // The only request argument is identifier; no character or user id is sent.
            return new Task<GetTokenResponse>(success => api.GetToken(identifier, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GetTournamentScoreResponse> GetTournamentScoreAsync(this APIInterface api, int characterId, int eventCode)
        {
            return api.GetTournamentScoreAsync(characterId, eventCode, null);
        }

        public static Task<GetTournamentScoreResponse> GetTournamentScoreAsync(this APIInterface api, int characterId, int eventCode, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // characterId, then eventCode, are forwarded unchanged.
            return new Task<GetTournamentScoreResponse>(success => api.GetTournamentScore(characterId, eventCode, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GetTrialEventProgressResponse> GetTrialEventProgressAsync(this APIInterface api, int characterId, int trialEventCode)
        {
            return api.GetTrialEventProgressAsync(characterId, trialEventCode, null);
        }

        public static Task<GetTrialEventProgressResponse> GetTrialEventProgressAsync(this APIInterface api, int characterId, int trialEventCode, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // characterId, then trialEventCode, ahead of the shared callbacks.
            return new Task<GetTrialEventProgressResponse>(success => api.GetTrialEventProgress(characterId, trialEventCode, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GetTrialProgressResponse> GetTrialProgressAsync(this APIInterface api, int characterId)
        {
            return api.GetTrialProgressAsync(characterId, null);
        }

        public static Task<GetTrialProgressResponse> GetTrialProgressAsync(this APIInterface api, int characterId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // Only characterId is sent; compare GetTrialEventProgress, which also sends an event
            // code.
            return new Task<GetTrialProgressResponse>(success => api.GetTrialProgress(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GetUserFlagsResponse> GetUserFlagsAsync(this APIInterface api)
        {
            // No request arguments at all: only the progress, here null, is passed on.
            return api.GetUserFlagsAsync(null);
        }

        public static Task<GetUserFlagsResponse> GetUserFlagsAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // The API call receives just the four callbacks, because the request has no parameters
            // of its own.
            return new Task<GetUserFlagsResponse>(success => api.GetUserFlags(success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GetUserInfoResponse> GetUserInfoAsync(this APIInterface api)
        {
            return api.GetUserInfoAsync(null);
        }

        public static Task<GetUserInfoResponse> GetUserInfoAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // Same shape as GetUserFlags: no request data, only the success callback, the error
            // handler, the cancellation closure and report.
            return new Task<GetUserInfoResponse>(success => api.GetUserInfo(success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GetUserTotalPayCpResponse> GetUserTotalPayCpAsync(this APIInterface api)
        {
            return api.GetUserTotalPayCpAsync(null);
        }

        public static Task<GetUserTotalPayCpResponse> GetUserTotalPayCpAsync(this APIInterface api, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // Parameterless request; the result type GetUserTotalPayCpResponse is fixed by the
            // Task's type argument.
            return new Task<GetUserTotalPayCpResponse>(success => api.GetUserTotalPayCp(success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GiveupNightmareStageResponse> GiveupNightmareStageAsync(this APIInterface api, int characterId, string sessionKey)
        {
            // sessionKey is a string forwarded as given, along with characterId.
            return api.GiveupNightmareStageAsync(characterId, sessionKey, null);
        }

        public static Task<GiveupNightmareStageResponse> GiveupNightmareStageAsync(this APIInterface api, int characterId, string sessionKey, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // characterId, then sessionKey, are sent before the callbacks.
            return new Task<GiveupNightmareStageResponse>(success => api.GiveupNightmareStage(characterId, sessionKey, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<GiveupReplayBattleResponse> GiveupReplayBattleAsync(this APIInterface api, int characterId, int replayBattleId)
        {
            return api.GiveupReplayBattleAsync(characterId, replayBattleId, null);
        }

        public static Task<GiveupReplayBattleResponse> GiveupReplayBattleAsync(this APIInterface api, int characterId, int replayBattleId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // Sends characterId and replayBattleId, the same pair as GetReplayBattle, to a
            // different API method.
            return new Task<GiveupReplayBattleResponse>(success => api.GiveupReplayBattle(characterId, replayBattleId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<InsertAchievementResponse> InsertAchievementAsync(this APIInterface api, int userId, int characterId, string googleAchievementKey, string googleAchievementId)
        {
            // The four request values are forwarded in the same order, followed by a null
            // progress.
            return api.InsertAchievementAsync(userId, characterId, googleAchievementKey, googleAchievementId, null);
        }

        public static Task<InsertAchievementResponse> InsertAchievementAsync(this APIInterface api, int userId, int characterId, string googleAchievementKey, string googleAchievementId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // userId, characterId and the two achievement strings go to the API in parameter
            // order, ahead of the four shared callbacks.
            return new Task<InsertAchievementResponse>(success => api.InsertAchievement(userId, characterId, googleAchievementKey, googleAchievementId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<InsertMagicboxLoginResponse> InsertMagicboxLoginAsync(this APIInterface api, int userId, int characterId, string mbAccessToken)
        {
            // mbAccessToken is forwarded as given; this method does nothing with it beyond passing
            // it on.
            return api.InsertMagicboxLoginAsync(userId, characterId, mbAccessToken, null);
        }

        public static Task<InsertMagicboxLoginResponse> InsertMagicboxLoginAsync(this APIInterface api, int userId, int characterId, string mbAccessToken, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // Sends userId, characterId and mbAccessToken in that order.
            return new Task<InsertMagicboxLoginResponse>(success => api.InsertMagicboxLogin(userId, characterId, mbAccessToken, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<JoinGuildResponse> JoinGuildAsync(this APIInterface api, int characterId, int guildId)
        {
            return api.JoinGuildAsync(characterId, guildId, null);
        }

        public static Task<JoinGuildResponse> JoinGuildAsync(this APIInterface api, int characterId, int guildId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // characterId comes first and guildId second, the reverse of KickMember and
            // LastGuildMessage, which put guildId first.
            return new Task<JoinGuildResponse>(success => api.JoinGuild(characterId, guildId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<KickMemberResponse> KickMemberAsync(this APIInterface api, int guildId, int characterId, int kickedCharacterId)
        {
            // Three integer ids are forwarded: guildId, characterId and kickedCharacterId, in that
            // order.
            return api.KickMemberAsync(guildId, characterId, kickedCharacterId, null);
        }

        public static Task<KickMemberResponse> KickMemberAsync(this APIInterface api, int guildId, int characterId, int kickedCharacterId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // guildId leads the request arguments here. Swapping it with either character id would
            // still compile, because all three are int.
            return new Task<KickMemberResponse>(success => api.KickMember(guildId, characterId, kickedCharacterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<LastEnabledCourseResponse> LastEnabledCourseAsync(this APIInterface api, int characterId)
        {
            return api.LastEnabledCourseAsync(characterId, null);
        }

        public static Task<LastEnabledCourseResponse> LastEnabledCourseAsync(this APIInterface api, int characterId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // Only characterId is sent.
            return new Task<LastEnabledCourseResponse>(success => api.LastEnabledCourse(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<LastGuildMessageResponse> LastGuildMessageAsync(this APIInterface api, int guildId, int characterId)
        {
            // guildId comes first, before characterId, the same order as KickMember.
            return api.LastGuildMessageAsync(guildId, characterId, null);
        }

        public static Task<LastGuildMessageResponse> LastGuildMessageAsync(this APIInterface api, int guildId, int characterId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // guildId, then characterId, go to the API call.
            return new Task<LastGuildMessageResponse>(success => api.LastGuildMessage(guildId, characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<LastOwnGuildMessageResponse> LastOwnGuildMessageAsync(this APIInterface api, int characterId)
        {
            return api.LastOwnGuildMessageAsync(characterId, null);
        }

        public static Task<LastOwnGuildMessageResponse> LastOwnGuildMessageAsync(this APIInterface api, int characterId, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // Sends only characterId, without a guildId, unlike LastGuildMessage.
            return new Task<LastOwnGuildMessageResponse>(success => api.LastOwnGuildMessage(characterId, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<ListAvatarCustomizeByAttachPointResponse> ListAvatarCustomizeByAttachPointAsync(this APIInterface api, int characterId, int attachPoint)
        {
            // attachPoint is a plain int and is forwarded unchanged after characterId.
            return api.ListAvatarCustomizeByAttachPointAsync(characterId, attachPoint, null);
        }

        public static Task<ListAvatarCustomizeByAttachPointResponse> ListAvatarCustomizeByAttachPointAsync(this APIInterface api, int characterId, int attachPoint, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // characterId, then attachPoint, ahead of the callbacks.
            return new Task<ListAvatarCustomizeByAttachPointResponse>(success => api.ListAvatarCustomizeByAttachPoint(characterId, attachPoint, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        public static Task<ListBillingsResponse> ListBillingsAsync(this APIInterface api, int characterId, int storeType)
        {
            // storeType is an int forwarded as given; this method does not check its range.
            return api.ListBillingsAsync(characterId, storeType, null);
        }

        public static Task<ListBillingsResponse> ListBillingsAsync(this APIInterface api, int characterId, int storeType, IProgress<float> progress)
        {
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => { cts.Token.ThrowIfCancellationRequested(); };
            Action<float> report = (progress != null) ? progress.Report : null;
            // characterId, then storeType, are sent to the API call.
            return new Task<ListBillingsResponse>(success => api.ListBillings(characterId, storeType, success, new RpcErrorHandler(ThrowOnError), throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Equipment list for characterId with no progress reporting.
        /// </summary>
        public static Task<ListCharacterEquipmentResponse> ListCharacterEquipmentAsync(this APIInterface api, int characterId)
        {
            // Passes a null progress to the overload that takes an IProgress<float>, like every
            // short form in this class.
            return api.ListCharacterEquipmentAsync(characterId, null);
        }

    }
}
