/*
 * Fills one hole-set button from its data: the name label, then each hole's label and par, then
 * difficulty icons. Init must run first, because the click handler and SetSelectFrame read the
 * stored hole-set data. A parent's onClick callback receives that data, and a code comparison
 * turns the selection frame on or off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class HoleSelectButton : MonoBehaviour {
	[SerializeField] GameObject questionObject;
	[SerializeField] GameObject questionDifficultyObject;
	[SerializeField] UISprite backgroundSprite;
	[SerializeField] UIButton holesetButton;
	[SerializeField] UIButtonScale uiButtonScale;
	[SerializeField] UILabel holesetLabel;

	[SerializeField]
	List<GameObject> difficulties;

	[SerializeField]
	GameObject selectFrame;

	[SerializeField]
	List<RealtimeHoleInfomation> holeInfoList;

	private REALTIME_HOLE_SET_DATA realtimeHoleSetData;

	public void Init(REALTIME_HOLE_SET_DATA realtimeHoleSetData, Action<REALTIME_HOLE_SET_DATA> onClick)
	{
		this.SetHoleSetInfo(realtimeHoleSetData);

		//ボタン押したときのイベントを設定
		EventDelegate.Add(holesetButton.onClick , delegate()
		{
			// Passes the stored field, so the callback gets the data last given to SetHoleSetInfo.
			onClick(this.realtimeHoleSetData);
		});
	}

	//ホールセットの情報を外からセットされた時に叩かれる
	private void SetHoleSetInfo(REALTIME_HOLE_SET_DATA realtimeHoleSetData)
	{
		this.realtimeHoleSetData = realtimeHoleSetData;
		
		this.holesetLabel.text = realtimeHoleSetData.name;

		// Random sets show only their name; hole entries and difficulty icons keep their scene
		// state.
		if (realtimeHoleSetData.random) return;

		var realtimeHoleData = realtimeHoleSetData.RealtimeHoleData();
		var masterHoleTable = MasterDataManager.Instance.Get<HoleTable>();

		foreach (var tuple in realtimeHoleData
			.GetHoleLabelList()
			.Select((v, i) => new {v, i})) {

			var holeLabel = tuple.v;
			var holePar = masterHoleTable.Get(realtimeHoleData.master_hole_codes[tuple.i]).par;

			// Labels beyond the number of hole info slots are dropped, e.g. 9 labels with 3 slots
			// fill only slots 0 to 2.
			if(holeInfoList.Count <= tuple.i) break;
			holeInfoList[tuple.i].SetHoleInfo(holeLabel, holePar);
		}

		// Difficulty N activates the first N icons, e.g. 3 lights indices 0, 1 and 2, so
		// difficulty must not exceed the icon count.
		for (int i = 0; i < realtimeHoleSetData.difficulty; i ++ )
		{
			this.difficulties[i].SetActive(true);
		}
	}

	public void SetSelectFrame(int code)
	{
		// Exactly the button whose set code matches shows the frame; every other button hides it.
		var isSelect = (code == this.realtimeHoleSetData.code);
		this.selectFrame.SetActive(isSelect);
	}

	public void EnableButton()
	{
		holesetButton.enabled = true;
		uiButtonScale.enabled = true;
	}
}
