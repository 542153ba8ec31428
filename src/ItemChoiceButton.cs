using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Button choosing one value of T for the item list. A tap opens or closes its list of choices: one child
/// of itemList per value, named as the value, whose tap sends OnSelectItem with itself to this button
/// (UIButtonMessage). The button shows the text of the chosen choice.
/// </summary>
public abstract class ItemChoiceButton<T> : MonoBehaviour where T : struct {

    [SerializeField] private UILabel selectedLabel = null;
    [SerializeField] private GameObject itemList = null;

    /// <summary>
    /// Shows the selection without raising the choice, and hides the given choices.
    /// </summary>
    public void SelectAndHideItems(T selected, List<T> hiddenItems) {
        foreach (T type in Enum.GetValues(typeof(T))) {
            GetItem(type).SetActive(!hiddenItems.Contains(type));
        }
        ShowSelected(selected);
        itemList.SetActive(false);
    }

    /// <summary>Raises the button's event for a choice the player made.</summary>
    protected abstract void OnSelected(T type);

    private void OnClick() {
        itemList.SetActive(!itemList.activeSelf);
    }

    private void OnSelectItem(GameObject item) {
        T type = (T)Enum.Parse(typeof(T), item.name);
        ShowSelected(type);
        itemList.SetActive(false);
        OnSelected(type);
    }

    private void ShowSelected(T type) {
        selectedLabel.text = GetItem(type).GetComponentsInChildren<UILabel>(true)[0].text;
    }

    private GameObject GetItem(T type) {
        return itemList.transform.FindChild(type.ToString()).gameObject;
    }
}
