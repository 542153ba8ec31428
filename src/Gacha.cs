/*
 * Drives one gacha entry on the gacha screen. It shows the title, opens a confirmation dialog on
 * click and, for box gachas only, fetches how many items are left in the box. The box status goes
 * from the server request into each BoxGachaRarityCard, each GachaExecuteButton and the remaining
 * and total labels, and an empty box greys out and blocks the main button. A GachaExecuteButton
 * child sends the ExecuteGacha message up to this component. ExecuteGacha closes the dialog, runs
 * the draw on the server and, on success, stores the results under the shared keys before loading
 * the performance scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxreLix.Network;
using Eagle;
using UnityEngine;

public class Gacha : Eagle.UI.UIBehaviour {
    public enum GachaBoxDetailType {
        None = 0,
        Box1 = 1,
        Box2 = 2,
        Box3 = 3,
    }
    
    public enum GachaPointType {
        Box = 0,
        Normal = 1,
        Rare = 2,
    }
    
    public enum GachaSpecialSetting {
        None = 0,
        TutorialFree = 1,
        TutorialRare = 2,
    }

    [SerializeField]
    private List<GachaExecuteButton> gachaExecuteButtons = new List<GachaExecuteButton>();

    [SerializeField]
    private GameObject dialogRoot;

    /// <summary>
    /// Format for the total label; with the default format and a total of 15 the label reads "/15".
    /// </summary>
    [SerializeField]
    private string gachaTotalFormat = "/{0}";

	public GameObject button;

    public GameObject onceButton;

    /// <summary>
    /// GachaCode returns this code or the female one, depending on the character's gender.
    /// </summary>
    [SerializeField]
    private int gachaCodeMale;

	[SerializeField]
	private int gachaCodeFemale;

    /// <summary>
    /// When the button is greyed, only the RGB of this colour is applied, so each widget keeps its
    /// own alpha.
    /// </summary>
    private readonly Color disableColor = new Color32 (0x57, 0x57, 0x57, 255);

    [HideInInspector]
    public GachaPointsPanel PointPanel;

    [SerializeField]
    private bool isNormalGacha;

    [SerializeField]
    public string IconSpriteName;

    [HideInInspector]
    public BoxGachaDetail boxGachaDetail;

    [SerializeField]
    public GachaBoxDetailType BoxDetailType;

    [SerializeField]
    private UILabel[] gachaTitleLabels;

    [SerializeField]
    private UILabel boxRemainLabel;

    [SerializeField]
    private UILabel boxTotalLabel;

    [SerializeField]
    public GachaSpecialSetting SpecialSetting;

    [SerializeField]
    public bool IsStartGacha;

    [SerializeField]
    public GachaPointType PointType;

    [SerializeField]
    private List<BoxCollider> clickableList = new List<BoxCollider>();

    private List<BoxGachaRarityCard> rarityCards;

    /// <summary>
    /// Set while the box is empty. It makes the colour changes run once per state change and makes
    /// OnClick ignore clicks.
    /// </summary>
    private bool buttonDisabled;

	[SerializeField]
	private static List<Gacha> prefabs;

    /// <summary>
    /// Stays null until a box status arrives, so non-box gachas register null under
    /// sharedKeyBoxGachaInfo.
    /// </summary>
    private BOX_GACHA_DATA boxGachaInfo;

    /// <summary>
    /// Keys for reading the last draw back from SharedObjectManager; ExecuteGacha writes all four
    /// before the scene change.
    /// </summary>
    public static readonly string sharedKeyGachaData = "GachaData";
    public static readonly string sharedKeyGachaDrawTypeData = "GachaDrawTypeData";
    public static readonly string sharedKeyGachaItemList = "GachaItem";
    public static readonly string sharedKeyBoxGachaInfo = "BoxGachaInfo";

    /// <summary>
    /// Raised both when the confirmation dialog opens and when it closes; handlers can read
    /// IsExcuteDialogVisible to tell which.
    /// </summary>
    public event Action<Gacha> onExecuteDialogChange;

	/// <summary>
	/// False until Start finds that no box status is needed or the box status request completes; a
	/// request that does not complete leaves it false.
	/// </summary>
	public bool LoadFinished {
		get;
		private set;
	}

	public int GachaCode
	{
		get {
			return WebAPIManager.GetInstance ().CharacterInfo.Gender == (int)GENDER.MALE ? gachaCodeMale : gachaCodeFemale;
		}
	}

    public bool IsNormalGacha {
        get {
            return isNormalGacha;
        }
    }

    public GACHA_DATA GachaData {
        get;
        set;
    }

    /// <summary>
    /// The getter reads only this object's collider, but the setter also sets every collider in
    /// clickableList, so the whole entry switches together.
    /// </summary>
    public bool Clickable {
        get {
            return base.gameObject.GetComponent<BoxCollider>().enabled;
        }
        set {
            base.gameObject.GetComponent<BoxCollider>().enabled = value;
            foreach (var c in clickableList) {
                c.enabled = value;
            }
        }
    }

    public bool IsExcuteDialogVisible {
        get {
            return dialogRoot.activeInHierarchy;
        }
    }

    private void Awake() {
		// Entries start unclickable and take clicks only after Clickable is set to true.
		Clickable = false;
		LoadFinished = false;
		// The list is cached once, so rarity cards added later do not receive box counts.
		rarityCards = GetComponentsInChildren<BoxGachaRarityCard>().ToList();
		// Links the detail panel back to this entry when one was assigned before Awake.
		if (boxGachaDetail != null) {
			boxGachaDetail.Gacha = this;
		}
    }

    private void Start() {
        if (gachaTitleLabels != null) {
            SetGachaTitleLabelText();
        }

        // Non-box gachas, and entries without data, need no server status, so they count as loaded
        // at once.
        if (this.GachaData == null || this.GachaData.gacha_type != (int)GACHA_TYPES.BOX) {
		    LoadFinished = true;
		    return;
        }

        GetBoxGachaStatusAsync();
    }

    private void SetGachaTitleLabelText() {
        foreach (var gachaTitleLabel in gachaTitleLabels) {
            gachaTitleLabel.text = GachaData.gacha_title;
        }
    }

    private void SetBoxRemainLabelText(BOX_GACHA_DATA boxGachaData) {
        if (boxRemainLabel == null || boxTotalLabel == null) {
            return;
        }

        boxRemainLabel.text = boxGachaData.contents_num.ToString();
        boxRemainLabel.color = GachaColor.Get(boxGachaData.contents_num, boxGachaData.total_num);
        boxTotalLabel.text = string.Format(gachaTotalFormat, boxGachaData.total_num);
    }

    public void GetBoxGachaStatusAsync() {
        var manager = WebAPIManager.GetInstance();
        // The method itself is passed as StartTask's second callback; when that runs, the whole
        // request and every update below repeat.
        manager.WebAPI.StartTask(manager.WebAPI.Interface.BoxGachaStatusAsync(manager.UserInfo.SelectedCharacterId,GachaData.code)
            .OnComplete(t => {
                if (t.IsCompleted) {
                    // The server returns counts per rarity. The cards and buttons get the lists,
                    // while the labels use the sums. For example, remaining [2, 3, 0] and totals
                    // [5, 5, 5] give contents_num 5 and total_num 15.
                    var remainNum = t.Result.BoxContents.ConvertAll(x => x.Value);
                    var totalNum = t.Result.BoxTotal.ConvertAll(x => x.Value);
                    foreach (var rarityCard in rarityCards) {
                        rarityCard.Set(remainNum, totalNum);
                    }
                    foreach (var executeButton in gachaExecuteButtons) {
                        executeButton.SetBoxGachaParam(remainNum);
                    }
                    boxGachaInfo = new BOX_GACHA_DATA {
                        contents_num = remainNum.Sum(),
                        total_num = totalNum.Sum()
                    };

                    SetBoxRemainLabelText(boxGachaInfo);
                    
                    // An empty box greys the main button and makes OnClick ignore it; a refilled
                    // box restores the white tint.
                    if (boxGachaInfo.contents_num <= 0) {
                        DisableGachaButton();
                    }
                    else {
                        EnableGachaButton();
                    }

                    LoadFinished = true;
                }
            }), GetBoxGachaStatusAsync);
    }

    private void DisableGachaButton() {
        if (buttonDisabled) {
            return;
        }
        buttonDisabled = true;
        // Replaces only the RGB with the grey, keeping each widget's alpha.
        foreach (var uiWidget in button.GetComponentsInChildren<UIWidget>()) {
            var c = uiWidget.color;
            c.r = disableColor.r;
            c.g = disableColor.g;
            c.b = disableColor.b;
            uiWidget.color = c;
        }
    }

    /// <summary>
    /// Restores plain white RGB, not whatever tint the widgets had before they were greyed.
    /// </summary>
    private void EnableGachaButton() {
        if (!buttonDisabled) {
            return;
        }
        buttonDisabled = false;
        foreach (var uiWidget in button.GetComponentsInChildren<UIWidget>()) {
            var c = uiWidget.color;
            c.r = Color.white.r;
            c.g = Color.white.g;
            c.b = Color.white.b;
            uiWidget.color = c;
        }
    }

    /// <summary>
    /// Reached through the ExecuteGacha message that GachaExecuteButton sends upwards after its
    /// cost and box checks pass.
    /// </summary>
    private void ExecuteGacha(GACHA_DRAW_TYPE_DATA drawData) {
        if (GachaData == null) {
            return;
        }

        // During the free or rare tutorial steps, this marks the draw as executed for the tutorial
        // before the request starts.
        if (TutorialManager.Instance.TutorialStep == TutorialStepID.FreeGacha) {
            SharedObjectManager.Register("TUTORIAL_NORMAL_GACHA", "EXECUTE");
        }
        else if (TutorialManager.Instance.TutorialStep == TutorialStepID.RareGacha) {
            SharedObjectManager.Register("TUTORIAL_RARE_GACHA", "EXECUTE");
        }
        
        TutorialManager.Instance.SendEvent("EXECUTE GACHA");

        // The dialog closes before the request, so it stays hidden while the server call is
        // pending.
        CloseExecuteDialog();
        var manager = WebAPIManager.GetInstance();
        // A re-run calls this whole method again with the same draw data, which repeats the
        // tutorial registration and the dialog close.
        manager.WebAPI.StartTask(manager.WebAPI.Interface.GachaExecuteAsync(manager.UserInfo.SelectedCharacterId, GachaData.code, drawData.code)
            .OnComplete(t => {
                if (t.IsCompleted) {
                    // The local count is lowered once the draw succeeded (a retry runs this method
                    // again), and the lowered value is what gets shared with the performance scene.
                    if (boxGachaInfo != null) {
                        boxGachaInfo.contents_num -= drawData.draw_count;
                    }

                    SharedObjectManager.Register(sharedKeyGachaData, GachaData);
                    SharedObjectManager.Register(sharedKeyGachaDrawTypeData, drawData);
                    SharedObjectManager.Register(sharedKeyGachaItemList, t.Result.ItemList);
                    SharedObjectManager.Register(sharedKeyBoxGachaInfo, boxGachaInfo);

                    // Points are charged locally from the draw data and the number of items
                    // actually received.
                    manager.UserInfo.UseGachaPoints(drawData, t.Result.ItemList.Count);

                    GoogleAnalytics.Instance.TrackEvent("Gacha", GachaData.code.ToString(),
                        GachaData.gender_type == GENDER.MALE ? "男" : "女", drawData.draw_count);

                    SceneSelector.LoadGachaPerformanceScene();
                }
            }), () => ExecuteGacha(drawData));
    }

    private void OnClick ()
	{
        // An empty box keeps the dialog from opening at all.
        if (buttonDisabled) {
            return;
        }

	    ShowExecuteDialog();
	}

    private void ShowExecuteDialog() {
        var tween = dialogRoot.GetComponent<TweenScale>();
        // Rewinds the scale tween so that the opening animation plays from its start every time,
        // not only the first time.
        tween.ResetToBeginning();
        tween.Play(true);
        dialogRoot.SetActive(true);
        if (onExecuteDialogChange != null) {
            onExecuteDialogChange(this);
        }
        TutorialManager.Instance.SendEvent("SHOW EXECUTE DIALOG");
    }

    private void CloseExecuteDialog() {
        dialogRoot.SetActive(false);
        if (onExecuteDialogChange != null) {
            onExecuteDialogChange(this);
        }
    }

    /// <summary>
    /// Parameterless entry points for UI event bindings; each opens the box detail at a fixed
    /// initial position (0, 3, 4 or 5).
    /// </summary>
    public void OpenBoxGachaDetail() {
        OpenBoxGachaDetail(0);
    }
    public void OpenBoxGachaDetail3() {
        OpenBoxGachaDetail(3);
    }
    public void OpenBoxGachaDetail4() {
        OpenBoxGachaDetail(4);
    }
    public void OpenBoxGachaDetail5() {
        OpenBoxGachaDetail(5);
    }

    private void OpenBoxGachaDetail(int initPosition) {
        boxGachaDetail.Open(initPosition);
    }

    private void OpenGachaMovieView() {
        NoticeWebPanel.Open(GachaData.movie_url);
    }

    /// <summary>
    /// Returns true when it handled the return press by closing an open box detail, and false so
    /// the caller can handle it.
    /// </summary>
    public bool OnPressReturnButton() {
        if (boxGachaDetail != null && boxGachaDetail.gameObject.activeSelf) 
        {
            boxGachaDetail.Close();
            return true;
        }
        return false;
    }

    /// <summary>
    /// Each button sets its remaining count to its own draw count, so its box check passes until
    /// the next status update; no colours change here.
    /// </summary>
    public void OnResetGacha() {
        foreach (var executeButton in gachaExecuteButtons) {
            executeButton.OnResetGacha();
        }
    }

    public void OnAndroidBackButton(AndroidBackListener listener) {
        // Another receiver has already handled this back press.
        if (listener.EventReceived) {
            return;
        }

        listener.EventReceived = true;
        // Closes the dialog and raises onExecuteDialogChange even if the dialog was not open.
        CloseExecuteDialog();
    }
}
