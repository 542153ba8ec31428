// Stand-in for the game's server (not the real server): small LitJson helpers for building answers.
using LitJson;

namespace GameServer
{
	public static class Json
	{
		/// <summary>An empty JSON object ({}).</summary>
		public static JsonData NewObject()
		{
			JsonData data = new JsonData();
			data.SetJsonType(JsonType.Object);
			return data;
		}

		/// <summary>An empty JSON array ([]).</summary>
		public static JsonData NewArray()
		{
			JsonData data = new JsonData();
			data.SetJsonType(JsonType.Array);
			return data;
		}

		/// <summary>
		/// Sets key to value, or leaves key out when value is null. The game's readers cast values with
		/// LitJson 0.19, whose (string)/(int)/(bool) casts throw on a JSON null; the records' Create
		/// methods (TryGetValue) read an absent key as null. So the server never writes a JSON null.
		/// </summary>
		public static void SetOptional(JsonData json, string key, string value)
		{
			if (value != null)
			{
				json[key] = value;
			}
		}

		/// <summary>Sets key to the integer, or leaves key out when value has none (see the string overload).</summary>
		public static void SetOptional(JsonData json, string key, int? value)
		{
			if (value.HasValue)
			{
				json[key] = value.Value;
			}
		}

		/// <summary>Sets key to the object, or leaves key out when value is null (see the string overload).</summary>
		public static void SetOptional(JsonData json, string key, JsonData value)
		{
			if (value != null)
			{
				json[key] = value;
			}
		}
	}
}
