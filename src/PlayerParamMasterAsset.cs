/*
 * ScriptableObject holding four serialized tables, one per parameter, that PlayerParamMaster
 * reads. Value lookups take the last row whose param is at most the value, so lists must be in
 * ascending threshold order; level lookups take the first row with that level. Any lookup without
 * a qualifying row returns null.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PlayerParamMasterAsset : ScriptableObject
{
	public List<PowerParamData> powerParamList;
	public List<SpinParamData> spinParamList;
	public List<StabilityParamData> stabilityParamList;
	public List<SkillParamData> skillParamList;

	public PowerParamData GetPowerParamData(int param)
	{
		return powerParamList.LastOrDefault(p => p.param <= param);
	}

	public PowerParamData GetPowerParamDataByLevel(int level)
	{
		return powerParamList.FirstOrDefault(p => p.level == level);
	}

	public SpinParamData GetSpinParamData(int param)
	{
		return spinParamList.LastOrDefault(p => p.param <= param);
	}

	public SpinParamData GetSpinParamDataByLevel(int level)
	{
		return spinParamList.FirstOrDefault(p => p.level == level);
	}

	public StabilityParamData GetStabilityParamData(int param)
	{
		return stabilityParamList.LastOrDefault(p => p.param <= param);
	}

	public StabilityParamData GetMaxStabilityParamData()
	{
		return stabilityParamList.LastOrDefault();
	}

	public StabilityParamData GetNecessaryStabilityParamData(float powerTorqueDifference)
	{
		// Compares whole hundredths so tiny float differences do not decide the match; the first
		// qualifying row wins.
		return stabilityParamList.FirstOrDefault(p => Mathf.RoundToInt(p.shotPowerTorque * 100) >= Mathf.RoundToInt(powerTorqueDifference * 100));
	}

	public StabilityParamData GetStabilityParamDataByLevel(int level)
	{
		return stabilityParamList.FirstOrDefault(p => p.level == level);
	}

	public SkillParamData GetSkillParamData(int param)
	{
		return skillParamList.LastOrDefault(p => p.param <= param);
	}

	public SkillParamData GetSkillParamDataByLevel(int level)
	{
		return skillParamList.FirstOrDefault(p => p.level == level);
	}
}
