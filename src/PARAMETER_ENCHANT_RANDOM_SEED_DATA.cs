using System;

/// <summary>
/// A row of ParameterEnchantRandomSeedTable: the weight with which an enchant picks param_type (a
/// MAIN_PARAMETER) among the parameters the base item does not have.
/// </summary>
[Serializable]
public class PARAMETER_ENCHANT_RANDOM_SEED_DATA : DATA
{
	public int param_type;
	public int weight;
}
