using System.Collections.Generic;
using IxreLix.Network;
using Solleren.IteratorTasks;

/// <summary>
/// The feature flags the server has switched on for this client, as the last ListEnabledFeatures call
/// reported them. A flag the server did not list is off.
/// </summary>
public class EnabledFeatures
{
	private static EnabledFeatures instance;

	private readonly Dictionary<string, FeatureFlagInfo> features = new Dictionary<string, FeatureFlagInfo>();

	public static EnabledFeatures Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new EnabledFeatures();
			}
			return instance;
		}
	}

	/// <summary>
	/// Asks the server for the enabled flags; when the task completes they replace the ones known. The
	/// caller starts the task (WebAPI.StartTask).
	/// </summary>
	public Task<ListEnabledFeaturesResponse> GetEnabledFeatures()
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		return webAPI.Interface.ListEnabledFeaturesAsync().OnComplete(t =>
		{
			if (!t.IsCompleted)
			{
				return;
			}
			features.Clear();
			if (t.Result.Features == null)
			{
				return;
			}
			foreach (FeatureFlagInfo info in t.Result.Features)
			{
				features[info.Key] = info;
			}
		});
	}

	/// <summary>
	/// The flag's info (its Extra value), or null when the flag is off.
	/// </summary>
	public FeatureFlagInfo GetFlagInfo(string name)
	{
		FeatureFlagInfo info;
		return features.TryGetValue(name, out info) ? info : null;
	}

	public bool IsFeatureEnabled(string name)
	{
		return features.ContainsKey(name);
	}
}
