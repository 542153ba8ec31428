/*
 * Runs a quick realtime session under a temporary character. A menu panel raises create or join
 * requests. Each request deep-copies the player's real character and equipment, swaps in a random
 * temporary pair, and connects through RealtimeManager. Once connected, creating first records an
 * activity and then makes a room with a random name, while joining goes straight to the named
 * room. Success loads the realtime room scene. Any failure restores the saved character and shows
 * a dialog, and room failures also disconnect.
 */
using System;
using UnityEngine;
using IxreLix.Network;
using Eagle.Realtime;
using Eagle.UI;

namespace Eagle.Realtime.Instant
{
    public class InstantRealtimeManager : SingletonMonoBehaviour<InstantRealtimeManager>
    {
        /// <summary>
        /// May be left empty in the inspector; OpenMenu then loads it from Resources before first
        /// use.
        /// </summary>
        [SerializeField]
        private GameObject menuPanelPrefab;
        /// <summary>
        /// Created once by OpenMenu and reused afterwards; while null, no create or join handlers
        /// are subscribed.
        /// </summary>
        private InstantRealtimeCartoonMenuPanel menuPanel;

        /// <summary>
        /// Deep copies taken before the temporary character is swapped in;
        /// RevertInstantCharacterInfo writes them back into WebAPIManager on failure.
        /// </summary>
        private IxreLix.Network.CharacterInfo originCharacterInfo;
        private CharacterEquipmentInfo originCharacterEquipmentInfo;

        /// <summary>
        /// Passed to GenerateRandomNumbersString when naming a newly created room.
        /// </summary>
        private static readonly int roomNameLength = 4;

        private void OnDestroy()
        {
            UnregisterMenuUICallback();
        }

        public void OpenMenu()
        {
            // Reusing the existing panel keeps the create and join handlers subscribed exactly
            // once, however often the menu is opened.
            if (menuPanel != null)
            {
                menuPanel.Show();
                return;
            }

            if (menuPanelPrefab == null)
            {
                menuPanelPrefab = Resources.Load("UIs/InstantRealtimeUI/Instant Realtime Cartoon Menu Panel") as GameObject;
            }

            // NGUITools.AddChild instantiates the prefab as a child of the 2D UI camera's object.
            var obj = NGUITools.AddChild(UIBehaviour.Find2DUiCamera().gameObject, menuPanelPrefab);
            menuPanel = obj.GetComponent<InstantRealtimeCartoonMenuPanel>();

            RegisterMenuUICallback();
        }

        private void RegisterMenuUICallback()
        {
            menuPanel.onClickCreateRoom += StartCreateRoomSequence;
            menuPanel.onClickJoinRoom += StartJoinRoomSequence;
        }

        private void UnregisterMenuUICallback()
        {
            // Covers OnDestroy when the menu was never opened.
            if (menuPanel == null)
            {
                return;
            }

            menuPanel.onClickCreateRoom -= StartCreateRoomSequence;
            menuPanel.onClickJoinRoom -= StartJoinRoomSequence;
        }

        private void StartCreateRoomSequence()
        {
            // The swap happens before Connect, so every failure handler below has saved originals
            // to restore.
            OverwriteInstantCharacterInfo();

            RealtimeManager.Instance.Connect(SaveCreateRoomActivity, OnConnectionFailed);
        }

        private void StartJoinRoomSequence(string name)
        {
            OverwriteInstantCharacterInfo();

            // The room name is captured by the lambda and used only after the connection succeeds.
            RealtimeManager.Instance.Connect(() => JoinRoom(name), OnConnectionFailed);
        }

        private void OverwriteInstantCharacterInfo()
        {
            var webApi = WebAPIManager.GetInstance();

            if (webApi.CharacterInfo != null)
            {
                originCharacterInfo = webApi.CharacterInfo.DeepCopy();
            }

            if (webApi.CharacterEquipmentInfo != null)
            {
                originCharacterEquipmentInfo = webApi.CharacterEquipmentInfo.DeepCopy();
            }
          
            // A fresh CharacterInfo replaces the real one; the copies taken above keep the
            // originals.
            webApi.CharacterInfo = new IxreLix.Network.CharacterInfo();

            // UnityEngine's integer Range excludes its upper bound, so gender is 1 or 2; it picks
            // the random name and, cast to GENDER, the instant equipment set.
            var gender = UnityEngine.Random.Range(1, 3);
            webApi.CharacterInfo.Gender = gender;
            webApi.CharacterInfo.Name = DefaultCharacterNameTable.GetRandomDefaultCharacterName(gender);

            var equipmentSetData = MasterDataManager.Instance.Get<EquipmentSetTable>().InstantEquipmentSetData();
            webApi.CharacterEquipmentInfo = equipmentSetData.CharacterEquipmentInfo((GENDER)gender);
        }

        private void RevertInstantCharacterInfo()
        {
            var webApi = WebAPIManager.GetInstance();

            webApi.CharacterInfo = originCharacterInfo;
            webApi.CharacterEquipmentInfo = originCharacterEquipmentInfo;
        }

        private void SaveCreateRoomActivity()
        {
            // The room is created only from the SaveActivity callback, which reports whether the
            // player is still in session.
            RealtimeManager.Instance.SaveActivity(REALTIME_ACTIVITY.CREATE_ROOM, RealtimeManager.Instance.Player.CharacterId, (inSession) => CreateRoom(inSession));
        }

        private void CreateRoom(bool inSession)
        {
            if (!inSession)
            {
                // Without a session the player is expelled instead of a room being created.
                RealtimeManager.Instance.Expel(false);
                return;
            }

            RealtimeManager.Instance.Player.PrepareEnterRoom();

            var roomName = RandomRoomName();
            var roomOptions = RealtimeRoomInfo.CreateRoomOptions(true, false, roomName, RealtimeManager.Instance.Player, string.Empty, string.Empty);

            RealtimeManager.Instance.CreateRoom(roomName, roomOptions, LoadLevelRealtimeRoom, OnCreateInstantRoomFailed);
        }

        private string RandomRoomName()
        {
            var random = new System.Random();
            return random.GenerateRandomNumbersString(roomNameLength);
        }

        private void JoinRoom(string name)
        {
            RealtimeManager.Instance.Player.PrepareEnterRoom();
            RealtimeManager.Instance.JoinRoom(name, LoadLevelRealtimeRoom, OnJoinInstantRoomFailed);
        }

        private void LoadLevelRealtimeRoom()
        {
            // Pausing Photon's message queue keeps incoming network messages from being dispatched
            // while the scene loads; skipped when not connected.
            if (PhotonNetwork.connected)
            {
                PhotonNetwork.isMessageQueueRunning = false;
            }

            SceneSelector.LoadRealtimeRoom();
        }

        private void OnConnectionFailed()
        {
            // The real character is restored so the temporary one does not stay in WebAPIManager.
            RevertInstantCharacterInfo();
            YesNoDialogPanel.Open(TextManager.GetString("INSTANT_REALTIME_CONNECTION_FAILED_TITLE"), TextManager.GetString("INSTANT_REALTIME_CONNECTION_FAILED_MESSAGE"));
        }

        private void OnCreateInstantRoomFailed()
        {
            // Room failures come after a successful connection, so these handlers also disconnect,
            // unlike OnConnectionFailed.
            RevertInstantCharacterInfo();
            RealtimeManager.Instance.Disconnect();
            YesNoDialogPanel.Open(TextManager.GetString("INSTANT_REALTIME_CREATE_ROOM_FAILED_TITLE"), TextManager.GetString("INSTANT_REALTIME_CREATE_ROOM_FAILED_MESSAGE"));
        }

        private void OnJoinInstantRoomFailed()
        {
            RevertInstantCharacterInfo();
            RealtimeManager.Instance.Disconnect();
            YesNoDialogPanel.Open(TextManager.GetString("INSTANT_REALTIME_JOIN_ROOM_FAILED_TITLE"), TextManager.GetString("INSTANT_REALTIME_JOIN_ROOM_FAILED_MESSAGE"));
        }
    }
}
