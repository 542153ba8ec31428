/*
 * Drives scene changes through a temporary loader object. Most static Load methods call LoadScene,
 * which creates a SceneSelector, stores the target scene and options on it, and keeps it in the
 * static instance. That object's Start coroutine moves to the Loading scene while keeping itself
 * alive, shows the loading UI and optional tips, and saves any registered character equipment.
 * Only then does it load the target asynchronously, choose background music, and optionally close
 * the loading UI. Otherwise, a caller must later call CloseNowLoading. The Is methods report the
 * current scene, but only while no over-cover scene is open.
 */
namespace Eagle
{
using IxreLix.Network;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SceneSelector : MonoBehaviour
{
    public string baseSceneName = string.Empty;
    public string nextSceneName = string.Empty;
    /// <summary>
    /// When false, the loading UI stays up after the target scene loads, until CloseNowLoading is
    /// called.
    /// </summary>
    private bool autoCloseLoading = true;
    private bool isChangeFrame;
    private bool showTips;
    private GameObject nowLoadingObject;
    private LoadingProgressBar progressBar;
    private NPCWindow tipsWindow;
    /// <summary>
    /// Last shown tip id, passed to GetRandomTipsId when the next tip is picked.
    /// </summary>
    private int tipsId;
    /// <summary>
    /// The one active loader; while it is set, further LoadScene calls are ignored.
    /// </summary>
    private static SceneSelector instance;

    private IEnumerator Start()
    {
        // Set by LoadScene, so this object survives the switch to the Loading scene, and the yield
        // lets that switch happen before the UI is built.
        if (this.isChangeFrame)
        {
            UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
            UnityEngine.Application.LoadLevel("Loading");
            yield return 0;
        }
        this.ShowNowLoading();
        yield return 0;
        this.ShowTipsWindow();
        // The target load starts only once equipment saving calls back; the coroutine runs on this
        // object, which persists across loads.
        this.SaveCharacterEquipment(() => base.StartCoroutine(this.LoadNextLevelAsync()));
    }

    private void ShowNowLoading()
    {
        this.nowLoadingObject = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("UIs/Loading/Loading UI")) as GameObject;
        // Kept alive through the target scene load until CloseNowLoading destroys it.
        UnityEngine.Object.DontDestroyOnLoad(this.nowLoadingObject);
        this.progressBar = this.nowLoadingObject.GetComponentInChildren<LoadingProgressBar>();
    }

    private void ShowTipsWindow()
    {
        if (!this.showTips)
        {
            return;
        }
        // When tips are cycled, the open tip is closed before another is picked.
        if (this.tipsWindow != null)
        {
            this.tipsWindow.Close();
        }
        this.tipsId = MasterDataManager.Instance.Get<NPCWindowTable>().GetRandomTipsId(this.tipsId);
        // A negative id means no tip is available, so no window opens.
        if (this.tipsId < 0)
        {
            return;
        }
        // The tip window is attached to the first camera tagged Loading.
        Camera firstOrDefault = (from c in Camera.allCameras
            where c.gameObject.tag == "Loading"
            select c).FirstOrDefault<Camera>();
        tipsWindow = NPCWindow.Open(this.tipsId, firstOrDefault.transform, base.gameObject, NPCWindow.DepthMode.Dialog);
        this.tipsWindow.SetBackButtonEnable(true);
    }

    /// <summary>
    /// Cycles to another tip by rerunning ShowTipsWindow.
    /// </summary>
    private void OnYesButtonClick()
    {
        this.ShowTipsWindow();
    }

    private void SaveCharacterEquipment(Action next)
    {
        // With no registered equipment, the continuation runs at once. Otherwise, the registration
        // is cleared before the write, and the write receives the continuation.
        CharacterEquipmentInfo registeredEquipmentInfo = CharacterEquipmentInfo.GetRegisteredEquipmentInfo();
        if (registeredEquipmentInfo == null)
        {
            if (next != null)
            {
                next();
            }
        }
        else
        {
            CharacterEquipmentInfo.UnregisterEquipmentInfo();
            registeredEquipmentInfo.WriteCharacterEquipmentInfo(next);
        }
    }

    private IEnumerator LoadNextLevelAsync()
    {
        // Unused assets are released before the next scene begins loading.
        UnityEngine.Resources.UnloadUnusedAssets();
        AsyncOperation async = UnityEngine.Application.LoadLevelAsync(this.nextSceneName);
        // Polled once per frame until the async load reports completion.
        while (!async.isDone)
        {
            yield return 0;
        }
        // The music choice depends on the newly loaded scene: stopped on the title, left as is on
        // golf courses, and the main menu track elsewhere. Each check returns false while an
        // over-cover scene is open.
        if (IsTitle())
        {
            Sounds.BGM.Stop();
        }
        else if (!IsGolfCourse())
        {
            Sounds.BGM.MainMenu.Play(1f);
        }
        if (this.autoCloseLoading)
        {
            CloseNowLoading();
        }
    }

    /// <summary>
    /// Defaults: close the loading UI automatically and show no tips.
    /// </summary>
    private static void LoadScene(string nextSceneName)
    {
        LoadScene(nextSceneName, true, false);
    }

    private static void LoadScene(string nextSceneName, bool autoCloseLoading, bool showTips)
    {
        // Ignored while another load is active or an update is pending, so at most one loader
        // exists at a time.
        if ((instance != null) || UpdateDialog.NeedUpdate)
        {
            return;
        }
        // Pending image loads are cancelled and the image cache emptied before the scene changes.
        ImageLoader.CancelLoadImages();
        ImageLoader.ClearImageCache();
        // The component's Start runs on a later frame, so the fields assigned below are already
        // set when it reads them.
        GameObject obj = new GameObject("LoadingParamObject", new Type[] { typeof(SceneSelector) });
        instance = obj.GetComponent<SceneSelector>();
        // Records the scene being left.
        instance.baseSceneName = UnityEngine.Application.loadedLevelName;
        instance.nextSceneName = nextSceneName;
        instance.isChangeFrame = true;
        instance.autoCloseLoading = autoCloseLoading;
        instance.showTips = showTips;
    }

    /// <summary>
    /// Does nothing when no load is active. Otherwise, it closes the tip, destroys the loading UI
    /// and the loader object, and clears instance so a new load can begin.
    /// </summary>
    public static void CloseNowLoading()
    {
        if (instance == null)
        {
            return;
        }
        if (instance.tipsWindow != null)
        {
            instance.tipsWindow.Close();
        }
        if (instance.nowLoadingObject != null)
        {
            UnityEngine.Object.Destroy(instance.nowLoadingObject);
        }
        UnityEngine.Object.Destroy(instance.gameObject);
        instance = null;
    }

    /// <summary>
    /// True only from ShowNowLoading until CloseNowLoading for the active loader.
    /// </summary>
    public static bool NowLoading()
    {
        return ((instance != null) && (instance.nowLoadingObject != null));
    }

    /// <summary>
    /// Ignored when there is no loader or no progress bar.
    /// </summary>
    public static void ActivateProgressBar()
    {
        if ((instance == null) || (instance.progressBar == null))
        {
            return;
        }
        instance.progressBar.SetActive(true);
    }

    public static void LoadTitle()
    {
        LoadScene("Title");
    }

    public static bool IsTitle()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "Title"));
    }

    public static void LoadCharacterSelect()
    {
        LoadScene("CharacterSelect");
    }

    public static void LoadMainMenu()
    {
        LoadScene("MainMenu", false, false);
    }

    /// <summary>
    /// Loads directly, without the loading UI, the equipment save or the single-loader check in
    /// LoadScene.
    /// </summary>
    public static void LoadNightmareBreak()
    {
        UnityEngine.Application.LoadLevel("NightmareBreak");
    }

    public static bool IsMainMenu()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "MainMenu"));
    }

    /// <summary>
    /// Stores the hole info under its type name for later lookup.
    /// </summary>
    private static void SetGolfCourse(CharacterHoleInfo holeInfo)
    {
        SharedObjectManager.Register(holeInfo);
    }

    public static void LoadGolfCourseScene()
    {
        LoadScene("GolfCourse", false, true);
    }

    public static bool IsGolfCourse()
    {
        // Matched by suffix, so any scene name ending in GolfCourse counts.
        return (!AnyOverCoverSceneOpened() && UnityEngine.Application.loadedLevelName.EndsWith("GolfCourse"));
    }

    public static void LoadTeamEvent()
    {
        LoadScene("TeamEvent", false, false);
    }

    public static bool IsTeamEvent()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "TeamEvent"));
    }

    public static void LoadLockerRoom()
    {
        LoadScene("LockerRoom", false, false);
    }

    public static void LoadVisualLockerRoom()
    {
        LoadScene("VisualLockerRoom", false, false);
    }

    public static bool IsLockerRoom()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "LockerRoom"));
    }

    public static bool IsVisualLockerRoom()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "VisualLockerRoom"));
    }

    /// <summary>
    /// The gacha code is stored under a key before the scene load begins.
    /// </summary>
    public static void LoadGacha(int defaultGachaCode = 0)
    {
        SharedObjectManager.Register("DefaultGachaCode", defaultGachaCode);
        LoadScene("Gacha", false, false);
    }

    public static bool IsGacha()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "Gacha"));
    }

    public static bool IsGachaResult()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "GachaResult"));
    }

    /// <summary>
    /// The five golf course loaders differ only in the mode number handed to LoadGolfCourse, from 0
    /// to 4.
    /// </summary>
    public static void LoadSinglePlayGolfCourse(CharacterHoleInfo holeInfo)
    {
        LoadGolfCourse(holeInfo, 0);
    }

    public static void LoadReplayBattleGolfCourse(CharacterHoleInfo holeInfo)
    {
        LoadGolfCourse(holeInfo, 1);
    }

    public static void LoadTrialStageGolfCourse(CharacterHoleInfo holeInfo)
    {
        LoadGolfCourse(holeInfo, 2);
    }

    public static void LoadNightmareGolfCourse(CharacterHoleInfo holeInfo)
    {
        LoadGolfCourse(holeInfo, 3);
    }

    public static void LoadRealtimeBattleGolfCourse(CharacterHoleInfo holeInfo)
    {
        LoadGolfCourse(holeInfo, 4);
    }

    /// <summary>
    /// Mode and hole info are set first; LoadGolfCourseScene then loads with tips shown and the
    /// loading UI left open.
    /// </summary>
    private static void LoadGolfCourse(CharacterHoleInfo holeInfo, int gameMode)
    {
        GameMode.Mode = gameMode;
        SetGolfCourse(holeInfo);
        LoadGolfCourseScene();
    }

    public static void LoadCourseSelect()
    {
        // Course select always resets the game mode to 0.
        GameMode.Mode = 0;
        LoadScene("CourseSelect", false, false);
    }

    public static bool IsCourseSelect()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "CourseSelect"));
    }

    public static void LoadHoleSelect()
    {
        // A full-stamina notification is requested before the hole select load.
        new PushNotification().FullStamina();
        LoadScene("HoleSelect");
    }

    public static bool IsHoleSelect()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "HoleSelect"));
    }

    public static bool IsReplayHoleSetSelect()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "ReplayHoleSetSelect"));
    }

    public static void LoadReplayHoleSetSelect()
    {
        new PushNotification().FullStamina();
        // The same scene is loaded with EventMode None here and Tournament in
        // LoadTournamentReplayHoleSetSelect.
        EventMode.Mode = EventMode.Category.None;
        LoadScene("ReplayHoleSetSelect");
    }

    public static void LoadTournamentReplayHoleSetSelect()
    {
        EventMode.Mode = EventMode.Category.Tournament;
        LoadScene("ReplayHoleSetSelect");
    }

    public static void LoadComposition()
    {
        LoadScene("Composition", false, false);
    }

    public static bool IsComposition()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "Composition"));
    }

    public static void LoadGuild()
    {
        // The three Guild loaders differ only in shared keys: guild id removed, guild id set, or
        // guild id removed plus STATE_OF_START set to 1.
        SharedObjectManager.Unregister(GuildInfo.displayGuildIdKey);
        LoadScene("Guild", false, false);
    }

    public static void LoadGuild(int guildId)
    {
        SharedObjectManager.Register(GuildInfo.displayGuildIdKey, guildId);
        LoadScene("Guild", false, false);
    }

    public static void LoadGuildWithOtherTeam()
    {
        SharedObjectManager.Unregister(GuildInfo.displayGuildIdKey);
        SharedObjectManager.Register("STATE_OF_START", 1);
        LoadScene("Guild", false, false);
    }

    public static bool IsGuild()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "Guild"));
    }

    public static void LoadReplayBattleMatching(int mode)
    {
        GameMode.Mode = mode;
        LoadScene("ReplayBattleMatching", false, false);
    }

    public static bool IsReplayBattleMatching()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "ReplayBattleMatching"));
    }

    /// <summary>
    /// Like LoadGachaResultScene, this loads directly and skips the loading UI and LoadScene's
    /// checks.
    /// </summary>
    public static void LoadGachaPerformanceScene()
    {
        UnityEngine.Application.LoadLevel("GachaPerformance");
    }

    public static void LoadGachaResultScene()
    {
        UnityEngine.Application.LoadLevel("GachaResult");
    }

    public static void LoadEvent()
    {
        LoadScene("Event", false, false);
    }

    public static void LoadEventRankingScene()
    {
        LoadScene("EventRanking", false, false);
    }

    public static void LoadPresentBox()
    {
        LoadScene("PresentBox", false, false);
    }

    public static void LoadCodeInput()
    {
        LoadScene("CodeInput");
    }

    public static bool IsCodeInput()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "CodeInput"));
    }

    public static bool IsPresentBox()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "PresentBox"));
    }

    public static void LoadNotice()
    {
        LoadScene("Notice");
    }

    public static bool IsNotice()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "Notice"));
    }

    public static void LoadCloset()
    {
        LoadScene("Closet", false, false);
    }

    public static bool IsCloset()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "Closet"));
    }

    /// <summary>
    /// Opens the shop overlay instead of loading a scene, after storing the default and depth modes
    /// under keys.
    /// </summary>
    public static void LoadItemShop(ShopHUD.Mode defaultMode = 0, Action onClose = null, ShopHUD.DepthMode defaultDepthMode = 0)
    {
        SharedObjectManager.Register("ShopDefaultMode", defaultMode);
        SharedObjectManager.Register("ShopDepthMode", defaultDepthMode);
        ShopHUD.Open(onClose);
    }

    /// <summary>
    /// Same as LoadItemShop, except that the default mode is CPShop.
    /// </summary>
    public static void LoadCPShop(ShopHUD.Mode defaultMode = ShopHUD.Mode.CPShop, Action onClose = null, ShopHUD.DepthMode defaultDepthMode = 0)
    {
        SharedObjectManager.Register("ShopDefaultMode", defaultMode);
        SharedObjectManager.Register("ShopDepthMode", defaultDepthMode);
        ShopHUD.Open(onClose);
    }

    public static bool IsItemShop()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "ItemShop"));
    }

    /// <summary>
    /// Opens a window; no scene is loaded.
    /// </summary>
    public static void LoadStampEquip(Action onClose = null)
    {
        StampEquipPresenter.Instance.OpenWindow(onClose);
    }

    public static bool IsStampEquip()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "StampEquip"));
    }

    public static void LoadConfig()
    {
        LoadScene("Config");
    }

    public static bool IsConfig()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "Config"));
    }

    public static void LoadRanking()
    {
        LoadScene("Ranking");
    }

    public static bool IsRanking()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "Ranking"));
    }

    public static void LoadRankingDetails()
    {
        LoadScene("RankingDetails");
    }

    public static bool IsRankingDetails()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "RankingDetails"));
    }

    public static void LoadAvatarCustomize()
    {
        LoadScene("AvatarCustomize");
    }

    public static bool IsAvatarCustomize()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "AvatarCustomize"));
    }

    public static void LoadTradeShop()
    {
        LoadScene("TradeShop");
    }

    public static bool IsTradeShop()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "TradeShop"));
    }

    public static void LoadTrial()
    {
        LoadScene("Trial", false, false);
    }

    public static bool IsTrial()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "Trial"));
    }

    public static void LoadTrialEvent()
    {
        LoadScene("TrialEvent", false, false);
    }

    public static bool IsTrialEvent()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "TrialEvent"));
    }

    public static void LoadNightmare()
    {
        LoadScene("Nightmare", false, false);
    }

    public static bool IsNightmare()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "Nightmare"));
    }

    public static void LoadReplayBattleSeason2()
    {
        LoadScene("ReplayBattleSeason2", true, false);
    }

    public static bool IsReplayBattleSeason2()
    {
        return (!AnyOverCoverSceneOpened() && (UnityEngine.Application.loadedLevelName == "ReplayBattleSeason2"));
    }

    public static void LoadRealtimeLobby()
    {
        LoadScene("RealtimeLobby", false, false);
    }

    public static void LoadRealtimeRoom()
    {
        LoadScene("RealtimeRoom", false, false);
    }

    /// <summary>
    /// Every Is method returns false while any over-cover scene is open, whatever scene is loaded.
    /// </summary>
    private static bool AnyOverCoverSceneOpened()
    {
        return OverCoverSceneBase.AnyOpened();
    }

    public static void LoadActivation()
    {
        LoadScene("Activation");
    }
    
    public static bool IsActivation()
    {
        return ((!AnyOverCoverSceneOpened()) && (UnityEngine.Application.loadedLevelName == "Activation"));
    }
}
}
