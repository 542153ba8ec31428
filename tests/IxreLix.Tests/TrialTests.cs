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
        internal const string Hud = "GolfCourseHUD(Clone)/2D UI Objects/2D UI Camera/";
        internal const string NiceShot = "GolfCourseDebugHUD(Clone)/2D UI Objects/2D UI Camera/Nice Shot Button UI(Clone)";
        const string Result = "TrialStageResultHUD(Clone)/Camera/";

        /// <summary>From the main menu through Golf Play to the Trial or Nightmare button's scene.</summary>
        internal static void FromMainMenu(GameRun run, string button, string scene)
        {
            run.Do("click \"Main Menu HUD(Clone)/Camera/Golf Play Button\"");
            run.Do("click \"Main Menu HUD(Clone)/Camera/Golf Play Menu/" + button + "\"");
            run.Until(() => Application.loadedLevelName == scene && !SceneSelector.NowLoading());
        }

        /// <summary>Runs until the player addresses the ball, or the result object is there.</summary>
        internal static void UntilAddressOr(GameRun run, string result)
        {
            run.Until(() => GameObject.Find(result) != null || (GolfEngine.Player != null && !SceneSelector.NowLoading()
                && Object.FindObjectOfType<CameraSelector>() != null && Object.FindObjectOfType<CameraSelector>().Mode == CameraSelector.CameraMode.PlayerAddress), 3600);
        }

        /// <summary>A nice shot (the debug HUD's), then until the next address or the result object.</summary>
        internal static void Shoot(GameRun run, string result)
        {
            run.Do("click \"" + NiceShot + "\"");
            run.Until(() => GameObject.Find(result) != null || Object.FindObjectOfType<CameraSelector>().Mode != CameraSelector.CameraMode.PlayerAddress);
            UntilAddressOr(run, result);
        }

        /// <summary>Nice shots until the hole ends (its result object is there).</summary>
        internal static void PlayOut(GameRun run, string result)
        {
            while (GameObject.Find(result) == null) Shoot(run, result);
        }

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
                FromMainMenu(run, "Trial Button", "Trial");
                Assert.False(GameObject.Find("UI Root (2D)/Camera/Stage List/Stage 2").GetComponent<UIButton>().isEnabled);
                run.Do("click \"UI Root (2D)/Camera/Event Button\"");
                run.Until(() => Application.loadedLevelName == "TrialEvent" && !SceneSelector.NowLoading());
                Assert.Contains("Hole Label  \"Snow Wind Mountain Hole 3\"", run.Do("show \"UI Root (2D)/Camera/Stage List\""));
                run.Do("click \"UI Root (2D)/Camera/Back Button\"");
                run.Until(() => Application.loadedLevelName == "Trial" && !SceneSelector.NowLoading());

                run.Do("click \"UI Root (2D)/Camera/Stage List/Stage 1\"");
                UntilAddressOr(run, Result);
                Assert.True(GameMode.IsTrialStage);
                Assert.Equal(1, SharedObjectManager.Get<CharacterHoleInfo>().TrialStageNumber);
                Assert.Contains("\"UsedStamina\":3,", File.ReadAllText(Path.Combine(run.Folder, "GameServer.json")));
                string goals = run.Do("show \"" + Hud + "Trial Stage Objective List UI(Clone)\"");
                Assert.Contains("time\n", goals);
                Assert.Contains("ringLabel  \"0/2\"", goals);
                Assert.Contains("Strokes Label  \"1/3\"", run.Do("show \"" + Hud + "Player Name UI(Clone)\""));

                PlayOut(run, Result + "Next Screen Button(Clone)");
                GolfCourseController controller = GameObject.Find("Controller").GetComponent<GolfCourseController>();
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
                run.Until(() => Application.loadedLevelName == "Trial" && !SceneSelector.NowLoading());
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
                FromMainMenu(run, "Trial Button", "Trial");
                run.Do("click \"UI Root (2D)/Camera/Stage List/Stage 1\"");
                UntilAddressOr(run, Result);
                run.Do("wait 90");
                run.Until(() => GameObject.Find(Result + "Next Screen Button(Clone)") != null, 600);
                string screen = run.Do("show \"" + Result + "\"");
                Assert.Contains("failedObject", screen);
                Assert.DoesNotContain("clearObject", screen);
                Assert.Contains("clearTimeLabel  \"1:30.", screen);
                NextScreen(run);
                NextScreen(run);
                run.Until(() => Application.loadedLevelName == "Trial" && !SceneSelector.NowLoading());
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
