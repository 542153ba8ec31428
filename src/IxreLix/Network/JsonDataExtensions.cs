using LitJson;

namespace IxreLix.Network
{
	/// <summary>
	/// Key lookups on a JSON object that tell a missing key from a present one.
	/// </summary>
	public static class JsonDataExtensions
	{
		/// <summary>True when the value is a JSON object holding the key; value is then its JsonData (null
		/// for a JSON null).</summary>
		public static bool TryGetValue(this JsonData jsonData, string key, out JsonData value)
		{
			value = null;
			if (jsonData == null || !jsonData.IsObject || !jsonData.ContainsKey(key))
			{
				return false;
			}
			value = jsonData[key];
			return true;
		}

		/// <summary>The key's value (its JsonData is null when the key is missing or holds a JSON null).</summary>
		public static Value GetValueOrDefault(this JsonData jsonData, string key)
		{
			JsonData value;
			return new Value(jsonData.TryGetValue(key, out value) ? value : null);
		}

		/// <summary>A key's value: cast to int? or bool?, a null JsonData gives null; every other read is
		/// JsonData's own.</summary>
		public struct Value
		{
			private readonly JsonData data;

			public Value(JsonData data) { this.data = data; }

			public static implicit operator JsonData(Value value) { return value.data; }
			public static explicit operator int?(Value value) { return value.data == null ? (int?)null : (int)value.data; }
			public static explicit operator bool?(Value value) { return value.data == null ? (bool?)null : (bool)value.data; }
			public static explicit operator int(Value value) { return (int)value.data; }
			public static explicit operator bool(Value value) { return (bool)value.data; }
			public static explicit operator string(Value value) { return (string)value.data; }
		}
	}
}
