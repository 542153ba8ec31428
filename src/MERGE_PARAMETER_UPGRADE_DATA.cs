using System;

/// <summary>
/// A row of MergeParameterUpgradeTable. Nothing in the game reads its columns yet, so it holds only its code.
/// </summary>
[Serializable]
public class MERGE_PARAMETER_UPGRADE_DATA : DATA
{
}
