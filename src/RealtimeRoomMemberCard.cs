/*
 * Shows one player's name, golf force and master or self tags, and keeps the player's user id so
 * the card root can find this card again. Reset empties and hides the card, marking it unused with
 * id -1. A click opens either the detail window or a profile panel, depending on who clicks and
 * whose card it is.
 */
using UnityEngine;
using ExitGames.Client.Photon;
using Eagle;
using Eagle.Realtime;

public class RealtimeRoomMemberCard : MonoBehaviour
{
    [SerializeField]
    private UILabel nameLabel;
    [SerializeField]
    private UILabel golfForceLabel;
    [SerializeField]
    private DetailWindow detailWindow;
    /// <summary>プレイヤーがマスターか表すタグ.</summary>
    [SerializeField]
    private GameObject MasterTag;
    /// <summary>プレイヤーがローカルプレイヤーか表すタグ.</summary>
    [SerializeField]
    private GameObject tagMe;

    /// <summary>プレイヤーがローカルプレイヤーか.</summary>
    private bool isMe;
    /// <summary>詳細窓を開くのに必要なキャラクターID.</summary>
    private int characterId;
    
    /// <summary>
    /// -1 marks a card with no player; Init sets the real id and Reset restores -1.
    /// </summary>
    private int playerId = -1;

    public int PlayerId { get { return this.playerId; } }

    public void Init(RealtimePlayer player)
    {
        this.gameObject.SetActive(true);

        this.playerId = player.UserId;
        this.characterId = player.CharacterId;
        this.nameLabel.text = player.Name;
        this.UpdateInfo(player.GolfForce);

        this.detailWindow.Player = player;
        this.isMe = player.IsMe;
        this.MasterTag.SetActive(player.IsMasterClient);
        // The self tag is only set in instant rooms; elsewhere it keeps its prior state.
        if(RealtimeManager.Instance.IsInstant()) this.tagMe.SetActive(this.isMe);
    }

    public void UpdateInfo(int golfForce)
    {
        this.golfForceLabel.text = string.Format("{0}", golfForce);
    }

    public void Reset()
    {
        this.playerId = -1;
        this.nameLabel.text = string.Empty;
        this.golfForceLabel.text = string.Empty;
        this.gameObject.SetActive(false);
    }

    public void OnClick()
    {
        // Clicks are ignored while characterId is 0, its value before any Init.
        if (this.characterId == 0)
        {
            return;
        }

        // A master client clicking another player's card toggles the detail window; anyone else,
        // or a click on one's own card, opens the profile panel.
        if (! this.isMe && RealtimeManager.Instance.Player.IsMasterClient)
        {
            this.detailWindow.SwitchVisible();
        }
        else
        {
            ProfileHUDManager.ShowPanel(this.characterId, true);
        }
    }
}
