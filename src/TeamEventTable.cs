/// <summary>
/// Builds the team event table, keeping each row whose code is non-zero.
/// </summary>
public class TeamEventTable : TableBase<TeamEventTable, TEAM_EVENT_DATA>
{
	protected override void AddData(FieldReader reader)
	{
		TEAM_EVENT_DATA d = new TEAM_EVENT_DATA();
		d.code = reader.Read_int("code");
		if (d.code == 0)
		{
			return;
		}
		Add(d);
	}
}
