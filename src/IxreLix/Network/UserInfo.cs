/*
 * Holds the player's account state from the server: ids, gacha balances, and the invite and
 * transhipment codes. It also keeps the local copy in step after actions the server has settled.
 * Create fills each field from LitJson data, and Parse, ParseList and CreateList wrap it for text
 * and arrays. ToString writes all eight fields back under the keys Create reads. FinishHole and
 * UseGachaPoints change the balances in place after a server answer, so each answer should be
 * applied exactly once.
 */
using System;
using System.Collections.Generic;

namespace IxreLix.Network {
    [Serializable]
    public class UserInfo {
        public UserInfo() { }
        public UserInfo(int id, int selectedCharacterId, int gachaPoints, int cp, int raidGachaTickets, int boxGachaTickets, string inviteCode, string transhipmentCode) {
            Id = id;
            SelectedCharacterId = selectedCharacterId;
            GachaPoints = gachaPoints;
            Cp = cp;
            RaidGachaTickets = raidGachaTickets;
            BoxGachaTickets = boxGachaTickets;
            InviteCode = inviteCode;
            TranshipmentCode = transhipmentCode;
        }
        public int Id { get; set; }
        public int SelectedCharacterId { get; set; }
        /// <summary>
        /// Raised by FinishHole and lowered by UseGachaPoints for FREE draws.
        /// </summary>
        public int GachaPoints { get; set; }
        /// <summary>
        /// Paid currency.
        /// </summary>
        public int Cp { get; set; }
        /// <summary>
        /// Lowered by UseGachaPoints for TICKET draws; BoxGachaTickets below is lowered for
        /// BOX_TICKET draws.
        /// </summary>
        public int RaidGachaTickets { get; set; }
        public int BoxGachaTickets { get; set; }
        public string InviteCode { get; set; }
        /// <summary>
        /// The code that identifies this user when the account moves to another device.
        /// </summary>
        public string TranshipmentCode { get; set; }
        /// <summary>
        /// Adds the gacha points a finished hole rewarded; the server has already counted them.
        /// </summary>
        public void FinishHole(FinishHoleResponse response) {
            // Nothing records which responses were applied, so each must be added once or the
            // local total runs ahead of the server's.
            GachaPoints += response.RewardGachaPoints;
        }
        /// <summary>
        /// Takes the price of a draw the server accepted from the balance it was paid with (the same
        /// balance GachaExecute.EnoughMoney checks). Gacha points buy the items one by one, cost_value
        /// each (as GachaExecuteButton counts what they buy); the other balances pay cost_value a draw.
        /// </summary>
        public void UseGachaPoints(GACHA_DRAW_TYPE_DATA drawData, int itemCount) {
            // E.g. a FREE draw with cost_value 10 that gave 3 items takes 30 gacha points, while a
            // CP draw with cost_value 50 takes 50 CP whatever itemCount is. A cost type not listed
            // changes nothing. No balance is clamped here, so the check made before the draw is
            // what keeps it from going negative.
            switch (drawData.cost_type) {
            case GACHA_COST_TYPE.FREE:
                GachaPoints -= drawData.cost_value * itemCount;
                break;
            case GACHA_COST_TYPE.CP:
                Cp -= drawData.cost_value;
                break;
            case GACHA_COST_TYPE.TICKET:
                RaidGachaTickets -= drawData.cost_value;
                break;
            case GACHA_COST_TYPE.BOX_TICKET:
                BoxGachaTickets -= drawData.cost_value;
                break;
            }
        }
        /// <summary>
        /// Numbers are written bare and strings are escaped by JsonData.ToJson, e.g. Id 5 with no
        /// invite code gives {"id":5,...,"inviteCode":null,...}.
        /// </summary>
        public override string ToString() {
            var fields = new[] {
                "\"id\":" + Id.ToString(),
                "\"selectedCharacterId\":" + SelectedCharacterId.ToString(),
                "\"gachaPoints\":" + GachaPoints.ToString(),
                "\"cp\":" + Cp.ToString(),
                "\"raidGachaTickets\":" + RaidGachaTickets.ToString(),
                "\"boxGachaTickets\":" + BoxGachaTickets.ToString(),
                "\"inviteCode\":" + (InviteCode != null ? new LitJson.JsonData(InviteCode).ToJson() : "null"),
                "\"transhipmentCode\":" + (TranshipmentCode != null ? new LitJson.JsonData(TranshipmentCode).ToJson() : "null")
            };
            return "{" + string.Join(",", fields) + "}";
        }
        public static UserInfo Create(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var dat = new UserInfo();
            LitJson.JsonData jd;
            // Each key is read on its own. A missing key or JSON null leaves the default (0 or
            // null), so a partial answer gives a partly filled object rather than an error.
            if (jsonData.TryGetValue("id", out jd) && jd != null) {
                dat.Id = (int)jd;
            }
            if (jsonData.TryGetValue("selectedCharacterId", out jd) && jd != null) {
                dat.SelectedCharacterId = (int)jd;
            }
            if (jsonData.TryGetValue("gachaPoints", out jd) && jd != null) {
                dat.GachaPoints = (int)jd;
            }
            if (jsonData.TryGetValue("cp", out jd) && jd != null) {
                dat.Cp = (int)jd;
            }
            if (jsonData.TryGetValue("raidGachaTickets", out jd) && jd != null) {
                dat.RaidGachaTickets = (int)jd;
            }
            if (jsonData.TryGetValue("boxGachaTickets", out jd) && jd != null) {
                dat.BoxGachaTickets = (int)jd;
            }
            if (jsonData.TryGetValue("inviteCode", out jd) && jd != null) {
                dat.InviteCode = (string)jd;
            }
            if (jsonData.TryGetValue("transhipmentCode", out jd) && jd != null) {
                dat.TranshipmentCode = (string)jd;
            }
            return dat;
        }
        public static List<UserInfo> CreateList(LitJson.JsonData jsonData) {
            if (jsonData == null) return null;
            var list = new List<UserInfo>();
            for (int i = 0; i < jsonData.Count; ++i) {
                list.Add(Create(jsonData[i]));
            }
            return list;
        }
        public static UserInfo Parse(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return Create(jsonData);
        }
        public static List<UserInfo> ParseList(string json) {
            var jsonData = LitJson.JsonMapper.ToObject(json);
            return CreateList(jsonData);
        }
    }
}
