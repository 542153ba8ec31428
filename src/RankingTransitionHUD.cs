/*
 * Hosts a ranking line chart that a toggle switch flips between the Week and Period data sets,
 * plus an opening transition and an optional back button. Week must be assigned before InitChart,
 * which draws it and builds its title. Each toggle change clears the chart and redraws the chosen
 * set with its stored title.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using IxreLix.Network;

public class RankingTransitionHUD : MonoBehaviour {
    public enum ButtonMode {
        Close,
        Back,
    }

    [SerializeField] private ToggleSwitch rankingSwitchRoot;
    [SerializeField] private LineChart lineChart;
    [SerializeField] private ScreenCover blackCover;
    [SerializeField] private GameObject backButton;

    public List<ChartPointInfo> Week { get; set; }
    public List<ChartPointInfo> Period { get; set; }

    private string weekChartTitle;
    private string periodChartTitle;
    private List<UITweener> tweenList;

    private void Awake() {
        // Every tweener under this object is gathered once, so ShowEffect can play them all
        // forward together.
        tweenList = new List<UITweener>(GetComponentsInChildren<UITweener>());
        blackCover.gameObject.SetActive(false);
    }

    private void Start() {
        rankingSwitchRoot.OnChange += delegate(ToggleSwitch.State state) {
            if(state == ToggleSwitch.State.Normal) {
                lineChart.Clear();
                lineChart.SetPoints(Week);
                lineChart.SetTitle(weekChartTitle);
                return;
            }

            if(state == ToggleSwitch.State.Toggle) {
                lineChart.Clear();
                lineChart.SetPoints(Period);
                lineChart.SetTitle(periodChartTitle);
                return;
            }
        };
    }

    /// <summary>
    /// チャートを初期化する.
    /// </summary>
    public void InitChart() {
        lineChart.SetPoints(Week);
        CreateTitleTexts();
        lineChart.SetTitle(weekChartTitle);
    }

    /// <summary>
    /// ボタン設定
    /// </summary>
    /// <param name="mode">Mode.</param>
    public void SetButtonMode(ButtonMode mode) {
        backButton.SetActive(mode == ButtonMode.Back);
    }

    /// <summary>
    /// 開く時のトランジション
    /// </summary>
    public void ShowEffect() {
        blackCover.gameObject.SetActive(true);
        tweenList.ForEach(delegate(UITweener tween) { tween.Play(true); });
    }

    private void OnClickCloseButton() {
        DestroyImmediate(this.gameObject);
    }

    /// <summary>
    /// チャートタイトルを作成する.
    /// </summary>
    private void CreateTitleTexts() {
        // The title uses the lowest Week value. If the first point holding that value is out of
        // range, the out-of-range text replaces the number. Week must not be null here, since
        // Select on null throws.
        var periodMin = Week.Select(info => info.Value).Min();
        var pointInfo = Week.Where(info => info.Value == periodMin).First();
        if(pointInfo.OutOfRange) {
            weekChartTitle = string.Format(TextManager.GetString("RANKING_TRANSITION_WEEK_CHART_TITLE"), "圏外");
        }
        else {
            weekChartTitle = string.Format(TextManager.GetString("RANKING_TRANSITION_WEEK_CHART_TITLE"), periodMin);
        }
        // Period gets an empty title, so switching to it shows no title text.
        periodChartTitle = string.Empty;
    }
}
