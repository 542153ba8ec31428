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
		int characterId = WebAPIManager.GetInstance().UserInfo.SelectedCharacterId;
		HoleSetTable holeSetTable = MasterDataManager.Instance.Get<HoleSetTable>();
		foreach (REPLAY_BATTLE_HOLE_SET_DATA data in MasterDataManager.Instance.Get<ReplayBattleHoleSetTable>().All())
		{
			HOLE_SET_DATA holeSet = holeSetTable.Get(data.code);
			CharacterHoleInfo holeInfo = new CharacterHoleInfo(characterId, holeSet.master_hole_code[0], null, null);
			holeInfo.HoleSetCode = holeSet.code;
			GameObject button = NGUITools.AddChild(grid.gameObject, holeSetButtonPrefab);
			button.name = "Hole Set " + holeSet.code;
			button.GetComponentInChildren<UILabel>().text = holeInfo.GetHoleSetDescription();
			EventDelegate.Add(button.GetComponent<UIButton>().onClick, () => CreateReplayBattle(holeInfo));
		}
		grid.repositionNow = true;
	}

	void CreateReplayBattle(CharacterHoleInfo holeInfo)
	{
		WebAPI webAPI = WebAPIManager.GetInstance().WebAPI;
		var task = webAPI.Interface.CreateReplayBattleAsync(holeInfo.CharacterId, holeInfo.HoleSetCode).OnComplete(t =>
		{
			if (t.IsCompleted)
			{
				holeInfo.ReplayBattleId = t.Result.ReplayBattleId;
				SharedObjectManager.Register(holeInfo);
				SceneSelector.LoadReplayBattleMatching((int)ReplayBattleType.ReplayBattle);
			}
		});
		webAPI.StartTask(task, () => CreateReplayBattle(holeInfo));
	}

	void OnAndroidBackButton(AndroidBackListener listener)
	{
		listener.EventReceived = true;
		SceneSelector.LoadMainMenu();
	}
}
