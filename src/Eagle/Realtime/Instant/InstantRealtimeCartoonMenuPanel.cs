using System;
using UnityEngine;

namespace Eagle.Realtime.Instant
{
    /// <summary>
    /// The quick-play menu: create a room, or join one by the number its creator was given.
    /// </summary>
    public class InstantRealtimeCartoonMenuPanel : MonoBehaviour
    {
        public Action onClickCreateRoom;
        public Action<string> onClickJoinRoom;

        [SerializeField]
        private UIInput roomNumberInput;

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void OnClickCreateRoom()
        {
            if (onClickCreateRoom != null)
            {
                onClickCreateRoom();
            }
        }

        /// <summary>
        /// Passes the typed room number as it stands.
        /// </summary>
        public void OnClickJoinRoom()
        {
            if (onClickJoinRoom != null)
            {
                onClickJoinRoom(roomNumberInput.value);
            }
        }

        public void OnClickClose()
        {
            gameObject.SetActive(false);
        }
    }
}
