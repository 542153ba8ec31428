using System.IO;
using Eagle;
using IxreLix.Network;
using Solleren.IteratorTasks;
using UnityEngine;
using Xunit;

namespace IxreLix.Tests
{
    public class TrialTests
    {
        const string Hud = GameRun.CourseHud;
        const string Result = "TrialStageResultHUD(Clone)/Camera/";

        /// <summary>The result sequence's screens up to the next one with its next button, as shown.</summary>
        static string NextScreen(GameRun run)
        {
            run.Do("click \"" + Result + "Next Screen Button(Clone)\"");
            run.Until(() => GameObject.Find(Result + "Next Screen Button(Clone)") != null || Application.loadedLevelName == "Trial");
            return run.Do("show \"" + Result + "\"");
        }

        [Fact]
        public void ATrialStageIsConfirmedStartedPlayedToItsGoalsReportedAndItsResultSequenceShown()
        {
            using (GameRun run = GameRun.Start())
            {
                run.GolfPlay("Trial Button", "Trial");
                Assert.False(GameObject.Find("UI Root (2D)/Camera/Stage List/Stage 2").GetComponent<UIButton>().isEnabled);
                run.Do("click \"UI Root (2D)/Camera/Event Button\"");
                run.UntilLoaded("TrialEvent");
                Assert.Contains("Hole Label  \"Snow Wind Mountain Hole 3\"", run.Do("show \"UI Root (2D)/Camera/Stage List\""));
                run.Do("click \"UI Root (2D)/Camera/Back Button\"");
                run.UntilLoaded("Trial");

                run.Do("click \"UI Root (2D)/Camera/Stage List/Stage 1\"");
                run.UntilAddressOr(Result.TrimEnd('/'));
                Assert.True(GameMode.IsTrialStage);
                Assert.Equal(1, SharedObjectManager.Get<CharacterHoleInfo>().TrialStageNumber);
                Assert.Contains("\"UsedStamina\":3,", File.ReadAllText(Path.Combine(run.Folder, "GameServer.json")));
                string goals = run.Do("show \"" + Hud + "Trial Stage Objective List UI(Clone)\"");
                Assert.Contains("time\n", goals);
                Assert.Contains("ringLabel  \"0/2\"", goals);
                Assert.Contains("Strokes Label  \"1/3\"", run.Do("show \"" + Hud + "Player Name UI(Clone)\""));

                run.PlayOut(Result + "Next Screen Button(Clone)");
                GolfCourseController controller = GameRun.CourseController;
                Assert.True(controller.HoleRingRoot.IsHitAllRings());
                Assert.InRange(controller.TrialCountDownTimer.CurrentTime, 5f, 60f);
                string screen = run.Do("show \"" + Result + "\"");
                Assert.Contains("experienceLabel  \"90\"", screen);
                screen = NextScreen(run);
                Assert.Contains("clearObject", screen);
                Assert.Contains("strokeLabel  \"3\"", screen);
                Assert.Contains("trophyCountLabel  \"3 / 3\"", NextScreen(run));
                foreach (int trophy in new[] { 1, 2, 3 })
                {
                    Assert.Contains("trophyNumberLabel  \"" + trophy + "\"", screen = NextScreen(run));
                    Assert.Contains("rewardGachaPointLabel  \"30\"", screen);
                }
                Assert.Contains("noTeamObject", NextScreen(run));
                NextScreen(run);
                run.UntilLoaded("Trial");
                string list = run.Do("show \"UI Root (2D)/Camera/Stage List\"");
                Assert.Contains("Trophy Label  \"3/3\"\n    Clear", list);
                Assert.True(GameObject.Find("UI Root (2D)/Camera/Stage List/Stage 2").GetComponent<UIButton>().isEnabled);
                Assert.Equal(3 * GameServer.TrialHandlers.TrophyGachaPoints, WebAPIManager.GetInstance().UserInfo.GachaPoints);
                Assert.Empty(Engine.Errors);
            }
        }

        [Fact]
        public void TheTimeLimitRunningOutEndsTheStageAsFailed()
        {
            using (GameRun run = GameRun.Start())
            {
                run.GolfPlay("Trial Button", "Trial");
                run.Do("click \"UI Root (2D)/Camera/Stage List/Stage 1\"");
                run.UntilAddressOr(Result.TrimEnd('/'));
                run.Do("wait 90");
                run.Until(() => GameObject.Find(Result + "Next Screen Button(Clone)") != null, 600);
                string screen = run.Do("show \"" + Result + "\"");
                Assert.Contains("failedObject", screen);
                Assert.DoesNotContain("clearObject", screen);
                Assert.Contains("clearTimeLabel  \"1:30.", screen);
                NextScreen(run);
                NextScreen(run);
                run.UntilLoaded("Trial");
                Assert.Contains("Trophy Label  \"0/3\"", run.Do("show \"UI Root (2D)/Camera/Stage List/Stage 1\""));
                Assert.False(GameObject.Find("UI Root (2D)/Camera/Stage List/Stage 2").GetComponent<UIButton>().isEnabled);
            }
        }

        [Fact]
        public void AStageOpensOnceTheOneBeforeIsClearedAndEveryStartSpendsItsStamina()
        {
            using (GameRun run = GameRun.Start())
            {
                APIInterface api = WebAPIManager.GetInstance().WebAPI.Interface;
                int id = WebAPIManager.GetInstance().CharacterInfo.Id;
                Assert.Equal("Clear stage 1 first.", GameRun.Refused(api.ConfirmTrialStageAsync(id, 2)).Message);
                Assert.Equal(409, GameRun.Refused(api.StartTrialStageAsync(id, 2)).Code);

                string session = GameRun.Call(api.StartTrialStageAsync(id, 1)).SessionKey;
                Assert.Equal(400, GameRun.Refused(api.FinishTrialStageAsync(id, session, true, 0, 0, 1000, null)).Code);
                GameRun.Call(api.FinishTrialStageAsync(id, session, true, 2, 0, 1000, null));
                Assert.Equal(409, GameRun.Refused(api.FinishTrialStageAsync(id, session, true, 2, 0, 1000, null)).Code);
                Assert.True(GameRun.Call(api.ConfirmTrialStageAsync(id, 2)).Allowed);

                // 20 stamina: stage 1 took 3, five starts of stage 2 take 15, and 2 are left.
                for (int i = 0; i < 5; i++) GameRun.Call(api.StartTrialStageAsync(id, 2));
                Assert.Equal("Not enough stamina.", GameRun.Refused(api.StartTrialStageAsync(id, 2)).Message);
            }
        }
    }
}
