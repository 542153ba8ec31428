// Stand-in for the game's server (not the real server): characters.
using System.Collections.Generic;
using System.Globalization;
using LitJson;

namespace GameServer
{
	public static class CharacterHandlers
	{
		/// <summary>The longest character name, in characters.</summary>
		public const int MaxNameLength = 12;

		/// <summary>How many chat stamps (the lowest codes of ItemTable) a new character gets equipped.</summary>
		public const int StartStampCount = 3;

		/// <summary>The game's GENDER values, which masterCharacterCode carries.</summary>
		public const int Male = 1;
		public const int Female = 2;

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/characters/create", CreateCharacter);
			table.AddWithSession("/characters/get", GetCharacterInfo);
		}

		/// <summary>
		/// CreateCharacter. Args: name, masterCharacterCode (1 male, 2 female). Answer: characterId. The
		/// new character is level 1, owns the first StartStampCount chat stamps in slots 0, 1, 2, gets its
		/// StarterKit (starting equipment worn, the first hole set unlocked, a welcome present), and
		/// becomes the selected one when the user had none. An empty name, a name over MaxNameLength, or
		/// another code: RETENTION 400.
		/// </summary>
		public static JsonData CreateCharacter(ServerRequest request)
		{
			string name = request.GetOptionalString("name");
			int gender = request.GetInt("masterCharacterCode");
			if (name == null || name.Trim().Length == 0)
			{
				throw ServerRequest.BadArgument("Please enter a name.");
			}
			if (new StringInfo(name).LengthInTextElements > MaxNameLength)
			{
				throw ServerRequest.BadArgument("The name can be at most " + MaxNameLength + " characters long.");
			}
			if (gender != Male && gender != Female)
			{
				throw ServerRequest.BadArgument("masterCharacterCode must be 1 (male) or 2 (female).");
			}
			List<int> stampCodes = new List<int>();
			List<ItemData> chatStamps = request.MasterData.ChatStamps();
			for (int i = 0; i < chatStamps.Count && i < StartStampCount; i++)
			{
				stampCodes.Add(chatStamps[i].Code);
			}
			CharacterRecord character = request.State.CreateCharacter(request.User, name, gender, stampCodes);
			StarterKit.Give(request.State, request.MasterData, character);
			JsonData answer = Json.NewObject();
			answer["characterId"] = character.Id;
			return answer;
		}

		/// <summary>GetCharacterInfo. Args: characterId (any character). Answer: characterInfo.</summary>
		public static JsonData GetCharacterInfo(ServerRequest request)
		{
			CharacterRecord character = ExistingCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["characterInfo"] = Models.CharacterInfo(character);
			return answer;
		}

		/// <summary>The character with that id; an unknown id: RETENTION 404.</summary>
		public static CharacterRecord ExistingCharacter(ServerRequest request, int characterId)
		{
			CharacterRecord character = request.State.FindCharacter(characterId);
			if (character == null)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotFound, "This character was not found.");
			}
			return character;
		}

		/// <summary>The session user's character with that id; unknown: RETENTION 404, another user's: RETENTION 403.</summary>
		public static CharacterRecord OwnCharacter(ServerRequest request, int characterId)
		{
			CharacterRecord character = ExistingCharacter(request, characterId);
			if (character.UserId != request.User.Id)
			{
				throw RpcErrorException.Retention(ErrorCodes.NotOwner, "This character is not yours.");
			}
			return character;
		}
	}
}
