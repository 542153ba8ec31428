/*
 * Drives the game's Nightmare mode end to end through a GameRun host, which sends text commands
 * ("show", "click", "send") and waits on scene or UI conditions. The tests play a stage's holes,
 * retire into the break prompt, or force a failure. They then check three things: the result HUD's
 * labels, the resume data kept in PlayerPrefs between holes, and the stage record or refusal
 * returned by the server's web API. StartStage leaves a run standing at the first hole's address,
 * and ServerRecord reads stage 1's record for the current character.
 */
using Eagle;
using IxreLix.Network;
using UnityEngine;
using Xunit;
using Key = PlayerPrefsManager.CharacterKey;

namespace IxreLix.Tests
{
    public class NightmareTests
    {
        /// <summary>
        /// Prefix for paths under the course HUD, shared with the other course tests through
        /// GameRun.
        /// </summary>
        const string Hud = GameRun.CourseHud;
        /// <summary>
        /// Ends in a slash so child names can be appended, as in Result + "Screen Button"; it is
        /// wrapped in quotes where it is used.
        /// </summary>
        const string Result = "NightmareResultHUD(Clone)/Camera/Result UI/";
        /// <summary>
        /// Already quoted, so it can follow "show " or "click " directly.
        /// </summary>
        const string Stage1 = "\"UI Root (2D)/Camera/Stage List/Stage 1\"";
        /// <summary>
        /// A complete host command that calls OnClickRetire on the course menu, which moves the run
        /// to the break scene.
        /// </summary>
        const string Retire = "send \"" + Hud + "Menu Anchor(Clone)\" OnClickRetire";
        const string Npc = "\"UI Root (2D)/Camera/NPC Window(Clone)\"";

        /// <summary>
        /// Reads stage 1's record for the logged-in character by waiting on the async web call; the
        /// failure test expects null once a stage ends without finishing.
        /// </summary>
        static NightmareStageRecordInfo ServerRecord()
        {
            WebAPIManager manager = WebAPIManager.GetInstance();
            return GameRun.Call(manager.WebAPI.Interface.GetNightmareStageRecordAsync(manager.CharacterInfo.Id, 1)).StageRecord;
        }

        /// <summary>
        /// Goes from the main menu into Nightmare, opens stage 1 and waits until the player can
        /// shoot, or until the result screen appears. The caller owns and disposes the returned
        /// run.
        /// </summary>
        static GameRun StartStage()
        {
            GameRun run = GameRun.Start();
            run.GolfPlay("Nightmare Button", "Nightmare");
            run.Do("click " + Stage1);
            run.UntilAddressOr(Result + "Screen Button");
            return run;
        }

        /// <summary>
        /// Plays both holes of stage 1. Between holes, the resume data and per-hole records must
        /// hold the first hole. After the last hole, the server's record, the best label and the
        /// cleared resume data must all agree on the total.
        /// </summary>
        [Fact]
        public void AStagesHolesKeepTheResumeDataInBetweenAndItsLastHoleFinishesTheStageOnTheServer()
        {
            using (GameRun run = GameRun.Start())
            {
                run.GolfPlay("Nightmare Button", "Nightmare");
                // Before any play, stage 1 shows a limit of 10 and a dash for the best, since no
                // record exists yet.
                Assert.Contains("Limit Label  \"10\"\n  Best Label  \"－\"", run.Do("show " + Stage1));
                run.Do("click " + Stage1);
                run.UntilAddressOr(Result + "Screen Button");
                Assert.True(GameMode.IsNightmare);
                run.PlayOut(Result + "Screen Button");
                int first = GolfEngine.Scorerer.StrokeCount;
                string shown = run.Do("show \"" + Result + "\"");
                // After one hole the hole and total strokes are equal, and neither the finished
                // nor the failed marker is shown because the stage goes on.
                Assert.Contains("holeStrokeLabel  \"" + first + "\"\n  totalStrokeLabel  \"" + first + "\"\n  strokeLimitLabel  \"10\"", shown);
                Assert.DoesNotContain("finishedObject", shown);
                Assert.DoesNotContain("failedObject", shown);

                run.Do("click \"" + Result + "Screen Button\"");
                run.UntilAddressOr(Result + "Screen Button");
                CharacterHoleInfo hole = SharedObjectManager.Get<CharacterHoleInfo>();
                Assert.Equal(2, hole.NightmareStageHoleData.hole_number);
                NightmareResumeData.StageRecordData saved = NightmareResumeData.GetStageRecordData();
                Assert.Equal(new[] { 1, 2, hole.GreenType }, new[] { saved.stageCode, saved.holeNumber, saved.greenType });
                // Hole records are kept as "strokes,0;" per hole, so 3 strokes on the first hole
                // give "3,0;".
                Assert.Equal(first + ",0;", PlayerPrefsManager.GetString(Key.NightmareHoleRecords));
                // The hole information shows the strokes left under the limit: with 3 strokes
                // taken, it shows 7.
                Assert.Contains("label  \"" + (10 - first) + "\"", run.Do("show \"" + Hud + "Hole Information UI(Clone)\""));

                run.PlayOut(Result + "Screen Button");
                // The stage total is the first hole's strokes plus the second hole's strokes, read
                // before the scorer moves on.
                int total = first + GolfEngine.Scorerer.StrokeCount;
                shown = run.Do("show \"" + Result + "\"");
                Assert.Contains("totalStrokeLabel  \"" + total + "\"", shown);
                Assert.Contains("finishedObject\n  bestStrokeLabel  \"" + total + "\"", shown);
                Assert.Equal(total, ServerRecord().StrokeCount);

                run.Do("click \"" + Result + "Screen Button\"");
                run.UntilLoaded("Nightmare");
                Assert.Contains("Best Label  \"" + total + "\"", run.Do("show " + Stage1));
                // A stageCode of 0 means no stage is left to resume.
                Assert.Equal(0, NightmareResumeData.GetStageRecordData().stageCode);
                Assert.Empty(Engine.Errors);
            }
        }

        /// <summary>
        /// Shoots into out of bounds until the result screen appears, so the strokes reach the
        /// limit of 10. The stage must then fail, leave no resume data and store no record on the
        /// server.
        /// </summary>
        [Fact]
        public void StrokesReachingTheStagesLimitFailTheStage()
        {
            using (GameRun run = StartStage())
            {
                // Out of bounds again and again: a stroke and a penalty stroke each time.
                while (GameObject.Find(Result + "Screen Button") == null)
                {
                    GameRun.CourseController.SendMessage("SelectGolfClub", GolfClubEnum.Iron7);
                    GolfEngine.Player.RotateShotAngle(-60f);
                    run.Shoot(Result + "Screen Button");
                }
                string shown = run.Do("show \"" + Result + "\"");
                Assert.Contains("totalStrokeLabel  \"10\"", shown);
                Assert.Contains("failedObject", shown);
                run.Do("click \"" + Result + "Screen Button\"");
                run.UntilLoaded("Nightmare");
                Assert.Equal(0, NightmareResumeData.GetStageRecordData().stageCode);
                Assert.Null(ServerRecord());
            }
        }

        /// <summary>
        /// Retires from the first hole into the break prompt. Yes must rebuild the hole under the
        /// same session. No, answered twice, must clear the resume data and close the session on
        /// the server.
        /// </summary>
        [Fact]
        public void TheBreakPromptResumesTheHoleOrGivesTheStageUpOnTheServer()
        {
            using (GameRun run = StartStage())
            {
                CharacterHoleInfo hole = SharedObjectManager.Get<CharacterHoleInfo>();
                string session = SharedObjectManager.Get(CharacterHoleInfo.sharedKeySession) as string;
                run.Do(Retire);
                Assert.Equal("NightmareBreak", Application.loadedLevelName);
                Assert.Contains("Will you keep going?", run.Do("show " + Npc));
                run.Do("send " + Npc + " OnYesButtonClick");
                run.UntilAddressOr(Result + "Screen Button");
                CharacterHoleInfo resumed = SharedObjectManager.Get<CharacterHoleInfo>();
                // Resuming builds a new hole info object but keeps hole 1, its green type and the
                // session key.
                Assert.NotSame(hole, resumed);
                Assert.Equal(new object[] { 1, hole.GreenType, session }, new object[] { resumed.NightmareStageHoleData.hole_number, resumed.GreenType, SharedObjectManager.Get(CharacterHoleInfo.sharedKeySession) });

                run.Do(Retire);
                run.Do("send " + Npc + " OnNoButtonClick");
                // The first No only brings up the warning; the second No confirms and leaves for
                // the main menu.
                Assert.Contains("your progress is lost", run.Do("show " + Npc));
                run.Do("send " + Npc + " OnNoButtonClick");
                run.Until(() => Application.loadedLevelName == "MainMenu");
                Assert.Equal(0, NightmareResumeData.GetStageRecordData().stageCode);
                WebAPIManager manager = WebAPIManager.GetInstance();
                // Finishing the given-up session is refused with code 409, which shows the server
                // closed it when the stage was given up.
                Assert.Equal(409, GameRun.Refused(manager.WebAPI.Interface.FinishNightmareStageAsync(manager.CharacterInfo.Id, session, 4, 0, "", null)).Code);
            }
        }
    }
}
