using System.Collections.Generic;
using System.Linq;
using Eagle;
using Eagle.Realtime;
using GameServer;
using IxreLix.Network;
using UnityEngine;
using Xunit;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace IxreLix.Tests
{
    public class RealtimeTests
    {
        /// <summary>
        /// Root of the lobby HUD; child paths are appended after a slash, with quotes only around
        /// names that have spaces.
        /// </summary>
        const string Lobby = "RealtimeLobbyHUD";
        const string CourseHud = GameRun.CourseHud;
        /// <summary>
        /// Already quoted, because the room HUD's name has spaces.
        /// </summary>
        const string RoomHud = "\"Realtime Room HUD(Clone)\"";

        /// <summary>
        /// Enters the lobby from the main menu and waits until Photon is connected and the local
        /// player's custom properties are set, since room creation and listing read them.
        /// </summary>
        static void ToLobby(GameRun run)
        {
            run.GolfPlay("Realtime Battle Button", "RealtimeLobby");
            run.Do("frames 5");
            run.Until(() => PhotonNetwork.connected && PhotonNetwork.player.customProperties.Count > 0);
        }

        /// <summary>
        /// The extra frames let the new scene's HUD build before it is clicked or shown.
        /// </summary>
        static void UntilScene(GameRun run, string scene)
        {
            run.UntilLoaded(scene);
            run.Do("frames 5");
        }

        /// <summary>The master's own room with a stand-in member in it.</summary>
        static void ToRoomWithMember(GameRun run, string member)
        {
            ToLobby(run);
            run.Do("click " + Lobby + "/\"Create Room Menu Button\"");
            run.Do("click " + Lobby + "/roomCreatePanel/\"Create Button\"");
            UntilScene(run, "RealtimeRoom");
            // The host's "member" command puts the named player in this room, and it must report
            // that player as being in it.
            Assert.Contains(member + " is in", run.Do("member " + member));
            run.Do("frames 5");
        }

        /// <summary>
        /// Reads the realtime logs while holding the server's SyncRoot, and copies them with ToList
        /// inside the lock so that no enumeration runs after the lock is released.
        /// </summary>
        static List<T> Logged<T>(GameRun run, System.Func<RealtimeRecords, IEnumerable<T>> read)
        {
            lock (run.Host.Server.SyncRoot)
            {
                return read(run.Host.Server.State.Realtime).ToList();
            }
        }

        static List<string> Activities(GameRun run)
        {
            // Activity kinds in logged order, such as "JOIN_LOBBY" or "CREATE_ROOM".
            return Logged(run, r => r.Activities.Select(a => a.Kind));
        }

        /// <summary>Another device's player (wearing this player's equipment), as the Photon stand-in keeps it.</summary>
        static PhotonPlayer Ghost(string name, int userId)
        {
            Hashtable properties = new Hashtable
            {
                { PlayerProperty.UserId.ToString(), userId },
                { PlayerProperty.CharacterId.ToString(), userId },
                { PlayerProperty.Gender.ToString(), (int)GENDER.MALE },
                { PlayerProperty.EquipmentInfo.ToString(), WebAPIManager.GetInstance().CharacterEquipmentInfo.ToString() },
                { PlayerProperty.GolfForce.ToString(), 0 },
                { PlayerProperty.EnterRoomTime.ToString(), 0.0 },
            };
            // Applied after the base keys, so any resettable property with the same name replaces
            // the base value.
            foreach (KeyValuePair<PlayerProperty, object> property in RealtimePlayer.CreateResettablePlayerProperties())
            {
                properties[property.Key.ToString()] = property.Value;
            }
            return PhotonNetwork.CreateStandInPlayer(name, properties);
        }

        /// <summary>
        /// Orders the member cards by GameObject name, so the joined string follows card order: in
        /// a joined room it is "Rival,&lt;own name&gt;", and in one's own room the own name comes
        /// first.
        /// </summary>
        static string Cards(GameRun run)
        {
            return string.Join(",", Object.FindObjectsOfType<RealtimeRoomMemberCard>().OrderBy(c => c.name)
                .Select(c => c.transform.Find("nameLabel").GetComponent<UILabel>().text));
        }

        /// <summary>
        /// Entering the lobby logs JOIN_LOBBY. The lobby must list Rival's room with 1 of 4 members
        /// and join it. Leaving the room and pressing Return twice must end in the main menu,
        /// disconnected, with LEAVE_LOBBY logged.
        /// </summary>
        [Fact]
        public void TheLobbyListsTheRoomsJoinsOneAndGoesBackToTheMainMenu()
        {
            using (GameRun run = GameRun.Start())
            {
                ToLobby(run);
                run.Until(() => Activities(run).Count == 1);
                Assert.Equal(new[] { "JOIN_LOBBY" }, Activities(run));

                // The host puts Rival in a visible room of its own, which the lobby then lists.
                Assert.Equal("Rival is in Rival's Room", run.Do("member Rival").Trim());
                run.Do("frames 5");
                string listed = run.Do("show " + Lobby + "/roomListPanel");
                Assert.Contains("displayNameLabel  \"Rival's Room\"", listed);
                Assert.Contains("joinMemberLabel  \"1/4\"", listed);
                Assert.Contains("golfForceLabel  \"0～9999\"", listed);

                run.Do("click " + Lobby + "/roomListPanel/grid/\"Room List Item(Clone)\"");
                UntilScene(run, "RealtimeRoom");
                Assert.Contains("roomNameLabel  \"Rival's Room\"", run.Do("show " + RoomHud));
                Assert.Equal("Rival," + WebAPIManager.GetInstance().CharacterInfo.Name, Cards(run));

                run.Do("click " + RoomHud + "/\"Leave Button\"");
                UntilScene(run, "RealtimeLobby");
                run.Do("click " + Lobby + "/\"Return Button\"");
                // The first Return closes one lobby level and the second leaves for the main menu.
                run.Do("click " + Lobby + "/\"Return Button\"");
                UntilScene(run, "MainMenu");
                Assert.False(PhotonNetwork.connected);
                run.Until(() => Activities(run).Contains("LEAVE_LOBBY"));
            }
        }

        /// <summary>
        /// Two refusals: a listed room with 4 of 4 members shows "Could Not Join", and a private
        /// room whose state is Playing cannot be joined by its name and password. In both cases the
        /// run stays in the lobby.
        /// </summary>
        [Fact]
        public void AFullRoomOrOneAtPlayIsRefusedWithItsDialog()
        {
            using (GameRun run = GameRun.Start())
            {
                ToLobby(run);
                PhotonPlayer[] ghosts = Enumerable.Range(1, 4).Select(i => Ghost("Ghost" + i, 1000 + i)).ToArray();
                // The first ghost creates the room and the other three are added, which fills it
                // to 4/4.
                Room full = PhotonNetwork.CreateStandInRoom(null, RealtimeRoomInfo.CreateRoomOptions(true, true, "Full House", new RealtimePlayer(ghosts[0])), ghosts[0]);
                foreach (PhotonPlayer ghost in ghosts.Skip(1))
                {
                    PhotonNetwork.AddStandInPlayer(full.name, ghost);
                }
                run.Do("frames 5");
                Assert.Contains("joinMemberLabel  \"4/4\"", run.Do("show " + Lobby + "/roomListPanel"));
                run.Do("click " + Lobby + "/roomListPanel/grid/\"Room List Item(Clone)\"");
                run.Do("frames 5");
                Assert.Contains("Could Not Join", run.Do("show"));
                Assert.Equal("RealtimeLobby", Application.loadedLevelName);

                PhotonPlayer host = Ghost("Host", 2001);
                // Private rooms are named name_password, so typing "golf" and "123" below targets
                // this room.
                PhotonNetwork.CreateStandInRoom("golf_123", RealtimeRoomInfo.CreateRoomOptions(true, false, "golf_123", new RealtimePlayer(host)), host);
                // Marks the room as playing, which must stop the join.
                PhotonNetwork.SetStandInRoomProperties(host, new Hashtable { { RoomProperty.State.ToString(), RoomState.Playing } });
                run.Do("type " + Lobby + "/joinPrivateRoot/nameInput golf");
                run.Do("type " + Lobby + "/joinPrivateRoot/passInput 123");
                run.Do("click " + Lobby + "/joinPrivateRoot/\"Join Button\"");
                run.Do("frames 10");
                Assert.False(PhotonNetwork.inRoom);
                // The refused join leaves two dialog panels on the lobby screen.
                Assert.Equal(2, Object.FindObjectsOfType<YesNoDialogPanel>().Length);
                Assert.Equal("RealtimeLobby", Application.loadedLevelName);
            }
        }

        /// <summary>
        /// With no room waiting, Random Join offers to create one, and the right button leads to a
        /// private room named golf_456 that is not listed. Once Rival's room exists, Random Join
        /// enters it.
        /// </summary>
        [Fact]
        public void ARandomJoinTakesAWaitingRoomOfThePlayersGroupElseOffersToCreateAPrivateOne()
        {
            using (GameRun run = GameRun.Start())
            {
                ToLobby(run);
                run.Do("click " + Lobby + "/\"Random Join Button\"");
                run.Until(() => Object.FindObjectOfType<YesNoDialogPanel>() != null);
                Assert.Contains("No Rooms Found", run.Do("show"));
                // The right button accepts the offer and opens the create panel used below.
                run.Do("click " + Lobby + "/Camera/\"YesNo Dialog Panel(Clone)\"/rightButton");
                run.Do("type " + Lobby + "/roomCreatePanel/nameInput golf");
                run.Do("type " + Lobby + "/roomCreatePanel/passInput 456");
                run.Do("click " + Lobby + "/roomCreatePanel/\"Create Button\"");
                UntilScene(run, "RealtimeRoom");
                Assert.Equal("golf_456", PhotonNetwork.room.name);
                // A room with a password is created invisible, so it stays off the lobby list.
                Assert.False(PhotonNetwork.room.visible);
                Assert.Contains("roomNameLabel  \"golf_456\"", run.Do("show " + RoomHud));
                run.Until(() => Activities(run).Contains("CREATE_ROOM"));

                run.Do("click " + RoomHud + "/\"Leave Button\"");
                UntilScene(run, "RealtimeLobby");
                run.Do("member Rival");
                run.Do("click " + Lobby + "/\"Random Join Button\"");
                UntilScene(run, "RealtimeRoom");
                Assert.Contains("roomNameLabel  \"Rival's Room\"", run.Do("show " + RoomHud));
            }
        }

        /// <summary>
        /// In the master's own room, a second member must add a card, a podium and the Start
        /// button. Choosing "Snow Wind" must set hole set code 2, and kicking card 2 must bring the
        /// room back to one member.
        /// </summary>
        [Fact]
        public void TheMastersRoomShowsTheMembersChoosesAHoleSetAndKicks()
        {
            using (GameRun run = GameRun.Start())
            {
                ToLobby(run);
                run.Do("click " + Lobby + "/\"Create Room Menu Button\"");
                run.Do("click " + Lobby + "/roomCreatePanel/\"Create Button\"");
                UntilScene(run, "RealtimeRoom");
                string me = WebAPIManager.GetInstance().CharacterInfo.Name;
                Assert.Equal(me, Cards(run));
                // A room of one cannot be started.
                Assert.DoesNotContain("Start Button", run.Do("show " + RoomHud));

                run.Do("member Rival");
                run.Do("frames 5");
                Assert.Equal(me + ",Rival", Cards(run));
                Assert.Equal(2, Object.FindObjectsOfType<Podium>().Length);
                Assert.Contains("Start Button", run.Do("show " + RoomHud));

                run.Do("click " + RoomHud + "/\"Hole Set Button\"");
                HoleSelectButton snowWind = Object.FindObjectsOfType<HoleSelectButton>().Single(b => b.transform.Find("holesetLabel").GetComponent<UILabel>().text.StartsWith("Snow Wind"));
                // Tap returns true when the tap reached a handler on the button.
                Assert.True(UICamera.Tap(snowWind.transform.Find("holesetButton").gameObject));
                run.Do("frames 1");
                Assert.Equal(2, RealtimeManager.Instance.Room.RealtimeHoleSetCode);
                Assert.Contains("holesetLabel  \"Snow Wind 3 Holes\"", run.Do("show " + RoomHud));

                // Opening card 2 shows its detail window, whose Kick button removes the member.
                run.Do("click " + RoomHud + "/memberCards/\"Card 2\"");
                run.Do("click " + RoomHud + "/memberCards/\"Card 2\"/detailWindow/\"Kick Button\"");
                run.Do("frames 5");
                Assert.Equal(1, PhotonNetwork.room.playerCount);
                Assert.Equal(me, Cards(run));
                Assert.Single(Object.FindObjectsOfType<Podium>());
                Assert.DoesNotContain("Start Button", run.Do("show " + RoomHud));
            }
        }

        /// <summary>
        /// Sends a chat line, and checks it in the server log, in the member's balloon, in the chat
        /// log and in one RPC to Rival. A second line typed straight after is dropped, and after a
        /// one-second wait a stamp goes through as the second log entry.
        /// </summary>
        [Fact]
        public void AChatLineIsSavedSentShownInItsBalloonAndTheLogAndOneWithinASecondIsHeldBack()
        {
            using (GameRun run = GameRun.Start())
            {
                ToRoomWithMember(run, "Rival");
                const string chat = "\"UI Root (2D)/Camera/Realtime Chat\"";
                const string submit = chat + "/\"Chat Submit Panel\"";
                run.Do("click " + chat + "/\"Chat Button\"");
                run.Do("click " + submit + "/\"Switching Button\"");
                run.Do("type " + submit + "/\"Text Submit Panel\"/\"Chat Input\" Nice shot!");
                run.Do("type " + submit + "/\"Text Submit Panel\"/\"Chat Input\" Again");
                // "Again" follows "Nice shot!" within a second, so only the first line may be
                // logged.
                run.Do("frames 10");
                RealtimeLogRecord line = Logged(run, r => r.ChatLogs).Single();
                Assert.Equal(new[] { "text", "Nice shot!", PhotonNetwork.room.name }, new[] { line.Kind, line.Text, line.RoomName });
                Assert.Contains("Label  \"Nice shot!\"", run.Do("show " + chat + "/\"Balloon 1\""));
                // The chat log prefixes each line with the speaker's name in bold markup.
                Assert.Contains("[b]" + WebAPIManager.GetInstance().CharacterInfo.Name + "[/b][-]  Nice shot!", Object.FindObjectOfType<RealtimeChatUI>().transform.Find("Chat Log Panel/Scroll View/Log").GetComponent<UILabel>().text);
                StandInRPC sent = PhotonNetwork.StandInRPCs.Single();
                Assert.Equal("OnReceiveRPCTextMessage", sent.MethodName);
                // The text goes by RPC to every other member, here only Rival.
                Assert.Equal("Rival", sent.Receivers.Single().name);

                // Waits out the one-second hold before the stamp is sent.
                run.Do("wait 1");
                run.Do("click " + submit + "/\"Switching Button\"");
                run.Do("click " + submit + "/\"Stamp Submit Panel\"/grid/\"Stamp Submit Card(Clone)\"");
                run.Until(() => Logged(run, r => r.ChatLogs).Count == 2);
                Assert.Equal("stamp", Logged(run, r => r.ChatLogs)[1].Kind);
                Assert.Contains("stampBalloon", run.Do("show " + chat + "/\"Balloon 1\""));
            }
        }

        /// <summary>
        /// Quick Battle creates an invisible room whose name is four digits, logged with character
        /// id 0. Back in the main menu, the code 4321 joins a room that another player hosts.
        /// </summary>
        [Fact]
        public void AQuickBattleRoomIsCreatedUnderAFourDigitCodeAndJoinedByIt()
        {
            using (GameRun run = GameRun.Start())
            {
                const string quick = "\"Main Menu HUD(Clone)/Camera/Golf Play Menu/Quick Battle Button\"";
                const string menu = "\"UI Root (2D)/Camera/Instant Realtime Cartoon Menu Panel(Clone)\"";
                string me = WebAPIManager.GetInstance().CharacterInfo.Name;
                run.Do("click \"Main Menu HUD(Clone)/Camera/Golf Play Button\"");
                run.Do("click " + quick);
                run.Do("click " + menu + "/\"Create Room Button\"");
                UntilScene(run, "RealtimeRoom");
                Assert.Matches("^[0-9]{4}$", PhotonNetwork.room.name);
                Assert.False(PhotonNetwork.room.visible);
                Assert.True(RealtimeManager.Instance.IsInstant());
                Assert.Contains("roomNameLabel  \"" + PhotonNetwork.room.name + "\"", run.Do("show " + RoomHud));
                RealtimeLogRecord created = Logged(run, r => r.Activities).Single(a => a.Kind == "CREATE_ROOM");
                // The creation of the quick room is logged with character id 0.
                Assert.Equal(0, created.CharacterId);
                Assert.Empty(Engine.Errors);

                run.Do("click " + RoomHud + "/\"Leave Button\"");
                UntilScene(run, "MainMenu");
                // Leaving the quick room keeps the player's own character name.
                Assert.Equal(me, WebAPIManager.GetInstance().CharacterInfo.Name);
                PhotonPlayer host = Ghost("Host", 3001);
                PhotonNetwork.CreateStandInRoom("4321", RealtimeRoomInfo.CreateRoomOptions(true, false, "4321", new RealtimePlayer(host)), host);
                // Lists the host as the room's only ordered member, so joining makes two players.
                PhotonNetwork.SetStandInRoomProperties(host, new Hashtable { { RoomProperty.OrderedUserIdList.ToString(), new[] { 3001 } } });
                run.Do("click \"Main Menu HUD(Clone)/Camera/Golf Play Button\"");
                run.Do("click " + quick);
                run.Do("type " + menu + "/roomNumberInput 4321");
                run.Do("click " + menu + "/\"Join Room Button\"");
                UntilScene(run, "RealtimeRoom");
                Assert.Equal("4321", PhotonNetwork.room.name);
                Assert.Equal(2, PhotonNetwork.room.playerCount);
                Assert.Empty(Engine.Errors);
            }
        }

        /// <summary>Runs until this member may shoot on a started hole (the hole's title has passed).</summary>
        static void UntilRealtimeAddress(GameRun run)
        {
            // The hole is ready once the course scene has finished loading, the player exists and
            // the room marks the hole as started; 1800 is passed to Until as its limit.
            run.Until(() => Application.loadedLevelName == "GolfCourse" && !SceneSelector.NowLoading() && GolfEngine.Player != null && RealtimeManager.Instance.Room.WasStartedHole, 1800);
            run.Do("frames 2");
            // Two frames let the start of the hole settle before the run waits to stand at the
            // address.
            run.Until(GameRun.IsAtAddress);
        }

        /// <summary>Nice shots (the debug HUD's) until the ball is holed or the stroke limit is reached.</summary>
        static void PlayOut(GameRun run)
        {
            // Each shot waits for the stroke to be counted, then for a cup-in, the stroke limit,
            // or the Nice Shot button coming back for the next shot.
            while (!GolfEngine.Player.GolfBall.IsCupIn() && !GolfEngine.Scorerer.IsOverLimitScore())
            {
                int before = GolfEngine.Scorerer.StrokeCount;
                run.Do(GameRun.NiceShot);
                run.Until(() => GolfEngine.Scorerer.StrokeCount > before);
                run.Until(() => GolfEngine.Player.GolfBall.IsCupIn() || GolfEngine.Scorerer.IsOverLimitScore()
                    || GameObject.Find("GolfCourseDebugHUD(Clone)/2D UI Objects/2D UI Camera/Nice Shot Button UI(Clone)") != null, 1800);
            }
        }

        /// <summary>
        /// Starts a two-member battle and plays the hole set's 3 holes, checking each hole's result
        /// table. Back in the room, it checks the ranks, the first place's reward, the finished
        /// battle log with 3 hole records and the two podiums.
        /// </summary>
        [Fact]
        public void ABattleOfTwoPlaysItsHolesCountsDownAfterTheFirstCupInAndEndsRankedInTheRoom()
        {
            using (GameRun run = GameRun.Start())
            {
                ToRoomWithMember(run, "Rival");
                run.Do("click " + RoomHud + "/\"Start Button\"");
                UntilRealtimeAddress(run);
                RealtimeBattleRecord battle = Logged(run, r => r.Battles.Values).Single();
                // The default hole set is code 1, with 3 holes and 2 members.
                Assert.Equal(new[] { 1, 3, 2 }, new[] { battle.HoleSetCode, battle.HoleCount, battle.MemberUserIds.Count });
                string me = WebAPIManager.GetInstance().CharacterInfo.Name;

                int[] strokes = new int[3];
                for (int hole = 0; hole < 3; hole++)
                {
                    if (hole > 0)
                    {
                        // Holes after the first begin with a scene load; waiting for it first
                        // keeps the previous hole's result from being read again.
                        run.Until(() => SceneSelector.NowLoading());
                        UntilRealtimeAddress(run);
                    }
                    Assert.Equal(hole, SharedObjectManager.Get<CharacterHoleInfo>().CurrentHoleSetIndex);
                    // MP spent before: nice shots restore it, which scores play points.
                    GolfEngine.Player.Mp = 10;
                    PlayOut(run);
                    strokes[hole] = GolfEngine.Scorerer.StrokeCount;
                    run.Until(() => GameObject.Find(CourseHud + "RealtimeBattle Hole Result UI(Clone)") != null, 1800);
                    // The countdown after the first cup-in shows on the realtime menu.
                    Assert.Contains("countDownLabel", run.Do("show \"" + CourseHud + "Realtime Menu UI(Clone)\""));
                    run.Do("frames 3");
                    string table = run.Do("show \"" + CourseHud + "RealtimeBattle Hole Result UI(Clone)\"");
                    Assert.Contains("Name 1  \"" + me + "\"", table);
                    Assert.Contains("Name 2  \"Rival\"", table);
                    RealtimePlayer rival = RealtimeManager.Instance.Room.PullOrderedPlayerList()[1];
                    // The rival's play points for this hole must appear in its second row.
                    Assert.Contains("PP 2  \"" + rival.PlayPointsList[hole] + "\"", table);
                    Assert.True(rival.StrokeCountList[hole] > 0);
                }

                UntilScene(run, "RealtimeRoom");
                run.Do("wait 3");
                IList<RealtimePlayer> members = RealtimeManager.Instance.Room.PullOrderedPlayerList();
                // First place is the fewest strokes, with ties going to more play points.
                RealtimePlayer first = members.OrderBy(m => m.StrokeCount).ThenByDescending(m => m.PlayPoints).First();
                // members[0] is this player, so its total equals the strokes counted here over the
                // three holes.
                Assert.Equal(strokes.Sum(), members[0].StrokeCount);
                Assert.Equal(1, first.Rank);
                Assert.Equal(new[] { "realtime_reward_1st" }, first.Rewards);
                Assert.Equal(2, members.Single(m => m != first).Rank);
                Assert.True(Logged(run, r => r.Battles.Values).Single().Finished);
                Assert.Equal(3, Logged(run, r => r.Battles.Values.Single().HoleRecords).Count);
                string room = run.Do("show " + RoomHud);
                Assert.Contains("Rank 1", room);
                Assert.Contains("Reward 2", room);
                Assert.Equal(new[] { "Podium 1(Clone)", "Podium 2(Clone)" }, Object.FindObjectsOfType<Podium>().Select(p => p.name).OrderBy(n => n));
                Assert.Empty(Engine.Errors);
            }
        }

        /// <summary>
        /// This player never shoots. After Rival holes out, the countdown must end this player's
        /// hole about 30 seconds later, within 29 to 31, with double par recorded as strokes and
        /// par as the score.
        /// </summary>
        [Fact]
        public void WhenTheCountdownAfterTheFirstCupInEndsAMemberStillPlayingHolesOutAtDoublePar()
        {
            using (GameRun run = GameRun.Start())
            {
                ToRoomWithMember(run, "Rival");
                run.Do("click " + RoomHud + "/\"Start Button\"");
                UntilRealtimeAddress(run);
                RealtimePlayer rival = RealtimeManager.Instance.Room.PullOrderedPlayerList()[1];
                run.Until(() => rival.State == PlayerState.CupIn, 1800);
                double cupIn = PhotonNetwork.time;
                RealtimePlayer me = RealtimeManager.Instance.Player;
                run.Until(() => me.State == PlayerState.CupIn, 1800);
                Assert.InRange(PhotonNetwork.time - cupIn, 29.0, 31.0);
                int par = SharedObjectManager.Get<CharacterHoleInfo>().GetHoleData().par;
                // For a par 4, the test expects 8 strokes and a score entry of 4.
                Assert.Equal(new[] { 2 * par, par }, new[] { me.StrokeCountList[0], me.ScoreList[0] });
            }
        }

        /// <summary>The roulette of the shot's gimmick (reserved as the debug menu does): its reels and
        /// description, then the tap that closes it and goes on to the address.</summary>
        static string Roulette(GameRun run, int reservedCode, bool redraw)
        {
            // The reserved code has to be set before the draw. Without redraw, the method only
            // waits for a roulette that something else brings up, as the hole start does in the
            // waiwai test.
            GIMMICK_LOTTERY_DATA.overrideCode = reservedCode;
            if (redraw)
            {
                GameRun.CourseController.DrawGimmick();
            }
            run.Until(() => GameObject.Find(CourseHud + "GimmickRoulette(Clone)/descriptionObject") != null, 1800);
            string shown = run.Do("show \"" + CourseHud + "GimmickRoulette(Clone)\"");
            run.Do("click \"" + CourseHud + "GimmickRoulette(Clone)/descriptionObject/Close Button\"");
            // After the close tap, the shot waits at the address for the next call or check.
            run.Until(GameRun.IsAtAddress);
            return shown;
        }

        /// <summary>
        /// Uses hole set code 3, where every shot draws a gimmick. It forces codes in turn and
        /// checks the player state each one leaves: no wood, more power, a strange ball, slice, a
        /// blocked skill, wind, and a removed and then restored head item.
        /// </summary>
        [Fact]
        public void AWaiwaiShotDrawsAGimmickForTheBallsLieShowsItOnTheRouletteAndTheShotTakesIt()
        {
            using (GameRun run = GameRun.Start())
            {
                ToRoomWithMember(run, "Rival");
                RealtimeManager.Instance.Room.RealtimeHoleSetCode = 3;
                run.Do("click " + RoomHud + "/\"Start Button\"");
                string roulette = Roulette(run, 5, false);
                // On the tee: lottery 101.
                foreach (GIMMICK_DATA gimmick in MasterDataManager.Instance.Get<GimmickLotteryTable>().Get(101).Gimmicks())
                {
                    Assert.Contains("label  \"" + gimmick.name + "\"", roulette);
                }
                // The tee's roulette must not list "Forced Spin", since only lottery 101's
                // gimmicks appear.
                Assert.DoesNotContain("\"Forced Spin\"", roulette);
                Assert.Contains("uiLabel  \"Woods cannot be used for this shot.\"", roulette);
                GolfPlayer player = GolfEngine.Player;
                Assert.False(player.IsAllowWood);
                Assert.NotEqual(GolfClubType.Wood, player.CurrentClub.Type);
                // The drawn code is kept on the player and shown on the member card.
                Assert.Equal(new[] { 5 }, RealtimeManager.Instance.Player.GimmickCodes);
                Assert.Contains("gimmickLabel  \"No Wood\"", run.Do("show \"" + CourseHud + "RealtimePlayingMemberCardRoot(Clone)/Card 1\""));
                int power = player.Power;

                Roulette(run, 9, true);
                Assert.True(player.IsAllowWood);
                // Power is scaled by 1.2 and truncated, so 250 becomes 300 and 101 becomes 121.
                Assert.Equal((int)(power * 1.2f), player.Power);
                Roulette(run, 2, true);
                Assert.Equal(BallKind.Strange, player.GolfBall.BallKind);
                Roulette(run, 4, true);
                Assert.Equal(ShotCurveTypeEnum.Slice, player.ShotCurveType.shotType);
                SkillInfo tomahawk = SkillInfo.Create(101, 1);
                Assert.True(player.CanUseSkill(tomahawk));
                Roulette(run, 11, true);
                // After code 11, the skill that code 4 still allowed can no longer be used.
                Assert.False(player.CanUseSkill(tomahawk));
                Roulette(run, 12, true);
                Assert.Equal(10f, GolfEngine.WindVelocity);
                Roulette(run, 13, true);
                Assert.Null(player.EquipmentInfo.Head.MainCharacterItem);
                Roulette(run, 1, true);
                // Code 1 brings back the head item that code 13 removed.
                Assert.NotNull(player.EquipmentInfo.Head.MainCharacterItem);
                Assert.Empty(Engine.Errors);
            }
        }
    }
}
