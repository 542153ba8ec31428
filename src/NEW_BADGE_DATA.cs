using System;

/// <summary>
/// One release of a menu button's content: when a button's newest version is above the version the
/// player has seen (NewBadgeManager), the button shows its "new" badge. A button's content is updated
/// by adding a row with the same button_code and a higher version.
/// </summary>
[Serializable]
public class NEW_BADGE_DATA : DATA
{
	public int button_code;
	public int version;

	/// <summary>The row as NewBadgeManager saves a seen version: "button_code,version", e.g. "10,3".</summary>
	public string GetRawData()
	{
		return button_code.ToString() + "," + version.ToString();
	}
}
