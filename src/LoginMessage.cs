using System;
using System.Collections.Generic;

/// <summary>
/// The messages shown after login: the LoginMessageTable rows whose period holds the present time,
/// one dialog after another, once per run of the game.
/// </summary>
public static class LoginMessage
{
	private static bool shown;

	/// <summary>
	/// next (may be null) runs once the last message is closed, or at once when there is none to show.
	/// </summary>
	public static void Show(Action next)
	{
		List<LOGIN_MESSAGE_DATA> messages = new List<LOGIN_MESSAGE_DATA>();
		if (!shown)
		{
			shown = true;
			DateTime now = DateTime.Now;
			messages = MasterDataManager.Instance.Get<LoginMessageTable>().All().FindAll(m => m.start_at <= now && now < m.end_at);
		}
		ShowMessage(messages, 0, next);
	}

	private static void ShowMessage(List<LOGIN_MESSAGE_DATA> messages, int index, Action next)
	{
		if (index >= messages.Count)
		{
			if (next != null)
			{
				next();
			}
			return;
		}
		LOGIN_MESSAGE_DATA message = messages[index];
		YesNoDialogPanel.Open(message.title, message.message, () => ShowMessage(messages, index + 1, next), null, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
	}
}
