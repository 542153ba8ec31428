using UnityEngine;
using IxreLix.Network;

public class ProfileTeam : Eagle.UI.UIBehaviour 
{
	[SerializeField]
	private GameObject teamBtnObj;

	[SerializeField]
	private UILabel teamNameLabel;

	[SerializeField]
	private UISprite memberShipSprite;

	public int GuildId { get; private set; }

	public void SetTeamButton(bool active)
	{
		teamBtnObj.SetActive (active);
	}

	public void SetTeam (GuildInfo guildInfo, int memberShipType)
	{
		teamNameLabel.text = guildInfo.Name;
		GuildId = guildInfo.Id;
		// Only master and sub-master get a badge; any other membership value hides the sprite, and
		// nothing here shows it again.
		if (memberShipType == (int)Solleren.Teams.MemberShip.Master) {
			memberShipSprite.spriteName = TeamMember.MasterSpriteName;
		} else if (memberShipType == (int)Solleren.Teams.MemberShip.SubMaster)  {
			memberShipSprite.spriteName = TeamMember.SubMasterSpriteName;
		} else {
			memberShipSprite.gameObject.SetActive(false);
		}
	}


}
