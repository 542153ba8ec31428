// Stand-in for the game's server (not the real server): the list of served calls. To serve another
// call, write its handler in a Handlers*.cs file and add its line to that file's Register.
namespace GameServer
{
	public static class Endpoints
	{
		public static void Register(EndpointTable table)
		{
			SessionHandlers.Register(table);
			CharacterHandlers.Register(table);
			StampHandlers.Register(table);
			HoleHandlers.Register(table);
			EquipmentHandlers.Register(table);
			CompositionHandlers.Register(table);
			PresentHandlers.Register(table);
			FeatureHandlers.Register(table);
			UserHandlers.Register(table);
			ProfileHandlers.Register(table);
			ReplayBattleHandlers.Register(table);
			TrialHandlers.Register(table);
			NightmareHandlers.Register(table);
			GuildHandlers.Register(table);
			GuildMessageHandlers.Register(table);
			GachaHandlers.Register(table);
			EventHandlers.Register(table);
			RealtimeHandlers.Register(table);
		}
	}
}
