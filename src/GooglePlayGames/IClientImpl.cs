/*
 * Internal platform hooks that build configuration and token clients, fetch player stats and set
 * popup gravity.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
	internal interface IClientImpl
	{
		PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);
		TokenClient CreateTokenClient(bool reset);
		/// <summary>
		/// apiClientPtr is a raw native handle, and the stats arrive later through the callback
		/// with a status code.
		/// </summary>
		void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
		void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
	}

	internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
