using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;

namespace IxreLix.Network
{
	public partial class API : APIInterface
	{
		/// <summary>
		/// Posts the call's arguments as a JSON body to url (common parameters go in the query, the session
		/// token in a header) and steps until the answer is in; then hands over the reply text, or the
		/// transport error. throwIfCancelRequested is asked at every step, so a cancelled task stops here.
		/// </summary>
		private IEnumerable PostTextFromWww(string url, bool post, JsonData args, Action throwIfCancelRequested, Action<float> reportProgress, Action<string> onText, Action<string> onError)
		{
			string query = string.Empty;
			foreach (KeyValuePair<string, string> parameter in commonParameterList)
			{
				query = AddQueryDelimiter(query) + Uri.EscapeDataString(parameter.Key) + "=" + Uri.EscapeDataString(parameter.Value);
			}
			string body = args.ToJson();
			Dictionary<string, string> headers = new Dictionary<string, string>();
			headers["Content-Type"] = "application/json";
			if (!string.IsNullOrEmpty(SessionToken))
			{
				headers["X-Session-Token"] = SessionToken;
			}
			Log("request " + url + " " + body);
			WWW www = new WWW(url + query, post ? Encoding.UTF8.GetBytes(body) : null, headers);
			while (!www.isDone)
			{
				if (throwIfCancelRequested != null)
				{
					throwIfCancelRequested();
				}
				if (reportProgress != null)
				{
					reportProgress(www.progress);
				}
				yield return null;
			}
			if (throwIfCancelRequested != null)
			{
				throwIfCancelRequested();
			}
			if (reportProgress != null)
			{
				reportProgress(1f);
			}
			if (OnResponseHeadersReceived != null)
			{
				OnResponseHeadersReceived(www.responseHeaders);
			}
			if (!string.IsNullOrEmpty(www.error))
			{
				onError(www.error);
			}
			else
			{
				onText(www.text);
			}
		}
	}
}
