/*
 * A result type that carries the loaded PlayerStats as well as the Status it gets from Result.
 */
using Com.Google.Android.Gms.Common.Api;
using GooglePlayGames.BasicApi;

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats_LoadPlayerStatsResult : Result {
		GooglePlayGames.BasicApi.PlayerStats getPlayerStats();
	}
}
