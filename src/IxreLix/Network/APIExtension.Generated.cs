using System;

namespace IxreLix.Network
{
using Solleren.IteratorTasks;
    /// <summary>
    /// Provide some extension method for asyncrhonous RPC call.
    /// </summary>
    public static partial class APIApiExtensions
    {
        /// <summary>
        /// Updates or removes a user flag.
        /// 
        /// This RPC is Fire and Forget type and can update nullable fields.
        /// Please specify a key you want to update.
        /// If there is an existing value in the key you specified, overwrite it with the new value.
        /// 
        /// You can specify a dictionary of up to 10 keys, but you cannot overwrite existing fields by setting.
        /// So, it is recommended to select and use one key at a time unless it has a special meaning.
        /// 
        /// To delete a key, specify the key you want to delete and set a value to Json.null. 
        /// Set a empty string to &lt;b&gt;json&lt;/b&gt; to leave it unchanged.
        /// Note that this can be call from client directy.
        /// </summary>
        public static Task<SetUserFlagResponse> SetUserFlagAsync(this APIInterface api, string key, string value, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // A fresh token source per call means cancelling one returned task never affects
            // another request; the source is exposed through the task's Cancellation property,
            // which is the only way a caller can reach it.
            var cts = new CancellationTokenSource();
            // The token is read inside the lambda on each call, so a cancellation requested after
            // the task is created but before the RPC checks it is still observed; the RPC layer
            // decides when to invoke this check.
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            // A null progress yields a null report delegate rather than a no-op, so the RPC layer
            // receives null when the caller wants no progress updates; progress.Report is bound
            // here once, not per report.
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            // The RPC starts only when the Task invokes this lambda with its success callback;
            // errors go through ThrowOnError, so a server error surfaces as an RpcException thrown
            // from inside the RPC's error path rather than as a response value.
            return new Task<SetUserFlagResponse>((success) => api.SetUserFlag(key, value, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Try to activate SNS ID
        /// 
        /// Check the activation status of SNS with the specified code.
        /// Returns isActivated true if the specified SNS ID is activated.
        /// If you check a SNS ID that is not activated, that SNS ID is activated and the user's userId is written.
        /// 
        /// SNS ID 認証  
        /// 引数につけられたsnsIDの認証を試みます。  
        /// 引数のsnsIDが認証済みだった場合はtrue、未認証でこの認証で認証に成功した場合はtrueがisActivatedに帰ります。
        /// deviceUniqueIdは, 現在は入力されてもまったく使われませんが, 今後利用状況に応じて使用される可能性があるため, クライアントは端末のユニーク性を出せる何らかのIDを入れるようにしてください.
        /// </summary>
        public static Task<SnsActivateResponse> SnsActivateAsync(this APIInterface api, string deviceUniqueId, string snsId)
        {
            // Convenience overload with no progress reporting; it still returns a cancellable task
            // built by the overload below.
            return api.SnsActivateAsync(deviceUniqueId, snsId, progress: null);
        }

        /// <summary>
        /// [Activation] Check the activation status of SNS ID.
        /// 
        /// Check the activation status of SNS with the specified code.
        /// Returns isActivated true if the specified SNS ID is activated.
        /// If you check a SNS ID that is not activated, that SNS ID is activated and the user's userId is written.
        /// 
        /// SNS ID 認証  
        /// 引数につけられたsnsIDの認証を試みます。  
        /// 引数のsnsIDが認証済みだった場合はtrue、未認証でこの認証で認証に成功した場合はtrueがisActivatedに帰ります。
        /// deviceUniqueIdは, 現在は入力されてもまったく使われませんが, 今後利用状況に応じて使用される可能性があるため, クライアントは端末のユニーク性を出せる何らかのIDを入れるようにしてください.
        /// </summary>
        public static Task<SnsActivateResponse> SnsActivateAsync(this APIInterface api, string deviceUniqueId, string snsId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Same wrapping pattern as SetUserFlagAsync: one token source per task, owned by the
            // returned task through Cancellation.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            // deviceUniqueId and snsId are captured by the lambda and passed unchanged when the
            // task runs, not when this method returns.
            return new Task<SnsActivateResponse>((success) => api.SnsActivate(deviceUniqueId, snsId, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Login using SNS ID.
        /// 
        /// Use SNS ID in FaceBook, Twitter, and Nifty Cloud Mobile Backend to authenticate with UserID.
        /// After authenticating with SNS ID with this API, call UserLogin API with UserID and session key to proceed with login processing.
        /// 
        /// The SNS ID obtained by SDK etc. of each service can not be used as it is.
        /// 
        /// FaceBook ID -> nbuid = "facebook" : Facebook.getUserID()
        /// TwitterID: SDK
        ///     nbuid = "twitter" : user.twitterID
        ///     http.request
        ///     nbuid = "twitter" : https://api.twitter.com/1.1/account/verify_credentials.json
        ///     sns.idToken = https://api.twitter.com/1.1/account/verify_credentials.json
        /// GameCenterID -> nbuid="gc";  GKLocalPlayer.localPlayer.playerID
        /// NCMB ID(anonymous login) -> nbuid = "ncmbAnon" : NCMBAnonymousUtils.getCurrentUserId()
        /// PlayerID -> nbuid："clientUser"
        /// 
        /// SNSID ログイン
        /// snsID認証では、 FaceBookやTwitter、niftyCloudmBaaSのSNS IDを使ってUser IDの認証を行います。
        /// このAPIでSNSIDの認証後に、User IDとsession keyをつけてUserLogin APIを呼び出しであげてログイン処理を進めてください。
        /// 
        /// 各サービスのSDK等から取った SNS IDはそのまま使うことができないので注意してください。
        /// FaceBook ID -> nbuid = "facebook" : Facebook.getUserID()
        /// TwitterID: SDK
        ///     nbuid = "twitter" : user.twitterID
        ///     http.request
        ///     nbuid = "twitter" : https://api.twitter.com/1.1/account/verify_credentials.json
        ///     sns.idToken = https://api.twitter.com/1.1/account/verify_credentials.json
        /// GameCenterID -> nbuid="gc";  GKLocalPlayer.localPlayer.playerID 
        /// NCMB ID(匿名ログイン) -> nbuid = "ncmbAnon" : NCMBAnonymousUtils.getCurrentUserId()
        /// PlayerID -> nbuid："clientUser"
        /// </summary>
        public static Task<SnsLoginResponse> SnsLoginAsync(this APIInterface api, string deviceUniqueId, string snsId)
        {
            // Delegates to the progress overload with null, so no report delegate reaches the RPC
            // layer.
            return api.SnsLoginAsync(deviceUniqueId, snsId, progress: null);
        }

        /// <summary>
        /// Login using SNS ID.
        /// 
        /// Use SNS ID in FaceBook, Twitter, and Nifty Cloud Mobile Backend to authenticate with UserID.
        /// After authenticating with SNS ID with this API, call UserLogin API with UserID and session key to proceed with login processing.
        /// 
        /// The SNS ID obtained by SDK etc. of each service can not be used as it is.
        /// 
        /// FaceBook ID -> nbuid = "facebook" : Facebook.getUserID()
        /// TwitterID: SDK
        ///     nbuid = "twitter" : user.twitterID
        ///     http.request
        ///     nbuid = "twitter" : https://api.twitter.com/1.1/account/verify_credentials.json
        ///     sns.idToken = https://api.twitter.com/1.1/account/verify_credentials.json
        /// GameCenterID -> nbuid="gc";  GKLocalPlayer.localPlayer.playerID
        /// NCMB ID(anonymous login) -> nbuid = "ncmbAnon" : NCMBAnonymousUtils.getCurrentUserId()
        /// PlayerID -> nbuid："clientUser"
        /// 
        /// SNSID ログイン
        /// snsID認証では、 FaceBookやTwitter、niftyCloudmBaaSのSNS IDを使ってUser IDの認証を行います。
        /// このAPIでSNSIDの認証後に、User IDとsession keyをつけてUserLogin APIを呼び出しであげてログイン処理を進めてください。
        /// 
        /// 各サービスのSDK等から取った SNS IDはそのまま使うことができないので注意してください。
        /// FaceBook ID -> nbuid = "facebook" : Facebook.getUserID()
        /// TwitterID: SDK
        ///     nbuid = "twitter" : user.twitterID
        ///     http.request
        ///     nbuid = "twitter" : https://api.twitter.com/1.1/account/verify_credentials.json
        ///     sns.idToken = https://api.twitter.com/1.1/account/verify_credentials.json
        /// GameCenterID -> nbuid="gc";  GKLocalPlayer.localPlayer.playerID 
        /// NCMB ID(匿名ログイン) -> nbuid = "ncmbAnon" : NCMBAnonymousUtils.getCurrentUserId()
        /// PlayerID -> nbuid："clientUser"
        /// </summary>
        public static Task<SnsLoginResponse> SnsLoginAsync(this APIInterface api, string deviceUniqueId, string snsId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Each login attempt gets its own token source; cancelling a stale login task does not
            // cancel a newer one.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            // The login response is delivered only through the success callback; any server error
            // becomes an RpcException via ThrowOnError.
            return new Task<SnsLoginResponse>((success) => api.SnsLogin(deviceUniqueId, snsId, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Starts a hole.
        /// Refers to the latest &lt;i&gt;Character&lt;/i&gt; data of the user and
        /// calculates stat values from &lt;i&gt;Equipment&lt;/i&gt;, &lt;i&gt;Party member&lt;/i&gt;, 
        /// and current &lt;i&gt;achievement effect&lt;/i&gt; for the party members
        /// and create &lt;i&gt;Battle Session&lt;/i&gt;.
        /// The validity of &lt;i&gt;Battle Session&lt;/i&gt; is 24 hours.
        /// </summary>
        public static Task<StartHoleResponse> StartHoleAsync(this APIInterface api, int characterId, int masterHoleCode)
        {
            // Overload without progress; behaves like the progress overload with progress set to
            // null.
            return api.StartHoleAsync(characterId, masterHoleCode, progress: null);
        }

        /// <summary>
        /// Starts a hole.
        /// Refers to the latest &lt;i&gt;Character&lt;/i&gt; data of the user and
        /// calculates stat values from &lt;i&gt;Equipment&lt;/i&gt;, &lt;i&gt;Party member&lt;/i&gt;, 
        /// and current &lt;i&gt;achievement effect&lt;/i&gt; for the party members
        /// and create &lt;i&gt;Battle Session&lt;/i&gt;.
        /// The validity of &lt;i&gt;Battle Session&lt;/i&gt; is 24 hours.
        /// </summary>
        public static Task<StartHoleResponse> StartHoleAsync(this APIInterface api, int characterId, int masterHoleCode, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Per-call token source exposed through Cancellation; cancelling it makes the check
            // delegate throw the next time the RPC layer calls it.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            // characterId and masterHoleCode are captured and sent as given; no range check
            // happens on the client side here.
            return new Task<StartHoleResponse>((success) => api.StartHole(characterId, masterHoleCode, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Start Nightmare Stage.
        /// Build a battle session with the ID specified by NightmareStageCode using Character status.
        /// 
        /// Start Nightmare Stage.
        /// </summary>
        public static Task<StartNightmareStageResponse> StartNightmareStageAsync(this APIInterface api, int characterId, int nightmareStageCode, string sessionKey)
        {
            // Overload without progress reporting for the nightmare stage start.
            return api.StartNightmareStageAsync(characterId, nightmareStageCode, sessionKey, progress: null);
        }

        /// <summary>
        /// Start Nightmare Stage.
        /// Build a battle session with the ID specified by NightmareStageCode using Character status.
        /// 
        /// Start Nightmare Stage.
        /// </summary>
        public static Task<StartNightmareStageResponse> StartNightmareStageAsync(this APIInterface api, int characterId, int nightmareStageCode, string sessionKey, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Same cancellation and progress wiring as the other wrappers in this class.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            // sessionKey is passed through unchanged, including null, to the RPC call.
            return new Task<StartNightmareStageResponse>((success) => api.StartNightmareStage(characterId, nightmareStageCode, sessionKey, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Start Replay battle hole.
        /// 
        /// Create a battle session using Rplay battle Id / hole code. The battle that started here can be redone at a later date as well. The valid time limit for battle sessions is 24 hours.
        /// </summary>
        public static Task<StartReplayBattleHoleResponse> StartReplayBattleHoleAsync(this APIInterface api, int characterId, int replayBattleId, int masterHoleCode)
        {
            // Overload without progress reporting for the replay battle start.
            return api.StartReplayBattleHoleAsync(characterId, replayBattleId, masterHoleCode, progress: null);
        }

        /// <summary>
        /// Start Replay battle hole.
        /// 
        /// Create a battle session using Rplay battle Id / hole code. The battle that started here can be redone at a later date as well. The valid time limit for battle sessions is 24 hours.
        /// </summary>
        public static Task<StartReplayBattleHoleResponse> StartReplayBattleHoleAsync(this APIInterface api, int characterId, int replayBattleId, int masterHoleCode, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // A separate token source per replay start keeps cancellation scoped to this one
            // request.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            // Arguments are forwarded in the order characterId, replayBattleId, masterHoleCode;
            // swapping the two int codes would still compile, so keep this order.
            return new Task<StartReplayBattleHoleResponse>((success) => api.StartReplayBattleHole(characterId, replayBattleId, masterHoleCode, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Starts a trial event stage.
        /// Refers to the latest &lt;i&gt;Character&lt;/i&gt; data of the user and
        /// calculates stat values from &lt;i&gt;Equipment&lt;/i&gt;, &lt;i&gt;Party member&lt;/i&gt;, 
        /// and current &lt;i&gt;achievement effect&lt;/i&gt; for the party members
        /// and create &lt;i&gt;Battle Session&lt;/i&gt;.
        /// The validity of &lt;i&gt;Battle Session&lt;/i&gt; is 24 hours.
        /// </summary>
        public static Task<StartTrialEventStageResponse> StartTrialEventStageAsync(this APIInterface api, int characterId, int trialEventCode, int trialEventStageNumber)
        {
            // Overload without progress reporting for the trial event stage start.
            return api.StartTrialEventStageAsync(characterId, trialEventCode, trialEventStageNumber, progress: null);
        }

        /// <summary>
        /// Starts a trial event stage.
        /// Refers to the latest &lt;i&gt;Character&lt;/i&gt; data of the user and
        /// calculates stat values from &lt;i&gt;Equipment&lt;/i&gt;, &lt;i&gt;Party member&lt;/i&gt;, 
        /// and current &lt;i&gt;achievement effect&lt;/i&gt; for the party members
        /// and create &lt;i&gt;Battle Session&lt;/i&gt;.
        /// The validity of &lt;i&gt;Battle Session&lt;/i&gt; is 24 hours.
        /// </summary>
        public static Task<StartTrialEventStageResponse> StartTrialEventStageAsync(this APIInterface api, int characterId, int trialEventCode, int trialEventStageNumber, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Same wrapper pattern: token source, cancellation check and optional report delegate
            // built before the task is created.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            // trialEventCode and trialEventStageNumber are both int and forwarded positionally, so
            // their order must match the RPC signature.
            return new Task<StartTrialEventStageResponse>((success) => api.StartTrialEventStage(characterId, trialEventCode, trialEventStageNumber, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Starts a trial stage.
        /// Refers to the latest &lt;i&gt;Character&lt;/i&gt; data of the user and
        /// calculates stat values from &lt;i&gt;Equipment&lt;/i&gt;, &lt;i&gt;Party member&lt;/i&gt;, 
        /// and current &lt;i&gt;achievement effect&lt;/i&gt; for the party members
        /// and create &lt;i&gt;Battle Session&lt;/i&gt;.
        /// The validity of &lt;i&gt;Battle Session&lt;/i&gt; is 24 hours.
        /// </summary>
        public static Task<StartTrialStageResponse> StartTrialStageAsync(this APIInterface api, int characterId, int trialStageNumber)
        {
            // Overload without progress reporting for the trial stage start.
            return api.StartTrialStageAsync(characterId, trialStageNumber, progress: null);
        }

        /// <summary>
        /// Starts a trial stage.
        /// Refers to the latest &lt;i&gt;Character&lt;/i&gt; data of the user and
        /// calculates stat values from &lt;i&gt;Equipment&lt;/i&gt;, &lt;i&gt;Party member&lt;/i&gt;, 
        /// and current &lt;i&gt;achievement effect&lt;/i&gt; for the party members
        /// and create &lt;i&gt;Battle Session&lt;/i&gt;.
        /// The validity of &lt;i&gt;Battle Session&lt;/i&gt; is 24 hours.
        /// </summary>
        public static Task<StartTrialStageResponse> StartTrialStageAsync(this APIInterface api, int characterId, int trialStageNumber, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Per-call cancellation source; the returned task owns it through Cancellation.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            return new Task<StartTrialStageResponse>((success) => api.StartTrialStage(characterId, trialStageNumber, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Switches the lock character equipment.
        /// </summary>
        public static Task<SwitchLockCharacterEquipmentResponse> SwitchLockCharacterEquipmentAsync(this APIInterface api, int characterId, int characterItemId)
        {
            return api.SwitchLockCharacterEquipmentAsync(characterId, characterItemId, progress: null);
        }

        /// <summary>
        /// Switches the lock character equipment.
        /// </summary>
        public static Task<SwitchLockCharacterEquipmentResponse> SwitchLockCharacterEquipmentAsync(this APIInterface api, int characterId, int characterItemId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Same wrapper pattern; the lock toggle request runs only when the task runs the
            // lambda.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            return new Task<SwitchLockCharacterEquipmentResponse>((success) => api.SwitchLockCharacterEquipment(characterId, characterItemId, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Unlock all holes.
        /// </summary>
        public static Task<UnlockAllHolesResponse> UnlockAllHolesAsync(this APIInterface api, int characterId)
        {
            // Overload without progress reporting.
            return api.UnlockAllHolesAsync(characterId, progress: null);
        }

        /// <summary>
        /// Unlock all holes.
        /// </summary>
        public static Task<UnlockAllHolesResponse> UnlockAllHolesAsync(this APIInterface api, int characterId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Per-call cancellation source for the unlock-all request.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            return new Task<UnlockAllHolesResponse>((success) => api.UnlockAllHoles(characterId, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Unlock hole.
        /// </summary>
        public static Task<UnlockHoleResponse> UnlockHoleAsync(this APIInterface api, int characterId, int masterHoleCode)
        {
            // Overload without progress reporting.
            return api.UnlockHoleAsync(characterId, masterHoleCode, progress: null);
        }

        /// <summary>
        /// Unlock hole.
        /// </summary>
        public static Task<UnlockHoleResponse> UnlockHoleAsync(this APIInterface api, int characterId, int masterHoleCode, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Per-call cancellation source for a single hole unlock.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            return new Task<UnlockHoleResponse>((success) => api.UnlockHole(characterId, masterHoleCode, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Unlock hole list.
        /// </summary>
        public static Task<UnlockedHoleListResponse> UnlockedHoleListAsync(this APIInterface api, int characterId)
        {
            // Overload without progress reporting for fetching the unlocked hole list.
            return api.UnlockedHoleListAsync(characterId, progress: null);
        }

        /// <summary>
        /// Unlock hole list.
        /// </summary>
        public static Task<UnlockedHoleListResponse> UnlockedHoleListAsync(this APIInterface api, int characterId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Per-call cancellation source for the list request.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            return new Task<UnlockedHoleListResponse>((success) => api.UnlockedHoleList(characterId, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Uses a &lt;i&gt;CharacterItem&lt;/i&gt;.
        /// Apply the product of productType Item uses the id of the specified Item Master.
        /// CharacterItemId can be confirmed by [FetchCharacter]
        /// </summary>
        public static Task<UseCharacterItemResponse> UseCharacterItemAsync(this APIInterface api, int characterId, int characterItemId)
        {
            // Overload without progress reporting for item use.
            return api.UseCharacterItemAsync(characterId, characterItemId, progress: null);
        }

        /// <summary>
        /// Uses a &lt;i&gt;CharacterItem&lt;/i&gt;.
        /// Apply the product of productType Item uses the id of the specified Item Master.
        /// CharacterItemId can be confirmed by [FetchCharacter]
        /// </summary>
        public static Task<UseCharacterItemResponse> UseCharacterItemAsync(this APIInterface api, int characterId, int characterItemId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Per-call cancellation source; cancelling one item use does not affect other item
            // requests in flight.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            return new Task<UseCharacterItemResponse>((success) => api.UseCharacterItem(characterId, characterItemId, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Uses a invite code.
        /// 
        /// Receive rewards with an invite code that identifies friends.
        /// </summary>
        public static Task<UseInviteCodeResponse> UseInviteCodeAsync(this APIInterface api, int characterId, string inviteCode)
        {
            // Overload without progress reporting.
            return api.UseInviteCodeAsync(characterId, inviteCode, progress: null);
        }

        /// <summary>
        /// Uses a invite code.
        /// 
        /// Receive rewards with an invite code that identifies friends.
        /// </summary>
        public static Task<UseInviteCodeResponse> UseInviteCodeAsync(this APIInterface api, int characterId, string inviteCode, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Per-call cancellation source for the invite code request.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            return new Task<UseInviteCodeResponse>((success) => api.UseInviteCode(characterId, inviteCode, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Uses a pass code.
        /// 
        /// Use the pass code to receive the reward.
        /// </summary>
        public static Task<UsePassCodeResponse> UsePassCodeAsync(this APIInterface api, int characterId, string passCode)
        {
            // Overload without progress reporting.
            return api.UsePassCodeAsync(characterId, passCode, progress: null);
        }

        /// <summary>
        /// Uses a pass code.
        /// 
        /// Use the pass code to receive the reward.
        /// </summary>
        public static Task<UsePassCodeResponse> UsePassCodeAsync(this APIInterface api, int characterId, string passCode, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Per-call cancellation source for the pass code request.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            return new Task<UsePassCodeResponse>((success) => api.UsePassCode(characterId, passCode, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Use Serial Code.
        /// 
        /// Use the Serial Code to receive the reward.
        /// </summary>
        public static Task<UseSerialCodeResponse> UseSerialCodeAsync(this APIInterface api, int characterId, string serialCode)
        {
            // Overload without progress reporting.
            return api.UseSerialCodeAsync(characterId, serialCode, progress: null);
        }

        /// <summary>
        /// Use Serial Code.
        /// 
        /// Use the Serial Code to receive the reward.
        /// </summary>
        public static Task<UseSerialCodeResponse> UseSerialCodeAsync(this APIInterface api, int characterId, string serialCode, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Per-call cancellation source for the serial code request.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            return new Task<UseSerialCodeResponse>((success) => api.UseSerialCode(characterId, serialCode, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Verify a purchase transaction.
        /// 
        /// Ask for verification of a purchase transaction.
        /// 
        /// Check your wallet setting and pay out in-game currency.
        /// </summary>
        public static Task<VerifyPurchaseTransactionResponse> VerifyPurchaseTransactionAsync(this APIInterface api, int userId, int characterId, string productId)
        {
            // Overload without progress reporting for purchase verification.
            return api.VerifyPurchaseTransactionAsync(userId, characterId, productId, progress: null);
        }

        /// <summary>
        /// Verify a purchase transaction.
        /// 
        /// Ask for verification of a purchase transaction.
        /// 
        /// Check your wallet setting and pay out in-game currency.
        /// </summary>
        public static Task<VerifyPurchaseTransactionResponse> VerifyPurchaseTransactionAsync(this APIInterface api, int userId, int characterId, string productId, Solleren.IteratorTasks.IProgress<float> progress)
        {
            // Per-call cancellation source; the caller owns cancellation through the task's
            // Cancellation property.
            var cts = new CancellationTokenSource();
            Action throwIfCancellationRequested = () => cts.Token.ThrowIfCancellationRequested();
            Action<float> report = progress == null ? null : new Action<float>(progress.Report);
            // userId, characterId and productId are forwarded unchanged, so the request depends on
            // the caller passing the IDs for the same purchase.
            return new Task<VerifyPurchaseTransactionResponse>((success) => api.VerifyPurchaseTransaction(userId, characterId, productId, success, ThrowOnError, throwIfCancellationRequested, report))
            {
                Cancellation = cts
            };
        }

        /// <summary>
        /// Default error handler: throws an RpcException.
        /// </summary>
        private static void ThrowOnError(string errorType, int code, string message, string targetScene)
        {
            // This handler never returns normally; every RPC error ends by throwing, so callers
            // handle failures as exceptions from the task.
            throw new RpcException(errorType, code, message, targetScene);
        }
    }
} // namespace IxreLix.Network
