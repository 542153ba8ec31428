using System;
using UnityEngine;
using Eagle.UI;

/// <summary>
/// A dialog with a title, a message and Yes/No (right/left) buttons, an OK-only button, or a wide
/// Yes/No pair. A button press runs onYesClick or onNoClick and closes the dialog. The buttons send
/// OnYesButtonClick / OnNoButtonClick to this object.
/// </summary>
public class YesNoDialogPanel : UIBehaviour
{
	public enum DIALOG_TYPE
	{
		YES_NO,
		YES_ONLY,
		YES_NO_WIDE,
	}

	private static readonly string prefabPath = "UIs/Shareds/YesNo Dialog Panel";

	[SerializeField]
	private UILabel titleLabel;
	[SerializeField]
	private UILabel messageLabel;
	[SerializeField]
	private GameObject rightButton;
	[SerializeField]
	private UILabel rightButtonLabel;
	[SerializeField]
	private GameObject leftButton;
	[SerializeField]
	private UILabel leftButtonLabel;
	[SerializeField]
	private GameObject rightWideButton;
	[SerializeField]
	private UILabel rightWideButtonLabel;
	[SerializeField]
	private GameObject leftWideButton;
	[SerializeField]
	private UILabel leftWideButtonLabel;

	public event Action onYesClick;
	public event Action onNoClick;

	private DIALOG_TYPE type = DIALOG_TYPE.YES_NO;

	/// <summary>
	/// Which buttons show: right and left, the right one alone, or the wide pair.
	/// </summary>
	public DIALOG_TYPE Type
	{
		get { return type; }
		set
		{
			type = value;
			rightButton.SetActive(type == DIALOG_TYPE.YES_NO || type == DIALOG_TYPE.YES_ONLY);
			leftButton.SetActive(type == DIALOG_TYPE.YES_NO);
			rightWideButton.SetActive(type == DIALOG_TYPE.YES_NO_WIDE);
			leftWideButton.SetActive(type == DIALOG_TYPE.YES_NO_WIDE);
		}
	}

	public string RightButtonText
	{
		set { rightButtonLabel.text = value; }
	}

	public string LeftButtonText
	{
		set { leftButtonLabel.text = value; }
	}

	public string RightWideButtonText
	{
		set { rightWideButtonLabel.text = value; }
	}

	public string LeftWideButtonText
	{
		set { leftWideButtonLabel.text = value; }
	}

	/// <summary>
	/// Opens a dialog on the 2D UI camera; onYes / onNo (either may be null) run when that button is
	/// pressed.
	/// </summary>
	public static YesNoDialogPanel Open(string title, string message, Action onYes = null, Action onNo = null, DIALOG_TYPE type = DIALOG_TYPE.YES_NO)
	{
		YesNoDialogPanel dialog = CreateDialog(Find2DUiCamera(false), message, title, type);
		if (onYes != null)
		{
			dialog.onYesClick += onYes;
		}
		if (onNo != null)
		{
			dialog.onNoClick += onNo;
		}
		return dialog;
	}

	public static YesNoDialogPanel CreateDialog(Transform parent, string message, string title, DIALOG_TYPE type)
	{
		YesNoDialogPanel dialog = LoadChildUIFromPath(parent, prefabPath).GetComponent<YesNoDialogPanel>();
		dialog.titleLabel.text = title;
		dialog.messageLabel.text = message;
		dialog.Type = type;
		return dialog;
	}

	private void OnYesButtonClick()
	{
		Close();
		if (onYesClick != null)
		{
			onYesClick();
		}
	}

	private void OnNoButtonClick()
	{
		Close();
		if (onNoClick != null)
		{
			onNoClick();
		}
	}

	private void Close()
	{
		NGUITools.Destroy(gameObject);
	}
}
