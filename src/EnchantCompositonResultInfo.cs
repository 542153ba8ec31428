using IxreLix.Network;

/// <summary>
/// What an enchant produced: the enchanted item as the server returned it, and the base and
/// material that went into it (the material is used up).
/// </summary>
public class EnchantCompositonResultInfo {
    public CharacterItemInfo item;
    public CompositionItem baseItem;
    public CompositionItem materialItem;
}
