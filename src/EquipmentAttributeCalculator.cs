using System.Collections.Generic;
using IxreLix.Network;

/// <summary>
/// The five parameters a character's equipment adds up to: every worn item (the main and the sub items
/// of each slot) gives its main value to its main parameter, its sub value to its sub parameter and an
/// enchanted value to the enchanted parameter.
/// </summary>
public class EquipmentAttributeCalculator
{
	public int SkillPower { get; private set; }
	public int Power { get; private set; }
	public int Control { get; private set; }
	public int Spin { get; private set; }
	public int Stability { get; private set; }

	/// <summary>The sum of the five (the "golf force").</summary>
	public int TotalParam
	{
		get { return SkillPower + Power + Control + Spin + Stability; }
	}

	/// <summary>The MP the skill power gives: the player's maximum MP.</summary>
	public int Mp
	{
		get { return PlayerParamMaster.Instance.GetMaxMp(SkillPower); }
	}

	public void UpdateAttributes(CharacterEquipmentInfo equipmentInfo)
	{
		SkillPower = Power = Control = Spin = Stability = 0;
		if (equipmentInfo == null)
		{
			return;
		}
		foreach (CharacterItemInfo item in equipmentInfo.GetWornItems())
		{
			ITEM_DATA data = item.GetItemData();
			if (data == null)
			{
				continue;
			}
			Add(data.GetMainParamType(), item.GetMainParam());
			Add(data.GetSubParamType(), item.GetSubParam());
			Add(item.GetEnchantParamType(), item.GetEnchantParam());
		}
	}

	private void Add(MAIN_PARAMETER type, int value)
	{
		switch (type)
		{
			case MAIN_PARAMETER.SKILL_POWER: SkillPower += value; break;
			case MAIN_PARAMETER.POWER: Power += value; break;
			case MAIN_PARAMETER.CONTROL: Control += value; break;
			case MAIN_PARAMETER.SPIN: Spin += value; break;
			case MAIN_PARAMETER.STABILITY: Stability += value; break;
		}
	}
}
