using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Eagle.Realtime;

/// <summary>
/// The room's hole-set choice: one HoleSelectButton per hole set of the realtime mode being played
/// (instant or normal). The buttons stay as the prefab has them until the master client's UI
/// enables them; the selected set shows its frame.
/// </summary>
public class HoleSelectPanel : MonoBehaviour {

	[SerializeField] private HoleSelectButton holeSelectButtonPrefab;
	[SerializeField] private UIGrid grid;

	private List<HoleSelectButton> buttons = new List<HoleSelectButton>();

	/// <summary>
	/// Builds the buttons; onClick gets the set data of a clicked button.
	/// </summary>
	public void Init(int realtimeHoleSetCode, Action<REALTIME_HOLE_SET_DATA> onClick) {
		foreach (HoleSelectButton button in buttons) {
			Destroy(button.gameObject);
		}
		buttons.Clear();

		bool isInstant = RealtimeManager.Instance.IsInstant();
		RealtimeHoleSetTable table = MasterDataManager.Instance.Get<RealtimeHoleSetTable>();
		foreach (REALTIME_HOLE_SET_DATA data in table.All().Where(d => d.Visible(isInstant))) {
			HoleSelectButton button = NGUITools.AddChild(grid.gameObject, holeSelectButtonPrefab.gameObject).GetComponent<HoleSelectButton>();
			button.Init(data, onClick);
			buttons.Add(button);
		}
		grid.repositionNow = true;
		UpdatedSelectHole(realtimeHoleSetCode);
	}

	public void EnableButtons() {
		buttons.ForEach(button => button.EnableButton());
	}

	/// <summary>
	/// Only the button of the given set shows its selection frame.
	/// </summary>
	public void UpdatedSelectHole(int realtimeHoleSetCode) {
		buttons.ForEach(button => button.SetSelectFrame(realtimeHoleSetCode));
	}
}
