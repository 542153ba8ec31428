using Eagle;
using IxreLix.Network;
using UnityEngine;

/// <summary>
/// The replay battle's hole-set choice (scene ReplayHoleSetSelect): one button per hole set the master data
/// offers for replay battles (ReplayBattleHoleSetTable), showing the set's name and holes. A tap creates the
/// battle with the server and goes on to the matching, at the set's first hole. The back key returns to the
/// main menu.
/// </summary>
public class ReplayHoleSetSelectController : MonoBehaviour
{
	[SerializeField] GameObject holeSetButtonPrefab;

	[SerializeField] UIGrid grid;

	void Start()
	{
		HoleSetTable holeSetTable = MasterDataManager.Instance.Get<HoleSetTable>();
		foreach (REPLAY_BATTLE_HOLE_SET_DATA data in MasterDataManager.Instance.Get<ReplayBattleHoleSetTable>().All())
		{
			HOLE_SET_DATA holeSet = holeSetTable.Get(data.code);
			GameObject button = NGUITools.AddChild(grid.gameObject, holeSetButtonPrefab);
			button.name = "Hole Set " + holeSet.code;
			button.GetComponentInChildren<UILabel>().text = holeSet.set_name.NewLineToSpace() + "\n" + holeSet.HoleListText();
			EventDelegate.Add(button.GetComponent<UIButton>().onClick, () => CreateReplayBattle(holeSet));
		}
		grid.repositionNow = true;
	}

	void CreateReplayBattle(HOLE_SET_DATA holeSet)
	{
		WebAPIManager manager = WebAPIManager.GetInstance();
		int characterId = manager.UserInfo.SelectedCharacterId;
		var task = manager.WebAPI.Interface.CreateReplayBattleAsync(characterId, holeSet.code).OnComplete(t =>
		{
			if (t.IsCompleted)
			{
				CharacterHoleInfo holeInfo = new CharacterHoleInfo(characterId, holeSet.master_hole_code[0], null, null);
				holeInfo.HoleSetCode = holeSet.code;
				holeInfo.ReplayBattleId = t.Result.ReplayBattleId;
				SharedObjectManager.Register(holeInfo);
				SceneSelector.LoadReplayBattleMatching((int)ReplayBattleType.ReplayBattle);
			}
		});
		manager.WebAPI.StartTask(task, () => CreateReplayBattle(holeSet));
	}

	void OnAndroidBackButton(AndroidBackListener listener)
	{
		listener.EventReceived = true;
		SceneSelector.LoadMainMenu();
	}
}
