/*
 * Defines the network data shapes: plain response classes, an immutable RPC error record, and a
 * set of [Serializable] info records that read from and write to JSON. Each info record uses the
 * same pattern. Parse and ParseList turn JSON text into LitJson.JsonData with JsonMapper.ToObject.
 * Create and CreateList then copy each known key into a property, leaving any absent key at its
 * default. ToString writes the properties back out as JSON-style object text using the same key
 * names. Records that hold other records, such as GuildRequestInfo and MedalBonus, hand those keys
 * to the nested type's Create or CreateList, so parsing recurses down the object tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IxreLix.Network {
    /// <summary>
    /// Response classes from here to VerifyPurchaseTransactionResponse are bare public-field
    /// holders with no parsing or ToString of their own; whoever builds them fills the fields
    /// directly.
    /// </summary>
    public class StartReplayBattleHoleResponse {
        public HolePlayRecordInfo HolePlayRecordInfo;
    }
    public class StartTrialEventStageResponse {
        public bool Allowed;
        public string SessionKey;
    }
    /// <summary>
    /// Has the same Allowed plus SessionKey shape as StartTrialEventStageResponse, but it is a
    /// separate type, so one cannot be passed where the other is expected.
    /// </summary>
    public class StartTrialStageResponse {
        public bool Allowed;
        public string SessionKey;
    }
    public class SwitchLockCharacterEquipmentResponse {
        public CharacterItemInfo CharacterItemInfo;
    }
    /// <summary>
    /// UnlockAllHolesResponse and UnlockHoleResponse both report only a single Unlocked flag.
    /// </summary>
    public class UnlockAllHolesResponse {
        public bool Unlocked;
    }
    public class UnlockHoleResponse {
        public bool Unlocked;
    }
    public class UnlockedHoleListResponse {
        public List<CharacterHoleInfo> UnlockedHoles;
    }
    public class UseCharacterItemResponse {
        public CharacterInfo CharacterInfo;
    }
    /// <summary>
    /// The invite, pass and serial code responses share the Success plus AllPresentCount shape but
    /// stay distinct types.
    /// </summary>
    public class UseInviteCodeResponse {
        public bool Success;
        public int AllPresentCount;
    }
    public class UsePassCodeResponse {
        public bool Success;
        public int AllPresentCount;
    }
    public class UseSerialCodeResponse {
        public bool Success;
        public int AllPresentCount;
    }
    public class VerifyPurchaseTransactionResponse {
        /// <summary>
        /// Status is held as a plain integer with no enum or range check attached in this class.
        /// </summary>
        public int Status;
    }
    /// <summary>
    /// Carries an RPC failure. All four properties have private setters, so the values are fixed
    /// once the constructor runs.
    /// </summary>
    public class RpcError {
        public string ErrorType { get; private set; }
        public string Message { get; private set; }
        public string TargetScene { get; private set; }
        public int Code { get; private set; }
        /// <summary>
        /// The parameter order is errorType, code, message, targetScene, which differs from the
        /// order the properties are declared in; positional callers must follow this list, and
        /// since message and targetScene are both strings, swapping them would still compile.
        /// </summary>
        public RpcError(string errorType, int code, string message, string targetScene) {
            ErrorType = errorType;
            Message = message;
            TargetScene = targetScene;
            Code = code;
        }
    }
    /// <summary>
    /// Event score log record with three separate numbered score slots. The public parameterless
    /// constructor is what Create uses before filling properties one by one.
    /// </summary>
    [Serializable]
    public class AllEventScoreLogInfo {
        public AllEventScoreLogInfo() { }
        public AllEventScoreLogInfo(int characterId, int eventCode, string eventName, string eventTerm, int score01, int score02, int score03) {
            CharacterId = characterId;
            EventCode = eventCode;
            EventName = eventName;
            EventTerm = eventTerm;
            Score01 = score01;
            Score02 = score02;
            Score03 = score03;
        }
        public int CharacterId { get; set; }
        public int EventCode { get; set; }
        public string EventName { get; set; }
        public string EventTerm { get; set; }
        public int Score01 { get; set; }
        public int Score02 { get; set; }
        public int Score03 { get; set; }
        /// <summary>
        /// Builds object text with the same camelCase keys Create reads, so Parse(x.ToString())
        /// gives back equal values when the strings contain no characters that need escaping.
        /// Numbers go through int.ToString and strings are wrapped in double quotes; a null string
        /// yields "" rather than a JSON null.
        /// </summary>
        public override string ToString() {
            var fields = new[] {
                "\"characterId\":" + CharacterId.ToString(),
                "\"eventCode\":" + EventCode.ToString(),
                "\"eventName\":" + "\"" + EventName + "\"",
                "\"eventTerm\":" + "\"" + EventTerm + "\"",
                "\"score01\":" + Score01.ToString(),
                "\"score02\":" + Score02.ToString(),
                "\"score03\":" + Score03.ToString()
            };
            return "{" + string.Join(",", fields) + "}";
        }
        /// <summary>
        /// A null input returns null, not an empty record. Each key is copied only when TryGetValue
        /// finds it, so a missing characterId or score stays 0 and a missing name or term stays
        /// null. Keys not listed here are ignored.
        /// </summary>
        public static AllEventScoreLogInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new AllEventScoreLogInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("characterId", out jd)) {
                dat.CharacterId = (int)jd;
            }
            if (jsonData.TryGetValue("eventCode", out jd)) {
                dat.EventCode = (int)jd;
            }
            if (jsonData.TryGetValue("eventName", out jd)) {
                dat.EventName = (string)jd;
            }
            if (jsonData.TryGetValue("eventTerm", out jd)) {
                dat.EventTerm = (string)jd;
            }
            if (jsonData.TryGetValue("score01", out jd)) {
                dat.Score01 = (int)jd;
            }
            if (jsonData.TryGetValue("score02", out jd)) {
                dat.Score02 = (int)jd;
            }
            if (jsonData.TryGetValue("score03", out jd)) {
                dat.Score03 = (int)jd;
            }
            return dat;
        }
        /// <summary>
        /// Walks the array by index from 0 to Count - 1, so list order matches the JSON order. A
        /// null input returns null, while an empty array returns an empty list. Any element that
        /// comes back as null turns into a null entry, because Create returns null for it.
        /// </summary>
        public static List<AllEventScoreLogInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<AllEventScoreLogInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        /// <summary>
        /// Parse and ParseList differ only in whether the parsed root is treated as one object or
        /// as an array of them.
        /// </summary>
        public static AllEventScoreLogInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<AllEventScoreLogInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
    /// <summary>
    /// One point on a chart. Date is kept as the raw string from JSON, with no date parsing or
    /// validation here.
    /// </summary>
    [Serializable]
    public class ChartPointInfo {
        public ChartPointInfo() { }
        public ChartPointInfo(string date, int value, bool outOfRange) {
            Date = date;
            Value = value;
            OutOfRange = outOfRange;
        }
        public string Date { get; set; }
        public int Value { get; set; }
        public bool OutOfRange { get; set; }
        /// <summary>
        /// For example, Date "d", Value 5 and OutOfRange true give
        /// {"date":"d","value":5,"outOfRange":true}. The bool is written as a lowercase literal,
        /// because bool.ToString would give "True".
        /// </summary>
        public override string ToString() {
            var fields = new[] {
                "\"date\":" + "\"" + Date + "\"",
                "\"value\":" + Value.ToString(),
                "\"outOfRange\":" + (OutOfRange ? "true" : "false")
            };
            return "{" + string.Join(",", fields) + "}";
        }
        /// <summary>
        /// Input of {"value":3} yields Value 3, Date null and OutOfRange false, since the two
        /// absent keys keep their defaults.
        /// </summary>
        public static ChartPointInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new ChartPointInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("date", out jd)) {
                dat.Date = (string)jd;
            }
            if (jsonData.TryGetValue("value", out jd)) {
                dat.Value = (int)jd;
            }
            if (jsonData.TryGetValue("outOfRange", out jd)) {
                dat.OutOfRange = (bool)jd;
            }
            return dat;
        }
        public static List<ChartPointInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<ChartPointInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static ChartPointInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<ChartPointInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
    /// <summary>
    /// Score entry in which Rank is nullable, so "no rank" can be told apart from a rank of 0.
    /// </summary>
    [Serializable]
    public class EventScoreInfo {
        public EventScoreInfo() { }
        public EventScoreInfo(int pointType, int? rank, int characterId, string name, int value) {
            PointType = pointType;
            Rank = rank;
            CharacterId = characterId;
            Name = name;
            Value = value;
        }
        public int PointType { get; set; }
        public int? Rank { get; set; }
        public int CharacterId { get; set; }
        public string Name { get; set; }
        public int Value { get; set; }
        public override string ToString() {
            // A missing rank is written as the literal null, so ToString output read back through
            // Create ends with Rank still null.
            var fields = new[] {
                "\"pointType\":" + PointType.ToString(),
                "\"rank\":" + (Rank.HasValue ? Rank.ToString() : "null"),
                "\"characterId\":" + CharacterId.ToString(),
                "\"name\":" + "\"" + Name + "\"",
                "\"value\":" + Value.ToString()
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static EventScoreInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new EventScoreInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("pointType", out jd)) {
                dat.PointType = (int)jd;
            }
            // Rank is read with a nullable cast, and the else branch sets null explicitly when the
            // key is absent. This keeps Rank's no-value state even if the object was given a rank
            // earlier.
            if (jsonData.TryGetValue("rank", out jd)) {
                dat.Rank = (int?)jd;
            } else {
                dat.Rank = null;
            }
            if (jsonData.TryGetValue("characterId", out jd)) {
                dat.CharacterId = (int)jd;
            }
            if (jsonData.TryGetValue("name", out jd)) {
                dat.Name = (string)jd;
            }
            if (jsonData.TryGetValue("value", out jd)) {
                dat.Value = (int)jd;
            }
            return dat;
        }
        public static List<EventScoreInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<EventScoreInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static EventScoreInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<EventScoreInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
    /// <summary>
    /// Key and optional extra string for one feature flag. Extra may be null when the source JSON
    /// leaves it out.
    /// </summary>
    [Serializable]
    public class FeatureFlagInfo {
        public FeatureFlagInfo() { }
        public FeatureFlagInfo(string key, string extra) {
            Key = key;
            Extra = extra;
        }
        public string Key { get; set; }
        public string Extra { get; set; }
        /// <summary>
        /// A null Extra is written as "", so the text output does not tell an absent extra apart
        /// from an empty one.
        /// </summary>
        public override string ToString() {
            var fields = new[] {
                "\"key\":" + "\"" + Key + "\"",
                "\"extra\":" + "\"" + Extra + "\""
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static FeatureFlagInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new FeatureFlagInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("key", out jd)) {
                dat.Key = (string)jd;
            }
            // Extra is set to null outright when the key is absent; Key, by contrast, just stays
            // at its default.
            if (jsonData.TryGetValue("extra", out jd)) {
                dat.Extra = (string)jd;
            } else {
                dat.Extra = null;
            }
            return dat;
        }
        public static List<FeatureFlagInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<FeatureFlagInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static FeatureFlagInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<FeatureFlagInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
    /// <summary>
    /// Log entry for one gacha draw. The draw type and item are integer codes, and CreatedAt stays
    /// the raw string from JSON.
    /// </summary>
    [Serializable]
    public class GachaLogInfo {
        public GachaLogInfo() { }
        public GachaLogInfo(int id, int masterGachaDrawTypeCode, int masterItemCode, string createdAt) {
            Id = id;
            MasterGachaDrawTypeCode = masterGachaDrawTypeCode;
            MasterItemCode = masterItemCode;
            CreatedAt = createdAt;
        }
        public int Id { get; set; }
        public int MasterGachaDrawTypeCode { get; set; }
        public int MasterItemCode { get; set; }
        public string CreatedAt { get; set; }
        public override string ToString() {
            var fields = new[] {
                "\"id\":" + Id.ToString(),
                "\"masterGachaDrawTypeCode\":" + MasterGachaDrawTypeCode.ToString(),
                "\"masterItemCode\":" + MasterItemCode.ToString(),
                "\"createdAt\":" + "\"" + CreatedAt + "\""
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static GachaLogInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new GachaLogInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("id", out jd)) {
                dat.Id = (int)jd;
            }
            if (jsonData.TryGetValue("masterGachaDrawTypeCode", out jd)) {
                dat.MasterGachaDrawTypeCode = (int)jd;
            }
            if (jsonData.TryGetValue("masterItemCode", out jd)) {
                dat.MasterItemCode = (int)jd;
            }
            if (jsonData.TryGetValue("createdAt", out jd)) {
                dat.CreatedAt = (string)jd;
            }
            return dat;
        }
        public static List<GachaLogInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<GachaLogInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static GachaLogInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<GachaLogInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
    /// <summary>
    /// Guild join request that nests a GuildInfo and a CharacterInfo, each parsed by its own type's
    /// Create. Priority and FromInvite default to false when absent.
    /// </summary>
    [Serializable]
    public class GuildRequestInfo {
        public GuildRequestInfo() { }
        public GuildRequestInfo(int id, GuildInfo guildInfo, CharacterInfo characterInfo, int status, bool priority, bool fromInvite) {
            Id = id;
            GuildInfo = guildInfo;
            CharacterInfo = characterInfo;
            Status = status;
            Priority = priority;
            FromInvite = fromInvite;
        }
        public int Id { get; set; }
        public GuildInfo GuildInfo { get; set; }
        public CharacterInfo CharacterInfo { get; set; }
        public int Status { get; set; }
        public bool Priority { get; set; }
        public bool FromInvite { get; set; }
        /// <summary>
        /// Requires GuildInfo and CharacterInfo to be non-null, since ToString is called on each
        /// one directly. The nested objects' own ToString output is placed inline as the values of
        /// those two keys.
        /// </summary>
        public override string ToString() {
            var fields = new[] {
                "\"id\":" + Id.ToString(),
                "\"guildInfo\":" + GuildInfo.ToString(),
                "\"characterInfo\":" + CharacterInfo.ToString(),
                "\"status\":" + Status.ToString(),
                "\"priority\":" + (Priority ? "true" : "false"),
                "\"fromInvite\":" + (FromInvite ? "true" : "false")
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static GuildRequestInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new GuildRequestInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("id", out jd)) {
                dat.Id = (int)jd;
            }
            // When guildInfo or characterInfo is absent, the property stays null. When present,
            // parsing is delegated to the nested type's Create with the type name fully qualified
            // through global::IxreLix.Network.
            if (jsonData.TryGetValue("guildInfo", out jd)) {
                dat.GuildInfo = global::IxreLix.Network.GuildInfo.Create(jd);
            }
            if (jsonData.TryGetValue("characterInfo", out jd)) {
                dat.CharacterInfo = global::IxreLix.Network.CharacterInfo.Create(jd);
            }
            if (jsonData.TryGetValue("status", out jd)) {
                dat.Status = (int)jd;
            }
            if (jsonData.TryGetValue("priority", out jd)) {
                dat.Priority = (bool)jd;
            }
            if (jsonData.TryGetValue("fromInvite", out jd)) {
                dat.FromInvite = (bool)jd;
            }
            return dat;
        }
        public static List<GuildRequestInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<GuildRequestInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static GuildRequestInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<GuildRequestInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
    /// <summary>
    /// Pairs an item code with an amount. MedalBonus builds lists of these, and any change to the
    /// key names must stay in step with its itemInfos array.
    /// </summary>
    [Serializable]
    public class ItemInfo {
        public ItemInfo() { }
        public ItemInfo(int masterItemCode, int amount) {
            MasterItemCode = masterItemCode;
            Amount = amount;
        }
        public int MasterItemCode { get; set; }
        public int Amount { get; set; }
        /// <summary>
        /// For example, MasterItemCode 7 and Amount 2 give {"masterItemCode":7,"amount":2}.
        /// </summary>
        public override string ToString() {
            var fields = new[] {
                "\"masterItemCode\":" + MasterItemCode.ToString(),
                "\"amount\":" + Amount.ToString()
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static ItemInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new ItemInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("masterItemCode", out jd)) {
                dat.MasterItemCode = (int)jd;
            }
            if (jsonData.TryGetValue("amount", out jd)) {
                dat.Amount = (int)jd;
            }
            return dat;
        }
        public static List<ItemInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<ItemInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static ItemInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<ItemInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
    /// <summary>
    /// Unlike the other records, this one uses snake_case keys such as push_event_type and
    /// notification_id. Create and ToString share those keys, so a rename must be made in both
    /// places.
    /// </summary>
    [Serializable]
    public class MasterPushNotificationListInfo {
        public MasterPushNotificationListInfo() { }
        public MasterPushNotificationListInfo(int pushEventType, string subject, string startMessage, string endMessage, string startDate, string endDate, int notificationId) {
            PushEventType = pushEventType;
            Subject = subject;
            StartMessage = startMessage;
            EndMessage = endMessage;
            StartDate = startDate;
            EndDate = endDate;
            NotificationId = notificationId;
        }
        public int PushEventType { get; set; }
        public string Subject { get; set; }
        public string StartMessage { get; set; }
        public string EndMessage { get; set; }
        public string StartDate { get; set; }
        public string EndDate { get; set; }
        public int NotificationId { get; set; }
        /// <summary>
        /// The start and end messages and dates are written as quoted strings. StartDate and
        /// EndDate are not parsed as dates anywhere in this class.
        /// </summary>
        public override string ToString() {
            var fields = new[] {
                "\"push_event_type\":" + PushEventType.ToString(),
                "\"subject\":" + "\"" + Subject + "\"",
                "\"start_message\":" + "\"" + StartMessage + "\"",
                "\"end_message\":" + "\"" + EndMessage + "\"",
                "\"start_date\":" + "\"" + StartDate + "\"",
                "\"end_date\":" + "\"" + EndDate + "\"",
                "\"notification_id\":" + NotificationId.ToString()
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static MasterPushNotificationListInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new MasterPushNotificationListInfo();
            LitJson.JsonData jd;
            // Each snake_case key maps to a PascalCase property; a key with a different spelling,
            // such as camelCase pushEventType, would simply be skipped and leave the property at
            // 0.
            if (jsonData.TryGetValue("push_event_type", out jd)) {
                dat.PushEventType = (int)jd;
            }
            if (jsonData.TryGetValue("subject", out jd)) {
                dat.Subject = (string)jd;
            }
            if (jsonData.TryGetValue("start_message", out jd)) {
                dat.StartMessage = (string)jd;
            }
            if (jsonData.TryGetValue("end_message", out jd)) {
                dat.EndMessage = (string)jd;
            }
            if (jsonData.TryGetValue("start_date", out jd)) {
                dat.StartDate = (string)jd;
            }
            if (jsonData.TryGetValue("end_date", out jd)) {
                dat.EndDate = (string)jd;
            }
            if (jsonData.TryGetValue("notification_id", out jd)) {
                dat.NotificationId = (int)jd;
            }
            return dat;
        }
        public static List<MasterPushNotificationListInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<MasterPushNotificationListInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static MasterPushNotificationListInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<MasterPushNotificationListInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
    /// <summary>
    /// Bonus made up of a list of ItemInfo rewards. Its only property is the list itself.
    /// </summary>
    [Serializable]
    public class MedalBonus {
        public MedalBonus() { }
        public MedalBonus(List<ItemInfo> itemInfos) {
            ItemInfos = itemInfos;
        }
        public List<ItemInfo> ItemInfos { get; set; }
        /// <summary>
        /// Requires ItemInfos to be non-null, since Select runs on it directly, while null entries
        /// inside the list are written as null. For example, a list holding {7,2} and a null entry
        /// gives {"itemInfos":[{"masterItemCode":7,"amount":2},null]}.
        /// </summary>
        public override string ToString() {
            var fields = new[] {
                "\"itemInfos\":" + "[" + string.Join(",", ItemInfos.Select(i => i == null ? "null" : i.ToString()).ToArray()) + "]"
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static MedalBonus Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new MedalBonus();
            LitJson.JsonData jd;
            // An absent itemInfos key gives a null list, while an empty JSON array gives an empty
            // list through ItemInfo.CreateList. Callers that iterate the list must handle the null
            // case separately.
            if (jsonData.TryGetValue("itemInfos", out jd)) {
                dat.ItemInfos = ItemInfo.CreateList(jd);
            } else {
                dat.ItemInfos = null;
            }
            return dat;
        }
        /// <summary>
        /// Each array element is parsed by Create, which in turn calls ItemInfo.CreateList, so a
        /// nested array of arrays is read in a single pass.
        /// </summary>
        public static List<MedalBonus> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<MedalBonus>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static MedalBonus Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<MedalBonus> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
