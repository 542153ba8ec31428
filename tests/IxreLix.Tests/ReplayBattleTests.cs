/*
 * Exercises the replay battle, in which a player plays a hole set against another user's recorded
 * shots. A lazily built opponent plays holes 1001 to 1003 once in its own working folder, and it
 * keeps its ids and the player shots from each hole's record. Each test that needs an opponent
 * starts a second user in a new folder holding a copy of that server state. The server then has
 * the opponent's plays to hand out. The tests check the recorded paths sent through the API, the
 * frame-by-frame playback and skip of a replayed shot, a full three-hole battle and its result
 * screens, retiring a battle from the play menu, and the refusal when no one else has played the
 * set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Eagle;
using IxreLix.Network;
using UnityEngine;
using Xunit;

namespace IxreLix.Tests
{
    public class ReplayBattleTests
    {
        const string Hud = GameRun.CourseHud;
        /// <summary>
        /// Every HUD address here is built on GameRun.CourseHud, so changing that prefix moves all
        /// of them.
        /// </summary>
        const string SinglePlayResult = Hud + "Single Play Result(Clone)";
        const string HoleResult = Hud + "Replay Battle Hole Result UI(Clone)";
        /// <summary>
        /// The grid path carries its own quotes because a further quoted child name is appended
        /// after a slash, as in HoleSetGrid + "/\"Hole Set 1\"".
        /// </summary>
        const string HoleSetGrid = "\"UI Root (2D)/Camera/Hole Set Grid\"";

        /// <summary>The opponent: in a working folder of its own, the device's user plays every hole of hole set
        /// 1 in single play (on hole 1001 with a side wind). Kept with its login id and the shots its game
        /// recorded on each hole.</summary>
        sealed class Opponent
        {
            /// <summary>
            /// StartAsAnotherUser copies the server state file from this folder.
            /// </summary>
            public string Folder;
            public int CharacterId;
            public string LoginId;
            /// <summary>
            /// Keyed by hole code. Each list keeps only the player shots, in stroke order.
            /// </summary>
            public Dictionary<int, List<ShotRecord>> Shots = new Dictionary<int, List<ShotRecord>>();
        }

        /// <summary>
        /// Lazy, so the three single-play holes are played once and only on first use, and every
        /// test then shares the same opponent and folder.
        /// </summary>
        static readonly Lazy<Opponent> opponent = new Lazy<Opponent>(() =>
        {
            Opponent played = new Opponent { Folder = GameRun.NewFolder() };
            using (GameRun run = GameRun.Start(played.Folder))
            {
                // The ids are read inside the using block, while this run is the current program
                // and before it is disposed.
                played.CharacterId = WebAPIManager.GetInstance().CharacterInfo.Id;
                played.LoginId = PlayerPrefsManager.GetString(PlayerPrefsManager.AppKey.LoginId);
                foreach (int hole in new[] { 1001, 1002, 1003 })
                {
                    run.GolfPlay("Single Play Button", "HoleSelect");
                    run.Do("click \"UI Root (2D)/Camera/Hole Select/grid/" + hole + "\"");
                    run.UntilAddressOr(SinglePlayResult);
                    if (hole == 1001)
                    {
                        // The wind is set before the hole is played out, so every shot of 1001
                        // records it. The first test expects velocity 3 and a direction whose x is
                        // 1.
                        GameRun.CourseController.UpdateWind(3f, 90f);
                    }
                    run.PlayOut(SinglePlayResult);
                    HoleRecord record = GolfEngine.Scorerer.GetHoleRecord();
                    // Strokes are numbered from 1 to StrokeCount. Shots that are not player shots
                    // are dropped, so list positions need not equal stroke numbers, and the tests
                    // compare StrokeNumber rather than index.
                    played.Shots[hole] = Enumerable.Range(1, record.StrokeCount).Select(i => record.GetShotRecord(i)).Where(r => r.IsPlayerShot).ToList();
                    // Returning to the main menu lets the next iteration's GolfPlay start from the
                    // same place.
                    run.ReloadMainMenu();
                }
            }
            return played;
        });

        /// <summary>The program started as a new user of another phone (another working folder) on the opponent's
        /// server state: in a folder holding a copy of the opponent's GameServer.json and no saved login id.</summary>
        static GameRun StartAsAnotherUser()
        {
            string folder = GameRun.NewFolder();
            // The copy is made before Start, so the new program boots on the server state that
            // already holds the opponent's plays.
            File.Copy(Path.Combine(opponent.Value.Folder, Host.GameHost.ServerStateFile), Path.Combine(folder, Host.GameHost.ServerStateFile));
            GameRun run = GameRun.Start(folder);
            // The new user must be a new character. If it were the opponent again, the battle
            // would replay the player's own shots.
            Assert.NotEqual(opponent.Value.CharacterId, WebAPIManager.GetInstance().CharacterInfo.Id);
            return run;
        }

        /// <summary>
        /// Drives the replay battle API directly, without the UI. It checks that the opponent's
        /// hole 1001 record is what the server hands out and that each shot survives being rebuilt.
        /// </summary>
        [Fact]
        public void EveryShotOfAHoleIsSampledIntoItsRecordAndSentWithThePlay()
        {
            List<ShotRecord> shots = opponent.Value.Shots[1001];
            using (GameRun run = StartAsAnotherUser())
            {
                APIInterface api = WebAPIManager.GetInstance().WebAPI.Interface;
                int id = WebAPIManager.GetInstance().CharacterInfo.Id;
                int battle = GameRun.Call(api.CreateReplayBattleAsync(id, 1)).ReplayBattleId;
                HolePlayRecordInfo sent = GameRun.Call(api.StartReplayBattleHoleAsync(id, battle, 1001)).HolePlayRecordInfo;
                Assert.Equal(opponent.Value.CharacterId, sent.CharacterId);
                // Matching stroke numbers in order shows that exactly the recorded player shots
                // were sent.
                Assert.Equal(shots.Select(s => s.StrokeNumber), sent.ShotRecords.Select(s => s.ShotNumber));
                for (int i = 0; i < shots.Count; i++)
                {
                    RecordedShot path = shots[i].PathData;
                    List<RecordedShot.TimePoint> points = path.PointList;
                    // From the shot's position at 0 s, every 0.2 s (the frame that passes it) or sooner (a touch of
                    // the ground is sampled too), to where the ball came to rest: where the next shot starts.
                    Assert.Equal(0f, points[0].time);
                    Assert.True(Vector3.Distance(shots[i].ShotPosition, points[0].point) < 0.01f);
                    // Times never go backwards, and a gap is at most 0.2 s plus one frame at 30
                    // fps plus a little rounding. A sample due at 0.2 s may land on the next
                    // frame, up to about 0.233 s after the last one.
                    Assert.True(points.Zip(points.Skip(1), (a, b) => b.time - a.time).All(gap => gap >= 0f && gap < 0.2f + 1f / 30f + 1e-4f));
                    // The last shot has no following start position to compare with.
                    if (i + 1 < shots.Count)
                    {
                        Assert.True(Vector3.Distance(shots[i + 1].ShotPosition, points.Last().point) < 0.01f);
                    }
                    // The first touch of the ground is the landing time (a putt rolls from the start: none).
                    Assert.Equal(shots[i].GolfClub == GolfClubEnum.Putter, path.TimeToLanding == 0f);
                    Assert.True(path.TimeToLanding == 0f || points.Any(p => p.time == path.TimeToLanding));
                    Assert.Equal(3f, shots[i].WindVelocity);
                    Assert.Equal(1f, shots[i].WindDirection.x, 3);

                    // ShotRecord.Create rebuilds a shot from the server's record and its start
                    // position, as the playing device would. The asserts below require the path,
                    // landing time and wind to come back unchanged.
                    ShotRecord received = ShotRecord.Create(sent.ShotRecords[i], shots[i].ShotPosition);
                    Assert.Equal(path.TimeToLanding, received.PathData.TimeToLanding);
                    // List equality is element by element, so every point and every time must
                    // round-trip exactly, even under decimal conversion.
                    Assert.Equal(points, received.PathData.PointList);
                    Assert.Equal(shots[i].WindDirection, received.WindDirection);
                    Assert.Equal(shots[i].WindVelocity, received.WindVelocity);
                }
            }
        }

        /// <summary>
        /// Plays a battle hole through the UI and follows the opponent's replayed ball frame by
        /// frame, first at full length and then skipped by a touch.
        /// </summary>
        [Fact]
        public void ARecordedShotPlaysBackAlongItsPathAtItsTimesAndSkippingJumpsToItsEnd()
        {
            using (GameRun run = StartAsAnotherUser())
            {
                // A phone whose locale writes decimals with a comma.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                run.GolfPlay("Replay Battle Button", "ReplayHoleSetSelect");
                run.Do("click " + HoleSetGrid + "/\"Hole Set 1\"");
                run.UntilAddressOr(HoleResult);
                // Single fails the test unless exactly one player on the course is the replay.
                GolfPlayer replay = GameRun.CourseController.PlayerList.Single(p => p.IsReplay);
                ShotRecordPlayer player = GameRun.CourseController.ShotRecordPlayer;

                // The player's tee shot, then the opponent's, replayed.
                run.Do(GameRun.NiceShot);
                run.Until(() => player.IsPlaying, 900);
                RecordedShot path = replay.ReplayData.CurrentShotRecordInfo().GetRecordShot();
                // Time is measured from the first frame the player reports playing. Each expected
                // position is interpolated from that start.
                float start = Time.time;
                float? landed = null;
                while (player.IsPlaying)
                {
                    // While the replay plays, the ball is kinematic and its component disabled, so
                    // only the recorded path moves it, not physics.
                    Assert.True(replay.GolfBall.rigidbody.isKinematic);
                    Assert.False(replay.GolfBall.enabled);
                    float t = Time.time - start;
                    // FindIndex gives the first point at or after t. A result of 0 (t at the first
                    // point) or -1 (t past the last) has no segment and is skipped.
                    int next = path.PointList.FindIndex(p => p.time >= t);
                    if (next > 0)
                    {
                        RecordedShot.TimePoint a = path.PointList[next - 1], b = path.PointList[next];
                        // The position is interpolated between the two points around t. With
                        // points at 0.2 s and 0.4 s and t = 0.25 s, the ball should be a quarter
                        // of the way from a to b.
                        Vector3 expected = Vector3.Lerp(a.point, b.point, (t - a.time) / (b.time - a.time));
                        Assert.True(Vector3.Distance(expected, replay.GolfBall.transform.position) < 0.01f, "at " + t + " s");
                    }
                    if (landed == null && replay.GolfBall.IsTouchGround)
                    {
                        landed = t;
                    }
                    run.Do("frames 1");
                }
                // The touch is checked once per loop frame, so it may be seen up to two 30 fps
                // frames after the recorded landing time.
                Assert.InRange(landed.Value, path.TimeToLanding, path.TimeToLanding + 2f / 30f);
                Assert.True(Vector3.Distance(path.PointList.Last().point, replay.GolfBall.transform.position) < 0.01f);
                // Playback takes at least the recorded duration, so it is not sped up.
                Assert.True(Time.time - start >= path.PointList.Last().time);

                // The opponent's next shot: a touch skips to its last SKIP_REMAIN_END_TIME seconds.
                run.UntilAddressOr(HoleResult);
                run.Do(GameRun.NiceShot);
                run.Until(() => player.IsPlaying, 900);
                path = replay.ReplayData.CurrentShotRecordInfo().GetRecordShot();
                start = Time.time;
                run.Do("click \"" + Hud + "Screen Touch UI(Clone)\"");
                Assert.True(player.IsSkipping);
                // GetLastTimeIndex with SKIP_REMAIN_END_TIME gives the point the skip jumps to.
                // One frame after the touch, the ball must be within 0.5 of that point.
                RecordedShot.TimePoint skippedTo = path.PointList[path.GetLastTimeIndex(ShotRecordPlayer.SKIP_REMAIN_END_TIME)];
                run.Do("frames 1");
                Assert.True(Vector3.Distance(skippedTo.point, replay.GolfBall.transform.position) < 0.5f);
                bool touched = false;
                // The |= keeps a ground touch seen on any frame, so the wait ends only once the
                // ball has touched and playback has stopped.
                run.Until(() => (touched |= replay.GolfBall.IsTouchGround) && !player.IsPlaying);
                Assert.True(Vector3.Distance(path.PointList.Last().point, replay.GolfBall.transform.position) < 0.01f);
                // The time taken stays under the remaining stretch plus 0.5 s, which shows the
                // skipped part was not played.
                Assert.True(Time.time - start < path.PointList.Last().time - skippedTo.time + 0.5f);
                Assert.Empty(Engine.Errors);
            }
        }

        /// <summary>
        /// Plays all three holes of set 1 in the UI against the opponent. It checks each hole's
        /// result, the win/lose/draw screen, rank points and prize screens, and that the player's
        /// plays are stored for others.
        /// </summary>
        [Fact]
        public void AReplayBattlePlaysAHoleSetAgainstARecordedOpponentAndShowsWhoWonBeforeTheMenu()
        {
            using (GameRun run = StartAsAnotherUser())
            {
                WebAPIManager manager = WebAPIManager.GetInstance();
                int me = manager.CharacterInfo.Id;
                run.GolfPlay("Replay Battle Button", "ReplayHoleSetSelect");
                Assert.Contains("Hole Set 2", run.Do("show " + HoleSetGrid));
                run.Do("click " + HoleSetGrid + "/\"Hole Set 1\"");

                // Both totals are relative to par and summed over the holes. A lower total wins.
                int playerScore = 0, enemyScore = 0;
                int[] holes = { 1001, 1002, 1003 };
                for (int i = 0; i < holes.Length; i++)
                {
                    run.UntilAddressOr(HoleResult);
                    Assert.Equal(holes[i], GameRun.CourseController.CharacterHoleInfo.MasterHoleCode);
                    Assert.Equal(opponent.Value.CharacterId, GameRun.CourseController.CharacterHoleInfo.PlayRecordInfo.CharacterId);
                    Assert.Contains("Label  \"" + (i + 1) + "/3\"", run.Do("show \"" + Hud + "Golf Player Info UI(Clone)\""));
                    run.PlayOut(HoleResult);

                    HoleRecord record = GolfEngine.Scorerer.GetHoleRecord();
                    // The opponent's stroke count is the stroke number of its last recorded player
                    // shot. For example, 5 on a par 4 adds 1 to enemyScore.
                    int enemyStrokes = opponent.Value.Shots[holes[i]].Last().StrokeNumber;
                    playerScore += record.GetScore();
                    enemyScore += enemyStrokes - record.GetPar();
                    string result = run.Do("show \"" + HoleResult + "\"");
                    Assert.Contains("playerStrokeLabel  \"" + record.StrokeCount + "\"", result);
                    Assert.Contains("enemyStrokeLabel  \"" + enemyStrokes + "\"", result);
                    Assert.Contains("totalLabel  \"" + playerScore + " - " + enemyScore + "\"", result);
                    // The opponent's shots were replayed to their end beside the player's.
                    Assert.False(GameRun.CourseController.PlayerList.Single(p => p.IsReplay).ReplayData.HasNextShot());
                    run.Do("click \"" + HoleResult + "/Next Button\"");
                }

                string issue = run.Do("show \"" + Hud + "Issue Result UI(Clone)\"");
                // For example, a player total of -1 against an opponent total of 2 must show
                // winObject.
                string shown = playerScore < enemyScore ? "winObject" : playerScore > enemyScore ? "loseObject" : "drawObject";
                // The leading spaces and trailing newline match the whole node line, so a longer
                // name that starts the same way does not match.
                Assert.Contains("  " + shown + "\n", issue);
                Assert.Equal(1, new[] { "winObject", "loseObject", "drawObject" }.Count(o => issue.Contains("  " + o + "\n")));
                // Rank points are awarded only for a win. A draw or loss leaves them at 0.
                int points = playerScore < enemyScore ? GameServer.ReplayBattleHandlers.RankPointsPerBattle : 0;
                run.Do("click \"" + Hud + "Screen Touch UI(Clone)\"");
                Assert.Contains("afterLabel  \"1 / " + points + "\"", run.Do("show \"" + Hud + "Rank Result UI(Clone)\""));
                Assert.Equal(points, manager.CharacterInfo.RankPoints);
                run.Do("click \"" + Hud + "Screen Touch UI(Clone)\"");
                Assert.Contains("Prize Result UI(Clone)", run.Do("show \"" + Hud + "\""));
                run.Do("click \"" + Hud + "Result Home Button Anchor(Clone)/Home Button\"");
                run.UntilLoaded("MainMenu");

                // The player's plays were kept: the opponent, logged in on its device, now meets them in a battle.
                API device = new API(Environment.GetEnvironmentVariable(WebAPI.ServerUrlSetting), null);
                device.AddCommonParameter("token", GameRun.Call(device.LoginLoginAsync(opponent.Value.LoginId, "1", null, null)).Token);
                int battle = GameRun.Call(device.CreateReplayBattleAsync(opponent.Value.CharacterId, 1)).ReplayBattleId;
                // The opponent's new battle on hole 1001 is against this player's character, which
                // shows the player's plays were kept.
                Assert.Equal(me, GameRun.Call(device.StartReplayBattleHoleAsync(opponent.Value.CharacterId, battle, 1001)).HolePlayRecordInfo.CharacterId);
                Assert.Empty(Engine.Errors);
            }
        }

        /// <summary>
        /// Retires a battle from the in-course menu. It checks that the main menu then reports the
        /// rank point change and that the server refuses to continue that battle.
        /// </summary>
        [Fact]
        public void ABattleLeftFromThePlayMenuIsRetiredWhenTheMainMenuStarts()
        {
            using (GameRun run = StartAsAnotherUser())
            {
                // Starting from 500 rank points, the retire report below must show 400.
                run.OnServer((state, character) => character.RankPoints = 500);
                // The day's notice, login bonus, messages and announcements are answered before the battle, so
                // the main menu the retire returns to opens the report at once.
                run.Do("send \"UI Root (2D)/Camera/Notice Web Panel(Clone)\" OnCloseButton");
                // At most eight passes. Each pass answers whichever dialog is open and then waits,
                // so the loop ends even if fewer dialogs appear.
                for (int i = 0; i < 8; i++)
                {
                    if (GameObject.Find("YesNo Dialog Panel(Clone)") != null) run.Do("click \"UI Root (2D)/Camera/YesNo Dialog Panel(Clone)/rightButton\"");
                    else if (GameObject.Find("NPC Window(Clone)") != null) run.Do("send \"UI Root (2D)/Camera/NPC Window(Clone)\" OnYesButtonClick");
                    run.Do("wait 1");
                }
                run.GolfPlay("Replay Battle Button", "ReplayHoleSetSelect");
                run.Do("click " + HoleSetGrid + "/\"Hole Set 1\"");
                run.UntilAddressOr(HoleResult);
                // The battle id is kept so the test can later try to continue the retired battle.
                int battle = GameRun.CourseController.CharacterHoleInfo.ReplayBattleId;
                run.Do("send \"" + Hud + "Menu Anchor(Clone)\" OnClickRetire");
                run.UntilLoaded("MainMenu");
                run.Do("wait 1");
                // The class change shows until its Close Button.
                const string Retire = "Main Menu HUD(Clone)/Camera/Retire Replay Battle Panel";
                Assert.Contains("retireAfterRankPointLabel  \"400\"", run.Do("show \"Main Menu HUD(Clone)\""));
                Assert.NotNull(GameObject.Find(Retire));
                run.Do("click \"" + Retire + "/Close Button\"");
                Assert.Null(GameObject.Find(Retire));
                APIInterface api = WebAPIManager.GetInstance().WebAPI.Interface;
                int me = WebAPIManager.GetInstance().CharacterInfo.Id;
                // The retire leaves exactly one rank log entry.
                Assert.Single(GameRun.Call(api.GetReplayBattleRankLogAsync(me)).Logs);
                // The retired battle can no longer start a hole, and the server answers Conflict.
                Assert.Equal(GameServer.ErrorCodes.Conflict, GameRun.Refused(api.StartReplayBattleHoleAsync(me, battle, 1001)).Code);
            }
        }

        [Fact]
        public void AHoleSetNoOtherPlayerHasPlayedIsRefusedAndTheChoiceStays()
        {
            // A fresh start in a folder of its own, so no other player's plays exist on its server
            // for hole set 1.
            using (GameRun run = GameRun.Start())
            {
                run.GolfPlay("Replay Battle Button", "ReplayHoleSetSelect");
                Assert.Contains("Label  \"Dolphin Marine Resort 3 Holes\\nDolphin Marine Resort Hole 1 / ", run.Do("show " + HoleSetGrid));

                run.Do("click " + HoleSetGrid + "/\"Hole Set 1\"");
                run.Until(() => GameObject.Find("YesNo Dialog Panel(Clone)") != null);
                Assert.Contains("messageLabel  \"No other player has played these holes yet.\"", run.Do("show"));
                // The refusal leaves the player on the hole set selection scene.
                Assert.Equal("ReplayHoleSetSelect", Application.loadedLevelName);
            }
        }
    }
}
