using System;
using UnityEngine;
using Eagle;
using IxreLix.Network;
using Solleren.IteratorTasks;

/// <summary>
/// The nightmare stage list (scene "Nightmare"): a button per stage of the nightmare event open now, with
/// the stroke limit and the player's best total from the server; a tap starts the stage on the server and
/// plays its first hole. A stage left between holes (NightmareResumeData) goes on at once at the hole it
/// was left at, under the same cup. Without an open event the main menu comes back.
/// </summary>
public class NightmareController : MonoBehaviour
{
	[SerializeField]
	private UIGrid stageGrid;

	/// <summary>A UIButton with the children "Stage Label", "Limit Label" and "Best Label".</summary>
	[SerializeField]
	private GameObject stageButtonPrefab;

	private void Start()
	{
		SceneSelector.CloseNowLoading();
		NightmareResumeData.StageRecordData resume = NightmareResumeData.GetStageRecordData();
		if (resume.stageCode > 0 && resume.holeNumber > 0)
		{
			StartStage(resume.stageCode, true);
			return;
		}
		NIGHTMARE_EVENT_DATA currentEvent = NightmareEventTable.CurrentEvent;
		if (currentEvent == null)
		{
			SceneSelector.LoadMainMenu();
			return;
		}
		foreach (NIGHTMARE_STAGE_DATA stage in MasterDataManager.Instance.Get<NightmareStageTable>().All())
		{
			if (stage.master_nightmare_event_code == currentEvent.code)
			{
				AddStageButton(stage);
			}
		}
		stageGrid.Reposition();
	}

	private void AddStageButton(NIGHTMARE_STAGE_DATA stage)
	{
		GameObject button = NGUITools.AddChild(stageGrid.gameObject, stageButtonPrefab);
		button.name = "Stage " + stage.code;
		Label(button, "Stage Label").text = "STAGE " + stage.code + " (" + NightmareStageHoleTable.GetStageHoleDataList(stage.code).Count + " holes)";
		Label(button, "Limit Label").text = stage.stroke_limit.ToString();
		EventDelegate.Add(button.GetComponent<UIButton>().onClick, () => StartStage(stage.code, false));
		LoadStageRecord(stage.code, record => {
			Label(button, "Best Label").text = record != null && record.StrokeCount.HasValue ? record.StrokeCount.Value.ToString() : "－";
		});
	}

	private static UILabel Label(GameObject button, string path)
	{
		return button.transform.FindChild(path).GetComponent<UILabel>();
	}

	private void LoadStageRecord(int stageCode, Action<NightmareStageRecordInfo> onLoaded)
	{
		WebAPIManager api = WebAPIManager.GetInstance();
		Task task = api.WebAPI.Interface.GetNightmareStageRecordAsync(api.CharacterInfo.Id, stageCode).OnComplete(t => {
			if (t.IsCompleted) onLoaded(t.Result.StageRecord);
		});
		api.WebAPI.StartTask(task, () => LoadStageRecord(stageCode, onLoaded));
	}

	/// <summary>
	/// Starts the stage on the server (going on with the play under way when resuming), with the
	/// player's best records of its holes, then plays its first hole, or the hole it was left at.
	/// </summary>
	private void StartStage(int stageCode, bool resume)
	{
		LoadStageRecord(stageCode, record => {
			CharacterHoleInfo holeInfo = new CharacterHoleInfo();
			holeInfo.NightmareStageResultData = new NightmareStageResultData();
			holeInfo.NightmareStageResultData.InitializeStageHoleRecords(stageCode, record);
			string sessionKey = resume ? SharedObjectManager.Get(CharacterHoleInfo.sharedKeySession) as string : null;
			holeInfo.StartNightmareStage(stageCode, sessionKey, () => {
				if (resume)
				{
					holeInfo.ResumeNightmareStageHole(stageCode);
				}
				else
				{
					holeInfo.SetNightmareStageHole(stageCode, 1);
				}
				SceneSelector.LoadNightmareGolfCourse(holeInfo);
			});
		});
	}

	private void OnClickBackButton()
	{
		SceneSelector.LoadMainMenu();
	}
}
