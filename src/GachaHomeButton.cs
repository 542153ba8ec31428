/*
 * Turns a home button into a two-way control. A short press leads toward the main menu, while
 * holding for 0.3 seconds opens a sub menu built in Awake and swaps the button to a return look. A
 * press effect shows during the hold, and dragging cancels the pending sub menu.
 */
using Eagle;
using UnityEngine;

public class GachaHomeButton : MonoBehaviour {
    public GameObject subMenuPrefab;

    public GameObject subMenuTitlePrefab;

    public GameObject subMenuBGPrefab;

    public GameObject subMenuRoot;

    private readonly float waitTime = 0.3f;

    private bool prevSubMenuActive;

    private UIButton imageButton;
    private UISprite sprite;
    private InstantiateLongPressEffect instantiatePressEffect;

    private bool IsSubMenuActive {
        get {
            return subMenuRoot.activeInHierarchy;
        }
    }

    private void Awake() {
        imageButton = GetComponent<UIButton>();
        sprite = GetComponentInChildren<UISprite>();
        instantiatePressEffect = GetComponentInChildren<InstantiateLongPressEffect>();

        // Subメニューの生成
        var subMenu = NGUITools.AddChild(subMenuRoot, subMenuPrefab);

        // 表示位置変更
        var position = subMenu.transform.localPosition;
        // Places the sub menu at z = -1 within its root.
        position.z = -1.0f;
        subMenu.transform.localPosition = position;

        // タイトル追加
        NGUITools.AddChild(subMenuRoot, subMenuTitlePrefab);

        // 背景追加
        NGUITools.AddChild(subMenuRoot, subMenuBGPrefab);
    }

    private void OnPress(bool isPressed) {
        if (isPressed) {
            // Records whether the menu was open before this press, so the release can tell a fresh
            // long press from a tap on an open menu.
            prevSubMenuActive = IsSubMenuActive;
            Invoke("ShowSubMenuObject", waitTime);
        }
        else {
            CancelInvoke("ShowSubMenuObject");
            // Released before the delay with the menu closed: the main menu load is passed to
            // SmartictDialog.CheckFlagAndShowDialog as its callback.
            if (!IsSubMenuActive) {
                SmartictDialog.CheckFlagAndShowDialog(() => {
                    SceneSelector.LoadMainMenu();
                }, true);
            } 
            else if (prevSubMenuActive) {
                // A tap on an already open menu closes it; a menu opened by this same hold stays
                // open.
                subMenuRoot.SetActive(false);
                ChangeImageButtonSprite(false);
            }
        }
        ChangeLongPressEffect(isPressed);
    }

    private void OnDrag(Vector2 delta) {
        CancelInvoke("ShowSubMenuObject");
        ChangeLongPressEffect(false);
    }

    private void ShowSubMenuObject() {
        subMenuRoot.SetActive(true);
        ChangeImageButtonSprite(true);
        ChangeLongPressEffect(false);
    }

    private void ChangeImageButtonSprite(bool isActive) {
        if (isActive) {
            imageButton.hoverSprite = "button_return_off";
            imageButton.normalSprite = "button_return_off";
            imageButton.pressedSprite = "button_return_on";
            sprite.spriteName = "button_return_on";
        }
        else {
            imageButton.hoverSprite = "Home off";
            imageButton.normalSprite = "Home off";
            imageButton.pressedSprite = "Home on";
            sprite.spriteName = "Home off";
        }
    }

    private void ChangeLongPressEffect(bool show) {
        // The effect shows only while the button is held and the menu is closed.
        if (show && !IsSubMenuActive) {
            instantiatePressEffect.Show();
        }
        else {
            instantiatePressEffect.Hide();
        }
    }

    public void OnAndroidBackButton(AndroidBackListener listener) {
        listener.EventReceived = true;
        SceneSelector.LoadGacha(0);
    }
}
