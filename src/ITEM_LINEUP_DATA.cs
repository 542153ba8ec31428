using System;

/// <summary>
/// A row of ItemLineupTable. Nothing in the game reads its columns yet, so it holds only its code.
/// </summary>
[Serializable]
public class ITEM_LINEUP_DATA : DATA
{
}
