/*
 * Wraps another APIInterface so that each RPC can be replaced, one at a time, by a coroutine
 * factory the caller supplies. Configuration members such as ErrorHandler, BaseUrl, Logger and the
 * common parameters read and write straight through to the wrapped instance, so the wrapper and
 * _api share that state. Each call follows one path. The short overload fills the error,
 * cancellation and progress slots with null and calls the full overload. The full overload checks
 * its matching Logic property: if it is set, it packs the arguments, success callback and resolved
 * error handler into a request object and returns that delegate's enumerator; otherwise it
 * forwards everything to _api.
 */
namespace IxreLix.Network {
	public partial class APIDummyServer : APIInterface {
		/// <summary>
		/// The wrapped implementation. Every property accessor below reads or writes it, and every
		/// call that is not intercepted goes to it, so it must be non-null before the wrapper is
		/// used.
		/// </summary>
		APIInterface _api;
		/// <summary>
		/// Stores the given instance without checking it. A null here shows up later as a
		/// NullReferenceException on the first property access, on any forwarded call, or on any
		/// call that falls back to ErrorHandler because its error argument is null.
		/// </summary>
		public APIDummyServer(APIInterface api) {
			_api = api;
		}
		/// <summary>
		/// Has no storage of its own, since both accessors go to _api. A handler set on the wrapper
		/// is therefore the one _api sees, and it is also the fallback every method below uses when
		/// its error argument is null. It is read at call time, so reassigning it affects later
		/// calls.
		/// </summary>
		public RpcErrorHandler ErrorHandler { 
			get { return _api.ErrorHandler; } 
			set { _api.ErrorHandler = value; } 
		}
		/// <summary>
		/// Pass-through to _api, so changing it here changes the address _api uses for forwarded
		/// calls. The request objects built for substitute logic do not carry it.
		/// </summary>
		public string BaseUrl {
			get { return _api.BaseUrl; }
			set { _api.BaseUrl = value; }	
		}
		/// <summary>
		/// Also a pass-through to _api. Nothing on the interception path hands the logger to the
		/// substitute delegate, so a substitute that wants logging has to reach a logger itself.
		/// </summary>
		public RpcLogger Logger { 
			get { return _api.Logger; } 
			set { _api.Logger = value; } 
		}
		/// <summary>
		/// Stored by _api, not by the wrapper. It can therefore only affect forwarded calls,
		/// because the request objects given to substitute delegates carry no common parameters.
		/// </summary>
		public void AddCommonParameter(string key, string value) {
			_api.AddCommonParameter(key, value);
		}
		/// <summary>
		/// Returns whatever _api returns for the removed key; the wrapper keeps no copy of its own
		/// to update.
		/// </summary>
		public string RemoveCommonParameter(string key) {
			return _api.RemoveCommonParameter(key);
		}
		/// <summary>
		/// Unlike the members above, this is an auto-property stored on the wrapper itself.
		/// Assigning it sets nothing on _api, and no method in this code reads it.
		/// </summary>
		public ResponseHeadersReceived OnResponseHeadersReceived { get; set; }

		/// <summary>
		/// When non-null, replaces the real CheckVersion call. It is read on every call, so
		/// assigning or clearing it switches later calls between substitute and real behavior.
		/// Enumerators already handed out keep the source that produced them.
		/// </summary>
		public System.Func<CheckVersionRequest, System.Collections.IEnumerator> CheckVersionLogic { get; set; }
		/// <summary>
		/// Passes null for error, cancellation and progress. The full overload then resolves the
		/// error handler to ErrorHandler, which is the handler held by _api at that moment.
		/// </summary>
		public System.Collections.IEnumerator CheckVersion(int? os, int version, System.Action<CheckVersionResponse> success)
		{
			return CheckVersion(os, version, success, null, null, null);
		}
		/// <summary>
		/// The chosen source is called immediately, inside this method, and its enumerator is
		/// returned unchanged. Whether any work is deferred until the caller iterates depends on
		/// that delegate or on _api, not on this wrapper.
		/// </summary>
		public System.Collections.IEnumerator CheckVersion(int? os, int version, System.Action<CheckVersionResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
		{
			if( CheckVersionLogic != null)
			{
				// The request carries only the arguments, the success callback and the resolved
				// handler; throwIfCancelRequested and reportProgress are not put into it. For
				// example, with error null and _api.ErrorHandler set to H, Error here is H. With
				// error E passed, Error is E and H is ignored.
				return CheckVersionLogic( new CheckVersionRequest{ 
					Os = os, 
					Version = version, 
					Success = success, 
					Error = error ?? ErrorHandler
				});
			}
			// The forwarding path applies the same error resolution before handing off.
			// Cancellation and progress callbacks pass through exactly as given, including null
			// from the short overload.
			return _api.CheckVersion(os, version, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
		}
        /// <summary>
        /// Same contract as CheckVersionLogic: a non-null value intercepts every Login call made
        /// after it is assigned, and null restores forwarding.
        /// </summary>
        public System.Func<LoginRequest, System.Collections.IEnumerator> LoginLogic { get; set; }
        public System.Collections.IEnumerator Login(string token, System.Action<LoginResponse> success)
        {
            return Login(token, success, null, null, null);
        }
        public System.Collections.IEnumerator Login(string token, System.Action<LoginResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (LoginLogic != null)
            {
                // The token string goes into the request exactly as passed. A null or empty token
                // is not checked here and reaches the substitute or _api unchanged.
                return LoginLogic(new LoginRequest
                {
                    Token = token, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.Login(token, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Logout takes no data arguments, so its request holds only Success and Error. A
        /// substitute can only signal through those two callbacks.
        /// </summary>
        public System.Func<LogoutRequest, System.Collections.IEnumerator> LogoutLogic { get; set; }
        public System.Collections.IEnumerator Logout(System.Action<LogoutResponse> success)
        {
            return Logout(success, null, null, null);
        }
        public System.Collections.IEnumerator Logout(System.Action<LogoutResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (LogoutLogic != null)
            {
                return LogoutLogic(new LogoutRequest
                {
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            // Forwarded with the resolved error handler. A null success callback is not checked
            // here either, so any handling of it belongs to _api.
            return _api.Logout(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Intercepts name sanitizing. The wrapper does no transformation of its own, so the result
        /// delivered to success comes entirely from the substitute or from _api.
        /// </summary>
        public System.Func<SanitizeCharacterNameRequest, System.Collections.IEnumerator> SanitizeCharacterNameLogic { get; set; }
        public System.Collections.IEnumerator SanitizeCharacterName(string name, System.Action<SanitizeCharacterNameResponse> success)
        {
            return SanitizeCharacterName(name, success, null, null, null);
        }
        public System.Collections.IEnumerator SanitizeCharacterName(string name, System.Action<SanitizeCharacterNameResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (SanitizeCharacterNameLogic != null)
            {
                // The name is copied into the request unmodified. Null, empty or very long strings
                // are passed along as they are.
                return SanitizeCharacterNameLogic(new SanitizeCharacterNameRequest
                {
                    Name = name, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.SanitizeCharacterName(name, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Like Logout, this call takes only callbacks, so its hook receives a request with Success
        /// and Error and nothing else.
        /// </summary>
        public System.Func<TapGameStartRequest, System.Collections.IEnumerator> TapGameStartLogic { get; set; }
        public System.Collections.IEnumerator TapGameStart(System.Action<TapGameStartResponse> success)
        {
            return TapGameStart(success, null, null, null);
        }
        public System.Collections.IEnumerator TapGameStart(System.Action<TapGameStartResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (TapGameStartLogic != null)
            {
                return TapGameStartLogic(new TapGameStartRequest
                {
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.TapGameStart(success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        public System.Func<VideoEventLogRequest, System.Collections.IEnumerator> VideoEventLogLogic { get; set; }
        /// <summary>
        /// All three integers pass through without range checks, so zero, negative and out-of-range
        /// values reach the substitute or _api as given.
        /// </summary>
        public System.Collections.IEnumerator VideoEventLog(int userId, int characterId, int status, System.Action<VideoEventLogResponse> success)
        {
            return VideoEventLog(userId, characterId, status, success, null, null, null);
        }
        public System.Collections.IEnumerator VideoEventLog(int userId, int characterId, int status, System.Action<VideoEventLogResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (VideoEventLogLogic != null)
            {
                // Status stays a raw int here. Any meaning attached to particular values is
                // decided by whichever side handles the request.
                return VideoEventLogLogic(new VideoEventLogRequest
                {
                    UserId = userId, 
                    CharacterId = characterId, 
                    Status = status, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.VideoEventLog(userId, characterId, status, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// guildRequestId is nullable, and a null is kept as null both in the request object and in
        /// the forwarded call. It is not replaced by zero or any default.
        /// </summary>
        public System.Func<AcceptGuildRequestRequest, System.Collections.IEnumerator> AcceptGuildRequestLogic { get; set; }
        public System.Collections.IEnumerator AcceptGuildRequest(int characterId, int? guildRequestId, System.Action<AcceptGuildRequestResponse> success)
        {
            return AcceptGuildRequest(characterId, guildRequestId, success, null, null, null);
        }
        public System.Collections.IEnumerator AcceptGuildRequest(int characterId, int? guildRequestId, System.Action<AcceptGuildRequestResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (AcceptGuildRequestLogic != null)
            {
                return AcceptGuildRequestLogic(new AcceptGuildRequestRequest
                {
                    CharacterId = characterId, 
                    GuildRequestId = guildRequestId, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.AcceptGuildRequest(characterId, guildRequestId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Intercepts item grants. The amount is passed as given, and zero or negative amounts are
        /// not rejected by this wrapper.
        /// </summary>
        public System.Func<AddCharacterItemRequest, System.Collections.IEnumerator> AddCharacterItemLogic { get; set; }
        public System.Collections.IEnumerator AddCharacterItem(int characterId, int masterItemCode, int amount, System.Action<AddCharacterItemResponse> success)
        {
            return AddCharacterItem(characterId, masterItemCode, amount, success, null, null, null);
        }
        public System.Collections.IEnumerator AddCharacterItem(int characterId, int masterItemCode, int amount, System.Action<AddCharacterItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (AddCharacterItemLogic != null)
            {
                // The three numeric fields are set from the matching parameters one-to-one, so a
                // substitute sees exactly the values the caller supplied.
                return AddCharacterItemLogic(new AddCharacterItemRequest
                {
                    CharacterId = characterId, 
                    MasterItemCode = masterItemCode, 
                    Amount = amount, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.AddCharacterItem(characterId, masterItemCode, amount, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// A single code identifies the reward, and it is passed on as given to the hook or to
        /// _api.
        /// </summary>
        public System.Func<ApplyUserAppRewardRequest, System.Collections.IEnumerator> ApplyUserAppRewardLogic { get; set; }
        public System.Collections.IEnumerator ApplyUserAppReward(int appRewardCode, System.Action<ApplyUserAppRewardResponse> success)
        {
            return ApplyUserAppReward(appRewardCode, success, null, null, null);
        }
        public System.Collections.IEnumerator ApplyUserAppReward(int appRewardCode, System.Action<ApplyUserAppRewardResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (ApplyUserAppRewardLogic != null)
            {
                return ApplyUserAppRewardLogic(new ApplyUserAppRewardRequest
                {
                    AppRewardCode = appRewardCode, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.ApplyUserAppReward(appRewardCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Shares its parameter shape with AcceptGuildRequest and CancelGuildRequest, but each has
        /// its own Logic property and request type. Intercepting one leaves the other two
        /// forwarding to _api.
        /// </summary>
        public System.Func<ApproveGuildRequestRequest, System.Collections.IEnumerator> ApproveGuildRequestLogic { get; set; }
        public System.Collections.IEnumerator ApproveGuildRequest(int characterId, int? guildRequestId, System.Action<ApproveGuildRequestResponse> success)
        {
            return ApproveGuildRequest(characterId, guildRequestId, success, null, null, null);
        }
        public System.Collections.IEnumerator ApproveGuildRequest(int characterId, int? guildRequestId, System.Action<ApproveGuildRequestResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (ApproveGuildRequestLogic != null)
            {
                return ApproveGuildRequestLogic(new ApproveGuildRequestRequest
                {
                    CharacterId = characterId, 
                    GuildRequestId = guildRequestId, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.ApproveGuildRequest(characterId, guildRequestId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// The box gacha contents, reset and status calls each have a separate hook. Setting one
        /// does not intercept the others, even though all three take the same characterId and
        /// gachaCode pair.
        /// </summary>
        public System.Func<BoxGachaContentsRequest, System.Collections.IEnumerator> BoxGachaContentsLogic { get; set; }
        public System.Collections.IEnumerator BoxGachaContents(int characterId, int gachaCode, System.Action<BoxGachaContentsResponse> success)
        {
            return BoxGachaContents(characterId, gachaCode, success, null, null, null);
        }
        public System.Collections.IEnumerator BoxGachaContents(int characterId, int gachaCode, System.Action<BoxGachaContentsResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (BoxGachaContentsLogic != null)
            {
                return BoxGachaContentsLogic(new BoxGachaContentsRequest
                {
                    CharacterId = characterId, 
                    GachaCode = gachaCode, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.BoxGachaContents(characterId, gachaCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// A substitute for reset can be installed while contents and status still reach _api, so
        /// test setups can mix real and substitute behavior across the three calls.
        /// </summary>
        public System.Func<BoxGachaResetRequest, System.Collections.IEnumerator> BoxGachaResetLogic { get; set; }
        public System.Collections.IEnumerator BoxGachaReset(int characterId, int gachaCode, System.Action<BoxGachaResetResponse> success)
        {
            return BoxGachaReset(characterId, gachaCode, success, null, null, null);
        }
        public System.Collections.IEnumerator BoxGachaReset(int characterId, int gachaCode, System.Action<BoxGachaResetResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (BoxGachaResetLogic != null)
            {
                return BoxGachaResetLogic(new BoxGachaResetRequest
                {
                    CharacterId = characterId, 
                    GachaCode = gachaCode, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.BoxGachaReset(characterId, gachaCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Status lookup hook, independent of the contents and reset hooks above it.
        /// </summary>
        public System.Func<BoxGachaStatusRequest, System.Collections.IEnumerator> BoxGachaStatusLogic { get; set; }
        public System.Collections.IEnumerator BoxGachaStatus(int characterId, int gachaCode, System.Action<BoxGachaStatusResponse> success)
        {
            return BoxGachaStatus(characterId, gachaCode, success, null, null, null);
        }
        public System.Collections.IEnumerator BoxGachaStatus(int characterId, int gachaCode, System.Action<BoxGachaStatusResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (BoxGachaStatusLogic != null)
            {
                return BoxGachaStatusLogic(new BoxGachaStatusRequest
                {
                    CharacterId = characterId, 
                    GachaCode = gachaCode, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.BoxGachaStatus(characterId, gachaCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// priceCp is taken from the caller and passed along unchanged. This wrapper does not
        /// compare it against any stored price.
        /// </summary>
        public System.Func<BuyShopItemRequest, System.Collections.IEnumerator> BuyShopItemLogic { get; set; }
        public System.Collections.IEnumerator BuyShopItem(int characterId, int lineupCode, int priceCp, System.Action<BuyShopItemResponse> success)
        {
            return BuyShopItem(characterId, lineupCode, priceCp, success, null, null, null);
        }
        public System.Collections.IEnumerator BuyShopItem(int characterId, int lineupCode, int priceCp, System.Action<BuyShopItemResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (BuyShopItemLogic != null)
            {
                return BuyShopItemLogic(new BuyShopItemRequest
                {
                    CharacterId = characterId, 
                    LineupCode = lineupCode, 
                    PriceCp = priceCp, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.BuyShopItem(characterId, lineupCode, priceCp, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Takes characterId and lineupCode but no price argument, unlike BuyShopItem, so its
        /// request has no price field to inspect.
        /// </summary>
        public System.Func<BuyTradeShopRequest, System.Collections.IEnumerator> BuyTradeShopLogic { get; set; }
        public System.Collections.IEnumerator BuyTradeShop(int characterId, int lineupCode, System.Action<BuyTradeShopResponse> success)
        {
            return BuyTradeShop(characterId, lineupCode, success, null, null, null);
        }
        public System.Collections.IEnumerator BuyTradeShop(int characterId, int lineupCode, System.Action<BuyTradeShopResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (BuyTradeShopLogic != null)
            {
                return BuyTradeShopLogic(new BuyTradeShopRequest
                {
                    CharacterId = characterId, 
                    LineupCode = lineupCode, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.BuyTradeShop(characterId, lineupCode, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Same nullable guildRequestId handling as the accept and approve calls, with its own
        /// independent hook.
        /// </summary>
        public System.Func<CancelGuildRequestRequest, System.Collections.IEnumerator> CancelGuildRequestLogic { get; set; }
        public System.Collections.IEnumerator CancelGuildRequest(int characterId, int? guildRequestId, System.Action<CancelGuildRequestResponse> success)
        {
            return CancelGuildRequest(characterId, guildRequestId, success, null, null, null);
        }
        public System.Collections.IEnumerator CancelGuildRequest(int characterId, int? guildRequestId, System.Action<CancelGuildRequestResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (CancelGuildRequestLogic != null)
            {
                return CancelGuildRequestLogic(new CancelGuildRequestRequest
                {
                    CharacterId = characterId, 
                    GuildRequestId = guildRequestId, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.CancelGuildRequest(characterId, guildRequestId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Both item ids are nullable and stay null when not given. The wrapper passes them through
        /// without judging what a null selection means.
        /// </summary>
        public System.Func<ChangeAvatarCustomizeRequest, System.Collections.IEnumerator> ChangeAvatarCustomizeLogic { get; set; }
        public System.Collections.IEnumerator ChangeAvatarCustomize(int characterId, int? hairMainCharacterItemId, int? faceMainCharacterItemId, System.Action<ChangeAvatarCustomizeResponse> success)
        {
            return ChangeAvatarCustomize(characterId, hairMainCharacterItemId, faceMainCharacterItemId, success, null, null, null);
        }
        public System.Collections.IEnumerator ChangeAvatarCustomize(int characterId, int? hairMainCharacterItemId, int? faceMainCharacterItemId, System.Action<ChangeAvatarCustomizeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (ChangeAvatarCustomizeLogic != null)
            {
                return ChangeAvatarCustomizeLogic(new ChangeAvatarCustomizeRequest
                {
                    CharacterId = characterId, 
                    HairMainCharacterItemId = hairMainCharacterItemId, 
                    FaceMainCharacterItemId = faceMainCharacterItemId, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.ChangeAvatarCustomize(characterId, hairMainCharacterItemId, faceMainCharacterItemId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Intercepts the widest call in this class: one character id plus a main id and a sub-id
        /// list for each of seven equipment slots.
        /// </summary>
        public System.Func<ChangeCharacterEquipmentRequest, System.Collections.IEnumerator> ChangeCharacterEquipmentLogic { get; set; }
        public System.Collections.IEnumerator ChangeCharacterEquipment(int characterId, int? headMainCharacterItemId, System.Collections.Generic.List<int?> headSubCharacterItemIdList, int? upperBodyMainCharacterItemId, System.Collections.Generic.List<int?> upperBodySubCharacterItemIdList, int? lowerBodyMainCharacterItemId, System.Collections.Generic.List<int?> lowerBodySubCharacterItemIdList, int? handsMainCharacterItemId, System.Collections.Generic.List<int?> handsSubCharacterItemIdList, int? feetMainCharacterItemId, System.Collections.Generic.List<int?> feetSubCharacterItemIdList, int? clubMainCharacterItemId, System.Collections.Generic.List<int?> clubSubCharacterItemIdList, int? accessoryMainCharacterItemId, System.Collections.Generic.List<int?> accessorySubCharacterItemIdList, System.Action<ChangeCharacterEquipmentResponse> success)
        {
            return ChangeCharacterEquipment(characterId, headMainCharacterItemId, headSubCharacterItemIdList, upperBodyMainCharacterItemId, upperBodySubCharacterItemIdList, lowerBodyMainCharacterItemId, lowerBodySubCharacterItemIdList, handsMainCharacterItemId, handsSubCharacterItemIdList, feetMainCharacterItemId, feetSubCharacterItemIdList, clubMainCharacterItemId, clubSubCharacterItemIdList, accessoryMainCharacterItemId, accessorySubCharacterItemIdList, success, null, null, null);
        }
        /// <summary>
        /// The short overload above lines up every argument position for position with this one, so
        /// adding or reordering a slot means changing both overloads, the request initializer and
        /// the forwarded call together.
        /// </summary>
        public System.Collections.IEnumerator ChangeCharacterEquipment(int characterId, int? headMainCharacterItemId, System.Collections.Generic.List<int?> headSubCharacterItemIdList, int? upperBodyMainCharacterItemId, System.Collections.Generic.List<int?> upperBodySubCharacterItemIdList, int? lowerBodyMainCharacterItemId, System.Collections.Generic.List<int?> lowerBodySubCharacterItemIdList, int? handsMainCharacterItemId, System.Collections.Generic.List<int?> handsSubCharacterItemIdList, int? feetMainCharacterItemId, System.Collections.Generic.List<int?> feetSubCharacterItemIdList, int? clubMainCharacterItemId, System.Collections.Generic.List<int?> clubSubCharacterItemIdList, int? accessoryMainCharacterItemId, System.Collections.Generic.List<int?> accessorySubCharacterItemIdList, System.Action<ChangeCharacterEquipmentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (ChangeCharacterEquipmentLogic != null)
            {
                // The lists are reference types, and assigning them copies only the reference. The
                // request holds the same list instances the caller passed, so changes the caller
                // makes afterwards are visible to the substitute. Null lists stay null.
                return ChangeCharacterEquipmentLogic(new ChangeCharacterEquipmentRequest
                {
                    CharacterId = characterId, 
                    HeadMainCharacterItemId = headMainCharacterItemId, 
                    HeadSubCharacterItemIdList = headSubCharacterItemIdList, 
                    UpperBodyMainCharacterItemId = upperBodyMainCharacterItemId, 
                    UpperBodySubCharacterItemIdList = upperBodySubCharacterItemIdList, 
                    LowerBodyMainCharacterItemId = lowerBodyMainCharacterItemId, 
                    LowerBodySubCharacterItemIdList = lowerBodySubCharacterItemIdList, 
                    HandsMainCharacterItemId = handsMainCharacterItemId, 
                    HandsSubCharacterItemIdList = handsSubCharacterItemIdList, 
                    FeetMainCharacterItemId = feetMainCharacterItemId, 
                    FeetSubCharacterItemIdList = feetSubCharacterItemIdList, 
                    ClubMainCharacterItemId = clubMainCharacterItemId, 
                    ClubSubCharacterItemIdList = clubSubCharacterItemIdList, 
                    AccessoryMainCharacterItemId = accessoryMainCharacterItemId, 
                    AccessorySubCharacterItemIdList = accessorySubCharacterItemIdList, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            // Forwards the same list references to _api, again without copying or checking for
            // null.
            return _api.ChangeCharacterEquipment(characterId, headMainCharacterItemId, headSubCharacterItemIdList, upperBodyMainCharacterItemId, upperBodySubCharacterItemIdList, lowerBodyMainCharacterItemId, lowerBodySubCharacterItemIdList, handsMainCharacterItemId, handsSubCharacterItemIdList, feetMainCharacterItemId, feetSubCharacterItemIdList, clubMainCharacterItemId, clubSubCharacterItemIdList, accessoryMainCharacterItemId, accessorySubCharacterItemIdList, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Intercepts renaming. characterId and name go into the request as given, with no
        /// validation here.
        /// </summary>
        public System.Func<ChangeCharacterNameRequest, System.Collections.IEnumerator> ChangeCharacterNameLogic { get; set; }
        public System.Collections.IEnumerator ChangeCharacterName(int characterId, string name, System.Action<ChangeCharacterNameResponse> success)
        {
            return ChangeCharacterName(characterId, name, success, null, null, null);
        }
        public System.Collections.IEnumerator ChangeCharacterName(int characterId, string name, System.Action<ChangeCharacterNameResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (ChangeCharacterNameLogic != null)
            {
                return ChangeCharacterNameLogic(new ChangeCharacterNameRequest
                {
                    CharacterId = characterId, 
                    Name = name, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.ChangeCharacterName(characterId, name, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Carries two character ids, characterId and promotedCharacterId. Both are passed through
        /// with no check that they differ, and membershipType stays a raw int.
        /// </summary>
        public System.Func<ChangeMembershipTypeRequest, System.Collections.IEnumerator> ChangeMembershipTypeLogic { get; set; }
        public System.Collections.IEnumerator ChangeMembershipType(int guildId, int characterId, int promotedCharacterId, int membershipType, System.Action<ChangeMembershipTypeResponse> success)
        {
            return ChangeMembershipType(guildId, characterId, promotedCharacterId, membershipType, success, null, null, null);
        }
        public System.Collections.IEnumerator ChangeMembershipType(int guildId, int characterId, int promotedCharacterId, int membershipType, System.Action<ChangeMembershipTypeResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (ChangeMembershipTypeLogic != null)
            {
                return ChangeMembershipTypeLogic(new ChangeMembershipTypeRequest
                {
                    GuildId = guildId, 
                    CharacterId = characterId, 
                    PromotedCharacterId = promotedCharacterId, 
                    MembershipType = membershipType, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.ChangeMembershipType(guildId, characterId, promotedCharacterId, membershipType, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// The comment text is passed unchanged to the substitute or to _api, so null or empty
        /// strings are not filtered here.
        /// </summary>
        public System.Func<ChangeReplayBattleCommentRequest, System.Collections.IEnumerator> ChangeReplayBattleCommentLogic { get; set; }
        public System.Collections.IEnumerator ChangeReplayBattleComment(int characterId, string comment, System.Action<ChangeReplayBattleCommentResponse> success)
        {
            return ChangeReplayBattleComment(characterId, comment, success, null, null, null);
        }
        public System.Collections.IEnumerator ChangeReplayBattleComment(int characterId, string comment, System.Action<ChangeReplayBattleCommentResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (ChangeReplayBattleCommentLogic != null)
            {
                return ChangeReplayBattleCommentLogic(new ChangeReplayBattleCommentRequest
                {
                    CharacterId = characterId, 
                    Comment = comment, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.ChangeReplayBattleComment(characterId, comment, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Only characterId is sent. The returned list reaches the caller solely through the
        /// success callback of the chosen source.
        /// </summary>
        public System.Func<CharacterUnlockedHoleListRequest, System.Collections.IEnumerator> CharacterUnlockedHoleListLogic { get; set; }
        public System.Collections.IEnumerator CharacterUnlockedHoleList(int characterId, System.Action<CharacterUnlockedHoleListResponse> success)
        {
            return CharacterUnlockedHoleList(characterId, success, null, null, null);
        }
        public System.Collections.IEnumerator CharacterUnlockedHoleList(int characterId, System.Action<CharacterUnlockedHoleListResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (CharacterUnlockedHoleListLogic != null)
            {
                return CharacterUnlockedHoleListLogic(new CharacterUnlockedHoleListRequest
                {
                    CharacterId = characterId, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.CharacterUnlockedHoleList(characterId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Pairs a characterId with a holeId. Both are plain ints passed straight through.
        /// </summary>
        public System.Func<CheckClearHoleRequest, System.Collections.IEnumerator> CheckClearHoleLogic { get; set; }
        public System.Collections.IEnumerator CheckClearHole(int characterId, int holeId, System.Action<CheckClearHoleResponse> success)
        {
            return CheckClearHole(characterId, holeId, success, null, null, null);
        }
        public System.Collections.IEnumerator CheckClearHole(int characterId, int holeId, System.Action<CheckClearHoleResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (CheckClearHoleLogic != null)
            {
                return CheckClearHoleLogic(new CheckClearHoleRequest
                {
                    CharacterId = characterId, 
                    HoleId = holeId, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.CheckClearHole(characterId, holeId, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Takes an event code and a stage number besides the character. The three values map
        /// one-to-one onto the request fields.
        /// </summary>
        public System.Func<ClearTrialEventStageRequest, System.Collections.IEnumerator> ClearTrialEventStageLogic { get; set; }
        public System.Collections.IEnumerator ClearTrialEventStage(int characterId, int masterTrialEventCode, int stageNumber, System.Action<ClearTrialEventStageResponse> success)
        {
            return ClearTrialEventStage(characterId, masterTrialEventCode, stageNumber, success, null, null, null);
        }
        public System.Collections.IEnumerator ClearTrialEventStage(int characterId, int masterTrialEventCode, int stageNumber, System.Action<ClearTrialEventStageResponse> success, RpcErrorHandler error, System.Action throwIfCancelRequested, System.Action<float> reportProgress)
        {
            if (ClearTrialEventStageLogic != null)
            {
                return ClearTrialEventStageLogic(new ClearTrialEventStageRequest
                {
                    CharacterId = characterId, 
                    MasterTrialEventCode = masterTrialEventCode, 
                    StageNumber = stageNumber, 
                    Success = success, 
                    Error = error ?? ErrorHandler
                });
            }
            return _api.ClearTrialEventStage(characterId, masterTrialEventCode, stageNumber, success, error ?? ErrorHandler, throwIfCancelRequested, reportProgress);
        }
        /// <summary>
        /// Hook for the non-event trial stage call. It is independent of ClearTrialEventStageLogic,
        /// so each must be set separately.
        /// </summary>
        public System.Func<ClearTrialStageRequest, System.Collections.IEnumerator> ClearTrialStageLogic { get; set; }
        /// <summary>
        /// Passes null for error, cancellation and progress to the six-argument overload. Any error
        /// handling then falls back to ErrorHandler, and so to the handler held by _api.
        /// </summary>
        public System.Collections.IEnumerator ClearTrialStage(int characterId, int stageNumber, System.Action<ClearTrialStageResponse> success)
        {
            return ClearTrialStage(characterId, stageNumber, success, null, null, null);
        }
	}
}
