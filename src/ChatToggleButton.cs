/*
 * Opens, closes and toggles a chat window. When a GameObject tagged RealtimeChat exists, it
 * switches to a realtime room mode that swaps the button sprites instead of playing the height
 * tween. Every change raises onPlayTween and saves the current time as the last-check timestamp.
 * It also hides the "new" marker and raises onReloadMessages on each opening until
 * FinishMessageInitialize is called. OnToggleTweenFinished matches the sprites and collider to the
 * finished tween. The mini-message calls are passed straight to the mini window.
 */
using UnityEngine;
using System;
using IxreLix.Network;

public class ChatToggleButton : MonoBehaviour
{
    private bool open = false;  // 現在チャットウィンドウが開いているか
    /// <summary>
    /// Set only by FinishMessageInitialize. Until then every opening asks subscribers to reload
    /// messages.
    /// </summary>
    private bool messagesInitialized = false;
    [SerializeField]
    private float realtimeRoomY;
    [SerializeField]
    private MiniChatMessageWindow miniMessageWindow;
    [SerializeField]
    private TweenHeight tweenHeight;
    [SerializeField]
    private UIButton toggleButton;
    [SerializeField]
    private GameObject toggleButtonNew;
    [SerializeField]
    private Transform coordinateAdjuster;

    private RealtimeChatUI realtimeChatUI;
    public RealtimeChatUI RealtimeChatUI
    {
        get
        {
            // Unity's bool test on the cached component fails for a destroyed object, so the tag
            // search runs again. A null result means IsRealtimeRoomMode reports normal mode.
            if ( realtimeChatUI )
            {
                return realtimeChatUI;
            }
            GameObject obj = GameObject.FindWithTag( "RealtimeChat" );
            if ( obj == null )
            {
                return null;
            }
            realtimeChatUI = obj.GetComponent<RealtimeChatUI>();
            return realtimeChatUI;
        }
    }

    /// <summary>
    /// Both events start with empty handlers, so they can be raised without a null check.
    /// </summary>
    public event Action<bool> onPlayTween = (bool open) => { };

    public event Action onReloadMessages = () => { };
    
    public bool IsOpenWindow
    {
        get
        {
            return open;
        }
    }

    public GameObject newButton
    {
        get
        {
            return toggleButtonNew;
        }
    }

    public void CloseChatWindow()
    {
        SwitchChatWindowVisible( false );
    }

    public void OpenChatWindow()
    {
        SwitchChatWindowVisible( true );
    }

    public void ToggleChatWindow()
    {
        // While the realtime submit area is visible, OpenChatWindow is given to the realtime UI's
        // DelegateOnFinishCloseWindow and that window is closed. Nothing is toggled here in that
        // case.
        if ( IsRealtimeRoomMode() && RealtimeChatUI.IsChatSubmitVisible )
        {
            RealtimeChatUI.DelegateOnFinishCloseWindow( OpenChatWindow );
            RealtimeChatUI.CloseChatWindow();
            return;
        }
        SwitchChatWindowVisible( !open );
    }

    private bool IsRealtimeRoomMode()
    {
        return RealtimeChatUI != null;
    }
    private void SwitchChatWindowVisible( bool isVisible )
    {
        // The state is set before the event and the sprite swap, so both see the new value.
        open = isVisible;
        onPlayTween( open );
        if ( IsRealtimeRoomMode() == false)
        {
            tweenHeight.Play( open );
        }
        else
        {
            ToggleButtonSprite();
        }
        if (!messagesInitialized && open)
        {
            onReloadMessages();
        }
        // The timestamp is saved when closing as well as when opening.
        SetLastCheckTimestamp();
        toggleButtonNew.SetActive(false);
    }

    public void FinishMessageInitialize()
    {
        messagesInitialized = true;
    }

    public void OnToggleTweenFinished()
    {
        ToggleButtonSprite();

        // トグルボタン本体にコライダー設定
        BoxCollider coll = gameObject.GetComponentInChildren<BoxCollider>();
        Vector3 size = coll.size;
        size.y = tweenHeight.value;
        coll.size = size;
    }

    private void ToggleButtonSprite()
    {
        // Hover reuses the normal sprite. Pressed uses the "on" version of the same open or close
        // sprite.
        toggleButton.normalSprite = open ? "Chat Close off" : "Chat Open off";
        toggleButton.hoverSprite = toggleButton.normalSprite;
        toggleButton.pressedSprite = open ? "Chat Close on" : "Chat Open on";
    }

    public void SwitchRealtimeRoomMode()
    {
        Vector3 localPosition = coordinateAdjuster.localPosition;
        // Only y is replaced with the serialized realtime value; x and z stay as they were.
        localPosition.y = realtimeRoomY;
        coordinateAdjuster.localPosition = localPosition;
    }

    public void SetMiniMessageInfo( GuildMessageInfo lastMessageInfo )
    {
        miniMessageWindow.SetMessageInfo( lastMessageInfo );
    }

    public void PlayTweenMiniMessage()
    {
        miniMessageWindow.PlayTween();
    }

    private void SetLastCheckTimestamp()
    {
        PlayerPrefsManager.SetDateTime<PlayerPrefsManager.CharacterKey>(
            PlayerPrefsManager.CharacterKey.LastChatMessageTimestamp,
            DateTime.Now
        );
    }
}
