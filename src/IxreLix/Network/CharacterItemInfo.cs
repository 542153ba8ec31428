using System;
using System.Collections.Generic;
using System.Linq;

namespace IxreLix.Network {
    /// <summary>
    /// One item a character owns: its master item code and the values this copy carries.
    /// </summary>
    [Serializable]
    public class CharacterItemInfo {
        public CharacterItemInfo() { }
        public CharacterItemInfo(int id, int masterItemCode, int level, int skillLevel, int skill, int power, int control, int stability, int spin) {
            Id = id;
            MasterItemCode = masterItemCode;
            Level = level;
            SkillLevel = skillLevel;
            Skill = skill;
            Power = power;
            Control = control;
            Stability = stability;
            Spin = spin;
        }
        public int Id { get; set; }
        public int MasterItemCode { get; set; }
        public int Level { get; set; }
        public int SkillLevel { get; set; }
        /// <summary>
        /// Skill power of this copy.
        /// </summary>
        public int Skill { get; set; }
        public int Power { get; set; }
        public int Control { get; set; }
        public int Stability { get; set; }
        public int Spin { get; set; }
        /// <summary>
        /// The master data of this item (null for a code the item table lacks).
        /// </summary>
        public ITEM_DATA GetItemData() {
            return MasterDataManager.Instance.GetItemData(MasterItemCode);
        }
        /// <summary>
        /// The skill the item carries, at the item's skill level.
        /// </summary>
        public SkillInfo GetSkillInfo() {
            return SkillInfo.Create(this);
        }
        public string GetSkillIconSpriteName() {
            return GetSkillInfo().GetIconName();
        }
        /// <summary>
        /// The icon background of this item: its rarity's, marked when the copy is enchanted.
        /// </summary>
        public string GetIconBackgroundSpriteName() {
            return GetIconBackgroundSpriteName(GetItemData(), GetEnchantParamType() != MAIN_PARAMETER.NONE);
        }
        /// <summary>
        /// The value of this copy's main stat (0 when the item has none).
        /// </summary>
        public int GetMainParam() {
            return GetParam(GetItemData().GetMainParamType());
        }
        /// <summary>
        /// The value of this copy's second stat (0 when the item has none).
        /// </summary>
        public int GetSubParam() {
            return GetParam(GetItemData().GetSubParamType());
        }
        /// <summary>
        /// The icon of the main stat; an empty sprite name means the item has no such stat.
        /// </summary>
        public string GetMainParamIconName() {
            return GetParamIconName(GetItemData().GetMainParamType());
        }
        /// <summary>
        /// The icon of the second stat; an empty sprite name means the item has no such stat.
        /// </summary>
        public string GetSubParamIconName() {
            return GetParamIconName(GetItemData().GetSubParamType());
        }
        /// <summary>
        /// The value this copy carries for one stat: Skill for SKILL_POWER, Power, Control, Spin,
        /// Stability; 0 for NONE.
        /// </summary>
        private int GetParam(MAIN_PARAMETER type) {
            switch (type) {
                case MAIN_PARAMETER.SKILL_POWER: return Skill;
                case MAIN_PARAMETER.POWER: return Power;
                case MAIN_PARAMETER.CONTROL: return Control;
                case MAIN_PARAMETER.SPIN: return Spin;
                case MAIN_PARAMETER.STABILITY: return Stability;
                default: return 0;
            }
        }
        /// <summary>
        /// The icon background of an item by its rarity, e.g. rarity 3 gives "Icon Bg Rare3", and
        /// "Icon Bg Rare3 Enchant" for an enchanted copy. Master-data items (lineups, rewards) pass
        /// false.
        /// </summary>
        public static string GetIconBackgroundSpriteName(ITEM_DATA itemData, bool isEnchanted) {
            string spriteName = "Icon Bg Rare" + itemData.rarity;
            return isEnchanted ? spriteName + " Enchant" : spriteName;
        }
        /// <summary>
        /// The rarity mark of an item, the same name ProfileMainEquip builds: rarity 3 gives
        /// "Icon Rare3".
        /// </summary>
        public static string GetRaritySpriteName(ITEM_DATA itemData) {
            return "Icon Rare" + itemData.rarity;
        }
        /// <summary>
        /// The icon of a stat, the names PlayPointLabel uses; NONE (or another value) gives an empty
        /// name, which callers read as "no such stat".
        /// </summary>
        public static string GetParamIconName(MAIN_PARAMETER type) {
            switch (type) {
                case MAIN_PARAMETER.SKILL_POWER: return "icon mana";
                case MAIN_PARAMETER.POWER: return "icon power";
                case MAIN_PARAMETER.CONTROL: return "icon control";
                case MAIN_PARAMETER.SPIN: return "icon spin";
                case MAIN_PARAMETER.STABILITY: return "icon stavirity";
                default: return string.Empty;
            }
        }
        /// <summary>
        /// Item list filters. All (the first value) keeps every item.
        /// </summary>
        public enum FilterType {
            All,
            Club,
            Accessory,
            UnderRarity2,
            NoSkill,
            Skill,
        }
        /// <summary>
        /// Item list orders. New (the first value) lists the newest copy (highest Id) first; ties in the
        /// other orders are listed newest first too.
        /// </summary>
        public enum SortType {
            New,
            LevelHigh,
        }
        /// <summary>
        /// True when this copy is the main item of one of the slots the current character wears.
        /// </summary>
        public bool IsMainSlotItem() {
            foreach (CharacterAttachPointInfo attachPoint in WebAPIManager.GetInstance().CharacterEquipmentInfo.Slots()) {
                if (attachPoint != null && attachPoint.MainCharacterItem != null && attachPoint.MainCharacterItem.Id == Id) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True when this copy is among the sub items of one of the slots the current character wears.
        /// </summary>
        public bool IsSubSlotItem() {
            foreach (CharacterAttachPointInfo attachPoint in WebAPIManager.GetInstance().CharacterEquipmentInfo.Slots()) {
                if (attachPoint != null && attachPoint.SubCharacterItems != null
                    && attachPoint.SubCharacterItems.Exists(item => item != null && item.Id == Id)) {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// The stat an enchant added to this copy: the first stat, in MAIN_PARAMETER order, that the
        /// item's master data does not give it (neither its main nor its second stat) and that carries
        /// a value. NONE when the copy has no enchant. The enum is 1-based (SKILL_POWER is 1).
        /// </summary>
        public MAIN_PARAMETER GetEnchantParamType() {
            ITEM_DATA itemData = GetItemData();
            MAIN_PARAMETER[] types = { MAIN_PARAMETER.SKILL_POWER, MAIN_PARAMETER.POWER, MAIN_PARAMETER.CONTROL, MAIN_PARAMETER.SPIN, MAIN_PARAMETER.STABILITY };
            foreach (MAIN_PARAMETER type in types) {
                if (type != itemData.GetMainParamType() && type != itemData.GetSubParamType() && GetParam(type) != 0) {
                    return type;
                }
            }
            return MAIN_PARAMETER.NONE;
        }
        /// <summary>
        /// The value of the enchanted stat (0 without an enchant).
        /// </summary>
        public int GetEnchantParam() {
            return GetParam(GetEnchantParamType());
        }
        /// <summary>
        /// The text of the enchanted stat; the MAIN_PARAMETER member name is the text key.
        /// </summary>
        public string GetEnchantParamName() {
            return TextManager.GetString(Enum.GetName(typeof(MAIN_PARAMETER), GetEnchantParamType()));
        }
        /// <summary>
        /// The icon of the enchanted stat; empty without an enchant.
        /// </summary>
        public string GetEnchantParamIconName() {
            return GetParamIconName(GetEnchantParamType());
        }
        /// <summary>
        /// A new list of the items the filter keeps, in the order given.
        /// </summary>
        public static List<CharacterItemInfo> Filter(List<CharacterItemInfo> list, FilterType filterType) {
            return list.FindAll(delegate(CharacterItemInfo item) {
                ITEM_DATA itemData = item.GetItemData();
                switch (filterType) {
                    case FilterType.Club: return itemData.attachPoint == (int)ATTACH_POINT.CLUB;
                    case FilterType.Accessory: return itemData.attachPoint == (int)ATTACH_POINT.ACCESSORY;
                    case FilterType.UnderRarity2: return itemData.rarity <= 2;
                    case FilterType.NoSkill: return !itemData.HasSkill;
                    case FilterType.Skill: return itemData.HasSkill;
                    default: return true;
                }
            });
        }
        /// <summary>
        /// A new list of the items in the given order.
        /// </summary>
        public static List<CharacterItemInfo> Sort(List<CharacterItemInfo> list, SortType sortType) {
            switch (sortType) {
                case SortType.LevelHigh:
                    return list.OrderByDescending(item => item.Level).ThenByDescending(item => item.Id).ToList();
                default:
                    return list.OrderByDescending(item => item.Id).ToList();
            }
        }
        public override string ToString() {
            var fields = new[] {
                "\"id\":" + Id.ToString(),
                "\"masterItemCode\":" + MasterItemCode.ToString(),
                "\"level\":" + Level.ToString(),
                "\"skillLevel\":" + SkillLevel.ToString(),
                "\"skill\":" + Skill.ToString(),
                "\"power\":" + Power.ToString(),
                "\"control\":" + Control.ToString(),
                "\"stability\":" + Stability.ToString(),
                "\"spin\":" + Spin.ToString()
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static CharacterItemInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new CharacterItemInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("id", out jd) && jd != null) {
                dat.Id = (int)jd;
            }
            if (jsonData.TryGetValue("masterItemCode", out jd) && jd != null) {
                dat.MasterItemCode = (int)jd;
            }
            if (jsonData.TryGetValue("level", out jd) && jd != null) {
                dat.Level = (int)jd;
            }
            if (jsonData.TryGetValue("skillLevel", out jd) && jd != null) {
                dat.SkillLevel = (int)jd;
            }
            if (jsonData.TryGetValue("skill", out jd) && jd != null) {
                dat.Skill = (int)jd;
            }
            if (jsonData.TryGetValue("power", out jd) && jd != null) {
                dat.Power = (int)jd;
            }
            if (jsonData.TryGetValue("control", out jd) && jd != null) {
                dat.Control = (int)jd;
            }
            if (jsonData.TryGetValue("stability", out jd) && jd != null) {
                dat.Stability = (int)jd;
            }
            if (jsonData.TryGetValue("spin", out jd) && jd != null) {
                dat.Spin = (int)jd;
            }
            return dat;
        }
        public static List<CharacterItemInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<CharacterItemInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static CharacterItemInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<CharacterItemInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
