using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scrolling table of the shot curves the player's control allows, one button (CurveTypeSelectReceiver)
/// each. A tap on a button (or on the screen, for the last one centred) sets the curve: the HUD hears
/// OnChangeShotCurveType and CloseCurveTypeTable.
/// </summary>
public class CurveTypeTableUI : MonoBehaviour
{
	[SerializeField]
	private GameObject curveButtonPrefab;

	private UIGrid grid;
	private UIScrollView table;
	private SpringPanel spring;
	private UICenterOnChild centerChild;
	private readonly List<CurveTypeSelectReceiver> buttons = new List<CurveTypeSelectReceiver>();
	private GolfPlayer player;

	/// <summary>The button centred last (null before any).</summary>
	public CurveTypeSelectReceiver LastSelect { get; private set; }

	private void Awake()
	{
		grid = GetComponentInChildren<UIGrid>();
		table = GetComponentInChildren<UIScrollView>();
		spring = GetComponentInChildren<SpringPanel>();
		centerChild = GetComponentInChildren<UICenterOnChild>();
		centerChild.onFinished = OnCenteredFinish;
	}

	public bool IsScroll()
	{
		return spring != null && spring.enabled;
	}

	public void StopScroll()
	{
		spring.strength = 100;
	}

	/// <summary>Message from the HUD: the table for the player, centred on the curve in use.</summary>
	private void ShowCurveTypeTable(GolfPlayer player)
	{
		this.player = player;
		buttons.ForEach(b => NGUITools.Destroy(b.gameObject));
		buttons.Clear();
		List<SHOT_CURVE_DATA> curves = MasterDataManager.Instance.Get<ShotCurveTable>().All().Where(c => c.IsAllowed(player.Control)).ToList();
		for (int i = 0; i < curves.Count; i++)
		{
			CurveTypeSelectReceiver button = NGUITools.AddChild(grid.gameObject, curveButtonPrefab).GetComponent<CurveTypeSelectReceiver>();
			button.selectIndex = i;
			button.ShotCurveType = curves[i];
			buttons.Add(button);
		}
		grid.Reposition();
		LastSelect = buttons.FirstOrDefault(b => b.ShotCurveType == player.ShotCurveType);
		int index = LastSelect == null ? 0 : LastSelect.selectIndex;
		SpringPanel.Begin(table.gameObject, new Vector3(-grid.cellWidth * index, 0f), 13f);
	}

	private void OnCenteredFinish()
	{
		if (centerChild.centeredObject == null)
		{
			return;
		}
		CurveTypeSelectReceiver button = centerChild.centeredObject.GetComponentInChildren<CurveTypeSelectReceiver>();
		if (button != null)
		{
			LastSelect = button;
		}
		spring.enabled = false;
	}

	/// <summary>Message from a button (or the screen): the curve at that index is chosen.</summary>
	private void OnClickTableButton(int index)
	{
		if (index < 0 || index >= buttons.Count)
		{
			return;
		}
		SHOT_CURVE_DATA curve = buttons[index].ShotCurveType;
		SendMessageUpwards("OnChangeShotCurveType", curve);
		if (player != null)
		{
			player.UpdateEstimatedLandingPoint();
		}
		SendMessageUpwards("CloseCurveTypeTable");
	}
}
