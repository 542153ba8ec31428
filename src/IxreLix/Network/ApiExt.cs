/*
 * Wraps a set of list-style server calls as Unity coroutines. Each one posts a JSON argument
 * object to BaseUrl plus a fixed path and turns the reply text into a typed response object. Every
 * full overload runs the same sequence: build args, run PostTextFromWww while re-yielding each of
 * its steps, choose an error handler, then either report the transport error or hand the text to
 * ParseResponse. ParseResponse receives a lambda that copies named JSON fields onto the response,
 * along with the success and error callbacks. The short overloads pass null for the error handler,
 * the cancel check and the progress callback, so the shared ErrorHandler receives their failures.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;

namespace IxreLix.Network
{
    public partial class API : APIInterface
    {
		/// <summary>
		/// Short form that forwards to the full overload with null error handler, cancel check and
		/// progress callback. Because error is null, the full overload swaps in ErrorHandler once
		/// the request has finished.
		/// </summary>
		public IEnumerator ListBillings(int characterId, int storeType, Action<ListBillingsResponse> success)
		{
			return ListBillings(characterId, storeType, success, null, null, null);
		}

		/// <summary>
		/// Full form. Results come back only through the success or error callbacks, so a caller
		/// must run the returned enumerator to its end, for example as a coroutine, before either
		/// callback can fire.
		/// </summary>
		public IEnumerator ListBillings(int characterId, int storeType, Action<ListBillingsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/billing/list";

			// Builds the request body. With characterId 7 and storeType 2, the posted object holds
			// the two keys characterId = 7 and storeType = 2.
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["storeType"] = storeType;

			// Both locals are set only from inside the callbacks handed to PostTextFromWww. They
			// stay null until it invokes one, which is why they are read only after the loop below
			// has run out.
			string responseText = null;
			string rpcErrorText = null;
			// Re-yields every step of the inner request so that whatever drives this coroutine
			// also waits on the request. The cancel check and progress callback are passed through
			// unchanged, so a null from the short overload reaches PostTextFromWww as null.
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			// The handler is resolved here, after the request, because both the transport-error
			// branch below and ParseResponse need a non-null handler.
			if (error == null)
			{
				error = ErrorHandler;
			}

			// A non-null rpcErrorText takes precedence even if responseText was also set. The
			// method reports it and stops, so ParseResponse never sees that reply.
			if (rpcErrorText != null)
			{
				// In debug builds the message appends the full URL, the serialized args and the
				// raw error text to DefaultErrorMessage. In other builds the condition yields an
				// empty string, so only DefaultErrorMessage is shown. RESTART and -1 are passed as
				// they stand.
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// The method name is passed as a string alongside the raw text. The lambda only runs
			// on parsed data and fills Billings from the billings field.
			ParseResponse("ListBillings", responseText, (JsonData jsonData) => new ListBillingsResponse
			{
					Billings = MasterBillingInfo.CreateList(jsonData.GetValueOrDefault("billings")),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers. Failures go to ErrorHandler.
		/// </summary>
		public IEnumerator ListCharacterEquipment(int characterId, Action<ListCharacterEquipmentResponse> success)
		{
			return ListCharacterEquipment(characterId, success, null, null, null);
		}

		public IEnumerator ListCharacterEquipment(int characterId, Action<ListCharacterEquipmentResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// The same request and error sequence as ListBillings, against a different path and
			// with a single argument.
			string path = "/equipment/list";

			JsonData args = new JsonData();
			args["characterId"] = characterId;

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// Unlike the list calls, the reply field characterEquipmentInfo becomes one object via
			// Create rather than a list.
			ParseResponse("ListCharacterEquipment", responseText, (JsonData jsonData) => new ListCharacterEquipmentResponse
			{
					CharacterEquipmentInfo = CharacterEquipmentInfo.Create(jsonData.GetValueOrDefault("characterEquipmentInfo")),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers.
		/// </summary>
		public IEnumerator ListCharacterItems(int characterId, Action<ListCharacterItemsResponse> success)
		{
			return ListCharacterItems(characterId, success, null, null, null);
		}

		public IEnumerator ListCharacterItems(int characterId, Action<ListCharacterItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// Posts only characterId. The reply's items field becomes a list of CharacterItemInfo.
			string path = "/inventory/list";

			JsonData args = new JsonData();
			args["characterId"] = characterId;

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			ParseResponse("ListCharacterItems", responseText, (JsonData jsonData) => new ListCharacterItemsResponse
			{
					Items = CharacterItemInfo.CreateList(jsonData.GetValueOrDefault("items")),
			}, success, error);
		}

		/// <summary>
		/// Short form taking no request arguments. It also passes null handlers.
		/// </summary>
		public IEnumerator ListEnabledFeatures(Action<ListEnabledFeaturesResponse> success)
		{
			return ListEnabledFeatures(success, null, null, null);
		}

		public IEnumerator ListEnabledFeatures(Action<ListEnabledFeaturesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/features/enabled";

			// No keys are added, so the request carries an argument object with no fields. The
			// debug error branch still serializes this object with ToJson.
			JsonData args = new JsonData();

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// Features is filled from the features field of the reply.
			ParseResponse("ListEnabledFeatures", responseText, (JsonData jsonData) => new ListEnabledFeaturesResponse
			{
					Features = FeatureFlagInfo.CreateList(jsonData.GetValueOrDefault("features")),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers. Both ids go through unchanged.
		/// </summary>
		public IEnumerator ListEquipmentByAttachPoint(int characterId, int attachPoint, Action<ListEquipmentByAttachPointResponse> success)
		{
			return ListEquipmentByAttachPoint(characterId, attachPoint, success, null, null, null);
		}

		public IEnumerator ListEquipmentByAttachPoint(int characterId, int attachPoint, Action<ListEquipmentByAttachPointResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/inventory/equipment";

			// With characterId 7 and attachPoint 2, the body holds both keys. The reply's
			// characterItems field yields the same CharacterItemInfo list type that
			// ListCharacterItems builds.
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["attachPoint"] = attachPoint;

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			ParseResponse("ListEquipmentByAttachPoint", responseText, (JsonData jsonData) => new ListEquipmentByAttachPointResponse
			{
					CharacterItems = CharacterItemInfo.CreateList(jsonData.GetValueOrDefault("characterItems")),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers. Here page is a plain int, so it is always sent.
		/// </summary>
		public IEnumerator ListGachaLog(int characterId, int page, Action<ListGachaLogResponse> success)
		{
			return ListGachaLog(characterId, page, success, null, null, null);
		}

		public IEnumerator ListGachaLog(int characterId, int page, Action<ListGachaLogResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/gacha/log";

			// Unlike the guild message and present box calls, page is required here and always
			// written into args.
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["page"] = page;

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// Two fields come from one reply: the gachaLog list, and pages cast to int. Pages is
			// read from the same reply that holds the log entries.
			ParseResponse("ListGachaLog", responseText, (JsonData jsonData) => new ListGachaLogResponse
			{
					GachaLog = GachaLogInfo.CreateList(jsonData.GetValueOrDefault("gachaLog")),
					Pages = (int)jsonData.GetValueOrDefault("pages"),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers.
		/// </summary>
		public IEnumerator ListGuildInvitations(int characterId, Action<ListGuildInvitationsResponse> success)
		{
			return ListGuildInvitations(characterId, success, null, null, null);
		}

		public IEnumerator ListGuildInvitations(int characterId, Action<ListGuildInvitationsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// Sends only characterId. The reply's inviteList becomes GuildRequestInfo entries, the
			// same type that ListGuildRequests uses for its InviteList.
			string path = "/guild_requests/invitations";

			JsonData args = new JsonData();
			args["characterId"] = characterId;

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			ParseResponse("ListGuildInvitations", responseText, (JsonData jsonData) => new ListGuildInvitationsResponse
			{
					InviteList = GuildRequestInfo.CreateList(jsonData.GetValueOrDefault("inviteList")),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers. This call is keyed by guildId, not by a character.
		/// </summary>
		public IEnumerator ListGuildMembers(int guildId, Action<ListGuildMembersResponse> success)
		{
			return ListGuildMembers(guildId, success, null, null, null);
		}

		public IEnumerator ListGuildMembers(int guildId, Action<ListGuildMembersResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// The body holds only guildId. Members are parsed as CharacterInfo, the same type
			// ListInvitableCharacters returns.
			string path = "/guild/members";

			JsonData args = new JsonData();
			args["guildId"] = guildId;

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// The member list and the specialInvitationsCount integer are both read from one
			// reply.
			ParseResponse("ListGuildMembers", responseText, (JsonData jsonData) => new ListGuildMembersResponse
			{
					GuildMembers = CharacterInfo.CreateList(jsonData.GetValueOrDefault("guildMembers")),
					SpecialInvitationsCount = (int)jsonData.GetValueOrDefault("specialInvitationsCount"),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers. A null page is kept as null and passed on unchanged.
		/// </summary>
		public IEnumerator ListGuildMessages(int guildId, int characterId, int? page, Action<ListGuildMessagesResponse> success)
		{
			return ListGuildMessages(guildId, characterId, page, success, null, null, null);
		}

		public IEnumerator ListGuildMessages(int guildId, int characterId, int? page, Action<ListGuildMessagesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/guildmessages/list";

			// Both guildId and characterId are always sent. The page key is added only when a
			// value is present.
			JsonData args = new JsonData();
			args["guildId"] = guildId;
			args["characterId"] = characterId;
			// When page is null the key is left out of args entirely rather than sent as a null
			// value. With page = 3 the body gains page = 3 next to guildId and characterId.
			if (page.HasValue)
			{
				args["page"] = page != null ? new JsonData(page.Value) : null;
			}

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// The reply supplies the message list and a pages count cast to int.
			ParseResponse("ListGuildMessages", responseText, (JsonData jsonData) => new ListGuildMessagesResponse
			{
					GuildMessages = GuildMessageInfo.CreateList(jsonData.GetValueOrDefault("guildMessages")),
					Pages = (int)jsonData.GetValueOrDefault("pages"),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers.
		/// </summary>
		public IEnumerator ListGuildRequests(int guildId, int characterId, Action<ListGuildRequestsResponse> success)
		{
			return ListGuildRequests(guildId, characterId, success, null, null, null);
		}

		public IEnumerator ListGuildRequests(int guildId, int characterId, Action<ListGuildRequestsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// Sends guildId and characterId together.
			string path = "/guild_requests/list";

			JsonData args = new JsonData();
			args["guildId"] = guildId;
			args["characterId"] = characterId;

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// Both inviteList and applyList are parsed with GuildRequestInfo.CreateList, so the
			// two response lists share one element type.
			ParseResponse("ListGuildRequests", responseText, (JsonData jsonData) => new ListGuildRequestsResponse
			{
					InviteList = GuildRequestInfo.CreateList(jsonData.GetValueOrDefault("inviteList")),
					ApplyList = GuildRequestInfo.CreateList(jsonData.GetValueOrDefault("applyList")),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers.
		/// </summary>
		public IEnumerator ListInvitableCharacters(int characterId, Action<ListInvitableCharactersResponse> success)
		{
			return ListInvitableCharacters(characterId, success, null, null, null);
		}

		public IEnumerator ListInvitableCharacters(int characterId, Action<ListInvitableCharactersResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// Sends characterId only. The characterInfoList field becomes CharacterInfo entries.
			string path = "/guilds_character/invitables";

			JsonData args = new JsonData();
			args["characterId"] = characterId;

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			ParseResponse("ListInvitableCharacters", responseText, (JsonData jsonData) => new ListInvitableCharactersResponse
			{
					CharacterInfoList = CharacterInfo.CreateList(jsonData.GetValueOrDefault("characterInfoList")),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers. All three numbers are forwarded unchanged.
		/// </summary>
		public IEnumerator ListNightmareStageRanking(int characterId, int nightmareStageCode, int startingRank, Action<ListNightmareStageRankingResponse> success)
		{
			return ListNightmareStageRanking(characterId, nightmareStageCode, startingRank, success, null, null, null);
		}

		public IEnumerator ListNightmareStageRanking(int characterId, int nightmareStageCode, int startingRank, Action<ListNightmareStageRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/nightmare/list_stage_ranking";

			// With characterId 7, nightmareStageCode 2 and startingRank 1, the body holds those
			// three keys and values.
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["nightmareStageCode"] = nightmareStageCode;
			args["startingRank"] = startingRank;

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// MyRank is cast to a nullable int, while MaxRank is cast to a plain int. Rankings
			// become NightmareStageRecordInfo entries.
			ParseResponse("ListNightmareStageRanking", responseText, (JsonData jsonData) => new ListNightmareStageRankingResponse
			{
					Rankings = NightmareStageRecordInfo.CreateList(jsonData.GetValueOrDefault("rankings")),
					MyRank = (int?)jsonData.GetValueOrDefault("myRank"),
					MaxRank = (int)jsonData.GetValueOrDefault("maxRank"),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers. This is the only call in this group that sends a userId.
		/// </summary>
		public IEnumerator ListNotifications(int userId, int characterId, Action<ListNotificationsResponse> success)
		{
			return ListNotifications(userId, characterId, success, null, null, null);
		}

		public IEnumerator ListNotifications(int userId, int characterId, Action<ListNotificationsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// Sends both userId and characterId in one body.
			string path = "/notification/list";

			JsonData args = new JsonData();
			args["userId"] = userId;
			args["characterId"] = characterId;

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// The notifications field becomes MasterPushNotificationListInfo entries.
			ParseResponse("ListNotifications", responseText, (JsonData jsonData) => new ListNotificationsResponse
			{
					Notifications = MasterPushNotificationListInfo.CreateList(jsonData.GetValueOrDefault("notifications")),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers. A null page is passed on as null.
		/// </summary>
		public IEnumerator ListOwnGuildMessages(int characterId, int? page, Action<ListOwnGuildMessagesResponse> success)
		{
			return ListOwnGuildMessages(characterId, page, success, null, null, null);
		}

		public IEnumerator ListOwnGuildMessages(int characterId, int? page, Action<ListOwnGuildMessagesResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/guildmessages/ownlist";

			// No guildId is sent here, only characterId plus an optional page. The guild comes
			// back in the reply instead.
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			// When page is null the key is omitted, matching ListGuildMessages.
			if (page.HasValue)
			{
				args["page"] = page != null ? new JsonData(page.Value) : null;
			}

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// GuildId is cast to a nullable int, while Pages is a plain int. The message list is
			// built with the same GuildMessageInfo.CreateList as ListGuildMessages.
			ParseResponse("ListOwnGuildMessages", responseText, (JsonData jsonData) => new ListOwnGuildMessagesResponse
			{
					GuildId = (int?)jsonData.GetValueOrDefault("guildId"),
					GuildMessages = GuildMessageInfo.CreateList(jsonData.GetValueOrDefault("guildMessages")),
					Pages = (int)jsonData.GetValueOrDefault("pages"),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers. A null page is passed on as null.
		/// </summary>
		public IEnumerator ListPresentItems(int characterId, int? page, Action<ListPresentItemsResponse> success)
		{
			return ListPresentItems(characterId, page, success, null, null, null);
		}

		public IEnumerator ListPresentItems(int characterId, int? page, Action<ListPresentItemsResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/present_box/list";

			// Always sends characterId. The page key is added only when page has a value.
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			if (page.HasValue)
			{
				args["page"] = page != null ? new JsonData(page.Value) : null;
			}

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// Three fields come from one reply: the item list, allPresentCount as an int, and
			// pages as an int.
			ParseResponse("ListPresentItems", responseText, (JsonData jsonData) => new ListPresentItemsResponse
			{
					Items = PresentItemInfo.CreateList(jsonData.GetValueOrDefault("items")),
					AllPresentCount = (int)jsonData.GetValueOrDefault("allPresentCount"),
					Pages = (int)jsonData.GetValueOrDefault("pages"),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers. All four numbers are forwarded unchanged.
		/// </summary>
		public IEnumerator ListRanking(int characterId, int rankingType, int rankingGroupType, int startingRank, Action<ListRankingResponse> success)
		{
			return ListRanking(characterId, rankingType, rankingGroupType, startingRank, success, null, null, null);
		}

		public IEnumerator ListRanking(int characterId, int rankingType, int rankingGroupType, int startingRank, Action<ListRankingResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			string path = "/ranking/list";

			// With characterId 7, rankingType 1, rankingGroupType 2 and startingRank 1, the body
			// holds all four keys.
			JsonData args = new JsonData();
			args["characterId"] = characterId;
			args["rankingType"] = rankingType;
			args["rankingGroupType"] = rankingGroupType;
			args["startingRank"] = startingRank;

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// The same reply supplies myRank as a single RankingEntityInfo built with Create, and
			// rankings as a list built with CreateList. MaxRank is cast to a plain int.
			ParseResponse("ListRanking", responseText, (JsonData jsonData) => new ListRankingResponse
			{
					MyRank = RankingEntityInfo.Create(jsonData.GetValueOrDefault("myRank")),
					Rankings = RankingEntityInfo.CreateList(jsonData.GetValueOrDefault("rankings")),
					MaxRank = (int)jsonData.GetValueOrDefault("maxRank"),
			}, success, error);
		}

		/// <summary>
		/// Short form with null handlers.
		/// </summary>
		public IEnumerator ListRankingHistory(int characterId, Action<ListRankingHistoryResponse> success)
		{
			return ListRankingHistory(characterId, success, null, null, null);
		}

		public IEnumerator ListRankingHistory(int characterId, Action<ListRankingHistoryResponse> success, RpcErrorHandler error, Action throwIfCancelRequested, Action<float> reportProgress)
		{
			// Sends characterId only.
			string path = "/replaybattle/secondseason/history";

			JsonData args = new JsonData();
			args["characterId"] = characterId;

			string responseText = null;
			string rpcErrorText = null;
			foreach (object step in PostTextFromWww(BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => rpcErrorText = x))
			{
				yield return step;
			}

			if (error == null)
			{
				error = ErrorHandler;
			}

			if (rpcErrorText != null)
			{
				error(RESTART, -1, DefaultErrorMessage + (UnityEngine.Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson() + "\n" + rpcErrorText : string.Empty), null);
				yield break;
			}

			// The week and period fields both become ChartPointInfo lists, filling Week and
			// Period.
			ParseResponse("ListRankingHistory", responseText, (JsonData jsonData) => new ListRankingHistoryResponse
			{
					Week = ChartPointInfo.CreateList(jsonData.GetValueOrDefault("week")),
					Period = ChartPointInfo.CreateList(jsonData.GetValueOrDefault("period")),
			}, success, error);
		}

		/// <summary>
		/// Short form for the replay battle ranking call. It forwards characterId and startingRank
		/// with null error handler, cancel check and progress callback, so failures go to
		/// ErrorHandler.
		/// </summary>
		public IEnumerator ListReplayBattleRanking(int characterId, int startingRank, Action<ListReplayBattleRankingResponse> success)
		{
			return ListReplayBattleRanking(characterId, startingRank, success, null, null, null);
		}

    }
}
