using System;

/// <summary>
/// A row of ParameterEnchantRandomSeedTable. Nothing in the game reads its columns yet, so it holds only its code.
/// </summary>
[Serializable]
public class PARAMETER_ENCHANT_RANDOM_SEED_DATA : DATA
{
}
