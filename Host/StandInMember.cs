using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Eagle.Realtime;
using IxreLix.Network;
using Solleren.IteratorTasks;
using UnityEngine;
using CharacterInfo = IxreLix.Network.CharacterInfo;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace Host
{
    /// <summary>
    /// Another member of a realtime room. The realtime server is not rebuilt, so the host runs the other
    /// members in this process, on the Photon stand-in: each is a character of its own on the game server
    /// (a user who logged in from another device), joins with the player properties the game's
    /// RealtimePlayer sets, and does what the game on that device would do: as its room's master it keeps
    /// the members' order; in a battle it plays each hole on its ball in the course, shot after shot,
    /// and reports its scores and cup-in to the room.
    /// </summary>
    public class StandInMember : MonoBehaviour
    {
        /// <summary>The pause before each of the member's shots, in seconds.</summary>
        const float ShotInterval = 1f;

        /// <summary>A ball resting this close to the cup on the green is putted in (as GolfCourseController does).</summary>
        const float AutoPuttDistance = 0.3f;

        string memberName;
        int[] sentOrder;
        int battleId = -1;
        CharacterHoleInfo totals;
        GolfCourseController course;
        bool playing;

        /// <summary>The member in the Photon stand-in; null until it has logged in.</summary>
        public PhotonPlayer Player { get; private set; }

        /// <summary>A member who logs in as memberName, then joins this client's room, or in the lobby
        /// opens a public room of its own.</summary>
        public static StandInMember Add(string memberName)
        {
            GameObject go = new GameObject("Stand-in " + memberName);
            DontDestroyOnLoad(go);
            StandInMember member = go.AddComponent<StandInMember>();
            member.memberName = memberName;
            return member;
        }

        /// <summary>The host's command: adds the member and runs frames until it is in a room.</summary>
        public static string Join(string memberName)
        {
            if (memberName.Length == 0) throw new FormatException();
            StandInMember member = Add(memberName);
            for (int i = 0; i < 300 && (member.Player == null || PhotonNetwork.StandInRoomOf(member.Player) == null); i++)
            {
                Engine.Frame();
            }
            Room room = member.Player == null ? null : PhotonNetwork.StandInRoomOf(member.Player);
            return room == null ? memberName + " could not join" : memberName + " is in " + new RealtimeRoomInfo(room).DisplayName;
        }

        IEnumerator Start()
        {
            API api = new API(Environment.GetEnvironmentVariable(WebAPI.ServerUrlSetting), null);
            Task<GameLoginResponse> device = api.GameLoginAsync("stand-in device " + Guid.NewGuid().ToString("N"), string.Empty);
            yield return Call(device);
            Task<LoginLoginResponse> login = api.LoginLoginAsync(device.Result.LoginId, TitleController.Version.ToString(), null, null);
            yield return Call(login);
            api.AddCommonParameter("token", login.Result.Token);
            yield return Call(api.CreateCharacterAsync(memberName, UnityEngine.Random.Range((int)GENDER.MALE, (int)GENDER.FEMALE + 1)));
            login = api.LoginLoginAsync(device.Result.LoginId, TitleController.Version.ToString(), null, null);
            yield return Call(login);

            CharacterInfo character = login.Result.CharacterInfo;
            CharacterEquipmentInfo equipment = login.Result.CharacterEquipmentInfo;
            EquipmentAttributeCalculator calculator = new EquipmentAttributeCalculator();
            calculator.UpdateAttributes(equipment);
            Hashtable properties = new Hashtable();
            foreach (KeyValuePair<PlayerProperty, object> property in RealtimePlayer.CreateResettablePlayerProperties())
            {
                properties[property.Key.ToString()] = property.Value;
            }
            properties[PlayerProperty.UserId.ToString()] = login.Result.UserInfo.Id;
            properties[PlayerProperty.EquipmentInfo.ToString()] = equipment.ToString();
            properties[PlayerProperty.Gender.ToString()] = character.Gender;
            properties[PlayerProperty.CharacterId.ToString()] = character.Id;
            properties[PlayerProperty.GolfForce.ToString()] = calculator.TotalParam;
            properties[PlayerProperty.EnterRoomTime.ToString()] = PhotonNetwork.time;
            Player = PhotonNetwork.CreateStandInPlayer(character.Name, properties);
            if (PhotonNetwork.inRoom)
            {
                PhotonNetwork.AddStandInPlayer(Player);
            }
            else
            {
                RealtimePlayer me = new RealtimePlayer(Player);
                PhotonNetwork.CreateStandInRoom(null, RealtimeRoomInfo.CreateRoomOptions(true, true, me.DefaultRoomName(), me), Player);
            }
        }

        static IEnumerator Call(Task task)
        {
            WebAPIManager.GetInstance().WebAPI.StartTask(task);
            while (!task.IsDone)
            {
                yield return null;
            }
            if (!task.IsCompleted) throw new InvalidOperationException("The stand-in member's call failed: " + task.Error);
        }

        void Update()
        {
            Room room = Player == null ? null : PhotonNetwork.StandInRoomOf(Player);
            if (room == null) return;
            if (Player.isMasterClient)
            {
                // The master writes the members' order, by the time they entered.
                int[] ordered = PhotonNetwork.PlayersIn(room).Select(p => new RealtimePlayer(p)).OrderBy(p => p.EnterRoomTime).Select(p => p.UserId).ToArray();
                if (sentOrder == null || !sentOrder.SequenceEqual(ordered))
                {
                    sentOrder = ordered;
                    PhotonNetwork.SetStandInRoomProperties(Player, new Hashtable { { RoomProperty.OrderedUserIdList.ToString(), ordered } });
                }
            }
            if (room == PhotonNetwork.room && RealtimeManager.Instance.Room.IsPlaying())
            {
                FollowBattle();
            }
        }

        /// <summary>
        /// A battle: its results are cleared when it starts; on each hole (the course this client shows,
        /// where this member's ball is) the member waits for the start, then plays its ball to the cup.
        /// </summary>
        void FollowBattle()
        {
            RealtimeRoom room = RealtimeManager.Instance.Room;
            RealtimePlayer me = new RealtimePlayer(Player);
            if (room.BattleId != battleId)
            {
                battleId = room.BattleId;
                totals = new CharacterHoleInfo();
                Player.SetProperty(RealtimePlayer.CreateResettablePlayerProperties());
            }
            GolfCourseController found = FindObjectOfType<GolfCourseController>();
            GolfPlayer golfer;
            if (found == null || found.RealtimeMembers == null || !found.RealtimeMembers.TryGetValue(me.UserId, out golfer)) return;
            if (found != course)
            {
                course = found;
                playing = false;
                me.State = PlayerState.WaitStart;
            }
            if (!playing && room.WasStartedHole)
            {
                playing = true;
                StartCoroutine(PlayHole(golfer, course.CharacterHoleInfo));
            }
        }

        /// <summary>
        /// Shot after shot as the game aims them (the club and power that carry the ball to the next point,
        /// a nice impact), through the shot path a player's shots take, until the ball is holed, the
        /// stroke limit is reached or the countdown after the first cup-in ends; then the hole's scores go
        /// to the room and the cup-in is declared.
        /// </summary>
        IEnumerator PlayHole(GolfPlayer golfer, CharacterHoleInfo hole)
        {
            RealtimePlayer me = new RealtimePlayer(Player);
            me.State = PlayerState.Playing;
            BallBehaviour ball = golfer.GolfBall;
            Scorerer scorer = new Scorerer(hole.GetHoleData(), ball.transform.position);
            while (!ball.IsCupIn() && !scorer.IsOverLimitScore())
            {
                yield return new WaitForSeconds(ShotInterval);
                if (IsCountdownOver())
                {
                    scorer.TimeUp();
                    break;
                }
                golfer.AutoSelectShotStatus();
                golfer.OnPreparePlayerShot();
                // A ball on the lip of the cup is putted in, as the player's is.
                ball.ForceCupInMode = ball.IsOnGreen() && ball.RemainDistance <= AutoPuttDistance;
                scorer.AddShotRecord();
                scorer.SetShotRecord(golfer, golfer.AssistedShotPower, 0f, 1f, ShotImpactType.Nice, golfer.ShotCurveType, null, GolfEngine.GroundEffect.Of(ball.FixedGroundType));
                bool rested = false;
                Action<BallBehaviour> onRest = b => rested = true;
                ball.onShotFinished += onRest;
                GolfEngine.Shoot(golfer, golfer.AssistedShotPower, 0f, null);
                while (!rested)
                {
                    yield return null;
                }
                ball.onShotFinished -= onRest;
                scorer.SetShotResult(ball);
                if (ball.IsPenalty)
                {
                    scorer.AddPenaltyRecord(ball.GroundType);
                    ball.RevertShotPosition();
                }
            }
            me.UpdateCurrentHoleScores(scorer, hole.CurrentHoleSetIndex);
            me.UpdateTotalScores(scorer, totals);
            me.CupIn();
            RealtimeManager.Instance.Room.DeclareCupIn();
            totals.TotalStrokeCount += scorer.StrokeCount;
            totals.PlayerTotalScore += scorer.Score;
            totals.TotalPlayPoints += scorer.PlayPoints;
        }

        bool IsCountdownOver()
        {
            RealtimeRoom room = RealtimeManager.Instance.Room;
            double? cupIn = PhotonNetwork.room.customProperties[RoomProperty.CurrentHoleCupInTime.ToString()] as double?;
            return cupIn.HasValue && cupIn.Value > 0 && PhotonNetwork.time - cupIn.Value >= room.CurrentHoleCountdownLimit;
        }
    }
}
