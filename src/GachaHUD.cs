/*
 * Builds the swipeable gacha carousel. Start instantiates each prefab in gachaPrefabs under the
 * panel's grid, loads the header and chat UI, keeps only pages whose code matches a master-data
 * row, and sorts them left to right. It then springs the panel to a tutorial page, the shared
 * default gacha code or the start page, waits until every kept page reports LoadFinished, and
 * closes the loading screen. Whenever centering finishes, OnGachaChange derives the current index
 * from the clip offset and updates clickability, the guide character, dots, arrows and neighbour
 * icons. gachaList is the shared order behind that index, the return button and the points panels.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Eagle;
using Eagle.UI;
using UnityEngine;

public class GachaHUD : UIBehaviour
{
    /// <summary>
    /// Margins in panel units used by Update and OnGachaChange; GachaDefaultX is added to the
    /// spring target in CenteringGacha.
    /// </summary>
    const float GachaSwipeMargin = 10f;
    const float GachaHiddenRange = 30f;
    const float GachaDefaultX = 35f;

    [SerializeField]
    UIPanel gachaPanel;

    UIGrid gachaGrid;
    UICenterOnChild centerChild;

    /// <summary>
    /// Holds the showable pages sorted by x once Load2DUIObjects runs; its indexes match the page
    /// index derived from clipOffset in OnGachaChange.
    /// </summary>
    List<Gacha> gachaList = new List<Gacha>();
    /// <summary>
    /// The first page flagged IsStartGacha and the first page of each tutorial setting; later
    /// matches are ignored by InstantiateGachaPage.
    /// </summary>
    Gacha StartGacha;
    Gacha TutorialFreeGacha;
    Gacha TutorialRareGacha;

    /// <summary>
    /// ガチャ結果の2D UI要素を取得するために、コードからPrefabをInstantiateしているので、
    /// Prehab名でこの変数に登録してください。
    /// Inspector経由で登録するのを気にしなければsorry。
    /// </summary>
    [SerializeField]
    List<GameObject> gachaPrefabs = new List<GameObject>();

    [SerializeField]
    GachaSisters sisters;

    [SerializeField]
    GameObject leftAllow;

    [SerializeField]
    GameObject rightAllow;

    [SerializeField]
    UISprite leftBaloonIcon;

    [SerializeField]
    UISprite rightBaloonIcon;

    [SerializeField]
    GachaPointsPanel pointsPanel;

    [SerializeField]
    GachaHistoryDialog historyDialog;

    [SerializeField]
    BoxGachaExplainDialog boxGachaExplainDialog;

    [SerializeField]
    Dots dots;

    /// <summary>
    /// One panel per point type, shared by every page of that type; InstantiateGachaPage hands each
    /// page the panel for its PointType.
    /// </summary>
    [SerializeField]
    GachaPointsPanel RarePanel;

    [SerializeField]
    GachaPointsPanel NormalPanel;

    [SerializeField]
    GachaPointsPanel BoxPanel;

    /// <summary>
    /// Each box detail is linked back to the last page instantiated with that BoxDetailType.
    /// </summary>
    [SerializeField]
    BoxGachaDetail Box1Detail;

    [SerializeField]
    BoxGachaDetail Box2Detail;

    [SerializeField]
    BoxGachaDetail Box3Detail;

    /// <summary>
    /// Set in Load2DUIObjects and passed to the tutorial FSM in SetFsmVariables.
    /// </summary>
    GameObject headerUI;

    [SerializeField]
    GameObject ui2dCamera;

    /// <summary>
    /// Runs before the Start coroutine, so the tutorial setup and its cover on the 2D camera come
    /// before any page is built.
    /// </summary>
    void Awake()
    {
        TutorialManager.Instance.SetUpTutorial(null);
        TutorialManager.Instance.AttachCover(ui2dCamera.transform);
    }

    private void SetFsmVariables()
    {
        var fsmVariables = TutorialManager.Instance.Fsm.FsmVariables;
        fsmVariables.GetFsmGameObject("ui2dCamera").Value = ui2dCamera;
        fsmVariables.GetFsmGameObject("headerUI").Value = headerUI;

        // Only the FreeGacha and RareGacha steps fill button targets, taken from the tutorial page
        // that InstantiateGachaPage assigned for that setting; other steps set just the camera and
        // header.
        if(TutorialManager.Instance.TutorialStep == TutorialStepID.FreeGacha)
        {
            fsmVariables.GetFsmGameObject("normalGachaButton").Value = TutorialFreeGacha.button.transform.FindChild("Dummy Button").gameObject;
            fsmVariables.GetFsmGameObject("onceButton").Value = TutorialFreeGacha.onceButton;
        }
        else if(TutorialManager.Instance.TutorialStep == TutorialStepID.RareGacha)
        {
            fsmVariables.GetFsmGameObject("rareGachaButton").Value = TutorialRareGacha.button.transform.FindChild("Dummy Button").gameObject;
            fsmVariables.GetFsmGameObject("onceButton").Value = TutorialRareGacha.onceButton;
        }
    }

    /// <summary>
    /// Returns true for an empty list, since only a page with LoadFinished false stops the loop.
    /// </summary>
    private bool IsFinishedLoading()
    {
        foreach (var gacha in gachaList)
        {
            if (gacha.LoadFinished == false)
            {
                return false;
            }
        }
        return true;
    }


    IEnumerator Start()
    {
        // Pages must exist under the grid before Load2DUIObjects can collect them.
        yield return StartCoroutine(InstantiateGachaPages());
        Load2DUIObjects();

        //更新が終わるまで一つ待っとく。
        yield return new WaitForEndOfFrame();

        //初期表示はデフォルトガチャコードを使用(なければ天使スマイル)
        if(!TutorialManager.Instance.IsTutorialAchieved() && TutorialManager.Instance.TutorialStep == TutorialStepID.FreeGacha)
        {
            // During an unfinished tutorial the free or rare tutorial page is centered, whatever
            // the shared default code says.
            CenteringGacha(TutorialFreeGacha);
        }
        else if(!TutorialManager.Instance.IsTutorialAchieved() && TutorialManager.Instance.TutorialStep == TutorialStepID.RareGacha)
        {
            CenteringGacha(TutorialRareGacha);
        }
        else
        {
            // The shared value is read as a nullable int, so anything not boxed as an int leaves
            // StartGacha as the target; if several pages share the code, the last one in gachaList
            // wins.
            var defaultGachaCode = SharedObjectManager.Get("DefaultGachaCode") as int?;
            var targetGacha = StartGacha;
            if (defaultGachaCode != null)
            {
                foreach (var gacha in gachaList)
                {
                    if (gacha.GachaCode == defaultGachaCode && defaultGachaCode != null)
                    {
                        targetGacha = gacha;
                    }
                }
            }
            CenteringGacha(targetGacha);
        }

        //要素全てがロード終了したら
        while (IsFinishedLoading() == false)
        {
            // Polls once per frame until every kept page reports LoadFinished.
            yield return null;
        }

        //初期化終了処理
        InitializeFinished();
    }

    /// <summary>
    /// Closes the loading screen, fills the FSM variables only when an FSM exists, sends the
    /// tutorial start event, and shows the box explanation dialog only once the tutorial is
    /// achieved.
    /// </summary>
    void InitializeFinished()
    {
        SceneSelector.CloseNowLoading();

        //チュートリアルっぽい感じイベント
        if(TutorialManager.Instance.Fsm != null)
        {
            SetFsmVariables();
        }

        TutorialManager.Instance.SendEvent("TUTORIAL START");

        //チュートリアル終わってたら
        if (TutorialManager.Instance.IsTutorialAchieved())
        {
            boxGachaExplainDialog.ShowDialog();
        }
    }

    void CenteringGacha(Gacha gacha)
    {
        var scrollView = gachaPanel.gameObject.GetComponent<UIScrollView>();
        var spring = scrollView.GetComponent<SpringPanel>();

        // The spring target is the negated page x plus GachaDefaultX, so a page at x 600 gives
        // target x -565; only x is changed.
        spring.target.x = -gacha.transform.localPosition.x + GachaDefaultX;
        spring.enabled = true;
    }

    void Load2DUIObjects()
    {
        // Finds the UICamera below the "2D UI Objects" child; the header and chat UIs are loaded
        // under its transform.
        var cameraTransform = transform.Find("2D UI Objects").GetComponentInChildren<UICamera>().transform;

        headerUI = LoadChildUI(cameraTransform, "UIs/HeaderUI/Header UI");
        LoadChildUI(cameraTransform, GuildChatUI.chatUIPath);

        sisters.HideSister();
        // gachaList is still empty here, so no per-page panel is touched and the call only shows
        // the general points panel.
        UpdateGachaPointsPanel(null);

        //グリッドにぶら下がっているガチャを作成
        gachaGrid = gachaPanel.GetComponentInChildren<UIGrid>();
        centerChild = gachaPanel.GetComponentInChildren<UICenterOnChild>();
        // Each time centering on a child finishes, OnGachaChange recomputes the current page.
        centerChild.onFinished = OnGachaChange;

        // Pages with no master data are destroyed inside CreateShowableGacha; the rest are sorted
        // by local x so that list index follows on-screen order.
        gachaList = CreateShowableGacha();
        gachaList = gachaList.OrderBy((gacha) => gacha.transform.localPosition.x)
                             .ToList();

        // Aligns the clip offset with the panel's local position before recentering.
        SetClipRange(gachaPanel.transform);
        centerChild.Recenter();
    }

    IEnumerator InstantiateGachaPages()
    {
        var gachaRoot = gachaPanel.GetComponentInChildren<UIGrid>();

        //リソースからプレハブを探して画面にインスタンス化
        foreach (var prefab in gachaPrefabs)
        {
            var page = InstantiateGachaPage(gachaRoot.gameObject, prefab);

            //SetUpで無効にして出てきたやつはデータがないから。
            if (page.activeSelf)
            {
                // Only pages still active after instantiation get a dot.
                dots.AddDot();
            }
        }

        // Both grids lay out their children; once the frame ends, the grid and the spring target
        // are reset to zero so the carousel starts at the origin.
        gachaRoot.repositionNow = true;
        dots.GetComponent<UIGrid>().repositionNow = true;

        yield return new WaitForEndOfFrame();

        gachaRoot.transform.localPosition = Vector3.zero;
        var spring = gachaRoot.GetComponentInParent<CustomThresholdSpringPanel>();
        spring.target = Vector3.zero;
    }

    GameObject InstantiateGachaPage(GameObject pageRoot, GameObject pagePrefab)
    {
        var page = Instantiate(pagePrefab) as GameObject;

        var gacha = page.GetComponent<Gacha>();

        // The first matching page fills each of the start and tutorial slots, so prefab order
        // decides ties.
        if (gacha.IsStartGacha && StartGacha == null)
        {
            StartGacha = gacha;
        }

        if (gacha.SpecialSetting == Gacha.GachaSpecialSetting.TutorialFree && TutorialFreeGacha == null)
        {
            TutorialFreeGacha = gacha;
        }
        else if (gacha.SpecialSetting == Gacha.GachaSpecialSetting.TutorialRare && TutorialRareGacha == null)
        {
            TutorialRareGacha = gacha;
        }

        //毎度毎度、toggleで比べてらんねえから、めんどくせえし。負けたわ。
        switch (gacha.PointType)
        {
            // Pages of one point type share a single panel, which UpdateGachaPointsPanel toggles
            // through each page.
            case Gacha.GachaPointType.Box:
                gacha.PointPanel = BoxPanel;
                break;
            case Gacha.GachaPointType.Rare:
                gacha.PointPanel = RarePanel;
                break;
            case Gacha.GachaPointType.Normal:
                gacha.PointPanel = NormalPanel;
                break;
        }

        switch (gacha.BoxDetailType)
        {
            // The link goes both ways: the page gets the detail and the detail points back at the
            // page, so a later page of the same type replaces the back link.
            case Gacha.GachaBoxDetailType.Box1:
                gacha.boxGachaDetail = Box1Detail;
                Box1Detail.Gacha = gacha;
                break;
            case Gacha.GachaBoxDetailType.Box2:
                gacha.boxGachaDetail = Box2Detail;
                Box2Detail.Gacha = gacha;
                break;
            case Gacha.GachaBoxDetailType.Box3:
                gacha.boxGachaDetail = Box3Detail;
                Box3Detail.Gacha = gacha;
                break;
        }

        // Parented under the grid with its local transform reset; the grid positions it when
        // repositionNow is handled.
        page.transform.parent = pageRoot.transform;
        page.transform.localPosition = Vector3.zero;
        page.transform.localScale = Vector3.one;
        page.transform.localRotation = Quaternion.identity;

        return page;
    }

    List<Gacha> CreateShowableGacha()
    {
        //ガチャのデータを用意
        var gachaList = new List<Gacha>();

        //マスタから簡単にガチャのデータを扱えるクラス
        var gachaTable = MasterDataManager.Instance.Get<GachaTable>();
        var datas = gachaTable.All();

        // Each page is matched by code to the first master-data row with that code; unmatched
        // pages are destroyed.
        foreach (var gacha in gachaGrid.GetComponentsInChildren<Gacha>())
        {
            var data = datas.FirstOrDefault((g) => (g.code == gacha.GachaCode));

            if (data != null)
            {
                gacha.GachaData = data;
                // Lets the points panel follow this page's execute dialog.
                gacha.onExecuteDialogChange += OnGachaExecuteDialogChange;
                gachaList.Add(gacha);
            }
            else if(gacha != null)
            {
                NGUITools.Destroy(gacha.gameObject);
            }
        }

        return gachaList;
    }

    void SetClipRange(Transform parent)
    {
        var offset = gachaPanel.clipOffset;
        offset.x = parent.localPosition.x;
        offset.y = parent.localPosition.y;
        gachaPanel.clipOffset = offset;
    }

    void Update()
    {
        // Does nothing until Load2DUIObjects has found the grid.
        if (gachaGrid == null)
        {
            return;
        }

        //横の幅でmod演算して位置が中央付近だったらスプリングを停止します。
        var targetValue = Mathf.Abs(gachaPanel.clipOffset.x % gachaGrid.cellWidth);

        //GachaHiddenRangeなどのためにバカ計算をしました。
        var hideMargin = GachaHiddenRange - GachaSwipeMargin;
        // hideMargin is 30 - 10 = 20. With a cellWidth of 600, any remainder between 20 and 580
        // means the panel is away from a page center, so the guide is hidden; it is never shown
        // here.
        if (hideMargin < targetValue && targetValue < gachaGrid.cellWidth - hideMargin)
        {
            sisters.HideSister();
        }
    }

    /// <summary>
    /// Offers the press to each page in order; the first one that returns true consumes it,
    /// otherwise the main menu loads.
    /// </summary>
    void OnPressReturnButton()
    {
        foreach (var gacha in gachaList)
        {
            if (gacha.OnPressReturnButton())
            {
                return;
            }
        }

        SceneSelector.LoadMainMenu();
    }

    void OnGachaChange()
    {
        // The clip offset is divided by the cell width minus GachaSwipeMargin and truncated toward
        // zero; with cellWidth 600 and offset 1180, 1180 / 590 gives index 2.
        var currentIndex = (int)(gachaPanel.clipOffset.x / (gachaGrid.cellWidth - GachaSwipeMargin));
        var gacha = gachaList[currentIndex];

        UpdateEnableGacha(gacha);
        sisters.UpdateGachaData(gacha.GachaData);
        dots.Set(currentIndex);

        // An arrow shows only when a neighbour exists on that side.
        leftAllow.SetActive(currentIndex > 0);
        rightAllow.SetActive(currentIndex < gachaList.Count - 1);

        var leftGacha = currentIndex > 0 ? gachaList[currentIndex - 1] : null;
        // With no neighbour, SetBallonIcon returns early and the icon keeps its previous sprite.
        SetBallonIcon(leftBaloonIcon, leftGacha);

        var rightGacha = currentIndex < gachaList.Count - 1 ? gachaList[currentIndex + 1] : null;
        SetBallonIcon(rightBaloonIcon, rightGacha);
    }

    void SetBallonIcon(UISprite sprite, Gacha gacha)
    {
        if (gacha == null)
        {
            return;
        }

        sprite.spriteName = gacha.IconSpriteName;
    }

    void UpdateEnableGacha(Gacha gacha)
    {
        // Only the current page becomes clickable; every other page is cleared.
        gachaList.ForEach((obj) => obj.Clickable = obj == gacha);
    }

    void OnGachaExecuteDialogChange(Gacha gacha)
    {
        UpdateGachaPointsPanel(gacha);
    }

    /// <summary>
    /// Hides the general panel and every page's panel, then shows either the given page's panel,
    /// when its execute dialog is visible, or the general one, filled from the current user info.
    /// </summary>
    void UpdateGachaPointsPanel(Gacha gacha)
    {
        var userInfo = WebAPIManager.GetInstance().UserInfo;

        // まず大元のパネルを隠しといて
        pointsPanel.gameObject.SetActive(false);
        // それぞれのガチャのパネルを一旦全部隠しとく
        foreach(var g in gachaList)
        {
            g.PointPanel.gameObject.SetActive(false);
        }

        if (gacha != null && gacha.IsExcuteDialogVisible)
        {
            ///現在実行しようとしているガチャのパネルを表示する
            gacha.PointPanel.gameObject.SetActive(true);
            gacha.PointPanel.UpdatePoints(userInfo);
        }
        else
        {
            pointsPanel.gameObject.SetActive(true);
            pointsPanel.UpdatePoints(userInfo);
        }
    }

    void OnHistoryButton()
    {
        historyDialog.GetGachaHistory();
    }
}
