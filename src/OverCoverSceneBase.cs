/*
 * Base for full-screen UI overlays such as shop menus, shown over the current scene without a
 * scene change. Start builds a header under the 2D camera and reuses or creates the guild chat UI.
 * Overlays made with CreateObject carry a shared tag so they can be found with GetInstances.
 * Resume shows this overlay, hides the other tagged overlays, and adds an action to onDestroy that
 * shows them again when this one is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eagle.UI;
using UnityEngine;

/// <summary>
/// 全画面を覆うScene(ShopMenuなど)
/// 毎回起動時にBootSceneに戻るのを避けるためにBase化
/// シーンの切り替えが入るわけではない
/// </summary>
public class OverCoverSceneBase : UIBehaviour, ISuspendable
{
    private static readonly string GameObjectTag = "OverCoverScene";
    [SerializeField]
    protected UICamera camera2D;
    [SerializeField]
    private GameObject headerPrefab;
    private GameObject nowLoadingObject;

    public Action onDestroy;
    protected HeaderUI headerUI;
    protected GuildChatUI guildChatUI;

    /// <summary>
    /// Unity's overloaded null check makes this false once the object has been destroyed.
    /// </summary>
    public virtual bool Opened { get { return this != null && this.gameObject.activeInHierarchy; } }

    protected virtual void Start()
    {
        this.Load2DUIObjects();
    }

    public OverCoverSceneBase()
    {
    }

    private void OnDestroy()
    {
        if (onDestroy != null)
        {
            // Resume adds to this the action that shows the overlays it hid.
            onDestroy.Invoke();
        }
    }

    // private workflows ----------------------------------------------
    /// <summary>
    /// BackKeyが押されたタイミングで呼ばれる。
    /// </summary>
    private void OnPressReturnButton()
    {
        // Destroying runs OnDestroy, which re-shows any overlays hidden by Resume.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// 非ユーザー操作インジケーターを表示する
    /// </summary>
    protected GameObject ShowNowLoading()
    {
        // Only the newest indicator is kept, so calling this twice leaves DestroyNowLoading unable
        // to remove the first one.
        nowLoadingObject = (Instantiate(Resources.Load("UIs/Loading/Loading UI")) as GameObject);
        return nowLoadingObject;
    }

    protected void DestroyNowLoading()
    {
        Destroy(nowLoadingObject);
    }

    /// <summary>
    /// header生成
    /// </summary>
    /// <returns>The header.</returns>
    private HeaderUI CreateHeader()
    {
        GameObject ui = LoadChildUIFromPrefab(camera2D.transform, headerPrefab);
        // Moves the header's Header and Menu layers to the shop-specific depths.
        DepthDictionary.ChangeSortingLayerAndDepth(ui, "Header", "HeaderOnShop");
        DepthDictionary.ChangeSortingLayerAndDepth(ui, "Menu", "SubMenuOnShop");
        return ui.GetComponent<HeaderUI>();
    }

    /// <summary>
    /// Chat周りの設定
    /// </summary>
    /// <returns>The linkage.</returns>
    private GuildChatUI SetUpChatUI()
    {
        // Reuses a chat UI already in the scene so a second one is not created.
        GuildChatUI chat = FindObjectOfType<GuildChatUI>();
        if (chat == null)
        {
            GameObject go = LoadChildUI(camera2D.transform, GuildChatUI.chatUIPath);
            chat = go.GetComponent<GuildChatUI>();
        }
        return chat;
    }

    protected virtual void Load2DUIObjects()
    {
        this.headerUI = this.CreateHeader();
        this.guildChatUI = this.SetUpChatUI();
    }

    public virtual ISuspendable Suspend()
    {
        return this.Activate(false);
    }

    public virtual ISuspendable Resume()
    {
        if (Resumable())
        {
            // Each call adds another action, so every overlay hidden by any Resume call is shown
            // again when this one is destroyed.
            onDestroy += Resume(SuspendOthers());
        }
        return this.Activate(true);
    }

    protected virtual List<ISuspendable> SuspendOthers()
    {
        // FindGameObjectsWithTag returns only active objects, so overlays that are already hidden
        // are not suspended again.
        var shops = GetInstances().Where(i => i != this);
        return Suspend(shops);
    }

    private static Action Resume(List<ISuspendable> scenes)
    {
        return () =>
        {
            foreach (var shop in scenes)
            {
                // Skips overlays destroyed while hidden.
                if (shop != null && shop.Resumable())
                {
                    shop.Resume();
                }
            }
        };
    }

    private static List<ISuspendable> Suspend(IEnumerable<ISuspendable> suspendables)
    {
        var list = new List<ISuspendable>();
        foreach (var s in suspendables)
        {
            list.Add(s.Suspend());
        }
        return list;
    }

    public bool Resumable()
    {
        return this != null && this.gameObject != null;
    }

    private ISuspendable Activate(bool isResume = true)
    {
        if (this.gameObject != null)
        {
            // Suspend passes false to hide the object; Resume passes true.
            this.gameObject.SetActive(isResume);
        }
        return this;
    }

    protected static GameObject CreateObject(string prefabPath)
    {
        var go = Instantiate(Resources.Load(prefabPath)) as GameObject;
        // The tag is what lets GetInstances and AnyOpened find this overlay.
        go.tag = GameObjectTag;
        return go;
    }

    /// <summary>
    /// GameObjectTagが付いたgameObjectを全取得して、その中の
    /// ISuspendableのインスタンスを返す
    /// </summary>
    /// <returns>The instances.</returns>
    private static IEnumerable<ISuspendable> GetInstances()
    {
        return GameObject.FindGameObjectsWithTag(GameObjectTag)
        .Select(g => g.GetComponent(typeof(ISuspendable)) as ISuspendable);
    }

    public static bool AnyOpened()
    {
        return GetInstances().Any(i => i.Opened);
    }
}
