/*
 * Loads a character's stamp list once, on the first enable after a nonzero id is set, and fills
 * the icon grid and the count label from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using IxreLix.Network;

public class ProfileStampPanel : MonoBehaviour
{
	[SerializeField]
	private ProfileStampGrid grid;

	[SerializeField]
	private ProfileCountLabel countLabel;

	private int characterId;

	private bool wasSetup;

	public void SetInfo (int characterId)
	{
		this.characterId = characterId;
	}

	private void OnEnable ()
	{
		Setup();
	}

	private void Setup ()
	{
		if (characterId == 0 || wasSetup) {
			return;
		}
		// Set before the async load starts, so re-enabling the panel during or after the load does
		// not start a second one.
		wasSetup = true;
		StampAPIHelper.LoadStampList(characterId, delegate(List<StampInfo> stampInfoList,int maxExistStampCount) {
			IEnumerable<string> texturePathList = from s in stampInfoList
			select s.IconPath;
			grid.Setup(texturePathList);
			countLabel.Setup(stampInfoList.Count, maxExistStampCount);
		});
	}
}
