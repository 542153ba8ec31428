/*
 * A button that shows one golf club's icon. Setting GolfClub updates the sprite from a fixed
 * club-to-sprite table. Press-down and click are passed on to subscribers, with the button itself
 * as the argument.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ClubSelectButton : MonoBehaviour {
	[SerializeField]
	private UISprite clubIcon;
	private GolfClubEnum golfClub;

	private readonly Dictionary<GolfClubEnum, string> clubIconNames = new Dictionary<GolfClubEnum, string> () 
	{
		{GolfClubEnum.Wood1, "icon_1w"},
		{GolfClubEnum.Wood2, "icon_2w"},
		{GolfClubEnum.Wood3, "icon_3w"},
		{GolfClubEnum.Iron2, "icon_2I"},
		{GolfClubEnum.Iron3, "icon_3I"},
		{GolfClubEnum.Iron4, "icon_4I"},
		{GolfClubEnum.Iron5, "icon_5I"},
		{GolfClubEnum.Iron6, "icon_6I"},
		{GolfClubEnum.Iron7, "icon_7I"},
		{GolfClubEnum.Iron8, "icon_8I"},
		{GolfClubEnum.Iron9, "icon_9I"},
		{GolfClubEnum.PitchingWedge, "icon_pw"},
		{GolfClubEnum.SandWedge, "icon_sw"},
		{GolfClubEnum.Putter, "icon_pt"}
	};
	
	public GolfClubEnum GolfClub {
		get { return this.golfClub; }
		set {
			
			this.golfClub = value;
			UpdateIcon ();
		}
	}
	
	public event Action<ClubSelectButton> onPress;
	public event Action<ClubSelectButton> onClick;
	
	private void UpdateIcon ()
	{
		// A club value with no entry in clubIconNames throws KeyNotFoundException here, so every
		// club assigned to a button needs an entry in the table.
		this.clubIcon.spriteName = this.clubIconNames [this.golfClub];
	}
	
	private void OnPress (bool isPressed)
	{
		// Only the press-down edge is reported; releases are ignored.
		if (isPressed && this.onPress != null) {
			this.onPress (this);
		}
	}
	
	private void OnClick ()
	{
		if (this.onClick != null) {
			this.onClick (this);			
		}
	}
}
