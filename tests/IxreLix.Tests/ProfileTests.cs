/*
 * Checks two main-menu screens against server state that the tests set through GameRun.OnServer.
 * The profile HUD has a top panel and medal, trophy, stamp and class panels, each opened from the
 * top panel and left by its Back button. The stamp equip HUD works by tapping: a tapped slot or
 * catalogue card stays selected until a second tap decides the move, and the new order is sent to
 * the server when the HUD closes. Shown reads a UI subtree through the host's "show" command,
 * while Catalogue, Slots and Tap work on the stamp cards directly.
 */
using System.Linq;
using GameServer;
using IxreLix.Network;
using UnityEngine;
using Xunit;

namespace IxreLix.Tests
{
    public class ProfileTests
    {
        /// <summary>
        /// Prefix for the profile HUD's children; the trailing slash lets panel names be appended.
        /// </summary>
        const string Profile = "UI Root (2D)/Camera/Profile HUD(Clone)/";

        /// <summary>
        /// Quotes the path so names with spaces reach the host's "show" command as one argument.
        /// </summary>
        static string Shown(GameRun run, string path)
        {
            return run.Do("show \"" + path + "\"");
        }

        /// <summary>
        /// Uses two runs on one folder, so that a change saved to the server state file is seen by
        /// the second run's login. The second run then changes the guild, a hole record, the medals
        /// and the rank points, and checks every profile panel against those values.
        /// </summary>
        [Fact]
        public void TheMiniProfileOpensTheProfileWithItsMedalTrophyStampAndClassPanels()
        {
            string folder;
            using (GameRun first = GameRun.Start())
            {
                // The second GameRun.Start reuses this folder, and with it the saved server state.
                folder = first.Folder;
                // A hole of the second course open: the next start's login gives two courses.
                first.OnServer((state, character) =>
                {
                    character.UnlockedHoles.Add(new CharacterHoleRecord { MasterHoleCode = 2001 });
                    state.Save(Host.GameHost.ServerStateFile);
                });
            }
            using (GameRun run = GameRun.Start(folder))
            {
                WebAPIManager manager = WebAPIManager.GetInstance();
                run.OnServer((state, character) =>
                {
                    // Makes the character master of a newly created guild, which the top panel
                    // must show as team "Eagles" and position "Team Master".
                    GuildHandlers.Join(state, character, state.CreateGuild("Eagles", "hello", false, true), GuildHandlers.Master, GuildHandlers.FoundedAlert);
                    character.FindUnlockedHole(1001).StrokeRecord = 2;
                    character.MedalCount = 2;
                    character.RankPoints = 120;
                });

                // Gives the menu a second to take in the server-side changes before the avatar is
                // clicked.
                run.Do("wait 1");
                run.Do("click \"Main Menu Avatar List(Clone)/avatarRoot/Main Menu Avatar(Clone)\"");
                run.Do("click \"Main Menu HUD(Clone)/Camera/Mini Profile Window/Profile Button\"");
                run.Until(() => GameObject.Find("Profile HUD(Clone)") != null);
                run.Do("wait 1");
                string top = Shown(run, Profile + "Top Panel");
                Assert.Contains("characterNameLabel  \"" + manager.CharacterInfo.Name + "\"", top);
                Assert.Contains("userIdLabel  \"" + manager.CharacterInfo.Id + "\"", top);
                Assert.Contains("playerLvLabel  \"1\"", top);
                Assert.Contains("rankSprite  [Icon Rank 1]", top);
                Assert.Contains("classPointLabel  \"120\"", top);
                // The counts come from the values set on the server above: MedalCount 2 and the
                // unlocked holes of the two open courses.
                Assert.Contains("medalCountLabel  \"2 / 108\"", top);
                Assert.Contains("singleHoleCountLabel  \"4 / 36\"", top);
                Assert.Contains("trialHoleCountLabel  \"1 / 2\"", top);
                Assert.Contains("teamNameLabel  \"Eagles\"", top);
                Assert.Contains("teamPositionLabel  \"Team Master\"", top);

                run.Do("click \"" + Profile + "Top Panel/Medal Button\"");
                string medals = Shown(run, Profile + "medalPanel");
                // Opening a panel hides the top panel; Back brings it back before the next button
                // is clicked.
                Assert.Null(GameObject.Find(Profile + "Top Panel"));
                // One medal card per open course, which makes two after the first run unlocked a
                // hole on the second course.
                Assert.Equal(2, GameObject.Find(Profile + "medalPanel").GetComponentsInChildren<ProfileMedalCard>().Length);
                // Hole 1 is a par 4 played in 2: two medals.
                Assert.Contains("Card(Clone)[1]\n      Hole 1\n        Medal Normal00  []\n        Medal Normal01  []\n      Hole 2\n", medals.Replace("\r", ""));
                Assert.Contains("holeName  \"Dolphin Marine Resort\"", medals);
                run.Do("click \"" + Profile + "Back Button\"");

                run.Do("click \"" + Profile + "Top Panel/Trophy Button\"");
                Assert.Contains("trophyCountLabel  \"0 / 6\"", Shown(run, Profile + "trophyPanel"));
                run.Do("click \"" + Profile + "Back Button\"");

                run.Do("click \"" + Profile + "Top Panel/Stamp Button\"");
                // The stamp and class panels take a few frames to build their cards before they
                // are read.
                run.Do("frames 5");
                Assert.Contains("countLabel  \"3 / 6\"", Shown(run, Profile + "stampPanel"));
                Assert.Equal(6, GameObject.Find(Profile + "stampPanel").GetComponentsInChildren<ProfileStampCard>().Length);
                run.Do("click \"" + Profile + "Back Button\"");

                run.Do("click \"" + Profile + "Top Panel/Class Button\"");
                run.Do("frames 5");
                string chart = Shown(run, "UI Root (2D)/Camera/Ranking Transition HUD(Clone)");
                Assert.Contains("titleLabel  \"Best rank this week: 1\"", chart);
                // Carriage returns are stripped so the expected multi-line text matches on any
                // line ending.
                Assert.Contains("Chart Dot(Clone)  []\n        Label  \"1\"", chart.Replace("\r", ""));

                run.Do("click \"" + Profile + "Close Button\"");
                run.Do("frames 1");
                // The HUD is removed one frame after Close.
                Assert.Null(GameObject.Find("Profile HUD(Clone)"));
                Assert.Empty(Engine.Errors);
            }
        }

        /// <summary>
        /// Adds a fourth owned stamp on the server, then rearranges the equip slots by tapping. It
        /// expects the new order on the server after the HUD closes.
        /// </summary>
        [Fact]
        public void StampSlotsFillBySelectingAndSwappingAndAreSavedOnClosing()
        {
            using (GameRun run = GameRun.Start())
            {
                // Gives the character a fourth stamp, so the HUD shows 4 owned and 3 equipped.
                run.OnServer((state, character) => character.Stamps.Add(new OwnedStamp(401004, null)));
                run.Do("click \"Main Menu HUD(Clone)/Camera/Property Menu/Stamp Button\"");
                run.Until(() => GameObject.Find("StampEquipHUD(Clone)/equipGrid/Stamp Card(Clone)") != null);
                string shown = Shown(run, "StampEquipHUD(Clone)");
                Assert.Contains("haveCountLabel  \"4 / 6\"", shown);
                Assert.Contains("equipCountLabel  \"3 / 8\"", shown);
                Assert.Equal("stamp_01", Catalogue()[0].GetComponentInChildren<UITexture>().mainTexture.name);

                // Two slots selected swap: the first stamp goes to the empty fourth slot.
                Tap(run, Slots()[0]);
                Tap(run, Slots()[3]);
                // Slots started as 401001, 401002, 401003 and an empty fourth slot. Tapping slot 0
                // and then slot 3 moves 401001 into slot 3 and leaves slot 0 empty.
                Assert.Equal(new int?[] { null, 401002, 401003, 401001 }, Slots().Take(4).Select(c => c.Info.Code));

                // A second stamp of the catalogue is not taken while one waits for its slot; an owned one then fills the slot.
                Tap(run, Catalogue()[3]);
                Tap(run, Catalogue()[1]);
                // Only the first catalogue card tapped, index 3, stays selected; the later tap on
                // index 1 is ignored.
                Assert.Equal(new[] { false, false, false, true }, Catalogue().Take(4).Select(c => c.Selected));
                Tap(run, Slots()[0]);
                // Tapping the empty slot 0 places the waiting catalogue stamp, 401004, in it and
                // clears the selection.
                Assert.Equal(new int?[] { 401004, 401002, 401003, 401001 }, Slots().Take(4).Select(c => c.Info.Code));
                Assert.DoesNotContain(Catalogue(), c => c.Selected);
                Assert.Contains("equipCountLabel  \"4 / 8\"", Shown(run, "StampEquipHUD(Clone)"));

                run.Do("click \"StampEquipHUD(Clone)/Close Button\"");
                run.Do("frames 5");
                Assert.Null(GameObject.Find("StampEquipHUD(Clone)"));
                // Sorted by code, the saved orders follow the slots: 401001 is in slot 3, 401002
                // in slot 1, 401003 in slot 2 and 401004 in slot 0, which gives 3, 1, 2 and 0.
                run.OnServer((state, character) => Assert.Equal(new int?[] { 3, 1, 2, 0 }, character.Stamps.OrderBy(s => s.Code).Take(4).Select(s => s.Order)));
            }
        }

        /// <summary>
        /// The catalogue of owned stamps, in child order of the stamp grid.
        /// </summary>
        static StampSubmitCard[] Catalogue()
        {
            return GameObject.Find("StampEquipHUD(Clone)/stampGrid").GetComponentsInChildren<StampSubmitCard>();
        }

        /// <summary>
        /// The equip slots, in child order of the equip grid, so index 0 is the first slot.
        /// </summary>
        static StampSubmitCard[] Slots()
        {
            return GameObject.Find("StampEquipHUD(Clone)/equipGrid").GetComponentsInChildren<StampSubmitCard>();
        }

        /// <summary>A tap on the card, as the host's click delivers it.</summary>
        static void Tap(GameRun run, StampSubmitCard card)
        {
            UICamera.Tap(card.gameObject);
            // One frame lets the card's handler update the slots before the next read.
            run.Do("frames 1");
        }
    }
}
