using System;

/// <summary>
/// A reward for a ranking result: the players ranked from upperRank to lowerRank (both included) in
/// the ranking of one event (eventType says which kind of event eventCode names; 3 is an EventTable
/// event) get the RewardTable reward masterRewardName.
/// </summary>
[Serializable]
public class RANKING_REWARD_DATA : DATA
{
	public int eventType;
	public int eventCode;
	public int upperRank;
	public int lowerRank;
	public string masterRewardName;
}
