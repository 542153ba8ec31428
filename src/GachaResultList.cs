/*
 * Chooses between the normal and eleven-item icon sets. Show selects the set for the given type
 * and fills it when a list is passed. It then subscribes to that set's last-icon event and plays
 * it. When the last icon finishes, onAnimationFinished is raised and the subscription is dropped.
 * Hide resets the set chosen by the latest Show.
 */
using IxreLix.Network;

using System;

using System.Collections.Generic;

using UnityEngine;



public class GachaResultList : MonoBehaviour
{
	public enum eTYPE {
		NORMAL = 0,
		ELEVEN = 1,
	}

	public Action onAnimationFinished;

	[SerializeField]
	private GachaItemIconSet normalIconSet;

	[SerializeField]
	private GachaItemIconSet elevenIconSet;

	private Dictionary<eTYPE, GachaItemIconSet> itemIconSetDiconary = new Dictionary<eTYPE, GachaItemIconSet>();
	public eTYPE currentType;
	private GachaItemIconSet iconSet;

	private void Awake()
	{
		itemIconSetDiconary[eTYPE.NORMAL] = normalIconSet;
		itemIconSetDiconary[eTYPE.ELEVEN] = elevenIconSet;
	}


	public void Show(eTYPE type, List<CharacterItemInfo> itemList = null)
	{
		this.currentType = type;
		this.iconSet = this.itemIconSetDiconary[type];
		if(itemList != null)
		{
			iconSet.SetItems(itemList);
		}
		// Each Show adds the handler again; OnAnimationFinished removes it, and only when
		// onAnimationFinished is set.
		iconSet.onLastItemIconAnimationFinished += OnAnimationFinished;
		iconSet.Play();
	}

	public void Hide()
	{
		// Acts on the set chosen by the latest Show, so Show must have been called first.
		this.iconSet.Reset();
	}

	public void ForceFinishAnimation()
	{
	}

	private void OnAnimationFinished()
	{
		if(onAnimationFinished != null)
		{
			this.onAnimationFinished();
			this.iconSet.onLastItemIconAnimationFinished -= OnAnimationFinished;
		}
	}
}
