/*
 * Drives the gacha result screen. Each tap shows one drawn item with its rarity animation and
 * jingle, and after the last item it shows the whole list with navigation buttons. Awake starts
 * loading the sounds and the list UI, prepares the tutorial, and shows the first item. Every press
 * goes through UpdateResultHUD, which either finishes a running item animation or advances
 * currentItemNum. The "one more" button sends another draw through the web API and, on success,
 * loads the performance scene.
 */
using IxreLix.Network;
using Solleren.IteratorTasks;
using Eagle;
using Sounds;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GachaResultHUD : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private UIPanel resultPanel;
    [SerializeField]
    private BoxCollider outline;
    [SerializeField]
    private UIGrid resultItemGrid;
    [SerializeField]
    private UILabel pageLabel;
    [SerializeField]
    private BoxCollider touchPanel;
    /// <summary>
    /// Read in Awake from SharedObjectManager; Awake uses it directly, so it must already be
    /// registered.
    /// </summary>
    private List<CharacterItemInfo> itemInfoList;
    private GachaResultList resultListUI;
    /// <summary>
    /// Index of the next item to show. It reaches Count after the last item and Count + 1 once the
    /// list is up, after which presses no longer advance anything.
    /// </summary>
    private int currentItemNum;
    /// <summary>
    /// The item whose animation is showing; it is cleared when a press skips that animation, so the
    /// next press advances.
    /// </summary>
    private GachaResultItemInformation currentItemInfo;
    [SerializeField]
    private GameObject backGachaTopButton;
    [SerializeField]
    private GameObject gachaButton;
    [SerializeField]
    private GameObject homeButton;
    [SerializeField]
    private GameObject leftArrow;
    [SerializeField]
    private GameObject rightArrow;
    [SerializeField]
    private GameObject touchScreenLabel;
    private GameObject yesNoDialog;

    [SerializeField]
    private GameObject ui2dCamera;

    private Task task;

    private SoundLoader fireworks;
    private SoundLoader stars;
    private Dictionary<int, SoundLoader> alchemyRareFirstDict;
    private Dictionary<int, SoundLoader> alchemyRareSecondDict;
    /// <summary>
    /// Static, so its value outlives this instance; PlayFirstJingle sets it, and SkipJingles plays
    /// nothing until it is set.
    /// </summary>
    public static bool firstJingle = false;

    private void Awake()
    {
		// StartCoroutine runs LoadAssets up to its first yield before returning, so the sound
		// dictionaries and resultListUI already exist when UpdateResultHUD runs below.
		StartCoroutine(LoadAssets());

        var tutorialMgr = TutorialManager.Instance;
        tutorialMgr.SetUpTutorial();
        tutorialMgr.AttachCover(ui2dCamera.transform);

        SetUpGachaTutorialFlag();

        itemInfoList = SharedObjectManager.Get(Gacha.sharedKeyGachaItemList) as List<CharacterItemInfo>;
        resultPanel.baseClipRegion = new Vector4(0, 0, Screen.width, Screen.height);
        // The outline is the screen width × item count × 2 wide; for example 10 items at 1136 wide
        // give 22720.
        outline.size = new Vector3(Screen.width * itemInfoList.Count * 2, Screen.height, 1);

        leftArrow.SetActive(false);
        rightArrow.SetActive(false);

        UpdateResultHUD();

        if(tutorialMgr.Fsm != null)
        {
            SetFsmVariables();
        }
        tutorialMgr.SendEvent("GACHA RESULT INIT");
    }

	IEnumerator LoadAssets()
	{
		alchemyRareFirstDict = new Dictionary<int, SoundLoader>();
		// First-stage jingles cover rarities 1 to 6, while second-stage jingles cover only 3 to 6,
		// matching SkipJingles, which plays only for rarity above 2.
		for (int rarity = 1; rarity <= 6; rarity++)
		{
			alchemyRareFirstDict[rarity] = Jingle.AlchemyRareFirst(rarity);
			alchemyRareFirstDict[rarity].Load();
		}
		alchemyRareSecondDict = new Dictionary<int, SoundLoader>();
		for (int rarity = 3; rarity <= 6; rarity++)
		{
			alchemyRareSecondDict[rarity] = Jingle.AlchemyRareSecond(rarity);
			alchemyRareSecondDict[rarity].Load();
		}
		fireworks = SE.Fireworks;
		fireworks.Load();
		stars = SE.Stars;
		stars.Load();

		resultListUI = CreateResultList();

		// Polls once per frame until every loader reports IsLoaded.
		while (!AssetsLoaded())
		{
			yield return null;
		}
	}

	bool AssetsLoaded()
	{
		for (int rarity = 1; rarity <= 6; rarity++)
		{
			if (!alchemyRareFirstDict[rarity].IsLoaded)
			{
				return false;
			}
		}
		for (int rarity = 3; rarity <= 6; rarity++)
		{
			if (!alchemyRareSecondDict[rarity].IsLoaded)
			{
				return false;
			}
		}
		if (!fireworks.IsLoaded || !stars.IsLoaded)
		{
			return false;
		}
		return true;
	}

    private void SetUpGachaTutorialFlag()
    {
        // チュートリアル用変数フラグ処理
        // フラグの処理が無いとガチャ演出に入った時点でフラグが立っていると前に進んでしまう。
        Action<string> updateTutorialFlag = (flagName) => {
            SharedObjectManager.Unregister(flagName);
            List<UserFlagInfo> UserTooltips = SharedObjectManager.Get("UserFlags") as List<UserFlagInfo>;
            var info = UserTooltips.Find(f => f.Key == flagName);
            info.Value = "DONE";
        };

        if( TutorialManager.Instance.TutorialStep == TutorialStepID.FreeGacha )
        {
            updateTutorialFlag("TUTORIAL_NORMAL_GACHA");
        }
        else if( TutorialManager.Instance.TutorialStep == TutorialStepID.RareGacha )
        {
            updateTutorialFlag("TUTORIAL_RARE_GACHA");
        }
    }

    private void SetFsmVariables()
    {
        var vars = TutorialManager.Instance.Fsm.FsmVariables;
        var ui2dVar = vars.GetFsmGameObject("ui2dCamera");
        ui2dVar.Value = ui2dCamera;
    }

    private void UpdateResultHUD()
    {
		// Skipping an item plays its second-stage jingle at once, provided the first jingle has
		// started.
		if (currentItemInfo != null)
		{
            SkipJingles(currentItemInfo.Rarity);
		}
        // もし、演出ならアニメーション終了させる
        if (currentItemInfo != null && !currentItemInfo.IsAnimationFinished)
        {
            currentItemInfo.SetAnimationFinish();
            currentItemInfo = null;
            return;
        }

        // もし、演出でなくアイテムリストだったら次のアイテムを表示する
        if (currentItemNum < itemInfoList.Count)
        {
            UpdateItemInfo();
            UpdatePageCountLabel(currentItemNum, itemInfoList.Count);
        }
        // リストも演出もなかったらリストを表示する
        else if (currentItemNum == itemInfoList.Count)
        {
            ListUpGachaItems();
            currentItemNum++;
        }
    }

    private void SkipJingles(int rarity)
    {
        if (rarity > 2 && firstJingle)
        {
            Jingle.Stop();
            SE.Stop();
            alchemyRareSecondDict[rarity].Play();
        }
    }

    /// <summary>
    /// Runs when an item's rarity animation ends and acts only after the last item, enabling the
    /// touch panel and its label for the press that opens the list.
    /// </summary>
    private void CheckFinishGachaResult()
    {
        if (currentItemNum < itemInfoList.Count)
        {
            return;
        }

        if (TutorialManager.Instance.TutorialStep != TutorialStepID.RareGacha
			&& ShouldShowSmartict())
        {
            SmartictDialog.ShouldShowSmartict = true;
        }

        touchPanel.enabled = true;
        touchScreenLabel.SetActive(true);

        TutorialManager.Instance.SendEvent("LIST UP GACHA ITEMS");
    }

	/// ガチャ結果の中にフラグに設定されている以上のレアリティがあるか
	bool ShouldShowSmartict()
	{
		var flagInfo = EnabledFeatures.Instance.GetFlagInfo("SmartictItemRarity");

		if (flagInfo == null || string.IsNullOrEmpty(flagInfo.Extra))
		{
			return false;
		}

		// Extraに設定されているレアリティ
		int rarelityLevelToShow = int.Parse(flagInfo.Extra);

		// 今までに起動したかもしれない最大レアリティ
		int maxRarelityLeveled = PlayerPrefsManager.GetInt<PlayerPrefsManager.CharacterKey>
			(PlayerPrefsManager.CharacterKey.RarestItemRarity);

		// 今回もらったレアリティの中のもっとも高いレアリティ
		int thisTimeRarelity = itemInfoList.Select(item => MasterDataManager.Instance.GetItemData(item.MasterItemCode).rarity).Max();

		// 今回もらったレアリティの中に最大より高いものが無い場合 → 出さない
		if (maxRarelityLeveled >= thisTimeRarelity)
		{
			return false;
		}

		PlayerPrefsManager.SetInt<PlayerPrefsManager.CharacterKey>
			(PlayerPrefsManager.CharacterKey.RarestItemRarity, thisTimeRarelity);

		return thisTimeRarelity >= rarelityLevelToShow
			&& rarelityLevelToShow > maxRarelityLeveled;
	}

    private void CheckEnableGachaButton()
    {
        // A gacha that is not a box always shows the button. A box shows it only when the
        // remaining contents cover one draw; for example 8 left with draw_count 10 hides it.
        var gachaInfo = SharedObjectManager.Get(Gacha.sharedKeyBoxGachaInfo) as BOX_GACHA_DATA;
        if (gachaInfo == null)
        {
            gachaButton.SetActive(true);
            return;
        }

        var drawTypeInfo = SharedObjectManager.Get(Gacha.sharedKeyGachaDrawTypeData) as GACHA_DRAW_TYPE_DATA;
        bool enableGacha = gachaInfo.contents_num >= drawTypeInfo.draw_count;
        gachaButton.SetActive(enableGacha);
    }

    private void DestroyResultItemTableChildren()
    {
        // Destroy takes effect at the end of the frame, so DetachChildren removes the children
        // from the grid right away, before it repositions.
        foreach (Transform child in resultItemGrid.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        resultItemGrid.transform.DetachChildren();
    }

    private void UpdateItemInfo()
    {
        DestroyResultItemTableChildren();
        resultItemGrid.repositionNow = true;
        var itemInfo = itemInfoList[currentItemNum];
        currentItemInfo = ShowItem(itemInfo, currentItemNum);
        currentItemInfo.gachaResultRarity.onAnimationFinished += CheckFinishGachaResult;

		// Started by name with the item's rarity, so the jingle plays 0.05 s later. The counter
		// advances here, which is why the page label shows the 1-based number.
		StartCoroutine("PlayFirstJingle", itemInfo.GetItemData().rarity);
		currentItemNum++;
	}

	IEnumerator PlayFirstJingle(int rarity)
	{
		yield return new WaitForSeconds(0.05f);
		// From this point, SkipJingles may play the second-stage jingle.
		firstJingle = true;
		Jingle.Stop();
		SE.Stop();
		alchemyRareFirstDict[rarity].Play();
	}

    private void ListUpGachaItems()
    {
        DestroyResultItemTableChildren();
        touchPanel.enabled = false;
        touchScreenLabel.SetActive(false);
        pageLabel.enabled = false;

        // Subscribes once per HUD, because this method runs only when currentItemNum equals Count,
        // and it then moves past Count.
        resultListUI.onAnimationFinished += OnGachaResultListAnimationFinished;
        // Exactly 11 items select the ELEVEN layout; any other count uses NORMAL.
        GachaResultList.eTYPE type = (itemInfoList.Count == 11) ? GachaResultList.eTYPE.ELEVEN : GachaResultList.eTYPE.NORMAL;
        resultListUI.Show(type, itemInfoList);
    }

    private GachaResultList CreateResultList()
    {
        var prefab = LoadChildUI(ui2dCamera.transform, "UIs/GachaHUD/GachaResult List");
        return prefab.GetComponent<GachaResultList>();
    }

    private void OnGachaResultListAnimationFinished()
    {
        backGachaTopButton.SetActive(true);
        CheckEnableGachaButton();
        homeButton.SetActive(true);
    }
    
    private GachaResultItemInformation ShowItem(CharacterItemInfo info, int index)
    {
        // Each item is a new instance placed under the grid at zero local position and unit scale.
        // It receives the preloaded second-stage jingles, fireworks and stars loaders.
        GameObject gachaResultItemInformation = Instantiate(Resources.Load("UIs/GachaHUD/Gacha Result Item Information")) as GameObject;
        gachaResultItemInformation.transform.parent = resultItemGrid.transform;
        gachaResultItemInformation.transform.localPosition = Vector3.zero;
        gachaResultItemInformation.transform.localScale = Vector3.one;

        var gachaResultRarity = gachaResultItemInformation.GetComponent<GachaResultItemInformation>();
        gachaResultRarity.SetItemInfo(info);
        gachaResultRarity.alchemyRareSecondDict = alchemyRareSecondDict;
        gachaResultRarity.fireworks = fireworks;
        gachaResultRarity.stars = stars;        
        UpdatePageCountLabel(index + 1, itemInfoList.Count);

        return gachaResultRarity;
    }

    /// <summary>
    /// Only press-down advances the screen; release is ignored.
    /// </summary>
    private void OnPress(bool isPressed)
    {
        if (!isPressed)
        {
            return;
        }
        UpdateResultHUD();
    }

    private void LoadGachaTop()
    {
        // 遷移するボタンがガチャトップでなくなった場合、ShowResultを呼ぶ
        SmartictDialog.CheckFlagAndShowDialog(() =>
        {
            SceneSelector.LoadGacha(0);
        }, true);
    }

    private void OnPressHomeButton()
    {
        SceneSelector.LoadMainMenu();
    }

    private void UpdatePageCountLabel(int currentNum, int MaxNum)
    {
        pageLabel.text = string.Format("{0}/{1}", currentNum, MaxNum);
    }

    private void OnClickOneMoreButton()
    {
        ExecuteGacha();
    }

    private void ExecuteGacha()
    {
        // Ignores taps while an earlier draw request is still running.
        if (task != null && !task.IsDone)
        {
            return;
        }

        var webAPIManager = WebAPIManager.GetInstance();
        var webAPI = webAPIManager.WebAPI;
        var api = webAPI.Interface;

        GACHA_DATA gachaData = SharedObjectManager.Get(Gacha.sharedKeyGachaData) as GACHA_DATA;
        GACHA_DRAW_TYPE_DATA gachaDrawTypeData = SharedObjectManager.Get(Gacha.sharedKeyGachaDrawTypeData) as GACHA_DRAW_TYPE_DATA;
        BOX_GACHA_DATA boxGachaInfo = SharedObjectManager.Get(Gacha.sharedKeyBoxGachaInfo) as BOX_GACHA_DATA;
        // Short funds block the draw here only for CP-cost draws.
        if (!GachaExecute.EnoughMoney(gachaDrawTypeData) && gachaDrawTypeData.cost_type == GACHA_COST_TYPE.CP)
        {
            GachaExecute.OpenNotEnoughMoneyDialog();
            return;
        }

        // On success the box count, gacha points and shared data are updated before the
        // performance scene loads.
        task = api.GachaExecuteAsync(webAPIManager.UserInfo.SelectedCharacterId, gachaData.code, gachaDrawTypeData.code)
            .OnComplete(t =>
            {
                if (t.IsCompleted)
                {
                    // The local box count is reduced only once the draw succeeded, and registered
                    // back.
                    if (boxGachaInfo != null)
                    {
                        boxGachaInfo.contents_num -= gachaDrawTypeData.draw_count;
                    }
                    webAPIManager.UserInfo.UseGachaPoints(gachaDrawTypeData, t.Result.ItemList.Count);
                    SharedObjectManager.Register(Gacha.sharedKeyGachaData, gachaData);
                    SharedObjectManager.Register(Gacha.sharedKeyGachaItemList, t.Result.ItemList);
                    SharedObjectManager.Register(Gacha.sharedKeyBoxGachaInfo, boxGachaInfo);
                    SceneSelector.LoadGachaPerformanceScene();
                }
            });

        webAPI.StartTask(task, ExecuteGacha);
    }
}
