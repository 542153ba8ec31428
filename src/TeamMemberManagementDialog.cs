using UnityEngine;
using IxreLix.Network;
using Solleren.IteratorTasks;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// The team leader's dialog for one member: make the member sub-master or plain member, or remove
/// the member from the team. Each change is sent to the server and the member list is read again.
/// </summary>
public class TeamMemberManagementDialog : MonoBehaviour
{
	[SerializeField]
	private UILabel nameLabel;

	private CharacterInfo characterInfo;

	public TeamInformationPanel TeamInformationPanel { get; set; }

	/// <summary>The member the dialog manages; set before it is shown.</summary>
	public CharacterInfo CharacterInfo
	{
		get { return characterInfo; }
		set
		{
			characterInfo = value;
			nameLabel.text = value.Name;
		}
	}

	private void OnClickSubMasterButton()
	{
		ChangeMembershipType(GUILD_MEMBERSHIP_TYPE.SUBMASTER);
	}

	private void OnClickGeneralButton()
	{
		ChangeMembershipType(GUILD_MEMBERSHIP_TYPE.GENERAL);
	}

	private void ChangeMembershipType(GUILD_MEMBERSHIP_TYPE membershipType)
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		CharacterInfo self = webAPIManager.CharacterInfo;
		Task task = webAPIManager.WebAPI.Interface.ChangeMembershipTypeAsync(self.GuildId.Value, self.Id, characterInfo.Id, (int)membershipType).OnComplete(t => {
			if (t.IsCompleted)
			{
				Close();
			}
		});
		webAPIManager.WebAPI.StartTask(task, () => ChangeMembershipType(membershipType));
	}

	private void OnClickKickButton()
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		CharacterInfo self = webAPIManager.CharacterInfo;
		Task task = webAPIManager.WebAPI.Interface.KickMemberAsync(self.GuildId.Value, self.Id, characterInfo.Id).OnComplete(t => {
			if (t.IsCompleted)
			{
				Close();
			}
		});
		webAPIManager.WebAPI.StartTask(task, OnClickKickButton);
	}

	private void OnClickCloseButton()
	{
		gameObject.SetActive(false);
	}

	private void Close()
	{
		gameObject.SetActive(false);
		TeamInformationPanel.GetMemberList();
	}
}
