using System.Collections.Generic;
using System.Linq;

public class NPCWindowTable : TableBase<NPCWindowTable, NPC_WINDOW_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, NPC_WINDOW_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new NPC_WINDOW_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.message = reader.Get("message") ;
		d.is_tips = reader.Read_intbool("is_tips") ;
		Add(d) ;
	}

	/// <summary>
	/// The code of a tip picked at random, other than prevTipsId (the tip shown last) while there is
	/// another one to show; -1 when the table has no tips.
	/// </summary>
	public int GetRandomTipsId(int prevTipsId)
	{
		List<int> tipsIds = list.Values.Where(d => d.is_tips).Select(d => d.code).ToList();
		if (tipsIds.Count > 1)
		{
			tipsIds.Remove(prevTipsId);
		}
		if (tipsIds.Count == 0)
		{
			return -1;
		}
		return tipsIds[UnityEngine.Random.Range(0, tipsIds.Count)];
	}
}
