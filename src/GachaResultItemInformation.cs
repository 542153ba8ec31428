/*
 * Shows the rarity effect for one drawn item. SetItemInfo loads a child prefab chosen by the
 * item's rarity, hands the item to its GachaResultRarity and starts that animation. The sound
 * setters and SetAnimationFinish forward to gachaResultRarity, so they need SetItemInfo first
 * unless that field is set otherwise. IsAnimationFinished reads the loaded prefab's animation,
 * which SetItemInfo creates.
 */
using UnityEngine;



using System.Collections.Generic;


using Sounds;

using Eagle.UI;

using IxreLix.Network;

public class GachaResultItemInformation : MonoBehaviour
{
	GameObject rarityPrefab;

	public int Rarity
	{
		get;
		private set;
	}

	public GachaResultRarity gachaResultRarity;

	public SoundLoader fireworks
	{
		set
		{
			gachaResultRarity.fireworks = value;
		}
	}

	public SoundLoader stars
	{
		set
		{
			gachaResultRarity.stars = value;
		}
	}

	public Dictionary<int,SoundLoader> alchemyRareSecondDict
	{
		set
		{
			gachaResultRarity.alchemyRareSecondDict = value;
		}
	}

	public bool IsAnimationFinished
	{
		get
		{
			return !rarityPrefab.animation.isPlaying;
		}
	}

	public void SetItemInfo(CharacterItemInfo item)
	{
		Rarity = item.GetItemData().rarity;

		// The prefab path ends in the rarity number, so rarity 3 loads "UIs/GachaHUD/rare/Rare3".
		rarityPrefab = UIBehaviour.LoadChildUIFromPath(transform, "UIs/GachaHUD/rare/Rare" + Rarity.ToString());

		gachaResultRarity = rarityPrefab.GetComponent<GachaResultRarity>();

		gachaResultRarity.SetItemInfo(item);
		
		gachaResultRarity.PlayAnimation();

		// The prefab is activated after its animation has been started.
		rarityPrefab.SetActive(true);
	}

	public void SetAnimationFinish()
	{
		gachaResultRarity.SetAnimationFinish();
	}
}
