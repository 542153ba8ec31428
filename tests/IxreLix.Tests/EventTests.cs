/*
 * Runs end-to-end checks of the event screen, drive-contest result, team chat, team membership and
 * roles, account transfer, achievements and ad tracking. Each test drives a started game through
 * GameRun command strings (click, type, wait, frames, show, send) and reads back UI labels, scene
 * names and server records. Tests that need data open an OwnServer first and shape its records
 * before or after the game starts. When records change after start, the test reloads a scene or
 * refetches cached client info so the game sees the change. Label is the shared helper that reads
 * one label's text by path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Eagle;
using GameServer;
using IxreLix.Network;
using Solleren.IteratorTasks;
using UnityEngine;
using Xunit;

namespace IxreLix.Tests
{
    public class EventTests
    {
        /// <summary>
        /// Reads the text of the UILabel at a path below a component's transform. A wrong path
        /// makes Find return null, so the test fails with a null reference rather than an assertion
        /// message.
        /// </summary>
        static string Label(Component under, string path)
        {
            return under.transform.Find(path).GetComponent<UILabel>().text;
        }

        [Fact]
        public void TheEventScreenShowsTheServersScoresAndRankAndItsMemberRankingSharesRanksOfTies()
        {
            using (OwnServer server = new OwnServer())
            {
                // The server clock is set to a time the event screen treats as inside the event
                // period, so the banner and its screen are live. The second test uses a time with
                // no event.
                server.SetJapanTime(new DateTime(2027, 1, 15, 12, 0, 0));
                using (GameRun run = GameRun.Start())
                {
                    CharacterRecord me = server.Character;
                    GuildRecord guild = server.AddGuild("Eagles", "", me);
                    // Three characters are in the player's team and one, Pro, is outside it. The
                    // team score is 3500 + 3500 + 800 = 7800, and Pro's 9000 is not part of it.
                    Dictionary<CharacterRecord, int> points = new Dictionary<CharacterRecord, int>
                    {
                        { me, 3500 }, { server.AddCharacter("Rival", guild), 3500 }, { server.AddCharacter("Caddie", guild), 800 }, { server.AddCharacter("Pro"), 9000 },
                    };
                    // The points are added under the server's SyncRoot lock because the game is
                    // already running against this server.
                    lock (server.Server.SyncRoot)
                    {
                        foreach (KeyValuePair<CharacterRecord, int> p in points) p.Key.EventPoints.Add(new EventPointRecord { EventCode = 2, PointType = 1, Value = p.Value });
                    }

                    run.Do("click \"Main Menu HUD(Clone)/Camera/Event Banner\"");
                    run.UntilLoaded("Event");
                    EventHUD hud = UnityEngine.Object.FindObjectOfType<EventHUD>();
                    // The period label is expected as month/day with hours, spanning the whole
                    // event.
                    Assert.Equal("Event period: 12/1 0:00 - 3/31 23:59", Label(hud, "dayCalendarLabel"));
                    Assert.Equal("7800", Label(hud, "scoreCurrentLabel"));
                    Assert.Equal("50000", Label(hud, "scoreGoalLabel"));
                    Assert.Equal("2", Label(hud, "myRankLabel"));
                    // At a 7800 score, only the first two of the five reward markers should show
                    // as achieved.
                    Assert.Equal(new[] { true, true, false, false, false }, Enumerable.Range(1, 5).Select(i => hud.transform.Find("Reward " + i + "/achievedObject").gameObject.activeSelf));
                    // The reward named under the rank section must be the reward table's item for
                    // rank 2, matching the rank label above.
                    Assert.Equal(MasterDataManager.Instance.Get<RewardTable>().Get("event_ranking_reward_2").GetItemData().name, Label(hud, "Rank/Ranking Reward/nameLabel"));

                    run.Do("click \"UI Root (2D)/Team Ranking Button\"");
                    run.UntilLoaded("EventRanking");
                    // FindObjectsOfType returns rows in no set order, so they are put in their
                    // order under the parent before ranks are compared.
                    EventMemberLabel[] rows = UnityEngine.Object.FindObjectsOfType<EventMemberLabel>().OrderBy(r => r.transform.GetSiblingIndex()).ToArray();
                    // Tied scores share a rank and the next rank skips past them. The two at 3500
                    // are both 1, so 800 is ranked 3, not 2.
                    Assert.Equal(new[] { "1", "1", "3" }, rows.Select(r => Label(r, "RankLabel")));
                    Assert.Equal(new[] { "3500", "3500", "800" }, rows.Select(r => Label(r, "ScoreLabel")));
                    // The two tied names are compared after sorting, since the test does not fix
                    // which tie is listed first.
                    Assert.Equal(new[] { me.Name, "Rival" }.OrderBy(n => n), rows.Take(2).Select(r => Label(r, "NameLabel")).OrderBy(n => n));
                    // Two Return taps step back from the ranking to the event screen and then to
                    // the main menu.
                    run.Do("click \"UI Root (2D)/Return Button\"");
                    run.UntilLoaded("Event");
                    run.Do("click \"UI Root (2D)/Return Button\"");
                    run.UntilLoaded("MainMenu");
                }
            }
        }

        [Fact]
        public void WithNoCurrentEventTheEventScreenGoesBackToTheMainMenu()
        {
            using (OwnServer server = new OwnServer())
            {
                server.SetJapanTime(new DateTime(2027, 5, 1, 12, 0, 0));
                using (GameRun run = GameRun.Start())
                {
                    // The event scene is loaded directly instead of through the banner. The test
                    // waits for it to load, then for it to pass the game on to MainMenu without
                    // logging errors.
                    SceneSelector.LoadEvent();
                    run.Until(() => Application.loadedLevelName == "Event");
                    run.UntilLoaded("MainMenu");
                    Assert.Empty(Engine.Errors);
                }
            }
        }

        [Fact]
        public void TheDriveContestResultStepsThroughScoreRewardsNextTargetAndRetryMessage()
        {
            using (GameRun run = GameRun.Start())
            {
                // Builds one distance reward row from its yards and its reward master name.
                Func<int, string, DRICON_EVENT_DISTANCE_REWARD_DATA> reward = (yards, name) => new DRICON_EVENT_DISTANCE_REWARD_DATA { distance_yards = yards, master_reward_name = name };
                // 251.5 yards beats the 230 record, so the new-record icon is expected. The 200
                // and 250 rewards are both reached, and the 300 reward is the next target.
                DriconEventStageResultData data = new DriconEventStageResultData { resultYards = 251.5f, recordYards = 230f, nextReward = reward(300, "dricon_distance_reward_3") };
                data.distanceRewards.Add(reward(200, "dricon_distance_reward_1"));
                data.distanceRewards.Add(reward(250, "dricon_distance_reward_2"));
                GameObject hud = Eagle.UI.UIBehaviour.LoadChildUIFromPath(Eagle.UI.UIBehaviour.Find2DUiCamera(), "UIs/GolfCourseHUD/DriconEventResultHUD");
                hud.GetComponent<DriconEventResultHUD>().Show(data);
                // Full path of the touch area, so each tap is a single GameRun click command.
                string touch = "click " + GameRun.PathOf(hud.transform.Find("Touch Screen/Touch Area"));
                Func<string, bool> shown = view => hud.transform.Find(view).gameObject.activeSelf;

                Assert.True(shown("Score View"));
                Assert.Equal("251.5 y", Label(hud.transform, "Score View/resultYardsLabel"));
                Assert.True(hud.transform.Find("Score View/newRecordIcon").GetComponent<UISprite>().enabled);
                // The touch screen starts hidden; the waits before each tap give it time to
                // appear.
                Assert.False(shown("Touch Screen"));
                run.Do("wait 2.1");
                run.Do(touch);
                // The first tap replaces the score view with the reward view, showing the first
                // reached reward at 200.
                Assert.True(shown("Reward View") && !shown("Score View"));
                Assert.Equal("200 y", Label(hud.transform, "Reward View/goalDistanceLabel"));
                run.Do("wait 1.1");
                run.Do(touch);
                // After the second tap and its wait, the reward view moves on to the 250 reward.
                run.Do("wait 1.1");
                Assert.Equal("250 y", Label(hud.transform, "Reward View/goalDistanceLabel"));
                run.Do(touch);
                // The third tap, after the last reached reward, leads to the next target view. It
                // shows 251.5 as 251, so the fraction is dropped rather than rounded.
                run.Do("frames 2");
                Assert.True(shown("Next Target View"));
                Assert.Equal("251y", Label(hud.transform, "Next Target View/scoreCurrentLabel"));
                Assert.Equal("300y", Label(hud.transform, "Next Target View/scoreGoalLabel"));
                run.Do("wait 1.1");
                run.Do(touch);
                // The retry view ends the sequence: touch is hidden and only the home button
                // remains. The button goes through LoadingParamObject before MainMenu loads.
                Assert.True(shown("Retry Message View") && shown("Home Button View") && !shown("Touch Screen"));
                run.Do("click " + GameRun.PathOf(hud.transform.Find("Home Button View/Home Button")));
                run.Until(() => GameObject.Find("LoadingParamObject") != null);
                run.UntilLoaded("MainMenu");
            }
        }

        [Fact]
        public void TheGuildChatListsMessagesByDayShowsWhatIsSentAndANewerMessage()
        {
            using (OwnServer server = new OwnServer())
            using (GameRun run = GameRun.Start())
            {
                WebAPIManager manager = WebAPIManager.GetInstance();
                // Formats a day offset from today as yyyy/MM/dd, the form the day separators show.
                // The invariant culture keeps the slash from changing with the machine's locale.
                Func<int, string> day = days => DateTime.Now.AddDays(days).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
                // The server clock is moved back two days, then one, so the founding, the joining
                // and "Hello" land on one day and the next post on the following day. The clock is
                // then reset so the player's own posts fall today.
                server.State.Clock = () => DateTime.Now.AddDays(-2);
                GuildRecord guild = server.AddGuild("Eagles", "hello", server.Character);
                CharacterRecord rival = server.AddCharacter("Rival", guild);
                server.Post(rival, "Hello");
                server.State.Clock = () => DateTime.Now.AddDays(-1);
                server.Post(rival, "See you tomorrow");
                server.State.Clock = () => DateTime.Now;
                // The team was created after the game started, so the client's CharacterInfo is
                // fetched again before the main menu is reloaded with it.
                manager.CharacterInfo = GameRun.Call(manager.WebAPI.Interface.GetCharacterInfoAsync(manager.CharacterInfo.Id)).CharacterInfo;
                run.ReloadMainMenu();

                Transform messages = GameObject.Find("GuildChat").transform.Find("Messages Panel/Messages");
                // Turns each child, in name order, into text: "day" plus the separator's date,
                // "name: message" for a chat row, or "margin" for anything else.
                Func<string[]> rows = () => messages.Cast<Transform>().OrderBy(t => t.name).Select(t => t.GetComponent<DaySeparator>() != null ? "day " + Label(t, "Day Label")
                    : t.GetComponent<ChatMessage>() != null ? Label(t, "nameLabel") + ": " + Label(t, "messageLabel") : "margin").ToArray();
                run.Do("click \"GuildChat/Chat Toggle Button\"");
                // Seven rows are expected: a separator, two notices, Hello, a separator, the newer
                // message and the trailing margin.
                run.Until(() => rows().Length == 7);
                string me = manager.CharacterInfo.Name;
                Assert.Equal(new[]
                {
                    "day " + day(-2), "Notice: " + me + " founded the team.", "Notice: Rival joined the team.", "Rival: Hello", "day " + day(-1), "Rival: See you tomorrow", "margin",
                }, rows());

                run.Do("type \"GuildChat/Message Input\" Nice shot");
                // Sending adds today's separator and the message ahead of the margin, so 7 rows
                // become 9. The last three rows are then checked.
                run.Until(() => rows().Length == 9);
                Assert.Equal(new[] { "day " + day(0), me + ": Nice shot", "margin" }, rows().Skip(6));
                run.Do("click \"GuildChat/Stamp Mode Button\"");
                run.Do("click " + GameRun.PathOf(GameObject.Find("GuildChat").GetComponentInChildren<StampSubmitCard>()));
                // A stamp is a tenth row whose message label is empty and whose stamp object is
                // shown instead. It sits at index 8, before the margin.
                run.Until(() => rows().Length == 10);
                Transform stamp = messages.Cast<Transform>().OrderBy(t => t.name).ElementAt(8);
                Assert.Equal(me + ": ", rows()[8]);
                Assert.True(stamp.Find("stamp").gameObject.activeSelf);

                // A post one minute ahead is newer than everything already listed. After the team
                // scene reloads, it is expected to raise the New badge and fill the mini message
                // window.
                server.State.Clock = () => DateTime.Now.AddMinutes(1);
                server.Post(rival, "Are you there?");
                SceneSelector.LoadGuild();
                run.UntilLoaded("Guild");
                run.Do("frames 10");
                Transform chat = GameObject.Find("GuildChat").transform;
                Assert.True(chat.Find("Chat Toggle Button/New").gameObject.activeSelf);
                Assert.True(chat.Find("Mini Message Window").gameObject.activeSelf);
                Assert.Equal("Are you there?", Label(chat, "Mini Message Window/messageLabel"));
            }
        }

        [Fact]
        public void ACharacterWithoutAGuildGetsNoChat()
        {
            using (GameRun run = GameRun.Start())
            {
                // With no team, the toggle can still be clicked, but 30 frames later there are no
                // rows, no New badge and no logged errors.
                run.Do("click \"GuildChat/Chat Toggle Button\"");
                run.Do("frames 30");
                Transform chat = GameObject.Find("GuildChat").transform;
                Assert.Equal(0, chat.Find("Messages Panel/Messages").childCount);
                Assert.False(chat.Find("Chat Toggle Button/New").gameObject.activeSelf);
                Assert.Empty(Engine.Errors);
            }
        }

        [Fact]
        public void TheTeamPanelShowsAnotherTeamAndItsJoinButtonJoinsIt()
        {
            using (OwnServer server = new OwnServer())
            using (GameRun run = GameRun.Start())
            {
                // Another character founds the team, so the player starts outside it and sees a
                // Join button instead of member controls.
                GuildRecord guild = server.AddGuild("Eagles", "Fly high", server.AddCharacter("Coach"));
                SceneSelector.LoadGuild(guild.Id);
                run.UntilLoaded("Guild");
                TeamInformationPanel panel = UnityEngine.Object.FindObjectOfType<TeamInformationPanel>();
                Assert.Equal("Eagles", Label(panel, "teamNameLabel"));
                Assert.Equal("Fly high", Label(panel, "teamCommentLabel"));
                // Coach is the only member, so the count reads 1 of MemberMax.
                Assert.Equal("1/" + GuildRecord.MemberMax, Label(panel, "teamMemberCountLabel"));
                Assert.Equal("Join", Label(panel, "Join Button/Label"));
                // show dumps the subtree as text, with each label written as its name, two spaces
                // and its quoted text.
                Assert.Contains("nameLabel  \"Coach\"", run.Do("show " + GameRun.PathOf(panel.transform.Find("Member List"))));
                Assert.Empty(Engine.Errors);

                run.Do("click " + GameRun.PathOf(panel.transform.Find("Join Button")));
                run.Until(() => UnityEngine.Object.FindObjectOfType<YesNoDialogPanel>() != null);
                // The dialog's right button confirms the join. The guild scene then reloads
                // through the loading object and should show 2 members, no Join button, and the
                // team's id in the client's character info.
                run.Do("click " + GameRun.PathOf(UnityEngine.Object.FindObjectOfType<YesNoDialogPanel>().transform.Find("rightButton")));
                run.Until(() => GameObject.Find("LoadingParamObject") != null);
                run.UntilLoaded("Guild");
                panel = UnityEngine.Object.FindObjectOfType<TeamInformationPanel>();
                Assert.Equal("2/" + GuildRecord.MemberMax, Label(panel, "teamMemberCountLabel"));
                Assert.False(panel.transform.Find("Join Button").gameObject.activeSelf);
                Assert.Equal(guild.Id, WebAPIManager.GetInstance().CharacterInfo.GuildId);
            }
        }

        [Fact]
        public void OnlyTheTeamsMasterOrASubMasterManagesItsMembers()
        {
            using (OwnServer server = new OwnServer())
            using (GameRun run = GameRun.Start())
            {
                // The player founds the team and is its master; Rival and Caddie are added to it
                // as members.
                GuildRecord guild = server.AddGuild("Eagles", "", server.Character);
                CharacterRecord rival = server.AddCharacter("Rival", guild);
                CharacterRecord caddie = server.AddCharacter("Caddie", guild);
                SceneSelector.LoadGuild();
                run.UntilLoaded("Guild");
                TeamInformationPanel panel = UnityEngine.Object.FindObjectOfType<TeamInformationPanel>();
                // Find takes the first member row with that name, which the next assertion expects
                // to be Rival's.
                run.Do("click " + GameRun.PathOf(panel.transform.Find("Member List/Members/Team Management Member(Clone)/Manage Button")));
                Assert.Equal("Rival", Label(panel, "Member Management Dialog/nameLabel"));
                run.Do("click " + GameRun.PathOf(panel.transform.Find("Member Management Dialog/SubMaster Button")));
                // The list dump is polled until Rival's row carries the sub-master tag, then the
                // server record is checked as well.
                run.Until(() => run.Do("show " + GameRun.PathOf(panel.transform.Find("Member List"))).Contains("[Team SubMaster]"));
                Assert.Equal(GuildHandlers.SubMaster, rival.GuildMembershipType);

                // Made a general member, the player sees no controls, and the server refuses its change.
                lock (server.Server.SyncRoot)
                {
                    server.Character.GuildMembershipType = GuildHandlers.General;
                    rival.GuildMembershipType = GuildHandlers.Master;
                }
                SceneSelector.LoadGuild();
                run.Until(() => GameObject.Find("LoadingParamObject") != null);
                run.UntilLoaded("Guild");
                // The whole team panel is dumped once and searched for the names of the controls
                // that must now be missing.
                string shown = run.Do("show \"UI Root (2D)/Camera/Team Information\"");
                Assert.Contains("nameLabel  \"Caddie\"", shown);
                Assert.DoesNotContain("Settings Button", shown);
                Assert.DoesNotContain("Manage Button", shown);
                Assert.DoesNotContain("Request List", shown);
                WebAPIManager manager = WebAPIManager.GetInstance();
                // The role change is sent straight to the API because the screen offers no control
                // for it. The server must answer NotOwner and leave Caddie general.
                Assert.Equal(ErrorCodes.NotOwner, GameRun.Refused(manager.WebAPI.Interface.ChangeMembershipTypeAsync(guild.Id, manager.CharacterInfo.Id, caddie.Id, (int)GUILD_MEMBERSHIP_TYPE.SUBMASTER)).Code);
                Assert.Equal(GuildHandlers.General, caddie.GuildMembershipType);

                run.Do("click \"UI Root (2D)/Camera/Return Button\"");
                run.UntilLoaded("MainMenu");
            }
        }

        [Fact]
        public void AnAccountSavedWithAPasswordIsRestoredOnAnotherInstallAndAWrongPasswordIsRefused()
        {
            using (OwnServer server = new OwnServer())
            {
                int firstUserId;
                string firstName, code;
                // Resolves a path inside whichever TranshipmentUI the current run shows, so the
                // same helper serves both runs.
                Func<string, string> window = path => GameRun.PathOf(UnityEngine.Object.FindObjectOfType<Transhipment.TranshipmentUI>().transform.Find(path));
                using (GameRun first = GameRun.Start())
                {
                    // The first run's user id and character name are kept for comparison after the
                    // restore.
                    firstUserId = WebAPIManager.GetInstance().UserInfo.Id;
                    firstName = WebAPIManager.GetInstance().CharacterInfo.Name;
                    first.Do("click \"Main Menu HUD(Clone)/Camera/Sub Menu/Transhipment Button\"");
                    first.Do("click " + window("Transhipment Menu(Clone)/Submit Button"));
                    first.Do("type " + window("Save Password(Clone)/Password Input") + " secret");
                    first.Do("click " + window("Save Password(Clone)/Submit Button"));
                    first.Until(() => UnityEngine.Object.FindObjectOfType<Transhipment.TranshipmentUI>().transform.Find("Password Saved(Clone)") != null);
                    string saved = first.Do("show " + window("Password Saved(Clone)"));
                    // The code is read from the client's user info and must match the one the
                    // saved screen shows, along with the typed password.
                    code = WebAPIManager.GetInstance().UserInfo.TranshipmentCode;
                    Assert.Contains("Code Label  \"" + code + "\"", saved);
                    Assert.Contains("Password Label  \"secret\"", saved);
                }
                // A second start gets a user id of its own, which the NotEqual below checks before
                // any restore.
                using (GameRun second = GameRun.Start())
                {
                    Assert.NotEqual(firstUserId, WebAPIManager.GetInstance().UserInfo.Id);
                    second.Do("click \"Main Menu HUD(Clone)/Camera/Sub Menu/Transhipment Button\"");
                    second.Do("click " + window("Transhipment Menu(Clone)/Other Button"));
                    second.Do("type " + window("Restore Account(Clone)/Code Input") + " " + code);
                    // A wrong password must bring up the failed label and never reach the confirm
                    // screen.
                    second.Do("type " + window("Restore Account(Clone)/Password Input") + " wrong");
                    second.Do("click " + window("Restore Account(Clone)/Submit Button"));
                    second.Until(() => second.Do("show " + window("Restore Account(Clone)")).Contains("Failed Label"));
                    Assert.Null(UnityEngine.Object.FindObjectOfType<Transhipment.TranshipmentUI>().transform.Find("Confirm Restore(Clone)"));

                    second.Do("type " + window("Restore Account(Clone)/Password Input") + " secret");
                    second.Do("click " + window("Restore Account(Clone)/Submit Button"));
                    second.Until(() => UnityEngine.Object.FindObjectOfType<Transhipment.TranshipmentUI>().transform.Find("Confirm Restore(Clone)") != null);
                    Assert.Contains("Name Label  \"" + firstName + "\"", second.Do("show " + window("Confirm Restore(Clone)")));
                    second.Do("click " + window("Confirm Restore(Clone)/Submit Button"));
                    second.Until(() => UnityEngine.Object.FindObjectOfType<YesNoDialogPanel>() != null);
                    second.Do("click " + GameRun.PathOf(UnityEngine.Object.FindObjectOfType<YesNoDialogPanel>().transform.Find("rightButton")));
                    // Confirming sends the game back to Title, with a longer limit of 900, and
                    // then to MainMenu. There it must be the first run's user and character.
                    second.Until(() => Application.loadedLevelName == "Title", 900);
                    second.UntilLoaded("MainMenu");
                    Assert.Equal(firstUserId, WebAPIManager.GetInstance().UserInfo.Id);
                    Assert.Equal(firstName, WebAPIManager.GetInstance().CharacterInfo.Name);
                }
            }
        }

        [Fact]
        public void ALevelACourseAndAMedalCountReachedInsertTheirAchievementOnceMarkItDoneAndReportIt()
        {
            string folder;
            using (GameRun run = GameRun.Start())
            {
                // The run's folder is kept so the next start uses the same saved state.
                folder = run.Folder;
                Assert.Empty(Social.Reports);
                // Sets level 12, five medals and one unlocked hole on the server, and saves the
                // state file so the next start loads them.
                run.OnServer((state, character) =>
                {
                    character.Level = 12;
                    character.MedalCount = 5;
                    character.UnlockedHoles.Add(new CharacterHoleRecord { MasterHoleCode = 2001 });
                    state.Save(Host.GameHost.ServerStateFile);
                });
            }
            // The next start's main menu updates the achievements the character has reached.
            using (GameRun run = GameRun.Start(folder))
            {
                run.Do("frames 30");
                // Level 12 reaches the level 5 and level 10 achievements but not level 20, and
                // five medals reach the medal-5 one. The unlocked hole is expected to add the
                // Dolphine Marine report.
                string[] reported = { "ACHIEVEMENT_ID_REACH_LEVEL_10", "ACHIEVEMENT_ID_REACH_LEVEL_5", "ACHIEVEMENT_ID_UNLOCK_DOLPHINE_MARINE", "ACHIEVEMENT_ID_MEDAL_COUNT_5" };
                Assert.Equal(reported.OrderBy(r => r), Social.Reports.Select(r => r.AchievementID).OrderBy(r => r));
                // Each report carries progress 100, meaning complete.
                Assert.All(Social.Reports, r => Assert.Equal(100, r.Progress));
                // A reported achievement is marked Done in player prefs; one not reached stays
                // unmarked.
                Assert.Equal("Done", PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ReachLevel10));
                Assert.Equal("Done", PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.UnlockDolphineMarine));
                Assert.NotEqual("Done", PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.ReachLevel20));

                // Done ones are not sent again; one the device forgot the server has already.
                PlayerPrefsManager.SetString(PlayerPrefsManager.Achievements.MedalCount5, string.Empty);
                // A second update after clearing one mark must send nothing: there are still four
                // reports, and the cleared mark stays empty.
                GooglePlayGameServices.UpdateAll();
                run.Do("frames 30");
                Assert.Equal(4, Social.Reports.Count);
                Assert.Equal(string.Empty, PlayerPrefsManager.GetString(PlayerPrefsManager.Achievements.MedalCount5));
            }
        }

        [Fact]
        public void AdsConversionsAndRemarketingGoThroughTheAndroidBridgeUnlessDisabled()
        {
            GameRun.Bare();
            GoogleAdWords.ConversionInstall();
            GoogleAdWords.ConversionPurchase("480");
            GoogleAdWords.RemarketingTapToStart();
            string context = "com.unity3d.player.UnityPlayer.currentActivity.getApplicationContext()";
            // Keeps only the recorded Java calls under the com.google.ads prefix, in the order
            // they were made.
            string[] reports = AndroidJavaObject.RecordedCalls.Where(c => c.StartsWith("com.google.ads")).ToArray();
            // Each expected call passes the application context first. Install reports 1 and
            // False, while the purchase passes its amount 480 and True.
            Assert.Equal(new[]
            {
                "com.google.ads.conversiontracking.AdWordsConversionReporter.reportWithConversionId(" + context + ", YOUR_CONVERSION_ID, YOUR_INSTALL_CONVERSION_LABEL, 1, False)",
                "com.google.ads.conversiontracking.AdWordsConversionReporter.reportWithConversionId(" + context + ", YOUR_CONVERSION_ID, YOUR_PURCHASE_CONVERSION_LABEL, 480, True)",
                "com.google.ads.conversiontracking.AdWordsRemarketingReporter.reportWithConversionId(" + context + ", YOUR_CONVERSION_ID, YOUR_TAP_TO_START_REMARKETING_LABEL, Tap_to_Start)",
            }, reports);

            // With IsDisable set, neither a purchase conversion nor a remarketing call adds to the
            // recorded calls.
            GoogleAdWords.IsDisable = true;
            int before = AndroidJavaObject.RecordedCalls.Count;
            GoogleAdWords.ConversionPurchase("480");
            GoogleAdWords.RemarketingPurchaseFinish();
            Assert.Equal(before, AndroidJavaObject.RecordedCalls.Count);
        }
    }
}
