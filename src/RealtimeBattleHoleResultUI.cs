/*
 * Builds the hole-by-hole result table for every player in a realtime battle and calls the caller
 * back after a fixed 3 seconds. ShowRealtimeBattleResult reads the shared hole info and the
 * ordered player list, starts the table-building coroutine, and separately starts the timed wait
 * for the callback. The table is built while its panel is moved off-screen: a header, one row per
 * hole (filled only up to the current hole), and a footer, then a layout pass a frame later, then
 * the panel is moved back. ResetTable destroys the table's children; without it, rows from earlier
 * builds remain under the table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Eagle;
using Eagle.Realtime;
using IxreLix.Network;

/// <summary>
/// リアルタイムバトルの1ホール結果表示
/// </summary>
public class RealtimeBattleHoleResultUI : Eagle.UI.UIBehaviour
{
    [SerializeField]
    private UITable resultTable;
    [SerializeField]
    private GameObject holeResultPanel;

    private Action onFinished;

    /// <summary>
    /// Prefab path prefix that LoadChildUI combines with the header, row and footer prefab names.
    /// </summary>
    private readonly string basePath = "UIs/GolfCourseHUD/2DParts/Realtime/";

    /// <summary>
    /// テーブル初期化
    /// </summary>
    public void ResetTable()
    {
        foreach (Transform child in resultTable.transform)
        {
            // Unity's Destroy takes effect at the end of the frame, so the old children are still
            // present for the rest of this frame.
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// プレイヤー全員分のストロークを表示
    /// </summary>
    public void ShowRealtimeBattleResult(Action onFinished)
    {
        var holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
        var players = RealtimeManager.Instance.Room.PullOrderedPlayerList();
        StartCoroutine(LoadTable(players, holeInfo.GetHoleCount(), holeInfo.CurrentHoleSetIndex));

        // Each call replaces the previous callback; each wait runs only the callback set for its call.
        this.onFinished = onFinished;

        // The wait does not depend on LoadTable, so the callback runs 3 seconds after this call
        // whether or not the table has finished.
        StartCoroutine(WaitAndRunFinish());
    }

    /// <summary>
    /// 自動で消えて続行できるように
    /// </summary>
    /// <returns></returns>
    IEnumerator WaitAndRunFinish()
    {
        var callback = onFinished;
        yield return new WaitForSeconds(3f);
        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// テーブルヘッダー追加
    /// </summary>
    private void AddTableHeader(IList<RealtimePlayer> players)
    {
        var headerGO = base.LoadChildUI(resultTable.transform, basePath + "1 - Hole Result Name");

        var holeResultName = headerGO.GetComponent<RealtimeHoleResultName>();
        holeResultName.SetPlayerNames(players);
    }

    /// <summary>
    /// テーブルフッター追加
    /// </summary>
    private void AddTableFooter(IList<RealtimePlayer> players)
    {
        var footerGO = base.LoadChildUI(resultTable.transform, basePath + "3 - Hole Result Totalscore");

        var holeResultTotalscore = footerGO.GetComponent<RealtimeHoleResultTotalscore>();
        holeResultTotalscore.SetupTableFooter(players);
    }

    /// <summary>
    /// テーブルの完成まで一フレームかかるため、修正
    /// </summary>
    /// <param name="players"></param>
    /// <param name="holeCount"></param>
    /// <param name="current"></param>
    /// <returns></returns>
    IEnumerator LoadTable(IList<RealtimePlayer> players, int holeCount, int current)
    {
        var initPosition = this.holeResultPanel.transform.localPosition;
        // Moves the panel far out of view so the half-built table is not seen before it is
        // repositioned.
        this.holeResultPanel.transform.localPosition = new Vector3(9999.9f, 9999.9f, 9999.9f);

        this.AddTableHeader(players);

        for (var holeNum = 1; holeNum <= holeCount; holeNum++)
        {
            var holeResultGO = base.LoadChildUI(resultTable.transform, basePath + "2 - Hole Result");
            // Gives each row a distinct, zero-padded name; for example, hole 3 becomes "2 - 03 -
            // Hole Result".
            holeResultGO.name = string.Format("2 - {0:D2} - Hole Result", holeNum);

            var holeResult = holeResultGO.GetComponent<RealtimeHoleResult>();

            // current is a zero-based hole index, so with current 2 holes 1–3 are filled and later
            // rows stay blank.
            if (holeNum <= current + 1)
            {
                holeResult.SetupHole(holeNum, players);
            }
        }

        this.AddTableFooter(players);

        yield return new WaitForEndOfFrame();

        // Waits a frame so the newly added children exist before the table lays them out.
        resultTable.Reposition();

        yield return new WaitForEndOfFrame();

        // Restores the panel only after one more frame, once the repositioned layout has been
        // applied.
        this.holeResultPanel.transform.localPosition = initPosition;
    }
}
