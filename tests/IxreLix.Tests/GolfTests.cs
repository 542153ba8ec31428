/*
 * Plays single holes of the golf course through GameRun's scripted commands ("click", "press",
 * "send", "show", "wait"). It checks three things: the engine state, the HUD text that "show"
 * dumps, and the hole records the server keeps. Each test opens its own GameRun in a using block,
 * and it asserts while that run is still open. GolfEngine.Player, GolfEngine.Scorerer and
 * GameRun.CourseController only describe the hole that is loaded at that moment. TeeUp brings a
 * run from the start to the address on a chosen hole's tee. ServerHole reads the server's entry
 * for that hole back, so server results can be compared with what the client showed.
 */
using System.Linq;
using Eagle;
using IxreLix.Network;
using Solleren.IteratorTasks;
using UnityEngine;
using Xunit;

namespace IxreLix.Tests
{
    public class GolfTests
    {
        /// <summary>
        /// HUD object paths are this prefix plus an object name. Result is the result panel, which
        /// UntilAddressOr and Shoot accept as an alternative stop condition.
        /// </summary>
        const string Hud = GameRun.CourseHud;
        const string Result = Hud + "Single Play Result(Clone)";
        /// <summary>
        /// This sends OnPressShotGaugeButton to the course HUD. The shot test sends it three times:
        /// to start the power, to fix the power, and to fix the impact point.
        /// </summary>
        const string ShotButton = "send GolfCourseHUD(Clone) OnPressShotGaugeButton";

        /// <summary>The program from its start to the player's address on the tee of the hole.</summary>
        static GameRun TeeUp(int holeCode)
        {
            // The caller owns the returned run and must dispose it.
            GameRun run = GameRun.Start();
            run.GolfPlay("Single Play Button", "HoleSelect");
            // Each hole button is named by its hole code under the grid, so the code alone picks
            // the hole.
            run.Do("click \"UI Root (2D)/Camera/Hole Select/grid/" + holeCode + "\"");
            // Returns once the player stands at address, or as soon as the result panel appears.
            run.UntilAddressOr(Result);
            return run;
        }

        /// <summary>
        /// Looks the hole up by master hole code in the server's unlocked list for the current
        /// character. FirstOrDefault makes it return null when that hole is not unlocked.
        /// </summary>
        static CharacterHoleInfo ServerHole(int holeCode)
        {
            WebAPIManager manager = WebAPIManager.GetInstance();
            return GameRun.Call(manager.WebAPI.Interface.UnlockedHoleListAsync(manager.CharacterInfo.Id)).UnlockedHoles.FirstOrDefault(h => h.MasterHoleCode == holeCode);
        }

        [Fact]
        public void ChoosingAHoleConfirmsItStartsItsSessionAndTeesUpWithTheClubItsDistanceChooses()
        {
            using (GameRun run = GameRun.Start())
            {
                // On a fresh start, before any hole is chosen, the static last course id is 1.
                Assert.Equal(1, CharacterHoleInfo.lastCourseId);
                run.GolfPlay("Single Play Button", "HoleSelect");
                // "show" returns the object tree as indented text. The Contains checks below
                // therefore match the newline and the six-space indent before each Label.
                string list = run.Do("show \"UI Root (2D)/Camera/Hole Select\"");
                Assert.Contains("1001\n      Label  \"Dolphin Marine Resort Hole 1  Par 4\"", list);
                Assert.Contains("1002\n      Label  \"Dolphin Marine Resort Hole 2  Par 3\"", list);
                Assert.Contains("1003\n      Label  \"Dolphin Marine Resort Hole 3  Par 5\"", list);

                run.Do("click \"UI Root (2D)/Camera/Hole Select/grid/1002\"");
                run.UntilAddressOr(Result);
                Assert.Equal("GolfCourse", Application.loadedLevelName);
                Assert.Equal(1002, GameRun.CourseController.CharacterHoleInfo.MasterHoleCode);
                // Starting the hole must have stored a non-empty session string under
                // CharacterHoleInfo.sharedKeySession.
                Assert.False(string.IsNullOrEmpty(SharedObjectManager.Get(CharacterHoleInfo.sharedKeySession) as string));
                GolfPlayer player = GolfEngine.Player;
                // Only z is compared, to three decimal places, so small height differences of the
                // resting ball do not matter.
                Assert.Equal(GameRun.CourseController.GolfCourse.TeePosition.position.z, player.GolfBall.transform.position.z, 3);
                Assert.Equal(GroundType.Tee, player.GolfBall.GroundType);
                // The shortest club that carries to the cup, the putter aside.
                float remain = player.GolfBall.RemainDistance;
                // Keeps the clubs, putter aside, whose carry for the current ball kind exceeds the
                // remaining distance. With the list ordered longest first, Last is the shortest of
                // them. For example, with 150 remaining and carries of 210, 180, 160 and 140, the
                // 160 club is expected.
                GolfClub[] carrying = player.CurrentClubList.Where(c => !c.IsPutter() && c.ShotBallDistance(player.GolfBall.BallKind) > remain).ToArray();
                Assert.Equal(carrying.Last(), player.CurrentClub);
                // The lie UI shows the ground type in brackets, lower case.
                Assert.Contains("[ground tee]", run.Do("show \"" + Hud + "Lie UI(Clone)\""));
            }
        }

        [Fact]
        public void AShotSetThroughTheHudFliesLandsRollsAndRestsAndTheHudShowsWhereItLies()
        {
            using (GameRun run = TeeUp(1001))
            {
                GolfPlayer player = GolfEngine.Player;
                BallBehaviour ball = player.GolfBall;
                run.Do("press \"" + Hud + "Player Rotation UI(Clone)/leftButton\"");
                run.Do("frames 2");
                run.Do("release \"" + Hud + "Player Rotation UI(Clone)/leftButton\"");
                // Holding the left rotation button for two frames must leave a negative shot
                // angle.
                Assert.True(ball.ShotAngle < 0f);

                // The club table: a tap centres Wood3 (the third club), a second tap takes it.
                run.Do("press \"" + Hud + "Club Select UI(Clone)/clubSelectButton\"");
                // Single fails the test unless exactly one table button holds Wood3.
                ClubSelectButton wood3 = Object.FindObjectsOfType<ClubSelectButton>().Single(b => b.GolfClub == GolfClubEnum.Wood3);
                UICamera.Tap(wood3.gameObject);
                // The wait lets the table settle with Wood3 centred before the second tap takes
                // it.
                run.Do("wait 1");
                UICamera.Tap(wood3.gameObject);
                run.Do("frames 1");
                Assert.Equal(GolfClubEnum.Wood3, player.CurrentClub.Club);

                run.Do("press \"" + Hud + "Curve Type Select UI(Clone)/Select Button\"");
                // Taps the one curve-type receiver whose type is a slice.
                UICamera.Tap(Object.FindObjectsOfType<CurveTypeSelectReceiver>().Single(c => c.ShotCurveType.IsSlice()).gameObject);
                run.Do("frames 1");
                Assert.True(player.ShotCurveType.IsSlice());

                // The gauge: the power rises for a second, then the impact pointer runs to the centre.
                run.Do(ShotButton);
                // After one second of rising power the second send fixes it, which the 0.8 to 0.9
                // ShotPower range below checks. The 1.25 second wait then lets the impact pointer
                // reach the centre, so the third send gives a Nice impact.
                run.Do("wait 1");
                run.Do(ShotButton);
                run.Do("wait 1.25");
                run.Do(ShotButton);
                run.Do("wait 1");
                // This record is read right after the shot. The later checks on it (spin,
                // distance) read it again once the ball has rested.
                ShotRecord record = GolfEngine.Scorerer.GetLatestShotRecord();
                Assert.InRange(record.ShotPower, 0.8f, 0.9f);
                Assert.Equal(ShotImpactType.Nice, record.ShotImpactType);
                Assert.Equal(GolfClubEnum.Wood3, record.GolfClub);
                // One second after impact the ball must be in flight, above a height of 1.
                Assert.True(ball.transform.position.y > 1f);
                // Dragging the spin UI 40 down while the ball flies is what makes the SpinPower of
                // 1 checked below.
                run.Do("drag \"" + Hud + "Ball Spin UI(Clone)\" 0 -40");

                run.UntilAddressOr(Result);
                Assert.Equal(1, record.SpinPower);
                // A Wood3 shot at about 0.85 power with a slice must carry between 120 and 185.
                Assert.InRange(record.ShotDistance, 120f, 185f);
                Assert.True(ball.GroundType == GroundType.Fairway || ball.GroundType == GroundType.Rough);
                Assert.Equal(1, GolfEngine.Scorerer.StrokeCount);
                // The name UI shows 2 while StrokeCount is 1, so the label counts the stroke about
                // to be played.
                Assert.Contains("Strokes Label  \"2\"", run.Do("show \"" + Hud + "Player Name UI(Clone)\""));
                // The remaining distance is shown in yards with one decimal and a "y" suffix,
                // converted from the ball's metres by MeterToYard.
                Assert.Contains("label  \"" + Extensions.MeterToYard(ball.RemainDistance).ToString("F1") + "y\"", run.Do("show \"" + Hud + "Remain Distance UI(Clone)\""));
                Assert.Contains("[ground " + ball.GroundType.ToString().ToLowerInvariant() + "]", run.Do("show \"" + Hud + "Lie UI(Clone)\""));
                // Engine.Errors gathers the errors logged during the run; any entry fails the
                // test.
                Assert.Empty(Engine.Errors);
            }
        }

        [Fact]
        public void WaterAndOutOfBoundsCostAPenaltyStrokeAndTheStrokeLimitEndsTheHoleUnholed()
        {
            using (GameRun run = TeeUp(1001))
            {
                GolfPlayer player = GolfEngine.Player;
                Vector3 tee = player.GolfBall.transform.position;
                // An iron aimed right into the water hazard, then left out of bounds, again and again.
                GameRun.CourseController.SendMessage("SelectGolfClub", GolfClubEnum.Iron7);
                player.RotateShotAngle(25f);
                run.Shoot(Result);
                // The water shot costs its own stroke plus one penalty stroke, so the count is 2.
                Assert.Equal(2, GolfEngine.Scorerer.StrokeCount);
                Assert.Equal(GroundType.WaterHazard, GolfEngine.Scorerer.GetHoleRecord().GetShotRecord(1).GroundType);
                // After the penalty the ball is replaced on the tee, within 0.01.
                Assert.True(Vector3.Distance(tee, player.GolfBall.transform.position) < 0.01f);

                // Six out-of-bounds shots at two strokes each bring the count from 2 to 14. That
                // is where the stroke limit ends the hole, and each time the ball comes back to
                // the tee.
                for (int shot = 0; shot < 6; shot++)
                {
                    GameRun.CourseController.SendMessage("SelectGolfClub", GolfClubEnum.Iron7);
                    player.RotateShotAngle(-60f);
                    run.Shoot(Result);
                    Assert.True(Vector3.Distance(tee, player.GolfBall.transform.position) < 0.01f);
                }
                Assert.Equal(GroundType.OutOfBound, GolfEngine.Scorerer.GetHoleRecord().GetShotRecord(13).GroundType);
                Assert.Equal(14, GolfEngine.Scorerer.StrokeCount);
                // The result panel appears with 14 strokes, although the ball never reached the
                // cup.
                Assert.Contains("strokeLabel  \"14\"", run.Do("show \"" + Result + "\""));
                // An unholed hole sends no stroke record, so the server's StrokeRecord stays null.
                Assert.Null(ServerHole(1001).StrokeRecord);
            }
        }

        [Fact]
        public void HolingOutScoresTheHoleReportsItAndTheResultGoesBackToTheHoleSelect()
        {
            using (GameRun run = GameRun.Start())
            {
                // A character with hole 1 alone, played before in 2 strokes for 1 play point.
                run.OnServer((state, character) =>
                {
                    character.UnlockedHoles.RemoveAll(h => h.MasterHoleCode != 1001);
                    character.FindUnlockedHole(1001).StrokeRecord = 2;
                    character.FindUnlockedHole(1001).PlayPointsRecord = 1;
                });
                // Reloading the main menu makes the client fetch the changed unlocked-hole list.
                run.ReloadMainMenu();
                run.GolfPlay("Single Play Button", "HoleSelect");
                string list = run.Do("show \"UI Root (2D)/Camera/Hole Select\"");
                Assert.Contains("1001\n      Label", list);
                Assert.DoesNotContain("1002", list);
                run.Do("click \"UI Root (2D)/Camera/Hole Select/grid/1001\"");
                run.UntilAddressOr(Result);
                // MP spent before: nice shots restore it, which scores play points.
                GolfEngine.Player.Mp = 10;
                // Shoots up to six times, stopping as soon as the result panel exists.
                for (int shot = 0; shot < 6 && GameObject.Find(Result) == null; shot++)
                {
                    run.Shoot(Result);
                }
                Assert.True(GolfEngine.Player.GolfBall.IsCupIn());
                HoleRecord hole = GolfEngine.Scorerer.GetHoleRecord();
                int strokes = hole.StrokeCount, playPoints = hole.GetPlayPoints();
                // Above 1, the play points beat the earlier record of 1, so the record must
                // change.
                Assert.True(playPoints > 1);
                string result = run.Do("show \"" + Result + "\"");
                Assert.Contains("strokeLabel  \"" + strokes + "\"", result);
                // The 4 is hole 1001's par, as its label in the hole list shows.
                Assert.Contains("scoreSprite  [" + CharacterHoleInfo.GetScoreSpriteName(strokes, 4) + "]", result);
                Assert.Contains("playPointsLabel  \"" + playPoints + "pp\"", result);
                IxreLix.Network.CharacterInfo character = WebAPIManager.GetInstance().CharacterInfo;
                // The character starts at 0 experience, as the result's "0 > " shows. So its
                // experience is ExperiencePerPar times the par of 4, plus this play's points.
                Assert.Equal(GameServer.HoleHandlers.ExperiencePerPar * 4 + playPoints, character.Experience);
                Assert.True(character.Level > 1);
                LevelTable levels = MasterDataManager.Instance.Get<LevelTable>();
                // The new experience lies inside the band of the new level: at least the level-1
                // threshold and below the threshold of the level itself.
                Assert.InRange(character.Experience, levels.Get(character.Level - 1).experience, levels.Get(character.Level).experience - 1);
                Assert.Contains("levelLabel  \"1 > " + character.Level + "\"", result);
                Assert.Contains("experienceLabel  \"0 > " + character.Experience + "\"", result);
                // The best of each record is kept.
                CharacterHoleInfo record = ServerHole(1001);
                // The earlier best of 2 strokes is kept, while the play points record takes the
                // new, higher value.
                Assert.Equal(2, record.StrokeRecord);
                Assert.Equal(playPoints, record.PlayPointsRecord);

                // A tap on the screen-touch UI leaves the result and loads HoleSelect.
                run.Do("click \"" + Hud + "Screen Touch UI(Clone)\"");
                run.UntilLoaded("HoleSelect");
                // Holed out, the next hole of the HoleTable is unlocked and offered.
                list = run.Do("show \"UI Root (2D)/Camera/Hole Select\"");
                // Holing 1001 unlocks only the next hole, 1002; 1003 stays hidden.
                Assert.Contains("1002\n      Label", list);
                Assert.DoesNotContain("1003", list);
                Assert.Empty(Engine.Errors);
            }
        }

        [Fact]
        public void HolingOutUnderParCountsTheMedalsOfTheBestStrokesAndReachesTheMedalAchievement()
        {
            using (GameRun run = TeeUp(1003))
            {
                // Bests kept before: hole 1 (par 4) in 1, three medals; hole 2 (par 3) in 2, one.
                run.OnServer((state, character) =>
                {
                    character.FindUnlockedHole(1001).StrokeRecord = 1;
                    character.FindUnlockedHole(1002).StrokeRecord = 2;
                });
                // PlayOut keeps shooting until the result panel appears.
                run.PlayOut(Result);
                // A birdie on the par 5: one medal more.
                Assert.Equal(4, GolfEngine.Scorerer.StrokeCount);
                // The count is 3 for hole 1, plus 1 for hole 2, plus 1 for this birdie, giving 5.
                Assert.Equal(5, WebAPIManager.GetInstance().CharacterInfo.MedalCount);
                // Waits frames until a Social report with the medal achievement id has been made.
                run.Until(() => Social.Reports.Any(r => r.AchievementID == "ACHIEVEMENT_ID_MEDAL_COUNT_5"));
                // The server must also have recorded the achievement on the character.
                run.OnServer((state, character) => Assert.Contains("MedalCount5", character.Achievements));
            }
        }

        [Fact]
        public void TheDebugHudsWindAndNiceShotChangeTheNextShot()
        {
            using (GameRun run = TeeUp(1001))
            {
                GolfPlayer player = GolfEngine.Player;
                const string Popup = "GolfCourseDebugHUD(Clone)/2D UI Objects/2D UI Camera/Debug Menu Button UI(Clone)/Popup List";
                // "type" enters the item name into the debug popup list, switching the debug value
                // to Wind Velocity.
                run.Do("type \"" + Popup + "\" Wind Velocity");
                run.Do("press \"GolfCourseDebugHUD(Clone)/2D UI Objects/2D UI Camera/Debug Value Select UI(Clone)/Value Button\"");
                // Holding the value button for four seconds raises the wind to about 40.
                run.Do("wait 4");
                run.Do("release \"GolfCourseDebugHUD(Clone)/2D UI Objects/2D UI Camera/Debug Value Select UI(Clone)/Value Button\"");
                Assert.InRange(GolfEngine.WindVelocity, 39f, 41f);
                run.Do("type \"" + Popup + "\" Game Play");
                // The held button also moved the debug target marker; the player aims at the cup again.
                player.AutoSelectShotStatus();
                // The estimate ignores the wind, so this z is the still-air landing point.
                float carry = player.EstimatedLandingPoint.z;

                Vector3 landing = Vector3.zero;
                // Keeps the ball's position whenever it touches the ground from the air; later
                // airborne touches overwrite earlier ones.
                player.GolfBall.onTouchGround += (ball, collision, inAir) => { if (inAir) landing = ball.transform.position; };
                run.Shoot(Result);
                ShotRecord record = GolfEngine.Scorerer.GetLatestShotRecord();
                Assert.Equal(ShotImpactType.Nice, record.ShotImpactType);
                Assert.Equal(0f, record.ShotImpactPoint);
                // The shot record must carry the wind that was in effect at the shot.
                Assert.Equal(GolfEngine.WindVelocity, record.WindVelocity);
                // The tail wind (angle 0 blows along the hole) carries the ball past the still-air landing point.
                Assert.True(landing.z > carry + 5f, "landed at " + landing.z + ", still air " + carry);
            }
        }
    }
}
