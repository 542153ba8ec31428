/// <summary>
/// Holes of the game's courses.
/// </summary>
public static class Hole
{
	/// <summary>
	/// SharedObjectManager key of the character's unlocked holes (a List&lt;CharacterHoleInfo&gt;).
	/// </summary>
	public const string sharedKeyUnlockHoleList = "UnlockHoleList";
}
