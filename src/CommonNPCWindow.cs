using System;
using Eagle.UI;
using UnityEngine;

/// <summary>
/// A Yes/No question asked by an NPC window: the answer closes the window and runs OnYes or OnNo.
/// </summary>
public class CommonNPCWindow : MonoBehaviour
{
	public event Action OnYes;
	public event Action OnNo;

	private NPCWindow window;

	/// <summary>
	/// Opens the NPC window of the row npcWindowId on the 2D UI camera.
	/// </summary>
	public static CommonNPCWindow Open(int npcWindowId)
	{
		CommonNPCWindow question = new GameObject("CommonNPCWindow").AddComponent<CommonNPCWindow>();
		question.window = NPCWindow.Open(npcWindowId, UIBehaviour.Find2DUiCamera(false), question.gameObject, NPCWindow.DepthMode.Dialog);
		return question;
	}

	private void OnYesButtonClick()
	{
		Answer(OnYes);
	}

	private void OnNoButtonClick()
	{
		Answer(OnNo);
	}

	private void Answer(Action answer)
	{
		window.Close();
		Destroy(gameObject);
		if (answer != null)
		{
			answer();
		}
	}
}
