using System;
using Eagle;

/// <summary>
/// The scenario told on the main menu after a trial stage: the stage mode registers the stage's
/// number and its outcome (TrialStageResultData.GetStateString) under these keys, and MainMenuEvent
/// plays the ScenarioTable scenario "TrialStage{number}_{state}" once, if the table has it.
/// </summary>
public static class TrialStageScenario
{
	public static readonly string SharedObjectStageNumberKey = "TRIAL_STAGE_SCENARIO_STAGE_NUMBER";

	public static readonly string SharedObjectStateKey = "TRIAL_STAGE_SCENARIO_STATE";

	/// <summary>
	/// Plays the scenario of the last trial stage played, then runs next (may be null); without a
	/// stage played since the last call, next runs at once.
	/// </summary>
	public static void MainMenuEvent(Action next)
	{
		object stageNumber = SharedObjectManager.Get(SharedObjectStageNumberKey);
		string state = SharedObjectManager.Get(SharedObjectStateKey) as string;
		SharedObjectManager.Unregister(SharedObjectStageNumberKey);
		SharedObjectManager.Unregister(SharedObjectStateKey);
		if (stageNumber == null || state == null)
		{
			if (next != null)
			{
				next();
			}
			return;
		}
		Scenario.Play(string.Format("TrialStage{0}_{1}", stageNumber, state), next);
	}
}
