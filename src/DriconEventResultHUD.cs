/*
 * Runs a tap-through sequence of result screens for a stage. Show stores the data, maps each view
 * state to a display action and advances from Start. ShowNextView hides the current panel and the
 * touch prompt, moves to the next enum value and runs that value's action if one is registered, so
 * the screens follow the declaration order below. Touch prompts appear after a delay and send taps
 * back to this object.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Eagle.UI;

/// @brief ドリコンイベントのリザルト表示HUD
public class DriconEventResultHUD : UIBehaviour
{
	//! リザルトの表示状態
	enum DriconEventResultViewState
	{
		/// <summary>
		/// Start has no registered action; it is only the state before the first increment.
		/// </summary>
		Start = 0,
		DriconScore,	//!< ドリコンを獲得したビュー
		RewardItem,		//!< 報酬を獲得したビュー
		NextTarget,		//!< 次の目標の表示
		RetryMessage,	//!< リトライ済みか
	}

	//! 画面を押して開始のビュー
	[SerializeField]
	GameObject touchScreenMessagePanel;

#region ホームに戻るのView
	[SerializeField]
	GameObject homeButtonView;
#endregion

#region ドリコン獲得(距離)のView
	[SerializeField]
	GameObject driconScoreView;
#endregion

#region 報酬のView
	[SerializeField]
	GameObject rewardItemView;
#endregion

#region 次の目標のView
	[SerializeField]
	GameObject nextTargetView;
#endregion

#region リトライ済みのView
	[SerializeField]
	GameObject retryMessageView;
#endregion

	//! 現在表示しているリザルト
	GameObject resultViewObject = null;

	//! リザルトレイアウト状態
	DriconEventResultViewState resultViewState;

	//! リザルトに利用するView
	Dictionary<DriconEventResultViewState, Action> resultViewAction;
	 
	//! リザルトのデータ
	DriconEventStageResultData stageResultData;


	//! リザルトを表示する
	public void Show(DriconEventStageResultData resultData)
	{
		stageResultData = resultData;

		// リザルトを切り替えるViewを登録
		resultViewAction = new Dictionary<DriconEventResultViewState, Action>
		{
			{ DriconEventResultViewState.DriconScore, ShowDriconScore },
			{ DriconEventResultViewState.RewardItem, ShowRewardItem },
			{ DriconEventResultViewState.NextTarget, ShowNextTarget },
			{ DriconEventResultViewState.RetryMessage, ShowRetryMessage },
		};
		
		// 表示状態を初期化
		resultViewState = DriconEventResultViewState.Start;

		ShowNextView();
	}


	//! 画面を押したときのコールバック
	void OnTouchScreen()
	{
		ShowNextView();
	}


	//! 次のリザルトビューを表示する
	void ShowNextView()
	{
		// Null on the first call from Show, since no view has been shown yet.
		if( resultViewObject != null )
		{
			resultViewObject.SetActive( false );
		}

		HideTouchScreen();

		// Moves to the next enum member, so reordering the enum reorders the screens; a value with
		// no dictionary entry does nothing.
		++resultViewState;

		if( resultViewAction.ContainsKey( resultViewState ) )
		{
			resultViewAction[ resultViewState ]();
		}
	}
	

#region タッチメッセージ
	//! スクリーンを押すメッセージ
	void SetupTouchScreen(string functionName)
	{
		touchScreenMessagePanel.SetActive(true);

		UIButtonMessage buttonMessage = touchScreenMessagePanel.GetComponentInChildren<UIButtonMessage>();
		// Taps on the panel send the named message to this component's GameObject.
		buttonMessage.target = gameObject;
		buttonMessage.functionName = functionName;
	}


	//! スクリーンを押すメッセージ
	void SetupTouchScreen()
	{
		SetupTouchScreen("OnTouchScreen");
	}


	//! スクリーンを押すメッセージ
	void SetupTouchScreen(float delay)
	{
		// Calls the parameterless overload by name after the delay; HideTouchScreen cancels a
		// pending call so an old prompt can't appear over the next screen.
		Invoke("SetupTouchScreen", delay);
	}


	//! スクリーンを押すメッセージ
	void HideTouchScreen()
	{
		CancelInvoke("SetupTouchScreen");
		touchScreenMessagePanel.SetActive(false);
	}
#endregion


#region リザルトHUD
	//! リザルトを用意する
	void SetResultViewObject(GameObject view)
	{
		resultViewObject = view;
		view.SetActive(true);
	}
	

	//! ドリコンの獲得を表示する
	void ShowDriconScore()
	{
		SetResultViewObject(driconScoreView);
		// The prompt appears only after 2 seconds, so an early tap can't skip the score.
		SetupTouchScreen(2.0f);

		// ドリコンの獲得を記憶
		driconScoreView.GetComponent<DriconEventStageResultScore>().SetResultData(stageResultData);
	}


	//! 報酬を表示する
	void ShowRewardItem()
	{
		StartCoroutine(ShowNextRewardItem());
	}

	//! 報酬を表示するときのコールバック
	void OnTouchRewardScreen()
	{
		touchRewardScreen = true;
	}
	/// <summary>
	/// Set by the tap callback and cleared before each wait.
	/// </summary>
	bool touchRewardScreen;
	IEnumerator ShowNextRewardItem()
	{
		SetResultViewObject(rewardItemView);

		foreach( DRICON_EVENT_DISTANCE_REWARD_DATA rewardData in stageResultData.distanceRewards )
		{
			rewardItemView.GetComponent<DriconEventStageResultReward>().SetRewardData(rewardData);

			HideTouchScreen();
			// Each reward waits 1 second before the prompt, so three rewards take at least 3
			// seconds plus three taps.
			yield return new WaitForSeconds(1.0f);

			SetupTouchScreen("OnTouchRewardScreen");

			touchRewardScreen = false;
			while (!touchRewardScreen)
				yield return null;
		}
		// With an empty reward list, this runs at once and the reward view is hidden right away.
		ShowNextView();
	}


	//! 次の目標を表示する
	void ShowNextTarget()
	{
		// 次の目標が見つからない場合もあるので、その場合はスキップする
		if( stageResultData.nextReward == null )
		{
			// Skipping moves straight on to the retry message.
			ShowNextView();
			return;
		}

		SetResultViewObject(nextTargetView);
		SetupTouchScreen(1.0f);

		nextTargetView.GetComponent<DriconEventStageResultNextTarget>().SetResultData(stageResultData);
	}


	//! リトライが完了した
	void ShowRetryMessage()
	{
		SetResultViewObject(retryMessageView);
		// No touch prompt is set up here, so the sequence stops on this screen.
		homeButtonView.SetActive(true);
	}
#endregion
}
