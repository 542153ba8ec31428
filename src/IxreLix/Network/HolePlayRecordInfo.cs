using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace IxreLix.Network {
    /// <summary>
    /// One recorded play of a hole: the conditions it was played under and its shots, replayed by an
    /// opponent.
    /// </summary>
    [Serializable]
    public class HolePlayRecordInfo {
        public HolePlayRecordInfo() { }
        public HolePlayRecordInfo(int id, int characterId, int cupPosition, float windDirection, float windForce, List<ShotRecordInfo> shotRecords) {
            Id = id;
            CharacterId = characterId;
            CupPosition = cupPosition;
            WindDirection = windDirection;
            WindForce = windForce;
            ShotRecords = shotRecords;
        }
        /// <summary>
        /// 0 means no recorded play.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// The character who played the record.
        /// </summary>
        public int CharacterId { get; set; }
        /// <summary>
        /// The green type (cup position) the hole was played with.
        /// </summary>
        public int CupPosition { get; set; }
        /// <summary>
        /// Wind angle, as CharacterHoleInfo.WindAngle.
        /// </summary>
        public float WindDirection { get; set; }
        /// <summary>
        /// Wind velocity, as CharacterHoleInfo.WindVelocity.
        /// </summary>
        public float WindForce { get; set; }
        /// <summary>
        /// In shot order; the last one's ShotNumber is the stroke count.
        /// </summary>
        public List<ShotRecordInfo> ShotRecords { get; set; }
        /// <summary>
        /// This recorded play against the player's play of the same hole: each side's strokes over par
        /// (the record's strokes are its last shot's number).
        /// </summary>
        public HoleResultInfo.TotalData ToTotalData(HoleRecord holeRecord) {
            int enemyStrokes = ShotRecords != null && ShotRecords.Count > 0 ? ShotRecords.Last().ShotNumber : 0;
            var total = new HoleResultInfo.TotalData();
            total.holeCount = 1;
            total.playerScore = holeRecord.GetScore();
            total.enemyScore = enemyStrokes - holeRecord.GetPar();
            return total;
        }
        public override string ToString() {
            var fields = new[] {
                "\"id\":" + Id.ToString(),
                "\"characterId\":" + CharacterId.ToString(),
                "\"cupPosition\":" + CupPosition.ToString(),
                "\"windDirection\":" + WindDirection.ToString("R", CultureInfo.InvariantCulture),
                "\"windForce\":" + WindForce.ToString("R", CultureInfo.InvariantCulture),
                "\"shotRecords\":" + (ShotRecords != null ? "[" + string.Join(",", ShotRecords.Select(i => i == null ? "null" : i.ToString()).ToArray()) + "]" : "null")
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static HolePlayRecordInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new HolePlayRecordInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("id", out jd) && jd != null) {
                dat.Id = (int)jd;
            }
            if (jsonData.TryGetValue("characterId", out jd) && jd != null) {
                dat.CharacterId = (int)jd;
            }
            if (jsonData.TryGetValue("cupPosition", out jd) && jd != null) {
                dat.CupPosition = (int)jd;
            }
            if (jsonData.TryGetValue("windDirection", out jd) && jd != null) {
                dat.WindDirection = jd.IsDouble ? (float)(double)jd : jd.IsLong ? (float)(long)jd : (float)(int)jd;
            }
            if (jsonData.TryGetValue("windForce", out jd) && jd != null) {
                dat.WindForce = jd.IsDouble ? (float)(double)jd : jd.IsLong ? (float)(long)jd : (float)(int)jd;
            }
            if (jsonData.TryGetValue("shotRecords", out jd) && jd != null) {
                dat.ShotRecords = global::IxreLix.Network.ShotRecordInfo.CreateList(jd);
            }
            return dat;
        }
        public static List<HolePlayRecordInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<HolePlayRecordInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static HolePlayRecordInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<HolePlayRecordInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
