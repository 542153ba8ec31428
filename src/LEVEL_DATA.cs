using System;

/// <summary>
/// A character level (code = the level): experience is the total experience a character needs to
/// reach the next level.
/// </summary>
[Serializable]
public class LEVEL_DATA : DATA
{
	public int experience;
}
