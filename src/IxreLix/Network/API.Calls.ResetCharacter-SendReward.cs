/*
 * Wraps a set of server endpoints as coroutines. Each method builds a LitJson request body from
 * its arguments and posts it through PostTextFromWww to BaseUrl plus a fixed path, passing up
 * every step that enumerator yields so the caller can drive the whole exchange as one coroutine.
 * Two closures capture either the reply text or an error text in locals. An error text makes the
 * method report RESTART with code -1 and stop; otherwise ParseResponse gets the method's name, the
 * text, a lambda that maps the JSON into a typed response, and the success and error callbacks.
 * Each short overload passes null for the error handler, cancel check and progress callback.
 */
namespace IxreLix.Network {
  public partial class API : APIInterface {

    /// <summary>
    /// キャラクターのリセット
    /// </summary>
    public System.Collections.IEnumerator ResetCharacter(int characterId, System.Action<ResetCharacterResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // The path is joined to BaseUrl by plain string concatenation, both for the request URL and
      // for the debug text in the error message below.
      var path = "/characters/reset";

      // The body holds only characterId; with characterId 7 its JSON is {"characterId":7}, which
      // is also what a debug build appends to the error message.
      var args = new LitJson.JsonData();
      args["characterId"] = characterId;

      // Both locals start null and are written only by the two closures handed to PostTextFromWww,
      // so the check after the loop can tell a reported failure apart from a reply.
      string text = null;
      string errorText = null;
      // Each step PostTextFromWww yields is re-yielded unchanged, so control does not pass this
      // loop until that enumerator has finished. Only then are text and errorText read.
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      // The fallback is resolved after the request but before both uses, so a caller that passes
      // null still has transport failures and ParseResponse failures routed to ErrorHandler.
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        // In a debug build the message gains, on new lines, the full URL, the request JSON and the
        // raw error text; otherwise it is DefaultErrorMessage alone. The last argument is null on
        // this path.
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        // Ends the coroutine without calling ParseResponse, so success is not invoked after a
        // transport error.
        yield break;
      }

      // ParseResponse is called in the coroutine's final step with the method's own name as its
      // first argument; the lambda only maps the parsed JSON into the response type.
      ParseResponse("ResetCharacter", text, jsonData => {
        // The characterInfo key is read with GetValueOrDefault and handed to CharacterInfo.Create
        // to fill the reply's single field.
        return new ResetCharacterResponse {
          CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")),
        };
      }, success, error);
      yield break;
    }

    /// <summary>
    /// ユーザーのリセット
    /// </summary>
    public System.Collections.IEnumerator ResetUser(System.Action<ResetUserResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // Same flow as ResetCharacter, but no identifier is sent with the request.
      var path = "/users/reset";

      // No key is set, so the body and the debug text contain only whatever an empty JsonData
      // serialises to.
      var args = new LitJson.JsonData();

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // The reply's userInfo key is passed to UserInfo.Create for the UserInfo field.
      ParseResponse("ResetUser", text, jsonData => {
        return new ResetUserResponse {
          UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")),
        };
      }, success, error);
      yield break;
    }

    /// <summary>
    /// Passes null as the error handler, so the full overload falls back to ErrorHandler; the
    /// cancel check and progress callback reach PostTextFromWww as null.
    /// </summary>
    public System.Collections.IEnumerator ResetUser(System.Action<ResetUserResponse> success) {
      return ResetUser(success, null, null, null);
    }

    /// <summary>
    /// 引き継ぎコード取出し
    /// </summary>
    public System.Collections.IEnumerator RestoreAccount(string code, string token, string identifier, System.Action<RestoreAccountResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // The path string is used exactly as written here; the server route must match it character
      // for character.
      var path = "/transhipments/restre";

      // The three strings are sent under keys of the same names. They are assigned without null
      // checks, unlike the guarded optional keys in SaveRealtimeActivity.
      var args = new LitJson.JsonData();
      args["code"] = code;
      args["token"] = token;
      args["identifier"] = identifier;

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // Success is typed bool?, so code reading it has to handle null as well as true and false.
      ParseResponse("RestoreAccount", text, jsonData => {
        return new RestoreAccountResponse {
          Success = (bool?)jsonData.GetValueOrDefault("success"),
        };
      }, success, error);
      yield break;
    }

    /// <summary>
    /// Forwards the three strings and success, with null for the error handler, cancel check and
    /// progress callback.
    /// </summary>
    public System.Collections.IEnumerator RestoreAccount(string code, string token, string identifier, System.Action<RestoreAccountResponse> success) {
      return RestoreAccount(code, token, identifier, success, null, null, null);
    }

    /// <summary>
    /// ホールプレイ進行状態中のプレイの状態を「リタイア」に遷移して全てのリタイア後の新規ホールプレイを開始できるようにする
    /// </summary>
    public System.Collections.IEnumerator RetireAllUnfinishedReplayBattle(int characterId, System.Action<RetireAllUnfinishedReplayBattleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // Sends only characterId; the reply is mapped to the same CharacterInfo shape that
      // ResetCharacter uses.
      var path = "/replaybattle/retire_all_unfinished";

      var args = new LitJson.JsonData();
      args["characterId"] = characterId;

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // The characterInfo key is turned into the response's CharacterInfo by CharacterInfo.Create.
      ParseResponse("RetireAllUnfinishedReplayBattle", text, jsonData => {
        return new RetireAllUnfinishedReplayBattleResponse {
          CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")),
        };
      }, success, error);
      yield break;
    }

    public System.Collections.IEnumerator RetireAllUnfinishedReplayBattle(int characterId, System.Action<RetireAllUnfinishedReplayBattleResponse> success) {
      // Passes null for the error handler, so ErrorHandler handles any failure.
      return RetireAllUnfinishedReplayBattle(characterId, success, null, null, null);
    }

    /// <summary>
    /// ホールプレイ記録を保存して報酬を付与する
    /// </summary>
    public System.Collections.IEnumerator SaveHolePlayRecord(int replayBattleId, int masterHoleCode, int characterId, string playRecord, System.Action<SaveHolePlayRecordResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // Besides the play data, this call's reply also carries reward information.
      var path = "/replaybattle/save";

      // Three integer identifiers and the playRecord string are all set without checks. playRecord
      // is sent as one plain string value, not as a nested JSON object.
      var args = new LitJson.JsonData();
      args["replayBattleId"] = replayBattleId;
      args["masterHoleCode"] = masterHoleCode;
      args["characterId"] = characterId;
      args["playRecord"] = playRecord;

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // Three fields come back: IsSuccess as bool?, and two objects, each built by its own Create
      // method from the key of the matching name.
      ParseResponse("SaveHolePlayRecord", text, jsonData => {
        return new SaveHolePlayRecordResponse {
          IsSuccess = (bool?)jsonData.GetValueOrDefault("isSuccess"),
          RewardInfo = ReplayBattleRewardInfo.Create(jsonData.GetValueOrDefault("rewardInfo")),
          CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")),
        };
      }, success, error);
      yield break;
    }

    public System.Collections.IEnumerator SaveHolePlayRecord(int replayBattleId, int masterHoleCode, int characterId, string playRecord, System.Action<SaveHolePlayRecordResponse> success) {
      // Forwards all four request values unchanged, with null for the error handler, cancel check
      // and progress callback.
      return SaveHolePlayRecord(replayBattleId, masterHoleCode, characterId, playRecord, success, null, null, null);
    }

    /// <summary>
    /// リアルタイム通信中のアクティビティを保存する
    /// </summary>
    public System.Collections.IEnumerator SaveRealtimeActivity(string roomName, string roomDisplayName, int? creatorId, int? roomState, int? realtimeBattleId, int characterId, string param1, string param2, string param3, string activityType, System.Action<SaveRealtimeActivityResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // The room and parameter arguments here are nullable or reference types, so a caller can
      // send a partial record.
      var path = "/realtime/save_activity";

      // Nullable and string arguments are added only when non-null, so absent values are left out
      // of the body rather than sent as null. With roomName "r1", creatorId 3 and every other
      // optional null, the body holds roomName, creatorId, characterId and activityType only.
      var args = new LitJson.JsonData();
      if (roomName != null) args["roomName"] = roomName;
      if (roomDisplayName != null) args["roomDisplayName"] = roomDisplayName;
      // .Value unwraps each int? after the null check, so the key holds a plain number.
      if (creatorId != null) args["creatorId"] = creatorId.Value;
      if (roomState != null) args["roomState"] = roomState.Value;
      if (realtimeBattleId != null) args["realtimeBattleId"] = realtimeBattleId.Value;
      // characterId is not nullable, so it is always present in the body.
      args["characterId"] = characterId;
      if (param1 != null) args["param1"] = param1;
      if (param2 != null) args["param2"] = param2;
      if (param3 != null) args["param3"] = param3;
      // activityType is set without a null check, unlike param1 to param3 above, so its key is
      // always present.
      args["activityType"] = activityType;

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // Only inSession is read back, as bool?.
      ParseResponse("SaveRealtimeActivity", text, jsonData => {
        return new SaveRealtimeActivityResponse {
          InSession = (bool?)jsonData.GetValueOrDefault("inSession"),
        };
      }, success, error);
      yield break;
    }

    public System.Collections.IEnumerator SaveRealtimeActivity(string roomName, string roomDisplayName, int? creatorId, int? roomState, int? realtimeBattleId, int characterId, string param1, string param2, string param3, string activityType, System.Action<SaveRealtimeActivityResponse> success) {
      // Forwards all ten request values in the same order, with null for the error handler, cancel
      // check and progress callback.
      return SaveRealtimeActivity(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, param1, param2, param3, activityType, success, null, null, null);
    }

    /// <summary>
    /// リアルタイム対戦のプレイ記録保存
    /// </summary>
    public System.Collections.IEnumerator SaveRealtimeBattlePlayRecord(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterHoleSetCode, int masterHoleCode, string playRecord, int strokeCount, int score, int playPoints, int ringCount, System.Action<SaveRealtimeBattlePlayRecordResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // Compared with SaveRealtimeActivity, every room field here is required; only
      // realtimeBattleId may be omitted.
      var path = "/realtime/save";

      // roomName and roomDisplayName are set even when null, because only realtimeBattleId is
      // guarded below.
      var args = new LitJson.JsonData();
      args["roomName"] = roomName;
      args["roomDisplayName"] = roomDisplayName;
      args["creatorId"] = creatorId;
      args["roomState"] = roomState;
      // A null realtimeBattleId leaves the key out of the body, while a value of 12 sends 12.
      if (realtimeBattleId != null) args["realtimeBattleId"] = realtimeBattleId.Value;
      args["characterId"] = characterId;
      args["masterHoleSetCode"] = masterHoleSetCode;
      args["masterHoleCode"] = masterHoleCode;
      args["playRecord"] = playRecord;
      // The stroke, score, point and ring counts are sent as given; this method applies no range
      // checks.
      args["strokeCount"] = strokeCount;
      args["score"] = score;
      args["playPoints"] = playPoints;
      args["ringCount"] = ringCount;

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // As with the other realtime calls, the reply is reduced to a single inSession flag of type
      // bool?.
      ParseResponse("SaveRealtimeBattlePlayRecord", text, jsonData => {
        return new SaveRealtimeBattlePlayRecordResponse {
          InSession = (bool?)jsonData.GetValueOrDefault("inSession"),
        };
      }, success, error);
      yield break;
    }

    public System.Collections.IEnumerator SaveRealtimeBattlePlayRecord(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int masterHoleSetCode, int masterHoleCode, string playRecord, int strokeCount, int score, int playPoints, int ringCount, System.Action<SaveRealtimeBattlePlayRecordResponse> success) {
      // Forwards all thirteen request values, with null for the error handler, cancel check and
      // progress callback.
      return SaveRealtimeBattlePlayRecord(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, masterHoleSetCode, masterHoleCode, playRecord, strokeCount, score, playPoints, ringCount, success, null, null, null);
    }

    /// <summary>
    /// リアルタイム通信中の会話ログを保存する
    /// </summary>
    public System.Collections.IEnumerator SaveRealtimeChatLog(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int spokeAt, string chatType, string message, string otherMemberIds, System.Action<SaveRealtimeChatLogResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // The room fields and the realtimeBattleId rule match SaveRealtimeBattlePlayRecord.
      var path = "/realtime/save_chat_log";

      var args = new LitJson.JsonData();
      args["roomName"] = roomName;
      args["roomDisplayName"] = roomDisplayName;
      args["creatorId"] = creatorId;
      args["roomState"] = roomState;
      if (realtimeBattleId != null) args["realtimeBattleId"] = realtimeBattleId.Value;
      args["characterId"] = characterId;
      // spokeAt is sent as a plain int in whatever unit the caller chose; this method does not
      // convert it.
      args["spokeAt"] = spokeAt;
      args["chatType"] = chatType;
      args["message"] = message;
      // otherMemberIds is a single string value, not a JSON array, so any list formatting must be
      // done by the caller.
      args["otherMemberIds"] = otherMemberIds;

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // Only inSession is read back, as bool?.
      ParseResponse("SaveRealtimeChatLog", text, jsonData => {
        return new SaveRealtimeChatLogResponse {
          InSession = (bool?)jsonData.GetValueOrDefault("inSession"),
        };
      }, success, error);
      yield break;
    }

    public System.Collections.IEnumerator SaveRealtimeChatLog(string roomName, string roomDisplayName, int creatorId, int roomState, int? realtimeBattleId, int characterId, int spokeAt, string chatType, string message, string otherMemberIds, System.Action<SaveRealtimeChatLogResponse> success) {
      return SaveRealtimeChatLog(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, spokeAt, chatType, message, otherMemberIds, success, null, null, null);
    }

    /// <summary>
    /// スタンプ位置情報保存
    /// </summary>
    public System.Collections.IEnumerator SaveStampPosition(int characterId, System.Collections.Generic.List<int?> stampCodes, System.Action<SaveStampPositionResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // The stamp codes reach the server as a serialised list.
      var path = "/stamp/save";

      var args = new LitJson.JsonData();
      args["characterId"] = characterId;
      // stampCodes is converted through ToJson and left out of the body when null. Its element
      // type is int?, so individual entries can be null.
      if (stampCodes != null) args["stampCodes"] = ToJson(stampCodes);

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // Success is typed bool?, so it can be null as well as true or false.
      ParseResponse("SaveStampPosition", text, jsonData => {
        return new SaveStampPositionResponse {
          Success = (bool?)jsonData.GetValueOrDefault("success"),
        };
      }, success, error);
      yield break;
    }

    public System.Collections.IEnumerator SaveStampPosition(int characterId, System.Collections.Generic.List<int?> stampCodes, System.Action<SaveStampPositionResponse> success) {
      return SaveStampPosition(characterId, stampCodes, success, null, null, null);
    }

    /// <summary>
    /// 引き継ぎコード作成
    /// </summary>
    public System.Collections.IEnumerator SaveTranshipmentPassword(string token, System.Action<SaveTranshipmentPasswordResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // Only the token is sent; unlike RestoreAccount, no code or identifier goes with it.
      var path = "/transhipments/save";

      var args = new LitJson.JsonData();
      args["token"] = token;

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // The reply's success key is read as bool?, in the same way as in RestoreAccount.
      ParseResponse("SaveTranshipmentPassword", text, jsonData => {
        return new SaveTranshipmentPasswordResponse {
          Success = (bool?)jsonData.GetValueOrDefault("success"),
        };
      }, success, error);
      yield break;
    }

    public System.Collections.IEnumerator SaveTranshipmentPassword(string token, System.Action<SaveTranshipmentPasswordResponse> success) {
      return SaveTranshipmentPassword(token, success, null, null, null);
    }

    /// <summary>
    /// チュートリアルの進行
    /// </summary>
    public System.Collections.IEnumerator SaveTutorialProgress(int tutorialStep, System.Action<SaveTutorialProgressResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // The step number is sent exactly as passed, with no bounds check here.
      var path = "/tutorial/save";

      var args = new LitJson.JsonData();
      args["tutorialStep"] = tutorialStep;

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // TutorialStep uses a plain int cast, so unlike the bool? fields in this class the response
      // field cannot hold null.
      ParseResponse("SaveTutorialProgress", text, jsonData => {
        return new SaveTutorialProgressResponse {
          TutorialStep = (int)jsonData.GetValueOrDefault("tutorialStep"),
        };
      }, success, error);
      yield break;
    }

    public System.Collections.IEnumerator SaveTutorialProgress(int tutorialStep, System.Action<SaveTutorialProgressResponse> success) {
      return SaveTutorialProgress(tutorialStep, success, null, null, null);
    }

    /// <summary>
    /// 名前でギルド検索
    /// </summary>
    public System.Collections.IEnumerator SearchGuild(int characterId, string name, System.Action<SearchGuildResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // The search runs on the server for the given character and name.
      var path = "/guild/search";

      var args = new LitJson.JsonData();
      args["characterId"] = characterId;
      // name is assigned without a null check, so its key is always present in the body.
      args["name"] = name;

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // The guilds key is handed to GuildInfo.CreateList to fill the Guilds field.
      ParseResponse("SearchGuild", text, jsonData => {
        return new SearchGuildResponse {
          Guilds = GuildInfo.CreateList(jsonData.GetValueOrDefault("guilds")),
        };
      }, success, error);
      yield break;
    }

    public System.Collections.IEnumerator SearchGuild(int characterId, string name, System.Action<SearchGuildResponse> success) {
      return SearchGuild(characterId, name, success, null, null, null);
    }

    /// <summary>
    /// キャラクター選択
    /// </summary>
    public System.Collections.IEnumerator SelectCharacter(int characterId, System.Action<SelectCharacterResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // The selection is sent as characterId only.
      var path = "/characters/select";

      var args = new LitJson.JsonData();
      args["characterId"] = characterId;

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // The reply's characterId is read with a plain int cast into a non-nullable field.
      ParseResponse("SelectCharacter", text, jsonData => {
        return new SelectCharacterResponse {
          CharacterId = (int)jsonData.GetValueOrDefault("characterId"),
        };
      }, success, error);
      yield break;
    }

    public System.Collections.IEnumerator SelectCharacter(int characterId, System.Action<SelectCharacterResponse> success) {
      return SelectCharacter(characterId, success, null, null, null);
    }

    /// <summary>
    /// キャラクターの装備を売却
    /// </summary>
    public System.Collections.IEnumerator SellCharacterEquipment(int characterId, System.Collections.Generic.List<int> characterItemList, System.Action<SellCharacterEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // Several equipment entries are sold in one request, listed in characterItemList.
      var path = "/equipment/sell";

      var args = new LitJson.JsonData();
      args["characterId"] = characterId;
      // characterItemList is converted through ToJson and always set, whereas SaveStampPosition
      // leaves its list out when it is null.
      args["characterItemList"] = ToJson(characterItemList);

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // Price comes back as an int, and characterEquipmentInfo is turned into a
      // CharacterEquipmentInfo by its Create method.
      ParseResponse("SellCharacterEquipment", text, jsonData => {
        return new SellCharacterEquipmentResponse {
          Price = (int)jsonData.GetValueOrDefault("price"),
          CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo")),
        };
      }, success, error);
      yield break;
    }

    public System.Collections.IEnumerator SellCharacterEquipment(int characterId, System.Collections.Generic.List<int> characterItemList, System.Action<SellCharacterEquipmentResponse> success) {
      return SellCharacterEquipment(characterId, characterItemList, success, null, null, null);
    }

    /// <summary>
    /// キャラクターのアイテムを売却
    /// </summary>
    public System.Collections.IEnumerator SellCharacterItem(int characterId, int characterItemId, int amount, System.Action<SellCharacterItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress) {
      // Sells a quantity of one inventory entry in a single request.
      var path = "/inventory/sell";

      // characterId, characterItemId and amount are all sent as given; an amount of 3 is sent as
      // 3, with no check here against what the character holds.
      var args = new LitJson.JsonData();
      args["characterId"] = characterId;
      args["characterItemId"] = characterItemId;
      args["amount"] = amount;

      string text = null;
      string errorText = null;
      foreach (var _ in PostTextFromWww(BaseUrl + path, true, args,
        throwIfCancelRequested, reportProgress,
        _x => { text = _x; },
        _x => { errorText = _x; })) { yield return _; }
      if (error == null) error = ErrorHandler;
      if (errorText != null) {
        error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
        yield break;
      }

      // Only the price is read back, through a plain int cast.
      ParseResponse("SellCharacterItem", text, jsonData => {
        return new SellCharacterItemResponse {
          Price = (int)jsonData.GetValueOrDefault("price"),
        };
      }, success, error);
      yield break;
    }

    public System.Collections.IEnumerator SellCharacterItem(int characterId, int characterItemId, int amount, System.Action<SellCharacterItemResponse> success) {
      return SellCharacterItem(characterId, characterItemId, amount, success, null, null, null);
    }

    /// <summary>
    /// 報酬獲得テスト
    /// </summary>
    public System.Collections.IEnumerator SendReward(int userId, int characterId, int total, System.Action<SendRewardResponse> success) {
      // Forwards userId, characterId and total, with null for the error handler, cancel check and
      // progress callback, to the SendReward overload that takes all seven arguments.
      return SendReward(userId, characterId, total, success, null, null, null);
    }
  }
}
