using Eagle;
using IxreLix.Network;
using UnityEngine;

/// <summary>
/// The replay battle's matching (scene ReplayBattleMatching, reached with the loading overlay kept up): the
/// hole registered before it is played against its recorded opponent. A replay battle asks the server for
/// the opponent's play of the hole (CharacterHoleInfo.StartReplayBattle), which loads the course; a trial
/// stage, whose opponent came with its confirmation, goes on to its course.
/// </summary>
public class ReplayBattleMatchingController : MonoBehaviour
{
	void Start()
	{
		CharacterHoleInfo holeInfo = SharedObjectManager.Get<CharacterHoleInfo>();
		// The scene closes the overlay that brought it; until then no other scene can be loaded.
		SceneSelector.CloseNowLoading();
		if (GameMode.IsReplayBattle)
		{
			holeInfo.StartReplayBattle();
		}
		else
		{
			SceneSelector.LoadTrialStageGolfCourse(holeInfo);
		}
	}
}
