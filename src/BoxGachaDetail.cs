/*
 * Shows a box gacha's contents grouped by rarity and scrolls to a chosen rarity section. Open
 * fetches the box lineup only the first time a Gacha is set; later it just redisplays. Before any
 * layout the panel is hidden far off-screen by OutScreen. Initialize fills every rarity root,
 * TableReposition lays out the tables a frame later, and LoadFinished scrolls to the section and
 * puts the panel back where it was.
 */
using System.Collections;
using System.Collections.Generic;
using IxreLix.Network;
using Solleren.IteratorTasks;
using UnityEngine;

public class BoxGachaDetail : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private UITable table;

    [SerializeField]
    private List<GachaItemSeriesRoot> rarityList = new List<GachaItemSeriesRoot>();

    [SerializeField]
    GameObject draggablePanel;

    /// <summary>
    /// Rarity value LoadFinished scrolls to, compared with each GachaItemSeriesRoot.Rarity; when
    /// nothing matches, the scroll view is reset to its start.
    /// </summary>
    private int initPosition;
    public Gacha Gacha;

    /// <summary>
    /// Set by Initialize once the lineup has been applied, so later Open calls skip the request and
    /// reuse the loaded rows.
    /// </summary>
    private bool initialized;
    
    public void Open(int initPosition = 0)
    {
        this.initPosition = initPosition;
        
        // With no Gacha there is nothing to request, so the panel is only shown and scrolled, as
        // on a repeat open.
        if (initialized || Gacha == null)
        {
            var initialPosition = OutScreen();
            StartCoroutine(LoadFinished(initialPosition));
        }
        else
        {
            LoadDetailStatusAsync();
        }
    }

    private void LoadDetailStatusAsync()
    {
        var webApiManager = WebAPIManager.GetInstance();

        var webApi = webApiManager.WebAPI;
        var client = webApi.Interface;

        var task = client.BoxGachaContentsAsync(
                    webApiManager.UserInfo.SelectedCharacterId,
                    this.Gacha.GachaData.code)
                .OnComplete(t =>
                {
                    if (t.IsCompleted)
                    {
                        // Each box content entry is reduced to its Value, giving a list of ints
                        // that every rarity root reads.
                        var boxContentLineup = t.Result.BoxContents
                            .ConvertAll(x => x.Value);
                        Initialize(boxContentLineup);
                    }
                });
        // StartTask receives this same method as its second argument, so invoking that callback
        // issues the whole request again with the current character and gacha code.
        webApi.StartTask(task, LoadDetailStatusAsync);
    }

    private void Initialize(List<int> boxContentLineups)
    {
        initialized = true;
        
        // Every rarity root must be loaded before TableReposition runs, because the tables measure
        // the rows these calls create.
        foreach (var rarity in rarityList)
        {
            rarity.Load(Gacha.GachaData, boxContentLineups);
        }
        var initialPosition = OutScreen();
        StartCoroutine(TableReposition(initialPosition));
    }

    /// <summary>
    /// Hides the panel while its tables are built and returns the position to restore. The UIAnchor
    /// is disabled first so it cannot pull the panel back on-screen. The object is then activated
    /// at the far position, so layout runs without a visible jump.
    /// </summary>
    private Vector3 OutScreen()
    {
        gameObject.GetComponent<UIAnchor>().enabled = false;
        Vector3 initialPosition = transform.localPosition;
        transform.localPosition = new Vector3(9999.9f, 9999.9f, 9999.9f);
        gameObject.SetActive(true);
        return initialPosition;
    }

    IEnumerator LoadFinished(Vector3 initialPosition)
    {
        GachaItemSeriesRoot target = null;
        // There is no break, so if several roots share the rarity, the last one is used.
        foreach (var t in rarityList)
        {
            if (t.Rarity == initPosition)
            {
                target = t;
            }
        }

        var springPanel = draggablePanel.GetComponent<SpringPanel>();
        if (target != null)
        {
            // The spring target is the section's negated y minus 60. For example, a section at y =
            // -400 gives a target of 400 - 60 = 340.
            var adjustY = 60;
            springPanel.target.y = target.transform.localPosition.y * -1;
            springPanel.target.y -= adjustY;
            springPanel.enabled = true;
        }
        else
        {
            draggablePanel.GetComponent<UIScrollView>().ResetPosition();
        }
        // Waits one fixed update so the scroll has been applied before the panel returns to its
        // saved position.
        yield return new WaitForFixedUpdate();
        transform.localPosition = initialPosition;
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public IEnumerator TableReposition(Vector3 initialPosition)
    {
        // Skips a frame so the rows created by Load exist before they are measured. The inner
        // rarity tables are placed before the outer table, so the outer one uses their final
        // sizes.
        yield return null;
        foreach (var rarity in rarityList)
        {
            rarity.TableReposition();
        }
        table.Reposition();
        StartCoroutine(LoadFinished(initialPosition));
    }

    public void OnResetGacha()
    {
        Gacha.OnResetGacha();
        foreach (var gachaItemSeriesRoot in rarityList)
        {
            gachaItemSeriesRoot.OnResetGacha();
        }
    }
}
