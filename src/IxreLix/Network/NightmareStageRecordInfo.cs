/*
 * Carries a nightmare stage best record through LitJson. Create reads the nullable stroke count
 * and the encoded hole record text, and CreateList, Parse and ParseList wrap it for arrays and raw
 * text. ToString writes both keys back as JSON. The hole record text is stored exactly as
 * received, with no decoding here.
 */
using System;
using System.Collections.Generic;

namespace IxreLix.Network {
    /// <summary>
    /// A character's best record of a nightmare stage.
    /// </summary>
    [Serializable]
    public class NightmareStageRecordInfo {
        public NightmareStageRecordInfo() { }
        public NightmareStageRecordInfo(int? strokeCount, string holeRecords) {
            StrokeCount = strokeCount;
            HoleRecords = holeRecords;
        }
        /// <summary>
        /// The best stroke count; null before the stage was finished.
        /// </summary>
        public int? StrokeCount { get; set; }
        /// <summary>
        /// Per hole "strokes,points;" as Base64 UTF-8 text (NightmareStageResultData).
        /// </summary>
        public string HoleRecords { get; set; }
        /// <summary>
        /// A missing stroke count is written as JSON null, not 0, so a round trip through Parse
        /// keeps it null.
        /// </summary>
        public override string ToString() {
            var fields = new[] {
                "\"strokeCount\":" + (StrokeCount.HasValue ? StrokeCount.Value.ToString() : "null"),
                "\"holeRecords\":" + (HoleRecords != null ? new LitJson.JsonData(HoleRecords).ToJson() : "null")
            };
            return "{" + string.Join(",", fields) + "}";
        }
        /// <summary>
        /// Null input gives null. A missing or JSON-null strokeCount leaves StrokeCount null, which
        /// is distinct from a recorded 0.
        /// </summary>
        public static NightmareStageRecordInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new NightmareStageRecordInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("strokeCount", out jd) && jd != null) {
                // The explicit int cast throws if the JSON holds another type. The int is then
                // widened to int? implicitly.
                dat.StrokeCount = (int)jd;
            }
            if (jsonData.TryGetValue("holeRecords", out jd) && jd != null) {
                dat.HoleRecords = (string)jd;
            }
            return dat;
        }
        /// <summary>
        /// A null argument yields null rather than an empty list.
        /// </summary>
        public static List<NightmareStageRecordInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<NightmareStageRecordInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static NightmareStageRecordInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<NightmareStageRecordInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
