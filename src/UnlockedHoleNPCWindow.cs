using System;
using System.Collections.Generic;
using System.Linq;
using IxreLix.Network;

/// <summary>
/// Tells the player of the holes unlocked since it last did: the ids are gathered as the server
/// reports them (AddUnlockedHoleId), and ShowWindow lists those of one category (normal or hard) in a
/// dialog, then forgets them.
/// </summary>
public static class UnlockedHoleNPCWindow
{
	private static readonly List<int> unlockedHoleIds = new List<int>();

	public static void AddUnlockedHoleId(int masterHoleCode)
	{
		if (!unlockedHoleIds.Contains(masterHoleCode))
		{
			unlockedHoleIds.Add(masterHoleCode);
		}
	}

	/// <summary>
	/// Shows the unlocked holes of the category; onClosed (may be null) runs when the dialog is
	/// closed, or at once when none of that category was unlocked.
	/// </summary>
	public static void ShowWindow(HOLE_CATEGORY category, Action onClosed)
	{
		HoleTable holeTable = MasterDataManager.Instance.Get<HoleTable>();
		List<HOLE_DATA> holes = unlockedHoleIds
			.Select(id => holeTable.Get(id))
			.Where(hole => hole != null && (category == HOLE_CATEGORY.HARD ? hole.IsHard() : hole.IsNormal()))
			.ToList();
		if (holes.Count == 0)
		{
			if (onClosed != null)
			{
				onClosed();
			}
			return;
		}
		foreach (HOLE_DATA hole in holes)
		{
			unlockedHoleIds.Remove(hole.code);
		}
		string holeLabels = string.Join("\n", holes.Select(hole => hole.GetHolelabel()).ToArray());
		string message = string.Format(TextManager.GetString("UNLOCKED_HOLE_MESSAGE"), holeLabels);
		YesNoDialogPanel.Open(TextManager.GetString("UNLOCKED_HOLE_TITLE"), message, onClosed, null, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
	}
}
