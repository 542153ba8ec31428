using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// A hole set: holes played one after another (single play and replay battles); the play's
/// CharacterHoleInfo.HoleSetCode names it.
/// </summary>
[Serializable]
public class HOLE_SET_DATA : DATA
{
	/// <summary>The set's name; it may hold line breaks (written \n in the table).</summary>
	public string set_name ;
	/// <summary>The holes in play order; a 0 is an empty slot (no hole).</summary>
	public List<int> master_hole_code = new List<int>() ;
	/// <summary>The stamina a play of the whole set uses.</summary>
	public int stamina_cost ;

	/// <summary>Reads the '|'-separated hole codes, "1001|1002|1003".</summary>
	public void SetHoleCodes(string data)
	{
		if (string.IsNullOrEmpty(data))
		{
			return;
		}
		master_hole_code = data.Split('|').Select(s => int.Parse(s)).ToList();
	}

	/// <summary>
	/// The hole after the one at holeCodeIndex (0-based); null after the last hole or when the next
	/// slot is empty (0).
	/// </summary>
	public int? GetNextHoleCode(int holeCodeIndex)
	{
		if (holeCodeIndex + 1 < master_hole_code.Count)
		{
			int code = master_hole_code[holeCodeIndex + 1];
			return code != 0 ? (int?)code : null;
		}
		return null;
	}

	/// <summary>
	/// The set's holes on one line, each as its label (HOLE_DATA.GetHolelabel) and joined by " / ";
	/// empty slots and unknown codes are left out.
	/// </summary>
	public string HoleListText()
	{
		HoleTable holeTable = MasterDataManager.Instance.Get<HoleTable>();
		if (holeTable == null)
		{
			return string.Empty;
		}
		List<string> labels = master_hole_code
			.Where(code => code != 0)
			.Select(code => holeTable.Get(code))
			.Where(hole => hole != null)
			.Select(hole => hole.GetHolelabel())
			.ToList();
		return string.Join(" / ", labels.ToArray());
	}
}
