using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eagle;
using IxreLix.Network;
using Solleren.IteratorTasks;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// The ranking of the player's team mates on the stage just played: a row per member with a record
/// of that stage, most trophies first (members with as many share the rank). Without a team only the
/// no-team notice shows.
/// </summary>
public class TrialStageResultRankingHUD : MonoBehaviour
{
	/// <summary>One member of the ranking.</summary>
	public class RankingRow : MonoBehaviour
	{
		[SerializeField]
		private UILabel rankLabel;

		[SerializeField]
		private UILabel nameLabel;

		[SerializeField]
		private UILabel trophyCountLabel;

		public void SetInfo(int rank, TrialMemberStageInfo info)
		{
			rankLabel.text = rank.ToString();
			nameLabel.text = info.characterInfo.Name;
			trophyCountLabel.text = info.trophyCount.ToString();
		}
	}

	[SerializeField]
	private UIGrid grid;

	[SerializeField]
	private RankingRow rowPrefab;

	[SerializeField]
	private GameObject noTeamObject;

	private TRIAL_STAGE_DATA stageData;

	private bool isTrialEvent;

	public void Show(TRIAL_STAGE_DATA stageData, bool isTrialEvent)
	{
		this.stageData = stageData;
		this.isTrialEvent = isTrialEvent;
		int? guildId = WebAPIManager.GetInstance().CharacterInfo.GuildId;
		noTeamObject.SetActive(guildId == null);
		if (guildId != null)
		{
			LoadMemberLogs(guildId.Value);
		}
	}

	private void LoadMemberLogs(int guildId)
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		Task task;
		if (isTrialEvent)
		{
			int eventCode = SharedObjectManager.Get<CharacterHoleInfo>().TrialEventCode;
			task = webAPI.Interface.GetMembersTrialEventStageLogsAsync(guildId, eventCode).OnComplete(t => {
				if (t.IsCompleted)
				{
					ShowRanking(t.Result.Members, t.Result.Stages);
				}
			});
		}
		else
		{
			task = webAPI.Interface.GetMembersTrialStageLogsAsync(guildId, stageData.stage_number).OnComplete(t => {
				if (t.IsCompleted)
				{
					ShowRanking(t.Result.Members, t.Result.Stages);
				}
			});
		}
		webAPI.StartTask(task, () => LoadMemberLogs(guildId));
	}

	/// <summary>members[i] played stages[i]; only the records of this stage count.</summary>
	private void ShowRanking(List<CharacterInfo> members, List<CharacterTrialStageLogInfo> stages)
	{
		List<TrialMemberStageInfo> infos = new List<TrialMemberStageInfo>();
		for (int i = 0; i < members.Count && i < stages.Count; i++)
		{
			if (stages[i].TrialStageNumber != stageData.stage_number)
			{
				continue;
			}
			infos.Add(new TrialMemberStageInfo() {
				characterInfo = members[i],
				stageNumber = stages[i].TrialStageNumber,
				trophyCount = stages[i].TrophyCount
			});
		}
		infos = infos.OrderByDescending(info => info.trophyCount).ToList();
		for (int i = 0; i < infos.Count; i++)
		{
			int rank = infos.Count(info => info.trophyCount > infos[i].trophyCount) + 1;
			RankingRow row = NGUITools.AddChild(grid.gameObject, rowPrefab.gameObject).GetComponent<RankingRow>();
			row.SetInfo(rank, infos[i]);
		}
		grid.repositionNow = true;
	}
}
