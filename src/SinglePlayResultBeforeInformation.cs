/// <summary>
/// The character's level, experience and storage before a play's result was applied, so a result
/// screen can show the change from these to the current values.
/// </summary>
public class SinglePlayResultBeforeInformation
{
	public int Level { get; private set; }

	public int Experience { get; private set; }

	public int MaxStorage { get; private set; }

	public SinglePlayResultBeforeInformation(int level, int experience, int maxStorage)
	{
		Level = level;
		Experience = experience;
		MaxStorage = maxStorage;
	}
}
