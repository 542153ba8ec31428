// Stand-in for the game's server (not the real server): guilds ("teams" in the game's texts), their
// members and the requests to join them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LitJson;

namespace GameServer
{
	public static class GuildHandlers
	{
		/// <summary>The game's GUILD_MEMBERSHIP_TYPE values.</summary>
		public const int General = 0;
		public const int SubMaster = 1;
		public const int Master = 2;

		/// <summary>The longest guild name and comment, in characters.</summary>
		public const int MaxNameLength = 12;
		public const int MaxCommentLength = 100;

		/// <summary>The most guilds RecommendedGuilds lists (the game's TRANSFERABLE_GUILDS.ONE_QUERY_LIMIT).</summary>
		public const int RecommendedLimit = 20;

		/// <summary>RecommendedGuilds' sendingRequestId when the character has no waiting request (ids start at 1).</summary>
		public const int NoRequestId = 0;

		/// <summary>The alerts the server posts in a guild's chat; {0} is the character's name.</summary>
		public const string FoundedAlert = "{0} founded the team.";
		public const string JoinedAlert = "{0} joined the team.";
		public const string LeftAlert = "{0} left the team.";

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/guild/get", GetGuildInfo);
			table.AddWithSession("/guild/members", ListGuildMembers);
			table.AddWithSession("/guild/recommended", RecommendedGuilds);
			table.AddWithSession("/guild/join", JoinGuild);
			table.AddWithSession("/guild_requests/apply", CreateGuildRequestApply);
			table.AddWithSession("/guild_requests/list", ListGuildRequests);
			table.AddWithSession("/guild_requests/approve", ApproveGuildRequest);
			table.AddWithSession("/guild_requests/reject", RejectGuildRequest);
			table.AddWithSession("/guild/edit", EditGuild);
			table.AddWithSession("/guild_member/change_type", ChangeMembershipType);
			table.AddWithSession("/guild_member/kick", KickMember);
		}

		/// <summary>GetGuildInfo. Args: guildId. Answer: guildInfo. An unknown guild: RETENTION 404.</summary>
		public static JsonData GetGuildInfo(ServerRequest request)
		{
			GuildRecord guild = ExistingGuild(request, request.GetInt("guildId"));
			JsonData answer = Json.NewObject();
			answer["guildInfo"] = GuildInfoOf(request.State, guild);
			return answer;
		}

		/// <summary>
		/// ListGuildMembers. Args: guildId. Answer: guildMembers (CharacterInfo: the master, sub-masters,
		/// then the others, each by id), specialInvitationsCount (0: the server sends no invitations). An
		/// unknown guild: RETENTION 404.
		/// </summary>
		public static JsonData ListGuildMembers(ServerRequest request)
		{
			GuildRecord guild = ExistingGuild(request, request.GetInt("guildId"));
			JsonData answer = Json.NewObject();
			answer["guildMembers"] = Models.ListOf(request.State.MembersOf(guild.Id), Models.CharacterInfo);
			answer["specialInvitationsCount"] = 0;
			return answer;
		}

		/// <summary>
		/// RecommendedGuilds. Args: characterId (the session user's). Answer: guilds (the recommended
		/// guilds with room, other than the character's own, lowest id first, at most RecommendedLimit),
		/// sendingRequestGuild and sendingRequestId (the guild and id of the character's waiting join
		/// request; without one the guild is left out and the id is NoRequestId).
		/// </summary>
		public static JsonData RecommendedGuilds(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			List<GuildRecord> guilds = request.State.Guilds
				.Where(g => g.Recommended && g.Id != character.GuildId && request.State.MembersOf(g.Id).Count < GuildRecord.MemberMax)
				.OrderBy(g => g.Id)
				.Take(RecommendedLimit)
				.ToList();
			GuildRequestRecord waiting = WaitingApplyOf(request.State, character.Id);
			JsonData answer = Json.NewObject();
			answer["guilds"] = Models.ListOf(guilds, g => GuildInfoOf(request.State, g));
			if (waiting != null)
			{
				Json.SetOptional(answer, "sendingRequestGuild", GuildInfoOf(request.State, request.State.FindGuild(waiting.GuildId)));
			}
			answer["sendingRequestId"] = waiting != null ? waiting.Id : NoRequestId;
			return answer;
		}

		/// <summary>
		/// JoinGuild. Args: characterId (the session user's, in no guild), guildId (an auto-approve guild).
		/// The character joins as a general member (see Join). Answer: isSuccess (true). An unknown guild:
		/// RETENTION 404; already in a guild, a guild that approves each member, or a full guild:
		/// RETENTION 409.
		/// </summary>
		public static JsonData JoinGuild(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			GuildRecord guild = ExistingGuild(request, request.GetInt("guildId"));
			CheckNotInGuild(character);
			if (!guild.AutoApprove)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "This team approves each member. Please send a join request.");
			}
			Join(request.State, character, guild, General, JoinedAlert);
			request.State.CreateGuildRequest(guild.Id, character.Id, GuildRequestRecord.Approved);
			JsonData answer = Json.NewObject();
			answer["isSuccess"] = true;
			return answer;
		}

		/// <summary>
		/// CreateGuildRequestApply. Args: guildId, characterId (the session user's, in no guild). An
		/// auto-approve guild takes the character at once (see Join; the request is kept as APPROVED);
		/// any other gets a request that waits (APPLIED) for its master or a sub-master. Answer: success
		/// (true). An unknown guild: RETENTION 404; already in a guild, a request already waiting (at
		/// any guild: one at a time), or a full guild: RETENTION 409.
		/// </summary>
		public static JsonData CreateGuildRequestApply(ServerRequest request)
		{
			GuildRecord guild = ExistingGuild(request, request.GetInt("guildId"));
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			CheckNotInGuild(character);
			GuildRequestRecord waiting = WaitingApplyOf(request.State, character.Id);
			if (waiting != null)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, waiting.GuildId == guild.Id
					? "Your join request to this team is waiting already."
					: "Your join request to another team is waiting. Please cancel it first.");
			}
			CheckRoom(request.State, guild);
			if (guild.AutoApprove)
			{
				Join(request.State, character, guild, General, JoinedAlert);
				request.State.CreateGuildRequest(guild.Id, character.Id, GuildRequestRecord.Approved);
			}
			else
			{
				request.State.CreateGuildRequest(guild.Id, character.Id, GuildRequestRecord.Applied);
			}
			JsonData answer = Json.NewObject();
			answer["success"] = true;
			return answer;
		}

		/// <summary>
		/// ListGuildRequests. Args: guildId, characterId (the session user's, the guild's master or a
		/// sub-master). Answer: applyList (the waiting join requests to the guild, oldest first, as
		/// GuildRequestInfo with guildInfo and the applicant's characterInfo), inviteList (the guild's
		/// waiting invitations: the server makes none, so []). Not the guild's master or sub-master:
		/// RETENTION 403; an unknown guild: RETENTION 404.
		/// </summary>
		public static JsonData ListGuildRequests(ServerRequest request)
		{
			GuildRecord guild = ExistingGuild(request, request.GetInt("guildId"));
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			CheckAdmin(character, guild.Id);
			JsonData guildInfo = GuildInfoOf(request.State, guild);
			List<GuildRequestRecord> requests = request.State.GuildRequests.Where(r => r.GuildId == guild.Id).ToList();
			JsonData answer = Json.NewObject();
			answer["applyList"] = Models.ListOf(requests.Where(r => r.Status == GuildRequestRecord.Applied),
				r => Models.GuildRequestInfo(r, guildInfo, Models.CharacterInfo(request.State.FindCharacter(r.CharacterId))));
			answer["inviteList"] = Json.NewArray();
			return answer;
		}

		/// <summary>
		/// ApproveGuildRequest. Args: characterId (the session user's, master or sub-master of the
		/// request's guild), guildRequestId (a waiting join request). The applicant joins as a general
		/// member (see Join); the request becomes APPROVED. Answer: success (true). An unknown request:
		/// RETENTION 404; not its guild's master or sub-master: RETENTION 403; a request no longer waiting,
		/// an applicant now in a guild (the request is then cancelled) or a full guild: RETENTION 409.
		/// </summary>
		public static JsonData ApproveGuildRequest(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			GuildRequestRecord guildRequest = WaitingRequest(request, request.GetInt("guildRequestId"));
			CheckAdmin(character, guildRequest.GuildId);
			GuildRecord guild = ExistingGuild(request, guildRequest.GuildId);
			CharacterRecord applicant = CharacterHandlers.ExistingCharacter(request, guildRequest.CharacterId);
			if (applicant.GuildId.HasValue)
			{
				guildRequest.Status = GuildRequestRecord.Cancelled;
				throw RpcErrorException.Retention(ErrorCodes.Conflict, applicant.Name + " is in a team already.");
			}
			Join(request.State, applicant, guild, General, JoinedAlert);
			guildRequest.Status = GuildRequestRecord.Approved;
			JsonData answer = Json.NewObject();
			answer["success"] = true;
			return answer;
		}

		/// <summary>
		/// RejectGuildRequest. Args: characterId (the session user's, master or sub-master of the
		/// request's guild), guildRequestId (a waiting join request). The request becomes REJECTED.
		/// Answer: success (true). Refusals as ApproveGuildRequest's.
		/// </summary>
		public static JsonData RejectGuildRequest(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.OwnCharacter(request, request.GetInt("characterId"));
			GuildRequestRecord guildRequest = WaitingRequest(request, request.GetInt("guildRequestId"));
			CheckAdmin(character, guildRequest.GuildId);
			guildRequest.Status = GuildRequestRecord.Rejected;
			JsonData answer = Json.NewObject();
			answer["success"] = true;
			return answer;
		}

		/// <summary>
		/// EditGuild. Args: guildId, characterId (the session user's, the guild's master or a sub-master),
		/// name, comment (null is empty), autoApproval and recommended (each optional: unchanged when not
		/// given; autoKick is not kept). Answer: guildInfo (as changed). An unknown guild: RETENTION 404; not
		/// its master or sub-master: RETENTION 403; an empty name, a name over MaxNameLength or a comment over
		/// MaxCommentLength: RETENTION 400; a name another guild has (ignoring case): RETENTION 409.
		/// </summary>
		public static JsonData EditGuild(ServerRequest request)
		{
			GuildRecord guild = ExistingGuild(request, request.GetInt("guildId"));
			CheckAdmin(CharacterHandlers.OwnCharacter(request, request.GetInt("characterId")), guild.Id);
			string name = (request.GetOptionalString("name") ?? string.Empty).Trim();
			string comment = request.GetOptionalString("comment") ?? string.Empty;
			if (name.Length == 0)
			{
				throw ServerRequest.BadArgument("Please enter a team name.");
			}
			if (new StringInfo(name).LengthInTextElements > MaxNameLength)
			{
				throw ServerRequest.BadArgument("The team name can be at most " + MaxNameLength + " characters long.");
			}
			if (new StringInfo(comment).LengthInTextElements > MaxCommentLength)
			{
				throw ServerRequest.BadArgument("The team comment can be at most " + MaxCommentLength + " characters long.");
			}
			if (request.State.Guilds.Any(g => g.Id != guild.Id && string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase)))
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "A team with this name exists already.");
			}
			guild.Name = name;
			guild.Comment = comment;
			guild.AutoApprove = request.GetOptionalBool("autoApproval") ?? guild.AutoApprove;
			guild.Recommended = request.GetOptionalBool("recommended") ?? guild.Recommended;
			JsonData answer = Json.NewObject();
			answer["guildInfo"] = GuildInfoOf(request.State, guild);
			return answer;
		}

		/// <summary>
		/// ChangeMembershipType. Args: guildId, characterId (the session user's, the guild's master or a
		/// sub-master), promotedCharacterId (a member of the guild other than its master), membershipType
		/// (SubMaster or General). The member gets that type. Answer: success (true). Refusals as
		/// ManagedMember's; another type: RETENTION 400.
		/// </summary>
		public static JsonData ChangeMembershipType(ServerRequest request)
		{
			CharacterRecord member = ManagedMember(request, request.GetInt("promotedCharacterId"));
			int membershipType = request.GetInt("membershipType");
			if (membershipType != SubMaster && membershipType != General)
			{
				throw ServerRequest.BadArgument("A member can be made a sub-master or a general member only.");
			}
			member.GuildMembershipType = membershipType;
			JsonData answer = Json.NewObject();
			answer["success"] = true;
			return answer;
		}

		/// <summary>
		/// KickMember. Args: guildId, characterId (the session user's, the guild's master or a sub-master),
		/// kickedCharacterId (a member of the guild other than its master). The member leaves the guild as
		/// one who leaves: no guild, no membership type, and a LeftAlert in the guild's chat. Answer: success
		/// (true). Refusals as ManagedMember's.
		/// </summary>
		public static JsonData KickMember(ServerRequest request)
		{
			CharacterRecord member = ManagedMember(request, request.GetInt("kickedCharacterId"));
			int guildId = member.GuildId.Value;
			member.GuildId = null;
			member.GuildMembershipType = null;
			request.State.AddGuildMessage(guildId, member.Id, string.Format(CultureInfo.InvariantCulture, LeftAlert, member.Name), false, true);
			JsonData answer = Json.NewObject();
			answer["success"] = true;
			return answer;
		}

		/// <summary>
		/// Makes the character a member of the guild with that GUILD_MEMBERSHIP_TYPE, cancels its other
		/// waiting join requests and posts the alert (its name in {0}) in the guild's chat. A full guild:
		/// RETENTION 409, and nothing changes.
		/// </summary>
		public static void Join(ServerState state, CharacterRecord character, GuildRecord guild, int membershipType, string alert)
		{
			CheckRoom(state, guild);
			character.GuildId = guild.Id;
			character.GuildMembershipType = membershipType;
			foreach (GuildRequestRecord waiting in state.GuildRequests)
			{
				if (waiting.CharacterId == character.Id && waiting.Status == GuildRequestRecord.Applied)
				{
					waiting.Status = GuildRequestRecord.Cancelled;
				}
			}
			state.AddGuildMessage(guild.Id, character.Id, string.Format(CultureInfo.InvariantCulture, alert, character.Name), false, true);
		}

		/// <summary>The guild's GuildInfo, with its member count.</summary>
		public static JsonData GuildInfoOf(ServerState state, GuildRecord guild)
		{
			return guild == null ? null : Models.GuildInfo(guild, state.MembersOf(guild.Id).Count);
		}

		/// <summary>The guild with that id; an unknown id: RETENTION 404.</summary>
		public static GuildRecord ExistingGuild(ServerRequest request, int guildId)
		{
			GuildRecord guild = request.State.FindGuild(guildId);
			if (guild == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "This team was not found.");
			}
			return guild;
		}

		/// <summary>The character's join request that waits for an answer, or null.</summary>
		public static GuildRequestRecord WaitingApplyOf(ServerState state, int characterId)
		{
			return state.GuildRequests.FirstOrDefault(r => r.CharacterId == characterId && r.Status == GuildRequestRecord.Applied);
		}

		/// <summary>The waiting join request with that id; unknown: RETENTION 404, no longer waiting: RETENTION 409.</summary>
		private static GuildRequestRecord WaitingRequest(ServerRequest request, int guildRequestId)
		{
			GuildRequestRecord guildRequest = request.State.FindGuildRequest(guildRequestId);
			if (guildRequest == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "This join request was not found.");
			}
			if (guildRequest.Status != GuildRequestRecord.Applied)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "This join request is no longer waiting.");
			}
			return guildRequest;
		}

		/// <summary>
		/// The member with that id of the request's guild (guildId), which the session user's character
		/// (characterId) manages. An unknown guild or a character not in it: RETENTION 404; not the guild's
		/// master or sub-master, or a member that is the master (who can't be changed or kicked): RETENTION 403.
		/// </summary>
		private static CharacterRecord ManagedMember(ServerRequest request, int memberId)
		{
			GuildRecord guild = ExistingGuild(request, request.GetInt("guildId"));
			CheckAdmin(CharacterHandlers.OwnCharacter(request, request.GetInt("characterId")), guild.Id);
			CharacterRecord member = CharacterHandlers.ExistingCharacter(request, memberId);
			if (member.GuildId != guild.Id)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, member.Name + " is not a member of this team.");
			}
			if (member.GuildMembershipType == Master)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotOwner, "The team's master can't be changed or kicked.");
			}
			return member;
		}

		private static void CheckNotInGuild(CharacterRecord character)
		{
			if (character.GuildId.HasValue)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "You are in a team already.");
			}
		}

		private static void CheckRoom(ServerState state, GuildRecord guild)
		{
			if (state.MembersOf(guild.Id).Count >= GuildRecord.MemberMax)
			{
				throw RpcErrorException.Retention(ErrorCodes.Conflict, "This team is full.");
			}
		}

		/// <summary>Refuses (RETENTION 403) a character that is not the master or a sub-master of the guild.</summary>
		private static void CheckAdmin(CharacterRecord character, int guildId)
		{
			bool admin = character.GuildId == guildId
				&& (character.GuildMembershipType == Master || character.GuildMembershipType == SubMaster);
			if (!admin)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotOwner, "Only the team's master and sub-masters can do this.");
			}
		}
	}
}
