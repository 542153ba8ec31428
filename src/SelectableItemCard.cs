using UnityEngine;
using IxreLix.Network;

/// <summary>
/// Small card for one of the character's items, in item lists (drawn items, the composition item
/// list). A tap is passed up to the screen as OnClickSelectableItemCard(item).
/// </summary>
public class SelectableItemCard : MonoBehaviour {

    // アイテムがセットされている時だけ表示する
    [SerializeField] private GameObject itemRoot = null;
    [SerializeField] private UITexture itemIcon = null;
    [SerializeField] private UISprite itemIconBg = null;
    [SerializeField] private UISprite raritySprite = null;
    [SerializeField] private UILabel levelLabel = null;

    // 選択中マーク
    [SerializeField] private GameObject selectedMark = null;
    // 選択できない時に被せるカバー
    [SerializeField] private GameObject disabledCover = null;

    private bool selectable = true;

    /// <summary>
    /// The item shown; null while the card is empty.
    /// </summary>
    public CharacterItemInfo Item {
        get;
        private set;
    }

    /// <summary>
    /// Null empties the card and clears its marks, so a reused card starts blank.
    /// </summary>
    public void SetSelectableSubItemCard(CharacterItemInfo item) {
        Item = item;
        SetSelected(false);
        SetSelectable(true);

        if (item == null) {
            itemRoot.SetActive(false);
            return;
        }

        ITEM_DATA itemData = item.GetItemData();
        itemRoot.SetActive(true);
        ImageLoader.LoadItemIcon(itemData.iconPath, itemIcon);
        itemIconBg.spriteName = item.GetIconBackgroundSpriteName();
        raritySprite.spriteName = CharacterItemInfo.GetRaritySpriteName(itemData);
        levelLabel.text = item.Level.ToString();
    }

    public void SetSelected(bool selected) {
        selectedMark.SetActive(selected);
    }

    /// <summary>
    /// An unselectable card is covered and ignores taps.
    /// </summary>
    public void SetSelectable(bool selectable) {
        this.selectable = selectable;
        disabledCover.SetActive(!selectable);
    }

    private void OnClick() {
        if (Item == null || !selectable) {
            return;
        }
        SendMessageUpwards("OnClickSelectableItemCard", Item, SendMessageOptions.DontRequireReceiver);
    }
}
