/*
 * Each call posts a small JSON object of ids to a fixed path under BaseUrl and turns the reply
 * into a typed response object. Every full overload is an iterator. It builds args, enumerates
 * PostTextFromWww while yielding each value that produces, and captures the reply or error text
 * into locals through two lambdas. Only after that enumeration ends does it pick an error handler,
 * then either report a failure with a fixed message or hand the text and a factory lambda to
 * ParseResponse together with success and error. The shorter overloads forward to the full ones
 * with null for the error handler, cancel check and progress callback, and nothing is posted until
 * the returned enumerator is first advanced.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using LitJson;
using UnityEngine;

namespace IxreLix.Network {
    public partial class API : APIInterface {
        /// <summary>
        /// Posts the character id to the inventory path and passes success a response whose Success
        /// flag comes from the reply's "success" key. Callers supply all five arguments here, but
        /// error may still be null because a fallback handler is chosen after the request finishes.
        /// </summary>
        public IEnumerator GetAllItems (
            int characterId,
            Action<GetAllItemsResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            // The path already starts with a slash and is joined to BaseUrl by plain
            // concatenation, both for the request and again for the debug text in the failure
            // branch.
            var path = "/inventory/all_items";

            // args is the request body. Setting a key through the indexer makes this JsonData an
            // object, and its ToJson form is reused in the debug error text; for characterId 42 it
            // reads {"characterId":42}.
            var args = new JsonData();
            args["characterId"] = characterId;

            // Both locals start null and are written only by the callbacks handed to
            // PostTextFromWww. They are read after the loop, so the outcome is known only once
            // that enumeration has run to its end.
            string responseText = null;
            string errorText = null;
            // Enumerating PostTextFromWww drives the request, and the literal true is passed to it
            // in every call in this file. throwIfCancelRequested and reportProgress go straight
            // through and are used nowhere else in the method. An exception escaping this loop
            // leaves the method before either branch below, so neither success nor error is called
            // in that case.
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                // Each yielded value is passed on unchanged, so whatever drives this enumerator
                // waits on exactly the same steps as PostTextFromWww.
                yield return x;
            }

            // The fallback is chosen after the request, and the resulting handler serves both the
            // failure branch and ParseResponse. A caller that passed null therefore has every
            // failure reported through ErrorHandler.
            if (error == null) {
                error = ErrorHandler;
            }

            // Only errorText decides the branch. When it is set, any responseText that was also
            // captured is ignored. When neither callback fired, responseText is still null and
            // goes to ParseResponse as it is.
            if (errorText != null) {
                // Failures are reported with RESTART, code -1 and a null last argument. In a debug
                // build the message gains the URL, the request body and the raw error:
                // DefaultErrorMessage, a newline, BaseUrl + "/inventory/all_items", a space,
                // {"characterId":42}, another newline, then errorText. In other builds the message
                // is DefaultErrorMessage alone, so ids and server text are not shown.
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // ParseResponse receives a label matching the method name, the raw text, a factory
                // mapping the parsed JsonData to the typed response, and both callbacks. This
                // factory reads "success" through GetValueOrDefault and casts the result
                // explicitly to bool.
                this.ParseResponse<GetAllItemsResponse> ("GetAllItems", responseText, jsonData => new GetAllItemsResponse {
                    Success = (bool)jsonData.GetValueOrDefault ("success")
                }, success, error);
            }
        }

        /// <summary>
        /// Short form: it returns the full overload's iterator without advancing it. Nothing is
        /// posted until the caller enumerates the result, and the failure handler ends up being
        /// ErrorHandler.
        /// </summary>
        public IEnumerator GetCharacterInfo (
            int characterId,
            Action<GetCharacterInfoResponse> success
        ) {
            // The three trailing nulls are the error handler, the cancel check and the progress
            // callback, in that order.
            return GetCharacterInfo (characterId, success, null, null, null);
        }
        /// <summary>
        /// Follows the same request flow as GetAllItems, sending characterId to the character
        /// lookup path.
        /// </summary>
        public IEnumerator GetCharacterInfo (
            int characterId,
            Action<GetCharacterInfoResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/characters/get";

            var args = new JsonData();
            args["characterId"] = characterId;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // CharacterInfo.Create receives whatever GetValueOrDefault returns for
                // "characterInfo". How an absent key is treated is left to those two helpers.
                this.ParseResponse<GetCharacterInfoResponse> ("GetCharacterInfo", responseText, jsonData => new GetCharacterInfoResponse {
                    CharacterInfo = CharacterInfo.Create (jsonData.GetValueOrDefault ("characterInfo"))
                }, success, error);
            }
        }

        /// <summary>
        /// Short form that forwards characterId and success, with no error handler, cancel check or
        /// progress callback.
        /// </summary>
        public IEnumerator GetCharacterTrialProgress (
            int characterId,
            Action<GetCharacterTrialProgressResponse> success
        ) {
            return GetCharacterTrialProgress (characterId, success, null, null, null);
        }
        /// <summary>
        /// Posts characterId to the trial progress path and builds a list of stage logs from the
        /// reply.
        /// </summary>
        public IEnumerator GetCharacterTrialProgress (
            int characterId,
            Action<GetCharacterTrialProgressResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/trial/get_character_progress";

            var args = new JsonData();
            args["characterId"] = characterId;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // CharacterTrialStageLogInfo.CreateList turns the "stages" node into Stages. The
                // same parser fills Stages in the four guild member calls further down, so a
                // change to its input shape affects all five responses.
                this.ParseResponse<GetCharacterTrialProgressResponse> ("GetCharacterTrialProgress", responseText, jsonData => new GetCharacterTrialProgressResponse {
                    Stages = CharacterTrialStageLogInfo.CreateList (jsonData.GetValueOrDefault ("stages"))
                }, success, error);
            }
        }

        /// <summary>
        /// Short form taking both ids. Their order here, characterId then distributionCode, is the
        /// order the full overload expects.
        /// </summary>
        public IEnumerator GetDistributionSerialCode (
            int characterId,
            int distributionCode,
            Action<GetDistributionSerialCodeResponse> success
        ) {
            return GetDistributionSerialCode (characterId, distributionCode, success, null, null, null);
        }
        /// <summary>
        /// Sends two ids, so the body has two keys, for example
        /// {"characterId":42,"distributionCode":7}. Both keys also appear in the debug message if
        /// the call fails.
        /// </summary>
        public IEnumerator GetDistributionSerialCode (
            int characterId,
            int distributionCode,
            Action<GetDistributionSerialCodeResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/distribution_serial_code/get";

            var args = new JsonData();
            args["characterId"] = characterId;
            args["distributionCode"] = distributionCode;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // The serial code is read from "serialCode" with a string cast. It stays text and
                // is not converted to a number.
                this.ParseResponse<GetDistributionSerialCodeResponse> ("GetDistributionSerialCode", responseText, jsonData => new GetDistributionSerialCodeResponse {
                    SerialCode = (string)jsonData.GetValueOrDefault ("serialCode")
                }, success, error);
            }
        }

        /// <summary>
        /// Short form for the event log lookup, forwarding only characterId and success.
        /// </summary>
        public IEnumerator GetEventLogs (
            int characterId,
            Action<GetEventLogsResponse> success
        ) {
            return GetEventLogs (characterId, success, null, null, null);
        }
        /// <summary>
        /// Posts characterId to the profile event-log path.
        /// </summary>
        public IEnumerator GetEventLogs (
            int characterId,
            Action<GetEventLogsResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/profile/get_event_logs";

            var args = new JsonData();
            args["characterId"] = characterId;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // Logs comes from the "logs" node through AllEventScoreLogInfo.CreateList.
                // GetReplayBattleRankLog reads a key of the same name with a different parser, so
                // the two response shapes are not interchangeable.
                this.ParseResponse<GetEventLogsResponse> ("GetEventLogs", responseText, jsonData => new GetEventLogsResponse {
                    Logs = AllEventScoreLogInfo.CreateList (jsonData.GetValueOrDefault ("logs"))
                }, success, error);
            }
        }

        /// <summary>
        /// Short form keyed by guildId rather than a character id.
        /// </summary>
        public IEnumerator GetGuildInfo (
            int guildId,
            Action<GetGuildInfoResponse> success
        ) {
            return GetGuildInfo (guildId, success, null, null, null);
        }
        /// <summary>
        /// The only id sent here is guildId, under the key "guildId".
        /// </summary>
        public IEnumerator GetGuildInfo (
            int guildId,
            Action<GetGuildInfoResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/guild/get";

            var args = new JsonData();
            args["guildId"] = guildId;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // GuildInfo.Create maps the reply's "guildInfo" node onto the response's GuildInfo
                // property.
                this.ParseResponse<GetGuildInfoResponse> ("GetGuildInfo", responseText, jsonData => new GetGuildInfoResponse {
                    GuildInfo = GuildInfo.Create (jsonData.GetValueOrDefault ("guildInfo"))
                }, success, error);
            }
        }

        /// <summary>
        /// Short form with no id at all; it forwards only success.
        /// </summary>
        public IEnumerator GetMagicboxConfig (
            Action<GetMagicboxConfigResponse> success
        ) {
            return GetMagicboxConfig (success, null, null, null);
        }
        /// <summary>
        /// The only full overload in this file with no id parameters; the request carries nothing
        /// from the caller.
        /// </summary>
        public IEnumerator GetMagicboxConfig (
            Action<GetMagicboxConfigResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/magicbox/get_magicbox_config";

            // No key is set, so args stays a JsonData with nothing added. It is still passed to
            // PostTextFromWww, and to ToJson in the debug message.
            var args = new JsonData();

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // Data is read from "data" with a string cast and is not parsed any further here;
                // any structure inside it is left to whoever consumes the response.
                this.ParseResponse<GetMagicboxConfigResponse> ("GetMagicboxConfig", responseText, jsonData => new GetMagicboxConfigResponse {
                    Data = (string)jsonData.GetValueOrDefault ("data")
                }, success, error);
            }
        }

        /// <summary>
        /// Short form taking the guild id and the trial event code.
        /// </summary>
        public IEnumerator GetMembersTrialEventProgress (
            int guildId,
            int trialEventCode,
            Action<GetMembersTrialEventProgressResponse> success
        ) {
            return GetMembersTrialEventProgress (guildId, trialEventCode, success, null, null, null);
        }
        /// <summary>
        /// Posts guildId and trialEventCode to the trial event member progress path.
        /// </summary>
        public IEnumerator GetMembersTrialEventProgress (
            int guildId,
            int trialEventCode,
            Action<GetMembersTrialEventProgressResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/trial_event/get_members_progress";

            var args = new JsonData();
            args["guildId"] = guildId;
            args["trialEventCode"] = trialEventCode;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // Members and Stages are parsed independently from the same reply, by
                // CharacterInfo.CreateList and CharacterTrialStageLogInfo.CreateList. Nothing here
                // checks that the two lists line up in length or order.
                this.ParseResponse<GetMembersTrialEventProgressResponse> ("GetMembersTrialEventProgress", responseText, jsonData => new GetMembersTrialEventProgressResponse {
                    Members = CharacterInfo.CreateList (jsonData.GetValueOrDefault ("members")),
                    Stages = CharacterTrialStageLogInfo.CreateList (jsonData.GetValueOrDefault ("stages"))
                }, success, error);
            }
        }

        /// <summary>
        /// Short form with the same two ids as GetMembersTrialEventProgress.
        /// </summary>
        public IEnumerator GetMembersTrialEventStageLogs (
            int guildId,
            int trialEventCode,
            Action<GetMembersTrialEventStageLogsResponse> success
        ) {
            return GetMembersTrialEventStageLogs (guildId, trialEventCode, success, null, null, null);
        }
        /// <summary>
        /// The same arguments and the same response mapping as GetMembersTrialEventProgress; only
        /// the path and the ParseResponse label differ.
        /// </summary>
        public IEnumerator GetMembersTrialEventStageLogs (
            int guildId,
            int trialEventCode,
            Action<GetMembersTrialEventStageLogsResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/trial_event/get_members_stage_logs";

            var args = new JsonData();
            args["guildId"] = guildId;
            args["trialEventCode"] = trialEventCode;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // The factory body matches the one in GetMembersTrialEventProgress, so a change to
                // how members or stages are read has to be made in each of these guild calls
                // separately.
                this.ParseResponse<GetMembersTrialEventStageLogsResponse> ("GetMembersTrialEventStageLogs", responseText, jsonData => new GetMembersTrialEventStageLogsResponse {
                    Members = CharacterInfo.CreateList (jsonData.GetValueOrDefault ("members")),
                    Stages = CharacterTrialStageLogInfo.CreateList (jsonData.GetValueOrDefault ("stages"))
                }, success, error);
            }
        }

        /// <summary>
        /// Short form for guild trial progress; it forwards only guildId and success.
        /// </summary>
        public IEnumerator GetMembersTrialProgress (
            int guildId,
            Action<GetMembersTrialProgressResponse> success
        ) {
            return GetMembersTrialProgress (guildId, success, null, null, null);
        }
        /// <summary>
        /// Unlike the trial event variant, this sends guildId alone, to the plain trial path.
        /// </summary>
        public IEnumerator GetMembersTrialProgress (
            int guildId,
            Action<GetMembersTrialProgressResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/trial/get_members_progress";

            var args = new JsonData();
            args["guildId"] = guildId;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // This uses the same two-list mapping as the other guild member calls: "members"
                // becomes Members and "stages" becomes Stages.
                this.ParseResponse<GetMembersTrialProgressResponse> ("GetMembersTrialProgress", responseText, jsonData => new GetMembersTrialProgressResponse {
                    Members = CharacterInfo.CreateList (jsonData.GetValueOrDefault ("members")),
                    Stages = CharacterTrialStageLogInfo.CreateList (jsonData.GetValueOrDefault ("stages"))
                }, success, error);
            }
        }

        /// <summary>
        /// Short form taking the guild id and a trial stage number.
        /// </summary>
        public IEnumerator GetMembersTrialStageLogs (
            int guildId,
            int trialStageNumber,
            Action<GetMembersTrialStageLogsResponse> success
        ) {
            return GetMembersTrialStageLogs (guildId, trialStageNumber, success, null, null, null);
        }
        /// <summary>
        /// The second id goes into the body under "trialStageNumber", for example
        /// {"guildId":5,"trialStageNumber":3}.
        /// </summary>
        public IEnumerator GetMembersTrialStageLogs (
            int guildId,
            int trialStageNumber,
            Action<GetMembersTrialStageLogsResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/trial/get_members_stage_logs";

            var args = new JsonData();
            args["guildId"] = guildId;
            args["trialStageNumber"] = trialStageNumber;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // This is the last of the four guild calls that fill both Members and Stages from
                // one reply.
                this.ParseResponse<GetMembersTrialStageLogsResponse> ("GetMembersTrialStageLogs", responseText, jsonData => new GetMembersTrialStageLogsResponse {
                    Members = CharacterInfo.CreateList (jsonData.GetValueOrDefault ("members")),
                    Stages = CharacterTrialStageLogInfo.CreateList (jsonData.GetValueOrDefault ("stages"))
                }, success, error);
            }
        }

        /// <summary>
        /// Short form for the nightmare reward log lookup.
        /// </summary>
        public IEnumerator GetNightmareRewardLogs (
            int characterId,
            Action<GetNightmareRewardLogsResponse> success
        ) {
            return GetNightmareRewardLogs (characterId, success, null, null, null);
        }
        /// <summary>
        /// Posts characterId to the nightmare reward-log path.
        /// </summary>
        public IEnumerator GetNightmareRewardLogs (
            int characterId,
            Action<GetNightmareRewardLogsResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/nightmare/get_reward_logs";

            var args = new JsonData();
            args["characterId"] = characterId;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // This is the only mapping in the file that checks ContainsKey directly instead of
                // calling GetValueOrDefault. A missing "rewardCodes" leaves RewardCodes null
                // rather than empty. A present one is written back to JSON text and read again by
                // JsonMapper as a list of nullable ints, so [3,7] becomes a two-item list holding
                // 3 and 7.
                this.ParseResponse<GetNightmareRewardLogsResponse> ("GetNightmareRewardLogs", responseText, jsonData => new GetNightmareRewardLogsResponse {
                    RewardCodes = jsonData.ContainsKey ("rewardCodes") ? JsonMapper.ToObject<List<int?>> (jsonData["rewardCodes"].ToJson ()) : null
                }, success, error);
            }
        }

        /// <summary>
        /// Short form taking the character id and the nightmare stage code.
        /// </summary>
        public IEnumerator GetNightmareStageRecord (
            int characterId,
            int nightmareStageCode,
            Action<GetNightmareStageRecordResponse> success
        ) {
            return GetNightmareStageRecord (characterId, nightmareStageCode, success, null, null, null);
        }
        /// <summary>
        /// Sends characterId and nightmareStageCode, so one call asks for the record of a single
        /// stage.
        /// </summary>
        public IEnumerator GetNightmareStageRecord (
            int characterId,
            int nightmareStageCode,
            Action<GetNightmareStageRecordResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/nightmare/get_stage_record";

            var args = new JsonData();
            args["characterId"] = characterId;
            args["nightmareStageCode"] = nightmareStageCode;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // NightmareStageRecordInfo.Create builds StageRecord from the "stageRecord" node,
                // a single object rather than a list.
                this.ParseResponse<GetNightmareStageRecordResponse> ("GetNightmareStageRecord", responseText, jsonData => new GetNightmareStageRecordResponse {
                    StageRecord = NightmareStageRecordInfo.Create (jsonData.GetValueOrDefault ("stageRecord"))
                }, success, error);
            }
        }

        /// <summary>
        /// Short form taking the character id and the replay battle id.
        /// </summary>
        public IEnumerator GetReplayBattle (
            int characterId,
            int replayBattleId,
            Action<GetReplayBattleResponse> success
        ) {
            return GetReplayBattle (characterId, replayBattleId, success, null, null, null);
        }
        /// <summary>
        /// Posts characterId and replayBattleId to the replay lookup path.
        /// </summary>
        public IEnumerator GetReplayBattle (
            int characterId,
            int replayBattleId,
            Action<GetReplayBattleResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/replaybattle/get";

            var args = new JsonData();
            args["characterId"] = characterId;
            args["replayBattleId"] = replayBattleId;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // ReplayBattleInfo.Create maps the "replayBattleInfo" node onto the single
                // ReplayBattleInfo property.
                this.ParseResponse<GetReplayBattleResponse> ("GetReplayBattle", responseText, jsonData => new GetReplayBattleResponse {
                    ReplayBattleInfo = ReplayBattleInfo.Create (jsonData.GetValueOrDefault ("replayBattleInfo"))
                }, success, error);
            }
        }

        /// <summary>
        /// Short form for the replay rank log.
        /// </summary>
        public IEnumerator GetReplayBattleRankLog (
            int characterId,
            Action<GetReplayBattleRankLogResponse> success
        ) {
            return GetReplayBattleRankLog (characterId, success, null, null, null);
        }
        /// <summary>
        /// Posts characterId alone to the replay rank-log path.
        /// </summary>
        public IEnumerator GetReplayBattleRankLog (
            int characterId,
            Action<GetReplayBattleRankLogResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/replaybattle/rank_log";

            var args = new JsonData();
            args["characterId"] = characterId;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // Logs here is built by ReplayBattleRankLogInfo.CreateList, not by the event-log
                // parser that reads the same "logs" key in GetEventLogs.
                this.ParseResponse<GetReplayBattleRankLogResponse> ("GetReplayBattleRankLog", responseText, jsonData => new GetReplayBattleRankLogResponse {
                    Logs = ReplayBattleRankLogInfo.CreateList (jsonData.GetValueOrDefault ("logs"))
                }, success, error);
            }
        }

        /// <summary>
        /// Short form taking two ids. userId comes first, ahead of characterId, matching the full
        /// overload.
        /// </summary>
        public IEnumerator GetScore (
            int userId,
            int characterId,
            Action<GetScoreResponse> success
        ) {
            return GetScore (userId, characterId, success, null, null, null);
        }
        /// <summary>
        /// This is the only call here that sends a userId. Both ids go into the body, for example
        /// {"userId":9,"characterId":42}.
        /// </summary>
        public IEnumerator GetScore (
            int userId,
            int characterId,
            Action<GetScoreResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/achievement/get_score";

            var args = new JsonData();
            args["userId"] = userId;
            args["characterId"] = characterId;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // UserShotScore is read from "userShotScore" as a string, so any numeric parsing
                // is left to the caller.
                this.ParseResponse<GetScoreResponse> ("GetScore", responseText, jsonData => new GetScoreResponse {
                    UserShotScore = (string)jsonData.GetValueOrDefault ("userShotScore")
                }, success, error);
            }
        }

        /// <summary>
        /// Short form taking the character id and the team event code.
        /// </summary>
        public IEnumerator GetTeamEventInfo (
            int characterId,
            int teamEventCode,
            Action<GetTeamEventInfoResponse> success
        ) {
            return GetTeamEventInfo (characterId, teamEventCode, success, null, null, null);
        }
        /// <summary>
        /// Posts characterId and teamEventCode to the team event info path.
        /// </summary>
        public IEnumerator GetTeamEventInfo (
            int characterId,
            int teamEventCode,
            Action<GetTeamEventInfoResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested,
            Action<float> reportProgress
        ) {
            var path = "/team_event/info";

            var args = new JsonData();
            args["characterId"] = characterId;
            args["teamEventCode"] = teamEventCode;

            string responseText = null;
            string errorText = null;
            foreach (var x in PostTextFromWww (
                BaseUrl + path,
                true,
                args,
                throwIfCancelRequested,
                reportProgress,
                x => responseText = x,
                x => errorText = x
            )) {
                yield return x;
            }

            if (error == null) {
                error = ErrorHandler;
            }

            if (errorText != null) {
                error (
                    RESTART,
                    -1,
                    DefaultErrorMessage + (
                        UnityEngine.Debug.isDebugBuild ?
                            "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText :
                            ""
                    ),
                    null
                );
            } else {
                // The three parts of the response are built independently from three keys of the
                // same reply. The individual score, the team score and the team rank each go
                // through their own Create helper.
                this.ParseResponse<GetTeamEventInfoResponse> ("GetTeamEventInfo", responseText, jsonData => new GetTeamEventInfoResponse {
                    IndividualScore = TeamEventIndividualScoreInfo.Create (jsonData.GetValueOrDefault ("individualScore")),
                    TeamScore = TeamEventTeamScoreInfo.Create (jsonData.GetValueOrDefault ("teamScore")),
                    TeamRank = RankingEntityInfo.Create (jsonData.GetValueOrDefault ("teamRank"))
                }, success, error);
            }
        }

        /// <summary>
        /// Short form for team event progress. Like the other short forms here, it takes only the
        /// ids and success.
        /// </summary>
        public IEnumerator GetTeamEventProgress (
            int characterId,
            int teamEventCode,
            Action<GetTeamEventProgressResponse> success
        ) {
            // It forwards both ids with null for the error handler, the cancel check and the
            // progress callback, in the same argument order as the other short forms.
            return GetTeamEventProgress (characterId, teamEventCode, success, null, null, null);
        }
    }
}
