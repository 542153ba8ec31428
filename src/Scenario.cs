using System;
using System.Collections.Generic;

/// <summary>
/// Plays a scenario of the ScenarioTable: the rows of that name in table order, each one NPC window
/// (value is its NPCWindowTable id) shown after the last one is answered. A "YesNo" row branches: its
/// answer plays the scenario named in yes_event or no_event in place of the rows after it (an empty
/// name goes on with them). onFinished (may be null) runs when the last window is answered, at once
/// for a scenario with no rows.
/// </summary>
public static class Scenario
{
	public const string WindowTypeYesNo = "YesNo";

	public static void Play(string scenarioName, Action onFinished)
	{
		List<SCENARIO_DATA> steps = MasterDataManager.Instance.Get<ScenarioTable>().GetScenario(scenarioName);
		PlayStep(steps, 0, onFinished);
	}

	private static void PlayStep(List<SCENARIO_DATA> steps, int index, Action onFinished)
	{
		if (index >= steps.Count)
		{
			if (onFinished != null)
			{
				onFinished();
			}
			return;
		}

		SCENARIO_DATA step = steps[index];
		Action next = () => PlayStep(steps, index + 1, onFinished);
		CommonNPCWindow window = CommonNPCWindow.Open(int.Parse(step.value));
		if (step.window_type == WindowTypeYesNo)
		{
			window.OnYes += Branch(step.yes_event, next, onFinished);
			window.OnNo += Branch(step.no_event, next, onFinished);
		}
		else
		{
			window.OnYes += next;
			window.OnNo += next;
		}
	}

	private static Action Branch(string scenarioName, Action next, Action onFinished)
	{
		if (string.IsNullOrEmpty(scenarioName))
		{
			return next;
		}
		return () => Play(scenarioName, onFinished);
	}
}
