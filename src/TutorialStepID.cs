/// <summary>
/// The tutorial's steps in the order the player goes through them; a step's number is what
/// SaveTutorialProgress reports.
/// </summary>
public enum TutorialStepID
{
	GuideToTheHole3,
	FreeGacha,
	RareGacha,
}
