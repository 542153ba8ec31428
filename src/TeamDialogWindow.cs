using UnityEngine;
using Eagle;
using IxreLix.Network;
using Solleren.IteratorTasks;

/// <summary>
/// Asks to join the team shown. A team that approves at once is joined and its screen shown again as
/// the player's own; any other gets a join request, unless one is already waiting at a team.
/// </summary>
public class TeamDialogWindow : MonoBehaviour
{
	public void JoinTeamDialog(GuildInfo guildInfo, GuildInfo sendingRequestGuild)
	{
		if (guildInfo.AutoApprove)
		{
			YesNoDialogPanel.Open(guildInfo.Name, TextManager.GetString("JOIN_GUILD_CONFIRM"), () => JoinTeam(guildInfo));
			return;
		}
		if (sendingRequestGuild != null)
		{
			YesNoDialogPanel.Open(sendingRequestGuild.Name, TextManager.GetString("JOIN_REQUEST_ALREADY_SENT"), null, null, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
			return;
		}
		YesNoDialogPanel.Open(guildInfo.Name, TextManager.GetString("SEND_JOIN_REQUEST_CONFIRM"), () => SendJoinRequest(guildInfo));
	}

	private void JoinTeam(GuildInfo guildInfo)
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		Task task = webAPIManager.WebAPI.Interface.JoinGuildAsync(webAPIManager.CharacterInfo.Id, guildInfo.Id).OnComplete(t => {
			if (t.IsCompleted)
			{
				SceneSelector.LoadGuild();
			}
		});
		webAPIManager.WebAPI.StartTask(task, () => JoinTeam(guildInfo));
	}

	private void SendJoinRequest(GuildInfo guildInfo)
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		Task task = webAPIManager.WebAPI.Interface.CreateGuildRequestApplyAsync(guildInfo.Id, webAPIManager.CharacterInfo.Id).OnComplete(t => {
			if (t.IsCompleted)
			{
				YesNoDialogPanel.Open(guildInfo.Name, TextManager.GetString("JOIN_REQUEST_SENT"), null, null, YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
			}
		});
		webAPIManager.WebAPI.StartTask(task, () => SendJoinRequest(guildInfo));
	}
}
