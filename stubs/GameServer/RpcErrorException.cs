// Stand-in for the game's server (not the real server): a refused call, answered as
// {"rpcError":{"errorType","code","message"}}.
using System;
using LitJson;

namespace GameServer
{
	public class RpcErrorException : Exception
	{
		public RpcErrorException(string errorType, int code, string message)
			: base(message)
		{
			this.ErrorType = errorType;
			this.Code = code;
		}

		public string ErrorType { get; private set; }
		public int Code { get; private set; }

		public static RpcErrorException Retention(int code, string message)
		{
			return new RpcErrorException(ErrorTypes.Retention, code, message);
		}

		public static RpcErrorException Restart(int code, string message)
		{
			return new RpcErrorException(ErrorTypes.Restart, code, message);
		}

		public JsonData ToJson()
		{
			JsonData error = Json.NewObject();
			error["errorType"] = this.ErrorType;
			error["code"] = this.Code;
			error["message"] = this.Message ?? string.Empty;
			JsonData answer = Json.NewObject();
			answer["rpcError"] = error;
			return answer;
		}
	}
}
