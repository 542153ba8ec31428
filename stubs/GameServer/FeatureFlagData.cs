// Stand-in for the game's server (not the real server): one of the server's feature flags
// (FeatureFlags.csv beside this file: key, enabled, extra).
namespace GameServer
{
	public class FeatureFlagData
	{
		public FeatureFlagData(string key, bool enabled, string extra)
		{
			this.Key = key;
			this.Enabled = enabled;
			this.Extra = extra;
		}

		/// <summary>The name the game asks for (EnabledFeatures.GetFlagInfo/IsFeatureEnabled).</summary>
		public string Key { get; private set; }

		/// <summary>Only enabled flags are listed to the game; a flag it does not get is off.</summary>
		public bool Enabled { get; private set; }

		/// <summary>The flag's extra text (e.g. a version number), or null for none.</summary>
		public string Extra { get; private set; }
	}
}
