using UnityEngine;
using IxreLix.Network;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// A member's card in the team's member list: name, level, class and the master or sub-master badge.
/// On the leader's cards (the management prefabs) the manage button opens the member management
/// dialog; the profile button opens the member's profile.
/// </summary>
public class TeamMember : MonoBehaviour
{
	public static readonly string MasterSpriteName = "Team Master";

	public static readonly string SubMasterSpriteName = "Team SubMaster";

	public TeamInformationPanel teamInformationPanel;

	[SerializeField]
	private UILabel nameLabel;

	[SerializeField]
	private UILabel levelLabel;

	[SerializeField]
	private UISprite rankSprite;

	[SerializeField]
	private UISprite memberShipSprite;

	private CharacterInfo characterInfo;

	public void SetCharacter(CharacterInfo characterInfo)
	{
		this.characterInfo = characterInfo;
		nameLabel.text = characterInfo.Name;
		levelLabel.text = characterInfo.Level.ToString();
		rankSprite.spriteName = PlayerRankTable.GetRankIconName(characterInfo.Rank);
		int memberShipType = characterInfo.GuildMembershipType ?? (int)GUILD_MEMBERSHIP_TYPE.GENERAL;
		if (memberShipType == (int)GUILD_MEMBERSHIP_TYPE.MASTER)
		{
			memberShipSprite.spriteName = MasterSpriteName;
		}
		else if (memberShipType == (int)GUILD_MEMBERSHIP_TYPE.SUBMASTER)
		{
			memberShipSprite.spriteName = SubMasterSpriteName;
		}
		memberShipSprite.gameObject.SetActive(memberShipType != (int)GUILD_MEMBERSHIP_TYPE.GENERAL);
	}

	private void OnClickManageButton()
	{
		teamInformationPanel.OnClickManageButton(characterInfo);
	}

	private void OnClickProfileButton()
	{
		ProfileHUDManager.ShowPanel(characterInfo.Id, false);
	}
}
