/*
 * Wraps a set of server endpoints as coroutine methods on the partial API class. Each one posts a
 * JSON body to BaseUrl plus a fixed path and turns the reply into a typed response object. Every
 * full overload follows the same order: build the JsonData arguments, drive PostTextFromWww to the
 * end by re-yielding its steps, pick an error handler, then either report the transport failure or
 * hand the text to ParseResponse with a mapping lambda. The short overloads pass null for the
 * error handler, cancel check and progress callback, so the shared ErrorHandler is used. Results
 * reach the caller through the success or error delegates, not through a return value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;


namespace IxreLix.Network
{
    public partial class API : APIInterface
    {
        /// <summary>
        /// Fetches one page of replay battle rankings for a character, starting at startingRank.
        /// This endpoint has only the full form, so callers pass the error handler, cancel check
        /// and progress callback directly; a null handler still falls back to ErrorHandler.
        /// MyRankHistory is built by serialising the myRankHistory subtree back to JSON and mapping
        /// it to List&lt;int?&gt;, so it stays null when the key is absent. The other fields are
        /// read through GetValueOrDefault.
        /// </summary>
        public IEnumerator ListReplayBattleRanking(int characterId, int startingRank, Action<ListReplayBattleRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            // Appended to BaseUrl for the request and reused in the debug error text, so both name
            // the same endpoint.
            var path = "/replaybattle/secondseason/list";
            // Each key written here becomes a field of the posted JSON body; args is serialised
            // again into the debug error text if the request fails.
            var args = new JsonData();
            args["characterId"] = characterId;
            args["startingRank"] = startingRank;
            // Both start null and are set only by the two callbacks given to PostTextFromWww;
            // after the loop, they are the method's only view of the outcome.
            string responseText = null;
            string errorText = null;
            // Enumerating PostTextFromWww and yielding each step lets the caller's coroutine drive
            // the request frame by frame. responseText and errorText are read only after this
            // loop, so the checks below must stay after it. The cancel and progress delegates are
            // passed through unchanged, even when null.
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            // Every short overload passes null here, and this line swaps in the shared
            // ErrorHandler before either branch, so ParseResponse receives the same handler as the
            // transport-failure path.
            if (error == null) error = ErrorHandler;
            // A non-null errorText wins over any responseText and is reported with RESTART and
            // code -1. Only debug builds append the URL, the JSON body and the raw error, for
            // example DefaultErrorMessage + "\n" + BaseUrl + "/replaybattle/secondseason/list
            // {"characterId":5,"startingRank":1}\n" + errorText. Otherwise the text goes to
            // ParseResponse with the method name as a label, a lambda that maps the parsed
            // JsonData into the response object, and the success and error delegates.
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("ListReplayBattleRanking", responseText, new Func<JsonData, ListReplayBattleRankingResponse>((jsonData) => new ListReplayBattleRankingResponse()
            {
                Rankings = ReplayBattleRankingInfo.CreateList(jsonData.GetValueOrDefault("rankings")),
                MyTodayRank = (string)jsonData.GetValueOrDefault("myTodayRank"),
                MyYesterdayRank = (string)jsonData.GetValueOrDefault("myYesterdayRank"),
                MyRankHistory = jsonData.ContainsKey("myRankHistory") ? LitJson.JsonMapper.ToObject<List<int?>>(jsonData["myRankHistory"].ToJson()) : null,
                MaxPage = (int)jsonData.GetValueOrDefault("maxPage"),
                CurrentPage = (int)jsonData.GetValueOrDefault("currentPage")
            }), success, error);
        }

        /// <summary>
        /// Short form that passes null for error, throwIfCancelRequested and reportProgress, so
        /// failures go to ErrorHandler and there is no cancel check or progress report. It returns
        /// the full overload's iterator unstarted; nothing is sent until that iterator is
        /// enumerated.
        /// </summary>
        public IEnumerator ListStamps(int characterId, Action<ListStampsResponse> success)
        {
            return this.ListStamps(characterId, success, null, null, null);
        }
        
        /// <summary>
        /// Lists a character's stamps. The reply maps to a stamp list built by StampInfo.CreateList
        /// and to MaxExistStampCount, an int cast of the maxExistStampCount field.
        /// </summary>
        public IEnumerator ListStamps(int characterId, Action<ListStampsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/stamp/list";
            var args = new JsonData();
            args["characterId"] = characterId;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("ListStamps", responseText, new Func<JsonData, ListStampsResponse>((jsonData) => new ListStampsResponse()
            {
                Stamps = StampInfo.CreateList(jsonData.GetValueOrDefault("stamps")),
                MaxExistStampCount = (int)jsonData.GetValueOrDefault("maxExistStampCount")
            }), success, error);
        }

        /// <summary>
        /// Same null-forwarding short form, here for tournament rankings selected by event code and
        /// point type.
        /// </summary>
        public IEnumerator ListTournamentRankings(int characterId, int eventCode, int pointType, Action<ListTournamentRankingsResponse> success)
        {
            return this.ListTournamentRankings(characterId, eventCode, pointType, success, null, null, null);
        }
        
        /// <summary>
        /// Sends characterId, eventCode and pointType. In the reply, myRecords and rankings are
        /// both built with EventScoreInfo.CreateList, so the two lists share one element type.
        /// PointType is read back from the reply, not copied from the argument.
        /// </summary>
        public IEnumerator ListTournamentRankings(int characterId, int eventCode, int pointType, Action<ListTournamentRankingsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/tournament/rankings";
            var args = new JsonData();
            args["characterId"] = characterId;
            args["eventCode"] = eventCode;
            args["pointType"] = pointType;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("ListTournamentRankings", responseText, new Func<JsonData, ListTournamentRankingsResponse>((jsonData) => new ListTournamentRankingsResponse()
            {
                PointType = (int)jsonData.GetValueOrDefault("pointType"),
                Points = (int)jsonData.GetValueOrDefault("points"),
                MyRecords = EventScoreInfo.CreateList(jsonData.GetValueOrDefault("myRecords")),
                Rankings = EventScoreInfo.CreateList(jsonData.GetValueOrDefault("rankings"))
            }), success, error);
        }

        /// <summary>
        /// Short form of the trade shop log request with default error handling and no cancel or
        /// progress hooks.
        /// </summary>
        public IEnumerator ListTradeShopLog(int characterId, Action<ListTradeShopLogResponse> success)
        {
            return this.ListTradeShopLog(characterId, success, null, null, null);
        }
        
        /// <summary>
        /// TransactionLogs goes through the same ContainsKey check and JsonMapper round trip as the
        /// other List&lt;int?&gt; fields, so it is null when transactionLogs is missing from the
        /// reply rather than an empty list.
        /// </summary>
        public IEnumerator ListTradeShopLog(int characterId, Action<ListTradeShopLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/trade_shop/log";
            var args = new JsonData();
            args["characterId"] = characterId;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("ListTradeShopLog", responseText, new Func<JsonData, ListTradeShopLogResponse>((jsonData) => new ListTradeShopLogResponse()
            {
                TransactionLogs = jsonData.ContainsKey("transactionLogs") ? LitJson.JsonMapper.ToObject<List<int?>>(jsonData["transactionLogs"].ToJson()) : null
            }), success, error);
        }

        /// <summary>
        /// Short form with default error handling for the transferable guild list.
        /// </summary>
        public IEnumerator ListTransferableGuilds(int characterId, Action<ListTransferableGuildsResponse> success)
        {
            return this.ListTransferableGuilds(characterId, success, null, null, null);
        }
        
        /// <summary>
        /// Returns guild data for a character. Applied is a single GuildRequestInfo built from the
        /// applied field, and GuildList is built by GuildInfo.CreateList from guildList.
        /// </summary>
        public IEnumerator ListTransferableGuilds(int characterId, Action<ListTransferableGuildsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/guild/list_transferable";
            var args = new JsonData();
            args["characterId"] = characterId;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("ListTransferableGuilds", responseText, new Func<JsonData, ListTransferableGuildsResponse>((jsonData) => new ListTransferableGuildsResponse()
            {
                Applied = GuildRequestInfo.Create(jsonData.GetValueOrDefault("applied")),
                GuildList = GuildInfo.CreateList(jsonData.GetValueOrDefault("guildList"))
            }), success, error);
        }

        /// <summary>
        /// Short form with default error handling for locking a hole.
        /// </summary>
        public IEnumerator LockHole(int characterId, int masterHoleCode, Action<LockHoleResponse> success)
        {
            return this.LockHole(characterId, masterHoleCode, success, null, null, null);
        }
        
        /// <summary>
        /// Posts the character id and hole code to /holes/lock. The only result is the Locked flag,
        /// read with a bool cast from the locked field.
        /// </summary>
        public IEnumerator LockHole(int characterId, int masterHoleCode, Action<LockHoleResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/holes/lock";
            var args = new JsonData();
            args["characterId"] = characterId;
            args["masterHoleCode"] = masterHoleCode;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("LockHole", responseText, new Func<JsonData, LockHoleResponse>((jsonData) => new LockHoleResponse()
            {
                Locked = (bool)jsonData.GetValueOrDefault("locked")
            }), success, error);
        }
        
        /// <summary>
        /// Short form with default error handling for the login bonus request.
        /// </summary>
        public IEnumerator LoginBonus(int characterId, Action<LoginBonusResponse> success)
        {
            return this.LoginBonus(characterId, success, null, null, null);
        }

        /// <summary>
        /// Fetches the login bonus. The reply maps to a single ItemInfo and a TotalLoginDays count.
        /// </summary>
        public IEnumerator LoginBonus(int characterId, Action<LoginBonusResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/login_bonus/get";
            var args = new JsonData();
            // Unlike most requests in this file, this key is snake_case (character_id). Each key
            // string is sent exactly as written, so making it match the others would change the
            // body the server receives.
            args["character_id"] = characterId;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("LoginBonus", responseText, new Func<JsonData, LoginBonusResponse>((jsonData) => new LoginBonusResponse()
            {
                ItemInfo = ItemInfo.Create(jsonData.GetValueOrDefault("itemInfo")),
                TotalLoginDays = (int)jsonData.GetValueOrDefault("totalLoginDays")
            }), success, error);
        }

        /// <summary>
        /// Short form; the string arguments may still be null, and the full overload then leaves
        /// their keys out of the body.
        /// </summary>
        public IEnumerator LoginLogin(string loginId, string version, string baseLogin, string deviceInfo, Action<LoginLoginResponse> success)
        {
            return this.LoginLogin(loginId, version, baseLogin, deviceInfo, success, null, null, null);
        }

        /// <summary>
        /// Logs in and maps the reply to a token, user, character and equipment info, the replay
        /// battle data count and the last enabled course. Nothing here stores the token; callers
        /// receive it only through success.
        /// </summary>
        public IEnumerator LoginLogin(string loginId, string version, string baseLogin, string deviceInfo, Action<LoginLoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/login/login";
            var args = new JsonData();
            // login_id is written unconditionally, while the next three keys are added only for
            // non-null arguments. A null version, baseLogin or deviceInfo therefore omits its key
            // instead of sending JSON null.
            args["login_id"] = loginId;
            if (version != null) args["version"] = version;
            if (baseLogin != null) args["base_login"] = baseLogin;
            // deviceInfo keeps camelCase while login_id and base_login use snake_case; each key
            // string goes into the body exactly as written.
            if (deviceInfo != null) args["deviceInfo"] = deviceInfo;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("LoginLogin", responseText, new Func<JsonData, LoginLoginResponse>((jsonData) => new LoginLoginResponse()
            {
                Token = (string)jsonData.GetValueOrDefault("token"),
                UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")),
                CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")),
                CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo")),
                ReplayBattleDataCount = (int)jsonData.GetValueOrDefault("replayBattleDataCount"),
                LastEnabledCourse = (int)jsonData.GetValueOrDefault("lastEnabledCourse")
            }), success, error);
        }

        /// <summary>
        /// Short form with default error handling for second-season replay battle matching.
        /// </summary>
        public IEnumerator MatchingReplayBattleSecondSeason(int characterId, Action<MatchingReplayBattleSecondSeasonResponse> success)
        {
            return this.MatchingReplayBattleSecondSeason(characterId, success, null, null, null);
        }
        
        /// <summary>
        /// Requests a second-season replay battle match. ParentBattleId is cast to int? while
        /// ReplayBattleId and MasterHoleSetCode are cast to int, so only the parent id is typed to
        /// hold a missing value.
        /// </summary>
        public IEnumerator MatchingReplayBattleSecondSeason(int characterId, Action<MatchingReplayBattleSecondSeasonResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/replaybattle/secondseason/matching";
            var args = new JsonData();
            args["characterId"] = characterId;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("MatchingReplayBattleSecondSeason", responseText, new Func<JsonData, MatchingReplayBattleSecondSeasonResponse>((jsonData) => new MatchingReplayBattleSecondSeasonResponse()
            {
                ReplayBattleId = (int)jsonData.GetValueOrDefault("replayBattleId"),
                ParentBattleId = (int?)jsonData.GetValueOrDefault("parentBattleId"),
                MasterHoleSetCode = (int)jsonData.GetValueOrDefault("masterHoleSetCode")
            }), success, error);
        }

        /// <summary>
        /// Short form with default error handling; takes a user id rather than a character id.
        /// </summary>
        public IEnumerator Monitorid(int userId, Action<MonitoridResponse> success)
        {
            return this.Monitorid(userId, success, null, null, null);
        }
        
        /// <summary>
        /// Keyed by userId instead of characterId. It posts to /sns/monitorid and returns
        /// CurrentDeviceId as a string cast of currentDeviceId.
        /// </summary>
        public IEnumerator Monitorid(int userId, Action<MonitoridResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/sns/monitorid";
            var args = new JsonData();
            args["userId"] = userId;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("Monitorid", responseText, new Func<JsonData, MonitoridResponse>((jsonData) => new MonitoridResponse()
            {
                CurrentDeviceId = (string)jsonData.GetValueOrDefault("currentDeviceId")
            }), success, error);
        }

        /// <summary>
        /// Short form with default error handling for the top rankings request.
        /// </summary>
        public IEnumerator RankingTop(int characterId, Action<RankingTopResponse> success)
        {
            return this.RankingTop(characterId, success, null, null, null);
        }

        /// <summary>
        /// Fetches four ranking lists in one reply: class points, medal count, win count and play
        /// points. Each list is built with RankingEntityInfo.CreateList from its own field.
        /// </summary>
        public IEnumerator RankingTop(int characterId, Action<RankingTopResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/ranking/top";
            var args = new JsonData();
            args["characterId"] = characterId;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("RankingTop", responseText, new Func<JsonData, RankingTopResponse>((jsonData) => new RankingTopResponse()
            {
                ClassPointRankings = RankingEntityInfo.CreateList(jsonData.GetValueOrDefault("classPointRankings")),
                MedalCountRankings = RankingEntityInfo.CreateList(jsonData.GetValueOrDefault("medalCountRankings")),
                WinCountRankings = RankingEntityInfo.CreateList(jsonData.GetValueOrDefault("winCountRankings")),
                PlayPointRankings = RankingEntityInfo.CreateList(jsonData.GetValueOrDefault("playPointRankings"))
            }), success, error);
        }

        /// <summary>
        /// Short form with default error handling for receiving all presents of one type.
        /// </summary>
        public IEnumerator ReceiveAllPresentItem(int characterId, int receiveTypeCode, Action<ReceiveAllPresentItemResponse> success)
        {
            return this.ReceiveAllPresentItem(characterId, receiveTypeCode, success, null, null, null);
        }
        
        /// <summary>
        /// Receives the presents of one receive type code in one call. The reply has the same shape
        /// as ReceivePresentItem's: received ids as a List&lt;int?&gt; that is null when
        /// receivedIds is absent, plus Pages, UnreceivedCount, RestCount and a UserInfo.
        /// </summary>
        public IEnumerator ReceiveAllPresentItem(int characterId, int receiveTypeCode, Action<ReceiveAllPresentItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/present_box/all_receive";
            var args = new JsonData();
            args["characterId"] = characterId;
            args["receiveTypeCode"] = receiveTypeCode;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("ReceiveAllPresentItem", responseText, new Func<JsonData, ReceiveAllPresentItemResponse>((jsonData) => new ReceiveAllPresentItemResponse()
            {
                ReceivedIds = jsonData.ContainsKey("receivedIds") ? LitJson.JsonMapper.ToObject<List<int?>>(jsonData["receivedIds"].ToJson()) : null,
                Pages = (int)jsonData.GetValueOrDefault("pages"),
                UnreceivedCount = (int)jsonData.GetValueOrDefault("unreceivedCount"),
                RestCount = (int)jsonData.GetValueOrDefault("restCount"),
                UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo"))
            }), success, error);
        }
        
        /// <summary>
        /// Short form with default error handling; presentIds is handed on unchanged.
        /// </summary>
        public IEnumerator ReceivePresentItem(int characterId, List<int> presentIds, Action<ReceivePresentItemResponse> success)
        {
            return this.ReceivePresentItem(characterId, presentIds, success, null, null, null);
        }
        
        /// <summary>
        /// Receives only the listed presents and maps the reply exactly as ReceiveAllPresentItem
        /// does, so the two response types carry the same five fields.
        /// </summary>
        public IEnumerator ReceivePresentItem(int characterId, List<int> presentIds, Action<ReceivePresentItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/present_box/receive";
            var args = new JsonData();
            args["characterId"] = characterId;
            // The list is converted by the class's ToJson helper before it is stored under
            // presentIds; that converted form is also what appears in the debug error text.
            args["presentIds"] = ToJson(presentIds);
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("ReceivePresentItem", responseText, new Func<JsonData, ReceivePresentItemResponse>((jsonData) => new ReceivePresentItemResponse()
            {
                ReceivedIds = jsonData.ContainsKey("receivedIds") ? LitJson.JsonMapper.ToObject<List<int?>>(jsonData["receivedIds"].ToJson()) : null,
                Pages = (int)jsonData.GetValueOrDefault("pages"),
                UnreceivedCount = (int)jsonData.GetValueOrDefault("unreceivedCount"),
                RestCount = (int)jsonData.GetValueOrDefault("restCount"),
                UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo"))
            }), success, error);
        }
        
        /// <summary>
        /// Short form with default error handling for the recommended guild list.
        /// </summary>
        public IEnumerator RecommendedGuilds(int characterId, Action<RecommendedGuildsResponse> success)
        {
            return this.RecommendedGuilds(characterId, success, null, null, null);
        }
        
        /// <summary>
        /// Lists recommended guilds. Alongside Guilds, it returns SendingRequestGuild from a single
        /// GuildInfo.Create and SendingRequestId cast to int?, so the request id can be absent.
        /// </summary>
        public IEnumerator RecommendedGuilds(int characterId, Action<RecommendedGuildsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/guild/recommended";
            var args = new JsonData();
            args["characterId"] = characterId;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("RecommendedGuilds", responseText, new Func<JsonData, RecommendedGuildsResponse>((jsonData) => new RecommendedGuildsResponse()
            {
                SendingRequestGuild = GuildInfo.Create(jsonData.GetValueOrDefault("sendingRequestGuild")),
                SendingRequestId = (int?)jsonData.GetValueOrDefault("sendingRequestId"),
                Guilds = GuildInfo.CreateList(jsonData.GetValueOrDefault("guilds"))
            }), success, error);
        }

        /// <summary>
        /// guildRequestId is nullable, and a null here reaches the full overload unchanged.
        /// </summary>
        public IEnumerator RejectGuildRequest(int characterId, int? guildRequestId, Action<RejectGuildRequestResponse> success)
        {
            return this.RejectGuildRequest(characterId, guildRequestId, success, null, null, null);
        }
        
        /// <summary>
        /// Rejects a guild request and reports the outcome as the Success flag read from the
        /// success field.
        /// </summary>
        public IEnumerator RejectGuildRequest(int characterId, int? guildRequestId, Action<RejectGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/guild_requests/reject";
            var args = new JsonData();
            args["characterId"] = characterId;
            // The key is written only when guildRequestId has a value. For example, (7, 12) posts
            // {"characterId":7,"guildRequestId":12}, while (7, null) posts {"characterId":7}.
            if (guildRequestId != null) args["guildRequestId"] = guildRequestId != null ? (JsonData)guildRequestId.Value : null;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("RejectGuildRequest", responseText, new Func<JsonData, RejectGuildRequestResponse>((jsonData) => new RejectGuildRequestResponse()
            {
                Success = (bool)jsonData.GetValueOrDefault("success")
            }), success, error);
        }

        /// <summary>
        /// Short form with default error handling for removing items.
        /// </summary>
        public IEnumerator RemoveCharacterItem(int characterId, int masterItemCode, int amount, Action<RemoveCharacterItemResponse> success)
        {
            return this.RemoveCharacterItem(characterId, masterItemCode, amount, success, null, null, null);
        }
        
        /// <summary>
        /// Posts the character id, item code and amount to /inventory/remove. The reply's Item is a
        /// single CharacterItemInfo built from the item field.
        /// </summary>
        public IEnumerator RemoveCharacterItem(int characterId, int masterItemCode, int amount, Action<RemoveCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
        {
            var path = "/inventory/remove";
            var args = new JsonData();
            args["characterId"] = characterId;
            args["masterItemCode"] = masterItemCode;
            args["amount"] = amount;
            string responseText = null;
            string errorText = null;
            foreach (var iterator in this.PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (x) => responseText = x, (x) => errorText = x)) yield return iterator;
            if (error == null) error = ErrorHandler;
            if (errorText != null) error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? ("\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText) : string.Empty), null);
            else ParseResponse("RemoveCharacterItem", responseText, new Func<JsonData, RemoveCharacterItemResponse>((jsonData) => new RemoveCharacterItemResponse()
            {
                Item = CharacterItemInfo.Create(jsonData.GetValueOrDefault("item"))
            }), success, error);
        }

        /// <summary>
        /// Forwards to the fuller ResetCharacter overload with null for error, cancel check and
        /// progress, so ErrorHandler handles failures. As with the other short forms, nothing runs
        /// until the returned iterator is enumerated.
        /// </summary>
        public IEnumerator ResetCharacter(int characterId, Action<ResetCharacterResponse> success)
        {
            return this.ResetCharacter(characterId, success, null, null, null);
        }
    }
}
