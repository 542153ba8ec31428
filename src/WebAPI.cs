using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using IxreLix.Network;
using Solleren.IteratorTasks;
using UnityEngine;

/// <summary>
/// Reaches the game server: Interface is the game's API on the server URL of the IXRELIX_SERVER_URL setting,
/// behind an APIDummyServer whose Logic hooks can stand in for single calls (none is set, so every call
/// goes to the server); StartTask runs a call's task and handles its failure, and the server's clock is
/// kept from its answers.
/// </summary>
public class WebAPI
{
	/// <summary>The environment variable that holds the server's base URL.</summary>
	public const string ServerUrlSetting = "IXRELIX_SERVER_URL";

	readonly MonoBehaviour runner;
	TimeSpan serverClockOffset = TimeSpan.Zero;
	bool exclusiveRunning;

	public WebAPI(MonoBehaviour runner)
	{
		this.runner = runner;
		string url = Environment.GetEnvironmentVariable(ServerUrlSetting);
		API api = new API(url, url);
		api.ErrorHandler = (errorType, code, message, targetScene) => Debug.LogWarning("[API] " + errorType + " " + code + " " + message);
		api.OnResponseHeadersReceived = OnResponseHeaders;
		Interface = new APIDummyServer(api);
	}

	public APIInterface Interface { get; private set; }

	/// <summary>The failure of the last task that failed, until a retry or a later failure.</summary>
	public Exception LastError { get; private set; }

	/// <summary>The retry offered for the last failed task, or null.</summary>
	public Action OfferedRetry { get; private set; }

	/// <summary>The server's clock (UTC), from the Date of its last answer.</summary>
	public DateTime ServerTime
	{
		get { return DateTime.UtcNow + serverClockOffset; }
	}

	/// <summary>The server's clock in Japan Standard Time (UTC+9), the time zone of the game's schedules.</summary>
	public DateTime JP_TimeZone
	{
		get { return DateTime.SpecifyKind(ServerTime.AddHours(9), DateTimeKind.Unspecified); }
	}

	void OnResponseHeaders(Dictionary<string, string> headers)
	{
		string date;
		DateTime serverNow;
		if (headers.TryGetValue("DATE", out date) && DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out serverNow))
		{
			serverClockOffset = serverNow - DateTime.UtcNow;
		}
	}

	public void StartTask(Task task)
	{
		StartTask(task, null);
	}

	public void StartTask(Task task, Action retry)
	{
		StartTask(task, retry, true, false);
	}

	public void StartTask(Task task, Action retry, bool dataLoadReqCtg)
	{
		StartTask(task, retry, dataLoadReqCtg, false);
	}

	/// <summary>
	/// Runs the task. dataLoadReqCtg shows the loading indicator while it runs; an exclusive task waits
	/// until no other exclusive task runs. When it fails, a TRANSITION error moves to its target scene;
	/// a RETENTION error (a refusal) ends a pending scene load and shows its message in a dialog whose
	/// button closes it, the player staying where it is; else its retry is offered in a dialog whose
	/// button re-issues the call (Retry), and a RESTART error with no retry goes to the Error scene.
	/// </summary>
	public void StartTask(Task task, Action retry, bool dataLoadReqCtg, bool exclusive)
	{
		runner.StartCoroutine(Run(task, retry, dataLoadReqCtg, exclusive));
	}

	IEnumerator Run(Task task, Action retry, bool dataLoadReqCtg, bool exclusive)
	{
		if (exclusive)
		{
			while (exclusiveRunning)
			{
				yield return null;
			}
			exclusiveRunning = true;
		}
		if (dataLoadReqCtg)
		{
			LoadingIndicator.Create(task.GetType().Name);
			LoadingIndicator.Show();
		}
		yield return task.Run();
		if (dataLoadReqCtg)
		{
			LoadingIndicator.Hide();
		}
		if (exclusive)
		{
			exclusiveRunning = false;
		}
		if (!task.IsCompleted)
		{
			Failed(task.Error, retry);
		}
	}

	void Failed(Exception error, Action retry)
	{
		LastError = error;
		OfferedRetry = retry;
		RpcException rpcError = error as RpcException;
		string message = error == null ? "cancelled" : error.Message;
		Debug.LogWarning("[API] task failed: " + (rpcError != null ? rpcError.ErrorType + " " + rpcError.Code + " " : string.Empty) + message);
		if (rpcError != null && rpcError.ErrorType == API.TRANSITION && !string.IsNullOrEmpty(rpcError.TargetScene))
		{
			Application.LoadLevel(rpcError.TargetScene);
		}
		else if (rpcError != null && rpcError.ErrorType == API.RETENTION)
		{
			// A refusal: the player reads it and stays where it is; a retry would be refused again. A pending
			// scene load ends (one waiting for this call would never end), so that the screen can be left.
			OfferedRetry = null;
			Eagle.SceneSelector.CloseNowLoading();
			YesNoDialogPanel.Open(string.Empty, message, null, null, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
		}
		else if (retry != null)
		{
			// The player retries until the server accepts the call.
			YesNoDialogPanel.Open(string.Empty, message, Retry, null, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
		}
		else if (rpcError != null && rpcError.ErrorType == API.RESTART)
		{
			Application.LoadLevel("Error");
		}
	}

	/// <summary>Re-issues the call whose task failed last, when a retry was offered.</summary>
	public void Retry()
	{
		Action retry = OfferedRetry;
		OfferedRetry = null;
		LastError = null;
		if (retry != null)
		{
			retry();
		}
	}
}
