/*
 * Holds a ranking entry's rank and moves it between LitJson data and JSON text. Parse and
 * ParseList turn text into a JsonData tree and pass it to Create or CreateList. CreateList builds
 * each element with Create, so single and list answers are read the same way. ToString writes Rank
 * back under the "rank" key that Create reads.
 */
using System;
using System.Collections.Generic;

namespace IxreLix.Network {
    [Serializable]
    public class RankingEntityInfo {
        public RankingEntityInfo() { }
        public RankingEntityInfo(int rank) {
            Rank = rank;
        }
        /// <summary>
        /// 1 for the top; 0 means no rank.
        /// </summary>
        public int Rank { get; set; }
        public override string ToString() {
            var fields = new[] {
                "\"rank\":" + Rank.ToString()
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static RankingEntityInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new RankingEntityInfo();
            LitJson.JsonData jd;
            // A missing or null "rank" leaves Rank at 0, the no-rank value.
            if (jsonData.TryGetValue("rank", out jd) && jd != null) {
                dat.Rank = (int)jd;
            }
            return dat;
        }
        public static List<RankingEntityInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<RankingEntityInfo>();
            // Create gives null for a null element, so the list keeps one entry per element, nulls
            // included.
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static RankingEntityInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<RankingEntityInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
