using System;
using System.Collections.Generic;

namespace IxreLix.Network {
    /// <summary>
    /// Read only through Create and CreateList so far: no caller reads a field of it, so it
    /// keeps none and the server's keys are ignored.
    /// </summary>
    [Serializable]
    public class PresentItemInfo {
        public PresentItemInfo() { }
        public override string ToString() {
            return "{}";
        }
        public static PresentItemInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new PresentItemInfo();
            return dat;
        }
        public static List<PresentItemInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<PresentItemInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static PresentItemInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<PresentItemInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
