/*
 * Runs the whole game against the game server state to check equipment: the worn-item totals on
 * the main menu, the profile and its equipment panel, and the enchant flow on the composition
 * screen. Items and gold are set up on the server side through run.OnServer. Client state is then
 * read back by GameObject path, either from run.Do's "show" output or from a UILabel's text. Each
 * server edit must happen before the client action that is meant to see it, such as the menu
 * reload or a composition click.
 */
using System;
using System.Linq;
using Eagle;
using GameServer;
using Host;
using IxreLix.Network;
using UnityEngine;
using Xunit;
using CharacterItemRecord = GameServer.CharacterItemRecord;

namespace IxreLix.Tests
{
    public class EquipmentTests
    {
        /// <summary>
        /// Adds a fresh copy of the master-data item with this code to the character's server-side
        /// items and returns the new record. Master data is loaded from the host folder again on
        /// every call.
        /// </summary>
        static CharacterItemRecord Give(ServerState state, CharacterRecord character, int itemCode)
        {
            return state.AddItemCopy(character, GameServer.MasterData.Load(GameHost.MasterDataFolder).FindItem(itemCode));
        }

        /// <summary>
        /// Reads a label's text by hierarchy path. A path that matches nothing makes
        /// GameObject.Find return null, so this throws instead of returning.
        /// </summary>
        static string Text(string path)
        {
            return GameObject.Find(path).GetComponent<UILabel>().text;
        }

        const string Screen = "UI Root (2D)/Camera/Composition/";
        /// <summary>
        /// The first card on the first page of the item table. It names whichever item the list
        /// currently shows first, not one fixed item.
        /// </summary>
        const string FirstCard = Screen + "Select Item Root/Item Card Table/grid/Item Card Page(Clone)/Card 1";

        [Fact]
        public void TheTotalsFollowTheWornItemsAndChangeWithThem()
        {
            using (GameRun run = GameRun.Start())
            {
                WebAPIManager manager = WebAPIManager.GetInstance();
                EquipmentAttributeCalculator worn = manager.CharacterEquipmentInfo.calculator;
                // The starter items each carry half their 20 on their main parameter; no skill power gives 50 MP.
                Assert.Equal(new[] { 0, 20, 10, 10, 20, 60, 50 }, new[] { worn.SkillPower, worn.Power, worn.Control, worn.Spin, worn.Stability, worn.TotalParam, worn.Mp });
                Assert.Contains("golfPowerLabel  \"60\"", run.Do("show \"Main Menu HUD(Clone)\""));

                // An equip screen puts on the Eagle Bracelet (skill power 35, spin 17, enchanted with control 8); the next
                // scene change saves it.
                CharacterItemRecord bracelet = null;
                // The server edit runs first so that the bracelet record and its Id exist before
                // the client-side equipment info refers to them.
                run.OnServer((state, character) =>
                {
                    bracelet = Give(state, character, 107030000);
                    bracelet.Control = 8;
                });
                // The bracelet is put into a copy, not into the manager's current info, and that
                // copy is registered. The assertions read the totals only after the reload that
                // follows.
                CharacterEquipmentInfo changed = manager.CharacterEquipmentInfo.DeepCopy();
                // The constructor takes Skill, Power, Control, Stability and Spin in that order,
                // which differs from the order of the calculator values in the first assertion.
                changed.Accessory.MainCharacterItem = new CharacterItemInfo(bracelet.Id, bracelet.Code, bracelet.Level, bracelet.SkillLevel, bracelet.Skill, bracelet.Power, bracelet.Control, bracelet.Stability, bracelet.Spin);
                SharedObjectManager.Register(changed);
                run.ReloadMainMenu();
                // 60 plus skill power 35, spin 17 and control 8 gives 120.
                Assert.Contains("golfPowerLabel  \"120\"", run.Do("show \"Main Menu HUD(Clone)\""));
                Assert.Equal(55, manager.CharacterEquipmentInfo.calculator.Mp);

                run.Do("wait 1");
                run.Do("click \"Main Menu Avatar List(Clone)/avatarRoot/Main Menu Avatar(Clone)\"");
                run.Do("click \"Main Menu HUD(Clone)/Camera/Mini Profile Window/Profile Button\"");
                // Waits until the profile screen exists before the fixed two-second wait and the
                // label reads that follow.
                run.Until(() => GameObject.Find("Profile HUD(Clone)") != null);
                run.Do("wait 2");
                string top = run.Do("show \"UI Root (2D)/Camera/Profile HUD(Clone)/Top Panel\"");
                Assert.Contains("parameterTotalLabel  \"120\"", top);
                Assert.Contains("parameterSkillLabel  \"35\"", top);
                // Starter spin 10 plus the bracelet's 17 gives 27. Starter control 10 plus the
                // enchant's 8 gives 18.
                Assert.Contains("parameterSpinLabel  \"27\"", top);
                Assert.Contains("parameterControlLabel  \"18\"", top);
                run.Do("click \"UI Root (2D)/Camera/Profile HUD(Clone)/Top Panel/Equipment Button\"");
                run.Do("wait 2");
                string detail = run.Do("show \"UI Root (2D)/Camera/Profile HUD(Clone)/equipmentPanel\"");
                Assert.Contains("Acce1 Equip Label  \"Eagle Bracelet\"", detail);
                Assert.Contains("Total Para Label  \"120\"", detail);
            }
        }

        [Fact]
        public void AnEnchantPicksBaseAndMaterialShowsThePreviewAndTheServersResultAndNeedsTheGold()
        {
            using (GameRun run = GameRun.Start())
            {
                // The Birdie Shirt (power and stability, a skill) as base, the Eagle Bracelet (no skill, rarity 4) as material.
                CharacterItemRecord shirt = null, bracelet = null;
                run.OnServer((state, character) =>
                {
                    shirt = Give(state, character, 102020000);
                    bracelet = Give(state, character, 107030000);
                    character.Gold = 1500;
                });
                run.Do("click \"Main Menu HUD(Clone)/Camera/Property Menu/Composition Button\"");
                run.UntilLoaded("Composition");
                // Before any pick the shirt is listed first. After it is picked as base, the same
                // card position holds the bracelet, so FirstCard is clicked twice with different
                // items.
                Assert.Equal("Birdie Shirt", GameObject.Find(FirstCard).GetComponent<SelectableItemCard>().Item.GetItemData().name);

                run.Do("click \"" + FirstCard + "\"");
                Assert.Equal("Birdie Shirt", Text(Screen + "Confirmation/basePanel/itemNameLabel"));
                Assert.Equal("Eagle Bracelet", GameObject.Find(FirstCard).GetComponent<SelectableItemCard>().Item.GetItemData().name);
                run.Do("click \"" + FirstCard + "\"");
                Assert.Equal("Eagle Bracelet", Text(Screen + "Confirmation/materialPanel/itemNameLabel"));
                // The shirt has power and stability already: the enchant may give skill power, control or spin.
                string[] ranges = { "paramLabelSkillPower", "paramLabelPower", "paramLabelControl", "paramLabelSpin", "paramLabelStability", "goldLabel" };
                // Power and stability, which the shirt already has, get no range. The cost shown
                // is 2000 gold, more than the 1500 given.
                Assert.Equal(new[] { "+10~25", "", "+10~25", "+10~25", "", "2000" }, ranges.Select(r => Text(Screen + "Parameter Panel/" + r)));

                // With 1500 gold against a 2000 cost the enchant is expected to fail. The API's
                // last error is an RpcException, and the server still has the bracelet and a shirt
                // with no skill, control or spin.
                run.Do("click \"" + Screen + "Confirmation/Combined Button\"");
                run.Until(() => GameObject.Find(Screen + "Confirmation/Combined Button") != null);
                Assert.IsType<RpcException>(WebAPIManager.GetInstance().WebAPI.LastError);
                run.OnServer((state, character) =>
                {
                    Assert.Contains(bracelet, character.Items);
                    Assert.Equal(0, shirt.Skill + shirt.Control + shirt.Spin);
                    // 2500 covers the 2000 cost with 500 left, which is what the check after the
                    // second try expects.
                    character.Gold = 2500;
                });

                run.Do("click \"" + Screen + "Confirmation/Combined Button\"");
                run.Until(() => GameObject.Find(Screen + "Enchant Animation") != null);
                int enchanted = 0;
                run.OnServer((state, character) =>
                {
                    Assert.DoesNotContain(bracelet, character.Items);
                    Assert.Equal(500, character.Gold);
                    // The sum stands for the enchant's value. It is later matched against both
                    // animation labels and the listed card's GetEnchantParam.
                    enchanted = shirt.Skill + shirt.Control + shirt.Spin;
                });
                Assert.InRange(enchanted, 10, 25);
                // After 6 seconds the animation shows the value. After 8 more the animation has
                // gone and the list shows the enchanted shirt first.
                run.Do("wait 6");
                Assert.Equal(enchanted.ToString(), Text(Screen + "Enchant Animation/enchantValue"));
                Assert.Equal(enchanted.ToString(), Text(Screen + "Enchant Animation/paramNumberAnimation"));
                run.Do("wait 8");
                Assert.Null(GameObject.Find(Screen + "Enchant Animation"));
                CharacterItemInfo listed = GameObject.Find(FirstCard).GetComponent<SelectableItemCard>().Item;
                Assert.Equal(shirt.Id, listed.Id);
                Assert.Equal(enchanted, listed.GetEnchantParam());
                Assert.Equal("Icon Bg Rare3 Enchant", listed.GetIconBackgroundSpriteName());
            }
        }
    }
}
