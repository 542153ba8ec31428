using UnityEngine;
using Eagle;

/// <summary>
/// The menu opened during play: back to the hole, or give the hole up and leave the course.
/// </summary>
public class PlayMenu : MonoBehaviour
{
	[SerializeField]
	private GameObject menuPanel;

	private GolfCourseController controller;

	public void OpenMenu(GolfCourseController controller)
	{
		this.controller = controller;
		menuPanel.SetActive(true);
	}

	public void CloseMenu()
	{
		menuPanel.SetActive(false);
	}

	/// <summary>
	/// Button: gives the hole up; a realtime battle leaves the room, a nightmare stage breaks off (its
	/// prompt offers to resume the hole or give the stage up), other modes go back to the menu.
	/// </summary>
	private void OnClickRetire()
	{
		CloseMenu();
		if (GameMode.IsRealtimeBattle && controller != null)
		{
			controller.LeaveRoomForcibly();
			return;
		}
		if (GameMode.IsNightmare)
		{
			SceneSelector.LoadNightmareBreak();
			return;
		}
		SceneSelector.LoadMainMenu();
	}

	/// <summary>Button: back to the hole.</summary>
	private void OnClickClose()
	{
		CloseMenu();
	}
}
