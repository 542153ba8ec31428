/*
 * Shows a character's speech balloon for text and a stamp balloon for stamp images. Each balloon
 * slides in with a position tween and slides out three seconds later. SetMode chooses which of two
 * stamp balloon objects (Up or Down) ShowStamp uses, and Awake starts with Up. Text and stamp each
 * keep their own pending hide coroutine. A new message stops the old coroutine and clears the
 * tween's finish callback, so the earlier timer cannot hide the new balloon.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class ChatBalloon : MonoBehaviour {
    public enum StampBalloonMoveMode {
        None,
        Down,
        Up,
    }

    // このキャラが把握しているスタンプリスト(LilyPadのスタンプコード)
    public List<ITEM_DATA> StampDataList { private get; set; }

    [SerializeField] private GameObject textBalloon;
    [SerializeField] private UILabel textBalloonLabel;
    [SerializeField] private GameObject stampBalloon;
    [SerializeField] private UITexture stampBalloonTexture;
    [SerializeField] private GameObject stampBalloonDown;
    [SerializeField] private UITexture stampBalloonDowntexture;

    // 参照するスタンプ位置(吹き出し座標用)
    private GameObject currentStampBalloon;
    private UITexture currentStampBalloonTexture;

    // メッセージ系
    private UISprite textBalloonBackGround;
    private TweenPosition textBalloonTween;

    // スタンプ共用
    private TweenPosition currentStampTween;

    // キャラ毎に、吹き出しを表示し続ける処理を動かしておいて
    // 新しい吹き出しが来たら、古いものを止めて、新しいものを起動する
    private IEnumerator waitForTextBalloonHide = null;
    private IEnumerator waitForStampBalloonHide = null;
    private static readonly float BloonShowDuration = 3.0f;

    void Awake() {
        textBalloonBackGround = textBalloon.GetComponent<UISprite>();
        textBalloonTween = textBalloon.GetComponent<TweenPosition>();
        SetMode(StampBalloonMoveMode.Up);
    }

    // スタンプ吹き出しの移動位置を設定する。
    public void SetMode(StampBalloonMoveMode mode) {
        BindReference (mode);
        SetUp ();
    }

    // キャラのステート(Up, Down)に対応した吹き出し、Textureを特定する
    private void BindReference(StampBalloonMoveMode mode) {
        // None shares the Up balloon, so only Down switches to the other object and texture.
        switch(mode) {
        case StampBalloonMoveMode.None:
        case StampBalloonMoveMode.Up:
            currentStampBalloon = stampBalloon;
            currentStampBalloonTexture = stampBalloonTexture;
            break;
        case StampBalloonMoveMode.Down:
            currentStampBalloon = stampBalloonDown;
            currentStampBalloonTexture = stampBalloonDowntexture;
            break;
        }
    }

    // キャラ毎のステートに合わせた吹き出しをセットする
    void SetUp() {
        // The tween is cached for ShowStamp. It must be refreshed whenever the bound balloon
        // changes, which SetMode does by calling this after BindReference.
        currentStampTween = currentStampBalloon.GetComponent<TweenPosition> ();
    }

    // テキスト口調吹き出し
    public void ShowText(string text) {
        textBalloonLabel.text = text;
        // The background is padded around the label's laid-out size, so a 200x30 label gives a
        // 216x50 background.
        textBalloonBackGround.width = textBalloonLabel.width + 16;
        textBalloonBackGround.height = textBalloonLabel.height + 20;
        // Clearing removes the deactivate callback a running hide may have added, so the previous
        // message's reverse-then-hide cannot switch this balloon off.
        textBalloonTween.onFinished.Clear();
        textBalloon.SetActive(true);
        textBalloonTween.PlayForward();

        if(waitForTextBalloonHide != null) {
            StopCoroutine(waitForTextBalloonHide);
        }

        waitForTextBalloonHide = WaitForBalloonHide(BloonShowDuration, textBalloon, textBalloonTween);
        StartCoroutine(waitForTextBalloonHide);
    }

    // スタンプ吹き出し
    public void ShowStamp(string texture) {
        // スタンプTexture
        ImageLoader.LoadChatStampIcon(texture, currentStampBalloonTexture);
        currentStampTween.onFinished.Clear();
        currentStampBalloon.SetActive(true);
        currentStampTween.PlayForward();

        if(waitForStampBalloonHide != null) { 
            StopCoroutine(waitForStampBalloonHide);
        }

        // The coroutine captures the balloon bound at this moment, so a later SetMode does not
        // change which object an already scheduled hide deactivates.
        waitForStampBalloonHide = WaitForBalloonHide(BloonShowDuration, currentStampBalloon, currentStampTween);
        StartCoroutine(waitForStampBalloonHide);
    }

    // 指定せる秒数後、ターゲットに対して指定したトゥイーンを再生する
    private IEnumerator WaitForBalloonHide(float showDuration, GameObject hideTarget, TweenPosition tween) {
        // The callback is added only after the wait and just before PlayReverse, so the balloon is
        // deactivated when the reverse tween ends, not when the forward tween finishes.
        yield return new WaitForSeconds(showDuration);
        EventDelegate.Add(tween.onFinished, delegate {
            hideTarget.SetActive(false);
        });
        tween.PlayReverse();
    }

}
