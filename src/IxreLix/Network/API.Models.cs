/*
 * Wraps server endpoints as Unity-style coroutine methods, each posting a JSON argument object to
 * a path under BaseUrl and turning the reply into a typed response object. Every endpoint comes as
 * a pair: a short overload that passes null for the error handler, cancellation check and progress
 * reporter, and a full overload that does the work. The full overload builds the arguments and
 * runs PostTextFromWww step by step, yielding each step to its own caller. It then either reports
 * a transport failure through the error handler or hands the reply text to ParseResponse with a
 * mapping lambda. Shared settings such as BaseUrl, ErrorHandler and DefaultErrorMessage are read
 * while each request runs, so they should be set before a call starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace IxreLix.Network
{
	public partial class API: APIInterface
	{

		/// <summary>
		/// String codes handed to the error handler as its first argument; in the methods here only
		/// RESTART is passed, and only for a failed transport step.
		/// </summary>
		public const string RESTART			= "RESTART";
		public const string RETENTION		= "RETENTION";
		public const string TRANSITION		= "TRANSITION";
		public const string RELOAD			= "RELOAD";

		/// <summary>
		/// Optional hook used by Validate; when it is null, Validate returns its input unchanged.
		/// </summary>
		public Func<string, string> CustomValidator;

		/// <summary>
		/// Both URLs get the /v1 suffix here, so a base of host becomes host/v1. When baseSecureUrl
		/// is null the plain base is reused, so both properties end up equal.
		/// </summary>
		public API(string baseUrl, string baseSecureUrl)
		{
			BaseUrl									= baseUrl + "/v1";
			BaseSecureUrl							= (baseSecureUrl ?? baseUrl) + "/v1";
			// Starts empty, so in release builds a transport failure produces an empty message
			// unless DefaultErrorMessage is set later.
			DefaultErrorMessage						= string.Empty;

			// These importers are registered on LitJson's static mapper, so they affect the whole
			// process and not just this instance. They let JSON integers map into double, nullable
			// double and nullable int targets, such as the List<Nullable<int>> targets built in
			// the box gacha replies.
			LitJson.JsonMapper.RegisterImporter<int, Nullable<double>>(x => x);
			LitJson.JsonMapper.RegisterImporter<int, double>(x => x);
			LitJson.JsonMapper.RegisterImporter<int, Nullable<int>>(x => x);
		}

		/// <summary>
		/// Holds key/value pairs set through AddCommonParameter; a key added twice keeps only the
		/// later value.
		/// </summary>
		private Dictionary<string, string> commonParameterList = new Dictionary<string, string>();

		/// <summary>
		/// Raised through RaiseResponded, which first checks whether there are any subscribers.
		/// </summary>
		public event Action<LitJson.JsonData> Responded;

		public string BaseUrl { get; set; }
		public string BaseSecureUrl { get; set; }
		public RpcLogger Logger { get; set; }
		/// <summary>
		/// Does nothing when no Logger is set, so callers need no null check of their own.
		/// </summary>
		private void Log(string log)
		{
			if (Logger != null)
				Logger(log);
		}
		private void RaiseResponded(LitJson.JsonData jsonData)
		{
			if (Responded != null)
				Responded(jsonData);
		}
		/// <summary>
		/// Returns the source untouched unless CustomValidator is set; in that case the validator's
		/// result is returned in its place, even if it is null.
		/// </summary>
		private string Validate(string source)
		{
			if (CustomValidator != null)
				return CustomValidator(source);
			return source;
		}
		
		public string SessionToken { get; set; }
		public ResponseHeadersReceived OnResponseHeadersReceived { get; set; }


		/// <summary>
		/// Uses the indexer, so an existing key is overwritten instead of throwing as
		/// Dictionary.Add would.
		/// </summary>
		public void AddCommonParameter(string key, string value)
		{
			commonParameterList[key] = value;
		}

		/// <summary>
		/// Returns the removed value, or an empty string when the key is absent. An absent key and
		/// a stored empty value therefore look the same to the caller.
		/// </summary>
		public string RemoveCommonParameter(string key)
		{
			string value = string.Empty;
			if (commonParameterList.ContainsKey(key))
			{
				value = commonParameterList[key];
				commonParameterList.Remove(key);
			}
			return value;
		}

		public string DefaultErrorMessage { get; set; }

		/// <summary>
		/// Used as the fallback for calls made without their own handler; it is read after each
		/// request completes, not when the call begins.
		/// </summary>
		public RpcErrorHandler ErrorHandler { get; set; }

		/// <summary>
		/// Adds '?' only to an exactly empty string and '&amp;' otherwise: an empty string becomes
		/// ?, and ?a=1 becomes ?a=1&amp;. A null source does not equal string.Empty, so it yields
		/// &amp; on its own.
		/// </summary>
		private string AddQueryDelimiter(string source)
		{
			if (source == string.Empty)
				source += "?";
			else
				source += "&";
			return source;
		}

		/// <summary>
		/// Short form: with no per-call handler, failures go to ErrorHandler, and there is no
		/// cancellation check or progress reporting.
		/// </summary>
		public IEnumerator CheckVersion(Nullable<int> os, int version, Action<CheckVersionResponse> success)
		{
			return CheckVersion(os, version, success, null, null, null);
		}
		/// <summary>
		/// Posts the client os and version to the version-check path and maps apiUrl and assetUrl
		/// from the reply as strings.
		/// </summary>
		public IEnumerator CheckVersion(Nullable<int> os, int version, Action<CheckVersionResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/sessions/checkversion";
			LitJson.JsonData args = new LitJson.JsonData();
			// os is sent only when it has a value. With os null and version 3, the body holds only
			// version, and no os key is sent at all.
			if (os.HasValue)args["os"] = os.HasValue ? new LitJson.JsonData(os.Value) : default(LitJson.JsonData);
			args["version"] = new LitJson.JsonData(version);
			// Both stay null until the transfer reports; errorText is checked first below, so when
			// it is set any text is ignored.
			string text = null;
			string errorText = null;
			// The two lambdas store the reply text or the failure text in the locals above; these
			// are read only after the loop below has run the request to its end.
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			// Each transfer step is passed up to the caller, so this method must itself be run as
			// a coroutine. The code after the loop runs only once the inner sequence finishes.
			foreach (object step in w)
				yield return step;
			// A handler passed to this call takes priority; the shared ErrorHandler is used only
			// when none was passed.
			if (error == null)
				error = ErrorHandler;
			// A transport failure is reported with the RESTART code and -1. In debug builds the
			// message also carries the full URL, the JSON body and the raw failure text after
			// DefaultErrorMessage; release builds get DefaultErrorMessage alone.
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				// Ending here keeps ParseResponse from running with a null reply text.
				yield break;
			}
			// ParseResponse receives the endpoint name, the reply text, the mapping lambda and
			// both callbacks, and handles the result from there. The lambda only turns the parsed
			// JSON into the response type.
			this.ParseResponse("CheckVersion", text, jsonData => new CheckVersionResponse {
				ApiUrl = (string)jsonData.GetValueOrDefault("apiUrl"), 
				AssetUrl = (string)jsonData.GetValueOrDefault("assetUrl"), 
			}, success, error);
		}
		public IEnumerator Login(string token, Action<LoginResponse> success)
		{
			return Login(token, success, null, null, null);
		}
		/// <summary>
		/// Sends a single token field; the reply's userInfo node is turned into a UserInfo through
		/// UserInfo.Create.
		/// </summary>
		public IEnumerator Login(string token, Action<LoginResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/sessions/login";
			LitJson.JsonData args = new LitJson.JsonData();
			args["token"] = new LitJson.JsonData(token);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("Login", text, jsonData => new LoginResponse {
				UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")), 
			}, success, error);
		}
		public IEnumerator Logout(Action<LogoutResponse> success)
		{
			return Logout(success, null, null, null);
		}
		/// <summary>
		/// Posts an empty JSON object. The response type has no fields, so the reply only tells
		/// whether the call completed or failed.
		/// </summary>
		public IEnumerator Logout(Action<LogoutResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/sessions/logout";
			LitJson.JsonData args = new LitJson.JsonData();
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("Logout", text, jsonData => new LogoutResponse {
			}, success, error);
		}
		public IEnumerator SanitizeCharacterName(string name, Action<SanitizeCharacterNameResponse> success)
		{
			return SanitizeCharacterName(name, success, null, null, null);
		}
		/// <summary>
		/// Sends the given name and reads back the sanitizedName string from the reply.
		/// </summary>
		public IEnumerator SanitizeCharacterName(string name, Action<SanitizeCharacterNameResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/characters/check_name";
			LitJson.JsonData args = new LitJson.JsonData();
			args["name"] = new LitJson.JsonData(name);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("SanitizeCharacterName", text, jsonData => new SanitizeCharacterNameResponse {
				SanitizedName = (string)jsonData.GetValueOrDefault("sanitizedName"), 
			}, success, error);
		}
		public IEnumerator TapGameStart(Action<TapGameStartResponse> success)
		{
			return TapGameStart(success, null, null, null);
		}
		/// <summary>
		/// Follows the same empty-body, field-less pattern as Logout, posted to the game-start
		/// path.
		/// </summary>
		public IEnumerator TapGameStart(Action<TapGameStartResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/sessions/gamestart";
			LitJson.JsonData args = new LitJson.JsonData();
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("TapGameStart", text, jsonData => new TapGameStartResponse {
			}, success, error);
		}
		public IEnumerator VideoEventLog(int userId, int characterId, int status, Action<VideoEventLogResponse> success)
		{
			return VideoEventLog(userId, characterId, status, success, null, null, null);
		}
		/// <summary>
		/// All three ids are required ints and are always sent. The reply's status is read as a
		/// string, although the request's status is an int.
		/// </summary>
		public IEnumerator VideoEventLog(int userId, int characterId, int status, Action<VideoEventLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/video_ad/video_event_log";
			LitJson.JsonData args = new LitJson.JsonData();
			args["userId"] = new LitJson.JsonData(userId);
			args["characterId"] = new LitJson.JsonData(characterId);
			args["status"] = new LitJson.JsonData(status);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("VideoEventLog", text, jsonData => new VideoEventLogResponse {
				Status = (string)jsonData.GetValueOrDefault("status"), 
			}, success, error);
		}
		/// <summary>
		/// Short form; guildRequestId may still be null here, which leaves it out of the body.
		/// </summary>
		public IEnumerator AcceptGuildRequest(int characterId, Nullable<int> guildRequestId, Action<AcceptGuildRequestResponse> success)
		{
			return AcceptGuildRequest(characterId, guildRequestId, success, null, null, null);
		}
		/// <summary>
		/// guildRequestId is optional: when it is null, only characterId is sent. The approve and
		/// cancel calls below follow the same request rule and reply shape.
		/// </summary>
		public IEnumerator AcceptGuildRequest(int characterId, Nullable<int> guildRequestId, Action<AcceptGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/guild_requests/accept";
			LitJson.JsonData args = new LitJson.JsonData();
			args["characterId"] = new LitJson.JsonData(characterId);
			if (guildRequestId.HasValue)args["guildRequestId"] = guildRequestId.HasValue ? new LitJson.JsonData(guildRequestId.Value) : default(LitJson.JsonData);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			// The reply's success entry is cast to bool.
			this.ParseResponse("AcceptGuildRequest", text, jsonData => new AcceptGuildRequestResponse {
				Success = (bool)jsonData.GetValueOrDefault("success"), 
			}, success, error);
		}
		public IEnumerator AddCharacterItem(int characterId, int masterItemCode, int amount, Action<AddCharacterItemResponse> success)
		{
			return AddCharacterItem(characterId, masterItemCode, amount, success, null, null, null);
		}
		/// <summary>
		/// Sends the character, item code and amount. The reply's items node is built into a list
		/// through CharacterItemInfo.CreateList.
		/// </summary>
		public IEnumerator AddCharacterItem(int characterId, int masterItemCode, int amount, Action<AddCharacterItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/inventory/add";
			LitJson.JsonData args = new LitJson.JsonData();
			args["characterId"] = new LitJson.JsonData(characterId);
			args["masterItemCode"] = new LitJson.JsonData(masterItemCode);
			args["amount"] = new LitJson.JsonData(amount);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("AddCharacterItem", text, jsonData => new AddCharacterItemResponse {
				Items = CharacterItemInfo.CreateList(jsonData.GetValueOrDefault("items")), 
			}, success, error);
		}
		public IEnumerator ApplyUserAppReward(int appRewardCode, Action<ApplyUserAppRewardResponse> success)
		{
			return ApplyUserAppReward(appRewardCode, success, null, null, null);
		}
		/// <summary>
		/// Sends the reward code and reads the appRewardCode entry back from the reply as a
		/// nullable int.
		/// </summary>
		public IEnumerator ApplyUserAppReward(int appRewardCode, Action<ApplyUserAppRewardResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/users/apply_app_reward";
			LitJson.JsonData args = new LitJson.JsonData();
			args["appRewardCode"] = new LitJson.JsonData(appRewardCode);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("ApplyUserAppReward", text, jsonData => new ApplyUserAppRewardResponse {
				AppRewardCode = (Nullable<int>)jsonData.GetValueOrDefault("appRewardCode"), 
			}, success, error);
		}
		public IEnumerator ApproveGuildRequest(int characterId, Nullable<int> guildRequestId, Action<ApproveGuildRequestResponse> success)
		{
			return ApproveGuildRequest(characterId, guildRequestId, success, null, null, null);
		}
		/// <summary>
		/// Same request and reply shape as AcceptGuildRequest, posted to the approve path.
		/// </summary>
		public IEnumerator ApproveGuildRequest(int characterId, Nullable<int> guildRequestId, Action<ApproveGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/guild_requests/approve";
			LitJson.JsonData args = new LitJson.JsonData();
			args["characterId"] = new LitJson.JsonData(characterId);
			if (guildRequestId.HasValue)args["guildRequestId"] = guildRequestId.HasValue ? new LitJson.JsonData(guildRequestId.Value) : default(LitJson.JsonData);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("ApproveGuildRequest", text, jsonData => new ApproveGuildRequestResponse {
				Success = (bool)jsonData.GetValueOrDefault("success"), 
			}, success, error);
		}
		public IEnumerator BoxGachaContents(int characterId, int gachaCode, Action<BoxGachaContentsResponse> success)
		{
			return BoxGachaContents(characterId, gachaCode, success, null, null, null);
		}
		/// <summary>
		/// Reads boxContents by serialising that JSON node back to text and mapping it to a list of
		/// nullable ints. If the key is absent, the list is null rather than empty.
		/// </summary>
		public IEnumerator BoxGachaContents(int characterId, int gachaCode, Action<BoxGachaContentsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/gacha/box_contents";
			LitJson.JsonData args = new LitJson.JsonData();
			args["characterId"] = new LitJson.JsonData(characterId);
			args["gachaCode"] = new LitJson.JsonData(gachaCode);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("BoxGachaContents", text, jsonData => new BoxGachaContentsResponse {
				BoxContents = (jsonData.ContainsKey("boxContents") ? LitJson.JsonMapper.ToObject<List<Nullable<int>>>(jsonData["boxContents"].ToJson()) : null), 
			}, success, error);
		}
		public IEnumerator BoxGachaReset(int characterId, int gachaCode, Action<BoxGachaResetResponse> success)
		{
			return BoxGachaReset(characterId, gachaCode, success, null, null, null);
		}
		/// <summary>
		/// Returns only the reset flag from the reply, cast to bool.
		/// </summary>
		public IEnumerator BoxGachaReset(int characterId, int gachaCode, Action<BoxGachaResetResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/gacha/box_reset";
			LitJson.JsonData args = new LitJson.JsonData();
			args["characterId"] = new LitJson.JsonData(characterId);
			args["gachaCode"] = new LitJson.JsonData(gachaCode);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("BoxGachaReset", text, jsonData => new BoxGachaResetResponse {
				Reset = (bool)jsonData.GetValueOrDefault("reset"), 
			}, success, error);
		}
		public IEnumerator BoxGachaStatus(int characterId, int gachaCode, Action<BoxGachaStatusResponse> success)
		{
			return BoxGachaStatus(characterId, gachaCode, success, null, null, null);
		}
		/// <summary>
		/// boxTotal and boxContents are each mapped the same way as in BoxGachaContents. Each is
		/// null when its own key is missing, so one can be present without the other.
		/// </summary>
		public IEnumerator BoxGachaStatus(int characterId, int gachaCode, Action<BoxGachaStatusResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/gacha/box_status";
			LitJson.JsonData args = new LitJson.JsonData();
			args["characterId"] = new LitJson.JsonData(characterId);
			args["gachaCode"] = new LitJson.JsonData(gachaCode);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("BoxGachaStatus", text, jsonData => new BoxGachaStatusResponse {
				BoxTotal = (jsonData.ContainsKey("boxTotal") ? LitJson.JsonMapper.ToObject<List<Nullable<int>>>(jsonData["boxTotal"].ToJson()) : null), 
				BoxContents = (jsonData.ContainsKey("boxContents") ? LitJson.JsonMapper.ToObject<List<Nullable<int>>>(jsonData["boxContents"].ToJson()) : null), 
			}, success, error);
		}
		public IEnumerator BuyShopItem(int characterId, int lineupCode, int priceCp, Action<BuyShopItemResponse> success)
		{
			return BuyShopItem(characterId, lineupCode, priceCp, success, null, null, null);
		}
		/// <summary>
		/// Posts priceCp along with the lineup code. The reply carries characterItems, userInfo and
		/// characterInfo nodes, each built by its own helper, with the items as a list.
		/// </summary>
		public IEnumerator BuyShopItem(int characterId, int lineupCode, int priceCp, Action<BuyShopItemResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/shop/buy/item";
			LitJson.JsonData args = new LitJson.JsonData();
			args["characterId"] = new LitJson.JsonData(characterId);
			args["lineupCode"] = new LitJson.JsonData(lineupCode);
			args["priceCp"] = new LitJson.JsonData(priceCp);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("BuyShopItem", text, jsonData => new BuyShopItemResponse {
				CharacterItems = CharacterItemInfo.CreateList(jsonData.GetValueOrDefault("characterItems")), 
				UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")), 
				CharacterInfo = CharacterInfo.Create(jsonData.GetValueOrDefault("characterInfo")), 
			}, success, error);
		}
		public IEnumerator BuyTradeShop(int characterId, int lineupCode, Action<BuyTradeShopResponse> success)
		{
			return BuyTradeShop(characterId, lineupCode, success, null, null, null);
		}
		/// <summary>
		/// Here characterItems goes through CharacterItemInfo.Create rather than CreateList, so the
		/// response holds whatever Create builds from that node.
		/// </summary>
		public IEnumerator BuyTradeShop(int characterId, int lineupCode, Action<BuyTradeShopResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/trade_shop/buy";
			LitJson.JsonData args = new LitJson.JsonData();
			args["characterId"] = new LitJson.JsonData(characterId);
			args["lineupCode"] = new LitJson.JsonData(lineupCode);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("BuyTradeShop", text, jsonData => new BuyTradeShopResponse {
				CharacterItems = CharacterItemInfo.Create(jsonData.GetValueOrDefault("characterItems")), 
				UserInfo = UserInfo.Create(jsonData.GetValueOrDefault("userInfo")), 
			}, success, error);
		}
		public IEnumerator CancelGuildRequest(int characterId, Nullable<int> guildRequestId, Action<CancelGuildRequestResponse> success)
		{
			return CancelGuildRequest(characterId, guildRequestId, success, null, null, null);
		}
		/// <summary>
		/// Uses the same optional guildRequestId rule as AcceptGuildRequest and reads back the same
		/// success flag.
		/// </summary>
		public IEnumerator CancelGuildRequest(int characterId, Nullable<int> guildRequestId, Action<CancelGuildRequestResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/guild_requests/cancel";
			LitJson.JsonData args = new LitJson.JsonData();
			args["characterId"] = new LitJson.JsonData(characterId);
			if (guildRequestId.HasValue)args["guildRequestId"] = guildRequestId.HasValue ? new LitJson.JsonData(guildRequestId.Value) : default(LitJson.JsonData);
			string text = null;
			string errorText = null;
			IEnumerable w = PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => { text = x; }, x => { errorText = x; });
			foreach (object step in w)
				yield return step;
			if (error == null)
				error = ErrorHandler;
			if (errorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + errorText : string.Empty), null);
				yield break;
			}
			this.ParseResponse("CancelGuildRequest", text, jsonData => new CancelGuildRequestResponse {
				Success = (bool)jsonData.GetValueOrDefault("success"), 
			}, success, error);
		}
	}
}
