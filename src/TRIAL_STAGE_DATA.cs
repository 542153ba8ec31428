using System;
using System.Globalization;

/// <summary>
/// A trial stage: a hole to clear within clear_stroke strokes, with at least clear_pp play points
/// where that is set and by beating a replayed opponent where clear_replay_battle is set. Each clear
/// condition met on a cleared stage earns one more trophy. A condition is written "Kind@value":
/// "TimeLimit@60" (seconds), "ShotDistance@250" (yards), "HoleRing@HoleRingRoot" (the ring set's
/// asset name), "NoBunker@", "FairwayKeep@", "AllNiceShot@".
/// </summary>
[Serializable]
public class TRIAL_STAGE_DATA : DATA
{
	public const string TimeLimitCondition = "TimeLimit";
	public const string ShotDistanceCondition = "ShotDistance";
	public const string HoleRingCondition = "HoleRing";

	/// <summary>The stage's number in its series, from 1.</summary>
	public int stage_number ;
	public int master_hole_code ;
	/// <summary>The stamina a play of the stage uses.</summary>
	public int stamina_cost ;
	/// <summary>The most strokes the stage may be cleared in.</summary>
	public int clear_stroke ;
	/// <summary>The play points the stage asks for; 0 asks for none.</summary>
	public int clear_pp ;
	/// <summary>Whether the stage is played against a replayed opponent that has to be beaten.</summary>
	public bool clear_replay_battle ;
	public string clear_condition_1 ;
	public string clear_condition_2 ;
	/// <summary>The range the green (cup position) is rolled in, both ends included; 0 leaves it to the course.</summary>
	public int min_cup_position ;
	public int max_cup_position ;
	/// <summary>The range the wind's direction is rolled in, in degrees.</summary>
	public float min_wind_direction ;
	public float max_wind_direction ;
	/// <summary>The range the wind's strength is rolled in.</summary>
	public float min_wind_force ;
	public float max_wind_force ;

	public bool HasClearPlayPoint
	{
		get { return clear_pp > 0; }
	}

	public bool HasClearReplayBattle
	{
		get { return clear_replay_battle; }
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

	/// <summary>The seconds of the "TimeLimit@" condition; 0 when the stage has none.</summary>
	public float GetClearTimeLimitSeconds()
	{
		string value = GetConditionValue(TimeLimitCondition);
		return string.IsNullOrEmpty(value) ? 0f : float.Parse(value, CultureInfo.InvariantCulture);
	}

	/// <summary>The yards of the "ShotDistance@" condition; 0 when the stage has none.</summary>
	public int GetClearShotDistanceYards()
	{
		string value = GetConditionValue(ShotDistanceCondition);
		return string.IsNullOrEmpty(value) ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
	}

	/// <summary>The ring set's asset name of the "HoleRing@" condition; empty when the stage has none.</summary>
	public string GetClearHoleRingName()
	{
		return GetConditionValue(HoleRingCondition) ?? string.Empty;
	}

	/// <summary>What follows "kind@" in the first clear condition of that kind, or null.</summary>
	public string GetConditionValue(string kind)
	{
		string prefix = kind + "@";
		foreach (string condition in new string[] { clear_condition_1, clear_condition_2 })
		{
			if (!string.IsNullOrEmpty(condition) && condition.StartsWith(prefix, StringComparison.Ordinal))
			{
				return condition.Substring(prefix.Length).Trim();
			}
		}
		return null;
	}

	/// <summary>Reads the stage's columns (all but code) from the reader's current row.</summary>
	public void ReadStageColumns(FieldReader reader)
	{
		stage_number = reader.Read_int("stage_number") ;
		master_hole_code = reader.Read_int("master_hole_code") ;
		stamina_cost = reader.Read_int("stamina_cost") ;
		clear_stroke = reader.Read_int("clear_stroke") ;
		clear_pp = reader.Read_int("clear_pp") ;
		clear_replay_battle = reader.Read_intbool("clear_replay_battle") ;
		clear_condition_1 = reader.Get("clear_condition_1") ;
		clear_condition_2 = reader.Get("clear_condition_2") ;
		min_cup_position = reader.Read_int("min_cup_position") ;
		max_cup_position = reader.Read_int("max_cup_position") ;
		min_wind_direction = reader.Read_float("min_wind_direction") ;
		max_wind_direction = reader.Read_float("max_wind_direction") ;
		min_wind_force = reader.Read_float("min_wind_force") ;
		max_wind_force = reader.Read_float("max_wind_force") ;
	}
}
