/*
 * Carries one trial stage play record to and from JSON with LitJson. Create maps a JsonData object
 * field by field, and CreateList applies Create to each array element. Parse and ParseList first
 * turn text into JsonData. ToString writes the same three camelCase keys back, so its output can
 * be read again by Parse.
 */
using System;
using System.Collections.Generic;

namespace IxreLix.Network {
    /// <summary>
    /// One play of a trial stage by a character.
    /// </summary>
    [Serializable]
    public class CharacterTrialStageLogInfo {
        public CharacterTrialStageLogInfo() { }
        public CharacterTrialStageLogInfo(int trialStageNumber, bool isStageCleared, int trophyCount) {
            TrialStageNumber = trialStageNumber;
            IsStageCleared = isStageCleared;
            TrophyCount = trophyCount;
        }
        public int TrialStageNumber { get; set; }
        public bool IsStageCleared { get; set; }
        public int TrophyCount { get; set; }
        public override string ToString() {
            var fields = new[] {
                "\"trialStageNumber\":" + TrialStageNumber.ToString(),
                "\"isStageCleared\":" + (IsStageCleared ? "true" : "false"),
                "\"trophyCount\":" + TrophyCount.ToString()
            };
            return "{" + string.Join(",", fields) + "}";
        }
        /// <summary>
        /// Null input gives null. A key that is absent or JSON null leaves its property at the
        /// default, which is 0 or false.
        /// </summary>
        public static CharacterTrialStageLogInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new CharacterTrialStageLogInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("trialStageNumber", out jd) && jd != null) {
                // LitJson's explicit casts throw when the value holds another JSON type, for
                // example a string where an int is expected.
                dat.TrialStageNumber = (int)jd;
            }
            if (jsonData.TryGetValue("isStageCleared", out jd) && jd != null) {
                dat.IsStageCleared = (bool)jd;
            }
            if (jsonData.TryGetValue("trophyCount", out jd) && jd != null) {
                dat.TrophyCount = (int)jd;
            }
            return dat;
        }
        /// <summary>
        /// Elements go through Create in order. A null argument gives null rather than an empty
        /// list.
        /// </summary>
        public static List<CharacterTrialStageLogInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<CharacterTrialStageLogInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        /// <summary>
        /// Malformed text makes ToObject throw rather than return null.
        /// </summary>
        public static CharacterTrialStageLogInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<CharacterTrialStageLogInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
