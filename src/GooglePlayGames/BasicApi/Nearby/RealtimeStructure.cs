/*
 * Nearby-connection contracts: one listener hears endpoints found and lost, the other hears
 * messages and disconnects, and InitializationStatus reports how setup ended.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
	public interface IDiscoveryListener
	{
	   void OnEndpointFound(EndpointDetails discoveredEndpoint);
	   void OnEndpointLost(string lostEndpointId);
	}

	public interface IMessageListener
	{
	   void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);
	   void OnRemoteEndpointDisconnected(string remoteEndpointId);
	}

	public enum InitializationStatus
	{
	   Success = 0,
	   VersionUpdateRequired = 1,
	   InternalError = 2,
	}
}
