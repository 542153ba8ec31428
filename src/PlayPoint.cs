using System.Globalization;
using UnityEngine;
using IxreLix.Network;

/// <summary>
/// プレイポイント: points earned during a hole, for a skill or for MP recovered.
/// </summary>
public class PlayPoint
{
	/// <summary>Points for each MP recovered, before the skill power bonus.</summary>
	private static readonly float pointPerMp = 10f;

	/// <summary>The PlayPointUp skill's multiplier for the points of the shot it is used on.</summary>
	private static float pointGainRatio = 1f;

	public PlayPoint(PlayPointType type, string name, int point)
	{
		Name = name;
		Point = point;
		IconName = string.Empty;
		ParamType = type == PlayPointType.Skill ? MAIN_PARAMETER.NONE : MAIN_PARAMETER.SKILL_POWER;
	}

	public string Name { get; private set; }

	public int Point { get; private set; }

	/// <summary>A sprite shown for the point in place of its parameter's icon; empty for none.</summary>
	public string IconName { get; set; }

	/// <summary>The parameter whose icon the label shows (MP points show the skill power's).</summary>
	public MAIN_PARAMETER ParamType { get; private set; }

	/// <summary>The PlayPointUp skill raises the points by its parameter1 percent.</summary>
	public static void SetPointGainRatio(SkillInfo.SkillSet skillSet)
	{
		pointGainRatio = 1f + skillSet.parameter1 / 100f;
	}

	/// <summary>Back to no bonus once the shot with the skill is over.</summary>
	public static void ResetPointGainRatio()
	{
		pointGainRatio = 1f;
	}

	/// <summary>
	/// The points for MP recovered: 10 a point of MP, one tenth more for every 100 skill power, times the
	/// PlayPointUp bonus; null when nothing was recovered.
	/// </summary>
	public static PlayPoint GetMpRecoverPlayPoint(int value, int skillPower, PlayPointType type)
	{
		if (value <= 0)
		{
			return null;
		}
		float point = value * pointPerMp * (1f + skillPower / 1000f) * pointGainRatio;
		return new PlayPoint(type, TextManager.GetString(NameKey(type)), Mathf.RoundToInt(point));
	}

	private static string NameKey(PlayPointType type)
	{
		switch (type)
		{
			case PlayPointType.NiceShot:
				return "PLAY_POINT_NICE_SHOT";
			case PlayPointType.CupIn:
				return "PLAY_POINT_CUP_IN";
			default:
				return "PLAY_POINT_SKILL";
		}
	}

	/// <summary>The value rounded to one decimal as "F1" shows it, e.g. 249.96 gives 250.0.</summary>
	public static float RoundAsStringF1(float value)
	{
		return float.Parse(value.ToString("F1", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
	}
}
