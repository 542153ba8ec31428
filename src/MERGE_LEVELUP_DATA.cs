using System;

/// <summary>
/// A row of MergeLevelupTable. Nothing in the game reads its columns yet, so it holds only its code.
/// </summary>
[Serializable]
public class MERGE_LEVELUP_DATA : DATA
{
}
