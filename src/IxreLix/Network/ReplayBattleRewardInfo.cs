/*
 * Reads and writes the hole codes a replay battle reward unlocked. Parse and ParseList turn text
 * into LitJson data for Create and CreateList. Create copies the "unlockedHoleIds" array element
 * by element, and ToString writes the list back under the same key, so an instance survives a
 * round trip through its own text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxreLix.Network {
    [Serializable]
    public class ReplayBattleRewardInfo {
        public ReplayBattleRewardInfo() { }
        public ReplayBattleRewardInfo(List<int?> unlockedHoleIds) {
            UnlockedHoleIds = unlockedHoleIds;
        }
        /// <summary>
        /// Master hole codes the battle unlocked; null entries are skipped by the readers.
        /// </summary>
        public List<int?> UnlockedHoleIds { get; set; }
        public override string ToString() {
            // A null list is written as null, and so is each null entry, e.g. [3,null,7] gives
            // {"unlockedHoleIds":[3,null,7]}.
            var fields = new[] {
                "\"unlockedHoleIds\":" + (UnlockedHoleIds != null ? "[" + string.Join(",", UnlockedHoleIds.Select(i => i.HasValue ? i.Value.ToString() : "null").ToArray()) + "]" : "null")
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static ReplayBattleRewardInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new ReplayBattleRewardInfo();
            LitJson.JsonData jd;
            // When the key is missing or null the list stays null rather than empty, and ToString
            // keeps those two cases apart.
            if (jsonData.TryGetValue("unlockedHoleIds", out jd) && jd != null) {
                dat.UnlockedHoleIds = new List<int?>();
                for (int i = 0; i < jd.Count; ++i) {
                    // The int conversion runs only on non-null elements; null elements are kept so
                    // the count and order match the array.
                    dat.UnlockedHoleIds.Add(jd[i] != null ? (int?)(int)jd[i] : null);
                }
            }
            return dat;
        }
        public static List<ReplayBattleRewardInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<ReplayBattleRewardInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static ReplayBattleRewardInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<ReplayBattleRewardInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
