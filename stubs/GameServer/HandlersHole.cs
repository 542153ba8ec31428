// Stand-in for the game's server (not the real server): a character's unlocked and cleared holes.
using LitJson;

namespace GameServer
{
	public static class HoleHandlers
	{
		/// <summary>CheckClearHole's status values (text, as the game compares them).</summary>
		public const string Cleared = "1";
		public const string NotCleared = "0";

		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/characterhole/check_clear_hole", CheckClearHole);
			table.AddWithSession("/holes/unlocked", UnlockedHoleList);
			table.AddWithSession("/holes/character_unlocked", UnlockedHoleList);
			table.AddWithSession("/courses/last_enabled", LastEnabledCourse);
		}

		/// <summary>
		/// CheckClearHole. Args: characterId (any character), holeId (a HoleTable code). Answer: status,
		/// Cleared ("1") when the character has holed out on that hole, else NotCleared ("0"), also for a
		/// hole it has not unlocked or that does not exist.
		/// </summary>
		public static JsonData CheckClearHole(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			CharacterHoleRecord hole = character.FindUnlockedHole(request.GetInt("holeId"));
			JsonData answer = Json.NewObject();
			answer["status"] = hole != null && hole.IsCleared ? Cleared : NotCleared;
			return answer;
		}

		/// <summary>
		/// UnlockedHoleList (/holes/unlocked) and CharacterUnlockedHoleList (/holes/character_unlocked).
		/// Args: characterId (any character). Answer: unlockedHoles, the character's unlocked holes as
		/// CharacterHoleInfo in the order they were unlocked.
		/// </summary>
		public static JsonData UnlockedHoleList(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["unlockedHoles"] = Models.ListOf(character.UnlockedHoles, hole => Models.CharacterHoleInfo(character.Id, hole));
			return answer;
		}

		/// <summary>LastEnabledCourse. Args: characterId (any character). Answer: lastEnabledCourseCode (see LastEnabledCourseOf).</summary>
		public static JsonData LastEnabledCourse(ServerRequest request)
		{
			CharacterRecord character = CharacterHandlers.ExistingCharacter(request, request.GetInt("characterId"));
			JsonData answer = Json.NewObject();
			answer["lastEnabledCourseCode"] = LastEnabledCourseOf(character, request.MasterData);
			return answer;
		}

		/// <summary>
		/// The highest course (HoleTable master_course_code) of the character's unlocked holes; without
		/// any, the lowest CourseTable code, or SessionHandlers.LastEnabledCourse without master data.
		/// </summary>
		public static int LastEnabledCourseOf(CharacterRecord character, MasterData masterData)
		{
			int? highest = null;
			foreach (CharacterHoleRecord hole in character.UnlockedHoles)
			{
				HoleData data = masterData.FindHole(hole.MasterHoleCode);
				if (data != null && (!highest.HasValue || data.CourseCode > highest.Value))
				{
					highest = data.CourseCode;
				}
			}
			if (highest.HasValue)
			{
				return highest.Value;
			}
			return masterData.CourseCodes.Count > 0 ? masterData.CourseCodes[0] : SessionHandlers.LastEnabledCourse;
		}
	}
}
