// Stand-in for the game's server (not the real server): a guild's chat.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LitJson;

namespace GameServer
{
	public static class GuildMessageHandlers
	{
		/// <summary>Messages on one page of ListOwnGuildMessages.</summary>
		public const int MessagesPerPage = 20;

		/// <summary>The longest message, in characters.</summary>
		public const int MaxMessageLength = 200;

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/guildmessages/create", CreateGuildMessage);
			table.AddWithSession("/guildmessages/ownlist", ListOwnGuildMessages);
			table.AddWithSession("/guildmessages/ownlast", LastOwnGuildMessage);
		}

		/// <summary>
		/// CreateGuildMessage. Args: guildId, characterId (the session user's, a member of that guild),
		/// message, stamp (true: message is the code of a chat stamp the character owns). Answer:
		/// guildMessageInfo (the new message, dated now). Not a member: RETENTION 403; an empty message, one
		/// over MaxMessageLength, or a stamp the character does not own: RETENTION 400.
		/// </summary>
		public static JsonData CreateGuildMessage(ServerRequest request)
		{
			int guildId = request.GetInt("guildId");
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			string message = request.GetOptionalString("message");
			bool stamp = request.GetBool("stamp");
			GuildHandlers.ExistingGuild(request, guildId);
			if (character.GuildId != guildId)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotOwner, "You are not a member of this team.");
			}
			if (message == null || message.Trim().Length == 0)
			{
				throw ServerRequest.BadArgument("Please enter a message.");
			}
			if (new StringInfo(message).LengthInTextElements > MaxMessageLength)
			{
				throw ServerRequest.BadArgument("A message can be at most " + MaxMessageLength + " characters long.");
			}
			if (stamp)
			{
				int code;
				if (!int.TryParse(message, NumberStyles.Integer, CultureInfo.InvariantCulture, out code) || character.FindStamp(code) == null)
				{
					throw ServerRequest.BadArgument("The stamp " + message + " is not owned.");
				}
			}
			GuildMessageRecord record = request.State.AddGuildMessage(guildId, character.Id, message, stamp, false);
			JsonData answer = Json.NewObject();
			answer["guildMessageInfo"] = Models.GuildMessageInfo(record, character);
			return answer;
		}

		/// <summary>
		/// ListOwnGuildMessages. Args: characterId (the session user's), page (optional, 0 = the newest
		/// MessagesPerPage, as the game's chat asks). Answer: guildId (the character's guild),
		/// guildMessages (that page, newest first, as GuildMessageInfo; the game reverses it), pages. A
		/// character in no guild: RETENTION 404 (the game asks only for one in a guild; its parser needs
		/// a guildId); a negative page: RETENTION 400.
		/// </summary>
		public static JsonData ListOwnGuildMessages(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			int page = request.GetOptionalInt("page") ?? 0;
			if (page < 0)
			{
				throw ServerRequest.BadArgument("page must be 0 or more.");
			}
			int guildId = OwnGuildId(character);
			List<GuildMessageRecord> messages = request.State.GuildMessagesOf(guildId);
			JsonData answer = Json.NewObject();
			answer["guildId"] = guildId;
			answer["guildMessages"] = Models.ListOf(messages.Skip(page * MessagesPerPage).Take(MessagesPerPage),
				m => Models.GuildMessageInfo(m, request.State.FindCharacter(m.CharacterId)));
			answer["pages"] = (messages.Count + MessagesPerPage - 1) / MessagesPerPage;
			return answer;
		}

		/// <summary>
		/// LastOwnGuildMessage. Args: characterId (the session user's). Answer: guildId, lastMessage (the
		/// guild's newest message) and lastMessageTime (its createdAt). Every guild has at least the alert
		/// of its founding; were there none, both would be left out. A character in no guild: RETENTION
		/// 404, as ListOwnGuildMessages.
		/// </summary>
		public static JsonData LastOwnGuildMessage(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			int guildId = OwnGuildId(character);
			GuildMessageRecord last = request.State.GuildMessagesOf(guildId).FirstOrDefault();
			JsonData answer = Json.NewObject();
			answer["guildId"] = guildId;
			if (last != null)
			{
				answer["lastMessageTime"] = Models.DateTimeText(last.CreatedAt);
				answer["lastMessage"] = Models.GuildMessageInfo(last, request.State.FindCharacter(last.CharacterId));
			}
			return answer;
		}

		private static int OwnGuildId(CharacterRecord character)
		{
			if (!character.GuildId.HasValue)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "You are not in a team.");
			}
			return character.GuildId.Value;
		}
	}
}
