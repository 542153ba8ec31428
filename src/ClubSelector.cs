/*
 * Shows the current club on a button, and on press-down asks an ancestor through
 * SendMessageUpwards to open the club table.
 */
using UnityEngine;

public class ClubSelector : MonoBehaviour {
	[SerializeField]
	private ClubSelectButton clubSelectButton;
	
	public void SetClub (GolfClubEnum golfClub)
	{
		this.clubSelectButton.GolfClub = golfClub;
	}

	private void Start ()
	{
		this.clubSelectButton.onPress += OnPressClubSelectButton;
	}
	
	private void OnPressClubSelectButton (ClubSelectButton button)
	{
		this.SendMessageUpwards ("ShowClubTable");
	}
}
