using System;
using IxreLix.Network;

/// <summary>
/// Button choosing the item list filter, one of CharacterItemInfo.FilterType.
/// </summary>
public class ItemFilterButton : ItemChoiceButton<CharacterItemInfo.FilterType> {

    public event Action<CharacterItemInfo.FilterType> onSelectFilter;

    protected override void OnSelected(CharacterItemInfo.FilterType type) {
        if (onSelectFilter != null) {
            onSelectFilter(type);
        }
    }
}
