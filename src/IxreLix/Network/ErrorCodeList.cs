/*
 * Callback shapes for RPC errors and for response headers that arrive as a string dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace IxreLix.Network
{
	public delegate void RpcErrorHandler(string errorType, int code, string message, string targetScene);
	public delegate void ResponseHeadersReceived(Dictionary<string, string> responseHeaders);
}
