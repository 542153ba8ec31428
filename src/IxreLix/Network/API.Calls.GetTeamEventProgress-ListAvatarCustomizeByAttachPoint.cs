/*
 * Builds one coroutine per server endpoint on the partial API class. Each full overload packs its
 * arguments into a LitJson object and posts it to BaseUrl plus a fixed path through
 * PostTextFromWww. It then either reports a transport failure or hands the reply text to
 * ParseResponse, with a lambda that maps named JSON fields onto a typed response. Each short
 * overload only forwards to its full form with null error handler, cancel check and progress
 * callback. Results come back only through callbacks, and nothing is sent until the returned
 * iterator is stepped, for example by StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using LitJson;
using System;
using IxreLix;
using System.Collections.Generic;

namespace IxreLix.Network
{
	public partial class API : APIInterface
	{
		/// <summary>
		/// Posts the character and team event code, then delivers the member list and the
		/// per-member score entries as two separately built lists. Because this is an iterator,
		/// calling it alone sends nothing; the caller must run it to the end, or neither callback
		/// fires.
		/// </summary>
		public IEnumerator GetTeamEventProgress (
			int characterId, 
			int teamEventCode, 
			Action<GetTeamEventProgressResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			// The relative path is joined to BaseUrl for the request and reused below in the debug
			// error text.
			var path = "/team_event/progress";

			// The indexer keys are the wire field names, so renaming a C# parameter is harmless
			// but changing a key string changes what the server receives.
			var args = new JsonData ();
			args [ "characterId" ] = characterId;
			args [ "teamEventCode" ] = teamEventCode;
			// Both locals start null and are filled only by the setter lambdas passed below, which
			// is how an iterator method gets results out of a nested iterator.
			string responseText = null;
			string errorText = null;

			// Re-yielding every step of the inner iterator makes the outer coroutine wait on the
			// same frames; the setters have run by the time the loop ends, which is why the checks
			// come after it.
			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			// The fallback is applied after the request and before both failure paths, so a caller
			// passing null still gets transport and parse failures routed to ErrorHandler.
			if ( error == null ) {
				error = ErrorHandler;
			}

			// A non-null errorText wins even if responseText was also set; the reply is then
			// ignored and success is never called.
			if ( errorText != null ) {
				// With characterId 7 and teamEventCode 2 in a debug build, the text is
				// DefaultErrorMessage, a newline, BaseUrl plus "/team_event/progress
				// {"characterId":7,"teamEventCode":2}", a newline, then errorText. In a release
				// build only DefaultErrorMessage is shown, so the URL and arguments are left out.
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// The string names the call for ParseResponse. Each list comes from its own CreateList
			// over whatever GetValueOrDefault returns for that key.
			ParseResponse ( "GetTeamEventProgress", responseText, jsonData => new GetTeamEventProgressResponse {
				Members = CharacterInfo.CreateList (jsonData.GetValueOrDefault("members")),
				Progress = TeamEventIndividualScoreInfo.CreateList (jsonData.GetValueOrDefault("progress")),
			}, success, error );
		}

		/// <summary>
		/// Shortest form: no error handler, cancel check or progress reporter, so failures go to
		/// ErrorHandler.
		/// </summary>
		public IEnumerator GetToken (
			string identifier, 
			Action<GetTokenResponse> success
		) {
			return GetToken (identifier, success, null, null, null);
		}

		/// <summary>
		/// Sends the identifier string as given and reads back a single token string.
		/// </summary>
		public IEnumerator GetToken (
			string identifier, 
			Action<GetTokenResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/sessions/gettoken";

			var args = new JsonData ();
			args [ "identifier" ] = identifier;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// The string cast uses LitJson's explicit conversion, which throws
			// InvalidCastException when the value is not a JSON string. How that failure surfaces
			// depends on ParseResponse.
			ParseResponse ( "GetToken", responseText, jsonData => new GetTokenResponse {
				Token = (string)jsonData.GetValueOrDefault("token"),
			}, success, error );
		}

		/// <summary>
		/// Forwards with nulls, so the full overload falls back to ErrorHandler.
		/// </summary>
		public IEnumerator GetTournamentScore (
			int characterId, 
			int eventCode, 
			Action<GetTournamentScoreResponse> success
		) {
			return GetTournamentScore (characterId, eventCode, success, null, null, null);
		}

		/// <summary>
		/// The event code goes out under the key "eventCode"; the reply is read only for the
		/// caller's own records.
		/// </summary>
		public IEnumerator GetTournamentScore (
			int characterId, 
			int eventCode, 
			Action<GetTournamentScoreResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/tournament/score";

			var args = new JsonData ();
			args [ "characterId" ] = characterId;
			args [ "eventCode" ] = eventCode;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// Only "myRecords" is read; any other fields in the reply are dropped.
			ParseResponse ( "GetTournamentScore", responseText, jsonData => new GetTournamentScoreResponse {
				MyRecords = EventScoreInfo.CreateList (jsonData.GetValueOrDefault("myRecords")),
			}, success, error );
		}

		/// <summary>
		/// Short form of the trial event progress request.
		/// </summary>
		public IEnumerator GetTrialEventProgress (
			int characterId, 
			int trialEventCode, 
			Action<GetTrialEventProgressResponse> success
		) {
			return GetTrialEventProgress (characterId, trialEventCode, success, null, null, null);
		}

		/// <summary>
		/// Same reply shape as GetTrialProgress, but scoped by trialEventCode and sent to a
		/// different path.
		/// </summary>
		public IEnumerator GetTrialEventProgress (
			int characterId, 
			int trialEventCode, 
			Action<GetTrialEventProgressResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			// This path differs from "/trial/get_progress" only in its first segment; mixing them
			// up compiles but hits the other endpoint.
			var path = "/trial_event/get_progress";

			var args = new JsonData ();
			args [ "characterId" ] = characterId;
			args [ "trialEventCode" ] = trialEventCode;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			ParseResponse ( "GetTrialEventProgress", responseText, jsonData => new GetTrialEventProgressResponse {
				Stages = CharacterTrialStageLogInfo.CreateList (jsonData.GetValueOrDefault("stages")),
			}, success, error );
		}

		/// <summary>
		/// Short form taking only the character.
		/// </summary>
		public IEnumerator GetTrialProgress (
			int characterId, 
			Action<GetTrialProgressResponse> success
		) {
			return GetTrialProgress (characterId, success, null, null, null);
		}

		/// <summary>
		/// Sends only characterId and reads the same "stages" list as GetTrialEventProgress.
		/// </summary>
		public IEnumerator GetTrialProgress (
			int characterId, 
			Action<GetTrialProgressResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/trial/get_progress";

			var args = new JsonData ();
			args [ "characterId" ] = characterId;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			ParseResponse ( "GetTrialProgress", responseText, jsonData => new GetTrialProgressResponse {
				Stages = CharacterTrialStageLogInfo.CreateList (jsonData.GetValueOrDefault("stages")),
			}, success, error );
		}

		/// <summary>
		/// Short form; the request takes no arguments at all.
		/// </summary>
		public IEnumerator GetUserFlags (
			Action<GetUserFlagsResponse> success
		) {
			return GetUserFlags (success, null, null, null);
		}

		/// <summary>
		/// The body is a JsonData with no keys set, so this request names no user or character in
		/// its arguments.
		/// </summary>
		public IEnumerator GetUserFlags (
			Action<GetUserFlagsResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/users/flags";

			// No keys are added, so args.ToJson in the debug message shows that empty object too.
			var args = new JsonData ();
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// The flags arrive as a list built by UserFlagInfo.CreateList from the "userFlags"
			// value.
			ParseResponse ( "GetUserFlags", responseText, jsonData => new GetUserFlagsResponse {
				UserFlags = UserFlagInfo.CreateList (jsonData.GetValueOrDefault("userFlags")),
			}, success, error );
		}

		/// <summary>
		/// Short form of the user info request.
		/// </summary>
		public IEnumerator GetUserInfo (
			Action<GetUserInfoResponse> success
		) {
			return GetUserInfo (success, null, null, null);
		}

		/// <summary>
		/// Like GetUserFlags, it sends an empty argument object and reads one top-level field.
		/// </summary>
		public IEnumerator GetUserInfo (
			Action<GetUserInfoResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/users/info";

			var args = new JsonData ();
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// A single object is built with Create rather than a list, unlike the list endpoints
			// above.
			ParseResponse ( "GetUserInfo", responseText, jsonData => new GetUserInfoResponse {
				UserInfo = UserInfo.Create (jsonData.GetValueOrDefault("userInfo")),
			}, success, error );
		}

		/// <summary>
		/// Short form; the request takes no arguments.
		/// </summary>
		public IEnumerator GetUserTotalPayCp (
			Action<GetUserTotalPayCpResponse> success
		) {
			return GetUserTotalPayCp (success, null, null, null);
		}

		/// <summary>
		/// Reads one integer total from an argument-free request.
		/// </summary>
		public IEnumerator GetUserTotalPayCp (
			Action<GetUserTotalPayCpResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/users/get_user_total_pay_cp";

			var args = new JsonData ();
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// LitJson's int cast throws when the value was not read as an int. A total of
			// 3000000000 exceeds int range, is read as a long, and would fail here rather than
			// wrap.
			ParseResponse ( "GetUserTotalPayCp", responseText, jsonData => new GetUserTotalPayCpResponse {
				TotalPayCp = (int)jsonData.GetValueOrDefault("totalPayCp"),
			}, success, error );
		}

		/// <summary>
		/// Short form of the give-up request for a nightmare stage.
		/// </summary>
		public IEnumerator GiveupNightmareStage (
			int characterId, 
			string sessionKey, 
			Action<GiveupNightmareStageResponse> success
		) {
			return GiveupNightmareStage (characterId, sessionKey, success, null, null, null);
		}

		/// <summary>
		/// Sends the character and the session key string, and receives updated user info rather
		/// than a status flag.
		/// </summary>
		public IEnumerator GiveupNightmareStage (
			int characterId, 
			string sessionKey, 
			Action<GiveupNightmareStageResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/nightmare/giveup";

			var args = new JsonData ();
			args [ "characterId" ] = characterId;
			// The session key is passed through unchanged; this method does no checking of it.
			args [ "sessionKey" ] = sessionKey;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// The reply is reduced to the "userInfo" object alone.
			ParseResponse ( "GiveupNightmareStage", responseText, jsonData => new GiveupNightmareStageResponse {
				UserInfo = UserInfo.Create (jsonData.GetValueOrDefault("userInfo")),
			}, success, error );
		}

		/// <summary>
		/// Short form of the give-up request for a replay battle.
		/// </summary>
		public IEnumerator GiveupReplayBattle (
			int characterId, 
			int replayBattleId, 
			Action<GiveupReplayBattleResponse> success
		) {
			return GiveupReplayBattle (characterId, replayBattleId, success, null, null, null);
		}

		/// <summary>
		/// Unlike the nightmare give-up, this returns character info rather than user info.
		/// </summary>
		public IEnumerator GiveupReplayBattle (
			int characterId, 
			int replayBattleId, 
			Action<GiveupReplayBattleResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/replaybattle/giveup";

			var args = new JsonData ();
			args [ "characterId" ] = characterId;
			args [ "replayBattleId" ] = replayBattleId;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// Built with CharacterInfo.Create, so the reply's "characterInfo" value is a single
			// object here, not a list.
			ParseResponse ( "GiveupReplayBattle", responseText, jsonData => new GiveupReplayBattleResponse {
				CharacterInfo = CharacterInfo.Create (jsonData.GetValueOrDefault("characterInfo")),
			}, success, error );
		}

		/// <summary>
		/// Short form; both id strings are passed through unchanged.
		/// </summary>
		public IEnumerator InsertAchievement (
			int userId, 
			int characterId, 
			string googleAchievementKey, 
			string googleAchievementId, 
			Action<InsertAchievementResponse> success
		) {
			return InsertAchievement (userId, characterId, googleAchievementKey, googleAchievementId, success, null, null, null);
		}

		/// <summary>
		/// Sends both the user and the character id together with the two achievement strings, and
		/// reads back a status string.
		/// </summary>
		public IEnumerator InsertAchievement (
			int userId, 
			int characterId, 
			string googleAchievementKey, 
			string googleAchievementId, 
			Action<InsertAchievementResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/achievement/insert_achievement";

			var args = new JsonData ();
			args [ "userId" ] = userId;
			args [ "characterId" ] = characterId;
			args [ "googleAchievementKey" ] = googleAchievementKey;
			args [ "googleAchievementId" ] = googleAchievementId;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// Status stays a raw string; no value is checked here, so the caller must interpret
			// it.
			ParseResponse ( "InsertAchievement", responseText, jsonData => new InsertAchievementResponse {
				Status = (string)jsonData.GetValueOrDefault("status"),
			}, success, error );
		}

		/// <summary>
		/// Short form of the login record request.
		/// </summary>
		public IEnumerator InsertMagicboxLogin (
			int userId, 
			int characterId, 
			string mbAccessToken, 
			Action<InsertMagicboxLoginResponse> success
		) {
			return InsertMagicboxLogin (userId, characterId, mbAccessToken, success, null, null, null);
		}

		/// <summary>
		/// Records a login for a user and character with an access token string, and reads back a
		/// status string.
		/// </summary>
		public IEnumerator InsertMagicboxLogin (
			int userId, 
			int characterId, 
			string mbAccessToken, 
			Action<InsertMagicboxLoginResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/magicbox/insert_magicbox_login";

			var args = new JsonData ();
			args [ "userId" ] = userId;
			args [ "characterId" ] = characterId;
			// This key is snake_case, unlike the camelCase parameter and the other keys here; the
			// server field name must stay exactly as written.
			args [ "mb_access_token" ] = mbAccessToken;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			ParseResponse ( "InsertMagicboxLogin", responseText, jsonData => new InsertMagicboxLoginResponse {
				Status = (string)jsonData.GetValueOrDefault("status"),
			}, success, error );
		}

		/// <summary>
		/// Short form of the join request.
		/// </summary>
		public IEnumerator JoinGuild (
			int characterId, 
			int guildId, 
			Action<JoinGuildResponse> success
		) {
			return JoinGuild (characterId, guildId, success, null, null, null);
		}

		/// <summary>
		/// The success callback only means a reply was parsed; whether the join happened is in the
		/// IsSuccess field.
		/// </summary>
		public IEnumerator JoinGuild (
			int characterId, 
			int guildId, 
			Action<JoinGuildResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/guild/join";

			var args = new JsonData ();
			args [ "characterId" ] = characterId;
			args [ "guildId" ] = guildId;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// The bool cast throws InvalidCastException if "isSuccess" is not a JSON boolean.
			ParseResponse ( "JoinGuild", responseText, jsonData => new JoinGuildResponse {
				IsSuccess = (bool)jsonData.GetValueOrDefault("isSuccess"),
			}, success, error );
		}

		/// <summary>
		/// Short form; argument order is guild, acting character, kicked character.
		/// </summary>
		public IEnumerator KickMember (
			int guildId, 
			int characterId, 
			int kickedCharacterId, 
			Action<KickMemberResponse> success
		) {
			return KickMember (guildId, characterId, kickedCharacterId, success, null, null, null);
		}

		/// <summary>
		/// Two character ids travel in separate keys, so swapping characterId and kickedCharacterId
		/// changes which character the request names as kicked.
		/// </summary>
		public IEnumerator KickMember (
			int guildId, 
			int characterId, 
			int kickedCharacterId, 
			Action<KickMemberResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/guild_member/kick";

			var args = new JsonData ();
			args [ "guildId" ] = guildId;
			args [ "characterId" ] = characterId;
			args [ "kickedCharacterId" ] = kickedCharacterId;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// This endpoint reports its result under "success", not "isSuccess" as in JoinGuild,
			// so each mapping must use its own endpoint's key.
			ParseResponse ( "KickMember", responseText, jsonData => new KickMemberResponse {
				Success = (bool)jsonData.GetValueOrDefault("success"),
			}, success, error );
		}

		/// <summary>
		/// Short form of the last enabled course request.
		/// </summary>
		public IEnumerator LastEnabledCourse (
			int characterId, 
			Action<LastEnabledCourseResponse> success
		) {
			return LastEnabledCourse (characterId, success, null, null, null);
		}

		/// <summary>
		/// Sends the character and reads one integer course code.
		/// </summary>
		public IEnumerator LastEnabledCourse (
			int characterId, 
			Action<LastEnabledCourseResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/courses/last_enabled";

			var args = new JsonData ();
			args [ "characterId" ] = characterId;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// An int cast, so a reply with a non-integer code throws during mapping.
			ParseResponse ( "LastEnabledCourse", responseText, jsonData => new LastEnabledCourseResponse {
				LastEnabledCourseCode = (int)jsonData.GetValueOrDefault("lastEnabledCourseCode"),
			}, success, error );
		}

		/// <summary>
		/// Short form; takes the guild id before the character id.
		/// </summary>
		public IEnumerator LastGuildMessage (
			int guildId, 
			int characterId, 
			Action<LastGuildMessageResponse> success
		) {
			return LastGuildMessage (guildId, characterId, success, null, null, null);
		}

		/// <summary>
		/// Reads the time and the message separately; the time is kept as a string and not parsed
		/// here.
		/// </summary>
		public IEnumerator LastGuildMessage (
			int guildId, 
			int characterId, 
			Action<LastGuildMessageResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/guildmessages/last";

			var args = new JsonData ();
			args [ "guildId" ] = guildId;
			args [ "characterId" ] = characterId;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// The time string and the message object are independent fields, so either can be
			// present without the other.
			ParseResponse ( "LastGuildMessage", responseText, jsonData => new LastGuildMessageResponse {
				LastMessageTime = (string)jsonData.GetValueOrDefault("lastMessageTime"),
				LastMessage = GuildMessageInfo.Create (jsonData.GetValueOrDefault("lastMessage")),
			}, success, error );
		}

		/// <summary>
		/// Short form; only the character is sent and the guild is found from the reply.
		/// </summary>
		public IEnumerator LastOwnGuildMessage (
			int characterId, 
			Action<LastOwnGuildMessageResponse> success
		) {
			return LastOwnGuildMessage (characterId, success, null, null, null);
		}

		/// <summary>
		/// Sends no guild id; the reply names the guild alongside the last message.
		/// </summary>
		public IEnumerator LastOwnGuildMessage (
			int characterId, 
			Action<LastOwnGuildMessageResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			var path = "/guildmessages/ownlast";

			var args = new JsonData ();
			args [ "characterId" ] = characterId;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// GuildId is cast to int? while the other integer fields in this file use int, so this
			// response type can hold a guild id with no value.
			ParseResponse ( "LastOwnGuildMessage", responseText, jsonData => new LastOwnGuildMessageResponse {
				GuildId = (int?)jsonData.GetValueOrDefault("guildId"),
				LastMessageTime = (string)jsonData.GetValueOrDefault("lastMessageTime"),
				LastMessage = GuildMessageInfo.Create (jsonData.GetValueOrDefault("lastMessage")),
			}, success, error );
		}

		/// <summary>
		/// Short form of the avatar customize listing.
		/// </summary>
		public IEnumerator ListAvatarCustomizeByAttachPoint (
			int characterId, 
			int attachPoint, 
			Action<ListAvatarCustomizeByAttachPointResponse> success
		) {
			return ListAvatarCustomizeByAttachPoint (characterId, attachPoint, success, null, null, null);
		}

		/// <summary>
		/// Lists the character's items for one attach point; the attach point is an int sent as
		/// given.
		/// </summary>
		public IEnumerator ListAvatarCustomizeByAttachPoint (
			int characterId, 
			int attachPoint, 
			Action<ListAvatarCustomizeByAttachPointResponse> success, 
			RpcErrorHandler error,
			Action throwIfCancelRequested, 
			Action<float> reportProgress
		) {
			// The path does not mention the attach point; it only travels in the body under
			// "attachPoint".
			var path = "/inventory/avatar_customize";

			var args = new JsonData ();
			args [ "characterId" ] = characterId;
			args [ "attachPoint" ] = attachPoint;
			string responseText = null;
			string errorText = null;

			foreach ( var t in PostTextFromWww ( BaseUrl + path, true, args, throwIfCancelRequested, reportProgress, x => responseText = x, x => errorText = x ) ) yield return t;

			if ( error == null ) {
				error = ErrorHandler;
			}

			if ( errorText != null ) {
				error ( RESTART, -1, DefaultErrorMessage + ( Debug.isDebugBuild ? "\n" + BaseUrl + path + " " + args.ToJson () + "\n" + errorText : string.Empty ), null );
				yield break;
			}

			// Items come back as a list from CharacterItemInfo.CreateList over the
			// "characterItems" value.
			ParseResponse ( "ListAvatarCustomizeByAttachPoint", responseText, jsonData => new ListAvatarCustomizeByAttachPointResponse {
				CharacterItems = CharacterItemInfo.CreateList (jsonData.GetValueOrDefault("characterItems")),
			}, success, error );
		}
	}
}
