using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eagle;
using IxreLix.Network;
using Solleren.IteratorTasks;

/// <summary>
/// The trial stage list (scene "Trial"; "TrialEvent" for the stages of the trial event that runs): a
/// button per stage of the series with the player's record of it from the server. A stage opens once
/// the one before it is cleared; a tap confirms it with the server and goes on to the course
/// (CharacterHoleInfo.ConfirmTrialStage). The Trial scene's event button shows while an event runs.
/// </summary>
public class TrialController : MonoBehaviour
{
	[SerializeField]
	private bool isTrialEvent;

	[SerializeField]
	private UIGrid stageGrid;

	/// <summary>A UIButton with the children "Stage Label", "Hole Label", "Trophy Label" and "Clear".</summary>
	[SerializeField]
	private GameObject stageButtonPrefab;

	[SerializeField]
	private GameObject eventButton;

	private int trialEventCode;

	/// <summary>The trial event that runs: the first of the TrialEventTable that has stages; 0 when none.</summary>
	public static int CurrentTrialEventCode()
	{
		return MasterDataManager.Instance.Get<TrialEventTable>().All()
			.Select(e => e.code)
			.FirstOrDefault(code => TrialStageTable.GetMaxStageNumber(code) > 0);
	}

	private void Start()
	{
		trialEventCode = isTrialEvent ? CurrentTrialEventCode() : 0;
		eventButton.SetActive(!isTrialEvent && CurrentTrialEventCode() > 0);
		LoadProgress();
	}

	private void LoadProgress()
	{
		WebAPIManager api = WebAPIManager.GetInstance();
		Task task;
		if (isTrialEvent)
		{
			task = api.WebAPI.Interface.GetTrialEventProgressAsync(api.CharacterInfo.Id, trialEventCode).OnComplete(t => {
				if (t.IsCompleted) ShowStages(t.Result.Stages);
			});
		}
		else
		{
			task = api.WebAPI.Interface.GetTrialProgressAsync(api.CharacterInfo.Id).OnComplete(t => {
				if (t.IsCompleted) ShowStages(t.Result.Stages);
			});
		}
		api.WebAPI.StartTask(task, LoadProgress);
	}

	private void ShowStages(List<CharacterTrialStageLogInfo> logs)
	{
		bool isOpen = true;
		for (int number = 1; number <= TrialStageTable.GetMaxStageNumber(trialEventCode); number++)
		{
			int stageNumber = number;
			CharacterTrialStageLogInfo log = logs.FirstOrDefault(l => l.TrialStageNumber == stageNumber);
			GameObject button = NGUITools.AddChild(stageGrid.gameObject, stageButtonPrefab);
			button.name = "Stage " + stageNumber;
			Label(button, "Stage Label").text = "STAGE " + stageNumber;
			Label(button, "Hole Label").text = MasterDataManager.Instance.Get<HoleTable>().Get(TrialStageTable.GetStageData(stageNumber, trialEventCode).master_hole_code).GetHolelabel();
			Label(button, "Trophy Label").text = (log == null ? 0 : log.TrophyCount) + "/3";
			button.transform.FindChild("Clear").gameObject.SetActive(log != null && log.IsStageCleared);
			UIButton uiButton = button.GetComponent<UIButton>();
			uiButton.isEnabled = isOpen;
			EventDelegate.Add(uiButton.onClick, () => ConfirmStage(stageNumber, log));
			isOpen = log != null && log.IsStageCleared;
		}
		stageGrid.Reposition();
		SceneSelector.CloseNowLoading();
	}

	private static UILabel Label(GameObject button, string path)
	{
		return button.transform.FindChild(path).GetComponent<UILabel>();
	}

	private void ConfirmStage(int stageNumber, CharacterTrialStageLogInfo log)
	{
		CharacterHoleInfo holeInfo = new CharacterHoleInfo();
		holeInfo.CharacterId = WebAPIManager.GetInstance().CharacterInfo.Id;
		holeInfo.SetTrialStage(trialEventCode, stageNumber);
		holeInfo.TrialStageLogInfo = log;
		holeInfo.ConfirmTrialStage();
	}

	private void OnClickEventButton()
	{
		SceneSelector.LoadTrialEvent();
	}

	private void OnClickBackButton()
	{
		if (isTrialEvent)
		{
			SceneSelector.LoadTrial();
		}
		else
		{
			SceneSelector.LoadMainMenu();
		}
	}
}
