/*
 * Builds and sends one JSON POST per server endpoint as a Unity coroutine, then hands the decoded
 * reply to a typed success callback. Each endpoint has a short overload and a full overload. The
 * short one forwards null for the error handler, the cancellation check and the progress reporter.
 * The full one fills a LitJson object with arguments, re-yields every step of PostTextFromWww,
 * then branches on whether that call reported error text. On error text the resolved error handler
 * receives RESTART, -1 and a message; otherwise ParseResponse gets the endpoint name, the raw
 * reply and a lambda that maps JSON fields onto the response type.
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
        /// /trial/confirm
        /// トライアル領域確認API
        /// 以下の条件に該当する場合、トライアル領域を消化する
        /// 
        /// level が5以上であること
        /// トライアル領域開放1回目は API呼出日(jst) が2015年9月1日以降という条件あり
        /// 既に当日領域開放を試みていないこと
        /// 該当しない場合、resultに false を返す
        /// key name description
        /// characterId 必須, Integer キャラクターID
        /// trialStageNumber 必須, Integer 消化するトライアル領域番号
        /// </summary>
        public IEnumerator ConfirmTrialStage(
                int characterId, 
                int trialStageNumber, 
                Action<ConfirmTrialStageResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // The path is joined to BaseUrl twice, once for the request and once for the debug
            // error text, so both always name the same URL.
            string path = "/trial/confirm";
            // A fresh LitJson object per call holds the arguments; each key assigned below becomes
            // a field of the posted body, and the same object is serialized again with ToJson if
            // the request fails in a debug build.
            LitJson.JsonData args = new LitJson.JsonData();
            // Both values are sent unconditionally as integers; no range check is made on this
            // side, so any int, including zero or negative, reaches the server as given.
            args["characterId"] = characterId;
            args["trialStageNumber"] = trialStageNumber;

            // These locals are written only through the callbacks handed to PostTextFromWww and
            // start out null, so the check after the request can tell whether the error callback
            // fired.
            string text = null;
            // A non-null errorText is the only thing that selects the failure branch below; text
            // is handed to ParseResponse without a null check of its own.
            string errorText = null;
            
            // The lambdas capture text and errorText, so the compiler-built iterator keeps them
            // alive across yields; the literal true and the two caller delegates are passed
            // through unchanged for PostTextFromWww to interpret.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            // Yielding every inner step outward lets whoever runs this coroutine also drive the
            // request; nothing after this loop runs until the inner enumerator has finished.
            foreach (var _ in w) yield return _;
            
            // Callers that pass null fall back to the class-wide ErrorHandler, and every short
            // overload in this class passes null. As a result, both the transport branch and
            // ParseResponse receive a handler.
            if (error == null)
                error = ErrorHandler;
            
            // Worked example: in a debug build with characterId 12 and trialStageNumber 3, the
            // message is DefaultErrorMessage, a newline, BaseUrl plus "/trial/confirm", a space,
            // the JSON of both arguments, a newline and errorText. Outside debug builds only
            // DefaultErrorMessage is shown. The reply is never parsed on this branch, and the
            // allowed flag is read only in the other branch.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("ConfirmTrialStage", text, jsonData => new ConfirmTrialStageResponse() {
                    Allowed = (bool)jsonData.GetValueOrDefault("allowed")
                }, success, error);
        }

        /// <summary>
        /// /users/confirm_app_reward
        /// アプリへの評価の見返りとしてガチャ無料チケットを付与するAPI
        /// key name description
        /// </summary>
        public IEnumerator ConfirmUserAppReward(
                Action<ConfirmUserAppRewardResponse> success)
            
        {
            // The three nulls choose the default error handler and supply no cancellation check or
            // progress reporter. The full overload is an iterator, so this call only creates the
            // enumerator; no request is sent until the caller advances it, for example with
            // StartCoroutine.
            return ConfirmUserAppReward(success, null, null, null);
        }

        /// <summary>
        /// /users/confirm_app_reward
        /// アプリへの評価の見返りとしてガチャ無料チケットを付与するAPI
        /// key name description
        /// </summary>
        public IEnumerator ConfirmUserAppReward(
                Action<ConfirmUserAppRewardResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // Same request pattern as every endpoint here; only this path and the response mapping
            // distinguish it.
            string path = "/users/confirm_app_reward";
            // No keys are added, so the posted object carries no caller-supplied arguments and the
            // endpoint is identified only by its path.
            LitJson.JsonData args = new LitJson.JsonData();

            string text = null;
            string errorText = null;
            
            // The empty argument object is still passed, so PostTextFromWww is called exactly as
            // for endpoints that have parameters.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            // Progress and cancellation behave as in the other endpoints because the same inner
            // enumerator is re-yielded step by step.
            foreach (var _ in w) yield return _;
            
            // Resolving the handler after the request means a null error argument is replaced only
            // once the inner enumerator has completed.
            if (error == null)
                error = ErrorHandler;
            
            // The debug message here still appends args.ToJson() of the argument object with no
            // keys. On success, appRewardCode is read through a nullable int cast, unlike the
            // plain int casts used for the fields read by the other endpoints.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("ConfirmUserAppReward", text, jsonData => new ConfirmUserAppRewardResponse() {
                    AppRewardCode = (int?)jsonData.GetValueOrDefault("appRewardCode")
                }, success, error);
        }

        /// <summary>
        /// /billing/consume_android
        /// Android のアプリ内課金時に行う通信
        /// key name description
        /// characterId 必須, Integer キャラクターID
        /// purchaseData 必須, String Android のアプリ内課金時に受け取った情報
        /// signature 必須, String    Android のアプリ内課金時に受け取った署名
        /// </summary>
        public IEnumerator ConsumeAndroidReceipt(
                int characterId, 
                string purchaseData, 
                string signature, 
                Action<ConsumeAndroidReceiptResponse> success)
            
        {
            // purchaseData and signature are forwarded exactly as received; this overload adds
            // only the three nulls for error handling, cancellation and progress.
            return ConsumeAndroidReceipt(characterId, purchaseData, signature, success, null, null, null);
        }

        /// <summary>
        /// /billing/consume_android
        /// Android のアプリ内課金時に行う通信
        /// key name description
        /// characterId 必須, Integer キャラクターID
        /// purchaseData 必須, String Android のアプリ内課金時に受け取った情報
        /// signature 必須, String    Android のアプリ内課金時に受け取った署名
        /// </summary>
        public IEnumerator ConsumeAndroidReceipt(
                int characterId, 
                string purchaseData, 
                string signature, 
                Action<ConsumeAndroidReceiptResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // Shares the call shape of the iOS receipt endpoint below, but sends a signature
            // alongside the purchase data and reads back a different identifier.
            string path = "/billing/consume_android";
            // The receipt fields are placed in the body as plain JSON strings next to the
            // character id.
            LitJson.JsonData args = new LitJson.JsonData();
            args["characterId"] = characterId;
            // No null or empty check is made on purchaseData or signature before they are
            // assigned.
            args["purchaseData"] = purchaseData;
            args["signature"] = signature;

            // Filled by the success callback with the raw reply body, which ParseResponse decodes
            // into the response fields.
            string text = null;
            string errorText = null;
            
            // The receipt contents travel in the posted body built above; the URL carries only
            // BaseUrl and the path.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            // The receipt request completes in full before the branch below decides between
            // failure and parsing.
            foreach (var _ in w) yield return _;
            
            // The caller's handler, or ErrorHandler in its place, receives both transport failures
            // and whatever ParseResponse reports.
            if (error == null)
                error = ErrorHandler;
            
            // On success the reply is mapped to three fields. Status is cast to int, productId is
            // cast to string, and the userInfo node is passed to UserInfo.Create to build the
            // nested object.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("ConsumeAndroidReceipt", text, jsonData => new ConsumeAndroidReceiptResponse() {
                    Status = (int)jsonData.GetValueOrDefault("status"),
                    ProductId = (string)jsonData.GetValueOrDefault("productId"),
                    UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo"))
                }, success, error);
        }

        /// <summary>
        /// /billing/consume_ios
        /// iOS のアプリ内課金時に行う通信
        /// key name description
        /// characterId 必須, Integer キャラクターID
        /// receipt 必須, String    iOS のアプリ内課金時に受け取った情報
        /// </summary>
        public IEnumerator ConsumeIosReceipt(
                int characterId, 
                string receipt, 
                Action<ConsumeIosReceiptResponse> success)
            
        {
            // Forwards the receipt string unchanged with the usual three nulls; the enumerator it
            // returns does nothing until iterated.
            return ConsumeIosReceipt(characterId, receipt, success, null, null, null);
        }

        /// <summary>
        /// /billing/consume_ios
        /// iOS のアプリ内課金時に行う通信
        /// key name description
        /// characterId 必須, Integer キャラクターID
        /// receipt 必須, String    iOS のアプリ内課金時に受け取った情報
        /// </summary>
        public IEnumerator ConsumeIosReceipt(
                int characterId, 
                string receipt, 
                Action<ConsumeIosReceiptResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // iOS counterpart of the Android receipt endpoint; it sends a single receipt string
            // and no signature.
            string path = "/billing/consume_ios";
            // The object gets exactly two keys, both assigned unconditionally below.
            LitJson.JsonData args = new LitJson.JsonData();
            args["characterId"] = characterId;
            // The receipt is stored as given; no null check is made before assignment.
            args["receipt"] = receipt;

            string text = null;
            string errorText = null;
            
            // Same capture pattern as the other endpoints: the reply body lands in text and any
            // failure description lands in errorText.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            // Nothing after this loop runs until the request enumerator has been exhausted.
            foreach (var _ in w) yield return _;
            
            if (error == null)
                error = ErrorHandler;
            
            // The success mapping mirrors the Android one, except that it reads transactionId
            // instead of productId; status and userInfo are read the same way.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("ConsumeIosReceipt", text, jsonData => new ConsumeIosReceiptResponse() {
                    Status = (int)jsonData.GetValueOrDefault("status"),
                    TransactionId = (string)jsonData.GetValueOrDefault("transactionId"),
                    UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo"))
                }, success, error);
        }

        /// <summary>
        /// /realtime/start
        /// ロビールームを新規作成し、勝負を開始する処理を行うAPI
        /// key name description
        /// roomName 必須, String ロビールーム名
        /// roomDisplayName 必須, String ロビールーム表示名
        /// creatorId   必須, Integer ロビールームを作成したキャラクターのid
        /// roomState   必須, Integer ロビールームの状態 (募集中:1, 遊技中:2, 終了:3)
        /// realtimeBattleId    optional, Integer   対戦のid(roomStateが2, 3の場合のみ)
        /// characterId 必須, Integer 挑戦者の character.character_id
        /// masterRealtimeHoleSetCode   必須, Integer マスターリアルタイムバトルホールセットコード
        /// difficulty  必須, Integer 難易度
        /// holeCount   必須, Integer 挑戦するホール数
        /// firstId optional, Integer   対戦者順位1のid
        /// secondId    optional, Integer   対戦者順位2のid
        /// thirdId optional, Integer   対戦者順位3のid
        /// fourthId    optional, Integer   対戦者順位4のid
        /// </summary>
        public IEnumerator CreateAndStartRealtimeBattle(
                string roomName, 
                string roomDisplayName, 
                int creatorId, 
                int roomState, 
                int? realtimeBattleId, 
                int characterId, 
                int masterRealtimeHoleSetCode, 
                int difficulty, 
                int holeCount, 
                int? firstId, 
                int? secondId, 
                int? thirdId, 
                int? fourthId, 
                Action<CreateAndStartRealtimeBattleResponse> success)
            
        {
            // Thirteen request values are forwarded in declaration order followed by the success
            // callback and three nulls, so parameter order must match the full overload exactly.
            return CreateAndStartRealtimeBattle(roomName, roomDisplayName, creatorId, roomState, realtimeBattleId, characterId, masterRealtimeHoleSetCode, difficulty, holeCount, firstId, secondId, thirdId, fourthId, success, null, null, null);
        }

        /// <summary>
        /// /realtime/start
        /// ロビールームを新規作成し、勝負を開始する処理を行うAPI
        /// key name description
        /// roomName 必須, String ロビールーム名
        /// roomDisplayName 必須, String ロビールーム表示名
        /// creatorId   必須, Integer ロビールームを作成したキャラクターのid
        /// roomState   必須, Integer ロビールームの状態 (募集中:1, 遊技中:2, 終了:3)
        /// realtimeBattleId    optional, Integer   対戦のid(roomStateが2, 3の場合のみ)
        /// characterId 必須, Integer 挑戦者の character.character_id
        /// masterRealtimeHoleSetCode   必須, Integer マスターリアルタイムバトルホールセットコード
        /// difficulty  必須, Integer 難易度
        /// holeCount   必須, Integer 挑戦するホール数
        /// firstId optional, Integer   対戦者順位1のid
        /// secondId    optional, Integer   対戦者順位2のid
        /// thirdId optional, Integer   対戦者順位3のid
        /// fourthId    optional, Integer   対戦者順位4のid
        /// </summary>
        public IEnumerator CreateAndStartRealtimeBattle(
                string roomName, 
                string roomDisplayName, 
                int creatorId, 
                int roomState, 
                int? realtimeBattleId, 
                int characterId, 
                int masterRealtimeHoleSetCode, 
                int difficulty, 
                int holeCount, 
                int? firstId, 
                int? secondId, 
                int? thirdId, 
                int? fourthId, 
                Action<CreateAndStartRealtimeBattleResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // Unlike most endpoints here, several arguments are optional and are added to the body
            // only when a value is supplied.
            string path = "/realtime/start";
            // Keys are added in the order of the checks below; null optionals leave no key at all.
            LitJson.JsonData args = new LitJson.JsonData();
            args["roomName"] = roomName;
            args["roomDisplayName"] = roomDisplayName;
            args["creatorId"] = creatorId;
            // roomState is sent as a plain integer; its allowed values are not checked here.
            args["roomState"] = roomState;
            // A null realtimeBattleId omits the key entirely instead of sending a JSON null, so
            // the server sees it as absent.
            if (realtimeBattleId != null)
                args["realtimeBattleId"] = realtimeBattleId.Value;
            // characterId and the remaining required integers are always written, whatever values
            // the optionals carry.
            args["characterId"] = characterId;
            args["masterRealtimeHoleSetCode"] = masterRealtimeHoleSetCode;
            args["difficulty"] = difficulty;
            // holeCount is not compared with the rank ids below; each rank id is added
            // independently of the others.
            args["holeCount"] = holeCount;
            // The four rank ids are each omitted when null. For example, firstId 7 with secondId,
            // thirdId and fourthId null produces a body with firstId as the only rank key.
            if (firstId != null)
                args["firstId"] = firstId.Value;
            if (secondId != null)
                args["secondId"] = secondId.Value;
            if (thirdId != null)
                args["thirdId"] = thirdId.Value;
            // The last optional; after this check the argument object is complete and is not
            // changed again, even on the error path.
            if (fourthId != null)
                args["fourthId"] = fourthId.Value;

            // These capture slots are local to this call, so two battles started at once do not
            // share reply text.
            string text = null;
            string errorText = null;
            
            // The body built above, with its omitted optional keys, is what PostTextFromWww posts.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            // The battle request runs to completion through these re-yielded steps before the
            // result is examined.
            foreach (var _ in w) yield return _;
            
            // Same fallback as elsewhere: a null handler becomes ErrorHandler before either branch
            // can use it.
            if (error == null)
                error = ErrorHandler;
            
            // On success, inSession is cast to bool? while realtimeBattleId is cast to plain int;
            // only the first response field is declared nullable.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("CreateAndStartRealtimeBattle", text, jsonData => new CreateAndStartRealtimeBattleResponse() {
                    InSession = (bool?)jsonData.GetValueOrDefault("inSession"),
                    RealtimeBattleId = (int)jsonData.GetValueOrDefault("realtimeBattleId")
                }, success, error);
        }

        /// <summary>
        /// /characters/create
        /// キャラクター新規作成
        /// key name description
        /// name    必須, String キャラクターの名前
        /// masterCharacterCode 必須, Integer マスターキャラクターコード
        /// </summary>
        public IEnumerator CreateCharacter(
                string name, 
                int masterCharacterCode, 
                Action<CreateCharacterResponse> success)
            
        {
            // Passes the name and master character code through with the standard three nulls.
            return CreateCharacter(name, masterCharacterCode, success, null, null, null);
        }

        /// <summary>
        /// /characters/create
        /// キャラクター新規作成
        /// key name description
        /// name    必須, String キャラクターの名前
        /// masterCharacterCode 必須, Integer マスターキャラクターコード
        /// </summary>
        public IEnumerator CreateCharacter(
                string name, 
                int masterCharacterCode, 
                Action<CreateCharacterResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // Character creation posts just two fields and reads back a single id.
            string path = "/characters/create";
            LitJson.JsonData args = new LitJson.JsonData();
            // The name string is stored as given; no length or emptiness check is made here.
            args["name"] = name;
            // masterCharacterCode is written as an integer without validation on this side.
            args["masterCharacterCode"] = masterCharacterCode;

            string text = null;
            string errorText = null;
            
            // The reply body captured here is what ParseResponse reads characterId from.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            foreach (var _ in w) yield return _;
            
            if (error == null)
                error = ErrorHandler;
            
            // On success only characterId is extracted, through a plain int cast, and wrapped in
            // CreateCharacterResponse.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("CreateCharacter", text, jsonData => new CreateCharacterResponse() {
                    CharacterId = (int)jsonData.GetValueOrDefault("characterId")
                }, success, error);
        }

        /// <summary>
        /// /replaybattle/create_encount
        /// エンカウント用リプレイバトルを作成するAPI
        /// key name description
        /// characterId 必須, Integer キャラクターID
        /// exclusiveCharacterIds 必須, List<Integer>   除外するキャラクターID
        /// masterHoleSetCode   必須, Integer マスターホールセットコード
        /// </summary>
        public IEnumerator CreateEncountReplayBattle(
                int characterId, 
                List<int?> exclusiveCharacterIds, 
                int? masterHoleSetCode, 
                Action<CreateEncountReplayBattleResponse> success)
            
        {
            // Unlike most short overloads here, this one takes nullable and list arguments, and
            // they are forwarded unchanged.
            return CreateEncountReplayBattle(characterId, exclusiveCharacterIds, masterHoleSetCode, success, null, null, null);
        }

        /// <summary>
        /// /replaybattle/create_encount
        /// エンカウント用リプレイバトルを作成するAPI
        /// key name description
        /// characterId 必須, Integer キャラクターID
        /// exclusiveCharacterIds 必須, List<Integer>   除外するキャラクターID
        /// masterHoleSetCode   必須, Integer マスターホールセットコード
        /// </summary>
        public IEnumerator CreateEncountReplayBattle(
                int characterId, 
                List<int?> exclusiveCharacterIds, 
                int? masterHoleSetCode, 
                Action<CreateEncountReplayBattleResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // The list and the hole set code are both optional in this method's body construction,
            // even though only characterId is sent unconditionally.
            string path = "/replaybattle/create_encount";
            LitJson.JsonData args = new LitJson.JsonData();
            // characterId is the only key this method always writes.
            args["characterId"] = characterId;
            // A null list omits the key; a non-null list, even an empty one, goes through the
            // class's ToJson helper, and its result is stored under exclusiveCharacterIds.
            if (exclusiveCharacterIds != null)
                args["exclusiveCharacterIds"] = ToJson(exclusiveCharacterIds);
            // A null masterHoleSetCode leaves the key out; any other value is unwrapped and sent
            // as an integer.
            if (masterHoleSetCode != null)
                args["masterHoleSetCode"] = masterHoleSetCode.Value;

            string text = null;
            string errorText = null;
            
            // Whichever subset of the three keys was written is posted as-is.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            foreach (var _ in w) yield return _;
            
            // From here on the method behaves exactly like the other endpoints.
            if (error == null)
                error = ErrorHandler;
            
            // On success, ReplayBattleInfo.Create is called twice on separate reply nodes,
            // replayBattleInfo for the player and opponentBattleInfo for the opponent, yielding
            // two independent objects.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("CreateEncountReplayBattle", text, jsonData => new CreateEncountReplayBattleResponse() {
                    ReplayBattleInfo = ReplayBattleInfo.Create(jsonData.GetValueOrDefault("replayBattleInfo")),
                    OpponentBattleInfo = ReplayBattleInfo.Create(jsonData.GetValueOrDefault("opponentBattleInfo"))
                }, success, error);
        }

        /// <summary>
        /// /guild/create
        /// ギルドを新規作成するAPI
        /// key name description
        /// characterId 必須, Integer   キャラクターID
        /// name    必須, String ギルド名
        /// comment 必須, String ギルド紹介
        /// recommended optional, Boolean   ギルドのおすすめ条件 undefinedの場合は変更しない
        /// autoApproval    optional, Boolean   自動加入設定 undefinedの場合は変更しない
        /// </summary>
        public IEnumerator CreateGuild(
                int characterId, 
                string name, 
                string comment, 
                bool? recommended, 
                bool? autoApproval, 
                Action<CreateGuildResponse> success)
            
        {
            // Both optional flags are forwarded as bool?, so null, true and false all stay
            // distinct when they reach the full overload.
            return CreateGuild(characterId, name, comment, recommended, autoApproval, success, null, null, null);
        }

        /// <summary>
        /// /guild/create
        /// ギルドを新規作成するAPI
        /// key name description
        /// characterId 必須, Integer   キャラクターID
        /// name    必須, String ギルド名
        /// comment 必須, String ギルド紹介
        /// recommended optional, Boolean   ギルドのおすすめ条件 undefinedの場合は変更しない
        /// autoApproval    optional, Boolean   自動加入設定 undefinedの場合は変更しない
        /// </summary>
        public IEnumerator CreateGuild(
                int characterId, 
                string name, 
                string comment, 
                bool? recommended, 
                bool? autoApproval, 
                Action<CreateGuildResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // Guild creation sends three required fields plus up to two optional flags.
            string path = "/guild/create";
            LitJson.JsonData args = new LitJson.JsonData();
            args["characterId"] = characterId;
            args["name"] = name;
            // name and comment are stored as given, with no null or length check before
            // assignment.
            args["comment"] = comment;
            // Only null skips the key; an explicit false is sent as false. So recommended null
            // means no key, while recommended false means the key is present with false.
            if (recommended != null)
                args["recommended"] = recommended.Value;
            // autoApproval follows the same rule: a key is added only when a value is supplied.
            if (autoApproval != null)
                args["autoApproval"] = autoApproval.Value;

            string text = null;
            string errorText = null;
            
            // The posted body therefore holds between three and five keys, depending on the two
            // optional flags.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            foreach (var _ in w) yield return _;
            
            if (error == null)
                error = ErrorHandler;
            
            // On success the guildInfo node is passed to GuildInfo.Create; no other reply field is
            // read.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("CreateGuild", text, jsonData => new CreateGuildResponse() {
                    GuildInfo = GuildInfo.Create(jsonData.GetValueOrDefault("guildInfo"))
                }, success, error);
        }

        /// <summary>
        /// /guildmessages/create
        /// ギルドにメッセージを投稿するAPI
        /// key name description
        /// guildId 必須, Integer ギルドID
        /// characterId 必須, Integer キャラクターID
        /// message 必須, String メッセージ
        /// stamp   必須, Boolean   スタンプ（ギルド祭りで１->小祭り開始）
        /// </summary>
        public IEnumerator CreateGuildMessage(
                int guildId, 
                int characterId, 
                string message, 
                bool stamp, 
                Action<CreateGuildMessageResponse> success)
            
        {
            // stamp is a plain bool here, so every call forwards either true or false with no way
            // to leave it out.
            return CreateGuildMessage(guildId, characterId, message, stamp, success, null, null, null);
        }

        /// <summary>
        /// /guildmessages/create
        /// ギルドにメッセージを投稿するAPI
        /// key name description
        /// guildId 必須, Integer ギルドID
        /// characterId 必須, Integer キャラクターID
        /// message 必須, String メッセージ
        /// stamp   必須, Boolean   スタンプ（ギルド祭りで１->小祭り開始）
        /// </summary>
        public IEnumerator CreateGuildMessage(
                int guildId, 
                int characterId, 
                string message, 
                bool stamp, 
                Action<CreateGuildMessageResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // The message endpoint sends four required fields; none is conditional.
            string path = "/guildmessages/create";
            LitJson.JsonData args = new LitJson.JsonData();
            args["guildId"] = guildId;
            args["characterId"] = characterId;
            // The message text is stored unchanged, with no check for null or empty text.
            args["message"] = message;
            // Because stamp is non-nullable, the key is always present with true or false.
            args["stamp"] = stamp;

            string text = null;
            string errorText = null;
            
            // The four-key body is posted and its reply captured exactly as in the other
            // endpoints.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            foreach (var _ in w) yield return _;
            
            if (error == null)
                error = ErrorHandler;
            
            // On success the guildMessageInfo node is passed to GuildMessageInfo.Create to build
            // the returned message object.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("CreateGuildMessage", text, jsonData => new CreateGuildMessageResponse() {
                    GuildMessageInfo = GuildMessageInfo.Create(jsonData.GetValueOrDefault("guildMessageInfo"))
                }, success, error);
        }

        /// <summary>
        /// /guild_requests/apply
        /// ギルドに加入申請するAPI
        /// key name description
        /// guildId 必須, Integer ギルドID
        /// characterId 必須, Integer キャラクターID
        /// </summary>
        public IEnumerator CreateGuildRequestApply(
                int guildId, 
                int characterId, 
                Action<CreateGuildRequestApplyResponse> success)
            
        {
            // Forwards the guild and character ids with the three standard nulls.
            return CreateGuildRequestApply(guildId, characterId, success, null, null, null);
        }

        /// <summary>
        /// /guild_requests/apply
        /// ギルドに加入申請するAPI
        /// key name description
        /// guildId 必須, Integer ギルドID
        /// characterId 必須, Integer キャラクターID
        /// </summary>
        public IEnumerator CreateGuildRequestApply(
                int guildId, 
                int characterId, 
                Action<CreateGuildRequestApplyResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // Join requests carry only two ids and return a single boolean.
            string path = "/guild_requests/apply";
            LitJson.JsonData args = new LitJson.JsonData();
            args["guildId"] = guildId;
            // Both ids are required and always sent.
            args["characterId"] = characterId;

            string text = null;
            string errorText = null;
            
            // The two-key body is posted through the shared helper.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            foreach (var _ in w) yield return _;
            
            if (error == null)
                error = ErrorHandler;
            
            // On success the success field is read through a non-nullable bool cast into the
            // response's Success property.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("CreateGuildRequestApply", text, jsonData => new CreateGuildRequestApplyResponse() {
                    Success = (bool)jsonData.GetValueOrDefault("success")
                }, success, error);
        }

        /// <summary>
        /// /guild_requests/invite
        /// ギルドに招待するAPI
        /// key name description
        /// guildId 必須, Integer ギルドID
        /// characterId 必須, Integer   キャラクターID（招待者）
        /// invitedCharacterId  必須, Integer   キャラクターID（招待される人）
        /// </summary>
        public IEnumerator CreateGuildRequestInvite(
                int guildId, 
                int characterId, 
                int invitedCharacterId, 
                Action<CreateGuildRequestInviteResponse> success)
            
        {
            // The inviter and the invited character are separate arguments and are forwarded in
            // that order.
            return CreateGuildRequestInvite(guildId, characterId, invitedCharacterId, success, null, null, null);
        }

        /// <summary>
        /// /guild_requests/invite
        /// ギルドに招待するAPI
        /// key name description
        /// guildId 必須, Integer ギルドID
        /// characterId 必須, Integer   キャラクターID（招待者）
        /// invitedCharacterId  必須, Integer   キャラクターID（招待される人）
        /// </summary>
        public IEnumerator CreateGuildRequestInvite(
                int guildId, 
                int characterId, 
                int invitedCharacterId, 
                Action<CreateGuildRequestInviteResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // Same response shape as the join request above, but with an extra id for the invited
            // character.
            string path = "/guild_requests/invite";
            LitJson.JsonData args = new LitJson.JsonData();
            args["guildId"] = guildId;
            // characterId here is the inviting character, while invitedCharacterId below is the
            // one receiving the invitation; swapping them reverses who invites whom.
            args["characterId"] = characterId;
            // All three ids are always written; none is optional.
            args["invitedCharacterId"] = invitedCharacterId;

            string text = null;
            string errorText = null;
            
            // The body with three ids is posted as in the other endpoints.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            foreach (var _ in w) yield return _;
            
            if (error == null)
                error = ErrorHandler;
            
            // The reply is decoded the same way as for the join request, into a single Success
            // boolean.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("CreateGuildRequestInvite", text, jsonData => new CreateGuildRequestInviteResponse() {
                    Success = (bool)jsonData.GetValueOrDefault("success")
                }, success, error);
        }

        /// <summary>
        /// /replaybattle/create
        /// リプレイバトルを初期化するAPI
        /// key name description
        /// characterId 必須, Integer キャラクターID
        /// masterHoleSetCode   必須, Integer masterHoleSet.masterHoleSetCode   
        /// </summary>
        public IEnumerator CreateReplayBattle(
                int characterId, 
                int masterHoleSetCode, 
                Action<CreateReplayBattleResponse> success)
            
        {
            // Forwards both integers with the three standard nulls.
            return CreateReplayBattle(characterId, masterHoleSetCode, success, null, null, null);
        }

        /// <summary>
        /// /replaybattle/create
        /// リプレイバトルを初期化するAPI
        /// key name description
        /// characterId 必須, Integer キャラクターID
        /// masterHoleSetCode   必須, Integer masterHoleSet.masterHoleSetCode   
        /// </summary>
        public IEnumerator CreateReplayBattle(
                int characterId, 
                int masterHoleSetCode, 
                Action<CreateReplayBattleResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // Creates a replay battle from a character and a hole set code, both required.
            string path = "/replaybattle/create";
            LitJson.JsonData args = new LitJson.JsonData();
            args["characterId"] = characterId;
            // masterHoleSetCode is a plain int here, unlike the nullable one in the encounter
            // variant above, so it is always sent.
            args["masterHoleSetCode"] = masterHoleSetCode;

            string text = null;
            string errorText = null;
            
            // The two-key body is posted and its outcome captured in the locals above.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            foreach (var _ in w) yield return _;
            
            if (error == null)
                error = ErrorHandler;
            
            // On success replayBattleId is cast to int while parentBattleId is cast to int?; only
            // the parent id is declared nullable in the response.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("CreateReplayBattle", text, jsonData => new CreateReplayBattleResponse() {
                    ReplayBattleId = (int)jsonData.GetValueOrDefault("replayBattleId"),
                    ParentBattleId = (int?)jsonData.GetValueOrDefault("parentBattleId")
                }, success, error);
        }

        /// <summary>
        /// /debug/user/register
        /// デバッグビルド時のみ使用可能。アカウント登録する。実装は AccountApi.register に準ずる。
        /// key name description
        /// login_id    必須, String    ログインID
        /// nickname    必須, String ニックネーム
        /// </summary>
        public IEnumerator DebugRegisterUser(
                string loginId, 
                string nickname, 
                Action<DebugRegisterUserResponse> success)
            
        {
            // Forwards the login id and nickname with the three standard nulls.
            return DebugRegisterUser(loginId, nickname, success, null, null, null);
        }

        /// <summary>
        /// /debug/user/register
        /// デバッグビルド時のみ使用可能。アカウント登録する。実装は AccountApi.register に準ずる。
        /// key name description
        /// login_id    必須, String    ログインID
        /// nickname    必須, String ニックネーム
        /// </summary>
        public IEnumerator DebugRegisterUser(
                string loginId, 
                string nickname, 
                Action<DebugRegisterUserResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // Registers a user through a debug path with two string fields.
            string path = "/debug/user/register";
            LitJson.JsonData args = new LitJson.JsonData();
            // The C# parameter loginId is sent under the key login_id, so the wire name differs
            // from the parameter name; the reply is read back under the same key.
            args["login_id"] = loginId;
            // nickname is stored unchanged, with no null check.
            args["nickname"] = nickname;

            string text = null;
            string errorText = null;
            
            // Posted like every other endpoint; nothing in this method checks for a debug build
            // before sending.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            foreach (var _ in w) yield return _;
            
            if (error == null)
                error = ErrorHandler;
            
            // Debug.isDebugBuild only controls how detailed the failure message is. On success the
            // reply's login_id is cast to string and returned as LoginId.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("DebugRegisterUser", text, jsonData => new DebugRegisterUserResponse() {
                    LoginId = (string)jsonData.GetValueOrDefault("login_id")
                }, success, error);
        }

        /// <summary>
        /// /debug/user/remove
        /// デバッグビルド時のみ使用可能。アカウントを削除する。
        /// key name description
        /// login_id    必須, String    ログインID
        /// </summary>
        public IEnumerator DebugRemoveUser(
                string loginId, 
                Action<DebugRemoveUserResponse> success)
            
        {
            // Forwards the login id with the three standard nulls.
            return DebugRemoveUser(loginId, success, null, null, null);
        }

        /// <summary>
        /// /debug/user/remove
        /// デバッグビルド時のみ使用可能。アカウントを削除する。
        /// key name description
        /// login_id    必須, String    ログインID
        /// </summary>
        public IEnumerator DebugRemoveUser(
                string loginId, 
                Action<DebugRemoveUserResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // The removal request carries a single key and reads the same key back.
            string path = "/debug/user/remove";
            LitJson.JsonData args = new LitJson.JsonData();
            // Uses the same login_id key spelling as the registration endpoint above.
            args["login_id"] = loginId;

            string text = null;
            string errorText = null;
            
            // The one-key body is posted through the shared helper.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            foreach (var _ in w) yield return _;
            
            if (error == null)
                error = ErrorHandler;
            
            // On success login_id is read back as a string into LoginId, mirroring the
            // registration response.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("DebugRemoveUser", text, jsonData => new DebugRemoveUserResponse() {
                    LoginId = (string)jsonData.GetValueOrDefault("login_id")
                }, success, error);
        }

        /// <summary>
        /// /replaybattle/decide
        /// リプレイバトルホール決定API
        /// key name description
        /// characterId 必須, Integer   キャラクターID
        /// replayBattleId  必須, Integer   リプレイバトルID
        /// masterHoleCode  必須, Integer   mBattleHoleSet.masterHoleCode   
        /// </summary>
        public IEnumerator DecideReplayBattleHole(
                int characterId, 
                int replayBattleId, 
                int masterHoleCode, 
                Action<DecideReplayBattleHoleResponse> success)
            
        {
            // Forwards the three ids with the standard nulls.
            return DecideReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, null, null, null);
        }

        /// <summary>
        /// /replaybattle/decide
        /// リプレイバトルホール決定API
        /// key name description
        /// characterId 必須, Integer   キャラクターID
        /// replayBattleId  必須, Integer   リプレイバトルID
        /// masterHoleCode  必須, Integer   mBattleHoleSet.masterHoleCode   
        /// </summary>
        public IEnumerator DecideReplayBattleHole(
                int characterId, 
                int replayBattleId, 
                int masterHoleCode, 
                Action<DecideReplayBattleHoleResponse> success,
            RpcErrorHandler error,
            Action throwIfCancelRequested, 
            Action<float> reportProgress)
        {
            // Sends three required integers identifying the character, the replay battle and the
            // chosen hole.
            string path = "/replaybattle/decide";
            LitJson.JsonData args = new LitJson.JsonData();
            args["characterId"] = characterId;
            args["replayBattleId"] = replayBattleId;
            // All three keys are always written; none of them is conditional.
            args["masterHoleCode"] = masterHoleCode;

            string text = null;
            string errorText = null;
            
            // The request and its capture callbacks follow the shared pattern.
            var w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress,
                _ => text = _, _ => errorText = _);
            foreach (var _ in w) yield return _;
            
            if (error == null)
                error = ErrorHandler;
            
            // On success the mapping lambda reads no fields, so success receives a
            // DecideReplayBattleHoleResponse with nothing set from the reply; ParseResponse still
            // receives the reply text and the handlers.
            if (errorText != null)
                error(RESTART, -1, DefaultErrorMessage + (Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
            else
                ParseResponse("DecideReplayBattleHole", text, jsonData => new DecideReplayBattleHoleResponse() {
                }, success, error);
        }

        /// <summary>
        /// /character_items/edit
        /// キャラクターの所有しているアイテムの合成API
        /// ※ 古い合成API
        /// key name description
        /// characterId 必須, Integer キャラクターID
        /// characterItemId 必須, Integer character_item.character_item_id
        /// level   必須, Integer 上昇後のレベル
        /// skillLevel  必須, Integer 上昇後の特技ワザレベル
        /// </summary>
        public IEnumerator EditCharacterItem(
                int characterId, 
                int characterItemId, 
                int level, 
                int skillLevel, 
                Action<EditCharacterItemResponse> success)
            
        {
            // Forwards the four integers and the callback with null for the error handler,
            // cancellation check and progress reporter; since it returns the full overload's
            // enumerator, no request is made until that enumerator is advanced.
            return EditCharacterItem(characterId, characterItemId, level, skillLevel, success, null, null, null);
        }
    }
}
