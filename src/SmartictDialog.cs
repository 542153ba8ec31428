using System;

/// <summary>
/// The Smartict notice: a result worth telling about (e.g. a gacha draw of a rare item) raises
/// ShouldShowSmartict, and the next screen change shows the notice before it goes on.
/// </summary>
public static class SmartictDialog
{
	public static bool ShouldShowSmartict { get; set; }

	/// <summary>
	/// When the flag is up, shows the notice and runs next once it is closed; else runs next at once.
	/// resetFlag lowers the flag as the notice is shown, so it is shown once.
	/// </summary>
	public static void CheckFlagAndShowDialog(Action next, bool resetFlag)
	{
		if (!ShouldShowSmartict)
		{
			if (next != null)
			{
				next();
			}
			return;
		}
		if (resetFlag)
		{
			ShouldShowSmartict = false;
		}
		YesNoDialogPanel.Open(
			TextManager.GetString("SMARTICT_DIALOG_TITLE"),
			TextManager.GetString("SMARTICT_DIALOG_MESSAGE"),
			next,
			null,
			YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
	}
}
