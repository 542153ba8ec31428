/*
 * Builds the ranking reward table. A row with a positive code becomes one entry holding its event
 * type and event code, the rank range from upperRank to lowerRank, and the name of its master
 * reward.
 */
using System.Collections.Generic;

public class RankingRewardTable : TableBase<RankingRewardTable, RANKING_REWARD_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, RANKING_REWARD_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new RANKING_REWARD_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.eventType = reader.Read_int("eventType") ;
		d.eventCode = reader.Read_int("eventCode") ;
		d.upperRank = reader.Read_int("upperRank") ;
		d.lowerRank = reader.Read_int("lowerRank") ;
		d.masterRewardName = reader.Get("masterRewardName") ;
		Add(d) ;
	}
}
