using System.Collections.Generic;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// The composition item list: pages ("item card roots") side by side under a grid, each holding the
/// cards of its prefab. Cards fill the pages in the order they are added; pages are kept for reuse
/// and only switched off when the list is cleared.
/// </summary>
public class Composition2ItemCardTable : MonoBehaviour {

    [SerializeField] private UIGrid grid = null;
    // 1ページ分のカードを持つプレハブ
    [SerializeField] private GameObject itemCardRootPrefab = null;

    private List<GameObject> itemCardRoots = new List<GameObject>();
    // 表示中のカード（追加順）
    private List<SelectableItemCard> itemCards = new List<SelectableItemCard>();

    /// <summary>
    /// Puts the item on the next free card. selectedId -1 means not selected; a cost-over item cannot
    /// be chosen. The base's skill, attach point, level and rarity, whether the base is being chosen
    /// and the screen state are taken as the list passes them.
    /// </summary>
    public void AddItemCard(CharacterItemInfo item, int selectedId, int baseSkillCode, int baseAttachPoint, bool isBaseSelecting, bool isCostOver, Composition2HUD.eENCHANTSTATE state, int baseLevel, int baseRarity) {
        SelectableItemCard card = GetNextEmptyCard();
        card.SetSelectableSubItemCard(item);
        SetCardState(card, selectedId, isCostOver);
        itemCards.Add(card);
    }

    /// <summary>
    /// Refreshes the selection of the card already showing this item (same Id); the list is not
    /// rebuilt. An item without a card is ignored.
    /// </summary>
    public void UpdateItemCard(CharacterItemInfo item, int selectedId, int baseSkillCode, bool isBaseSelecting, bool isCostOver, Composition2HUD.eENCHANTSTATE state, int baseLevel, int baseRarity) {
        SelectableItemCard card = itemCards.Find(delegate(SelectableItemCard c) {
            return c.Item.Id == item.Id;
        });
        if (card == null) {
            return;
        }
        SetCardState(card, selectedId, isCostOver);
    }

    /// <summary>
    /// Each active root is one page of the list.
    /// </summary>
    public int CountOfActiveItemCardRoot() {
        return itemCardRoots.FindAll(delegate(GameObject root) {
            return root.activeSelf;
        }).Count;
    }

    /// <summary>
    /// Switches every page off; a page is emptied when it is used again.
    /// </summary>
    public void RemoveAllItemCardRoot() {
        itemCards.Clear();
        itemCardRoots.ForEach(delegate(GameObject root) {
            root.SetActive(false);
        });
        grid.repositionNow = true;
    }

    private void SetCardState(SelectableItemCard card, int selectedId, bool isCostOver) {
        card.SetSelected(selectedId != -1);
        card.SetSelectable(!isCostOver);
    }

    /// <summary>
    /// The card after the last one used; when the current page is full the next page is switched
    /// on, or made from the prefab when every page is in use.
    /// </summary>
    private SelectableItemCard GetNextEmptyCard() {
        int cardsPerRoot = itemCardRootPrefab.GetComponentsInChildren<SelectableItemCard>(true).Length;
        int rootIndex = itemCards.Count / cardsPerRoot;
        int cardIndex = itemCards.Count % cardsPerRoot;

        if (rootIndex == itemCardRoots.Count) {
            itemCardRoots.Add(NGUITools.AddChild(grid.gameObject, itemCardRootPrefab));
        }
        GameObject root = itemCardRoots[rootIndex];
        SelectableItemCard[] cards = root.GetComponentsInChildren<SelectableItemCard>(true);
        if (cardIndex == 0) {
            // 新しいページを使い始める: 残りの枠は空にしておく
            foreach (SelectableItemCard card in cards) {
                card.SetSelectableSubItemCard(null);
            }
            root.SetActive(true);
            grid.repositionNow = true;
        }
        return cards[cardIndex];
    }
}
