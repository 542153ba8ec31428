/*
 * Shows one team's name, comment, member count and member cards in an NGUI panel, and gives the
 * player the actions that fit that team. Awake first fetches the player's character, then picks
 * the team to show: a shared display id if one is stored, otherwise the player's own team. Whether
 * that team is the player's own, and whether the player is its MASTER, decides which objects are
 * visible and which card prefabs are used. Guild details are filled in by UpdateGuildInfo, which
 * is subscribed to GuildInfo.GuildInfoChanged in Awake's callback and unsubscribed in OnDestroy.
 */
using System.Collections.Generic;
using IxreLix.Network;
using Solleren.IteratorTasks;
using UnityEngine;
using CharacterInfo = IxreLix.Network.CharacterInfo;

public class TeamInformationPanel : MonoBehaviour
{
	[SerializeField]
	private UILabel teamNameLabel;

	[SerializeField]
	private UILabel teamCommentLabel;

	[SerializeField]
	private UILabel teamMemberCountLabel;

	[SerializeField]
	private UITable memberListTable;

	[SerializeField]
	private UILabel joinButtonLabel;

	[SerializeField]
	private GameObject teamManagementOtherPrefab;

	[SerializeField]
	private GameObject teamManagementSelfPrefab;

	[SerializeField]
	private GameObject teamMemberOtherPrefab;

	[SerializeField]
	private GameObject teamMemberSelfPrefab;

	[SerializeField]
	private List<GameObject> masterOnlyObjects;

	[SerializeField]
	private List<GameObject> teamMemberOnlyObjects;

	[SerializeField]
	private List<GameObject> otherTeamMemberOnlyObjects;

	[SerializeField]
	private TeamMemberManagementDialog teamMemberManagementDialog;

	[SerializeField]
	private TeamManagementDialog teamManagementDialog;

	[SerializeField]
	private TeamDialogWindow teamDialogWindow;

	[SerializeField]
	private RequestListPanel requestListPanel;

	private GameObject teamMemberOtherCardPrefab;

	private GameObject teamMemberSelfCardPrefab;

	private int currentGuildId = 0;

	private GuildInfo guildInfo;

	private void Awake()
	{
		WebAPIManager wAPIManager = WebAPIManager.GetInstance();
		// All setup waits for this request; SetupPrefabs and DisableTeamMemberOnlyObjects read the
		// CharacterInfo stored in its callback, so nothing is set up if the task does not
		// complete.
		Task request = wAPIManager.WebAPI.Interface.GetCharacterInfoAsync(wAPIManager.UserInfo.SelectedCharacterId).OnComplete(delegate(Task<GetCharacterInfoResponse> t)
		{
			if (t.IsCompleted)
			{
				wAPIManager.CharacterInfo = t.Result.CharacterInfo;
				// A stored shared value wins: if it holds 12, team 12 is shown; if it is absent,
				// the player's own GuildId is used.
				int? num = (int?)Eagle.SharedObjectManager.Get(GuildInfo.displayGuildIdKey);
				currentGuildId = (num.HasValue ? num.Value : wAPIManager.CharacterInfo.GuildId.Value);
				// Subscribing here, before any guild lookup is started, lets UpdateGuildInfo
				// receive the info that GetGuildInfo leads to.
				GuildInfo.GuildInfoChanged += UpdateGuildInfo;
				// Card prefabs are chosen before the member list is requested, because
				// UpdateMemberList builds every card from them.
				SetupPrefabs();
				GetMemberList();
				requestListPanel.CurrentGuildId = currentGuildId;
				requestListPanel.SetupRequestPanel();
				DisableTeamMemberOnlyObjects();
				teamManagementDialog.TeamInformationPanel = this;
				teamMemberManagementDialog.TeamInformationPanel = this;
			}
		});
		wAPIManager.WebAPI.StartTask(request, Awake);
	}

	private void SetupPrefabs()
	{
		WebAPIManager wAPIManager = WebAPIManager.GetInstance();
		int? guildMembershipType = wAPIManager.CharacterInfo.GuildMembershipType;
		// Leader controls and manager card prefabs are used only when the shown team is the
		// player's own and the player is its MASTER; any other team, or a null type, gets the
		// ordinary member prefabs.
		bool isOwnTeamMaster = currentGuildId == wAPIManager.CharacterInfo.GuildId && guildMembershipType == (int)GUILD_MEMBERSHIP_TYPE.MASTER;
		foreach (GameObject masterOnlyObject in masterOnlyObjects)
		{
			masterOnlyObject.SetActive(isOwnTeamMaster);
		}
		teamMemberOtherCardPrefab = (isOwnTeamMaster ? teamManagementOtherPrefab : teamMemberOtherPrefab);
		teamMemberSelfCardPrefab = (isOwnTeamMaster ? teamManagementSelfPrefab : teamMemberSelfPrefab);
	}

	private void DisableTeamMemberOnlyObjects()
	{
		WebAPIManager wAPIManager = WebAPIManager.GetInstance();
		// GuildId is nullable, so a player with no team never matches and sees the other-team
		// objects.
		bool isOwnTeam = currentGuildId == wAPIManager.CharacterInfo.GuildId;
		foreach (GameObject teamMemberOnlyObject in teamMemberOnlyObjects)
		{
			teamMemberOnlyObject.SetActive(isOwnTeam);
		}
		foreach (GameObject otherTeamMemberOnlyObject in otherTeamMemberOnlyObjects)
		{
			otherTeamMemberOnlyObject.SetActive(!isOwnTeam);
		}
	}

	private void OnDestroy()
	{
		GuildInfo.GuildInfoChanged -= UpdateGuildInfo;
	}

	private void GetGuildInfo()
	{
		GuildInfo.UpdateFromCacheOrServer(currentGuildId);
	}

	public void GetMemberList()
	{
		WebAPIManager wAPIManager = WebAPIManager.GetInstance();
		Task request = wAPIManager.WebAPI.Interface.ListGuildMembersAsync(currentGuildId).OnComplete(delegate(Task<ListGuildMembersResponse> t)
		{
			if (t.IsCompleted)
			{
				// Labels are not set here; they come from UpdateGuildInfo through the
				// GuildInfoChanged subscription.
				GuildInfo.ResetCache();
				GetGuildInfo();
				UpdateMemberList(t.Result.GuildMembers);
			}
		});
		wAPIManager.WebAPI.StartTask(request, GetMemberList);
	}

	public void UpdateGuildInfo(GuildInfo info)
	{
		// Kept for OnJoinTeam, which passes it to the join dialog; it stays null until the first
		// update arrives.
		guildInfo = info;
		SetTeamNameLabel(info.Name);
		SetTeamCommentLabel(info.Comment);
		SetTeamMemberCountLabel(info.MemberCount, info.MemberMax);
		// Auto-approving teams show a direct join label, others a join-request label.
		joinButtonLabel.text = (guildInfo.AutoApprove ? TextManager.GetString("JOIN_GUILD") : TextManager.GetString("SEND_JOIN_REQUEST"));
		teamManagementDialog.Info = info;
		Eagle.SceneSelector.CloseNowLoading();
	}

	private void UpdateMemberList(List<CharacterInfo> memberList)
	{
		UIScrollView scrollView = memberListTable.GetComponent<UIDragScrollView>().scrollView;
		// Restriction stays off while cards are destroyed and re-added, and is turned back on only
		// after Reposition has laid them out.
		scrollView.restrictWithinPanel = false;
		WebAPIManager wAPIManager = WebAPIManager.GetInstance();
		int memberId = wAPIManager.CharacterInfo.Id;
		// Every existing card is destroyed before rebuilding, so repeated calls do not duplicate
		// members.
		memberListTable.GetChildList().ForEach(delegate(Transform member)
		{
			if (member != null)
			{
				NGUITools.Destroy(member.gameObject);
			}
		});
		foreach (CharacterInfo character in memberList)
		{
			// Only the entry whose id equals the player's character id gets the self card.
			bool isSelf = character.Id == memberId;
			GameObject prefab = isSelf ? teamMemberSelfCardPrefab : teamMemberOtherCardPrefab;
			GameObject card = NGUITools.AddChild(memberListTable.gameObject, prefab);
			TeamMember teamMember = card.GetComponent<TeamMember>();
			teamMember.SetCharacter(character);
			// Each card gets a reference back to this panel.
			teamMember.teamInformationPanel = this;
		}
		memberListTable.Reposition();
		scrollView.restrictWithinPanel = true;
	}

	private void SetTeamNameLabel(string name)
	{
		teamNameLabel.text = name;
	}

	private void SetTeamMemberCountLabel(int memberCount, int memberMax)
	{
		// For example, 8 members with a limit of 20 shows "8/20".
		teamMemberCountLabel.text = $"{memberCount}/{memberMax}";
	}

	private void SetTeamCommentLabel(string comment)
	{
		teamCommentLabel.text = comment;
	}

	public void OnClickManageButton(CharacterInfo characterInfo)
	{
		// The member is set on the dialog before it is activated.
		teamMemberManagementDialog.CharacterInfo = characterInfo;
		teamMemberManagementDialog.gameObject.SetActive(true);
	}

	public void OnJoinTeam()
	{
		WebAPIManager wAPIManager = WebAPIManager.GetInstance();
		Task request = wAPIManager.WebAPI.Interface.RecommendedGuildsAsync(wAPIManager.CharacterInfo.Id).OnComplete(delegate(Task<RecommendedGuildsResponse> t)
		{
			if (t.IsCompleted)
			{
				// Hands the join dialog both this team and the team the player already has a
				// pending request with.
				teamDialogWindow.JoinTeamDialog(guildInfo, t.Result.SendingRequestGuild);
			}
		});
		wAPIManager.WebAPI.StartTask(request, OnJoinTeam);
	}
}
