// Stand-in for the game's server (not the real server): the error types and codes it reports in
// {"rpcError":{...}}. The codes are this stand-in's own; the game only shows them.
namespace GameServer
{
	public static class ErrorTypes
	{
		/// <summary>Back to the title (outdated client, invalid session).</summary>
		public const string Restart = "RESTART";
		/// <summary>The request is refused; the player stays and may retry.</summary>
		public const string Retention = "RETENTION";
	}

	public static class ErrorCodes
	{
		/// <summary>A missing or malformed argument.</summary>
		public const int BadArgument = 400;
		/// <summary>No session token, or one the server did not issue.</summary>
		public const int InvalidSession = 401;
		/// <summary>The object exists but is not the session user's.</summary>
		public const int NotOwner = 403;
		/// <summary>An unknown login id, character, item, guild or request; or nothing of that kind waiting.</summary>
		public const int NotFound = 404;
		/// <summary>The call does not fit the state: already in a guild, a guild full, a request no longer waiting.</summary>
		public const int Conflict = 409;
		/// <summary>The client's version is older than the server accepts.</summary>
		public const int OutdatedClient = 426;
	}
}
