using System;
using System.Collections.Generic;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// Button choosing the item list filter. A tap opens or closes its list of choices: one child of
/// itemList per CharacterItemInfo.FilterType, named as the value, whose tap sends OnSelectItem with
/// itself to this button (UIButtonMessage). The button shows the text of the chosen choice.
/// </summary>
public class ItemFilterButton : MonoBehaviour {

    [SerializeField] private UILabel selectedLabel = null;
    [SerializeField] private GameObject itemList = null;

    public event Action<CharacterItemInfo.FilterType> onSelectFilter;

    /// <summary>
    /// Shows the selection without raising onSelectFilter, and hides the given choices.
    /// </summary>
    public void SelectAndHideItems(CharacterItemInfo.FilterType selected, List<CharacterItemInfo.FilterType> hiddenItems) {
        foreach (CharacterItemInfo.FilterType type in Enum.GetValues(typeof(CharacterItemInfo.FilterType))) {
            GetItem(type).SetActive(!hiddenItems.Contains(type));
        }
        ShowSelected(selected);
        itemList.SetActive(false);
    }

    private void OnClick() {
        itemList.SetActive(!itemList.activeSelf);
    }

    private void OnSelectItem(GameObject item) {
        CharacterItemInfo.FilterType type = (CharacterItemInfo.FilterType)Enum.Parse(typeof(CharacterItemInfo.FilterType), item.name);
        ShowSelected(type);
        itemList.SetActive(false);
        if (onSelectFilter != null) {
            onSelectFilter(type);
        }
    }

    private void ShowSelected(CharacterItemInfo.FilterType type) {
        selectedLabel.text = GetItem(type).GetComponentsInChildren<UILabel>(true)[0].text;
    }

    private GameObject GetItem(CharacterItemInfo.FilterType type) {
        return itemList.transform.FindChild(type.ToString()).gameObject;
    }
}
