using System;

/// <summary>
/// A hole of a nightmare stage: the stage master_nightmare_stage_code plays the hole
/// master_hole_code as its hole_number-th hole (from 1), with the cup and wind rolled in the row's
/// ranges.
/// </summary>
[Serializable]
public class NIGHTMARE_STAGE_HOLE_DATA : DATA
{
	public int master_nightmare_stage_code ;
	/// <summary>The hole's place in the stage, from 1.</summary>
	public int hole_number ;
	public int master_hole_code ;
	/// <summary>The range the green (cup position) is rolled in, both ends included; 0 leaves it to the course.</summary>
	public int min_cup_position ;
	public int max_cup_position ;
	/// <summary>The range the wind's direction is rolled in, in degrees.</summary>
	public float min_wind_direction ;
	public float max_wind_direction ;
	/// <summary>The range the wind's strength is rolled in.</summary>
	public float min_wind_force ;
	public float max_wind_force ;

	/// <summary>The hole played (HoleTable row master_hole_code).</summary>
	public HOLE_DATA GetHoleData()
	{
		return MasterDataManager.Instance.Get<HoleTable>().Get(master_hole_code);
	}

	/// <summary>Whether no hole of the stage comes after this one.</summary>
	public bool IsLastHole
	{
		get
		{
			return NightmareStageHoleTable.GetStageHoleData(master_nightmare_stage_code, hole_number + 1) == null;
		}
	}

	public int GetRandomCupPosition()
	{
		return UnityEngine.Random.Range(min_cup_position, max_cup_position + 1);
	}

	public float GetRandomWindAngle()
	{
		return UnityEngine.Random.Range(min_wind_direction, max_wind_direction);
	}

	public float GetRandomWindVelocity()
	{
		return UnityEngine.Random.Range(min_wind_force, max_wind_force);
	}
}
