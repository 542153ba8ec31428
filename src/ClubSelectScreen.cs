/*
 * A tap on the area behind the club table first stops a running scroll; only when the table is
 * already still does it close the table.
 */
using UnityEngine;

public class ClubSelectScreen : MonoBehaviour {

	private ClubTableUI table;
	
	private void Start ()
	{
		this.table = this.transform.parent.parent.GetComponentInChildren<ClubTableUI> ();	
	}
	
	private void OnPress (bool isPressed)
	{
		if (!isPressed) {
			return;
		}

		if (this.table.IsScroll ()) {
			this.table.StopScroll ();
		} else {
			this.SendMessageUpwards ("CloseClubTable");
		}
	}	
}
