/*
 * Draws a line chart of up to seven points by creating dot and line prefabs under a canvas and
 * recording each instance so Clear can destroy them. SetPoints maps each point to chart units,
 * with x running from 1 to 7 and y equal to value times 0.0005. DrawPoint and DrawLine multiply by
 * scale to get canvas positions. Each point also writes its date into the horizontal label for its
 * x slot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 折れ線グラフ描画.
/// 内部で独自の2次元座標を持つ.
/// </summary>
public class LineChart : MonoBehaviour {
    [SerializeField] private UILabel titleLabel;
    [SerializeField] private GameObject dotPrefab;
    [SerializeField] private GameObject linePrefab;
    [SerializeField] private GameObject canvas;
    [SerializeField] private List<UILabel> horizontalLabelList;
    [SerializeField] private List<UILabel> verticalLabelList;
    /// <summary>
    /// Canvas units per chart unit; the negative y makes larger values sit lower on the canvas.
    /// </summary>
    private Vector2 scale = new Vector2(87, -57);
    private static readonly int LineFillWidth = 5;
    private Vector2 prevPoint;
    private List<GameObject> canvansElementList = new List<GameObject>();

    void Awake() {
        Clear();
    }

    /// <summary>
    /// チャートタイトルを設定する.
    /// </summary>
    /// <param name="text">Text.</param>
    public void SetTitle(string text) {
        titleLabel.text = text;
    }

    /// <summary>
    /// 座標をセットする.
    /// このクラスの座標に適切に配置される.
    /// </summary>
    /// <param name="inList">In list.</param>
    public void SetPoints(List<IxreLix.Network.ChartPointInfo> inList) {
        if(inList == null) return;

        // Reversing a copy leaves the caller's list order unchanged.
        var list = new List<IxreLix.Network.ChartPointInfo>(inList);
        // 座標は左（x:1）から格納する
        list.Reverse();

        prevPoint = Vector2.zero;

        // 最古の x 座標を決める。
        int refarencePos = 1 + (7 - list.Count);

        for(var i=0; i<list.Count; i++) {
            IxreLix.Network.ChartPointInfo point = list[i];

            // 表示ポイント設定
            string pointText  = point.Value.ToString();
            if(point.OutOfRange) {
                pointText = "圏外";
            }

            // ポイントは 12000 を上限とする
            if(12000 < point.Value) {
                point.Value = 12000;
            }

          // 座標内での x,y座標を算出する。
            var newPoint = new Vector2(refarencePos, point.Value*0.0005f);
            DrawPoint(newPoint, pointText);

            if(0 < i) {
                DrawLine(prevPoint, newPoint);
            }

            prevPoint = newPoint;
            
          // 横軸ラベル設定
            UILabel hLabel = horizontalLabelList[refarencePos-1];
            hLabel.text = point.Date;

            refarencePos++;
        }
    }

    /// <summary>
    /// 今ある点を消してラベルを空にする
    /// </summary>
    public void Clear() {
        canvansElementList.ForEach(element => { DestroyImmediate(element); });
        horizontalLabelList.ForEach(label => { label.text = string.Empty; });
        SetTitle(string.Empty);
    }

    /// <summary>
    /// 座標に応じた位置に点を打つ
    /// </summary>
    /// <returns>The point.</returns>
    /// <param name="position">Position.</param>
    /// <param name="text">Text.</param>
    private GameObject DrawPoint(Vector2 position, string text = "") {
        GameObject dot = NGUITools.AddChild(canvas, dotPrefab);
        canvansElementList.Add(dot);

        dot.transform.localPosition = new Vector3(position.x * scale.x, position.y * scale.y, -5);
        
        UILabel label = dot.GetComponentInChildren<UILabel>();
        label.text = text;

        // Depth 11 keeps dots drawn above lines, which use depth 10.
        dot.GetComponentInChildren<UISprite>().depth = 11;

        // 低い位置にあるポイントの場合はラベルを点の下に表示する
        if(position.y < 0.5) {
            var labelPos = label.transform.localPosition;
            labelPos.y = -15;
            label.transform.localPosition = labelPos;
        }

        return dot;
    }

    /// <summary>
    /// 2点間に線を引く.
    /// </summary>
    /// <param name="from">From.</param>
    /// <param name="to">To.</param>
    private void DrawLine(Vector2 from, Vector2 to) {
        GameObject line = NGUITools.AddChild(canvas, linePrefab);
        canvansElementList.Add(line);

        // The line sprite is placed at the start point and stretched along its local x to the
        // canvas distance between the points. It is then rotated by the atan2 angle of their
        // difference.
        line.transform.localPosition = new Vector3(from.x * scale.x, from.y * scale.y, -5);
        line.GetComponent<UISprite>().depth = 10;

        Vector2 realFrom = ScaleXY(from);
        Vector2 realTo = ScaleXY(to);

        // 線の太さと長さ
        float width = Vector2.Distance(realFrom, realTo);
        line.transform.localScale = new Vector3(width, LineFillWidth, 1);

        // 線の回転
        Vector2 diff = realTo - realFrom;
        double rad = Math.Atan2(diff.y, diff.x); //ラジアン
        double degree = (360 / (2 * Math.PI)) * rad; // 度数値に変換
        line.transform.localRotation = Quaternion.Euler(0, 0, (float)degree);
    }

    /// <summary>
    /// XY座標でのスケーリングを行う.
    /// </summary>
    /// <returns>The X.</returns>
    /// <param name="point">Point.</param>
    private Vector2 ScaleXY(Vector2 point) {
        return new Vector2( point.x * scale.x, point.y * scale.y);
    }
}
