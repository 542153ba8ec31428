// Stand-in for the game's server (not the real server): version check, device login and login.
using System.Linq;
using LitJson;

namespace GameServer
{
	public static class SessionHandlers
	{
		/// <summary>The oldest client version the server accepts.</summary>
		public const int MinimumVersion = 1;

		/// <summary>The answer's lastEnabledCourse without a selected character (the first course).</summary>
		public const int LastEnabledCourse = 1;

		public static void Register(EndpointTable table)
		{
			table.AddPublic("/sessions/checkversion", CheckVersion);
			table.AddPublic("/sns/gamelogin", GameLogin);
			table.AddPublic("/login/login", LoginLogin);
		}

		/// <summary>
		/// CheckVersion. Args: version (int), os (int, optional). Answer: apiUrl, assetUrl (both the
		/// server's own Url). version below MinimumVersion: RESTART (an outdated client).
		/// </summary>
		public static JsonData CheckVersion(ServerRequest request)
		{
			int version = request.GetInt("version");
			if (version < MinimumVersion)
			{
				throw RpcErrorException.Restart(ErrorCodes.OutdatedClient, "A newer version of the game is available. Please update the game.");
			}
			JsonData answer = Json.NewObject();
			answer["apiUrl"] = request.ServerUrl;
			answer["assetUrl"] = request.ServerUrl;
			return answer;
		}

		/// <summary>
		/// GameLogin. Args: deviceUniqueId (a string, may be null; snsId is not kept). Answer: loginId. A device seen
		/// before gets its user's login id again; otherwise a new user is created.
		/// </summary>
		public static JsonData GameLogin(ServerRequest request)
		{
			string deviceUniqueId = request.GetOptionalString("deviceUniqueId");
			UserRecord user = request.State.FindUserByDevice(deviceUniqueId);
			if (user == null)
			{
				user = request.State.CreateUser(deviceUniqueId);
			}
			JsonData answer = Json.NewObject();
			answer["loginId"] = user.LoginId;
			return answer;
		}

		/// <summary>
		/// LoginLogin. Args: login_id; version, base_login, deviceInfo (optional, ignored). Answer: token,
		/// userInfo, characterInfo and characterEquipmentInfo (of the selected character, the same as
		/// ListCharacterEquipment answers; both left out without one), replayBattleDataCount (its finished replay battles),
		/// lastEnabledCourse (the highest course of the character's unlocked holes, see
		/// HoleHandlers.LastEnabledCourseOf). An unknown login id: RETENTION 404.
		/// </summary>
		public static JsonData LoginLogin(ServerRequest request)
		{
			string loginId = request.GetOptionalString("login_id");
			if (string.IsNullOrEmpty(loginId))
			{
				throw ServerRequest.BadArgument("login_id is required.");
			}
			UserRecord user = request.State.FindUserByLoginId(loginId);
			if (user == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "This account was not found.");
			}
			string token = request.State.IssueSessionToken(user);
			CharacterRecord character = request.State.SelectedCharacterOf(user);
			JsonData answer = Json.NewObject();
			answer["token"] = token;
			answer["userInfo"] = Models.UserInfo(user);
			Json.SetOptional(answer, "characterInfo", Models.CharacterInfo(character));
			Json.SetOptional(answer, "characterEquipmentInfo", Models.CharacterEquipmentInfo(character));
			answer["replayBattleDataCount"] = character != null ? character.ReplayBattles.Count(b => b.Result != null && b.Result != ReplayBattleHandlers.Retired) : 0;
			answer["lastEnabledCourse"] = character != null ? HoleHandlers.LastEnabledCourseOf(character, request.MasterData) : LastEnabledCourse;
			return answer;
		}
	}
}
