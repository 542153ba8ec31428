using System;
using IxreLix.Network;
using Solleren.IteratorTasks;

/// <summary>
/// Rewards the server holds for the user from a partner app. Confirm asks the server whether one is
/// waiting; the answer arrives later, so a reward found is applied at the next Confirm: the server
/// puts it in the present box, a dialog tells so, and onApplyReward is raised.
/// </summary>
public static class AppRewardManager
{
	public static event Action onApplyReward;

	private static int? waitingAppRewardCode;

	private static bool confirming;

	/// <summary>
	/// True when a waiting reward is being applied now (onApplyReward follows); false otherwise, after
	/// starting the server check if none is under way.
	/// </summary>
	public static bool Confirm()
	{
		if (waitingAppRewardCode.HasValue)
		{
			int code = waitingAppRewardCode.Value;
			waitingAppRewardCode = null;
			Apply(code);
			return true;
		}
		if (!confirming)
		{
			confirming = true;
			ConfirmWaitingReward();
		}
		return false;
	}

	private static void ConfirmWaitingReward()
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		Task task = webAPI.Interface.ConfirmUserAppRewardAsync().OnComplete(t => {
			if (t.IsCompleted)
			{
				confirming = false;
				waitingAppRewardCode = t.Result.AppRewardCode;
			}
		});
		webAPI.StartTask(task, ConfirmWaitingReward, false);
	}

	private static void Apply(int appRewardCode)
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		Task task = webAPI.Interface.ApplyUserAppRewardAsync(appRewardCode).OnComplete(t => {
			if (t.IsCompleted)
			{
				YesNoDialogPanel.Open(TextManager.GetString("APP_REWARD_TITLE"), TextManager.GetString("APP_REWARD_MESSAGE"), null, null, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
				if (onApplyReward != null)
				{
					onApplyReward();
				}
			}
		});
		webAPI.StartTask(task, () => Apply(appRewardCode));
	}
}
