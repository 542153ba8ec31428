using Eagle.UI;
using UnityEngine;

/// <summary>
/// An NPC's speech window showing the message of an NPCWindowTable row. Its Yes and No buttons send
/// OnYesButtonClick / OnNoButtonClick to the receiver given at Open; its back button (shown by
/// SetBackButtonEnable) closes the window.
/// </summary>
public class NPCWindow : UIBehaviour
{
	/// <summary>Which UI the window is drawn over.</summary>
	public enum DepthMode
	{
		/// <summary>Over everything else, as a dialog.</summary>
		Dialog,
	}

	private static readonly string prefabPath = "UIs/Shareds/NPC Window";
	private static readonly int dialogDepth = 1000;

	[SerializeField]
	private UIPanel panel;
	[SerializeField]
	private UILabel messageLabel;
	[SerializeField]
	private GameObject backButton;

	private GameObject receiver;

	/// <summary>
	/// Opens the window of the row npcWindowId under parent; the buttons report to receiver.
	/// </summary>
	public static NPCWindow Open(int npcWindowId, Transform parent, GameObject receiver, DepthMode depthMode)
	{
		NPCWindow window = LoadChildUIFromPath(parent, prefabPath).GetComponent<NPCWindow>();
		window.receiver = receiver;
		window.messageLabel.text = MasterDataManager.Instance.Get<NPCWindowTable>().Get(npcWindowId).message;
		if (depthMode == DepthMode.Dialog)
		{
			window.panel.depth = dialogDepth;
		}
		window.SetBackButtonEnable(false);
		return window;
	}

	public void Close()
	{
		NGUITools.Destroy(gameObject);
	}

	public void SetBackButtonEnable(bool enable)
	{
		backButton.SetActive(enable);
	}

	private void OnYesButtonClick()
	{
		Notify("OnYesButtonClick");
	}

	private void OnNoButtonClick()
	{
		Notify("OnNoButtonClick");
	}

	private void OnBackButtonClick()
	{
		Close();
	}

	private void Notify(string message)
	{
		if (receiver != null)
		{
			receiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		}
	}
}
