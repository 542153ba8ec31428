/*
 * Builds a horizontally scrolling table of club buttons for a player and tracks which button is
 * centred. ShowClubTable rebuilds the buttons, enlarges the current club and springs it to the
 * centre. When centring ends, OnCenteredFinish recentres, enlarges the centred button, stops the
 * spring and sends OnSelectGolfClub upwards if the club changed. Clicking the centred button
 * closes the table, and clicking any other button centres it. lastCenter and lastGolfClub carry
 * state between these calls.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ClubTableUI : MonoBehaviour {
	[SerializeField]
	private GameObject clubSelectButtonPrefab;
	
	private UICenterOnChild centerChild;
	private GameObject lastCenter;
	private GolfClubEnum lastGolfClub;
	private UIScrollView table;
	private UIGrid grid;
	private SpringPanel spring;
	private List<ClubSelectButton> buttonList;
	private Vector3 defaultScale = Vector3.one;
	
	private static readonly float momentumCoefficient = 8f; 
	/// <summary>
	/// Momentum per button. The cap is 8 * 14 = 112, reached with 14 or more buttons.
	/// </summary>
	private static readonly float momentumMax = momentumCoefficient * 14f; 

	private void Awake ()
	{
		this.centerChild = this.transform.GetComponentInChildren <UICenterOnChild> ();
		this.table = this.transform.GetComponentInChildren <UIScrollView> ();
		this.table.dampenStrength = 4.5f;
		this.grid = this.transform.GetComponentInChildren<UIGrid> ();
		this.spring = this.transform.GetComponentInChildren <SpringPanel> ();
		this.buttonList = new List<ClubSelectButton> ();
		// Centring done by the scroll view itself and centring started by SetButtonCentered both
		// end in OnCenteredFinish, so the selection logic lives in one place.
		this.centerChild.onFinished = this.OnCenteredFinish;
	}
	
	private void ResetClubSelectTable (GolfPlayer player)
	{
		// Old buttons are destroyed before the rebuild; entries whose objects are already
		// destroyed compare equal to null and are skipped.
		this.buttonList.ForEach (b => {
			if (b != null) {
				NGUITools.Destroy (b.gameObject);
			}
		});
		this.buttonList.Clear ();
		
		foreach (var golfClub in player.CurrentClubList) {
			var clubButtonObj = NGUITools.AddChild (this.grid.gameObject, this.clubSelectButtonPrefab);
			var clubButton    = clubButtonObj.GetComponent <ClubSelectButton> ();
			this.buttonList.Add (clubButton);
			clubButton.GolfClub = golfClub.Club;
			clubButton.onClick += this.OnClickClubSelectButton;
		}

		this.AdjustMomentumAmount (this.buttonList.Count);
		// Reposition lays out the new children in the grid, so each button sits at cellWidth *
		// index, which SetButtonCentered relies on.
		this.grid.Reposition ();
	}
	
	private void UpdateScale (GolfClubEnum golfClub)
	{
		foreach (var button in this.buttonList) {
			if (button.GolfClub == golfClub) {
				button.transform.localScale = this.defaultScale * 1.2f;
			} else {
				button.transform.localScale = this.defaultScale;
			}
		}
	}
	
	private int GetButtonIndex (GolfClubEnum golfClub)
	{
		return this.buttonList.FindIndex (b => b.GolfClub == golfClub);
	}
	
	public void StopScroll ()
	{
		// A very strong spring snaps the panel to its target almost at once; IsScroll stays true
		// until OnCenteredFinish disables the spring.
		this.spring.strength = 100;
	}
	
	public bool IsScroll ()
	{
		return this.spring != null && this.spring.enabled;
	}
	
	private void ShowClubTable (GolfPlayer Player)
	{
		this.ResetClubSelectTable (Player);		
		var currentClub = Player.CurrentClub.Club;
		this.lastGolfClub = currentClub;
		this.UpdateScale (currentClub);
		int buttonIndex = this.GetButtonIndex (currentClub);
		this.SetButtonCentered (buttonIndex);
	}
	
	// ドラッグ（スライド）時の慣性量を設定する
	private void AdjustMomentumAmount (int count)
	{
		// For example, 1 button gives 8, 5 buttons give 40, and 20 buttons give 160, which is
		// clamped to 112.
		var momentum = momentumCoefficient * count;
		this.table.momentumAmount = Mathf.Clamp (momentum, momentumCoefficient, momentumMax);
	}
	
	private void OnClickClubSelectButton (ClubSelectButton button)
	{
		// Clicks are ignored until the first centring has finished and set lastCenter.
		if (this.lastCenter == null) {
			return;
		}

		if (this.lastCenter.GetComponentInChildren<ClubSelectButton> () == button) {
			this.SendMessageUpwards ("CloseClubTable");
		} else {
			var buttonIndex = this.buttonList.IndexOf (button);
			this.SetButtonCentered (buttonIndex);
		}
	}
	
	private void SetButtonCentered (int index)
	{
		// Offsets the panel by whole cells. For example, index 3 with cellWidth 100 springs the
		// panel to x = -300, which brings that cell to where the first cell rests.
		float width = this.grid.cellWidth * index;
		var tw = SpringPanel.Begin (this.table.gameObject, new Vector3 (-width, 0f), 13f);
		tw.onFinished = this.OnCenteredFinish;
	}
	
	private void OnCenteredFinish ()
	{
		this.centerChild.Recenter ();

		if (this.centerChild.centeredObject == null) {
			return;
		}
		
		var button = this.centerChild.centeredObject.GetComponentInChildren<ClubSelectButton> ();
		if (button == null) {
			return;
		}

		this.lastCenter = this.centerChild.centeredObject;
		this.UpdateScale (button.GolfClub);
		// Disabling the spring is what makes IsScroll report false after a centring.
		this.spring.enabled = false;
		// Only a change of club is reported, so recentring on the same club sends nothing upwards.
		if (button.GolfClub != this.lastGolfClub)
			this.SendMessageUpwards ("OnSelectGolfClub", button.GolfClub);
		this.lastGolfClub = button.GolfClub;
	}
}
