// Stand-in for the game's server (not the real server): one call as a handler sees it, with readers
// for the call's JSON arguments that refuse a missing or mistyped argument (rpcError RETENTION 400).
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
	public class ServerRequest
	{
		public ServerRequest(JsonData args, UserRecord user, ServerState state, MasterData masterData, string serverUrl)
		{
			this.Args = args;
			this.User = user;
			this.State = state;
			this.MasterData = masterData;
			this.ServerUrl = serverUrl;
		}

		/// <summary>The JSON object the client posted.</summary>
		public JsonData Args { get; private set; }

		/// <summary>The session's user; null for a call that needs no session.</summary>
		public UserRecord User { get; private set; }

		public ServerState State { get; private set; }

		public MasterData MasterData { get; private set; }

		/// <summary>The server's own address (without "/v1").</summary>
		public string ServerUrl { get; private set; }

		public bool Has(string key)
		{
			return this.Args.ContainsKey(key) && this.Args[key] != null;
		}

		/// <summary>The integer argument key; refused when missing, null or not an integer.</summary>
		public int GetInt(string key)
		{
			int? value = GetOptionalInt(key);
			if (!value.HasValue)
			{
				throw BadArgument(key + " is required.");
			}
			return value.Value;
		}

		/// <summary>The integer argument key, or null when missing or null; refused when not an integer.</summary>
		public int? GetOptionalInt(string key)
		{
			if (!Has(key))
			{
				return null;
			}
			return ToInt(this.Args[key], key);
		}

		/// <summary>The string argument key, or null when missing or null; refused when not a string.</summary>
		public string GetOptionalString(string key)
		{
			if (!Has(key))
			{
				return null;
			}
			JsonData value = this.Args[key];
			if (!value.IsString)
			{
				throw BadArgument(key + " must be a string.");
			}
			return (string)value;
		}

		/// <summary>The boolean argument key, or null when missing or null; refused when not a boolean.</summary>
		public bool? GetOptionalBool(string key)
		{
			if (!Has(key))
			{
				return null;
			}
			JsonData value = this.Args[key];
			if (!value.IsBoolean)
			{
				throw BadArgument(key + " must be true or false.");
			}
			return (bool)value;
		}

		/// <summary>The boolean argument key; refused when missing, null or not a boolean.</summary>
		public bool GetBool(string key)
		{
			bool? value = GetOptionalBool(key);
			if (!value.HasValue)
			{
				throw BadArgument(key + " is required.");
			}
			return value.Value;
		}

		/// <summary>The array argument key as nullable integers; refused when missing or not such an array.</summary>
		public List<int?> GetNullableIntList(string key)
		{
			if (!Has(key))
			{
				throw BadArgument(key + " is required.");
			}
			return GetOptionalNullableIntList(key);
		}

		/// <summary>The array argument key as nullable integers, or null when missing or null; refused when not such an array.</summary>
		public List<int?> GetOptionalNullableIntList(string key)
		{
			if (!Has(key))
			{
				return null;
			}
			JsonData value = this.Args[key];
			if (!value.IsArray)
			{
				throw BadArgument(key + " must be a list.");
			}
			List<int?> list = new List<int?>();
			for (int i = 0; i < value.Count; i++)
			{
				JsonData element = value[i];
				if (element == null)
				{
					list.Add(null);
				}
				else
				{
					list.Add(ToInt(element, key));
				}
			}
			return list;
		}

		private static int ToInt(JsonData value, string key)
		{
			if (value.IsInt)
			{
				return (int)value;
			}
			if (value.IsLong)
			{
				long longValue = (long)value;
				if (longValue >= int.MinValue && longValue <= int.MaxValue)
				{
					return (int)longValue;
				}
			}
			throw BadArgument(key + " must be an integer.");
		}

		public static RpcErrorException BadArgument(string message)
		{
			return RpcErrorException.Retention(ErrorCodes.BadArgument, message);
		}
	}
}
