using System;

/// <summary>
/// Addresses of the web pages the game shows (event details, notices). They lie under one base URL:
/// the IXRELIX_WEBVIEW_URL setting, else the "webview" folder of the game server's URL.
/// </summary>
public static class UrlManager
{
	/// <summary>The environment variable that holds the web pages' base URL.</summary>
	public const string WebViewUrlSetting = "IXRELIX_WEBVIEW_URL";

	/// <summary>
	/// The page's URL, e.g. "EVENT" gives "&lt;base&gt;/EVENT"; null when neither setting is given.
	/// </summary>
	public static string GetWebViewUrl(string key)
	{
		string baseUrl = Environment.GetEnvironmentVariable(WebViewUrlSetting);
		if (string.IsNullOrEmpty(baseUrl))
		{
			string serverUrl = Environment.GetEnvironmentVariable(WebAPI.ServerUrlSetting);
			if (string.IsNullOrEmpty(serverUrl))
			{
				return null;
			}
			baseUrl = serverUrl.TrimEnd('/') + "/webview";
		}
		return baseUrl.TrimEnd('/') + "/" + key;
	}
}
