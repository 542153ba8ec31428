// Stand-in for the game's server (not the real server): its in-memory users and characters. Not
// thread-safe by itself; the server runs every handler under one lock.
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
		private readonly Random random = new Random();
		private int nextUserId = 1;
		private int nextCharacterId = 1;

		/// <summary>The users and characters kept in the file, or an empty state when there is none.</summary>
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
			state.nextUserId = state.users.Keys.DefaultIfEmpty(0).Max() + 1;
			state.nextCharacterId = state.characters.Keys.DefaultIfEmpty(0).Max() + 1;
			return state;
		}

		/// <summary>Writes the users and characters to the file, so a later start of the server finds them.</summary>
		public void Save(string file)
		{
			Saved saved = new Saved { Users = this.users.Values.ToList(), Characters = this.characters.Values.ToList() };
			File.WriteAllText(file, JsonSerializer.Serialize(saved));
		}

		private class Saved
		{
			public List<UserRecord> Users { get; set; }
			public List<CharacterRecord> Characters { get; set; }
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
		public UserRecord CreateUser(string deviceUniqueId, string snsId)
		{
			UserRecord user = new UserRecord();
			user.Id = this.nextUserId++;
			user.LoginId = Guid.NewGuid().ToString("N");
			user.DeviceUniqueId = deviceUniqueId;
			user.SnsId = snsId;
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
			if (string.IsNullOrEmpty(loginId))
			{
				return null;
			}
			foreach (UserRecord user in this.users.Values)
			{
				if (user.LoginId == loginId)
				{
					return user;
				}
			}
			return null;
		}

		/// <summary>The user created for that device, or null (also for null/empty).</summary>
		public UserRecord FindUserByDevice(string deviceUniqueId)
		{
			if (string.IsNullOrEmpty(deviceUniqueId))
			{
				return null;
			}
			foreach (UserRecord user in this.users.Values)
			{
				if (user.DeviceUniqueId == deviceUniqueId)
				{
					return user;
				}
			}
			return null;
		}

		/// <summary>The user whose current session token this is, or null (also for null/empty).</summary>
		public UserRecord FindUserByToken(string token)
		{
			if (string.IsNullOrEmpty(token))
			{
				return null;
			}
			foreach (UserRecord user in this.users.Values)
			{
				if (user.SessionToken == token)
				{
					return user;
				}
			}
			return null;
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

		/// <summary>The user's selected character, or null when the user has none.</summary>
		public CharacterRecord SelectedCharacterOf(UserRecord user)
		{
			if (!user.SelectedCharacterId.HasValue)
			{
				return null;
			}
			return FindCharacter(user.SelectedCharacterId.Value);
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
