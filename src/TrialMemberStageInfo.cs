using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// A character's progress in the trial: the stage it is on and the trophies it holds.
/// </summary>
public class TrialMemberStageInfo
{
	public CharacterInfo characterInfo;

	public int stageNumber;

	public int trophyCount;
}
