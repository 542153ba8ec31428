/*
 * Drives the game through the GameRun harness, which starts the program, takes text commands
 * through Do and returns the scene dump for "show", and checks the main menu against server state
 * and saved preferences. Each test owns a run in a using block. Some tests change data through
 * OnServer or a second API client and then call ReloadMainMenu so the menu reads it again.
 * Assertions match the "show" text literally, with two spaces between a label name and its quoted
 * value. One test edits the feature flag file around startup, and another restarts from a finished
 * run's folder to check saved state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Eagle;
using IxreLix.Network;
using Solleren.IteratorTasks;
using UnityEngine;
using Xunit;

namespace IxreLix.Tests
{
    public class MainMenuTests
    {
        [Fact]
        public void TheProgramStartsIntoTheMainMenuAndShowsWhatItsCallsAnswered()
        {
            using (GameRun run = GameRun.Start())
            {
                string shown = run.Do("show");
                Assert.Contains("scene MainMenu", shown);
                Assert.Contains("presentBoxCountLabel  \"1\"", shown);
                // The expected name comes from the manager's own character info, so the test holds
                // whatever name the run created.
                Assert.Contains("nameLabel  \"" + WebAPIManager.GetInstance().CharacterInfo.Name + "\"", shown);
                Assert.True(PlayerPrefs.HasKey("cleared_hole_8"));
                List<CharacterHoleInfo> holes = (List<CharacterHoleInfo>)SharedObjectManager.Get(Hole.sharedKeyUnlockHoleList);
                // Sorting the codes makes the check independent of the order the list was stored
                // in.
                Assert.Equal(new[] { 1001, 1002, 1003 }, holes.Select(h => h.MasterHoleCode).OrderBy(c => c));
                Assert.True(EnabledFeatures.Instance.IsFeatureEnabled("AnnounceRealtimeBattle"));
                Assert.Equal(1, UnityEngine.Object.FindObjectOfType<MainMenuAvatarList>().AvatarCount);
                Assert.Empty(Engine.Errors);
            }
        }

        [Fact]
        public void AGuildAdminSeesJoinRequestsAndTheMembersAvatars()
        {
            using (GameRun run = GameRun.Start())
            {
                WebAPIManager manager = WebAPIManager.GetInstance();
                APIInterface api = manager.WebAPI.Interface;
                // The lambda sets this value and the request below reads it, so the test relies on
                // OnServer having run the callback by the time it returns.
                int guildId = 0;
                run.OnServer((state, character) =>
                {
                    GameServer.GuildRecord guild = state.CreateGuild("Eagles", "hello", false, true);
                    // Joining with the Master role makes the test's own character the guild admin
                    // who may see and approve requests.
                    GameServer.GuildHandlers.Join(state, character, guild, GameServer.GuildHandlers.Master, GameServer.GuildHandlers.FoundedAlert);
                    guildId = guild.Id;
                });

                // A second client with its own login acts as another player, so the request comes
                // from a character other than the admin.
                API other = new API(Environment.GetEnvironmentVariable(WebAPI.ServerUrlSetting), null);
                string loginId = GameRun.Call(other.GameLoginAsync("another device", string.Empty)).LoginId;
                // The token becomes a common parameter, so the later calls on this client are made
                // as the logged-in account.
                other.AddCommonParameter("token", GameRun.Call(other.LoginLoginAsync(loginId, "1", null, null)).Token);
                int otherId = GameRun.Call(other.CreateCharacterAsync("Rival", (int)GENDER.FEMALE)).CharacterId;
                Assert.True(GameRun.Call(other.CreateGuildRequestApplyAsync(guildId, otherId)).Success);

                // Fetches fresh character info before the reload, so the menu does not work from
                // the copy taken at startup.
                manager.CharacterInfo = GameRun.Call(api.GetCharacterInfoAsync(manager.CharacterInfo.Id)).CharacterInfo;
                run.ReloadMainMenu();
                // The one pending request from Rival should show as a count of 1.
                Assert.Contains("joinPersonsLabel  \"1\"", run.Do("show \"Main Menu HUD(Clone)\""));

                // Index 0 is safe to use here because Rival's request is the only one.
                int requestId = GameRun.Call(api.ListGuildRequestsAsync(guildId, manager.CharacterInfo.Id)).ApplyList[0].Id;
                GameRun.Call(api.ApproveGuildRequestAsync(manager.CharacterInfo.Id, requestId));
                run.ReloadMainMenu();
                // The wait lets the avatar list fill before counting. Two avatars means the admin
                // plus the newly approved Rival.
                run.Do("wait 4");
                Assert.Equal(2, UnityEngine.Object.FindObjectOfType<MainMenuAvatarList>().AvatarCount);
                Assert.Contains("nameLabel  \"Rival\"", run.Do("show \"Main Menu HUD(Clone)\""));
            }
        }

        [Fact]
        public void TheNoticeAndTheLoginBonusComeOnceADay()
        {
            using (GameRun run = GameRun.Start())
            {
                Assert.Contains("Notice Web Panel(Clone)", run.Do("show"));
                run.Do("send \"UI Root (2D)/Camera/Notice Web Panel(Clone)\" OnCloseButton");
                run.Do("frames 10");
                string shown = run.Do("show");
                Assert.DoesNotContain("Notice Web Panel(Clone)", shown);
                // The present count is read after the notice closes.
                Assert.Contains("presentBoxCountLabel  \"2\"", shown);
                // The login bonus, the event's dialog and the NPC news (two windows); then the chain ends with no dialog.
                for (int i = 0; i < 4; i++)
                {
                    run.Do("wait 2");
                    // Steps 0 and 1 press the right button of a YesNo dialog, and steps 2 and 3
                    // confirm an NPC window, matching the four windows named above.
                    run.Do(i < 2 ? "click \"UI Root (2D)/Camera/YesNo Dialog Panel(Clone)/rightButton\"" : "send \"UI Root (2D)/Camera/NPC Window(Clone)\" OnYesButtonClick");
                }
                run.Do("wait 2");
                shown = run.Do("show");
                Assert.DoesNotContain("YesNo Dialog Panel(Clone)", shown);
                Assert.DoesNotContain("NPC Window(Clone)", shown);

                // A reload on the same day must bring back neither the notice nor another present,
                // so the count stays at 2.
                run.ReloadMainMenu();
                shown = run.Do("show");
                Assert.DoesNotContain("Notice Web Panel(Clone)", shown);
                Assert.Contains("presentBoxCountLabel  \"2\"", shown);

                // Moving the last shown time back one day makes the notice due again on the next
                // reload.
                PlayerPrefsManager.SetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.NoticeShowLastTime, DateTime.Now.AddDays(-1));
                run.ReloadMainMenu();
                Assert.Contains("Notice Web Panel(Clone)", run.Do("show"));
            }
        }

        [Fact]
        public void ANewerSmartictAdminNoticeIsShownAndTheChainGoesOnToTheTeamTransferAnnouncement()
        {
            string flags = Path.Combine(GameServer.MasterData.ServerTablesFolder(), GameServer.MasterData.FeatureFlagFile);
            string given = File.ReadAllText(flags);
            // Changes the SmartictAdminNotice row before startup, so this run begins with that
            // feature set differently.
            File.WriteAllText(flags, given.Replace("SmartictAdminNotice,0,", "SmartictAdminNotice,1,1"));
            GameRun started;
            // The original text is written back whether or not Start throws, so other tests see
            // the file unchanged.
            try { started = GameRun.Start(); } finally { File.WriteAllText(flags, given); }
            using (GameRun run = started)
            {
                // The character is marked as belonging to a grave guild before the chain of
                // windows starts.
                run.OnServer((state, character) => character.BelongToGraveGuild = true);
                run.Do("send \"UI Root (2D)/Camera/Notice Web Panel(Clone)\" OnCloseButton");
                // These are the same four steps as in the daily notice test, but here the chain
                // does not end after them.
                for (int i = 0; i < 4; i++)
                {
                    run.Do("wait 2");
                    run.Do(i < 2 ? "click \"UI Root (2D)/Camera/YesNo Dialog Panel(Clone)/rightButton\"" : "send \"UI Root (2D)/Camera/NPC Window(Clone)\" OnYesButtonClick");
                }
                run.Do("wait 2");
                Assert.Contains("titleLabel  \"Smartict\"", run.Do("show \"UI Root (2D)/Camera/YesNo Dialog Panel(Clone)\""));
                run.Do("click \"UI Root (2D)/Camera/YesNo Dialog Panel(Clone)/rightButton\"");
                run.Do("wait 2");
                // Dismissing the Smartict dialog leads on to a further NPC window.
                Assert.Contains("NPC Window(Clone)", run.Do("show"));
            }
        }

        [Fact]
        public void AButtonShowsNewUntilClickedAndEventBadgesCycleTheirLabels()
        {
            string folder;
            using (GameRun run = GameRun.Start())
            {
                // The folder is kept so a second run can start from this run's saved state.
                folder = run.Folder;
                UISprite label = GameObject.Find("Main Menu HUD(Clone)").transform.Find("Camera/Golf Play Button/Badge/Event Badge/Label").GetComponent<UISprite>();
                string first = label.spriteName;
                run.Do("wait 4");
                Assert.NotEqual(first, label.spriteName);
                // The badge shows both sprites within four seconds, in either order.
                Assert.Equal(new[] { "Update Campaing", "Update Event" }, new[] { first, label.spriteName }.OrderBy(n => n));

                run.Do("click \"Main Menu HUD(Clone)/Camera/Golf Play Button\"");
                GameObject singlePlayNew = GameObject.Find("Main Menu HUD(Clone)/Camera/Golf Play Menu/Single Play Button/Badge/New");
                Assert.True(singlePlayNew.activeSelf);
                run.Do("click \"Main Menu HUD(Clone)/Camera/Golf Play Menu/Single Play Button\"");
                Assert.False(singlePlayNew.activeSelf);
            }
            // Starting again from the same folder shows the Golf Play button still marked New,
            // while the Single Play mark that was cleared by clicking stays off.
            using (GameRun again = GameRun.Start(folder))
            {
                Transform camera = GameObject.Find("Main Menu HUD(Clone)").transform.Find("Camera");
                Assert.True(camera.Find("Golf Play Button/Badge/New").gameObject.activeSelf);
                again.Do("click \"Main Menu HUD(Clone)/Camera/Golf Play Button\"");
                Assert.False(camera.Find("Golf Play Menu/Single Play Button/Badge/New").gameObject.activeSelf);
            }
        }
    }
}
