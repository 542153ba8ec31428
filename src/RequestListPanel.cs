/*
 * Lists the join requests of one team and lets its admins answer them. SetupRequestPanel checks
 * that the signed-in character administers CurrentGuildId, then fetches the requests and rebuilds
 * one RequestRow per entry. Each row hands its request back to Approve or Reject, and a successful
 * answer runs SetupRequestPanel again so the list is fetched afresh. CurrentGuildId must be set
 * before SetupRequestPanel runs. Each call goes through WebAPI.StartTask with a callback that
 * repeats the same action.
 */
using System.Collections.Generic;
using UnityEngine;
using IxreLix.Network;
using Solleren.IteratorTasks;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// The join requests to the player's own team, for its master and sub-masters: a row per request
/// with the applicant's name and level, approved or rejected by its buttons. Hidden for anyone else
/// or another team.
/// </summary>
public class RequestListPanel : MonoBehaviour
{
	/// <summary>One join request.</summary>
	public class RequestRow : MonoBehaviour
	{
		[SerializeField]
		private UILabel nameLabel;

		[SerializeField]
		private UILabel levelLabel;

		/// <summary>
		/// Set only by SetInfo, which must run before either button is pressed.
		/// </summary>
		private RequestListPanel panel;

		private GuildRequestInfo request;

		public void SetInfo(RequestListPanel panel, GuildRequestInfo request)
		{
			this.panel = panel;
			this.request = request;
			nameLabel.text = request.CharacterInfo.Name;
			levelLabel.text = request.CharacterInfo.Level.ToString();
		}

		private void OnClickApproveButton()
		{
			panel.Approve(request);
		}

		private void OnClickRejectButton()
		{
			panel.Reject(request);
		}
	}

	[SerializeField]
	private UIGrid grid;

	[SerializeField]
	private RequestRow rowPrefab;

	private readonly List<RequestRow> rows = new List<RequestRow>();

	public int CurrentGuildId { get; set; }

	public void SetupRequestPanel()
	{
		CharacterInfo self = WebAPIManager.GetInstance().CharacterInfo;
		bool isOwnTeamAdmin = self.IsGuildAdmin() && self.GuildId == CurrentGuildId;
		gameObject.SetActive(isOwnTeamAdmin);
		if (!isOwnTeamAdmin)
		{
			return;
		}
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		// Rows are rebuilt only when the task completed; otherwise the old rows stay.
		Task task = webAPI.Interface.ListGuildRequestsAsync(CurrentGuildId, self.Id).OnComplete(t => {
			if (t.IsCompleted)
			{
				UpdateRows(t.Result.ApplyList);
			}
		});
		webAPI.StartTask(task, SetupRequestPanel);
	}

	private void UpdateRows(List<GuildRequestInfo> requests)
	{
		// Old rows are removed first, so refreshing after each answer never stacks rows; a null
		// list leaves the grid empty.
		foreach (RequestRow row in rows)
		{
			Destroy(row.gameObject);
		}
		rows.Clear();
		if (requests != null)
		{
			foreach (GuildRequestInfo request in requests)
			{
				RequestRow row = NGUITools.AddChild(grid.gameObject, rowPrefab.gameObject).GetComponent<RequestRow>();
				row.SetInfo(this, request);
				rows.Add(row);
			}
		}
		// Makes the NGUI grid lay out the new children on its next update.
		grid.repositionNow = true;
	}

	private void Approve(GuildRequestInfo request)
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		// The call names the acting character and the request, not the team.
		Task task = webAPI.Interface.ApproveGuildRequestAsync(WebAPIManager.GetInstance().CharacterInfo.Id, request.Id).OnComplete(t => {
			if (t.IsCompleted)
			{
				SetupRequestPanel();
			}
		});
		webAPI.StartTask(task, () => Approve(request));
	}

	private void Reject(GuildRequestInfo request)
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		Task task = webAPI.Interface.RejectGuildRequestAsync(WebAPIManager.GetInstance().CharacterInfo.Id, request.Id).OnComplete(t => {
			if (t.IsCompleted)
			{
				SetupRequestPanel();
			}
		});
		webAPI.StartTask(task, () => Reject(request));
	}
}
