/*
 * Sends chat text and stamps to every player in a Photon room by RPC. Each outgoing message is
 * first logged through RealtimeManager, and events are raised when any copy arrives, including the
 * sender's own. Text and stamps share one throttle, and a message sent within a second of the last
 * successful send is dropped rather than queued. RealTimeChatLog pairs a message of any type with
 * a character id and a Photon time.
 */
using UnityEngine;
using IxreLix.Network;

namespace Eagle.Realtime
{
    [RequireComponent(typeof(PhotonView))]
    public class RealtimeChat : MonoBehaviour
    {
        /// <summary>
        /// Measured against Time.realtimeSinceStartup, so the time scale does not change the
        /// interval.
        /// </summary>
        private static readonly float MinimumIntervalTimeSecToPost = 1f;

        private PhotonView photonView;
        /// <summary>
        /// Starts at 0, so sending is allowed once a second has passed since startup; updated only
        /// after a send gets through.
        /// </summary>
        private float lastSendMessageTimeSec;

        private double TimeStamp
        {
            // Photon's synchronised network time, sent with each message so every receiver gets
            // the same value.
            get { return PhotonNetwork.time; }
        }

        public event System.Action<string, PhotonMessageInfo> OnRPCTextMessageRecieve;
        public event System.Action<string, string, PhotonMessageInfo> OnRPCStampMessageRecieve;

        private void Awake()
        {
            photonView = GetComponent<PhotonView>();
        }

        public void SendRPCTextMessage(string messageBody)
        {
            if (string.IsNullOrEmpty(messageBody))
            {
                return;
            }

            if (!HasEnoughTimeToMessage())
            {
                return;
            }

            var text = CleanText(messageBody);
            RealtimeManager.Instance.SaveChatLog("text", text);
            // The RPC name and argument order must match the PunRPC method below; PUN supplies the
            // PhotonMessageInfo on receipt.
            photonView.RPC("OnReceiveRPCTextMessage", PhotonTargets.All, TimeStamp, text);

            UpdateLastTimeSendMessage();
        }

        [PunRPC]
        private void OnReceiveRPCTextMessage(double photonTime, string messageBody, PhotonMessageInfo info)
        {
            if (OnRPCTextMessageRecieve != null)
            {
                OnRPCTextMessageRecieve(messageBody, info);
            }
        }

        public void SendRPCStampMessage(StampInfo stamp)
        {
            if (!HasEnoughTimeToMessage())
            {
                return;
            }

            RealtimeManager.Instance.SaveChatLog("stamp", string.Format("{0}-{1}", stamp.Code, stamp.Name));
            // Receivers get the stamp path and name, while the saved log records code and name.
            photonView.RPC("OnReceiveRPCStampMessage", PhotonTargets.All, TimeStamp, stamp.StampPath, stamp.Name);
            UpdateLastTimeSendMessage();
        }

        [PunRPC]
        private void OnReceiveRPCStampMessage(double photonTime, string texture, string name, PhotonMessageInfo info)
        {
            if (OnRPCStampMessageRecieve != null)
            {
                OnRPCStampMessageRecieve(texture, name, info);
            }
        }

        private bool HasEnoughTimeToMessage()
        {
            // With a last send at 10.0 s, a send at 10.5 s is rejected and one at 11.0 s passes.
            return Time.realtimeSinceStartup - lastSendMessageTimeSec >= MinimumIntervalTimeSecToPost;
        }

        private void UpdateLastTimeSendMessage()
        {
            lastSendMessageTimeSec = Time.realtimeSinceStartup;
        }

        private string CleanText(string input)
        {
            return input;
        }

        public string GetLog()
        {
            return string.Empty;
        }
    }
}

/// <summary>
/// One chat log entry; ToString shows the time and message but leaves out CharacterId.
/// </summary>
public class RealTimeChatLog<T>
{
    public int CharacterId;
    public double PhotonTime;
    public T Message;

    public RealTimeChatLog(int characterId, double photonTime, T message)
    {
        CharacterId = characterId;
        PhotonTime = photonTime;
        Message = message;
    }

    public override string ToString()
    {
        return string.Format("time:{0}, message:{1}", PhotonTime, Message);
    }
}
