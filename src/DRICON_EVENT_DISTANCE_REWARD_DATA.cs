/// <summary>
/// A drive-contest reward: the distance to reach and the reward it gives.
/// </summary>
[System.Serializable]
public class DRICON_EVENT_DISTANCE_REWARD_DATA : DATA
{
	public int distance_yards;
	public string master_reward_name;

	/// <summary>Null if the name matches no reward.</summary>
	public REWARD_DATA GetRewardData()
	{
		return MasterDataManager.Instance.Get<RewardTable>().Get(master_reward_name);
	}
}
