/*
 * Tests trial mode. A stage is picked from the Trial scene, played to its goals or run out of
 * time, and followed through its result screens one at a time. The tests check what the server
 * recorded for stamina, trophies and gacha points. NextScreen advances the result sequence and
 * waits until either the next screen's button is shown or the sequence has returned to the Trial
 * scene.
 */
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
            // The wait also ends on a return to Trial, so the sequence's last screen can be
            // advanced with the same call.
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
                // Stage 2 stays locked until stage 1 is cleared.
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
                // The server state file in the run's folder shows the stage's 3 stamina spent once
                // the stage starts.
                Assert.Contains("\"UsedStamina\":3,", File.ReadAllText(Path.Combine(run.Folder, "GameServer.json")));
                string goals = run.Do("show \"" + Hud + "Trial Stage Objective List UI(Clone)\"");
                Assert.Contains("time\n", goals);
                // Stage 1 has two rings, and none is hit yet.
                Assert.Contains("ringLabel  \"0/2\"", goals);
                Assert.Contains("Strokes Label  \"1/3\"", run.Do("show \"" + Hud + "Player Name UI(Clone)\""));

                run.PlayOut(Result + "Next Screen Button(Clone)");
                GolfCourseController controller = GameRun.CourseController;
                // Playing out must hit every ring and finish with 5 to 60 seconds left on the
                // countdown.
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
                    // The assignment keeps this screen's text for the gacha point check that
                    // follows. Each of the three trophies gets a screen of its own.
                    Assert.Contains("trophyNumberLabel  \"" + trophy + "\"", screen = NextScreen(run));
                    Assert.Contains("rewardGachaPointLabel  \"30\"", screen);
                }
                Assert.Contains("noTeamObject", NextScreen(run));
                // The screen after the team notice ends the sequence, and the game returns to
                // Trial.
                NextScreen(run);
                run.UntilLoaded("Trial");
                string list = run.Do("show \"UI Root (2D)/Camera/Stage List\"");
                // The trophy count is followed by the stage's Clear marker on the next line.
                Assert.Contains("Trophy Label  \"3/3\"\n    Clear", list);
                Assert.True(GameObject.Find("UI Root (2D)/Camera/Stage List/Stage 2").GetComponent<UIButton>().isEnabled);
                // Three trophies, each paying TrophyGachaPoints.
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
                // Waiting 90 seconds without a shot runs out the limit. The failed screen then
                // shows a clear time of 1:30.
                run.Do("wait 90");
                run.Until(() => GameObject.Find(Result + "Next Screen Button(Clone)") != null, 600);
                string screen = run.Do("show \"" + Result + "\"");
                Assert.Contains("failedObject", screen);
                Assert.DoesNotContain("clearObject", screen);
                Assert.Contains("clearTimeLabel  \"1:30.", screen);
                // A failed stage has no trophy screens, so two advances lead back to Trial.
                NextScreen(run);
                NextScreen(run);
                run.UntilLoaded("Trial");
                Assert.Contains("Trophy Label  \"0/3\"", run.Do("show \"UI Root (2D)/Camera/Stage List/Stage 1\""));
                Assert.False(GameObject.Find("UI Root (2D)/Camera/Stage List/Stage 2").GetComponent<UIButton>().isEnabled);

                // Short of the stage's stamina, the tap is refused with the server's message.
                run.OnServer((state, character) =>
                {
                    character.UsedStamina = GameServer.TrialHandlers.MaxStamina;
                    character.StaminaUsedAt = state.Now;
                });
                run.Do("click \"UI Root (2D)/Camera/Stage List/Stage 1\"");
                run.Until(() => GameObject.Find("YesNo Dialog Panel(Clone)") != null);
                Assert.Contains("Not enough stamina.", run.Do("show \"UI Root (2D)/Camera/YesNo Dialog Panel(Clone)\""));
                // The refusal leaves the player on the Trial scene.
                Assert.Equal("Trial", Application.loadedLevelName);
            }
        }
    }
}
