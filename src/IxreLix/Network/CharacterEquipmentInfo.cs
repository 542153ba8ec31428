using System;
using System.Collections.Generic;
using System.Linq;
using Eagle;
using Solleren.IteratorTasks;

namespace IxreLix.Network {
    /// <summary>
    /// A character's nine equipment slots, one per ATTACH_POINT from HEAD to FACE.
    /// </summary>
    [Serializable]
    public class CharacterEquipmentInfo {
        public CharacterEquipmentInfo() { }
        public CharacterEquipmentInfo(CharacterAttachPointInfo head, CharacterAttachPointInfo upperBody, CharacterAttachPointInfo lowerBody, CharacterAttachPointInfo hands, CharacterAttachPointInfo feet, CharacterAttachPointInfo club, CharacterAttachPointInfo accessory, CharacterAttachPointInfo hair, CharacterAttachPointInfo face) {
            Head = head;
            UpperBody = upperBody;
            LowerBody = lowerBody;
            Hands = hands;
            Feet = feet;
            Club = club;
            Accessory = accessory;
            Hair = hair;
            Face = face;
        }
        public CharacterAttachPointInfo Head { get; set; }
        public CharacterAttachPointInfo UpperBody { get; set; }
        public CharacterAttachPointInfo LowerBody { get; set; }
        public CharacterAttachPointInfo Hands { get; set; }
        public CharacterAttachPointInfo Feet { get; set; }
        public CharacterAttachPointInfo Club { get; set; }
        public CharacterAttachPointInfo Accessory { get; set; }
        public CharacterAttachPointInfo Hair { get; set; }
        public CharacterAttachPointInfo Face { get; set; }
        /// <summary>
        /// The enchant effect shown around the avatar: set only on dummy data (equipment sets); the
        /// server's records carry none, so 0 for real equipment.
        /// </summary>
        private int enchantEffectLevel;
        /// <summary>
        /// The five parameters of the equipment as it is now.
        /// </summary>
        public EquipmentAttributeCalculator calculator {
            get {
                var result = new EquipmentAttributeCalculator();
                result.UpdateAttributes(this);
                return result;
            }
        }
        /// <summary>
        /// The nine slots from HEAD to FACE; empty slots are null.
        /// </summary>
        public CharacterAttachPointInfo[] Slots() {
            return new[] { Head, UpperBody, LowerBody, Hands, Feet, Club, Accessory, Hair, Face };
        }
        /// <summary>
        /// Every item worn: each slot's main item and its sub items.
        /// </summary>
        public List<CharacterItemInfo> GetWornItems() {
            var items = new List<CharacterItemInfo>();
            foreach (var slot in Slots()) {
                if (slot == null) continue;
                if (slot.MainCharacterItem != null) items.Add(slot.MainCharacterItem);
                if (slot.SubCharacterItems != null) items.AddRange(slot.SubCharacterItems.Where(i => i != null));
            }
            return items;
        }
        /// <summary>
        /// The skills of the worn items, one for each item that has a skill.
        /// </summary>
        public List<SkillInfo> GetUseableSkillList() {
            return GetWornItems()
                .Where(i => i.GetItemData() != null && i.GetItemData().HasSkill)
                .Select(i => SkillInfo.Create(i))
                .Where(s => s != null && !s.IsEmpty)
                .ToList();
        }
        public int GetEnchantEffectLevel() {
            return enchantEffectLevel;
        }
        public void SetEnchantLevelForDummyData(int enchantLevel) {
            enchantEffectLevel = enchantLevel;
        }
        /// <summary>
        /// The models the avatar wears, one for each slot: the visual item where one is set, else the main
        /// item. A part's prefab is named by gender, slot and item code as the base models are
        /// ("CP_01_00_0000_00" is the male base): "CP_02_01_0123_00" is item 123 on a female head.
        /// </summary>
        public List<EquipmentPartsInfo> GetEquipmentPartsInfo(GENDER gender) {
            var list = new List<EquipmentPartsInfo>();
            foreach (var slot in Slots()) {
                if (slot == null) continue;
                var item = slot.VisualCharacterItem ?? slot.MainCharacterItem;
                if (item == null || item.MasterItemCode <= 0) continue;
                var attachPoint = (ATTACH_POINT)slot.AttachPoint;
                if (attachPoint == ATTACH_POINT.CLUB) continue;
                list.Add(new EquipmentPartsInfo(item.MasterItemCode, PartsPrefabName(gender, attachPoint, item.MasterItemCode), attachPoint, EQUIPMENT_VARIATION_BIT.NONE));
            }
            return list;
        }
        /// <summary>
        /// The club set the avatar holds (its children end in a, b, c and d for the wood, long iron,
        /// short iron and putter): the club slot's item, code 0 when none is worn.
        /// </summary>
        public string GetGolfClubPrefabPath(GENDER gender) {
            var item = Club == null ? null : (Club.VisualCharacterItem ?? Club.MainCharacterItem);
            int code = item == null ? 0 : item.MasterItemCode;
            return PartsPrefabName(gender, ATTACH_POINT.CLUB, code);
        }
        private static string PartsPrefabName(GENDER gender, ATTACH_POINT attachPoint, int itemCode) {
            return string.Format("CP_{0:D2}_{1:D2}_{2:D4}_00", (int)gender, (int)attachPoint, itemCode);
        }
        /// <summary>
        /// Sends the equipment to the server (one main and its sub items for each of the seven slots
        /// that hold items), keeps the server's answer as the character's equipment, then calls next.
        /// </summary>
        public void WriteCharacterEquipmentInfo(Action next) {
            var webAPIManager = WebAPIManager.GetInstance();
            var api = webAPIManager.WebAPI.Interface;
            var task = api.ChangeCharacterEquipmentAsync(webAPIManager.UserInfo.SelectedCharacterId,
                MainId(Head), SubIds(Head), MainId(UpperBody), SubIds(UpperBody), MainId(LowerBody), SubIds(LowerBody),
                MainId(Hands), SubIds(Hands), MainId(Feet), SubIds(Feet), MainId(Club), SubIds(Club),
                MainId(Accessory), SubIds(Accessory))
                .OnComplete(t => {
                    if (t.IsCompleted) {
                        webAPIManager.CharacterEquipmentInfo = t.Result.CharacterEquipmentInfo ?? this;
                        if (next != null) next();
                    }
                });
            webAPIManager.WebAPI.StartTask(task, () => WriteCharacterEquipmentInfo(next));
        }
        private static int? MainId(CharacterAttachPointInfo slot) {
            return slot == null || slot.MainCharacterItem == null ? (int?)null : slot.MainCharacterItem.Id;
        }
        private static List<int?> SubIds(CharacterAttachPointInfo slot) {
            if (slot == null || slot.SubCharacterItems == null) return new List<int?>();
            return slot.SubCharacterItems.Select(i => i == null ? (int?)null : i.Id).ToList();
        }
        /// <summary>
        /// The equipment an equip screen registered (SharedObjectManager.Register, under this type's
        /// name) to be written to the server at the next scene change; null when none is registered.
        /// </summary>
        public static CharacterEquipmentInfo GetRegisteredEquipmentInfo() {
            return SharedObjectManager.Get<CharacterEquipmentInfo>();
        }
        public static void UnregisterEquipmentInfo() {
            SharedObjectManager.Unregister<CharacterEquipmentInfo>();
        }
        public override string ToString() {
            var fields = new[] {
                "\"head\":" + (Head != null ? Head.ToString() : "null"),
                "\"upperBody\":" + (UpperBody != null ? UpperBody.ToString() : "null"),
                "\"lowerBody\":" + (LowerBody != null ? LowerBody.ToString() : "null"),
                "\"hands\":" + (Hands != null ? Hands.ToString() : "null"),
                "\"feet\":" + (Feet != null ? Feet.ToString() : "null"),
                "\"club\":" + (Club != null ? Club.ToString() : "null"),
                "\"accessory\":" + (Accessory != null ? Accessory.ToString() : "null"),
                "\"hair\":" + (Hair != null ? Hair.ToString() : "null"),
                "\"face\":" + (Face != null ? Face.ToString() : "null")
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static CharacterEquipmentInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new CharacterEquipmentInfo();
            LitJson.JsonData jd;
            if (jsonData.TryGetValue("head", out jd) && jd != null) {
                dat.Head = global::IxreLix.Network.CharacterAttachPointInfo.Create(jd);
            }
            if (jsonData.TryGetValue("upperBody", out jd) && jd != null) {
                dat.UpperBody = global::IxreLix.Network.CharacterAttachPointInfo.Create(jd);
            }
            if (jsonData.TryGetValue("lowerBody", out jd) && jd != null) {
                dat.LowerBody = global::IxreLix.Network.CharacterAttachPointInfo.Create(jd);
            }
            if (jsonData.TryGetValue("hands", out jd) && jd != null) {
                dat.Hands = global::IxreLix.Network.CharacterAttachPointInfo.Create(jd);
            }
            if (jsonData.TryGetValue("feet", out jd) && jd != null) {
                dat.Feet = global::IxreLix.Network.CharacterAttachPointInfo.Create(jd);
            }
            if (jsonData.TryGetValue("club", out jd) && jd != null) {
                dat.Club = global::IxreLix.Network.CharacterAttachPointInfo.Create(jd);
            }
            if (jsonData.TryGetValue("accessory", out jd) && jd != null) {
                dat.Accessory = global::IxreLix.Network.CharacterAttachPointInfo.Create(jd);
            }
            if (jsonData.TryGetValue("hair", out jd) && jd != null) {
                dat.Hair = global::IxreLix.Network.CharacterAttachPointInfo.Create(jd);
            }
            if (jsonData.TryGetValue("face", out jd) && jd != null) {
                dat.Face = global::IxreLix.Network.CharacterAttachPointInfo.Create(jd);
            }
            return dat;
        }
        public static List<CharacterEquipmentInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<CharacterEquipmentInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static CharacterEquipmentInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<CharacterEquipmentInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
