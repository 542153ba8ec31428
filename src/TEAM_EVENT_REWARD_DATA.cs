/// <summary>
/// Team event reward row that resolves its reward by name through RewardTable, getting null when no
/// name matches.
/// </summary>
[System.Serializable]
public class TEAM_EVENT_REWARD_DATA : DATA {
    public int teamEventCode;
    public int targetType;
    public int targetValue;
    public string masterRewardName;

    public REWARD_DATA GetRewardData() {
        return MasterDataManager.Instance.Get<RewardTable>().Get(masterRewardName);
    }
}
