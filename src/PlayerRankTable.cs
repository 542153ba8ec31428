using System.Collections.Generic;

public class PlayerRankTable : TableBase<PlayerRankTable, PLAYER_RANK_DATA>
{
	/// <summary>The row of the rank, or null for a rank the table does not have.</summary>
	public static PLAYER_RANK_DATA GetRankData(int rank)
	{
		return MasterDataManager.Instance.Get<PlayerRankTable>().Get(rank);
	}

	/// <summary>The rank's icon sprite name; empty for a rank the table does not have.</summary>
	public static string GetRankIconName(int rank)
	{
		PLAYER_RANK_DATA rankData = GetRankData(rank);
		return rankData == null ? string.Empty : rankData.GetIconName();
	}

	private void _unusedAOTHint()
	{
		var l = new SortedList<int, PLAYER_RANK_DATA>() ;
		l.Clear() ;
	}

	protected override void AddData(FieldReader reader)
	{
		var d = new PLAYER_RANK_DATA() ;
		d.code = reader.Read_int("code") ;

		// Rows with a zero or negative code are skipped.
		if(d.code <= 0)
		{
			return ;
		}

		d.icon_name = reader.Get("icon_name") ;
		Add(d) ;
	}
}
