using System;
using System.Collections.Generic;
using System.Globalization;

namespace IxreLix.Network {
    /// <summary>
    /// One message of a guild chat.
    /// </summary>
    [Serializable]
    public class GuildMessageInfo {
        public GuildMessageInfo() { }
        public GuildMessageInfo(int id, CharacterInfo characterInfo, string message, bool stamp, bool alert, string createdAt) {
            Id = id;
            CharacterInfo = characterInfo;
            Message = message;
            Stamp = stamp;
            Alert = alert;
            CreatedAt = createdAt;
        }
        public int Id { get; set; }
        /// <summary>
        /// The sender; not used for an Alert.
        /// </summary>
        public CharacterInfo CharacterInfo { get; set; }
        /// <summary>
        /// The text, or for a Stamp message the stamp's id.
        /// </summary>
        public string Message { get; set; }
        public bool Stamp { get; set; }
        /// <summary>
        /// A system message rather than one a member wrote.
        /// </summary>
        public bool Alert { get; set; }
        /// <summary>
        /// When the message was written, as the server's date-time text.
        /// </summary>
        public string CreatedAt { get; set; }
        /// <summary>
        /// The day the message was written, e.g. "2016/04/01"; the chat starts a new day under each
        /// change of this text.
        /// </summary>
        public string DateStr() {
            return FormatCreatedAt("yyyy/MM/dd");
        }
        /// <summary>
        /// The time of day the message was written, e.g. "09:05".
        /// </summary>
        public string TimeStr() {
            return FormatCreatedAt("HH:mm");
        }
        string FormatCreatedAt(string format) {
            DateTime createdAt;
            if (!DateTime.TryParse(CreatedAt, CultureInfo.InvariantCulture, DateTimeStyles.None, out createdAt)) {
                return string.Empty;
            }
            return createdAt.ToString(format, CultureInfo.InvariantCulture);
        }
        public override string ToString() {
            var fields = new[] {
                "\"id\":" + Id.ToString(),
                "\"characterInfo\":" + (CharacterInfo != null ? CharacterInfo.ToString() : "null"),
                "\"message\":" + (Message != null ? new LitJson.JsonData(Message).ToJson() : "null"),
                "\"stamp\":" + (Stamp ? "true" : "false"),
                "\"alert\":" + (Alert ? "true" : "false"),
                "\"createdAt\":" + (CreatedAt != null ? new LitJson.JsonData(CreatedAt).ToJson() : "null")
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static GuildMessageInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new GuildMessageInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("id", out jd) && jd != null) {
                dat.Id = (int)jd;
            }
            if (jsonData.TryGetValue("characterInfo", out jd) && jd != null) {
                dat.CharacterInfo = global::IxreLix.Network.CharacterInfo.Create(jd);
            }
            if (jsonData.TryGetValue("message", out jd) && jd != null) {
                dat.Message = (string)jd;
            }
            if (jsonData.TryGetValue("stamp", out jd) && jd != null) {
                dat.Stamp = (bool)jd;
            }
            if (jsonData.TryGetValue("alert", out jd) && jd != null) {
                dat.Alert = (bool)jd;
            }
            if (jsonData.TryGetValue("createdAt", out jd) && jd != null) {
                dat.CreatedAt = (string)jd;
            }
            return dat;
        }
        public static List<GuildMessageInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<GuildMessageInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static GuildMessageInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<GuildMessageInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
