namespace IxreLix.Network
{
	/// <summary>
	/// What a ranking (ListRanking's rankingType) is ordered by. Only the tournament points of an event
	/// (EventHUD) are named; the value 0 lies outside RANKING_TYPE's 1 to 7.
	/// </summary>
	public enum RANKING_ORDERING
	{
		TOURNAMENT_POINT,
	}
}
