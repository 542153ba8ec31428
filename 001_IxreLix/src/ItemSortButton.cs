using System;
using System.Collections.Generic;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// Button choosing the item list sort order. A tap opens or closes its list of choices: one child of
/// itemList per CharacterItemInfo.SortType, named as the value, whose tap sends OnSelectItem with
/// itself to this button (UIButtonMessage). The button shows the text of the chosen choice.
/// </summary>
public class ItemSortButton : MonoBehaviour {

    [SerializeField] private UILabel selectedLabel = null;
    [SerializeField] private GameObject itemList = null;

    public event Action<CharacterItemInfo.SortType> onSelectSort;

    /// <summary>
    /// Shows the selection without raising onSelectSort, and hides the given choices.
    /// </summary>
    public void SelectAndHideItems(CharacterItemInfo.SortType selected, List<CharacterItemInfo.SortType> hiddenItems) {
        foreach (CharacterItemInfo.SortType type in Enum.GetValues(typeof(CharacterItemInfo.SortType))) {
            GetItem(type).SetActive(!hiddenItems.Contains(type));
        }
        ShowSelected(selected);
        itemList.SetActive(false);
    }

    private void OnClick() {
        itemList.SetActive(!itemList.activeSelf);
    }

    private void OnSelectItem(GameObject item) {
        CharacterItemInfo.SortType type = (CharacterItemInfo.SortType)Enum.Parse(typeof(CharacterItemInfo.SortType), item.name);
        ShowSelected(type);
        itemList.SetActive(false);
        if (onSelectSort != null) {
            onSelectSort(type);
        }
    }

    private void ShowSelected(CharacterItemInfo.SortType type) {
        selectedLabel.text = GetItem(type).GetComponentsInChildren<UILabel>(true)[0].text;
    }

    private GameObject GetItem(CharacterItemInfo.SortType type) {
        return itemList.transform.FindChild(type.ToString()).gameObject;
    }
}
