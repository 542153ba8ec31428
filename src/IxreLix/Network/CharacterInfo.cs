using System;
using System.Collections.Generic;

namespace IxreLix.Network {
    [Serializable]
    public class CharacterInfo {
        public CharacterInfo() { }
        public CharacterInfo(int id, int gender, string name, int level, int experience, int maxStorage, int rank, int rankPoints, int medalCount, int trophyCount, int? guildId, int? guildMembershipType, int presentItemCount, int mp, int prefsMp, bool resetRankFlag, bool belongToGraveGuild) {
            Id = id;
            Gender = gender;
            Name = name;
            Level = level;
            Experience = experience;
            MaxStorage = maxStorage;
            Rank = rank;
            RankPoints = rankPoints;
            MedalCount = medalCount;
            TrophyCount = trophyCount;
            GuildId = guildId;
            GuildMembershipType = guildMembershipType;
            PresentItemCount = presentItemCount;
            Mp = mp;
            PrefsMp = prefsMp;
            ResetRankFlag = resetRankFlag;
            BelongToGraveGuild = belongToGraveGuild;
        }
        public int Id { get; set; }
        /// <summary>
        /// A GENDER value as an int.
        /// </summary>
        public int Gender { get; set; }
        public string Name { get; set; }
        public int Level { get; set; }
        public int Experience { get; set; }
        public int MaxStorage { get; set; }
        public int Rank { get; set; }
        public int RankPoints { get; set; }
        public int MedalCount { get; set; }
        public int TrophyCount { get; set; }
        /// <summary>
        /// Null while the character belongs to no guild.
        /// </summary>
        public int? GuildId { get; set; }
        /// <summary>
        /// A GUILD_MEMBERSHIP_TYPE value as an int; null outside a guild.
        /// </summary>
        public int? GuildMembershipType { get; set; }
        public int PresentItemCount { get; set; }
        public int Mp { get; set; }
        /// <summary>
        /// The MP carried between live holes; Mp is the one a replay reads and writes.
        /// </summary>
        public int PrefsMp { get; set; }
        public bool ResetRankFlag { get; set; }
        public bool BelongToGraveGuild { get; set; }
        /// <summary>
        /// A master or sub-master of a guild (GUILD_MEMBERSHIP_TYPE); false without a membership type.
        /// </summary>
        public bool IsGuildAdmin() {
            return GuildMembershipType.HasValue
                && (GuildMembershipType.Value == (int)GUILD_MEMBERSHIP_TYPE.MASTER
                    || GuildMembershipType.Value == (int)GUILD_MEMBERSHIP_TYPE.SUBMASTER);
        }
        /// <summary>
        /// Rank and rank points as one number for ordering characters: each rank counts
        /// PLAYER_RANKS.MAX_RANK_POINT, so rank 3 with 250 points gives 3250.
        /// </summary>
        public int GetTotalRankPoints() {
            return Rank * (int)PLAYER_RANKS.MAX_RANK_POINT + RankPoints;
        }
        /// <summary>
        /// Keeps this character's rank and rank points on the device (scoped by the selected character),
        /// as they stood after the last battle the server reported.
        /// </summary>
        public void SaveLastRankPoints() {
            PlayerPrefsManager.SetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastRank, Rank);
            PlayerPrefsManager.SetInt<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.LastRankPoints, RankPoints);
        }
        /// <summary>
        /// How far the character has come from its level toward the next, from 0 to 1 (1 at the level
        /// cap). Experience is the total earned; a LevelTable row's experience is the total needed for
        /// the next level: with 40 for level 1 and 100 for level 2, a level 2 character with 70 is at 0.5.
        /// </summary>
        public float ExperienceProgressRate {
            get {
                if (Level >= LevelTable.LevelCap) {
                    return 1f;
                }
                LevelTable levelTable = MasterDataManager.Instance.Get<LevelTable>();
                LEVEL_DATA previousLevel = levelTable.Get(Level - 1);
                int start = previousLevel == null ? 0 : previousLevel.experience;
                int need = levelTable.Get(Level).experience - start;
                if (need <= 0) {
                    return 1f;
                }
                return UnityEngine.Mathf.Clamp01((float)(Experience - start) / need);
            }
        }
        /// <summary>
        /// Called once the server has accepted a start that costs stamina. The server keeps the stamina
        /// and restores it (STAMINA_RESTORE); the client keeps no count of its own.
        /// </summary>
        public void UseStamina(int cost) {
        }
        public override string ToString() {
            var fields = new[] {
                "\"id\":" + Id.ToString(),
                "\"gender\":" + Gender.ToString(),
                "\"name\":" + (Name != null ? new LitJson.JsonData(Name).ToJson() : "null"),
                "\"level\":" + Level.ToString(),
                "\"experience\":" + Experience.ToString(),
                "\"maxStorage\":" + MaxStorage.ToString(),
                "\"rank\":" + Rank.ToString(),
                "\"rankPoints\":" + RankPoints.ToString(),
                "\"medalCount\":" + MedalCount.ToString(),
                "\"trophyCount\":" + TrophyCount.ToString(),
                "\"guildId\":" + (GuildId.HasValue ? GuildId.Value.ToString() : "null"),
                "\"guildMembershipType\":" + (GuildMembershipType.HasValue ? GuildMembershipType.Value.ToString() : "null"),
                "\"presentItemCount\":" + PresentItemCount.ToString(),
                "\"mp\":" + Mp.ToString(),
                "\"prefsMp\":" + PrefsMp.ToString(),
                "\"resetRankFlag\":" + (ResetRankFlag ? "true" : "false"),
                "\"belongToGraveGuild\":" + (BelongToGraveGuild ? "true" : "false")
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static CharacterInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new CharacterInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("id", out jd) && jd != null) {
                dat.Id = (int)jd;
            }
            if (jsonData.TryGetValue("gender", out jd) && jd != null) {
                dat.Gender = (int)jd;
            }
            if (jsonData.TryGetValue("name", out jd) && jd != null) {
                dat.Name = (string)jd;
            }
            if (jsonData.TryGetValue("level", out jd) && jd != null) {
                dat.Level = (int)jd;
            }
            if (jsonData.TryGetValue("experience", out jd) && jd != null) {
                dat.Experience = (int)jd;
            }
            if (jsonData.TryGetValue("maxStorage", out jd) && jd != null) {
                dat.MaxStorage = (int)jd;
            }
            if (jsonData.TryGetValue("rank", out jd) && jd != null) {
                dat.Rank = (int)jd;
            }
            if (jsonData.TryGetValue("rankPoints", out jd) && jd != null) {
                dat.RankPoints = (int)jd;
            }
            if (jsonData.TryGetValue("medalCount", out jd) && jd != null) {
                dat.MedalCount = (int)jd;
            }
            if (jsonData.TryGetValue("trophyCount", out jd) && jd != null) {
                dat.TrophyCount = (int)jd;
            }
            if (jsonData.TryGetValue("guildId", out jd) && jd != null) {
                dat.GuildId = (int)jd;
            }
            if (jsonData.TryGetValue("guildMembershipType", out jd) && jd != null) {
                dat.GuildMembershipType = (int)jd;
            }
            if (jsonData.TryGetValue("presentItemCount", out jd) && jd != null) {
                dat.PresentItemCount = (int)jd;
            }
            if (jsonData.TryGetValue("mp", out jd) && jd != null) {
                dat.Mp = (int)jd;
            }
            if (jsonData.TryGetValue("prefsMp", out jd) && jd != null) {
                dat.PrefsMp = (int)jd;
            }
            if (jsonData.TryGetValue("resetRankFlag", out jd) && jd != null) {
                dat.ResetRankFlag = (bool)jd;
            }
            if (jsonData.TryGetValue("belongToGraveGuild", out jd) && jd != null) {
                dat.BelongToGraveGuild = (bool)jd;
            }
            return dat;
        }
        public static List<CharacterInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<CharacterInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static CharacterInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<CharacterInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
