/*
 * Runs the trial stage result screens as an ordered sequence driven by an enum. Each step destroys
 * the previous view and its next button, moves the state on by one and shows that view. A view
 * with nothing to show calls showNextView at once, so several steps can be skipped in a row. Most
 * views add a next-screen button after one second, and its click calls showNextView. The
 * unlocked-hole window gets showNextView as its callback, and reaching Finish runs the onFinished
 * callback. ShowTrialBattleResultDialog works on its own: it shows a battle result over a screen
 * cover and waits in a coroutine until the cover is clicked.
 */
using System;
using System.Collections;
using UnityEngine;
using Eagle.UI;
using Eagle;
using IxreLix.Network;

public class TrialStageResultHUD : UIBehaviour
{
	/// <summary>
	/// The member order is the display order, because the state is moved on with ++. Start is only
	/// the initial value and is never shown.
	/// </summary>
	private enum TrialStageResultViewState
	{
		Start,
		CharacterExperience,
		StageResult,
		Trophy,
		Item1,
		Item2,
		Item3,
		Ranking,
		UnlockedHole,
		Finish

	}

	[SerializeField]
	private GameObject nextScreenButtonPrefab;

	[SerializeField]
	private GameObject characterExperiencePrefab;

	[SerializeField]
	private GameObject trialStageResultPrefab;

	[SerializeField]
	private GameObject trialStageResultTrophyPrefab;

	[SerializeField]
	private GameObject trialStageResultItemPrefab;

	[SerializeField]
	private GameObject tiralStageResultRankingPrefab;

	[SerializeField]
	private GameObject screenCover;

	[SerializeField]
	private UICamera ui2dCamera;

	[SerializeField]
	private UICamera ui3dCamera;

	private GameObject resultViewObject;

	private GameObject nextScreenButton;

	private TrialStageResultViewState trialStageResultViewState;

	/// <summary>
	/// Given to views and windows so that they, or a button click, move the sequence on.
	/// </summary>
	private Action showNextView;

	private SinglePlayResultBeforeInformation resultBeforeInfo;

	private TrialStageResultData trialStageResultData;

	private Action onResultFinished;

	private int rewardCharacterExperience;

	private ReplayBattleIssue issueResultAnchor;

	[SerializeField]
	private GameObject issueResultAnchorPrefab;

	/// <summary>
	/// Polled once per frame by WaitClickBattleResultScreen.
	/// </summary>
	private bool isResultDialogClicked;

	public Transform UI3dCameraTransform
	{
		get { return ui3dCamera.transform; }
	}

	public void ShowTrialStageResult(TrialStageResultData resultData, SinglePlayResultBeforeInformation beforeInfo, int characterExperience, Action onFinished)
	{
		resultBeforeInfo = beforeInfo;
		trialStageResultData = resultData;
		onResultFinished = onFinished;
		rewardCharacterExperience = characterExperience;
		// Resetting to Start makes the first call move to CharacterExperience.
		trialStageResultViewState = TrialStageResultViewState.Start;
		showNextView = ShowNextTrialStageResultView;
		showNextView();
	}

	private void OnClickNextScreenButton()
	{
		showNextView();
	}

	private void OnClickOkButton()
	{
		showNextView();
	}

	private void ShowNextTrialStageResultView()
	{
		if (resultViewObject != null)
		{
			// Tearing down the view and any pending or shown button first stops a delayed button
			// from an earlier step appearing on the new view.
			Destroy(resultViewObject);
		}
		DestroyNextScreenButton();
		// Any value past Finish falls to the default case, which does nothing.
		trialStageResultViewState++;
		switch (trialStageResultViewState)
		{
		case TrialStageResultViewState.CharacterExperience:
			ShowCharacterExperience();
			return;
		case TrialStageResultViewState.StageResult:
			ShowTrialStageResult();
			return;
		case TrialStageResultViewState.Trophy:
			ShowTrialStageResultTrophy();
			return;
		case TrialStageResultViewState.Item1:
			ShowTrialStageResultItem(1);
			return;
		case TrialStageResultViewState.Item2:
			ShowTrialStageResultItem(2);
			return;
		case TrialStageResultViewState.Item3:
			ShowTrialStageResultItem(3);
			return;
		case TrialStageResultViewState.Ranking:
			ShowTrialStageResultRanking();
			return;
		case TrialStageResultViewState.UnlockedHole:
			ShowUnlockedHoleMessage();
			return;
		case TrialStageResultViewState.Finish:
			if (onResultFinished != null)
			{
				onResultFinished();
			}
			return;
		default:
			return;
		}
	}

	private void SetupNextScreenButton(string functionName)
	{
		// The button is created under the 2D camera. UIButtonMessage calls the named method on
		// this object when clicked.
		nextScreenButton = LoadChildUIFromPrefab(ui2dCamera.transform, nextScreenButtonPrefab);
		UIButtonMessage componentInChildren = nextScreenButton.GetComponentInChildren<UIButtonMessage>();
		componentInChildren.target = base.gameObject;
		componentInChildren.functionName = functionName;
	}

	private void SetupNextScreenButton()
	{
		SetupNextScreenButton("OnClickNextScreenButton");
	}

	private void SetupNextScreenButton(float delay)
	{
		// Invoke finds the method by name after delay seconds. CancelInvoke in
		// DestroyNextScreenButton uses the same name.
		Invoke("SetupNextScreenButton", delay);
	}

	private void DestroyNextScreenButton()
	{
		CancelInvoke("SetupNextScreenButton");
		Destroy(nextScreenButton);
	}

	private void ShowCharacterExperience()
	{
		// No experience reward skips this step straight to the next view.
		if (rewardCharacterExperience == 0)
		{
			showNextView();
			return;
		}
		resultViewObject = LoadChildUIFromPrefab(ui2dCamera.transform, characterExperiencePrefab);
		resultViewObject.GetComponentInChildren<SinglePlayResultExperience>().BeforeInfo = resultBeforeInfo;
		SetupNextScreenButton(1f);
	}

	private void ShowTrialStageResult()
	{
		resultViewObject = LoadChildUIFromPrefab(ui2dCamera.transform, trialStageResultPrefab);
		// The button is added one second after the result view reports through its callback that
		// it is done, not after it is created.
		resultViewObject.GetComponent<TrialStageResult>().Show(trialStageResultData, delegate
		{
			SetupNextScreenButton(1f);
		});
	}

	private void ShowTrialStageResultTrophy()
	{
		if (trialStageResultData.achievedTrophyCount == 0)
		{
			showNextView();
			return;
		}
		resultViewObject = LoadChildUIFromPrefab(ui2dCamera.transform, trialStageResultTrophyPrefab);
		resultViewObject.GetComponent<TrialStageResultTrophy>().Show(trialStageResultData);
		SetupNextScreenButton(1f);
	}

	private void ShowTrialStageResultItem(int trophyCount)
	{
		// Item steps 1 to 3 show only when trophyCount is above CurrentTrophyCount and no more
		// than TotalTrophyCount. With current 1 and total 3, Item1 is skipped and Item2 and Item3
		// are shown.
		if (trophyCount <= trialStageResultData.CurrentTrophyCount || trialStageResultData.TotalTrophyCount < trophyCount)
		{
			showNextView();
			return;
		}
		resultViewObject = LoadChildUIFromPrefab(ui2dCamera.transform, trialStageResultItemPrefab);
		resultViewObject.GetComponent<TrialStageResultItem>().Show(trialStageResultData, trophyCount);
		SetupNextScreenButton(1f);
	}

	private void ShowTrialStageResultRanking()
	{
		resultViewObject = LoadChildUIFromPrefab(ui2dCamera.transform, tiralStageResultRankingPrefab);
		resultViewObject.GetComponent<TrialStageResultRankingHUD>().Show(trialStageResultData.stageData, trialStageResultData.isTrialEvent);
		SetupNextScreenButton(1f);
	}

	private void ShowUnlockedHoleMessage()
	{
		// No button is added here; the window moves the sequence on through showNextView.
		UnlockedHoleNPCWindow.ShowWindow(HOLE_CATEGORY.NORMAL, showNextView);
	}

	public void ShowTrialBattleResultDialog(HoleResultInfo.TotalData totalData, Action onComplete)
	{
		issueResultAnchor = LoadChildUIFromPrefab(ui2dCamera.transform, issueResultAnchorPrefab).GetComponent<ReplayBattleIssue>();
		issueResultAnchor.SetInfo(totalData);
		// The cover is turned on so that a click on it reaches OnScreenCoverClick.
		screenCover.SetActive(true);
		StartCoroutine(WaitClickBattleResultScreen(onComplete));
	}

	private void ShowSmartictDialog()
	{
		SmartictDialog.CheckFlagAndShowDialog(showNextView, false);
	}

	private IEnumerator WaitClickBattleResultScreen(Action onComplete)
	{
		// The coroutine waits one frame at a time until the cover click sets the flag, then runs
		// onComplete.
		while (!isResultDialogClicked)
		{
			yield return null;
		}
		onComplete();
	}

	private void OnScreenCoverClick()
	{
		issueResultAnchor.gameObject.SetActive(false);
		screenCover.SetActive(false);
		isResultDialogClicked = true;
	}
}
