using System;

/// <summary>
/// A player rank (class; code = the rank) and the sprite of its rank icon.
/// </summary>
[Serializable]
public class PLAYER_RANK_DATA : DATA
{
	public string icon_name;

	public string GetIconName()
	{
		return icon_name;
	}
}
