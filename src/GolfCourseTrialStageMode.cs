/*
 * Runs a trial or trial-event hole. StartHole logs an analytics event and hands control to
 * characterHoleInfo. FinishHole swaps the course HUD for a result HUD loaded from Resources, and
 * shows a replay battle dialog first when the stage has one to clear. FinishTrialStage then sends
 * the result to the server, using the event or the normal call depending on IsTrialEvent. The
 * response updates the cached character and user info and shows the rewards; closing that screen
 * loads the trial or trial-event scene.
 */
using IxreLix.Network;
using System;
using UnityEngine;

public class GolfCourseTrialStageMode : GolfCourseGameMode
{
	/// <summary>
	/// Created in ShowTrialStageResult and used again in FinishTrialStageResponse, so FinishHole
	/// must run before any finish response arrives.
	/// </summary>
	private TrialStageResultHUD trialStageResultHUD;

	public override void StartHole(Action onFinished)
	{
		// The analytics action tells which kind of trial is played, and the label is the hole
		// code.
		string key = (!characterHoleInfo.IsTrialEvent) ? "TrialStage" : "TrialEventStage";
		GoogleAnalytics.Instance.TrackEvent("GolfPlay", key, characterHoleInfo.GetHoleData().code.ToString(), 0L);
		characterHoleInfo.StartTrialStage(onFinished);
	}

	public override void FinishHole()
	{
		ShowTrialStageResult();
	}

	private void ShowTrialStageResult()
	{
		// The course HUD is only deactivated while the result HUD is on screen.
		controller.GolfCourseHUD.gameObject.SetActive(value: false);
		GameObject original = (GameObject)Resources.Load("UIs/GolfCourseHUD/TrialStageResultHUD");
		trialStageResultHUD = ((GameObject)UnityEngine.Object.Instantiate(original)).GetComponent<TrialStageResultHUD>();
		// resultData is built once, and every retry of the finish request reuses it, so the sent
		// clear time and counts stay the same.
		TrialStageResultData resultData = new TrialStageResultData(scorerer.GetHoleRecord(), characterHoleInfo, controller.HoleRingRoot, controller.TrialCountDownTimer);
		TRIAL_STAGE_DATA trialStage = characterHoleInfo.GetTrialStage();
		if (trialStage.HasClearReplayBattle)
		{
			HoleResultInfo.TotalData battleData = characterHoleInfo.PlayRecordInfo.ToTotalData(scorerer.GetHoleRecord());
			PlayReplayBattleResultPerformance(trialStageResultHUD.UI3dCameraTransform);
			trialStageResultHUD.ShowTrialBattleResultDialog(battleData, delegate
			{
				// The battle result is mapped to an animation state and then to a result effect
				// ID, so only that effect is removed before the finish request starts.
				AnimationStateID battleResultAnimationStateID = AvatarAnimation.GetBattleResultAnimationStateID(battleData);
				GolfCourseResultID id = controller.ResultEffect.ConvertStateID(battleResultAnimationStateID);
				controller.ResultEffect.RemoveEffect(id);
				FinishTrialStage(resultData);
			});
		}
		else
		{
			FinishTrialStage(resultData);
		}
	}

	private void FinishTrialStage(TrialStageResultData resultData)
	{
		WebAPIManager webAPIManager = WebAPIManager.GetInstance();
		WebAPI webAPI = webAPIManager.WebAPI;
		APIInterface api = webAPI.Interface;
		int selectedCharacterId = webAPIManager.UserInfo.SelectedCharacterId;
		// The session key stays registered until the result screen closes, so a restarted request
		// still sends it.
		string sessionKey = Eagle.SharedObjectManager.Get(CharacterHoleInfo.sharedKeySession) as string;
		HoleRecord holeRecord = scorerer.GetHoleRecord();
		string playRecord = holeRecord.PlayRecord(characterHoleInfo);
		if (characterHoleInfo.IsTrialEvent)
		{
			webAPI.StartTask(api.FinishTrialEventStageAsync(selectedCharacterId, characterHoleInfo.TrialEventCode, sessionKey, resultData.IsStageClear, resultData.achievedTrophyCount, resultData.playPoint, resultData.clearTime, playRecord).OnComplete(delegate(Solleren.IteratorTasks.Task<FinishTrialEventStageResponse> t)
			{
				// Only a completed task updates state here.
				if (t.IsCompleted)
				{
					FinishTrialStageResponse(resultData, t.Result.CharacterInfo, t.Result.UserInfo, t.Result.RewardGold, t.Result.RewardGachaPoints, t.Result.RewardExperience);
				}
			}), delegate
			{
				// Passed to StartTask as a second callback, this restarts the whole request with
				// the same resultData.
				FinishTrialStage(resultData);
			}, true, false);
		}
		else
		{
			webAPI.StartTask(api.FinishTrialStageAsync(selectedCharacterId, sessionKey, resultData.IsStageClear, resultData.achievedTrophyCount, resultData.playPoint, resultData.clearTime, playRecord).OnComplete(delegate(Solleren.IteratorTasks.Task<FinishTrialStageResponse> t)
			{
				if (t.IsCompleted)
				{
					FinishTrialStageResponse(resultData, t.Result.CharacterInfo, t.Result.UserInfo, t.Result.RewardGold, t.Result.RewardGachaPoints, t.Result.RewardExperience);
					// Only the normal trial response carries newly unlocked hole IDs.
					CharacterHoleInfo.AddUnlockedHoleIds(t.Result.UnlockedHoleIds);
				}
			}), delegate
			{
				FinishTrialStage(resultData);
			}, true, false);
		}
	}

	private void FinishTrialStageResponse(TrialStageResultData resultData, IxreLix.Network.CharacterInfo resultCharacterInfo, UserInfo resultUserInfo, int rewardGold, int rewardGachaPoint, int rewardExperience)
	{
		TRIAL_STAGE_DATA trialStage = characterHoleInfo.GetTrialStage();
		IxreLix.Network.CharacterInfo characterInfo = WebAPIManager.GetInstance().CharacterInfo;
		// Level, experience and storage are captured before the cached info is replaced, so the
		// result screen can show the change.
		SinglePlayResultBeforeInformation before = new SinglePlayResultBeforeInformation(characterInfo.Level, characterInfo.Experience, characterInfo.MaxStorage);
		WebAPIManager.GetInstance().CharacterInfo = resultCharacterInfo;
		WebAPIManager.GetInstance().UserInfo = resultUserInfo;
		// Equipment attributes are recalculated only on a level-up, and their Mp is copied into
		// the new info. For example, going from level 4 to 5 triggers it, and staying at 5 does
		// not.
		if (before.Level < resultCharacterInfo.Level)
		{
			EquipmentAttributeCalculator equipmentAttributeCalculator = new EquipmentAttributeCalculator();
			equipmentAttributeCalculator.UpdateAttributes(WebAPIManager.GetInstance().CharacterEquipmentInfo);
			WebAPIManager.GetInstance().CharacterInfo.PrefsMp = equipmentAttributeCalculator.Mp;
		}
		resultData.SetFinishStageResult(rewardGold, rewardGachaPoint);
		// Stage number and state string are stored under TrialStageScenario's keys before the
		// scene changes.
		Eagle.SharedObjectManager.Register(TrialStageScenario.SharedObjectStageNumberKey, trialStage.stage_number);
		Eagle.SharedObjectManager.Register(TrialStageScenario.SharedObjectStateKey, resultData.GetStateString());
		trialStageResultHUD.ShowTrialStageResult(resultData, before, rewardExperience, delegate
		{
			// The session key is removed only after the player closes the results, once the server
			// has answered.
			Eagle.SharedObjectManager.Unregister(CharacterHoleInfo.sharedKeySession);
			GooglePlayGameServices.UpdateAll();
			if (characterHoleInfo.IsTrialEvent)
			{
				Eagle.SceneSelector.LoadTrialEvent();
			}
			else
			{
				Eagle.SceneSelector.LoadTrial();
			}
		});
	}

	public override void SavePlayRecord()
	{
	}
}
