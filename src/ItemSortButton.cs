using System;
using IxreLix.Network;

/// <summary>
/// Button choosing the item list sort order, one of CharacterItemInfo.SortType.
/// </summary>
public class ItemSortButton : ItemChoiceButton<CharacterItemInfo.SortType> {

    public event Action<CharacterItemInfo.SortType> onSelectSort;

    protected override void OnSelected(CharacterItemInfo.SortType type) {
        if (onSelectSort != null) {
            onSelectSort(type);
        }
    }
}
