// Stand-in for the game's server (not the real server): the feature flags the server switches on.
using System.Linq;
using LitJson;

namespace GameServer
{
	public static class FeatureHandlers
	{
		public static void Register(EndpointTable table)
		{
			table.AddWithSession("/features/enabled", ListEnabledFeatures);
		}

		/// <summary>
		/// ListEnabledFeatures. No args. Answer: features, the enabled flags of FeatureFlags.csv as
		/// FeatureFlagInfo (key, extra), in the file's order; a flag left out is off for the game.
		/// </summary>
		public static JsonData ListEnabledFeatures(ServerRequest request)
		{
			JsonData answer = Json.NewObject();
			answer["features"] = Models.ListOf(request.MasterData.FeatureFlags.Where(f => f.Enabled), Models.FeatureFlagInfo);
			return answer;
		}
	}
}
