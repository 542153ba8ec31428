using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds the ball path as timed points in ascending time order, starting at 0, together with the
/// time of the first landing.
/// </summary>
public class RecordedShot {
    /// <summary>
    /// Shotのログ押さえておくクラス
    /// これ記録しとけばトレース再生できる
    /// </summary>

    /// <summary>ボールの軌道情報</summary>
    public List<TimePoint> PointList { get;  set; }
    /// <summary>初着地時間</summary>
    public float TimeToLanding { get; set; }

    public RecordedShot()
    {
        this.PointList = new List<TimePoint>();
    }

    /// <summary>
    /// 記録の後方から現在までの間隔で、指定した間隔に最も近づくインデックスを返す
    /// 間隔には上限がないので、0が指定されると、終点のインデックスを返す
    /// </summary>
    public int GetLastTimeIndex(float timeOffset = 0f)
    {
        // 時間が過ぎていったらカウントする値
        float offset_ = 0f;
        // 何コマ遡ればよいか
        int indexOffset = 0;

        // SKIP用処理
        // レコードを保存しているリストの後ろから、時刻timeToEndを経過するまで処理を続けることで
        // スキップ終了時刻を求める
        float prevTime = GetLast().time;
        // Walks back from the end, adding up the gaps, until at least timeOffset seconds are
        // covered. Example: times 0, 1, 2, 3 with an offset of 1.5 gives index 1.
        for (int i = this.PointList.Count - 1; i >= 0; i--) {
            // コマの時刻を計算しタイムアウトしていたらbreak
            offset_ += prevTime - this.PointList[i].time;   //調査もとめるには前の時刻が必要
            if (offset_ >= timeOffset) {
                break;
            }

            prevTime = this.PointList[i].time;      // 現在ループ用に保存しておく
            indexOffset++;
        }

        // The last point walked past is the one reached; with offset 0 the first step breaks at
        // once and the last index is returned.
        return this.PointList.Count - indexOffset - 1;
    }
    public TimePoint GetFirst()
    {
        return this.PointList[0];
    }

    public TimePoint GetLast()
    {
        // An empty list throws here, and so does GetLastTimeIndex.
        return this.PointList[this.PointList.Count - 1];
    }

    public void AddPoint(TimePoint point)
    {
        this.PointList.Add(point);
    }

    public void AddPoint(float time, Vector3 position)
    {
        this.AddPoint(new TimePoint(){ time = time, point = position});
    }

    public struct TimePoint
    {
        public float time;
        public Vector3 point;
    }
}
