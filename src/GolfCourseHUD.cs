/*
 * Builds the on-screen golf HUD under a 2D UI camera and switches its parts on and off as a shot
 * moves from address to result. Awake finds the course controller and then loads a set of parts
 * chosen by game mode: trial stage, nightmare, replay battle, realtime battle or single play.
 * Because of this, several fields stay null in some modes and are null-checked before use. After
 * loading, callers must hand in the camera selector and the player, because ResetGUI, the
 * shot-button handler and the minimap setup read both. The private handlers pass shot-gauge and
 * selection events on to the controller by message name, while player events come back through the
 * Player setter's subscriptions to refresh the gauge, club and lie displays.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Eagle.UI;
using IxreLix.Network;
using Eagle;

/// <summary>
/// ゴルフコースのHeadUp Display
/// </summary>
public class GolfCourseHUD : UIBehaviour
{
    /// <summary>カメラスライダーの最大値(スライダー最大値を少し戻りやすくするために)</summary>
    private static readonly float cameraSliderMaxPercentage = 80f;

    /// <summary>
    /// Prefix for the resource paths of HUD parts; each load appends a path under 2DParts.
    /// </summary>
    private static readonly string basePath = "UIs/GolfCourseHUD/";

    #region ui parts property

    public UIParts ScreenTouchUI 
    { 
        get; 
        private set;
    }

    /// <summary>
    /// Clubの選択用UI
    /// </summary>
    public UIParts ClubSelectUI
    {
        get;
        private set;
    }

    /// <summary>
    /// Curve Type 選択用UI
    /// </summary>
    public UIParts CurveTypeSelectUI
    {
        get;
        private set;
    }

    /// <summary>
    /// スキル選択用のボタン
    /// </summary>
    public UIParts SkillSelectUI
    {
        get;
        private set;
    }

    /// <summary>
    /// ショットゲージUI
    /// </summary>
    public UIParts ShotGaugeUI
    {
        get;
        private set;
    }

    /// <summary>
    /// ショットゲージの状態
    /// </summary>
    public ShotGauge.GaugeState ShotGaugeState { get { return this.shotGauge.State; } }

    /// <summary>
    /// ShotGaugeの狙う方向を指すポインター
    /// </summary>
    public GameObject ShotGaugePositionPointer { get { return this.shotGauge.PositionPointer; } }

    /// <summary>
    /// スピンUI
    /// </summary>
    public UIParts BallSpinUI
    {
        get;
        private set;
    }

    /// <summary>
    /// The spin component's own GameObject, as opposed to the UIParts wrapper exposed by
    /// BallSpinUI.
    /// </summary>
    public GameObject BallSpinUIPanel { get { return this.ballSpin.gameObject; } }

    /// <summary>
    /// カメラスライダーのUI
    /// </summary>
    public UIParts CameraSliderUI
    {
        get;
        private set;
    }

    public GameObject WindUI { get { return this.windUI; } }

    public HoleWipeUI WipeUI { get; private set; }

    /// <summary>
    /// Recomputed on every read from the main camera, so it follows the ball as it moves; see
    /// GetBallPosition for the coordinate conversion.
    /// </summary>
    public Vector3 BallPosition
    {
        get { return GetBallPosition(); }
    }

    /// <summary>
    /// PV動画撮影用のカメラか判定
    /// </summary>
    public bool PVMode { get; private set; }

    #endregion

    private ScreenTouchPanel screenTouchPanel;

    #region ui parts object
    private ClubSelector clubSelector;

    private GameObject clubTableUI;
    
    /// <summary>
    /// Public but hidden in the inspector; the loader fills it from the curve type select part
    /// rather than the editor.
    /// </summary>
    [HideInInspector]
    public CurveTypeSelector curveTypeSelector;

    private GameObject curveTypeTableUI;

    private SkillSelectButton skillSelectButton;

    private GameObject skillTableUI;

    private SkillMpInfo skillMpInfoUI;

    private ShotGauge shotGauge;

    private BallSpin ballSpin;

    private UISlider cameraSlider;

    private GameObject cameraSliderThumb;

    private GameObject windUI;

    private WindParameter windParameter;

    private PlayerRotationUI playerRotationUI;

    private LandInfoUI landInfoUI;

    private HoleMiniMap holeMiniMap;

    private GameObject lieUI;

    private GameObject holeScoreUI;

    private GameObject landFormUI;

    private GameObject shotTypeUI;

    private GameObject shotResultUI;

    private GameObject shotDistanceUI;

    private GameObject remainDistanceUI;

    private GameObject holeInfoUI;

    private GameObject playerNameUI;

    private GameObject realtimeMenuUI;

    private RealtimePlayingMemberCardRoot realtimeMemberCard;

    private MemberNameUI realtimeMemberNameUI;

    private GameObject realtimeBattleHoleResultUI;

    /// <summary>
    /// Set only when the two-player info panel is loaded (replay battle, or trial stage with enemy
    /// data); the stroke and player-info setters touch them only under that same condition.
    /// </summary>
    private GolfPlayerInfo playerInfo, enemyInfo;

    private TrialStageObjectiveListUI trialStageObjectiveListUI;

    private UILabel stageInfoLabel;

    private GameObject memberNameUI;

    private GameObject replayBattleHoleResultUI;

    private GameObject singlePlayResultDialog;

    private GameObject ppBoard;

    /// <summary>
    /// Loaded only in the single-play branch of the loader, hence the existence check before it is
    /// hidden.
    /// </summary>
    private GameObject teamEventComboUI;

    private GameObject replayBattleHoleSetInfo;

    private GameObject issueResultAnchor;

    private ReplayBattleRankResult rankResult;

    private ReplayBattlePrize prizeResult;

    private GameObject playMenuButton;

    private PlayMenu playMenuUI;

    /// <summary>
    /// Assigned in every mode branch of the loader, including replay battles through the separate
    /// replay block, so ResetGUI and HideGUI call SetActive on it without a null check.
    /// </summary>
    private GameObject holeSetStartInfoUI;

    #endregion

    private CameraSelector cameraRoot;

    private NightmareStageCount nightmareStageCount;

    private NightmareStrokeCount nightmareStrokeCount;

    /// <summary>
    /// Created only in waiwai realtime mode; otherwise it stays null.
    /// </summary>
    private GimmickRoulette gimmickRoulette;

    private GameObject homeButton;

    #region property

    public UICamera UiCamera2d { get; private set; }

    public UICamera UiCamera3d { get; private set; }

    private GolfPlayer player;
    /// <summary>
    /// Setting a new player first detaches this HUD's handlers from the old player, so events from
    /// the previous player no longer reach the display. It then attaches them to the new player and
    /// passes that player to the distance labels and, if already created, the minimap. The value
    /// must not be null because the new subscriptions dereference it, and Awake must have run so
    /// the distance parts exist. A minimap created after this setter runs gets no player from it.
    /// </summary>
    public GolfPlayer Player
    {
        get
        {
            return this.player;
        }
        set
        {
            if (this.player != null)
            {
                this.player.onChangeGolfClub -= this.OnChangeGolfClub;
                this.player.onChangeShotAngle -= this.OnChangeShotAngle;
                this.player.onChangeAssistedShotPower -= this.OnChangeAssistedShotPower;
            }
            this.player = value;
            this.player.onChangeGolfClub += this.OnChangeGolfClub;
            this.player.onChangeShotAngle += this.OnChangeShotAngle;
            this.player.onChangeAssistedShotPower += this.OnChangeAssistedShotPower;
            this.shotDistanceUI.GetComponent<DistanceLabel>().Player = this.player;
            this.remainDistanceUI.GetComponent<CupDirectionInfo>().Player = this.player;
            if (this.holeMiniMap != null)
            {
                this.holeMiniMap.Player = this.player;
            }
        }
    }

    public GolfCourseController Controller
    {
        get;
        private set;
    }

    #endregion

    /// <summary>
    /// The controller is found first because the loader reads Controller.CharacterHoleInfo to
    /// choose mode-specific parts. The tutorial variables are set afterwards because they reference
    /// parts the loader creates.
    /// </summary>
    void Awake()
    {
        this.Controller = GameObject.Find("Controller").GetComponent<GolfCourseController>();
        LoadUi2dObjects();
        if (TutorialManager.Instance.Fsm != null)
        {
            SetFsmVariables();
        }
    }

    /// <summary>
    /// Publishes HUD objects into the tutorial state machine's variables under fixed names so its
    /// states can refer to them. Every field read here must already be loaded, which Awake ensures
    /// by calling this after LoadUi2dObjects.
    /// </summary>
    private void SetFsmVariables()
    {
        //FSMで使用するGameObjectをセットする
		var variables = TutorialManager.Instance.Fsm.FsmVariables;
        variables.GetFsmGameObject("ShotGaugeButton").Value = this.shotGauge.ShotButton;
        variables.GetFsmGameObject("PowerAssistFlag").Value = this.shotGauge.powerAssistPointer;
        variables.GetFsmGameObject("SinglePlayResult").Value = singlePlayResultDialog;
        variables.GetFsmGameObject("skillButton").Value = this.skillSelectButton.gameObject;
        variables.GetFsmGameObject("SkillTableUI").Value = this.skillTableUI;
        variables.GetFsmGameObject("cameraSlider").Value = this.cameraSlider.gameObject;
        variables.GetFsmGameObject("cameraSliderThmb").Value = this.cameraSliderThumb;
        variables.GetFsmGameObject("2DUICamera").Value = this.UiCamera2d.gameObject;
        variables.GetFsmObject("GolfCourseHUD Component").Value = this.GetComponent<GolfCourseHUD>();
    }

    /// <summary>
    /// カメラが変わった時の処理
    /// </summary>
    public void OnCameraChanged(CameraSelector.CameraMode mode)
    {
        // Stays false for every mode except the two player camera modes, so switching to any other
        // mode hides the slider and rotation controls.
        bool active = false;
 
        switch (mode)
        {
            case CameraSelector.CameraMode.Appearance:
                WipeOut();
                this.holeSetStartInfoUI.SetActive(false);
                if (this.teamEventComboUI) this.teamEventComboUI.SetActive(false);
                break;
            case CameraSelector.CameraMode.PlayerAddress:
            case CameraSelector.CameraMode.PlayerPutting:
                active = true;
                WipeOut();
                // Address and putting views rebuild the full pre-shot layout. ResetGUI sets slider
                // and rotation visibility from the selector's current mode, and the two calls
                // after the switch then set them again from the mode passed in.
                ResetGUI();
                break;
        }
        SetCameraSliderActive(active);
        SetPlayerRotationActive(active);
    }

    /// <summary>
    /// The wipe destroys its own object when the out-animation ends. Unity compares a destroyed
    /// object as equal to null, so calls made after that return at once.
    /// </summary>
    private void WipeOut()
    {
        if (this.WipeUI == null) return;
        this.WipeUI.WipeOut(() =>
        {
            // The callback runs later, when the object may already be gone, so it is checked again
            // before Destroy.
            if (this.WipeUI != null)
            {
                Destroy(this.WipeUI.gameObject);
            }
        });
    }

    /// <summary>
    /// Each call adds another subscription, and none are removed here, so registering the same
    /// delegate twice makes it run twice per touch; the drag and leave receivers below behave the
    /// same way.
    /// </summary>
    public void AddFirstTouchScreenEventReceiver(Action onFirstTouchScreen)
    {
        this.screenTouchPanel.onFirstTouchScreen += onFirstTouchScreen;
    }

    public void AddDragScreenEventReceiver(Action<Vector2> onDragScreen)
    {
        this.screenTouchPanel.onDragScreen += onDragScreen;
    }

    public void AddLeaveScreenEventReceiver(Action onLeaveScreen)
    {
        this.screenTouchPanel.onLeaveScreen += onLeaveScreen;
    }

    /// <summary>
    /// Attaches four callbacks to the rotation control; like the touch receivers, these add up
    /// across calls.
    /// </summary>
    public void SetPlayerRotationUIEventReceiver(Action onBeginRotation, Action<float> onRotation, Action<float> onMoveLandingPoint, Action onEndRotation)
    {
        this.playerRotationUI.onBeginRotation += onBeginRotation;
        this.playerRotationUI.onEndRotation += onEndRotation;
        this.playerRotationUI.onRotation += onRotation;
        this.playerRotationUI.onMoveLandingPoint += onMoveLandingPoint;
    }

    /// <summary>
    /// カメラコントローラをセットします
    /// </summary>
    public void SetCameraRoot(CameraSelector cameraRoot)
    {
        // Must run before ResetGUI, SetHoleMiniMap and the shot-button handler, which dereference
        // cameraRoot. Pinch gestures on the touch panel go straight to the selector's OnPinch.
        this.cameraRoot = cameraRoot;
        this.cameraRoot.onCameraChanged += this.OnCameraChanged;
        this.screenTouchPanel.onPinchScreen += cameraRoot.OnPinch;
    }

    /// <summary>
    /// ハイトグリッドコントローラをセットします
    /// </summary>
    public void SetHeightGridController(HeightGridController heightGrid)
    {
        this.landInfoUI.SetHeightGridController(heightGrid);
    }

    /// <summary>
    /// ショット種別表記アニメーション終了時の処理
    /// </summary>
    private void OnShotTypeLabelFinished()
    {
        // Hides the shot-type label and the shot result together, so neither stays on screen after
        // the animation.
        this.shotTypeUI.SetActive(false);
        this.shotResultUI.SetActive(false);
    }

    /// <summary>
    /// スコア表記アニメーション終了時の処理
    /// </summary>
    private void OnHoleScoreLabelFinished()
    {
        this.holeScoreUI.SetActive(false);
        this.shotResultUI.SetActive(false);
        // The controller is told by message name, so a mismatch with its method name shows up only
        // at run time, not at compile time.
        this.Controller.SendMessage("FinishedHoleScoreTween");
    }

    private void FinishedPlayPointPerform()
    {
        this.Controller.SendMessage("FinishedPlayPointPerform");
    }

    /// <summary>
    /// クラブを選択した時の処理
    /// </summary>
    private void OnSelectGolfClub(GolfClubEnum golfClub)
    {
        this.Controller.SendMessage("SelectGolfClub", golfClub);
    }

    /// <summary>
    /// プレイヤーがクラブを変更した時の処理
    /// </summary>
    private void OnChangeGolfClub(GolfPlayer player)
    {
        // A club change refreshes, in this order, the selector icon, the nice-shot band, the carry
        // distance for the ball's kind and the lie display. The lie update does nothing while the
        // lie part is hidden.
        this.SelectClub(player.CurrentClub);
        this.SetShotGaugeNiceShotRange(GolfEngine.GetNiceShotRange(player));
        this.SetShotGaugeShotDistance(player.CurrentClub.ShotBallDistance(player.GolfBall.BallKind));
        UpdateGroundStatus();
    }

    /// <summary>
    /// プレイヤーのショットスイング角度が変わった時の処理
    /// </summary>
    private void OnChangeShotAngle(GolfPlayer player)
    {
        // An angle change updates only the lie tilt, and that update is skipped while the lie part
        // is hidden.
        this.UpdateGroundTilt(player.GolfBall.GroundTilt);
    }

    /// <summary>
    /// プレイヤーのアシストパワーが変えられたときの処理
    /// </summary>
    private void OnChangeAssistedShotPower(GolfPlayer player)
    {
        // Clamp01 keeps the hint within the gauge: an assisted power of 1.3 shows as 1, and -0.2
        // shows as 0.
        this.SetShotGaugePowerHint(Mathf.Clamp01(player.AssistedShotPower));
    }

    /// <summary>
    /// ショットボタンをタップした時の処理
    /// </summary>
    private void OnPressShotGaugeButton()
    {
        //カメラをスライドできるか判定して、ショットゲージを開始
        if (this.cameraRoot.IsShottableCamera())
        {
            // The gauge's state change is requested only while the camera selector reports a view
            // that allows a shot.
            this.shotGauge.SendMessage("ChangeShotGaugeState");
        }
        //カメラが移動しているならリセット
        if (this.cameraRoot.cameraPos > 0) ResetCameraSlider();
        // The camera goes back to the address view on every press, whether or not a shot was
        // allowed; if the camera had been raised above 0, the slider was reset just before this.
        this.cameraRoot.SendMessage("OnPlayerAddress");
		
		TutorialManager.Instance.SendEvent("ON PRESS SHOT GAUGE BUTTON", false);
    }

    /// <summary>
    /// ショットゲージが始動する時の処理
    /// </summary>
    private void OnShotGaugeStart()
    {
        // Hides the club, curve and skill selectors and the camera controls before the controller
        // is notified that the gauge has started.
        ShowMapButton(false);
        this.ClubSelectUI.gameObject.SetActive(false);
        this.CurveTypeSelectUI.gameObject.SetActive(false);
        this.SkillSelectUI.gameObject.SetActive(false);
        SetCameraSliderActive(false);
        SetPlayerRotationActive(false);
        this.Controller.SendMessage("OnShotGaugeStart");
    }

    /// <summary>
    /// ショットゲージの「打つ」ボタンを押した時の処理
    /// </summary>
    private void OnSelectShotGaugePower()
    {
        this.Controller.SendMessage("OnSelectShotGaugePower");
    }

    /// <summary>
    /// ショットゲージをキャンセルした時の処理
    /// </summary>
    private void OnShotGaugeCancel()
    {
        // The pre-shot layout is rebuilt before the controller reacts to the cancel.
        ResetGUI();
        this.Controller.SendMessage("OnShotGaugeCancel");
    }

    /// <summary>
    /// ショットゲージが終了した時の処理
    /// </summary>
    private void OnShotGaugeFinish(Eagle.UI.ShotStatus status)
    {
        // With afterShot set, the gauge, lie, wind, hole info and player name stay visible while
        // the shot button and selectors are hidden; the shot distance label is then shown.
        HideGUI(true);
        this.ShowShotDistance();
        this.Controller.SendMessage("OnShotGaugeFinish", status);
    }

    /// <summary>
    /// プレイヤー保持の変化球の種類を切り替える処理
    /// </summary>
    private void OnChangeShotCurveType(SHOT_CURVE_DATA type)
    {
        // Stores the curve on the player; nothing on the HUD is refreshed here.
        Player.ShotCurveType = type;
    }

    /// <summary>
    /// スキル選択の処理
    /// </summary>
    public void OnChangeSkillSelect(SkillInfo info)
    {
        this.skillMpInfoUI.UpdateInfo(Player, info);
    }

    /// <summary>
    /// スライダー操作の処理
    /// </summary>
    public void OnSliderChange(float input)
    {
        // The 0..1 slider input is scaled by the 80 cap, so 0.25 gives a camera position of 20.
        // The rotation control's vertical adjustment follows the camera only off the green and
        // outside approach shots.
        this.cameraRoot.cameraPos = input * cameraSliderMaxPercentage;
        var isOnGreen = this.player.GolfBall.IsOnGreen();
        var isApproachShot = GolfEngine.IsApproachShot(this.player.GolfBall);
        if (!isOnGreen && !isApproachShot)
        {
            this.playerRotationUI.SetVerticallyActive(this.cameraRoot.cameraPos);
        }
    }

    /// <summary>
    /// スライダー操作終了時の処理
    /// </summary>
    private void OnlReleaseSliderThumb(GameObject go, bool isPressed)
    {
        //カメラが上がりきってない（ペナルティ有り）
        if (cameraRoot.cameraPos < cameraSliderMaxPercentage * 0.8f)
        {
            // Positions below 64 (80 × 0.8) send the imperfect event, and positions of 64 or more
            // send the pass event instead. A position of exactly 0 sends the imperfect event here
            // and then, through the else-if below, the shot-gauge-button event as well. For
            // example, 40 sends only the imperfect event and 72 sends only the pass event.
            TutorialManager.Instance.SendEvent("IMPERFECT CHANGE SLIDER", false);
        }
        //カメラが上がりきって合格（ペナルティなし）
        if (cameraRoot.cameraPos >= cameraSliderMaxPercentage * 0.8f)
        {
            TutorialManager.Instance.SendEvent("CHANGE SLIDER", false);
        }
        //ペナルティ（カメラが移動してない場合）
        else if (cameraRoot.cameraPos == 0)
        {
            TutorialManager.Instance.SendEvent("ON PRESS SHOT GAUGE BUTTON", false);
        }
    }

    /// <summary>
    /// スキル使用の処理
    /// </summary>
    private void OnInvokeSkillButton()
    {
        Controller.UseSkillCount();
    }

    /// <summary>
    /// スキル使用時のカットイン演出
    /// </summary>
    public IEnumerator ShowCutIn(SkillInfo skill, bool replay)
    {
        // Outside replays, a player who turned cut-ins off in preferences gets no cut-in; replays
        // show it whatever the setting.
        if (!replay && PlayerPrefsManager.GetBool(PlayerPrefsManager.AppKey.SkillCutInDisabled))
        {
            yield break;
        }

        // The camera reference is looked up again and the cut-in is created under it. The
        // coroutine then holds its caller for one second while the cut-in plays.
        this.UiCamera2d = transform.FindChild("2D UI Objects/2D UI Camera").GetComponent<UICamera>();
        var parent = this.UiCamera2d.transform;
        var CutIn = LoadChildUI(parent, "UIs/GolfCourseHUD/2DParts/Skill Cutin UI");
        CutIn.GetComponent<SkillCutInUI>().SetInfo(skill);
        CutIn.SetActive(true);

        yield return new WaitForSeconds(1f);
    }

    #region UI settings

    /// <summary>
    /// Loads every HUD part under the 2D UI camera in a fixed order and keeps the components later
    /// code drives. Shared parts come first. Then GameMode checks and the controller's hole info
    /// choose the wipe, menu, player-info, start-info and realtime parts, so which fields are null
    /// depends on the mode. Parts that later steps reparent into (hole info) or adjust (remaining
    /// distance) are loaded before those steps.
    /// </summary>
    private void LoadUi2dObjects()
    {
        this.UiCamera2d = this.transform.FindChild("2D UI Objects/2D UI Camera").GetComponent<UICamera>();
        this.UiCamera3d = this.transform.FindChild("3D UI Objects/3D UI Camera").GetComponent<UICamera>();
        Transform parent = this.UiCamera2d.transform;

        this.ScreenTouchUI = LoadChildUI(parent, basePath + "2DParts/Screen Touch UI").GetComponent<UIParts>();
        this.screenTouchPanel = this.ScreenTouchUI.gameObject.GetComponentInChildren<ScreenTouchPanel>();
        this.ClubSelectUI = LoadChildUI(parent, basePath + "2DParts/Club Select UI").GetComponent<UIParts>();
        this.clubSelector = this.ClubSelectUI.gameObject.GetComponentInChildren<ClubSelector>();
        this.clubTableUI = LoadChildUI(parent, basePath + "2DParts/Club Table UI");
        this.CurveTypeSelectUI = LoadChildUI(parent, basePath + "2DParts/Curve Type Select UI").GetComponent<UIParts>();
        this.curveTypeSelector = CurveTypeSelectUI.GetComponentInChildren<CurveTypeSelector>();
        this.curveTypeTableUI = LoadChildUI(parent, basePath + "2DParts/Curve Type Table UI");
        this.SkillSelectUI = LoadChildUI(parent, basePath + "2DParts/Skill Select UI").GetComponent<UIParts>();
        this.skillSelectButton = this.SkillSelectUI.gameObject.GetComponentInChildren<SkillSelectButton>();
        this.skillTableUI = LoadChildUI(parent, basePath + "2DParts/Skill Select View");
        this.skillMpInfoUI = LoadChildUI(parent, basePath + "2DParts/Skill Mp Info UI").GetComponent<SkillMpInfo>();
        // The skill table reports selections back through OnChangeSkillSelect, which refreshes the
        // MP info for the chosen skill.
        this.skillTableUI.GetComponent<SkillTableUI>().onChangeSkillSelect += this.OnChangeSkillSelect;

        this.ShotGaugeUI = LoadChildUI(parent, basePath + "2DParts/Shot Gauge UI").GetComponent<UIParts>();
        this.shotGauge = ShotGaugeUI.gameObject.GetComponentInChildren<ShotGauge>();
        this.playerRotationUI = LoadChildUI(parent, basePath + "2DParts/Player Rotation UI").GetComponent<PlayerRotationUI>();
        this.landInfoUI = LoadChildUI(parent, basePath + "2DParts/Land Info UI").GetComponent<LandInfoUI>();

        //テクスチャなので一時非表示にするために参照をGameObjectにしておく
        this.holeScoreUI = LoadChildUI(parent, basePath + "2DParts/Hole Score Texture UI");
        this.landFormUI = LoadChildUI(parent, basePath + "2DParts/Land Form Texture UI");
        this.shotResultUI = LoadChildUI(parent, basePath + "2DParts/Shot Result UI");
        this.shotDistanceUI = LoadChildUI(parent, basePath + "2DParts/Shot Distance UI");
        this.remainDistanceUI = LoadChildUI(parent, basePath + "2DParts/Remain Distance UI");
        this.playMenuButton = LoadChildUI(parent, basePath + "2DParts/Play Menu UI/Menu Button Anchor");

        bool isNightmare = GameMode.IsNightmare;

        // Nightmare mode uses its own wipe; all other modes share the standard one.
        if (isNightmare)
        {
            this.WipeUI = LoadChildUI(parent, basePath + "2DParts/Hole Set Start Info UI/Nightmare Hole wipe Info UI").GetComponent<HoleWipeUI>();
        }
        else
        {
            this.WipeUI = LoadChildUI(parent, basePath + "2DParts/Hole Set Start Info UI/Hole wipe Info UI").GetComponent<HoleWipeUI>();
        }

        this.homeButton = LoadChildUI(parent, "UIs/HeaderUI/Result Home Button Anchor");

        // Trial stages get their own menu and the objective list. The list has to be loaded here
        // because the two-player branch below switches it to battle mode.
        if (GameMode.IsTrialStage)
        {
            this.playMenuUI = LoadChildUI(parent, basePath + "2DParts/Play Menu UI/Trial Stage Menu Anchor").GetComponent<PlayMenu>();
            this.trialStageObjectiveListUI = LoadChildUI(parent, basePath + "2DParts/Trial Stage Objective List UI").GetComponent<TrialStageObjectiveListUI>();
        }
        else
        {
            this.playMenuUI = LoadChildUI(parent, basePath + "2DParts/Play Menu UI/Menu Anchor").GetComponent<PlayMenu>();
        }

        // The two-player info panel appears in replay battles and in trial stages with enemy data.
        // The player and enemy entries are picked by child object name, and FirstOrDefault leaves
        // a field null if no child has that name.
        if (GameMode.IsReplayBattle || (GameMode.IsTrialStage && Controller.CharacterHoleInfo.IsEnemyDataPresent()))
        {
            this.playerNameUI = LoadChildUI(parent, basePath + "2DParts/Golf Player Info UI");

            var playerInfoElements = this.playerNameUI.GetComponentsInChildren<GolfPlayerInfo>();
            playerInfo = playerInfoElements.FirstOrDefault(i => i.name == "Player");
            enemyInfo = playerInfoElements.FirstOrDefault(i => i.name == "Enemy");

            this.stageInfoLabel = this.playerNameUI.transform.FindChild("Player List Panel/Label").GetComponent<UILabel>();

            // A trial stage with an enemy hides the stage counter label and the versus info, which
            // replay battles keep.
            if (GameMode.IsTrialStage)
            {
                this.stageInfoLabel.gameObject.SetActive(false);
                this.playerNameUI.transform.FindChild("Player List Panel/vs set info").gameObject.SetActive(false);

                this.trialStageObjectiveListUI.SetBattleMode();
                this.holeSetStartInfoUI = LoadChildUI(parent, basePath + "2DParts/Hole Set Start Info UI/Trial Stage Hole Set Start Info UI");
            }
        }
        else if (GameMode.IsTrialStage)
        {
            this.playerNameUI = LoadChildUI(parent, basePath + "2DParts/Player Name UI");
            this.holeSetStartInfoUI = LoadChildUI(parent, basePath + "2DParts/Hole Set Start Info UI/Trial Stage Hole Set Start Info UI");
        }
        else if (isNightmare)
        {
            this.playerNameUI = LoadChildUI(parent, basePath + "2DParts/Player Name UI");
            this.holeSetStartInfoUI = LoadChildUI(parent, basePath + "2DParts/Hole Set Start Info UI/Nightmare Hole Set Start Info UI");
        }
        else if (GameMode.IsRealtimeBattle)
        {
            this.holeSetStartInfoUI = LoadChildUI(parent, basePath + "2DParts/Hole Set Start Info UI/Realtime Battle Hole Set Start Info UI");
        }
        else
        {
            this.playerNameUI = LoadChildUI(parent, basePath + "2DParts/Player Name UI");
            //タイトル表記UI
            this.holeSetStartInfoUI = LoadChildUI(parent, basePath + "2DParts/Hole Set Start Info UI/Single Play Hole Set Start Info UI");
            //チャンスタイム演出UI
            this.teamEventComboUI = LoadChildUI(parent, basePath + "2DParts/Chance Time GolfCourse");
        }
        
        // Replay battles also get the parts for the result sequence and their own start-info part;
        // a replay battle that went through the first branch above gets its start-info part here.
        if (GameMode.IsReplayBattle) 
        {
            this.replayBattleHoleSetInfo = LoadChildUI(parent, basePath + "2DParts/ReplayBattle/Replay Battle Hole Set Info");
            this.issueResultAnchor = LoadChildUI(parent, basePath + "2DParts/Replay Battle Hole Set Result UI/Issue Result UI");
            this.rankResult = LoadChildUI(parent, basePath + "2DParts/Replay Battle Hole Set Result UI/Rank Result UI").GetComponent<ReplayBattleRankResult>();
            this.prizeResult = LoadChildUI(parent, basePath + "2DParts/Replay Battle Hole Set Result UI/Prize Result UI").GetComponent<ReplayBattlePrize>();
            this.holeSetStartInfoUI = LoadChildUI(parent, basePath + "2DParts/Hole Set Start Info UI/Replay Battle Hole Set Start Info UI");
        }
        this.singlePlayResultDialog = LoadChildUI(parent, basePath + "2DParts/Single Play Result");
        this.replayBattleHoleResultUI = LoadChildUI(parent, basePath + "2DParts/Replay Battle Hole Result UI/Replay Battle Hole Result UI");
        
        // The slider part registers this HUD with its event delegates. The thumb is the button
        // inside the slider, kept for the tutorial variables.
        GameObject cameraSlider = LoadChildUI(parent, basePath + "2DParts/Camera Slider UI");
        this.cameraSlider = cameraSlider.GetComponentInChildren<UISlider>();
        cameraSlider.GetComponent<CameraSliderUI>().SetupEventDelegate(this);
        this.cameraSliderThumb = cameraSlider.GetComponentInChildren<UISlider>().GetComponentInChildren<UIButton>().gameObject;
        this.CameraSliderUI = cameraSlider.GetComponent<UIParts>();

        // Realtime battles hand their menu to the controller, start with the member cards hidden,
        // shift the remaining-distance anchor and use the realtime layouts for the slider and hole
        // info.
        if (GameMode.IsRealtimeBattle)
        {
            this.realtimeMenuUI = LoadChildUI(parent, basePath + "2DParts/Realtime Menu UI");
            RealtimeMenuUI menu = this.realtimeMenuUI.GetComponent<RealtimeMenuUI>();
            Controller.RealtimeMenu = menu;

            var realtimeMemberCardRoot = LoadChildUI(parent, basePath + "2DParts/Realtime/RealtimePlayingMemberCardRoot");
            this.realtimeMemberCard = realtimeMemberCardRoot.GetComponent<RealtimePlayingMemberCardRoot>();
            this.realtimeMemberNameUI = LoadChildUI(parent, basePath + "2DParts/Realtime/MemberNameUI").GetComponent<MemberNameUI>();
            
            realtimeMemberCardRoot.SetActive(false);

            // This assigns -0.08 outright; the waiwai check below subtracts another 0.04, so a
            // hole meeting both conditions ends at -0.12.
            this.remainDistanceUI.GetComponent<UIAnchor>().relativeOffset.y = -0.08f;
            cameraSlider.GetComponent<CameraSliderUI>().RealtimeLayout();
            this.holeInfoUI = LoadChildUI(parent, basePath + "2DParts/Realtime/RealtimeHoleSetInfoRoot");
        }
        else
        {
            this.holeInfoUI = LoadChildUI(parent, basePath + "2DParts/Hole Information UI");
        }

        // The nightmare title and stage count are placed under the hole info part chosen just
        // above, so they show and hide with it.
        if (isNightmare)
        {
            this.LoadChildUI(holeInfoUI.transform, basePath + "2DParts/Nightmare/Nightmare Title");
            var obj = this.LoadChildUI(holeInfoUI.transform, basePath + "2DParts/Nightmare/Nightmare Stage Count");
            this.nightmareStageCount = obj.GetComponentInChildren<NightmareStageCount>();
            this.nightmareStrokeCount = obj.GetComponentInChildren<NightmareStrokeCount>();
        }

        if (this.Controller.CharacterHoleInfo.IsRealtimeWaiwaiMode())
        {
            this.remainDistanceUI.GetComponent<UIAnchor>().relativeOffset.y -= 0.04f;
        }

        this.realtimeBattleHoleResultUI = LoadChildUI(parent, basePath + "2DParts/Realtime/RealtimeBattle Hole Result UI");
        this.shotTypeUI = LoadChildUI(parent, basePath + "2DParts/Shot Type UI");
        this.windUI = LoadChildUI(parent, basePath + "2DParts/Wind UI");
        this.windParameter = windUI.GetComponentInChildren<WindParameter>();
        this.lieUI = LoadChildUI(parent, basePath + "2DParts/Lie UI");

        this.BallSpinUI = LoadChildUI(parent, basePath + "2DParts/Ball Spin UI").GetComponent<UIParts>();
        this.ballSpin = BallSpinUI.gameObject.GetComponentInChildren<BallSpin>();

        this.ppBoard = LoadChildUI(parent, basePath + "2DParts/Pp Board");

        // The roulette exists only in waiwai mode, which the roulette methods at the end rely on.
        if (this.Controller.CharacterHoleInfo.IsRealtimeWaiwaiMode())
        {
            var gimmick = LoadChildUI(parent, basePath + "2DParts/Waiwai/GimmickRoulette");
            this.gimmickRoulette = gimmick.GetComponent<GimmickRoulette>();
        }
    }

    /// <summary>
    /// GUIを初期状態にします
    /// </summary>
    public void ResetGUI()
    {
        // Restores the pre-shot layout from any earlier state and needs Player and the camera
        // selector to be set. The order matters: SetAfterShotUIActive(false) hides the lie part
        // and the gauge, and the steps after it switch them back on as the ball's ground and the
        // club require. The cup and lie updates also run only after their parts are active,
        // because both skip inactive parts.
        this.holeScoreUI.SetActive(false);
        this.landFormUI.SetActive(false);
        this.shotTypeUI.SetActive(false);
        this.shotResultUI.SetActive(false);
        this.shotDistanceUI.SetActive(false);

        // ShowCupInfo activates the distance part before updating it, because the update methods
        // return early while it is inactive.
        ShowCupInfo();
        ShowHoleInfo();
        ShowPlayerName();
        ShowMemberName();
        this.singlePlayResultDialog.SetActive(false);
        this.replayBattleHoleResultUI.SetActive(false);
        this.realtimeBattleHoleResultUI.SetActive(false);
        this.holeSetStartInfoUI.SetActive(false);
        this.playMenuButton.SetActive(true);
        SetWindUIActive(true);
        SetAfterShotUIActive(false);
        this.ballSpin.Reset();

        //スキルを設定して、パネルを表示する
        this.SkillSelectUI.gameObject.SetActive(true);
        // A player with no chosen skill shows SkillInfo.Empty instead of null.
        SetSkillIcon(this.Player.UseSkill ?? SkillInfo.Empty);

        this.skillMpInfoUI.gameObject.SetActive(true);
        this.skillMpInfoUI.UpdateInfo(Player);

        if (trialStageObjectiveListUI)
        {
            this.trialStageObjectiveListUI.gameObject.SetActive(true);
        }

        // On the green, the club selector, map button and lie display are hidden. Elsewhere they
        // are shown, and the lie is refreshed now that its part is active.
        if (this.Player.GolfBall.FixedGroundType == GroundType.Green)
        {
            //クラブ選択パネルを閉じる
            this.ClubSelectUI.gameObject.SetActive(false);
            ShowMapButton(false);
            this.lieUI.SetActive(false);
        }
        else {
            this.ClubSelectUI.gameObject.SetActive(true);
            ShowMapButton(true);

            this.lieUI.SetActive(true);
            this.UpdateGroundStatus();
        }

        // On forced-curve holes the curve selector stays present but is disabled.
        if (Controller.Invoker.IsForceCurve())
        {
            this.curveTypeSelector.Disable();
        } else {
            this.curveTypeSelector.Enable();
        }

        // Putters have no curve choice, so the curve panel is hidden; other clubs show it with the
        // player's current curve.
        if (this.Player.CurrentClub.IsPutter())
        {
            //カーブ種類選択パネルを閉じる
            this.CurveTypeSelectUI.gameObject.SetActive(false);
        }
        else {
            this.CurveTypeSelectUI.gameObject.SetActive(true);
            SetCurveTypeIcon(this.player.ShotCurveType);
        }

        // The gauge is shown in putt or shot view according to the club, then reset for the
        // current player.
        ShowShotGauge(true);
        this.shotGauge.Reset(this.Player);

        //Cameraが表示されているタイミングなら表示する
        bool isPlayersCameraMode = (cameraRoot.Mode == CameraSelector.CameraMode.PlayerAddress || cameraRoot.Mode == CameraSelector.CameraMode.PlayerPutting);
        // The slider and rotation show only in the two player camera modes, and never during a
        // replay (see SetCameraSliderActive).
        SetCameraSliderActive(isPlayersCameraMode);
        SetPlayerRotationActive(isPlayersCameraMode);
        CheckLandInfoApproachMode();
    }

    /// <summary>
    /// 基本UIを隠します
    /// </summary>
    /// <param name="afterShot">ショット後ならtrue</param>
    public void HideGUI(bool afterShot = false)
    {
        // With afterShot true, only the shot button is removed from the gauge area, and lie, wind,
        // hole info, player name and objectives stay. With false, those are hidden along with the
        // whole gauge. Everything from the selectors onward is hidden in both cases, including the
        // remaining distance and the home button.
        if (afterShot)
        {
            ShowShotButton(false);
        }
        else
        {
            ShowShotGauge(false);
            this.lieUI.SetActive(false);
            this.windUI.SetActive(false);
            this.holeInfoUI.SetActive(false);
            if (this.playerNameUI != null) this.playerNameUI.SetActive(false);
            if (trialStageObjectiveListUI)
            {
                this.trialStageObjectiveListUI.gameObject.SetActive(false);
            }
        }
        this.ClubSelectUI.gameObject.SetActive(false);
        this.clubTableUI.SetActive(false);
        this.CurveTypeSelectUI.gameObject.SetActive(false);
        this.curveTypeTableUI.SetActive(false);
        this.SkillSelectUI.gameObject.SetActive(false);
        this.skillTableUI.SetActive(false);
        this.skillMpInfoUI.gameObject.SetActive(false);
        ShowMapButton(false);
        this.BallSpinUI.gameObject.SetActive(false);
        this.holeScoreUI.SetActive(false);
        this.landFormUI.SetActive(false);
        this.shotTypeUI.SetActive(false);
        this.shotResultUI.SetActive(false);
        this.shotDistanceUI.SetActive(false);
        this.remainDistanceUI.SetActive(false);
        this.playMenuButton.SetActive(false);
        // The replay-battle result parts exist only in that mode, so they are touched only there.
        if (GameMode.IsReplayBattle) 
        {
            this.replayBattleHoleSetInfo.SetActive(false);
            this.issueResultAnchor.SetActive(false);
            this.rankResult.gameObject.SetActive(false);
            this.prizeResult.gameObject.SetActive(false);
        }
        if (this.memberNameUI != null)
        {
            this.memberNameUI.SendMessage("Hide");
        }
        this.singlePlayResultDialog.SetActive(false);
        this.replayBattleHoleResultUI.SetActive(false);
        this.realtimeBattleHoleResultUI.SetActive(false);
        this.holeSetStartInfoUI.SetActive(false);
        SetCameraSliderActive(false);
        SetPlayerRotationActive(false);
        this.landInfoUI.gameObject.SetActive(false);
        this.homeButton.SetActive(false);
    }

    #endregion

	public IEnumerator MpRecoverHUDAnimation(int beforePoint, int recoverPoint)
    {
        // Returns the info part's enumerator without running it; the caller has to start it as a
        // coroutine.
        return this.skillMpInfoUI.MpRecoverAnimation(beforePoint, recoverPoint);
	}

	/// <summary>
	/// ホール全体のミニマップを設定する
	/// </summary>
	public void SetHoleMiniMap(GameObject prefab)
	{
		//プレハブが未設定なら実行を終了
		if(prefab == null)
		{
			return;
		}
		// The minimap is created under the 2D camera and registered on the camera selector, so
		// SetCameraRoot must have run first. It gets its player only from the Player setter in
		// this class.
		Transform parent = this.UiCamera2d.transform;
		//バインドすることで、一時的に子Objectにして、親Object（this.gameObject）解放時に一緒に解放
		this.holeMiniMap = LoadChildUIFromPrefab(parent, prefab).GetComponent<HoleMiniMap>();
		//カメラ切り替え時の処理を登録
		this.cameraRoot.onCameraChanged += this.holeMiniMap.OnCameraChanged;
	}

    public void SetWindUIActive(bool isActive)
    {
        this.windUI.SetActive(isActive);
    }

    /// <summary>ショット後はショットゲージ・照準を非表示にして、スピンUIを表示する</summary>
    public void SetAfterShotUIActive(bool isActive)
    {
        // The lie part and the shot gauge are hidden whether isActive is true or false; only the
        // spin part follows the flag. On activation the tutorial is notified and the spin limit is
        // copied from the player.
        this.BallSpinUI.gameObject.SetActive(isActive);
        this.lieUI.SetActive(false);
        ShowShotGauge(false);
        if (isActive)
        {
			TutorialManager.Instance.SendEvent("ACTIVE BALL SPIN UI", false);
            this.ballSpin.SpinPowerLimit = this.Player.SpinPowerLimit;
        }
    }

    /// <summary>
    /// WIndUIに対して、方向と風速を初期化
    /// </summary>
    public void InitWindParameter(float angle, float velocity)
    {
        this.windParameter.Angle = angle;
        this.windParameter.Velocity = velocity;
    }

    /// <summary>
    /// クラブを選択した時の処理
    /// </summary>
    public void SelectClub(GolfClub club)
    {
        // The selector is given the club's enum value, not the club object.
        this.clubSelector.SetClub(club.Club);
    }

    /// <summary>ナイスショットラベルを表示する</summary>
    public void ShowNiceShotLabel()
    {
        this.shotTypeUI.SetActive(true);
        this.shotTypeUI.SendMessage("OnNiceShot");
    }

    /// <summary>オートパットラベルを表示する</summary>
    public void ShowAutoPutLabel()
    {
        this.shotTypeUI.SetActive(true);
        this.shotTypeUI.SendMessage("OnAutoPut");
    }

    /// <summary>着弾地形表示Textureを表示する</summary>
    public void ShowLandFormLabel(GroundType type)
    {
        this.landFormUI.SetActive(true);
        this.landFormUI.BroadcastMessage("StartAnimation", new LandFormTexture.LandFormInfo(type, Player.GolfBall.RemainDistance));
        // Two seconds later, Invoke calls HideLandFormLabel by name, which hides the label and the
        // shot result and starts the play-point presentation.
        Invoke("HideLandFormLabel", 2f);
    }
    
    /// <summary>着弾地形表示を非表示にする</summary>
    private void HideLandFormLabel()
    {
        this.landFormUI.SetActive(false);
        this.shotResultUI.SetActive(false);
        PlayPointDirector.instance.Play();
    }

    /// <summary>スコア表示Textureを表示する</summary>
    public void ShowHoleScoreLabel(int strokeCount, int score)
    {
        this.holeScoreUI.SetActive(true);
        this.holeScoreUI.GetComponentInChildren<HoleScoreTexture>().StartAnimation(strokeCount, score);
    }

    /// <summary>ショットゲージのアシストされるパワーを表示する</summary>
    public void SetShotGaugePowerHint(float power)
    {
        this.shotGauge.SetPowerHint(power);
    }

    /// <summary>ショットゲージのNice。Shot区分を算出して表示する</summary>
    public void SetShotGaugeNiceShotRange(float range)
    {
        this.shotGauge.SetNiceShotRange(range);
    }

    /// <summary>ショットゲージにショット距離を表示する</summary>
    public void SetShotGaugeShotDistance(float distance)
    {
        this.shotGauge.SetShotDistance(distance);
    }

    /// <summary>
    /// Exposes the spin component only through its interface.
    /// </summary>
    public IBallSpin GetBallSpin()
    {
        return this.ballSpin;
    }

    /// <summary>ボールスピンUIをフリックした結果からセットする</summary>
    public void SetBallSpinParam(Vector2 dir, int power, bool isForcibly = false)
    {
        this.ballSpin.SetFlickDirection(dir, power, isForcibly);
    }

    /// <summary>ショットディスタンスを表示する</summary>
    public void ShowShotDistance()
    {
        this.shotDistanceUI.SetActive(true);
    }

    /// <summary>
    /// カップ情報を表示します
    /// </summary>
    public void ShowCupInfo()
    {
        remainDistanceUI.SetActive(true);
        
        // Both updates are skipped while the part is inactive, which is why it is activated first.
        UpdateRemainDistance();
        UpdateCupHeight();
    }

    /// <summary>
    /// PlayPoint情報を表示します
    /// </summary>
    public void ShowPlayPoint()
    {
         //ショットの種類が分かるUIを表示
        this.shotResultUI.SetActive(true);
        this.shotResultUI.SendMessage("UpdatePlayPointGainLabel");
    }

    /// <summary>
    /// カメラスライダー表示
    /// </summary>
    public void SetCameraSliderActive(bool isActive)
    {
        //リプレイ中はCameraが移動できない
        if (Player == null || Player.IsReplay) isActive = false;

        // No player, or a replaying player, forces the slider off. Turning it on from hidden
        // resets it to 0 first, so the camera starts low each time the slider reappears; a slider
        // that stays visible keeps its value.
        if (isActive && !this.CameraSliderUI.gameObject.activeInHierarchy)
        {
            ResetCameraSlider();
        }
        this.CameraSliderUI.gameObject.SetActive(isActive);
    }

    public void ResetCameraSlider()
    {
        this.cameraSlider.value = 0;
        this.cameraSlider.ForceUpdate();
    }

    /// <summary>
    /// プレイヤー回転UI表示
    /// </summary>
    public void SetPlayerRotationActive(bool isActive)
    {
        //リプレイ中はPlayerの回転などできるわけない
        if (Player == null || Player.IsReplay) isActive = false;
        // Same replay rule as the slider: no player or a replaying player keeps rotation off.
        this.playerRotationUI.SetActive(isActive);
    }

    /// <summary>
    /// LandInfoUIがApproachModeならばアプローチ表示
    /// </summary>
    public void CheckLandInfoApproachMode()
    {
        // Returns without effect until both a player and the land info part exist.
        if (this.Player == null || this.landInfoUI == null) return;

        landInfoUI.SetApproachMode(this.Player);
    }

    /// <summary>Attackした結果を表示する</summary>
    public void ShowShotResult(ShotRecord record)
    {
        this.shotResultUI.SetActive(true);
        this.shotResultUI.SendMessage("SetShotResult", record);
    }

    /// <summary>
    /// ReplayBattleのホール結果UIを表示する処理
    /// </summary>
    /// <param name="holeRecord">ホール記録</param>
    /// <param name="isLastHole">ラウンド最終結果か</param>
    public void ShowReplayBattleResultUI(HoleRecord holeRecord, bool isLastHole)
    {
        // Hides the full HUD, not the after-shot subset, before showing the hole result.
        HideGUI(false);
        this.replayBattleHoleResultUI.SetActive(true);
        ReplayBattleHoleResultUI proc = replayBattleHoleResultUI.GetComponent<ReplayBattleHoleResultUI>();
        proc.ShowReplayBattleResult(holeRecord, isLastHole);
    }

    public void ShowRealtimeBattleResultUI(Action onFinished)
    {
        // Also closes the play menu; the result table is cleared before it is shown, and
        // onFinished is passed to the result part.
        this.HideGUI(false);
        this.CloseReplayBattleMenu();
        this.realtimeBattleHoleResultUI.SetActive(true);

        var proc = this.realtimeBattleHoleResultUI.GetComponent<RealtimeBattleHoleResultUI>();
        proc.ResetTable();
        proc.ShowRealtimeBattleResult(onFinished);
    }

    /// <summary>ホール結果からの「ホールスタート」押下処理</summary>
    public void ReplayBattleStartNextHole()
    {
        Controller.ReplayBattleStartNextHole();
    }

    /// <summary>ReplayBattleフルレイド結果の表示処理</summary>
    public void ShowReplayBattleResultDialog()
    {
        // When the selected character is the one in the play record, the hole result closes and
        // the rank screen opens here; otherwise the controller shows its own result dialog.
        int playerCharId = WebAPIManager.GetInstance().UserInfo.SelectedCharacterId;
        if (playerCharId == Controller.CharacterHoleInfo.PlayRecordInfo.CharacterId)
        {
            this.replayBattleHoleResultUI.SetActive(false);
            ShowReplayBattleRankResult();
        }
        else 
        {
            Controller.ShowReplayBattleResultDialog();
        }
    }

    /// <summary>ReplayBattle結果判定</summary>
    public void ShowReplayBattleIssue()
    {
        this.replayBattleHoleResultUI.SetActive(false);
        // The result screens advance one per touch. This method subscribes the rank step to the
        // first-touch event, the rank step swaps itself for the prize step, and the prize step
        // unsubscribes itself, leaving no handler behind.
        this.screenTouchPanel.onFirstTouchScreen += ShowReplayBattleRankResult;
        this.replayBattleHoleSetInfo.SetActive(true);
        this.issueResultAnchor.SetActive(true);
        issueResultAnchor.SendMessage("SetInfo");
    }

    /// <summary>ReplayBattleランク表示</summary>
    public void ShowReplayBattleRankResult()
    {
        // Removing a handler that was never added does nothing, so this line has no effect when
        // the step is reached straight from ShowReplayBattleResultDialog.
        this.screenTouchPanel.onFirstTouchScreen -= ShowReplayBattleRankResult;
        this.screenTouchPanel.onFirstTouchScreen += ShowReplayBattlePrize;
        this.issueResultAnchor.SetActive(false);
        this.rankResult.gameObject.SetActive(true);
        // The overall hole result selects an animation state, which the result effect turns into a
        // result ID whose effect is then removed.
        AnimationStateID stateId = AvatarAnimation.GetBattleResultAnimationStateID(HoleResultInfo.Total());
        GolfCourseResultID needResultId = Controller.ResultEffect.ConvertStateID(stateId);
        Controller.ResultEffect.RemoveEffect(needResultId);
    }

    /// <summary>ReplayBattle報酬表示</summary>
    public void ShowReplayBattlePrize()
    {
        this.screenTouchPanel.onFirstTouchScreen -= ShowReplayBattlePrize;
        this.rankResult.gameObject.SetActive(false);
        this.prizeResult.gameObject.SetActive(true);
        // The home button appears only together with the prize screen at the end of the sequence.
        this.homeButton.SetActive(true);
    }

    #region realtime

    /// <summary>
    /// RealtimePlayerからGolfPlayerを作成し、UI要素を初期化する
    /// </summary>
    public void InitRealtimeMembersUI(IList<RealtimePlayer> playerList)
    {
        // Waiwai mode is passed to the member cards as the group flag.
        bool isGroup = this.Controller.CharacterHoleInfo.IsRealtimeWaiwaiMode();

        // Indices come from positions in the original list, so a null entry is skipped but still
        // uses up its index: for [A, null, C], A gets 0 and C gets 2. The minimap must already
        // exist here.
        foreach (var x in playerList.Select((v, i) => new { v = v, i = i }))
        {
            if (x.v == null)
            {
                continue;
            }

            this.realtimeMemberCard.Add(x.v, x.i, isGroup);
            this.realtimeMemberNameUI.Add(x.v, x.i);
            this.holeMiniMap.AddRealtimeBall(x.v, x.i);
        }
    }

    public void UpdateRealtimeMemberUI(RealtimePlayer player)
    {
        this.realtimeMemberCard.UpdateInfo(player);
        this.realtimeMemberNameUI.UpdateInfo(player);
    }

    public void DeactivateRealtimeMemberUI(RealtimePlayer player)
    {
        this.realtimeMemberCard.HideCard(player);
    }

    public void SetBallTransformToRealtimeUI(int playerId, Transform target)
    {
        // The player's ball transform is tied to both the name label and the minimap marker by
        // player ID.
        this.realtimeMemberNameUI.SetTransform(playerId, target);
        this.holeMiniMap.ActivateBall(playerId, target);
    }
    #endregion

    /// <summary>
    /// 1ホール結果を表示
    /// </summary>
    public void ShowResultDialog()
    {
        // Each call adds the dialog's next-step handler to the first-touch event, and the dialog
        // receives this HUD's GameObject with the ShowResult message.
        HideGUI(false);
        this.singlePlayResultDialog.SetActive(true);
        SinglePlayResult proc = this.singlePlayResultDialog.GetComponent<SinglePlayResult>();
        this.AddFirstTouchScreenEventReceiver(proc.OnTouchScreenToNext);
        this.singlePlayResultDialog.SendMessage("ShowResult", this.gameObject);
    }

    /// <summary>カップまでの距離を表示を更新する</summary>
    public void UpdateRemainDistance()
    {
        if (!this.remainDistanceUI.activeInHierarchy) return;
        this.remainDistanceUI.SendMessage("UpdateDistance", this.Player.GolfBall.RemainDistance);
    }

    /// <summary>カップとの高低差を表示を更新する</summary>
    public void UpdateCupHeight()
    {
        if (!this.remainDistanceUI.activeInHierarchy) return;
        // Sends the ball and cup positions as a two-element array, ball first.
        this.remainDistanceUI.SendMessage("UpdateCupHeight", new Vector3[] { this.Player.BallPosition, this.Player.GolfBall.CupPosition });
    }

    /// <summary>ライの表示を更新する</summary>
    public void UpdateGroundTilt(Quaternion tilt)
    {
        if (!this.lieUI.activeInHierarchy) return;
        this.lieUI.SendMessage("SetGroundTilt", tilt);
    }

    /// <summary>ライの表示を更新する</summary>
    public void UpdateGroundStatus()
    {
        if (!this.lieUI.activeInHierarchy) return;
        this.lieUI.SendMessage("UpdateGroundStatus", this.Player);
    }

    /// <summary>コーススタートに代わるホール情報を表示する</summary>
    public void ShowHoleInfo()
    {
        this.holeInfoUI.SetActive(true);
        this.holeInfoUI.SendMessage("ShowHoleInfo");
    }

    public void SetHoleInfo(CharacterHoleInfo holeInfo)
    {
        // Only replay battles write the counter label: the 1-based hole set index over the hole
        // count, so index 2 of 5 shows "3/5".
        if (GameMode.IsReplayBattle ||
            GameMode.IsTrialStage && holeInfo.IsEnemyDataPresent())
        {
            int stageNum = (GameMode.IsReplayBattle) ? holeInfo.CurrentHoleSetIndex + 1 : 1;
            int challengeNum = (GameMode.IsReplayBattle) ? holeInfo.GetHoleCount() : 1;
            if (GameMode.IsReplayBattle)
            {
                this.stageInfoLabel.text = stageNum.ToString() + "/" + challengeNum.ToString();
            }
        }

        // The nightmare counters take the stage's hole data and its stage code.
        if (GameMode.IsNightmare)
        {
            this.nightmareStageCount.SetStageInfo(holeInfo.NightmareStageHoleData);
            this.nightmareStrokeCount.SetStageInfo(holeInfo.NightmareStageHoleData.master_nightmare_stage_code);
        }
    }

    /// <summary>プレイ中、ホール終了時にプレイヤー名のUIを表示します</summary>
    public void ShowPlayerName()
    {
        // Either part may be absent depending on mode; each one that was loaded is shown.
        if (this.playerNameUI != null)
        {
            this.playerNameUI.SetActive(true);
        }
        if (this.realtimeMemberCard != null)
        {
            this.realtimeMemberCard.gameObject.SetActive(true);
        }
    }

    /// <summary>プレイ中、ホール終了時のメンバー名のUIを表示します</summary>
    public void ShowMemberName()
    {
        if (this.memberNameUI != null)
        {
            this.memberNameUI.SendMessage("Show");
        }
    }

    /// <summary>プレイ中、ホール終了時にプレイヤー名のUIを表示します</summary>
    public void SetPlayerInfo(List<GolfPlayer> players, CharacterHoleInfo info)
    {
        // The local player is the first non-replay entry, and the first replay entry, if any, is
        // the enemy; with no enemy the enemy panel is hidden. This needs the two-player panel to
        // be loaded.
        var me = players.Find(p => !p.IsReplay);
        this.playerInfo.SetPlayerInfo(me, info.PlayerTotalScore);

        var enemy = players.Find(p => p.IsReplay);
        if (enemy == null)
        {
            this.enemyInfo.gameObject.SetActive(false);
        }
        else
        {
            this.enemyInfo.SetPlayerInfo(enemy, info.EnemyTotalScore);
        }
    }

    /// <summary>プレイ中、ホール終了時にプレイヤー名のUIを表示します</summary>
    public void SetSinglePlayerInfo(GolfPlayer player)
    {
        if (this.playerNameUI != null)
        {
            this.playerNameUI.GetComponent<PlayerName>().SetPlayerInfo(player);
        }
    }

    /// <summary>プレイヤーの打数を表示</summary>
    public void SetPlayerStroke(int strokeCount)
    {
        // In two-player layouts the player's count is updated and the current-shot marker moves to
        // the player; otherwise the single name part, if present, shows the count.
        if (GameMode.IsReplayBattle ||
            GameMode.IsTrialStage && Controller.CharacterHoleInfo.IsEnemyDataPresent())
        {
            playerInfo.UpdateStrokeCount(strokeCount);
            playerInfo.ShowShotCurrentIcon(true);
            enemyInfo.ShowShotCurrentIcon(false);
        }
        else if (this.playerNameUI != null)
        {
            this.playerNameUI.GetComponent<PlayerName>().UpdateStrokeCount(strokeCount);
        }
    }

    /// <summary>ナイトメアの残り打数を設定します</summary>
    public void SetNightmareStageTotalStrokeCount(int totalStrokeCount)
    {
        this.nightmareStrokeCount.SetStrokeCount(totalStrokeCount);
    }

    /// <summary>敵の打数を表示</summary>
    public void SetEnemyStroke(int strokeCount)
    {
        if (GameMode.IsReplayBattle ||
            GameMode.IsTrialStage && Controller.CharacterHoleInfo.IsEnemyDataPresent())
        {
            // Mirrors SetPlayerStroke: the marker moves to the enemy.
            enemyInfo.UpdateStrokeCount(strokeCount);
            enemyInfo.ShowShotCurrentIcon(true);
            playerInfo.ShowShotCurrentIcon(false);
        }
    }

    /// <summary>リプレイショットゲージを再現する</summary>
    public void ReproduceShotGauge(ShotRecordInfo shotRecordInfo)
    {
        // Replays redraw the recorded power and impact on the gauge. With an OB lie and a putter,
        // the impact marker is placed at the power position instead of the recorded impact.
        float power = (float)shotRecordInfo.ShotPower;
        float impact = (float)shotRecordInfo.ShotImpact;

        this.shotGauge.HidePowerAssistPointer();
        this.shotGauge.SetGaugeFillAmount(power);

        if ((shotRecordInfo.LieType == (int)GroundLieType.BLUE_OB ||
             shotRecordInfo.LieType == (int)GroundLieType.WHITE_OB) &&
            shotRecordInfo.ClubType == (int)ClubType.PT)
        {
            this.shotGauge.SetImpactPointerAtPower();
        }
        else
        {
            this.shotGauge.SetImpactPointer(impact);
        }
    }

    public void ShowShotRate(float rate)
    {
        this.shotGauge.SendMessage("ShowShotRate", rate);
    }

    /// <summary>クラブ表を表示する</summary>
    public void ShowClubTable()
    {
        // Hides the selectors and gauge while the table is open; closing the table calls ResetGUI
        // to bring back the pre-shot layout. The curve and skill tables follow the same pattern.
        this.ClubSelectUI.gameObject.SetActive(false);
        this.CurveTypeSelectUI.gameObject.SetActive(false);
        ShowMapButton(false);
        ShowShotGauge(false);
        this.SkillSelectUI.gameObject.SetActive(false);
        this.clubTableUI.SetActive(true);
        this.clubTableUI.SendMessage("ShowClubTable", this.Player);
    }

    /// <summary>クラブ表を終了する</summary>
    public void CloseClubTable()
    {
        this.clubTableUI.SetActive(false);
        this.ResetGUI();
    }

    /// <summary>Curve Typeを入れ替える</summary>
    public void SetCurveTypeIcon(SHOT_CURVE_DATA curveType)
    {
        this.curveTypeSelector.ResetShotCurveType(curveType);
    }

    /// <summary>CurveType表を表示する</summary>
    public void ShowCurveTypeTable()
    {
        this.CurveTypeSelectUI.gameObject.SetActive(false);
        this.ClubSelectUI.gameObject.SetActive(false);
        this.SkillSelectUI.gameObject.SetActive(false);
        ShowMapButton(false);
        ShowShotGauge(false);
        this.curveTypeTableUI.SetActive(true);
        this.curveTypeTableUI.SendMessage("ShowCurveTypeTable", this.Player);
    }

    /// <summary>CurveType表を終了する</summary>
    public void CloseCurveTypeTable()
    {
        this.curveTypeTableUI.SetActive(false);
        this.ResetGUI();
    }

    /// <summary>スキルボタンの内容を設定する</summary>
    public void SetSkillIcon(SkillInfo skillInfo)
    {
        this.skillSelectButton.SetSkill(skillInfo, player);
    }

    public void ShowSkillTable()
    {
        // Uses the player's list of usable skills.
        ShowSkillTable(player.UseableSkillList);
    }

    /// <summary>スキルテーブルを表示する</summary>
    public void ShowSkillTable(List<SkillInfo> list)
    {
        this.ClubSelectUI.gameObject.SetActive(false);
        this.CurveTypeSelectUI.gameObject.SetActive(false);
        ShowMapButton(false);
        ShowShotGauge(false);
        this.SkillSelectUI.gameObject.SetActive(false);
        this.skillTableUI.SetActive(true);
        this.skillTableUI.GetComponent<SkillTableUI>().ShowSkillTable(player, list);
        TutorialManager.Instance.SendEvent("SHOW SKILL TABLE", false);
    }

    /// <summary>スキルテーブルを終了する</summary>
    public void CloseSkillTable()
    {
        this.skillTableUI.SetActive(false);
        this.ResetGUI();
    }

    /// <summary>はかせボタンを表示または非表示にする</summary>
    public void ShowMapButton(bool isShow)
    {
        if (this.Player != null)
        {
            isShow = this.Player.GolfBall.IsOnGreen() ? false : isShow;
        }
    }

    /// <summary>ショットゲージを表示する</summary>
    public void ShowShotGauge(bool isShow)
    {
        // The putt view is chosen only when the gauge is being shown and the current club is a
        // putter; hiding it, or having no club, falls back to the shot view. The shot button
        // follows the same flag.
        bool isView = (isShow && this.Player.CurrentClub != null) ? this.Player.CurrentClub.IsPutter() : false;
        shotGauge.View = isView ? ShotGauge.ViewMode.Putt : ShotGauge.ViewMode.Shot;

        this.ShotGaugeUI.gameObject.SetActive(isShow);
        ShowShotButton(isShow);
    }

    /// <summary>ショットボタンを表示する</summary>
    public void ShowShotButton(bool isShow)
    {
        // The button is found by its path under the gauge on every call. OnPress(false) is sent
        // with DontRequireReceiver, so a button without that handler raises no error.
        GameObject button = this.ShotGaugeUI.gameObject.transform.FindChild("Shot Gauge Button Anchor/Shot Gauge Button Panel/Shot Button").gameObject;
        button.SetActive(isShow);
        if (isShow)
        {
            button.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>ホール結果の新記録判定を設定する</summary>
    public void SetNewRecordJudgementInfo(bool isScoreNewRecord, bool isPPNewRecord)
    {
        SinglePlayResult proc = this.singlePlayResultDialog.GetComponent<SinglePlayResult>();
        proc.SetNewRecordJudgementInfo(isScoreNewRecord, isPPNewRecord);
    }

    /// <summary>ホール結果のアニメーション開始前情報を設定する</summary>
    public void SetBeforeCharacterInfo(int level, int experience, int maxStorage, HoleRecord holeRecord, int? BeforeStrokeCount)
    {
        // Stores the pre-animation level, experience and storage, the earlier stroke count (which
        // may be null) and the hole record on the result part before it animates.
        SinglePlayResult proc = this.singlePlayResultDialog.GetComponent<SinglePlayResult>();
        proc.SetBeforeCharacterInfo(level, experience, maxStorage);
        proc.BeforeStrokeCount = BeforeStrokeCount;
        proc.HoleRecord = holeRecord;
    }

    /// <summary>Addressで表示される要素のColliderを無効化する</summary>
    public void DisableAddressUICollisions()
    {
        // Parts shown at address lose their colliders. EnableAfterShotUICollisions restores these
        // same five and turns off the spin part's colliders instead.
        this.ShotGaugeUI.SetEnableCollisionsInChildren(false);
        this.SkillSelectUI.SetEnableCollisionsInChildren(false);
        this.ClubSelectUI.SetEnableCollisionsInChildren(false);
        this.CurveTypeSelectUI.SetEnableCollisionsInChildren(false);
        this.CameraSliderUI.SetEnableCollisionsInChildren(false);
    }

    /// <summary>ショット後の要素のColliderを有効化する</summary>
    public void EnableAfterShotUICollisions()
    {
        this.ShotGaugeUI.SetEnableCollisionsInChildren(true);
        this.SkillSelectUI.SetEnableCollisionsInChildren(true);
        this.ClubSelectUI.SetEnableCollisionsInChildren(true);
        this.CurveTypeSelectUI.SetEnableCollisionsInChildren(true);
        this.CameraSliderUI.SetEnableCollisionsInChildren(true);
        this.BallSpinUI.SetEnableCollisionsInChildren(false);
    }

    /// <summary>プレイメニューを開く</summary>
    public void ShowReplayBattleMenu()
    {
        this.playMenuUI.OpenMenu(this.Controller);
    }

    /// <summary>プレイメニューを閉じる</summary>
    public void CloseReplayBattleMenu()
    {
        this.playMenuUI.CloseMenu();
    }

    /// <summary>ホール開始前画面を表示する</summary>
    public void ShowHoleSetStartInfo(CharacterHoleInfo holeInfo, List<GolfPlayer> playerList)
    {
        // The title part is filled in every mode. Single play and replay battle also fill their
        // own start-info component; other modes get only the title.
        this.holeSetStartInfoUI.SetActive(true);
        this.holeSetStartInfoUI.GetComponentInChildren<HoleSetStartTitle>().SetInfo(holeInfo);

        if (GameMode.IsSinglePlay)
        {
            this.holeSetStartInfoUI.GetComponent<SinglePlayHoleSetStartInfoUI>().SetHoleSetStartInfo(holeInfo);
        }
        else if (GameMode.IsReplayBattle)            
        {
            this.holeSetStartInfoUI.GetComponent<ReplayBattleHoleSetStartInfoUI>().SetHoleSetStartInfo(holeInfo, playerList);
        }
        
    }

    /// <summary>ReplayBattleランク情報を設定する</summary>
    public void SetReplayBattleRewardInfo(ReplayBattleRewardInfo rewardInfo, ReplayBattleRankResult.ResultInfo rankInfo)
    {
        this.rankResult.SetInfo(rankInfo);
        // Rank data is looked up for the rank after the result and passed to the prize part along
        // with the reward info.
        PLAYER_RANK_DATA prevData = PlayerRankTable.GetRankData(rankInfo.afterRank);
        this.prizeResult.SetInfo(rewardInfo, prevData);
    }

    private Vector3 GetBallPosition()
    {
        // Converts the ball's world position to screen pixels, scales it by the UI root's pixel
        // size adjustment, then moves the origin from the bottom-left corner to the screen centre.
        // For a 1280×720 screen, an adjustment of 1 and the ball at pixel (800, 200), the result
        // is (160, -160, 0). The halving is integer division, so an odd width of 1281 is treated
        // as 640.
        float pixelSizeAdjustment = this.UiCamera2d.transform.parent.GetComponent<UIRoot>().pixelSizeAdjustment;
        Vector3 pos = Camera.main.WorldToScreenPoint(this.Player.GolfBall.transform.position) * pixelSizeAdjustment;
        float ajdustWidth = Screen.width / 2 * pixelSizeAdjustment;
        float ajdustHeight = Screen.height / 2 * pixelSizeAdjustment;
        return new Vector3(pos.x - ajdustWidth, pos.y - ajdustHeight, 0);
    }

    public void ShowChanceNotice(int score)
    {
        // Each call loads the effect prefab from Resources by its formatted name and adds a copy
        // under the 2D camera.
        Action<int> load = (effectNumber) =>
        {
            string path = string.Format("EF_TX_005_00{0}", effectNumber);
            GameObject effect = Resources.Load(path) as GameObject;
            NGUITools.AddChild(this.UiCamera2d.gameObject, effect);
        };

        // Scores -4 to 0 map to effect numbers 1 to 5; for example, -2 loads number 3. Any other
        // score shows nothing.
        switch (score)
        {
            case -4:
                load(1);
                break;
            case -3:
                load(2);
                break;
            case -2:
                load(3);
                break;
            case -1:
                load(4);
                break;
            case 0:
                load(5);
                break;
        }
    }

    public void SetupTrialStageObjectiveUI(CountDownTimer timer)
    {
        // Does nothing where the objective list was never loaded. Otherwise it adds the clear PP
        // if defined, up to two clear conditions and, for stages without enemy data, the stroke
        // target on the name part.
        if (!trialStageObjectiveListUI)
        {
            return;
        }

        TRIAL_STAGE_DATA stage = Controller.CharacterHoleInfo.GetTrialStage();

        if (stage.HasClearPlayPoint)
        {
            this.trialStageObjectiveListUI.AddPlayPoint(stage.clear_pp);
        }

        AddClearCondition(stage, stage.clear_condition_1, timer);
        AddClearCondition(stage, stage.clear_condition_2, timer);

        if (!Controller.CharacterHoleInfo.IsEnemyDataPresent()
            && this.playerNameUI != null)
        {
            this.playerNameUI.GetComponent<PlayerName>().SetTrialStageStrokeCount(stage.clear_stroke);
        }
    }

    /// <summary>
    /// チャレンジ条件に指定されたタイプに応じて項目を追加
    /// </summary>
    /// <param name="stage">チャレンジ情報</param>
    /// <param name="clearCondition">チャレンジ条件</param>
    /// <param name="timer">カウントダウンタイマー</param>
    private void AddClearCondition(TRIAL_STAGE_DATA stage, string clearCondition, CountDownTimer timer)
    {
        // Conditions are matched by the prefix before the @ sign. No prefix begins another, so
        // each condition adds at most one entry, and empty or unrecognised conditions add nothing.
        if (string.IsNullOrEmpty(clearCondition))
        {
            return;
        }
        if (clearCondition.StartsWith("TimeLimit@"))
        {
            this.trialStageObjectiveListUI.AddTimeLimit(timer, stage.GetClearTimeLimitSeconds());
        }
        if (clearCondition.StartsWith("HoleRing@"))
        {
            this.trialStageObjectiveListUI.AddHoleRing(this.Controller.HoleRingRoot);
        }
        if (clearCondition.StartsWith("ShotDistance@"))
        {
            this.trialStageObjectiveListUI.AddShotDistance(stage.GetClearShotDistanceYards());
        }
        if (clearCondition.StartsWith("NoBunker@"))
        {
            this.trialStageObjectiveListUI.AddNoBunker();
        }
        if (clearCondition.StartsWith("FairwayKeep@"))
        {
            this.trialStageObjectiveListUI.AddFairwayKeep();
        }
        if (clearCondition.StartsWith("AllNiceShot@"))
        {
            this.trialStageObjectiveListUI.AddAllNiceShot();
        }
    }

    public void UpdateTrialStageObjective(bool isShotFinished)
    {
        if (!this.trialStageObjectiveListUI)
        {
            return;
        }

        // Passes the scorer's current hole record and whether the shot has finished.
        this.trialStageObjectiveListUI.UpdateObjective(GolfEngine.Scorerer.GetHoleRecord(), isShotFinished);
    }

    /// <summary>
    /// PV動画撮影用にゲーム外にあるUIは隠します
    /// </summary>
    public void SetPVMode()
    {
        // Moves the play-point board far outside the view. Its anchor is disabled first so the
        // anchor stops repositioning the board.
        PVMode = true;

        GameObject go = this.ppBoard;
        UIAnchor ua = go.GetComponent<UIAnchor>();
        ua.enabled = false;
        go.transform.position = new Vector3(9999.9f, 9999.9f, 9999.9f);
    }

    /// <summary>
    /// ３Ｄカメラを殺す
    /// </summary>
    public void Hide3DCamera()
    {
        // Disabling the camera component stops the 3D UI from rendering; Show3DCamera turns it
        // back on.
        this.UiCamera3d.GetComponent<Camera>().enabled = false;
    }

    /// <summary>
    /// ３Ｄカメラを戻す
    /// </summary>
    public void Show3DCamera()
    {
        this.UiCamera3d.GetComponent<Camera>().enabled = true;
    }

    public void DissolvedRoom()
    {
        // Looks up the 2D camera again and uses it as the parent of a single-button dialog;
        // confirming makes the controller leave the room forcibly.
        this.UiCamera2d = this.transform.FindChild("2D UI Objects/2D UI Camera").GetComponent<UICamera>();
        Transform parent = this.UiCamera2d.transform;
        string text = TextManager.GetString("REALTIME_DISSOLVE_MESSAGE");

        var dialog = YesNoDialogPanel.CreateDialog(parent, text, TextManager.GetString("REALTIME_DISSOLVE_TITLE"),
                                                   YesNoDialogPanel.DIALOG_TYPE.YES_ONLY);
        dialog.onYesClick += () =>
        {
            this.Controller.LeaveRoomForcibly();
        };
    }

    /// <summary>
    /// Yes runs reconnectRoom and No runs leaveRoom, and the wide buttons get the reconnect and
    /// return-to-lobby texts. The dialog is returned to the caller.
    /// </summary>
    public YesNoDialogPanel CreateDisconnectDialog(Action reconnectRoom,
                                                   Action leaveRoom)
    {
        Transform parent = this.UiCamera2d.transform;
        string text = TextManager.GetString("REALTIME_DISCONNECT_ROOM_MESSAGE");

        var dialog = YesNoDialogPanel.CreateDialog(parent, text, TextManager.GetString("REALTIME_DISCONNECT_ROOM_TITLE"),
                                                   YesNoDialogPanel.DIALOG_TYPE.YES_NO_WIDE);
        dialog.RightWideButtonText = TextManager.GetString("REALTIME_DISCONNECT_ROOM_RECONNECT");
        dialog.LeftWideButtonText = TextManager.GetString("REALTIME_DISCONNECT_ROOM_RETURN_LOBBY");
        dialog.onYesClick += () =>
        {
            reconnectRoom.Invoke();
        };

        dialog.onNoClick += () =>
        {
            leaveRoom.Invoke();
        };

        return dialog;
    }

    /// <summary>
    /// Root Gimmickルーレットを開始する
    /// </summary>
    /// <param name="targetLotteryList">全部のTarget名リスト</param>
    /// <param name="drewTarget">ドロー済みのターゲット（×なら null or ""）</param>
    /// <param name="gimmickLotteryList">全部のギミック番号リスト</param>
    /// <param name="drewGimmickCode">ドロー済みのギミック番号（×なら-1）</param>
    /// <param name="onFinished">ルーレット終了後の処理</param>
    public void PlayGimmickRoulette(List<string> targetLotteryList, string drewTarget,
                                    List<int> gimmickLotteryList, int drewGimmickCode,
                                    Action onFinished = null)
    {
        // This method has no null check, so it needs waiwai mode, where the roulette was loaded.
        this.gimmickRoulette.Play(targetLotteryList, drewTarget, gimmickLotteryList, drewGimmickCode, onFinished);
    }

    public void DisableProceedGimmickRoulette()
    {
        // Outside waiwai mode there is no roulette, so this and HideGimmickRoulette return without
        // effect.
        if (this.gimmickRoulette == null)
        {
            return;
        }
        this.gimmickRoulette.DisableProceed();
    }

    public void HideGimmickRoulette()
    {
        if (this.gimmickRoulette == null)
        {
            return;
        }
        this.gimmickRoulette.Hide();
    }
}
