/*
 * Fills a profile screen from one character's data and switches between its top summary panel and
 * one detail panel at a time. Opening a detail panel swaps the close button for a back button and
 * stores an undo closure. The return button or the Android back key runs that closure if one is
 * set; otherwise it hides the screen through ProfileHUDManager and asks any GolfCourseHUD clone to
 * show its 3D camera. When ReplayBattleSeason2 is enabled, the class detail button opens a ranking
 * HUD built from fetched history instead.
 */
using System;
using System.Collections;
using UnityEngine;
using Eagle;
using Eagle.UI;
using IxreLix.Network;
using Solleren.IteratorTasks;
using System.Collections.Generic;
using System.Linq;
using CharacterInfo = IxreLix.Network.CharacterInfo;

public class ProfileHUD : UIBehaviour
{
	[SerializeField]
	private GameObject teamButton;
	
	[SerializeField]
	private UIButton eventButton;

	[SerializeField]
	private GameObject closeButton;
	
	[SerializeField]
	private GameObject backButton;
	
	[SerializeField]
	private ProfileTopPanel topPanel;

	[SerializeField]
	private ProfileEquipmentPanel equipmentPanel;

	[SerializeField]
	private ProfileMedalPanel medalPanel;

	[SerializeField]
	private ProfileTrophyPanel trophyPanel;

	[SerializeField]
	private ProfileClassPanel classPanel;
	
	[SerializeField]
	private ProfileEventPanel eventPanel;
	
	[SerializeField]
	private ProfileStampPanel stampPanel;

	/// <summary>
	/// Read by SetInfo when it fills the top panel, so SetIsMyProfile has to run before SetInfo for
	/// the flag to reach it.
	/// </summary>
	private bool isMyprofile;

	private int guildId;

	CharacterInfo characterInfo;
	
	/// <summary>
	/// Undo action for the detail panel now shown, and null while the top panel shows;
	/// OnPressReturnButton tells the two states apart by this.
	/// </summary>
	Action onGetBackFromDetailPanel;

	void Start ()
	{
		GoogleAnalytics.Instance.TrackAppview("Profile");
	}

	void OnDestroy ()
	{
		ProfileHUDManager.Open = false;
	}

	/// <summary>
	/// Places this HUD 0.5 lower on z than a ShopHUD clone; for example, a shop at z 0 puts this
	/// HUD at z -0.5. If there is no shop, the position is unchanged.
	/// </summary>
	public void AdjustPosition ()
	{
		GameObject obj = GameObject.Find ("ShopHUD(Clone)");

		if (obj != null) {
			Vector3 p = obj.transform.position;
			p.z -= 0.5f;
			gameObject.transform.position = p;
		}
	}

	public void SetIsMyProfile(bool isMyself)
	{
		isMyprofile = isMyself;
		topPanel.UpdateInviteCode (isMyprofile);
	}

	public void SetIsFromBattleResult (bool isFromBattleResult)
	{
		if (isFromBattleResult) {
			teamButton.SetActive(false);
		}
	}

	public void SetInfo (CharacterInfo characterInfo, CharacterEquipmentInfo characterEquipmentInfo, GuildInfo guildInfo, List<CharacterHoleInfo> unlockedHoles, List<CharacterTrialStageLogInfo> trialStageLogs, List<ReplayBattleRankLogInfo> battleRankLogs, List<AllEventScoreLogInfo> eventLogs)
	{
		// Stored first because GetTrialInfo, called below, copies this field into its result.
		this.characterInfo = characterInfo;
		var unlockedHoleCount = unlockedHoles.Count ();
		// Each course counts as 18 holes, so lastCourseId 5 gives 90; the top panel shows medals
		// out of three times this value.
		var holeCount = CharacterHoleInfo.lastCourseId * 18;

		topPanel.SetCharacterInfo (characterInfo, isMyprofile, unlockedHoleCount, holeCount);
		topPanel.SetCharacterEquipInfo(characterEquipmentInfo);

		TrialMemberStageInfo trialStageInfo = GetTrialInfo (trialStageLogs);
		int trialHoleCount = TrialStageTable.GetMaxStageNumber(0);
		topPanel.SetTrialInfo(trialStageInfo.stageNumber, trialHoleCount);
		trophyPanel.SetInfo (characterInfo.TrophyCount, trialStageInfo.stageNumber, trialHoleCount, trialStageLogs);
		guildId = guildInfo.Id;
		topPanel.SetGuildInfo (guildInfo, characterInfo.GuildMembershipType ?? 0);

		equipmentPanel.SetInfo (characterEquipmentInfo, characterInfo.Level);
		medalPanel.SetInfo (characterInfo, holeCount, unlockedHoleCount, unlockedHoles);
		classPanel.SetInfo (battleRankLogs, characterInfo);
		eventPanel.SetInfo (eventLogs);
		stampPanel.SetInfo (characterInfo.Id);

	}
	
	/// <summary>
	/// Shows the stamp panel without the back-button swap or an undo closure, so the return button
	/// then hides the whole HUD. The id is set before activation because the panel loads in
	/// OnEnable and skips an id of 0.
	/// </summary>
	public void ShowStampPanelOnly (int characterId)
	{
		stampPanel.SetInfo(characterId);
		SetPanelActive (stampPanel.gameObject);
	}

	/// <summary>
	/// stageNumber is the stage after the highest cleared one, capped at the last stage, or 1 if
	/// nothing is cleared; trophyCount sums trophies over the cleared logs.
	/// </summary>
	TrialMemberStageInfo GetTrialInfo (List<CharacterTrialStageLogInfo> logs)
	{
		int holeCount = 1;
		int trophyCount = 0;

		IEnumerable<CharacterTrialStageLogInfo> clearedLogs = logs.Where (l => l.IsStageCleared);

		if (clearedLogs.Count () > 0) {
			// For example, cleared stages 3 and 7 with 40 stages give 8; clearing stage 40 gives
			// min(41, 40) = 40.
			holeCount = Mathf.Min (clearedLogs.Select (l => l.TrialStageNumber).Max () + 1, TrialStageTable.GetMaxStageNumber (0));
			trophyCount = clearedLogs.Select (l => l.TrophyCount).Sum ();
		}
		return new TrialMemberStageInfo () {
			characterInfo = characterInfo,
			stageNumber = holeCount,
			trophyCount = trophyCount
		};
	}

	/// <summary>
	/// 各パネルの透過表示設定時に実行する内容をまとめた関数
	/// </summary>
	/// <param name="panelObject">パネルオブジェクト</param>
	private void ShowDetailPanel (GameObject panelObject)
	{
		// この３つの命令はよく組み合わせて利用するのでまとめてみた
		SetPanelActive (panelObject);
		ChangeButtonToBack ();
		// The closure captures this panel so the return button hides exactly the panel it opened
		// and restores the close button.
		onGetBackFromDetailPanel = () => {
			SetPanelActive (panelObject, false);
			ChangeButtonToBack (false);
		};
	}

	/// <summary>
	/// パネルの透過表示に関する設定を実行する
	/// </summary>
	/// <param name="panelObject">パネルオブジェクト</param>
	/// <param name="active">表示するか</param>
	private void SetPanelActive (GameObject panelObject, bool active=true)
	{
		topPanel.gameObject.SetActive (!active);
		panelObject.SetActive (active);
	}
	
	/// <summary>
	/// 戻るボタンに関する設定を実行する
	/// </summary>
	/// <param name="active">表示するか</param>
	private void ChangeButtonToBack (bool active=true)
	{
		closeButton.SetActive (!active);
		backButton.SetActive (active);
	}
	
	public void OnClickEquipmentDetail ()
	{
		ShowDetailPanel (equipmentPanel.gameObject);
	}

	public void OnClickClassDetail ()
	{
		if (EnabledFeatures.Instance.IsFeatureEnabled ("ReplayBattleSeason2")) {

			CreateRankingTransitionHUD ();

		} else {

			ShowDetailPanel (classPanel.gameObject);
		}
	}

	public void OnClickMedalDetail ()
	{
		ShowDetailPanel (medalPanel.gameObject);
	}

	public void OnClickTrophyDetail ()
	{
		ShowDetailPanel (trophyPanel.gameObject);
	}
	public void OnClickEventDetail ()
	{
		ShowDetailPanel (eventPanel.gameObject);
	}

	public void OnClickStampDetail ()
	{
		ShowDetailPanel (stampPanel.gameObject);
	}


	public void OnPressReturnButton ()
	{
		if (onGetBackFromDetailPanel != null) {
			onGetBackFromDetailPanel ();
			onGetBackFromDetailPanel = null;
		} else {
			ProfileHUDManager.HidePanel ();
			Show3DCamera ();
		}
	}

	public void OnClickTeamDetail ()
	{
		ProfileHUDManager.HidePanel ();
		SceneSelector.LoadGuild (guildId);
	}
	
	public void OnAndroidBackButton (AndroidBackListener listener)
	{
		listener.EventReceived = true;
		OnPressReturnButton();
	}

	public void OnClickSelectableItemCard(CharacterItemInfo characterItem)
	{
		//do nothing this menu
	}

	void Show3DCamera ()
	{
		//GolfCourseHUDからコールされた場合、GolfCourseHUD.Show3DCameraを実行する。
		GameObject gameObject = GameObject.Find ("GolfCourseHUD(Clone)");

		if (gameObject != null) {
			gameObject.SendMessage ("Show3DCamera");		
		}
	}

	/// <summary>
	/// The ranking HUD is built in the completion callback, under the main 2D UI camera, from the
	/// fetched week and period.
	/// </summary>
	private void CreateRankingTransitionHUD()
	{
		var webAPIManager = WebAPIManager.GetInstance ();
		var webAPI = webAPIManager.WebAPI;
		var task = webAPI.Interface.ListRankingHistoryAsync (characterInfo.Id).OnComplete (t => {
			Transform camera = UIBehaviour.Find2DUiCamera(isSub: false);
			GameObject rankingTransitionHUD = LoadChildUI(camera.transform, "UIs/RankingTransitionHUD/Ranking Transition HUD");
			var hud = rankingTransitionHUD.GetComponent<RankingTransitionHUD>();
			hud.SetButtonMode(RankingTransitionHUD.ButtonMode.Back);
			hud.Week = t.Result.Week;
			hud.Period = t.Result.Period;
			hud.InitChart();
		});
		// The lambda passed here calls this method again, so that path reissues the whole request
		// with a new completion callback.
		webAPI.StartTask (task, () => CreateRankingTransitionHUD (), true, false);
	}
}
