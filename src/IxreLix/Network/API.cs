/*
 * Wraps a set of server endpoints (equipment, character, guild member, hole, trial and account
 * transfer calls) as iterator methods that a caller drives step by step. Each endpoint has a pair
 * of overloads: a short one that only takes a success callback, and a full one that also takes an
 * error handler, a cancellation check and a progress reporter. The full overload builds a LitJson
 * object of arguments, posts it to BaseUrl plus a fixed path through PostTextFromWww, and forwards
 * every item that call yields. When the transfer ends, a transport error goes to the error handler
 * with the RESTART code, and otherwise ParseResponse turns the text into a typed response object.
 */
namespace IxreLix.Network
{
    using IxreLix.Network;
    using UnityEngine;
    using System;
    using System.Collections;
    using LitJson;
    using System.Collections.Generic;

    public partial class API : APIInterface
    {

        /// <summary>
        /// Passes null for the error handler, cancellation check and progress reporter. This
        /// overload has no yield, so it hands back the full overload's iterator directly and
        /// nothing is sent until that iterator is advanced.
        /// </summary>
        public IEnumerator ChangeAvatarCustomize(int characterId, Nullable<int> hairMainCharacterItemId, Nullable<int> faceMainCharacterItemId, System.Action<ChangeAvatarCustomizeResponse> success)
        {
            return this.ChangeAvatarCustomize(characterId, hairMainCharacterItemId, faceMainCharacterItemId, success, null, null, null);
        }

        /// <summary>
        /// Because this method contains yield, none of its body runs when it is called. The
        /// argument object is built and the request is posted only on the first MoveNext, so the
        /// caller must actually drive the returned iterator, for example as a coroutine, or no
        /// request is made.
        /// </summary>
        public IEnumerator ChangeAvatarCustomize(int characterId, Nullable<int> hairMainCharacterItemId, Nullable<int> faceMainCharacterItemId, System.Action<ChangeAvatarCustomizeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The path is appended to BaseUrl as it stands, so BaseUrl must not end with a slash
            // if a doubled slash would matter to the server.
            string path = "/equipment/change_avatar_customize";
            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            // The key is added only when the id has a value. Inside this guard the conditional
            // always takes the Value branch, so a missing id leaves the key out of the body
            // entirely rather than sending JSON null.
            if (hairMainCharacterItemId.HasValue)
            {
                args["hairMainCharacterItemId"] = hairMainCharacterItemId.HasValue ? (JsonData)hairMainCharacterItemId.Value : null;
            }
            if (faceMainCharacterItemId.HasValue)
            {
                args["faceMainCharacterItemId"] = faceMainCharacterItemId.HasValue ? (JsonData)faceMainCharacterItemId.Value : null;
            }
            string json = null;
            string errorText = null;
            // Every item PostTextFromWww yields is passed straight through, so whatever is driving
            // this iterator waits on the same steps as the transfer. The two lambdas write the
            // captured json and errorText locals, and those locals are read only after the loop
            // has finished.
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            // The fallback is chosen after the transfer finishes, so it uses whatever ErrorHandler
            // holds at completion time, not at the moment the request started.
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                // Only debug builds add the request details to the message. For example, a failed
                // call with characterId 7 and hair id 12 produces DefaultErrorMessage, a newline,
                // BaseUrl plus the path, a space, {"characterId":7,"hairMainCharacterItemId":12},
                // a newline and the error text. In release builds only DefaultErrorMessage is
                // passed. The -1 and the trailing null are passed the same way by every endpoint
                // here.
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                // The first argument is the name of the call and is passed to ParseResponse along
                // with the raw text. The factory reads characterEquipmentInfo from the parsed JSON
                // and builds the response, and ParseResponse is handed both success and error.
                this.ParseResponse("ChangeAvatarCustomize", json, (JsonData jsonData) =>
                {
                    return new ChangeAvatarCustomizeResponse()
                    {
                        CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo"))
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Forwards all fifteen equipment arguments unchanged and adds null for the error handler,
        /// cancellation check and progress reporter.
        /// </summary>
        public IEnumerator ChangeCharacterEquipment(int characterId, Nullable<int> headMainCharacterItemId, List<Nullable<int>> headSubCharacterItemIdList, Nullable<int> upperBodyMainCharacterItemId, List<Nullable<int>> upperBodySubCharacterItemIdList, Nullable<int> lowerBodyMainCharacterItemId, List<Nullable<int>> lowerBodySubCharacterItemIdList, Nullable<int> handsMainCharacterItemId, List<Nullable<int>> handsSubCharacterItemIdList, Nullable<int> feetMainCharacterItemId, List<Nullable<int>> feetSubCharacterItemIdList, Nullable<int> clubMainCharacterItemId, List<Nullable<int>> clubSubCharacterItemIdList, Nullable<int> accessoryMainCharacterItemId, List<Nullable<int>> accessorySubCharacterItemIdList, System.Action<ChangeCharacterEquipmentResponse> success)
        {
            return this.ChangeCharacterEquipment(characterId, headMainCharacterItemId, headSubCharacterItemIdList, upperBodyMainCharacterItemId, upperBodySubCharacterItemIdList, lowerBodyMainCharacterItemId, lowerBodySubCharacterItemIdList, handsMainCharacterItemId, handsSubCharacterItemIdList, feetMainCharacterItemId, feetSubCharacterItemIdList, clubMainCharacterItemId, clubSubCharacterItemIdList, accessoryMainCharacterItemId, accessorySubCharacterItemIdList, success, null, null, null);
        }

        /// <summary>
        /// Covers seven slots: head, upper body, lower body, hands, feet, club and accessory. Each
        /// slot takes one main item id and one list of sub item ids, and every one of them is
        /// optional. For example, if only headMainCharacterItemId is 10 and every other argument is
        /// null, the body is {"characterId":…,"headMainCharacterItemId":10} and the other slots are
        /// absent from it.
        /// </summary>
        public IEnumerator ChangeCharacterEquipment(int characterId, Nullable<int> headMainCharacterItemId, List<Nullable<int>> headSubCharacterItemIdList, Nullable<int> upperBodyMainCharacterItemId, List<Nullable<int>> upperBodySubCharacterItemIdList, Nullable<int> lowerBodyMainCharacterItemId, List<Nullable<int>> lowerBodySubCharacterItemIdList, Nullable<int> handsMainCharacterItemId, List<Nullable<int>> handsSubCharacterItemIdList, Nullable<int> feetMainCharacterItemId, List<Nullable<int>> feetSubCharacterItemIdList, Nullable<int> clubMainCharacterItemId, List<Nullable<int>> clubSubCharacterItemIdList, Nullable<int> accessoryMainCharacterItemId, List<Nullable<int>> accessorySubCharacterItemIdList, System.Action<ChangeCharacterEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/equipment/change";
            JsonData args = new JsonData();
            // The character id is the only field that is always sent for this call.
            args["characterId"] = (JsonData)characterId;
            if (headMainCharacterItemId.HasValue)
            {
                args["headMainCharacterItemId"] = headMainCharacterItemId.HasValue ? (JsonData)headMainCharacterItemId.Value : null;
            }
            // A null list leaves its key out of the body. An empty list is not null, so it is
            // still passed to ToJson and sent.
            if (headSubCharacterItemIdList != null)
            {
                args["headSubCharacterItemIdList"] = ToJson(headSubCharacterItemIdList);
            }
            if (upperBodyMainCharacterItemId.HasValue)
            {
                args["upperBodyMainCharacterItemId"] = upperBodyMainCharacterItemId.HasValue ? (JsonData)upperBodyMainCharacterItemId.Value : null;
            }
            if (upperBodySubCharacterItemIdList != null)
            {
                args["upperBodySubCharacterItemIdList"] = ToJson(upperBodySubCharacterItemIdList);
            }
            if (lowerBodyMainCharacterItemId.HasValue)
            {
                args["lowerBodyMainCharacterItemId"] = lowerBodyMainCharacterItemId.HasValue ? (JsonData)lowerBodyMainCharacterItemId.Value : null;
            }
            if (lowerBodySubCharacterItemIdList != null)
            {
                args["lowerBodySubCharacterItemIdList"] = ToJson(lowerBodySubCharacterItemIdList);
            }
            if (handsMainCharacterItemId.HasValue)
            {
                args["handsMainCharacterItemId"] = handsMainCharacterItemId.HasValue ? (JsonData)handsMainCharacterItemId.Value : null;
            }
            if (handsSubCharacterItemIdList != null)
            {
                args["handsSubCharacterItemIdList"] = ToJson(handsSubCharacterItemIdList);
            }
            if (feetMainCharacterItemId.HasValue)
            {
                args["feetMainCharacterItemId"] = feetMainCharacterItemId.HasValue ? (JsonData)feetMainCharacterItemId.Value : null;
            }
            if (feetSubCharacterItemIdList != null)
            {
                args["feetSubCharacterItemIdList"] = ToJson(feetSubCharacterItemIdList);
            }
            if (clubMainCharacterItemId.HasValue)
            {
                args["clubMainCharacterItemId"] = clubMainCharacterItemId.HasValue ? (JsonData)clubMainCharacterItemId.Value : null;
            }
            if (clubSubCharacterItemIdList != null)
            {
                args["clubSubCharacterItemIdList"] = ToJson(clubSubCharacterItemIdList);
            }
            if (accessoryMainCharacterItemId.HasValue)
            {
                args["accessoryMainCharacterItemId"] = accessoryMainCharacterItemId.HasValue ? (JsonData)accessoryMainCharacterItemId.Value : null;
            }
            if (accessorySubCharacterItemIdList != null)
            {
                args["accessorySubCharacterItemIdList"] = ToJson(accessorySubCharacterItemIdList);
            }
            string json = null;
            string errorText = null;
            // This follows the same post-and-forward loop as the other calls. The equipment
            // arguments affect only the body, not the path or the callbacks.
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                // Debug builds include the whole argument object here, so with many slots filled
                // the message can be long.
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                // The response mapping is the same as for ChangeAvatarCustomize: a single
                // CharacterEquipmentInfo built from the characterEquipmentInfo field.
                this.ParseResponse("ChangeCharacterEquipment", json, (JsonData jsonData) =>
                {
                    return new ChangeCharacterEquipmentResponse()
                    {
                        CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo"))
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Uses null defaults for the error handler, cancellation check and progress reporter.
        /// </summary>
        public IEnumerator ChangeCharacterName(int characterId, string name, System.Action<ChangeCharacterNameResponse> success)
        {
            return this.ChangeCharacterName(characterId, name, success, null, null, null);
        }

        /// <summary>
        /// Unlike the equipment calls, both fields here are always written, with no check for a
        /// missing value.
        /// </summary>
        public IEnumerator ChangeCharacterName(int characterId, string name, System.Action<ChangeCharacterNameResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/characters/change_name";
            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            // The name string is converted through LitJson's string cast and sent under the key
            // name.
            args["name"] = (JsonData)name;
            string json = null;
            string errorText = null;
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                // The new character state is read from characterInfo and built with
                // CharacterInfo.Create.
                this.ParseResponse("ChangeCharacterName", json, (JsonData jsonData) =>
                {
                    return new ChangeCharacterNameResponse()
                    {
                        CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo"))
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Uses null defaults for the error handler, cancellation check and progress reporter.
        /// </summary>
        public IEnumerator ChangeMembershipType(int guildId, int characterId, int promotedCharacterId, int membershipType, System.Action<ChangeMembershipTypeResponse> success)
        {
            return this.ChangeMembershipType(guildId, characterId, promotedCharacterId, membershipType, success, null, null, null);
        }

        /// <summary>
        /// Four integer fields are sent, all of them always. characterId and promotedCharacterId
        /// are separate keys, so their order in the argument list matters.
        /// </summary>
        public IEnumerator ChangeMembershipType(int guildId, int characterId, int promotedCharacterId, int membershipType, System.Action<ChangeMembershipTypeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/guild_member/change_type";
            JsonData args = new JsonData();
            args["guildId"] = (JsonData)guildId;
            args["characterId"] = (JsonData)characterId;
            args["promotedCharacterId"] = (JsonData)promotedCharacterId;
            args["membershipType"] = (JsonData)membershipType;
            string json = null;
            string errorText = null;
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                // This error path behaves the same as in every other call here.
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                // Success is read with a plain bool cast, unlike ConfirmAccount and
                // ChangeReplayBattleComment, which use nullable casts.
                this.ParseResponse("ChangeMembershipType", json, (JsonData jsonData) =>
                {
                    return new ChangeMembershipTypeResponse()
                    {
                        Success = (bool)jsonData.GetValueOrDefault("success")
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Uses null defaults for the error handler, cancellation check and progress reporter.
        /// </summary>
        public IEnumerator ChangeReplayBattleComment(int characterId, string comment, System.Action<ChangeReplayBattleCommentResponse> success)
        {
            return this.ChangeReplayBattleComment(characterId, comment, success, null, null, null);
        }

        /// <summary>
        /// Sends the character id and the comment text. The path is under characters, not
        /// equipment.
        /// </summary>
        public IEnumerator ChangeReplayBattleComment(int characterId, string comment, System.Action<ChangeReplayBattleCommentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/characters/change_replay_battle_comment";
            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            args["comment"] = (JsonData)comment;
            string json = null;
            string errorText = null;
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                this.ParseResponse("ChangeReplayBattleComment", json, (JsonData jsonData) =>
                {
                    // Builds two fields from the response: CharacterInfo from characterInfo, and
                    // IsReplaced through a nullable bool cast of isReplaced.
                    return new ChangeReplayBattleCommentResponse()
                    {
                        CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")),
                        IsReplaced = (bool?)jsonData.GetValueOrDefault("isReplaced")
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Uses null defaults for the error handler, cancellation check and progress reporter.
        /// </summary>
        public IEnumerator CharacterUnlockedHoleList(int characterId, System.Action<CharacterUnlockedHoleListResponse> success)
        {
            return this.CharacterUnlockedHoleList(characterId, success, null, null, null);
        }

        /// <summary>
        /// The only argument is characterId, which is still sent as a JSON object in a POST.
        /// </summary>
        public IEnumerator CharacterUnlockedHoleList(int characterId, System.Action<CharacterUnlockedHoleListResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/holes/character_unlocked";
            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            string json = null;
            string errorText = null;
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                // unlockedHoles goes through CharacterHoleInfo.CreateList rather than Create,
                // because the response field holds several entries.
                this.ParseResponse("CharacterUnlockedHoleList", json, (JsonData jsonData) =>
                {
                    return new CharacterUnlockedHoleListResponse()
                    {
                        UnlockedHoles = CharacterHoleInfo.CreateList(jsonData.GetValueOrDefault("unlockedHoles"))
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Uses null defaults for the error handler, cancellation check and progress reporter.
        /// </summary>
        public IEnumerator CheckClearHole(int characterId, int holeId, System.Action<CheckClearHoleResponse> success)
        {
            return this.CheckClearHole(characterId, holeId, success, null, null, null);
        }

        /// <summary>
        /// Posts characterId and holeId to a characterhole path, which is a different prefix from
        /// the holes paths used by CharacterUnlockedHoleList and ConfirmHole.
        /// </summary>
        public IEnumerator CheckClearHole(int characterId, int holeId, System.Action<CheckClearHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/characterhole/check_clear_hole";
            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            args["holeId"] = (JsonData)holeId;
            string json = null;
            string errorText = null;
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                // The result is a single string taken from status, cast through LitJson's string
                // conversion.
                this.ParseResponse("CheckClearHole", json, (JsonData jsonData) =>
                {
                    return new CheckClearHoleResponse()
                    {
                        Status = (string)jsonData.GetValueOrDefault("status")
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Uses null defaults for the error handler, cancellation check and progress reporter.
        /// </summary>
        public IEnumerator ClearTrialEventStage(int characterId, int masterTrialEventCode, int stageNumber, System.Action<ClearTrialEventStageResponse> success)
        {
            return this.ClearTrialEventStage(characterId, masterTrialEventCode, stageNumber, success, null, null, null);
        }

        /// <summary>
        /// The event is identified here by the key masterTrialEventCode, while
        /// ConfirmTrialEventStage uses trialEventCode and trialEventStageNumber. The keys must
        /// match each endpoint exactly as written.
        /// </summary>
        public IEnumerator ClearTrialEventStage(int characterId, int masterTrialEventCode, int stageNumber, System.Action<ClearTrialEventStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            // The path string is used exactly as written and appended to BaseUrl.
            string path = "/trial_event/cheat_clear";
            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            args["masterTrialEventCode"] = (JsonData)masterTrialEventCode;
            args["stageNumber"] = (JsonData)stageNumber;
            string json = null;
            string errorText = null;
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                // Success is read with a plain bool cast, in the same way as ClearTrialStage and
                // ChangeMembershipType.
                this.ParseResponse("ClearTrialEventStage", json, (JsonData jsonData) =>
                {
                    return new ClearTrialEventStageResponse()
                    {
                        Success = (bool)jsonData.GetValueOrDefault("success")
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Uses null defaults for the error handler, cancellation check and progress reporter.
        /// </summary>
        public IEnumerator ClearTrialStage(int characterId, int stageNumber, System.Action<ClearTrialStageResponse> success)
        {
            return this.ClearTrialStage(characterId, stageNumber, success, null, null, null);
        }

        /// <summary>
        /// Same shape as ClearTrialEventStage, but with no event code: only characterId and
        /// stageNumber are sent.
        /// </summary>
        public IEnumerator ClearTrialStage(int characterId, int stageNumber, System.Action<ClearTrialStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/trial/cheat_clear";
            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            args["stageNumber"] = (JsonData)stageNumber;
            string json = null;
            string errorText = null;
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                this.ParseResponse("ClearTrialStage", json, (JsonData jsonData) =>
                {
                    return new ClearTrialStageResponse()
                    {
                        Success = (bool)jsonData.GetValueOrDefault("success")
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Uses null defaults for the error handler, cancellation check and progress reporter.
        /// </summary>
        public IEnumerator CombineEquipment(int characterId, int baseCharacterItemId, List<int> mergeCharacterItemIdList, System.Action<CombineEquipmentResponse> success)
        {
            return this.CombineEquipment(characterId, baseCharacterItemId, mergeCharacterItemIdList, success, null, null, null);
        }

        /// <summary>
        /// One base item and a list of items to merge into it are sent together in one request.
        /// </summary>
        public IEnumerator CombineEquipment(int characterId, int baseCharacterItemId, List<int> mergeCharacterItemIdList, System.Action<CombineEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/equipment/combine";
            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            args["baseCharacterItemId"] = (JsonData)baseCharacterItemId;
            // Unlike the equipment sub lists, this list is not checked for null, so it is always
            // passed to ToJson and the key is always present in the body.
            args["mergeCharacterItemIdList"] = ToJson(mergeCharacterItemIdList);
            string json = null;
            string errorText = null;
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                this.ParseResponse("CombineEquipment", json, (JsonData jsonData) =>
                {
                    // Two results come back: the resulting item from characterItemInfo, and the
                    // updated equipment from characterEquipmentInfo.
                    return new CombineEquipmentResponse()
                    {
                        CharacterItemInfo = CharacterItemInfo.Create(jsonData.GetValueOrDefault("characterItemInfo")),
                        CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo"))
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Uses null defaults for the error handler, cancellation check and progress reporter.
        /// </summary>
        public IEnumerator ConfirmAccount(string code, string token, System.Action<ConfirmAccountResponse> success)
        {
            return this.ConfirmAccount(code, token, success, null, null, null);
        }

        /// <summary>
        /// This is the only call here that sends no characterId. It posts just code and token to
        /// the transhipments path.
        /// </summary>
        public IEnumerator ConfirmAccount(string code, string token, System.Action<ConfirmAccountResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/transhipments/confirm";
            JsonData args = new JsonData();
            args["code"] = (JsonData)code;
            args["token"] = (JsonData)token;
            string json = null;
            string errorText = null;
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                this.ParseResponse("ConfirmAccount", json, (JsonData jsonData) =>
                {
                    // The three fields use different casts: Success is a nullable bool,
                    // CharacterLevel a plain int and CharacterName a string.
                    return new ConfirmAccountResponse()
                    {
                        Success = (bool?)jsonData.GetValueOrDefault("success"),
                        CharacterLevel = (int)jsonData.GetValueOrDefault("characterLevel"),
                        CharacterName = (string)jsonData.GetValueOrDefault("characterName")
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Uses null defaults for the error handler, cancellation check and progress reporter.
        /// </summary>
        public IEnumerator ConfirmHole(int characterId, int masterHoleCode, System.Action<ConfirmHoleResponse> success)
        {
            return this.ConfirmHole(characterId, masterHoleCode, success, null, null, null);
        }

        /// <summary>
        /// The hole is identified by masterHoleCode, while CheckClearHole uses holeId.
        /// </summary>
        public IEnumerator ConfirmHole(int characterId, int masterHoleCode, System.Action<ConfirmHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/holes/confirm";
            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            args["masterHoleCode"] = (JsonData)masterHoleCode;
            string json = null;
            string errorText = null;
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                // The single result is built from characterHoleInfo with CharacterHoleInfo.Create,
                // the single-entry form of the helper that CharacterUnlockedHoleList uses.
                this.ParseResponse("ConfirmHole", json, (JsonData jsonData) =>
                {
                    return new ConfirmHoleResponse()
                    {
                        CharacterHoleInfo = CharacterHoleInfo.Create(jsonData.GetValueOrDefault("characterHoleInfo"))
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Uses null defaults for the error handler, cancellation check and progress reporter.
        /// </summary>
        public IEnumerator ConfirmTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, System.Action<ConfirmTrialEventStageResponse> success)
        {
            return this.ConfirmTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, null, null, null);
        }

        /// <summary>
        /// Sends characterId, trialEventCode and trialEventStageNumber, all of them always. These
        /// key names differ from the ones ClearTrialEventStage uses for the same kind of values.
        /// </summary>
        public IEnumerator ConfirmTrialEventStage(int characterId, int trialEventCode, int trialEventStageNumber, System.Action<ConfirmTrialEventStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            string path = "/trial_event/confirm";
            JsonData args = new JsonData();
            args["characterId"] = (JsonData)characterId;
            args["trialEventCode"] = (JsonData)trialEventCode;
            args["trialEventStageNumber"] = (JsonData)trialEventStageNumber;
            string json = null;
            string errorText = null;
            foreach (object _x in this.PostTextFromWww(this.BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, (string x) => json = x, (string x) => errorText = x))
            {
                yield return _x;
            }
            if (error == null)
            {
                error = this.ErrorHandler;
            }
            if (errorText != null)
            {
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + this.BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            }
            else
            {
                this.ParseResponse("ConfirmTrialEventStage", json, (JsonData jsonData) =>
                {
                    // The answer is a single plain bool taken from allowed.
                    return new ConfirmTrialEventStageResponse()
                    {
                        Allowed = (bool)jsonData.GetValueOrDefault("allowed")
                    };
                }, success, error);
            }
        }

        /// <summary>
        /// Forwards characterId and trialStageNumber with null for the error handler, cancellation
        /// check and progress reporter. As with every short overload, it returns the full
        /// overload's iterator, and no request is made until that iterator is advanced.
        /// </summary>
        public IEnumerator ConfirmTrialStage(int characterId, int trialStageNumber, System.Action<ConfirmTrialStageResponse> success)
        {
            return this.ConfirmTrialStage(characterId, trialStageNumber, success, null, null, null);
        }


    }

}
