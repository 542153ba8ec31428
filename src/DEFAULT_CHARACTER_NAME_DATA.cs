using System;

/// <summary>
/// A name a character can get without the player typing one; gender -1 suits both genders.
/// </summary>
[Serializable]
public class DEFAULT_CHARACTER_NAME_DATA : DATA
{
	public int gender ;
	public string name ;
}
