/*
 * Turns callback-style APIInterface requests into Solleren.IteratorTasks.Task objects that callers
 * can hold, cancel and observe. Each request has a short overload that forwards a null progress to
 * a fuller overload. The fuller overload makes a fresh CancellationTokenSource, a delegate that
 * checks its token, and an optional progress delegate. It passes these to the matching
 * APIInterface method inside the lambda given to the Task constructor, along with the request
 * arguments, the Task's success callback and this class's ThrowOnError member. No state is kept
 * between calls, and the only link from a returned Task back to its token source is the
 * Cancellation property set on it.
 */
namespace IxreLix.Network
{
    public static partial class APIApiExtensions
    {
        /// <summary>
        /// Short form for callers that do not track progress; the three nullable flags are passed
        /// on untouched, so a null flag stays null and is not turned into false on the way to the
        /// API.
        /// </summary>
        public static Solleren.IteratorTasks.Task<EditGuildResponse> EditGuildAsync(this APIInterface api, int guildId, int characterId, string name, string comment, System.Nullable<bool> autoApproval, System.Nullable<bool> autoKick, System.Nullable<bool> recommended)
        {
            // Passing null selects the overload that takes an IProgress<float>; with no reporter,
            // that overload leaves its report delegate null and hands null to the API method.
            return EditGuildAsync(api, guildId, characterId, name, comment, autoApproval, autoKick, recommended, null);
        }
        /// <summary>
        /// Wraps APIInterface.EditGuild in a Task. The request arguments keep the API method's
        /// order, and four more follow them: success, ThrowOnError, the cancellation check and
        /// report. Several arguments share a type (two ints, two strings, three bool?), so
        /// reordering either list would still compile but would send values to the wrong
        /// parameters.
        /// </summary>
        public static Solleren.IteratorTasks.Task<EditGuildResponse> EditGuildAsync(this APIInterface api, int guildId, int characterId, string name, string comment, System.Nullable<bool> autoApproval, System.Nullable<bool> autoKick, System.Nullable<bool> recommended, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // A new source per call, so cancelling one returned Task has no effect on any other
            // request made through these extensions.
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            // The lambda reads cts.Token each time it is invoked rather than capturing a token
            // once, so a cancellation requested after the Task is built is seen at the next check
            // the API method makes.
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            // Stays null when the caller gives no reporter, and that null is what the API method
            // receives as its report argument.
            System.Action<float> report = null;
            if (progress != null)
            {
                // Method-group conversion binds the delegate to this progress instance, so a later
                // report(0.25f) runs progress.Report(0.25f).
                report = progress.Report;
            }
            // The Task supplies the success callback to the lambda, which forwards it as the API's
            // success argument. The object initializer stores cts as Cancellation, which is the
            // only way code outside this method can reach the source created above.
            return new Solleren.IteratorTasks.Task<EditGuildResponse>(success => api.EditGuild(guildId, characterId, name, comment, autoApproval, autoKick, recommended, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Overload without progress for the enchant request; both item ids are plain ints
        /// forwarded in base-then-merge order.
        /// </summary>
        public static Solleren.IteratorTasks.Task<EnchantEquipmentResponse> EnchantEquipmentAsync(this APIInterface api, int characterId, int baseCharacterItemId, int mergeCharacterItemId)
        {
            // Null progress routes to the same reporter-less path as the other short overloads.
            return EnchantEquipmentAsync(api, characterId, baseCharacterItemId, mergeCharacterItemId, null);
        }
        /// <summary>
        /// Same wrapping steps as EditGuildAsync, for APIInterface.EnchantEquipment.
        /// baseCharacterItemId and mergeCharacterItemId are both int, so swapping them at a call
        /// site compiles but names the other item in each role.
        /// </summary>
        public static Solleren.IteratorTasks.Task<EnchantEquipmentResponse> EnchantEquipmentAsync(this APIInterface api, int characterId, int baseCharacterItemId, int mergeCharacterItemId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Fresh source for this request only; the returned Task's Cancellation property is its
            // sole owner outside this method.
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // Only the three request arguments differ from the other wrappers. Success,
            // ThrowOnError, the cancellation check and report follow them in the same order used
            // everywhere in this class.
            return new Solleren.IteratorTasks.Task<EnchantEquipmentResponse>(success => api.EnchantEquipment(characterId, baseCharacterItemId, mergeCharacterItemId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// characterId is nullable here, unlike in most wrappers in this class, so a report can be
        /// sent with no character; a null value is forwarded to the API as is.
        /// </summary>
        public static Solleren.IteratorTasks.Task<ErrorReportResponse> ErrorReportAsync(this APIInterface api, string message, string version, System.Nullable<int> characterId, double clientTime, string errorType)
        {
            // Forwards null progress so the reporter-less path is used.
            return ErrorReportAsync(api, message, version, characterId, clientTime, errorType, null);
        }
        /// <summary>
        /// Wraps APIInterface.ErrorReport. clientTime is a double and goes through with no
        /// conversion or rounding, and the three strings keep the order message, version,
        /// errorType.
        /// </summary>
        public static Solleren.IteratorTasks.Task<ErrorReportResponse> ErrorReportAsync(this APIInterface api, string message, string version, System.Nullable<int> characterId, double clientTime, string errorType, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // ThrowOnError is passed here too, the same member every wrapper in this class hands
            // to its API method.
            return new Solleren.IteratorTasks.Task<ErrorReportResponse>(success => api.ErrorReport(message, version, characterId, clientTime, errorType, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload for finishing a hole; sessionKey and playRecord are both strings, so
        /// their order at the call site matters.
        /// </summary>
        public static Solleren.IteratorTasks.Task<FinishHoleResponse> FinishHoleAsync(this APIInterface api, int characterId, string sessionKey, int strokeCount, int playPoints, string playRecord)
        {
            // Null progress selects the reporter-less path.
            return FinishHoleAsync(api, characterId, sessionKey, strokeCount, playPoints, playRecord, null);
        }
        /// <summary>
        /// Wraps APIInterface.FinishHole. strokeCount and playPoints are both int and go to the API
        /// in that order, followed by playRecord.
        /// </summary>
        public static Solleren.IteratorTasks.Task<FinishHoleResponse> FinishHoleAsync(this APIInterface api, int characterId, string sessionKey, int strokeCount, int playPoints, string playRecord, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Each finish-hole request gets its own token source, reachable afterwards only
            // through the returned Task.
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // The arguments are forwarded exactly as received; nothing here checks sessionKey for
            // null or empty, or checks that the counts are non-negative.
            return new Solleren.IteratorTasks.Task<FinishHoleResponse>(success => api.FinishHole(characterId, sessionKey, strokeCount, playPoints, playRecord, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Differs from FinishHoleAsync by taking holeRecords before playRecord, and by naming the
        /// score playPoint in the singular.
        /// </summary>
        public static Solleren.IteratorTasks.Task<FinishNightmareStageResponse> FinishNightmareStageAsync(this APIInterface api, int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, string playRecord)
        {
            // Null progress selects the reporter-less path.
            return FinishNightmareStageAsync(api, characterId, sessionKey, strokeCount, playPoint, holeRecords, playRecord, null);
        }
        /// <summary>
        /// Wraps APIInterface.FinishNightmareStage. holeRecords and playRecord are both strings, so
        /// swapping them compiles and sends each record to the wrong parameter.
        /// </summary>
        public static Solleren.IteratorTasks.Task<FinishNightmareStageResponse> FinishNightmareStageAsync(this APIInterface api, int characterId, string sessionKey, int strokeCount, int playPoint, string holeRecords, string playRecord, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // The success callback and the three plumbing arguments follow playRecord, matching
            // the order used by every other wrapper in this class.
            return new Solleren.IteratorTasks.Task<FinishNightmareStageResponse>(success => api.FinishNightmareStage(characterId, sessionKey, strokeCount, playPoint, holeRecords, playRecord, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload with 26 request parameters. After the room fields, characterId and the
        /// nullable realtimeBattleId come five groups of four slot values (ids, stroke counts, play
        /// points, scores, user ids), each listed first to fourth.
        /// </summary>
        public static Solleren.IteratorTasks.Task<FinishRealtimeBattleResponse> FinishRealtimeBattleAsync(this APIInterface api, string roomName, string roomDisplayName, int creatorId, int roomState, System.Nullable<int> realtimeBattleId, int characterId, int firstId, int secondId, int thirdId, int fourthId, int firstStrokeCount, int secondStrokeCount, int thirdStrokeCount, int fourthStrokeCount, int firstPlayPoints, int secondPlayPoints, int thirdPlayPoints, int fourthPlayPoints, int firstScore, int secondScore, int thirdScore, int fourthScore, int firstUserId, int secondUserId, int thirdUserId, int fourthUserId)
        {
            // Forwards every one of the 26 values unchanged plus null for progress.
            return FinishRealtimeBattleAsync(api, roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, firstId, secondId, thirdId, fourthId, firstStrokeCount, secondStrokeCount, thirdStrokeCount, fourthStrokeCount, firstPlayPoints, secondPlayPoints, thirdPlayPoints, fourthPlayPoints, firstScore, secondScore, thirdScore, fourthScore, firstUserId, secondUserId, thirdUserId, fourthUserId, null);
        }
        /// <summary>
        /// Wraps APIInterface.FinishRealtimeBattle. All 20 slot values are int, so the compiler
        /// cannot catch a shifted argument; for example, firstScore must stay the 19th request
        /// argument and firstUserId the 23rd.
        /// </summary>
        public static Solleren.IteratorTasks.Task<FinishRealtimeBattleResponse> FinishRealtimeBattleAsync(this APIInterface api, string roomName, string roomDisplayName, int creatorId, int roomState, System.Nullable<int> realtimeBattleId, int characterId, int firstId, int secondId, int thirdId, int fourthId, int firstStrokeCount, int secondStrokeCount, int thirdStrokeCount, int fourthStrokeCount, int firstPlayPoints, int secondPlayPoints, int thirdPlayPoints, int fourthPlayPoints, int firstScore, int secondScore, int thirdScore, int fourthScore, int firstUserId, int secondUserId, int thirdUserId, int fourthUserId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Fresh source per battle result; cancelling it affects no other request.
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                // Only bound when a reporter is supplied; otherwise the API receives null.
                report = progress.Report;
            }
            // realtimeBattleId keeps its null when no battle id is given, and roomState is passed
            // as a raw int with no range check here.
            return new Solleren.IteratorTasks.Task<FinishRealtimeBattleResponse>(success => api.FinishRealtimeBattle(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, firstId, secondId, thirdId, fourthId, firstStrokeCount, secondStrokeCount, thirdStrokeCount, fourthStrokeCount, firstPlayPoints, secondPlayPoints, thirdPlayPoints, fourthPlayPoints, firstScore, secondScore, thirdScore, fourthScore, firstUserId, secondUserId, thirdUserId, fourthUserId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Same shape as FinishTrialStageAsync plus trialEventCode, placed right after characterId.
        /// </summary>
        public static Solleren.IteratorTasks.Task<FinishTrialEventStageResponse> FinishTrialEventStageAsync(this APIInterface api, int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord)
        {
            // Null progress selects the reporter-less path.
            return FinishTrialEventStageAsync(api, characterId, trialEventCode, sessionKey, result, trophyCount, playPoint, clearTime, playRecord, null);
        }
        /// <summary>
        /// Wraps APIInterface.FinishTrialEventStage. trialEventCode, trophyCount, playPoint and
        /// clearTime are all int, so their order at the call site matters.
        /// </summary>
        public static Solleren.IteratorTasks.Task<FinishTrialEventStageResponse> FinishTrialEventStageAsync(this APIInterface api, int characterId, int trialEventCode, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Fresh source owned by the returned Task through its Cancellation property.
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // result is a plain bool, not nullable, so every call states an outcome explicitly.
            return new Solleren.IteratorTasks.Task<FinishTrialEventStageResponse>(success => api.FinishTrialEventStage(characterId, trialEventCode, sessionKey, result, trophyCount, playPoint, clearTime, playRecord, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload for trial stages outside an event; it takes the same arguments as the
        /// event version, minus trialEventCode.
        /// </summary>
        public static Solleren.IteratorTasks.Task<FinishTrialStageResponse> FinishTrialStageAsync(this APIInterface api, int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord)
        {
            // Null progress selects the reporter-less path.
            return FinishTrialStageAsync(api, characterId, sessionKey, result, trophyCount, playPoint, clearTime, playRecord, null);
        }
        /// <summary>
        /// Wraps APIInterface.FinishTrialStage. The order is characterId, sessionKey, result,
        /// trophyCount, playPoint, clearTime, playRecord, the same as the event version with
        /// trialEventCode removed.
        /// </summary>
        public static Solleren.IteratorTasks.Task<FinishTrialStageResponse> FinishTrialStageAsync(this APIInterface api, int characterId, string sessionKey, bool result, int trophyCount, int playPoint, int clearTime, string playRecord, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // Arguments are forwarded as received; this wrapper does no validation of its own.
            return new Solleren.IteratorTasks.Task<FinishTrialStageResponse>(success => api.FinishTrialStage(characterId, sessionKey, result, trophyCount, playPoint, clearTime, playRecord, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload for a gacha draw; gachaCode and gachaDrawTypeCode are both int and are
        /// forwarded in that order.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GachaExecuteResponse> GachaExecuteAsync(this APIInterface api, int characterId, int gachaCode, int gachaDrawTypeCode)
        {
            // Null progress selects the reporter-less path.
            return GachaExecuteAsync(api, characterId, gachaCode, gachaDrawTypeCode, null);
        }
        /// <summary>
        /// Wraps APIInterface.GachaExecute with the usual fresh token source and optional reporter.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GachaExecuteResponse> GachaExecuteAsync(this APIInterface api, int characterId, int gachaCode, int gachaDrawTypeCode, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // Swapping gachaCode and gachaDrawTypeCode at the call site would compile, because
            // they share a type.
            return new Solleren.IteratorTasks.Task<GachaExecuteResponse>(success => api.GachaExecute(characterId, gachaCode, gachaDrawTypeCode, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload for login; both of its request arguments are strings, unlike every other
        /// wrapper in this class.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GameLoginResponse> GameLoginAsync(this APIInterface api, string deviceUniqueId, string snsId)
        {
            // Null progress selects the reporter-less path.
            return GameLoginAsync(api, deviceUniqueId, snsId, null);
        }
        /// <summary>
        /// Wraps APIInterface.GameLogin. deviceUniqueId comes before snsId, and since both are
        /// strings the order is not checked by the compiler.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GameLoginResponse> GameLoginAsync(this APIInterface api, string deviceUniqueId, string snsId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            // No character or user id is involved, so this call does not depend on any id from
            // another request in this class.
            return new Solleren.IteratorTasks.Task<GameLoginResponse>(success => api.GameLogin(deviceUniqueId, snsId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload taking both userId and characterId, each an int, forwarded in that order.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetAchievementResponse> GetAchievementAsync(this APIInterface api, int userId, int characterId)
        {
            return GetAchievementAsync(api, userId, characterId, null);
        }
        /// <summary>
        /// Wraps APIInterface.GetAchievement with a fresh source and optional reporter.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetAchievementResponse> GetAchievementAsync(this APIInterface api, int userId, int characterId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Solleren.IteratorTasks.Task<GetAchievementResponse>(success => api.GetAchievement(userId, characterId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload for fetching items; characterId is the only request argument.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetAllItemsResponse> GetAllItemsAsync(this APIInterface api, int characterId)
        {
            return GetAllItemsAsync(api, characterId, null);
        }
        /// <summary>
        /// Wraps APIInterface.GetAllItems; the only work besides forwarding characterId is building
        /// the cancellation and progress delegates.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetAllItemsResponse> GetAllItemsAsync(this APIInterface api, int characterId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Solleren.IteratorTasks.Task<GetAllItemsResponse>(success => api.GetAllItems(characterId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload for character info, keyed by characterId alone.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetCharacterInfoResponse> GetCharacterInfoAsync(this APIInterface api, int characterId)
        {
            return GetCharacterInfoAsync(api, characterId, null);
        }
        /// <summary>
        /// Wraps APIInterface.GetCharacterInfo with the same plumbing as the other single-id
        /// wrappers.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetCharacterInfoResponse> GetCharacterInfoAsync(this APIInterface api, int characterId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Solleren.IteratorTasks.Task<GetCharacterInfoResponse>(success => api.GetCharacterInfo(characterId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload for a character's trial progress; compare GetMembersTrialProgressAsync,
        /// which is keyed by guildId instead.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetCharacterTrialProgressResponse> GetCharacterTrialProgressAsync(this APIInterface api, int characterId)
        {
            return GetCharacterTrialProgressAsync(api, characterId, null);
        }
        /// <summary>
        /// Wraps APIInterface.GetCharacterTrialProgress with a fresh source and optional reporter.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetCharacterTrialProgressResponse> GetCharacterTrialProgressAsync(this APIInterface api, int characterId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Solleren.IteratorTasks.Task<GetCharacterTrialProgressResponse>(success => api.GetCharacterTrialProgress(characterId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload; characterId and distributionCode are both int and are forwarded in that
        /// order.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetDistributionSerialCodeResponse> GetDistributionSerialCodeAsync(this APIInterface api, int characterId, int distributionCode)
        {
            return GetDistributionSerialCodeAsync(api, characterId, distributionCode, null);
        }
        /// <summary>
        /// Wraps APIInterface.GetDistributionSerialCode with the usual plumbing.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetDistributionSerialCodeResponse> GetDistributionSerialCodeAsync(this APIInterface api, int characterId, int distributionCode, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Solleren.IteratorTasks.Task<GetDistributionSerialCodeResponse>(success => api.GetDistributionSerialCode(characterId, distributionCode, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload for event logs, keyed by characterId.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetEventLogsResponse> GetEventLogsAsync(this APIInterface api, int characterId)
        {
            return GetEventLogsAsync(api, characterId, null);
        }
        /// <summary>
        /// Wraps APIInterface.GetEventLogs with a fresh source and optional reporter.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetEventLogsResponse> GetEventLogsAsync(this APIInterface api, int characterId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Solleren.IteratorTasks.Task<GetEventLogsResponse>(success => api.GetEventLogs(characterId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload keyed by guildId rather than characterId.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetGuildInfoResponse> GetGuildInfoAsync(this APIInterface api, int guildId)
        {
            return GetGuildInfoAsync(api, guildId, null);
        }
        /// <summary>
        /// Wraps APIInterface.GetGuildInfo with a fresh source and optional reporter.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetGuildInfoResponse> GetGuildInfoAsync(this APIInterface api, int guildId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Solleren.IteratorTasks.Task<GetGuildInfoResponse>(success => api.GetGuildInfo(guildId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Takes no request arguments, so this short overload forwards only null progress.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetMagicboxConfigResponse> GetMagicboxConfigAsync(this APIInterface api)
        {
            return GetMagicboxConfigAsync(api, null);
        }
        /// <summary>
        /// Wraps APIInterface.GetMagicboxConfig. With no request values, the API call receives only
        /// the four plumbing arguments.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetMagicboxConfigResponse> GetMagicboxConfigAsync(this APIInterface api, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Solleren.IteratorTasks.Task<GetMagicboxConfigResponse>(success => api.GetMagicboxConfig(success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload; guildId and trialEventCode are both int and are forwarded in that order.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetMembersTrialEventProgressResponse> GetMembersTrialEventProgressAsync(this APIInterface api, int guildId, int trialEventCode)
        {
            return GetMembersTrialEventProgressAsync(api, guildId, trialEventCode, null);
        }
        /// <summary>
        /// Wraps APIInterface.GetMembersTrialEventProgress with a fresh source and optional
        /// reporter.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetMembersTrialEventProgressResponse> GetMembersTrialEventProgressAsync(this APIInterface api, int guildId, int trialEventCode, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Solleren.IteratorTasks.Task<GetMembersTrialEventProgressResponse>(success => api.GetMembersTrialEventProgress(guildId, trialEventCode, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Same arguments as GetMembersTrialEventProgressAsync, but it requests stage logs instead
        /// of progress.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetMembersTrialEventStageLogsResponse> GetMembersTrialEventStageLogsAsync(this APIInterface api, int guildId, int trialEventCode)
        {
            return GetMembersTrialEventStageLogsAsync(api, guildId, trialEventCode, null);
        }
        /// <summary>
        /// Wraps APIInterface.GetMembersTrialEventStageLogs with the usual plumbing.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetMembersTrialEventStageLogsResponse> GetMembersTrialEventStageLogsAsync(this APIInterface api, int guildId, int trialEventCode, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Solleren.IteratorTasks.Task<GetMembersTrialEventStageLogsResponse>(success => api.GetMembersTrialEventStageLogs(guildId, trialEventCode, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload keyed by guildId alone; the event-scoped variants above also take a
        /// trialEventCode.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetMembersTrialProgressResponse> GetMembersTrialProgressAsync(this APIInterface api, int guildId)
        {
            return GetMembersTrialProgressAsync(api, guildId, null);
        }
        /// <summary>
        /// Wraps APIInterface.GetMembersTrialProgress with a fresh source and optional reporter.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetMembersTrialProgressResponse> GetMembersTrialProgressAsync(this APIInterface api, int guildId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Solleren.IteratorTasks.Task<GetMembersTrialProgressResponse>(success => api.GetMembersTrialProgress(guildId, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload; trialStageNumber is forwarded after guildId, and both are int.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetMembersTrialStageLogsResponse> GetMembersTrialStageLogsAsync(this APIInterface api, int guildId, int trialStageNumber)
        {
            return GetMembersTrialStageLogsAsync(api, guildId, trialStageNumber, null);
        }
        /// <summary>
        /// Wraps APIInterface.GetMembersTrialStageLogs with the usual plumbing.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetMembersTrialStageLogsResponse> GetMembersTrialStageLogsAsync(this APIInterface api, int guildId, int trialStageNumber, Solleren.IteratorTasks.IProgress<float> progress)
        {
            var cts = new Solleren.IteratorTasks.CancellationTokenSource();
            System.Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            System.Action<float> report = null;
            if (progress != null)
            {
                report = progress.Report;
            }
            return new Solleren.IteratorTasks.Task<GetMembersTrialStageLogsResponse>(success => api.GetMembersTrialStageLogs(guildId, trialStageNumber, success, ThrowOnError, throwIfCancellationRequested, report)) { Cancellation = cts };
        }

        /// <summary>
        /// Short overload for nightmare reward logs, keyed by characterId.
        /// </summary>
        public static Solleren.IteratorTasks.Task<GetNightmareRewardLogsResponse> GetNightmareRewardLogsAsync(this APIInterface api, int characterId)
        {
            // Forwards null progress to the overload that takes an IProgress<float>, like every
            // other short overload in this class.
            return GetNightmareRewardLogsAsync(api, characterId, null);
        }
    }
}
