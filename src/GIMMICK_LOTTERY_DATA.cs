using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A gimmick lottery: the gimmicks (GimmickTable codes) one draw picks from, each listed code as
/// likely as the others (a code listed twice is twice as likely). The lottery is chosen by where the
/// ball lies: 100 the fairway and the rest, 101 the tee, 102 a bunker, 103 the green, 104 the
/// collar; 200 is what an obstruction gimmick sends to the other players.
/// </summary>
[Serializable]
public class GIMMICK_LOTTERY_DATA : DATA
{
	/// <summary>
	/// A gimmick code reserved by the debug menu: while it is set, every lottery that lists it draws
	/// it. Lotteries that do not list it draw as usual.
	/// </summary>
	public static int? overrideCode ;

	public List<int> gimmick_codes = new List<int>() ;

	/// <summary>Reads the '|'-separated gimmick codes, "1|2|5".</summary>
	public void SetGimmickCodes(string data)
	{
		if (string.IsNullOrEmpty(data))
		{
			return;
		}
		gimmick_codes = data.Split('|').Select(s => int.Parse(s)).ToList();
	}

	/// <summary>
	/// One gimmick drawn from the lottery (the reserved overrideCode when the lottery lists it); null
	/// for a lottery with no code.
	/// </summary>
	public GIMMICK_DATA Draw()
	{
		GimmickTable table = MasterDataManager.Instance.Get<GimmickTable>();
		if (overrideCode.HasValue && gimmick_codes.Contains(overrideCode.Value))
		{
			return table.Get(overrideCode.Value);
		}
		if (gimmick_codes.Count == 0)
		{
			return null;
		}
		// The int overload excludes the upper bound, so every index can be drawn.
		return table.Get(gimmick_codes[UnityEngine.Random.Range(0, gimmick_codes.Count)]);
	}

	/// <summary>The lottery's gimmicks in list order, each once; unknown codes are left out.</summary>
	public IEnumerable<GIMMICK_DATA> Gimmicks()
	{
		GimmickTable table = MasterDataManager.Instance.Get<GimmickTable>();
		return gimmick_codes.Distinct().Select(code => table.Get(code)).Where(data => data != null).ToList();
	}
}
