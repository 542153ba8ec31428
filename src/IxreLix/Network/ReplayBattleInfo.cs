using System;
using System.Collections.Generic;

namespace IxreLix.Network {
    /// <summary>
    /// Read only through Create and CreateList so far: no caller reads a field of it, so it
    /// keeps none and the server's keys are ignored.
    /// </summary>
    [Serializable]
    public class ReplayBattleInfo {
        public ReplayBattleInfo() { }
        public override string ToString() {
            return "{}";
        }
        public static ReplayBattleInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new ReplayBattleInfo();
            return dat;
        }
        public static List<ReplayBattleInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<ReplayBattleInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static ReplayBattleInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<ReplayBattleInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
