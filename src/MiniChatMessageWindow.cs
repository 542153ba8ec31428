using UnityEngine;
using IxreLix.Network;

/// <summary>
/// The small popup that shows the team chat's latest message outside the chat window: the sender
/// (or the system name for an alert), the text or the stamp, and the time.
/// </summary>
public class MiniChatMessageWindow : MonoBehaviour
{
    [SerializeField]
    private UILabel nameLabel;
    [SerializeField]
    private UILabel messageLabel;
    [SerializeField]
    private UILabel timeLabel;
    [SerializeField]
    private UITexture stamp;
    [SerializeField]
    private UITweener tween;

    public void SetMessageInfo(GuildMessageInfo messageInfo)
    {
        if (messageInfo.Alert)
        {
            nameLabel.text = TextManager.GetString("CHAT_FEED_SENDER");
        }
        else
        {
            nameLabel.text = messageInfo.CharacterInfo.Name;
        }

        // A stamp message carries the stamp id in Message, as in the chat window.
        if (messageInfo.Stamp)
        {
            messageLabel.text = string.Empty;
            stamp.gameObject.SetActive(true);
            ImageLoader.LoadChatStampIcon(messageInfo.Message, stamp);
        }
        else
        {
            stamp.gameObject.SetActive(false);
            messageLabel.text = messageInfo.Message.Replace("\\n", "\n");
        }
        timeLabel.text = messageInfo.TimeStr();
    }

    /// <summary>
    /// Shows the popup and plays its tween from the start.
    /// </summary>
    public void PlayTween()
    {
        gameObject.SetActive(true);
        tween.ResetToBeginning();
        tween.PlayForward();
    }
}
