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
    /// the members' order.
    /// </summary>
    public class StandInMember : MonoBehaviour
    {
        string memberName;
        int[] sentOrder;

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
            if (room == null || !Player.isMasterClient) return;
            // The master writes the members' order, by the time they entered.
            int[] ordered = PhotonNetwork.PlayersIn(room).Select(p => new RealtimePlayer(p)).OrderBy(p => p.EnterRoomTime).Select(p => p.UserId).ToArray();
            if (sentOrder == null || !sentOrder.SequenceEqual(ordered))
            {
                sentOrder = ordered;
                PhotonNetwork.SetStandInRoomProperties(Player, new Hashtable { { RoomProperty.OrderedUserIdList.ToString(), ordered } });
            }
        }
    }
}
