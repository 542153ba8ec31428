// Stand-in for the game's server (not the real server): its in-memory users, characters, guilds, guild
// requests and guild messages. Not thread-safe by itself; the server runs every handler under one lock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
	public class ServerState
	{
		private const string CodeLetters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

		private readonly Dictionary<int, UserRecord> users = new Dictionary<int, UserRecord>();
		private readonly Dictionary<int, CharacterRecord> characters = new Dictionary<int, CharacterRecord>();
		private readonly Dictionary<int, GuildRecord> guilds = new Dictionary<int, GuildRecord>();
		private readonly Dictionary<int, GuildRequestRecord> guildRequests = new Dictionary<int, GuildRequestRecord>();
		private readonly List<GuildMessageRecord> guildMessages = new List<GuildMessageRecord>();
		private readonly Random random = new Random();
		private readonly RealtimeRecords realtime = new RealtimeRecords();
		private int nextUserId = 1;
		private int nextCharacterId = 1;
		private int nextItemId = 1;
		private int nextPresentId = 1;
		private int nextGuildId = 1;
		private int nextGuildRequestId = 1;
		private int nextGuildMessageId = 1;

		public ServerState()
		{
			this.Clock = delegate { return DateTime.Now; };
		}

		/// <summary>The server's clock (local time); dates the server writes and the login bonus day follow it.</summary>
		public Func<DateTime> Clock { get; set; }

		public DateTime Now
		{
			get { return this.Clock(); }
		}

		/// <summary>The users, characters and guilds kept in the file, or an empty state when there is none.</summary>
		public static ServerState Load(string file)
		{
			ServerState state = new ServerState();
			if (file == null || !File.Exists(file))
			{
				return state;
			}
			Saved saved = JsonSerializer.Deserialize<Saved>(File.ReadAllText(file));
			foreach (UserRecord user in saved.Users)
			{
				state.users.Add(user.Id, user);
			}
			foreach (CharacterRecord character in saved.Characters)
			{
				state.characters.Add(character.Id, character);
			}
			// A file written before guilds were kept has no such lists.
			foreach (GuildRecord guild in saved.Guilds ?? new List<GuildRecord>())
			{
				state.guilds.Add(guild.Id, guild);
			}
			foreach (GuildRequestRecord request in saved.GuildRequests ?? new List<GuildRequestRecord>())
			{
				state.guildRequests.Add(request.Id, request);
			}
			state.guildMessages.AddRange(saved.GuildMessages ?? new List<GuildMessageRecord>());
			state.nextUserId = state.users.Keys.DefaultIfEmpty(0).Max() + 1;
			state.nextCharacterId = state.characters.Keys.DefaultIfEmpty(0).Max() + 1;
			state.nextItemId = state.characters.Values.SelectMany(c => c.Items).Select(i => i.Id).DefaultIfEmpty(0).Max() + 1;
			state.nextPresentId = state.characters.Values.SelectMany(c => c.Presents).Select(p => p.Id).DefaultIfEmpty(0).Max() + 1;
			state.nextGuildId = state.guilds.Keys.DefaultIfEmpty(0).Max() + 1;
			state.nextGuildRequestId = state.guildRequests.Keys.DefaultIfEmpty(0).Max() + 1;
			state.nextGuildMessageId = state.guildMessages.Select(m => m.Id).DefaultIfEmpty(0).Max() + 1;
			return state;
		}

		/// <summary>Writes the users, characters and guilds to the file, so a later start of the server finds them.</summary>
		public void Save(string file)
		{
			Saved saved = new Saved
			{
				Users = this.users.Values.ToList(),
				Characters = this.characters.Values.ToList(),
				Guilds = this.guilds.Values.ToList(),
				GuildRequests = this.guildRequests.Values.ToList(),
				GuildMessages = this.guildMessages.ToList(),
			};
			File.WriteAllText(file, JsonSerializer.Serialize(saved));
		}

		private class Saved
		{
			public List<UserRecord> Users { get; set; }
			public List<CharacterRecord> Characters { get; set; }
			public List<GuildRecord> Guilds { get; set; }
			public List<GuildRequestRecord> GuildRequests { get; set; }
			public List<GuildMessageRecord> GuildMessages { get; set; }
		}

		/// <summary>The realtime battles, activities and chat lines (not saved to the file).</summary>
		public RealtimeRecords Realtime
		{
			get { return this.realtime; }
		}

		public IEnumerable<UserRecord> Users
		{
			get { return this.users.Values; }
		}

		public IEnumerable<CharacterRecord> Characters
		{
			get { return this.characters.Values; }
		}

		/// <summary>A new user with a fresh unique login id.</summary>
		public UserRecord CreateUser(string deviceUniqueId)
		{
			UserRecord user = new UserRecord();
			user.Id = this.nextUserId++;
			user.LoginId = Guid.NewGuid().ToString("N");
			user.DeviceUniqueId = deviceUniqueId;
			user.InviteCode = NewInviteCode();
			user.TranshipmentCode = NewCode(10);
			this.users.Add(user.Id, user);
			return user;
		}

		public UserRecord FindUser(int id)
		{
			UserRecord user;
			return this.users.TryGetValue(id, out user) ? user : null;
		}

		/// <summary>The user with that login id, or null (also for null/empty).</summary>
		public UserRecord FindUserByLoginId(string loginId)
		{
			return FindUserBy(loginId, u => u.LoginId);
		}

		/// <summary>The user created for that device, or null (also for null/empty).</summary>
		public UserRecord FindUserByDevice(string deviceUniqueId)
		{
			return FindUserBy(deviceUniqueId, u => u.DeviceUniqueId);
		}

		/// <summary>The user whose current session token this is, or null (also for null/empty).</summary>
		public UserRecord FindUserByToken(string token)
		{
			return FindUserBy(token, u => u.SessionToken);
		}

		private UserRecord FindUserBy(string value, Func<UserRecord, string> key)
		{
			return string.IsNullOrEmpty(value) ? null : this.users.Values.FirstOrDefault(u => key(u) == value);
		}

		/// <summary>Gives the user a new session token; the previous one stops working.</summary>
		public string IssueSessionToken(UserRecord user)
		{
			user.SessionToken = Guid.NewGuid().ToString("N");
			return user.SessionToken;
		}

		/// <summary>
		/// A new level-1 character of user, owning the given stamps equipped in slots 0, 1, 2 ... in
		/// that order; it becomes the selected character when the user had none.
		/// </summary>
		public CharacterRecord CreateCharacter(UserRecord user, string name, int gender, IList<int> stampCodes)
		{
			CharacterRecord character = new CharacterRecord();
			character.Id = this.nextCharacterId++;
			character.UserId = user.Id;
			character.Name = name;
			character.Gender = gender;
			for (int i = 0; i < stampCodes.Count; i++)
			{
				character.Stamps.Add(new OwnedStamp(stampCodes[i], i));
			}
			this.characters.Add(character.Id, character);
			if (!user.SelectedCharacterId.HasValue)
			{
				user.SelectedCharacterId = character.Id;
			}
			return character;
		}

		public CharacterRecord FindCharacter(int id)
		{
			CharacterRecord character;
			return this.characters.TryGetValue(id, out character) ? character : null;
		}

		/// <summary>A new level-1 copy of item, now owned by character.</summary>
		public CharacterItemRecord AddItemCopy(CharacterRecord character, ItemData item)
		{
			CharacterItemRecord copy = CharacterItemRecord.NewCopy(this.nextItemId++, item);
			character.Items.Add(copy);
			return copy;
		}

		/// <summary>A new present in character's box, dated now; its type follows the item (null: consumable).</summary>
		public PresentRecord AddPresent(CharacterRecord character, int masterItemCode, ItemData item, int amount, string message)
		{
			PresentRecord present = new PresentRecord();
			present.Id = this.nextPresentId++;
			present.PresentType = PresentRecord.PresentTypeOf(item);
			present.MasterItemCode = masterItemCode;
			present.Amount = amount;
			present.Message = message;
			present.CreatedAt = this.Now;
			character.AddPresent(present);
			return present;
		}

		/// <summary>The user's selected character, or null when the user has none.</summary>
		public CharacterRecord SelectedCharacterOf(UserRecord user)
		{
			if (!user.SelectedCharacterId.HasValue)
			{
				return null;
			}
			return FindCharacter(user.SelectedCharacterId.Value);
		}

		public IEnumerable<GuildRecord> Guilds
		{
			get { return this.guilds.Values; }
		}

		/// <summary>A new guild without members, dated now.</summary>
		public GuildRecord CreateGuild(string name, string comment, bool autoApprove, bool recommended)
		{
			GuildRecord guild = new GuildRecord();
			guild.Id = this.nextGuildId++;
			guild.Name = name;
			guild.Comment = comment;
			guild.AutoApprove = autoApprove;
			guild.Recommended = recommended;
			guild.CreatedAt = this.Now;
			this.guilds.Add(guild.Id, guild);
			return guild;
		}

		public GuildRecord FindGuild(int id)
		{
			GuildRecord guild;
			return this.guilds.TryGetValue(id, out guild) ? guild : null;
		}

		/// <summary>The characters in the guild: the master first, then sub-masters, then the others, each by id.</summary>
		public List<CharacterRecord> MembersOf(int guildId)
		{
			return this.characters.Values
				.Where(c => c.GuildId == guildId)
				.OrderByDescending(c => c.GuildMembershipType ?? 0)
				.ThenBy(c => c.Id)
				.ToList();
		}

		/// <summary>A new request of the character to join the guild, with that status, dated now.</summary>
		public GuildRequestRecord CreateGuildRequest(int guildId, int characterId, int status)
		{
			GuildRequestRecord request = new GuildRequestRecord();
			request.Id = this.nextGuildRequestId++;
			request.GuildId = guildId;
			request.CharacterId = characterId;
			request.Status = status;
			request.CreatedAt = this.Now;
			this.guildRequests.Add(request.Id, request);
			return request;
		}

		public GuildRequestRecord FindGuildRequest(int id)
		{
			GuildRequestRecord request;
			return this.guildRequests.TryGetValue(id, out request) ? request : null;
		}

		/// <summary>All guild requests, oldest first.</summary>
		public List<GuildRequestRecord> GuildRequests
		{
			get { return this.guildRequests.Values.OrderBy(r => r.Id).ToList(); }
		}

		/// <summary>A new message in the guild's chat, dated now.</summary>
		public GuildMessageRecord AddGuildMessage(int guildId, int characterId, string message, bool stamp, bool alert)
		{
			GuildMessageRecord record = new GuildMessageRecord();
			record.Id = this.nextGuildMessageId++;
			record.GuildId = guildId;
			record.CharacterId = characterId;
			record.Message = message;
			record.Stamp = stamp;
			record.Alert = alert;
			record.CreatedAt = this.Now;
			this.guildMessages.Add(record);
			return record;
		}

		/// <summary>The guild's chat, newest first.</summary>
		public List<GuildMessageRecord> GuildMessagesOf(int guildId)
		{
			return this.guildMessages.Where(m => m.GuildId == guildId).OrderByDescending(m => m.Id).ToList();
		}

		private string NewInviteCode()
		{
			while (true)
			{
				string code = NewCode(8);
				bool taken = false;
				foreach (UserRecord user in this.users.Values)
				{
					if (user.InviteCode == code)
					{
						taken = true;
						break;
					}
				}
				if (!taken)
				{
					return code;
				}
			}
		}

		private string NewCode(int length)
		{
			char[] letters = new char[length];
			for (int i = 0; i < length; i++)
			{
				letters[i] = CodeLetters[this.random.Next(CodeLetters.Length)];
			}
			return new string(letters);
		}
	}
}
