using System.Collections.Generic;
using IxreLix.Network;

public class LevelTable : TableBase<LevelTable, LEVEL_DATA>
{
	/// <summary>The highest level a character reaches; it has no next level.</summary>
	public static int LevelCap
	{
		get { return (int)CHARACTER.LEVEL_CAP; }
	}

	private void _unusedAOTHint()
	{
		var l = new SortedList<int, LEVEL_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new LEVEL_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.experience = reader.Read_int("experience") ;
		Add(d) ;
	}
}
