/*
 * Moves a user flag, a string key and a string value, between LitJson data and JSON text. Parse
 * and ParseList turn text into a JsonData tree for Create and CreateList, and CreateList builds
 * each element with Create. ToString writes both fields back under the keys Create reads.
 */
using System;
using System.Collections.Generic;

namespace IxreLix.Network {
    /// <summary>
    /// One named flag the server keeps for a user, e.g. a tutorial step set to "DONE".
    /// </summary>
    [Serializable]
    public class UserFlagInfo {
        public UserFlagInfo() { }
        public UserFlagInfo(string key, string value) {
            Key = key;
            Value = value;
        }
        public string Key { get; set; }
        public string Value { get; set; }
        public override string ToString() {
            // Strings pass through JsonData.ToJson so quotes and backslashes come out escaped, and
            // a null field becomes a bare null, e.g. key "tut" with no value gives
            // {"key":"tut","value":null}.
            var fields = new[] {
                "\"key\":" + (Key != null ? new LitJson.JsonData(Key).ToJson() : "null"),
                "\"value\":" + (Value != null ? new LitJson.JsonData(Value).ToJson() : "null")
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static UserFlagInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new UserFlagInfo();
            LitJson.JsonData jd;
            // A missing or null entry leaves that property null; the two keys are read
            // independently of each other.
            if (jsonData.TryGetValue("key", out jd) && jd != null) {
                dat.Key = (string)jd;
            }
            if (jsonData.TryGetValue("value", out jd) && jd != null) {
                dat.Value = (string)jd;
            }
            return dat;
        }
        public static List<UserFlagInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<UserFlagInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static UserFlagInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<UserFlagInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
