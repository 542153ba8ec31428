using System;

/// <summary>
/// A row of MergeConstantTable. Nothing in the game reads its columns yet, so it holds only its code.
/// </summary>
[Serializable]
public class MERGE_CONSTANT_DATA : DATA
{
}
