using System;
using System.Collections.Generic;
using Eagle.Gimmick;

/// <summary>
/// A gimmick of the waiwai realtime battles: a twist put on a player's next shot, drawn from a
/// GimmickLotteryTable row. The roulette reels show name, the description label description; a
/// member card shows abbreviation_name with the icon at icon_path.
/// </summary>
[Serializable]
public class GIMMICK_DATA : DATA
{
	public string name ;
	public string description ;
	/// <summary>The short name that fits a member card.</summary>
	public string abbreviation_name ;
	/// <summary>The icon's Resources path.</summary>
	public string icon_path ;

	/// <summary>Shot skills, which the Skill Seal gimmick forbids.</summary>
	private static readonly List<SkillKind> shotSkillKinds = new List<SkillKind>
	{
		SkillKind.TomahawkShot, SkillKind.MizukiriShot, SkillKind.LeafThroughShot, SkillKind.PowerUpShot, SkillKind.BunkerClubShot,
	};

	/// <summary>Wind skills, which the Gale gimmick forbids.</summary>
	private static readonly List<SkillKind> windSkillKinds = new List<SkillKind>
	{
		SkillKind.WindStop, SkillKind.WindPowerUp, SkillKind.WindPowerDown, SkillKind.WindDirectionReset, SkillKind.WindTailWind,
	};

	/// <summary>
	/// The gimmick of this row, for the invoker's player. The table names each gimmick by its code (it
	/// has no kind or parameter columns), so the code picks the kind and its parameters as the row's
	/// description tells them: a back spin of power 10, a level 1 slice, POWER times 1.2 or 0.8, a
	/// 10 m/s wind at angle 180. Gimmicks that change the club or the shot do nothing on the green; the ball, the
	/// gear and the obstruction work everywhere.
	/// </summary>
	public GimmickBase Gimmick(GimmickInvoker invoker)
	{
		GimmickBase gimmick;
		bool isEnableOnGreen = false;
		switch (code)
		{
			case 2:
				gimmick = new BallChangeGimmick(invoker);
				isEnableOnGreen = true;
				break;
			case 3:
				gimmick = new ForceSpinGimmick(invoker, 0f, -1f, 10);
				break;
			case 4:
				gimmick = new ForceCurveGimmick(invoker, "1", ShotCurveTypeEnum.Slice.ToString());
				break;
			case 5:
				gimmick = new RestrictWoodClubGimmick(invoker);
				break;
			case 6:
				gimmick = new RestrictIronClubGimmick(invoker);
				break;
			case 7:
				gimmick = new RestrictWedgeClubGimmick(invoker);
				break;
			case 8:
				gimmick = new PermitOnlyPutterGimmick(invoker);
				break;
			case 9:
				gimmick = new ParameterGimmick(invoker, ParameterName.Power, CalcStrategy.Multi, 1.2f);
				break;
			case 10:
				gimmick = new ParameterGimmick(invoker, ParameterName.Power, CalcStrategy.Multi, 0.8f);
				break;
			case 11:
				gimmick = new DisableSkillGimmick(invoker, shotSkillKinds);
				break;
			case 12:
				gimmick = new WindFixAndDisableSkillGimmick(invoker, 180f, 10f, windSkillKinds);
				break;
			case 13:
				gimmick = new NudeGimmick(invoker);
				isEnableOnGreen = true;
				break;
			case 14:
				gimmick = new ObstructionGimmick(invoker);
				isEnableOnGreen = true;
				break;
			default:
				gimmick = new BlankGimmick(invoker);
				isEnableOnGreen = true;
				break;
		}
		gimmick.Code = code;
		gimmick.Name = name;
		gimmick.Description = description;
		gimmick.IsEnableOnTee = true;
		gimmick.IsEnableOnBunker = true;
		gimmick.IsEnableOnCollar = true;
		gimmick.IsEnableOnGreen = isEnableOnGreen;
		return gimmick;
	}
}
