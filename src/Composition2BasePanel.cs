using UnityEngine;
using IxreLix.Network;

/// <summary>
/// Card showing one item chosen for a composition: the base, or on the enchant screens also the
/// material. Null empties the panel.
/// </summary>
public class Composition2BasePanel : MonoBehaviour {

    // 選択中のアイテムがある時だけ表示する
    [SerializeField] private GameObject itemRoot = null;
    [SerializeField] private UITexture itemIcon = null;
    [SerializeField] private UISprite itemIconBg = null;
    [SerializeField] private UISprite raritySprite = null;
    [SerializeField] private UILabel itemNameLabel = null;
    [SerializeField] private UILabel levelLabel = null;

    public void SetBaseItem(CompositionItem item) {
        if (item == null) {
            itemRoot.SetActive(false);
            return;
        }

        itemRoot.SetActive(true);
        ImageLoader.LoadItemIcon(item.itemMaster.iconPath, itemIcon);
        itemIconBg.spriteName = item.characterItem.GetIconBackgroundSpriteName();
        raritySprite.spriteName = CharacterItemInfo.GetRaritySpriteName(item.itemMaster);
        itemNameLabel.text = item.itemMaster.name;
        levelLabel.text = item.characterItem.Level.ToString();
    }
}
