/*
 * Holds per-hole play records for one nightmare stage and per-hole best scores that persist as a
 * Base64 string. InitializeStageHoleRecords builds one play record and one best record for each
 * hole from the stage tables, then imports the saved bests. ExportHoleScoreRecords first merges
 * finished holes into the bests, then writes "strokes,points;" for each hole as UTF-8 text encoded
 * in Base64. CheckStageFailed compares a stroke count with the stage's stroke limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IxreLix.Network;

public class NightmareStageResultData
{
    public List<HoleRecord> holeRecords;
    public List<HoleScoreRecord> holeScoreRecords;
    public int stageCode;
    public bool isStageFinished;
    public bool isStageFailed;
    public int? bestStrokeCount;
    public int rewardStrokeCount;
    public bool initialReward;

    public int TotalStrokeCount {
        get { return holeRecords.Select(r => r.StrokeCount).Sum(); }
    }

    public int TotalPlayPoints {
        get { return holeRecords.Select(r => r.GetPlayPoints()).Sum(); }
    }

    /// <summary>
    /// holeNumber is 1-based. With 3 holes, 3 reads index 2 and 4 returns null.
    /// </summary>
    public HoleScoreRecord GetHoleScoreRecord(int holeNumber)
    {
        if (holeScoreRecords.Count < holeNumber) {
            return null;
        }
        return holeScoreRecords[holeNumber - 1];
    }
    
    public void CheckStageFailed(int strokeCount)
    {
        // The stage fails once strokes reach the limit: with a limit of 10, 10 strokes already
        // fails.
        isStageFailed = (strokeCount >= NightmareStageTable.GetStageData(stageCode).stroke_limit);
    }

    public void InitializeStageHoleRecords(int stageCode, NightmareStageRecordInfo stageRecord)
    {
        this.stageCode = stageCode;
        holeRecords = new List<HoleRecord>();
        holeScoreRecords = new List<HoleScoreRecord>();
        foreach (NIGHTMARE_STAGE_HOLE_DATA data in NightmareStageHoleTable.GetStageHoleDataList(stageCode)) {
            holeRecords.Add(new HoleRecord(data.GetHoleData()));
            holeScoreRecords.Add(new HoleScoreRecord());
        }
        // Without a saved record, bestStrokeCount stays null and every best keeps its default.
        if (stageRecord != null) {
            bestStrokeCount = stageRecord.StrokeCount;
            ImportHoleScoreRecords(stageRecord.HoleRecords);
        }
    }
    
    public string ExportHoleScoreRecords()
    {
        UpdateHoleScoreRecords();
        string buf = String.Empty;
        foreach (HoleScoreRecord record in holeScoreRecords) {
            // Two holes with bests of (4,120) and an unplayed default give "4,120;2147483647,0;"
            // before encoding.
            buf += String.Format("{0},{1};", record.strokeCount, record.playPoints);
        }
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(buf));
    }

    public class HoleScoreRecord
    {
        public int strokeCount;
        public int playPoints;

        public HoleScoreRecord()
        {
            // Int32.MaxValue marks "no score yet", so Math.Min accepts any real count and IsValid
            // is false until then.
            strokeCount = Int32.MaxValue;
        }
        
        public bool IsValid {
            get { return strokeCount < Int32.MaxValue; }
        }
    }

    private void ImportHoleScoreRecords(string base64)
    {
        byte[] data = Convert.FromBase64String(base64);
        string buf = Encoding.UTF8.GetString(data);
        // Empty entries are dropped, so the trailing ';' adds no record. Entries beyond the hole
        // count are ignored, entries without exactly two parts keep their defaults, and a part
        // that fails to parse writes 0.
        string[] records = buf.Split(new char[]{';'}, StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < records.Length; ++i) {
            if (i >= holeScoreRecords.Count) {
                break;
            }
            string[] components = records[i].Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
            if (components.Length != 2) {
                continue;
            }
            HoleScoreRecord record = holeScoreRecords[i];
            Int32.TryParse(components[0], out record.strokeCount);
            Int32.TryParse(components[1], out record.playPoints);
        }
    }

    private void UpdateHoleScoreRecords()
    {
        // Merging stops at the first unfinished hole. Strokes keep the lower value and points the
        // higher, so bests of 5/100 and a play of 4/90 give 4/100, which may come from different
        // plays.
        for (int i = 0; i < holeRecords.Count; ++i) {
            if (i >= holeScoreRecords.Count) {
                break;
            }
            // ホールが完走してない場合は、それ以前のホールもベスト更新はありえない
            //（スコアの引継ぎが完了してた場合は可能性がある。）
            HoleRecord holeRecord = holeRecords[i];
            if (!holeRecord.IsFinished()) {
                break;
            }
            HoleScoreRecord record = holeScoreRecords[i];
            record.strokeCount = Math.Min(record.strokeCount, holeRecord.StrokeCount);
            record.playPoints = Math.Max(record.playPoints, holeRecord.GetPlayPoints());
        }
    }
}
