/// <summary>
/// A team event row that adds no members to DATA.
/// </summary>
[System.Serializable]
public class TEAM_EVENT_DATA : DATA
{
}
