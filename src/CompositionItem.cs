using IxreLix.Network;

/// <summary>
/// An item taking part in a composition or an enchant: the character's copy together with its
/// master row, so the screens can read both without looking the master up again.
/// </summary>
public class CompositionItem {
    public CharacterItemInfo characterItem;
    public ITEM_DATA itemMaster;

    public CompositionItem(CharacterItemInfo characterItem, ITEM_DATA itemMaster) {
        this.characterItem = characterItem;
        this.itemMaster = itemMaster;
    }
}
