using System;
using IxreLix.Network;
using Solleren.IteratorTasks;

/// <summary>
/// The daily login bonus: asks the server for today's bonus, which it puts in the present box. When
/// one is given, the present count goes up by one and a dialog tells the login days and the item;
/// when today's was given already, nothing is shown.
/// </summary>
public static class LoginBonus
{
	/// <summary>
	/// onClose (may be null) runs once the dialog is closed, or at once when there is no bonus;
	/// onPresentCountChanged (may be null) gets the number of presents added.
	/// </summary>
	public static void ShowLoginBonus(Action onClose, Action<int> onPresentCountChanged)
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		WebAPI webAPI = webAPIManager.WebAPI;
		Task task = webAPI.Interface.LoginBonusAsync(webAPIManager.CharacterInfo.Id).OnComplete(t => {
			if (!t.IsCompleted)
			{
				return;
			}
			ItemInfo bonus = t.Result.ItemInfo;
			if (bonus == null)
			{
				if (onClose != null)
				{
					onClose();
				}
				return;
			}
			if (onPresentCountChanged != null)
			{
				onPresentCountChanged(1);
			}
			ITEM_DATA item = MasterDataManager.Instance.GetItemData(bonus.MasterItemCode);
			string message = string.Format(TextManager.GetString("LOGIN_BONUS_MESSAGE"), t.Result.TotalLoginDays, item.name, bonus.Amount);
			YesNoDialogPanel.Open(TextManager.GetString("LOGIN_BONUS_TITLE"), message, onClose, null, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
		});
		webAPI.StartTask(task, () => ShowLoginBonus(onClose, onPresentCountChanged));
	}
}
