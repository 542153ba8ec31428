/*
 * Holds a guild's details and a process-wide cache of them. UpdateFromCacheOrServer answers from
 * the static cache when it can. Otherwise it starts a request through WebAPIManager, and on
 * completion the guild is stored and GuildInfoChanged is raised, so listeners get results only
 * through the event, sometimes at once and sometimes later. The Create, Parse and ToString members
 * map the six fields to and from LitJson data.
 */
using System;
using System.Collections.Generic;
using Solleren.IteratorTasks;

namespace IxreLix.Network {
    [Serializable]
    public class GuildInfo {
        public GuildInfo() { }
        public GuildInfo(int id, string name, string comment, int memberCount, int memberMax, bool autoApprove) {
            Id = id;
            Name = name;
            Comment = comment;
            MemberCount = memberCount;
            MemberMax = memberMax;
            AutoApprove = autoApprove;
        }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
        public int MemberCount { get; set; }
        public int MemberMax { get; set; }
        /// <summary>
        /// True when a join is accepted at once instead of becoming a join request.
        /// </summary>
        public bool AutoApprove { get; set; }
        /// <summary>
        /// SharedObjectManager key of the guild id the Guild scene shows; unregistered, the scene shows
        /// the player's own guild.
        /// </summary>
        public static readonly string displayGuildIdKey = "DisplayGuildId";
        /// <summary>
        /// Keyed by guild id and shared by every caller. Entries are written only from a server
        /// answer and removed only by ResetCache, so a cached guild is never refreshed on its own.
        /// </summary>
        static readonly Dictionary<int, GuildInfo> cache = new Dictionary<int, GuildInfo>();
        /// <summary>
        /// Raised by UpdateFromCacheOrServer with the guild's information.
        /// </summary>
        public static event Action<GuildInfo> GuildInfoChanged;
        /// <summary>
        /// Raises GuildInfoChanged with the cached guild, or asks the server for it first (the answer
        /// is cached). A failed request raises nothing.
        /// </summary>
        public static void UpdateFromCacheOrServer(int guildId) {
            GuildInfo cached;
            // A hit raises the event before this method returns and hands listeners the cached
            // instance itself, so a handler that changes it also changes the cache.
            if (cache.TryGetValue(guildId, out cached)) {
                RaiseGuildInfoChanged(cached);
                return;
            }
            WebAPIManager manager = WebAPIManager.GetInstance();
            Task task = manager.WebAPI.Interface.GetGuildInfoAsync(guildId).OnComplete(t => {
                // Both a completed task and a non-null GuildInfo are required; otherwise the cache
                // stays as it was.
                if (t.IsCompleted && t.Result.GuildInfo != null) {
                    cache[guildId] = t.Result.GuildInfo;
                    RaiseGuildInfoChanged(t.Result.GuildInfo);
                }
            });
            // The second argument reruns this method for the same id, which checks the cache again
            // before asking the server.
            manager.WebAPI.StartTask(task, () => UpdateFromCacheOrServer(guildId));
        }
        /// <summary>
        /// Forgets every cached guild, so the next UpdateFromCacheOrServer asks the server.
        /// </summary>
        public static void ResetCache() {
            cache.Clear();
        }
        static void RaiseGuildInfoChanged(GuildInfo guildInfo) {
            // Copying the event into a local before the null check stops a handler removed between
            // the check and the call from causing a null invocation.
            Action<GuildInfo> handler = GuildInfoChanged;
            if (handler != null) {
                handler(guildInfo);
            }
        }
        /// <summary>
        /// Strings go through JsonData.ToJson so that quotes and control characters are escaped. A
        /// null Name or Comment is written as a bare null.
        /// </summary>
        public override string ToString() {
            var fields = new[] {
                "\"id\":" + Id.ToString(),
                "\"name\":" + (Name != null ? new LitJson.JsonData(Name).ToJson() : "null"),
                "\"comment\":" + (Comment != null ? new LitJson.JsonData(Comment).ToJson() : "null"),
                "\"memberCount\":" + MemberCount.ToString(),
                "\"memberMax\":" + MemberMax.ToString(),
                "\"autoApprove\":" + (AutoApprove ? "true" : "false")
            };
            return "{" + string.Join(",", fields) + "}";
        }
        /// <summary>
        /// Null input gives null. A missing or JSON-null key leaves its default, so Name and
        /// Comment may stay null and the counts stay 0.
        /// </summary>
        public static GuildInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new GuildInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("id", out jd) && jd != null) {
                dat.Id = (int)jd;
            }
            if (jsonData.TryGetValue("name", out jd) && jd != null) {
                dat.Name = (string)jd;
            }
            if (jsonData.TryGetValue("comment", out jd) && jd != null) {
                dat.Comment = (string)jd;
            }
            if (jsonData.TryGetValue("memberCount", out jd) && jd != null) {
                dat.MemberCount = (int)jd;
            }
            if (jsonData.TryGetValue("memberMax", out jd) && jd != null) {
                dat.MemberMax = (int)jd;
            }
            if (jsonData.TryGetValue("autoApprove", out jd) && jd != null) {
                dat.AutoApprove = (bool)jd;
            }
            return dat;
        }
        /// <summary>
        /// A null argument yields null, not an empty list. Elements go through Create in order.
        /// </summary>
        public static List<GuildInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<GuildInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static GuildInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<GuildInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
