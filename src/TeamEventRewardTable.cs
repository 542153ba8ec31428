/// <summary>
/// Builds the team event reward table. A row with a non-zero code becomes one entry with its team
/// event code, target type and value, and master reward name.
/// </summary>
public class TeamEventRewardTable : TableBase<TeamEventRewardTable, TEAM_EVENT_REWARD_DATA>
{
	protected override void AddData(FieldReader reader)
	{
		TEAM_EVENT_REWARD_DATA d = new TEAM_EVENT_REWARD_DATA();
		d.code = reader.Read_int("code");
		if (d.code == 0)
		{
			return;
		}
		d.teamEventCode = reader.Read_int("teamEventCode");
		d.targetType = reader.Read_int("targetType");
		d.targetValue = reader.Read_int("targetValue");
		d.masterRewardName = reader.Get("masterRewardName");
		Add(d);
	}
}
