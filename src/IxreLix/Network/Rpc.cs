/*
 * Callback that receives one RPC log entry as a string.
 */
namespace IxreLix.Network
{
	public delegate void RpcLogger(string log);
}
