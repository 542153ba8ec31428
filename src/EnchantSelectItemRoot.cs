/*
 * Item list used to pick the base item and then the material for an enchant. SetItemData keeps the
 * full list, filters and sorts it for the current Base or Material state, groups main-slot,
 * sub-slot and other items, and builds one card per item in the card table. The filter and sort
 * buttons rebuild the cards from the kept list, using the choice remembered for each state.
 * LateUpdate turns the scroll offset into a page number for the page label. SetState should be
 * called before SetItemData, since the grouping and the button choices depend on the current
 * state.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using IxreLix.Network;

public class EnchantSelectItemRoot : MonoBehaviour {
    
    public enum eSELECTITEMSTATE : byte {
        None,
        Base,
        Material,
    }
    
    [SerializeField] Composition2ItemCardTable itemCardTable = null;
    [SerializeField] UIPanel itemListPanel = null;
    [SerializeField] UIScrollView itemListDraggablePanel = null;
    [SerializeField] private int pageWidth = 540;
    [SerializeField] private int itemListPanelOffset = 600;
   
    [SerializeField] GameObject okButton = null;
    
    [SerializeField] ItemFilterButton itemFilterButton = null;
    [SerializeField] ItemSortButton itemSortButton = null; 

    // ページ番号などが表示されるパネル
    [SerializeField] Composition2ItemListBgPanel itemListBgPanel = null;
    
    // ベースアイテムが足りない時に出る文言
    [SerializeField] GameObject nonEnchantLabel = null; 
    
    /// <summary>
    /// Starts at None. For None, DisplaySort returns an empty list and the filter and sort handlers
    /// pass the list through unfiltered.
    /// </summary>
    eSELECTITEMSTATE currentState;
    /// <summary>
    /// The unfiltered list given to SetItemData; every filter or sort change starts again from it.
    /// </summary>
    List<CharacterItemInfo> displayItems = null;
    CompositionItem baseItem = null;
    CompositionItem materialItem = null;
    /// <summary>
    /// Only the base sort starts as LevelHigh; the other choices start at their enum defaults.
    /// </summary>
    CharacterItemInfo.SortType selectedBaseSortType = CharacterItemInfo.SortType.LevelHigh;
    CharacterItemInfo.SortType selectedMaterialSortType;
    CharacterItemInfo.FilterType selectedBaseFilterType;
    CharacterItemInfo.FilterType selectedMaterialFilterType;
    int nowPage = 0;
    int maxPage = 0;
        
    void Start() {
        NotEnoughRarityTextVisible(false);
    }

    void LateUpdate() {
        // This is integer maths on the truncated offset. With the default pageWidth 540 and offset
        // 600, a combined clip offset of 0 gives (0-270+600)/540 = 0, which is clamped to page 1,
        // and 1080 gives 1410/540 = 2.
        int page = (int)(itemListPanel.clipOffset.x + itemListPanel.baseClipRegion.x - pageWidth / 2 + itemListPanelOffset) / pageWidth;
        if(nowPage != page) {
            nowPage = page;
            // Clamping runs low then high, so when maxPage is 0 the label shows page 0.
            if(nowPage <= 0) {
                nowPage = 1;
            }
            if(nowPage > maxPage) {
                nowPage = maxPage;
            }
            itemListBgPanel.SetPageLabel(nowPage, maxPage);
        }
    }

    public void Show() {
        gameObject.SetActive(true);
        // Each Show adds the handlers again and Hide removes them, so the calls must alternate or
        // a selection is handled more than once.
        itemFilterButton.onSelectFilter += OnSelectFilter;
        itemSortButton.onSelectSort += OnSelectSort;
    }

    public void Hide() {
        itemFilterButton.onSelectFilter -= OnSelectFilter;
        itemSortButton.onSelectSort -= OnSelectSort;
        gameObject.SetActive(false);
    }

    public void SetState(eSELECTITEMSTATE state) {
        // Compared before assignment so the scroll resets only on a real state change, not when
        // re-entering the same state.
        bool stateChange = currentState != state;
        currentState = state;
        switch(state) {
            case eSELECTITEMSTATE.Base:
                itemListBgPanel.SetBgModeBase();
                itemSortButton.SelectAndHideItems(selectedBaseSortType, new List<CharacterItemInfo.SortType>());
                // Hands these four filter types to SelectAndHideItems along with the remembered
                // base filter; the material state passes a different list.
                itemFilterButton.SelectAndHideItems(selectedBaseFilterType, new List<CharacterItemInfo.FilterType>() { 
                CharacterItemInfo.FilterType.Club, CharacterItemInfo.FilterType.Accessory, CharacterItemInfo.FilterType.UnderRarity2, CharacterItemInfo.FilterType.NoSkill});
                break;
            case eSELECTITEMSTATE.Material:
                itemListBgPanel.SetBgModeMaterial();
                itemSortButton.SelectAndHideItems(selectedMaterialSortType, new List<CharacterItemInfo.SortType>());
                itemFilterButton.SelectAndHideItems(selectedMaterialFilterType, new List<CharacterItemInfo.FilterType>() { 
                    CharacterItemInfo.FilterType.UnderRarity2, CharacterItemInfo.FilterType.Skill });
                break;
        }
        if(stateChange) {
            ResetScrollPosition();
        }
    }

    public void SetItemData(List<CharacterItemInfo> displayItems, CompositionItem baseItem = null, CompositionItem materialItem = null) {
        this.displayItems = displayItems;
        this.baseItem = baseItem;
        this.materialItem = materialItem;
        // DisplaySort depends on currentState, so the state must already be set for the new list
        // to be grouped correctly.
        List<CharacterItemInfo> displyaItems = DisplaySort(displayItems);
        SetItemDataByCharacterItemInfos(displyaItems);
    }

    public void UpdateItemData(CompositionItem materialItem) {
        // Dereferences baseItem, so this needs an earlier SetItemData with a base item. Cards are
        // updated in place with the Normal enchant state and -1 level and rarity, rather than
        // rebuilt.
        int baseSkillCode = baseItem.itemMaster.skillCode;
        bool isBaseSelecting = currentState == eSELECTITEMSTATE.Base;
        this.materialItem = materialItem;

        displayItems.ForEach(delegate(CharacterItemInfo item) {
            itemCardTable.UpdateItemCard(item, GetSelectedId(item), baseSkillCode, isBaseSelecting, false, Composition2HUD.eENCHANTSTATE.Normal, -1, -1);
        });
    }

    private void SetItemDataByCharacterItemInfos(List<CharacterItemInfo> displyaItems) {
        // -1 stands for "no base" in every base value passed to the cards.
        int baseSkillCode = -1;
        int baseAttachPoint = -1;
        int baseLevel = -1;
        int baseRarity = -1;
        if(baseItem != null) {
            baseSkillCode = baseItem.itemMaster.skillCode;
            baseAttachPoint = baseItem.itemMaster.attachPoint;
            baseLevel = baseItem.characterItem.Level;
            baseRarity = baseItem.itemMaster.rarity;
        }

        if (baseItem != null && currentState == eSELECTITEMSTATE.Material) {
            baseAttachPoint = baseItem.itemMaster.attachPoint;
        }

        bool isBaseSelecting = currentState == eSELECTITEMSTATE.Base;
        // Always false here; the cards receive it as the cost-over flag.
        bool isCostOver = false;
        RemoveAllItem();
        // An empty list shows nonEnchantLabel instead of cards.
        NotEnoughRarityTextVisible(displyaItems.Count == 0);
        if (displyaItems.Count != 0) {
            displyaItems.ForEach(delegate(CharacterItemInfo item) {
                itemCardTable.AddItemCard(item, GetSelectedId(item), baseSkillCode, baseAttachPoint, isBaseSelecting, isCostOver, Composition2HUD.eENCHANTSTATE.Enchant, baseLevel, baseRarity);
            });
        }

        // Rebuilding resets the page label to page 0 of the new card-root count.
        UpdatePageLabel();
    }

    int GetSelectedId(CharacterItemInfo item) {
        if(materialItem == null) {
            return -1;
        }
       // 1 marks the card of the currently chosen material, and -1 marks every other card.
       return materialItem.characterItem.Id == item.Id ? 1 : -1;
    }

    public void ResetScrollPosition() {
        itemListDraggablePanel.ResetPosition();
    }

    void OnSelectFilter(CharacterItemInfo.FilterType type) {
        // Filtering restarts from the full list; unlike SetItemData, the result isn't regrouped by
        // equip slot.
        List<CharacterItemInfo> displyaItems = displayItems;
        switch(currentState) {
            case eSELECTITEMSTATE.Base:
                selectedBaseFilterType = type;
                displyaItems = GetFilteredAndSortedItems(displyaItems, selectedBaseSortType, type);
                break;
            case eSELECTITEMSTATE.Material:
                selectedMaterialFilterType = type;
                displyaItems = GetFilteredAndSortedItems(displyaItems, selectedMaterialSortType, type);
                break;
        }
        SetItemDataByCharacterItemInfos(displyaItems);
        ResetScrollPosition();
    }

    void OnSelectSort(CharacterItemInfo.SortType type) {
        // Same flow as OnSelectFilter, with the new sort kept for the current state.
        List<CharacterItemInfo> displyaItems = displayItems;
        switch(currentState) {
            case eSELECTITEMSTATE.Base:
                selectedBaseSortType = type;
                displyaItems = GetFilteredAndSortedItems(displyaItems, type, selectedBaseFilterType);
                break;
            case eSELECTITEMSTATE.Material:
                selectedMaterialSortType = type;
                displyaItems = GetFilteredAndSortedItems(displyaItems, type, selectedMaterialFilterType);
                break;
        }
        SetItemDataByCharacterItemInfos(displyaItems);
        ResetScrollPosition();
    }

    List<CharacterItemInfo> DisplaySort(List<CharacterItemInfo> list) {
        List<CharacterItemInfo> ret = new List<CharacterItemInfo>();
        switch(currentState) {
            case eSELECTITEMSTATE.Base:
                list = GetFilteredAndSortedItems(list, selectedBaseSortType, selectedBaseFilterType);
                List<List<CharacterItemInfo>> tuples = SplitEquipItems(list);
                // Base order is main-slot items, then sub-slot items, then the rest; Material puts
                // the rest first.
                ret.AddRange(tuples[0]);
                ret.AddRange(tuples[1]);
                ret.AddRange(tuples[2]);
                break;
            case eSELECTITEMSTATE.Material:
                list = GetFilteredAndSortedItems(list, selectedMaterialSortType, selectedMaterialFilterType);
                tuples = SplitEquipItems(list);
                ret.AddRange(tuples[2]);
                ret.AddRange(tuples[0]);
                ret.AddRange(tuples[1]);
                break;
        }
        return ret;
    }

    List<CharacterItemInfo> GetFilteredAndSortedItems(List<CharacterItemInfo> list, CharacterItemInfo.SortType sortType, CharacterItemInfo.FilterType filterType) {
        list = CharacterItemInfo.Filter(list, filterType);
        list = CharacterItemInfo.Sort(list, sortType);
        return list;
    }

    static private System.Predicate<CharacterItemInfo> IsMainEquipped = delegate(CharacterItemInfo item) {
        return item.IsMainSlotItem();
    };
    static private System.Predicate<CharacterItemInfo> IsSubEquipped = delegate(CharacterItemInfo item) {
        return item.IsSubSlotItem();
    };

    /// <summary>
    /// FindAll keeps the sorted order inside each group. RemoveAll edits the given list in place,
    /// and that list becomes the third group.
    /// </summary>
    List<List<CharacterItemInfo>> SplitEquipItems(List<CharacterItemInfo> list) {
        List<CharacterItemInfo> sameMainItems = list.FindAll(IsMainEquipped);
        List<CharacterItemInfo> sameSubItems = list.FindAll(IsSubEquipped);
        list.RemoveAll(IsMainEquipped);
        list.RemoveAll(IsSubEquipped);
        return new List<List<CharacterItemInfo>>() { sameMainItems, sameSubItems, list };
    }

    void UpdatePageLabel() {
        nowPage = 0;
        // The page count is the number of active card roots in the table.
        maxPage = itemCardTable.CountOfActiveItemCardRoot();
        itemListBgPanel.SetPageLabel(nowPage, maxPage);
    }

    void RemoveAllItem() {
        itemCardTable.RemoveAllItemCardRoot();
    }

    void NotEnoughRarityTextVisible(bool value) {
        nonEnchantLabel.SetActive(value);
    }
}
