/*
 * Shows a guild's name on a team row and keeps its id in GuildId. memberShipType picks the master
 * or submaster sprite, and any other value, including 0, hides the sprite. The team button's
 * visibility is set separately.
 */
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
		if (memberShipType == (int)GUILD_MEMBERSHIP_TYPE.MASTER) {
			memberShipSprite.spriteName = TeamMember.MasterSpriteName;
		} else if (memberShipType == (int)GUILD_MEMBERSHIP_TYPE.SUBMASTER)  {
			memberShipSprite.spriteName = TeamMember.SubMasterSpriteName;
		} else {
			memberShipSprite.gameObject.SetActive(false);
		}
	}


}
