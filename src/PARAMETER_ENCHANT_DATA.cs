using System;

/// <summary>
/// A row of ParameterEnchantTable: what an enchant with a material of material_rarity gives (a value
/// from min_value to max_value on the enchanted parameter) and costs in gold.
/// </summary>
[Serializable]
public class PARAMETER_ENCHANT_DATA : DATA
{
	public int material_rarity;
	public int min_value;
	public int max_value;
	public int gold;
}
