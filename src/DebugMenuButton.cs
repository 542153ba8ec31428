/*
 * Exposes a debug menu entry's inspector-assigned popup list and settings label through read-only
 * properties.
 */
using UnityEngine;

/// デバッグメニューのボタン処理
public class DebugMenuButton : MonoBehaviour
{    
    [SerializeField]
    private UIPopupList popupList;       // 表示する値のUIPopupList
    [SerializeField]
    private UILabel settingsLabel;
    public UIPopupList PopupList
    {
        get { return popupList; }
    }
    public UILabel SettingsLabel
    {
        get { return settingsLabel; }
    }
}
