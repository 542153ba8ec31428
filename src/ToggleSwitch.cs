/*
 * A two-state switch that shows one of two overlapping sprites by alpha. Clicking the visible
 * sprite moves to the other state and raises OnChange. Clear returns to Normal without raising the
 * event.
 */
using UnityEngine;
using System;

public class ToggleSwitch : MonoBehaviour {

    /// <summary>
    /// 状態を保持する列挙型
    /// </summary>
    public enum State {
        Normal,
        Toggle,
    }

    public State CurrentState { get; private set; }

    // 変更時に呼ばれるイベント
    public event Action<State> OnChange;

    [SerializeField] private GameObject normal;
    [SerializeField] private GameObject toggle;

    private UISprite normalSprite;
    private UISprite toggleSprite;

    public void Awake() {
        normalSprite = normal.GetComponent<UISprite>();
        toggleSprite = toggle.GetComponent<UISprite>();

        Clear();
    }

    /// <summary>
    /// 初期化時と同様の状態に戻す
    /// </summary>
    public void Clear() {
        CurrentState = State.Normal;
        normalSprite.alpha = 1f;
        toggleSprite.alpha = 0f;
    }

    // 通常状態がクリックされた
    private void OnNormalClick() {
        // Clicks on the normal sprite are ignored while already toggled, so OnChange fires only on
        // a real state change.
        if(CurrentState == State.Toggle) return;

        CurrentState = State.Toggle;
        // Listeners run before the sprite alphas swap, and CurrentState has already been updated
        // when they read it.
        DispatchOnChangeEvent();
        normalSprite.alpha = 0f;
        toggleSprite.alpha = 1f;
    }

    // トグル状態がクリックされた
    private void OnToggleClick() {
        if(CurrentState == State.Normal) return;

        CurrentState = State.Normal;
        DispatchOnChangeEvent();
        normalSprite.alpha = 1f;
        toggleSprite.alpha = 0f;
    }

    private void DispatchOnChangeEvent() {
        if(OnChange != null) {
            OnChange(CurrentState);
        }
    }
}
