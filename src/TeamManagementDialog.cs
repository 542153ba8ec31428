using UnityEngine;
using IxreLix.Network;
using Solleren.IteratorTasks;

/// <summary>
/// The team leader's dialog for the team itself: its name, comment and whether join requests are
/// approved at once. Saving sends them to the server and shows the team again.
/// </summary>
public class TeamManagementDialog : MonoBehaviour
{
	[SerializeField]
	private UIInput nameInput;

	[SerializeField]
	private UIInput commentInput;

	[SerializeField]
	private UIToggle autoApproveToggle;

	private GuildInfo info;

	public TeamInformationPanel TeamInformationPanel { get; set; }

	/// <summary>The team shown; the inputs take its values.</summary>
	public GuildInfo Info
	{
		get { return info; }
		set
		{
			info = value;
			nameInput.value = value.Name;
			commentInput.value = value.Comment;
			autoApproveToggle.value = value.AutoApprove;
		}
	}

	private void OnClickSaveButton()
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		Task task = webAPIManager.WebAPI.Interface.EditGuildAsync(info.Id, webAPIManager.CharacterInfo.Id, nameInput.value, commentInput.value, autoApproveToggle.value, null, null).OnComplete(t => {
			if (t.IsCompleted)
			{
				gameObject.SetActive(false);
				TeamInformationPanel.GetMemberList();
			}
		});
		webAPIManager.WebAPI.StartTask(task, OnClickSaveButton);
	}

	private void OnClickCloseButton()
	{
		gameObject.SetActive(false);
	}
}
