/*
 * Fills one chat row from a GuildMessageInfo. The row shows either a stamp texture on a fixed-size
 * background or text whose background height is worked out from the label, plus the time and the
 * sender name. Alignment moves the contents root to a left or right position based on the window
 * width. A click on the name runs the close callback stored by SetMessage, opens the profile panel
 * for the stored character id, then messages the header object. SetMessage must run first, so that
 * the callback and the id are set.
 */
using UnityEngine;
using System;
using IxreLix.Network;

public class ChatMessage : MonoBehaviour
{
    // 左寄せ表示か右寄せ表示か
    public enum AlignmentType
    {
        Left,
        Right
    }

    [SerializeField]
    private UILabel nameLabel;             //表示名ラベル
    [SerializeField]
    private UILabel timeLabel;             //時刻ラベル
    [SerializeField]
    private UILabel messageLabel;          //メッセージラベル
    [SerializeField]
    private UISlicedSprite background;     //背景
    [SerializeField]
    private AlignmentType alignment;       //左右どちらで表示するか
    [SerializeField]
    private Transform contentsRoot;         //表示物のトップ
    [SerializeField]
    private UITexture stamp;               //スタンプテクスチャ
    [SerializeField]
    private Vector2 backgroundSizeForStamp;

    //システムメッセージを赤文字にする(色は仮)
    private static readonly Color32 alertMessageTint = new Color32(200, 0, 55, 255);
    //基準になるx位置
    private static readonly float leftAlignBase = 40f;
    private static readonly float rightAlignBase = 900f;

    int characterId = 0;

    private Action chatClose;

    /// <summary>
    /// set表示情報
    /// </summary>
    /// <param name="guildMessage"></param>
    /// <param name="chatClose"></param>
    public void SetMessage(GuildMessageInfo guildMessage, Action chatClose)
    {
        //スタンプ表示
        if (guildMessage.Stamp && stamp != null)
        {
            // Clearing the text stops an earlier message from showing next to the stamp. For
            // stamps the message string is passed to the image loader together with the target
            // texture.
            messageLabel.text = string.Empty;
            stamp.gameObject.SetActive(true);
            ImageLoader.LoadChatStampIcon(guildMessage.Message, stamp);
            background.height = (int)backgroundSizeForStamp.y;
            background.width = (int)backgroundSizeForStamp.x;
        }
        else
        {
            //改行入りのテキスト取得
            messageLabel.text = guildMessage.Message.Replace("\\n", "\n");
            float sizePerLine = 32;
            float padding = 12;
            // Label height divided by font size gives the line count, which is scaled to 32 units
            // per line plus 12 padding: height 64 at font size 32 gives 2 * 32 + 12 = 76.
            background.height = (int)(messageLabel.height / messageLabel.fontSize * sizePerLine + padding);
        }
        timeLabel.text = guildMessage.TimeStr();

        // Alert messages do not update characterId, so it keeps its earlier value (0 on a new row)
        // for OnNameClick.
        if (guildMessage.Alert) // システムメッセージ
        {
            messageLabel.color = alertMessageTint;
            //表示名取得
            nameLabel.text = TextManager.GetString("CHAT_FEED_SENDER");
        }
        else
        {
            nameLabel.text = guildMessage.CharacterInfo.Name;
            characterId = guildMessage.CharacterInfo.Id;
        }

        // Kept for OnNameClick, which calls it without a check.
        this.chatClose = chatClose;
    }

    public void UpdateReturnButton()
    {
        // The header is found by its instance name; if it is absent, nothing is sent.
        GameObject menuLocator = GameObject.Find("Header UI(Clone)");
        if (menuLocator == null)
        {
            return;
        }
        menuLocator.SendMessage("ChangeReturnButtonSprite");
        //マイページで使う便利ボタンは有効だとg上で気持ち悪い
        menuLocator.SendMessage("ShowSubMenu", false);
    }

    /// <summary>
    /// risk 決め打ち
    /// </summary>
    /// <param name="windowWidth"></param>
    public void Alignment(float windowWidth)
    {
        Vector3 pos = contentsRoot.localPosition;
        // Left uses a fixed x of 40 whatever the width. Right uses windowWidth - 900, so a width
        // of 1280 puts the contents at 380.
        if (alignment==AlignmentType.Left)
        {
            //左寄せリスクを抑えたいので負荷が高い計算はなしで
            pos.x = leftAlignBase;
        }
        else if (alignment==AlignmentType.Right)
        {
            pos.x = windowWidth - rightAlignBase;
        }
        contentsRoot.localPosition = pos;
    }

    private void OnNameClick()
    {
        // The chat closes before the profile panel opens for the id saved by SetMessage, and then
        // the header buttons are changed.
        chatClose();
        ProfileHUDManager.ShowPanel(characterId, false);
        UpdateReturnButton();
    }
}
