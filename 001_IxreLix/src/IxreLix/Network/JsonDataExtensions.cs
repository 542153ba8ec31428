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

		/// <summary>The key's value, or null when it is missing.</summary>
		public static JsonData GetValueOrDefault(this JsonData jsonData, string key)
		{
			JsonData value;
			return jsonData.TryGetValue(key, out value) ? value : null;
		}
	}
}
