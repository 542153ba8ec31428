/*
 * Cycles a GachaLineupDisplay through a list of entries set in the inspector. Start adds an event
 * at the end of this object's animation clip that calls AnimationFinishedEvent, and shows the
 * first entry. Each time the clip ends, the index advances, and the entry's male or female item is
 * shown according to the player's gender.
 */
using UnityEngine;



using System.Collections.Generic;

using System;

using IxreLix.Network;

public class GachaLineupRoot : MonoBehaviour
{
	[SerializeField]
	private GachaLineupDisplay gachaLineupDisplay;
	[SerializeField]
	private List<GachaLineupDisplayData> lineupDisplayList;

	[Serializable]
	private class GachaLineupDisplayData
	{
		public int itemIdMale = 0;
		public int itemIdFemale = 0;
		public int skillLv = 0;
	}

	private int displayIndex = 0;

	private void Start()
	{
		// The clip comes from the object's legacy Animation component, and the event is placed at
		// the clip's full length.
		AnimationClip clip = this.gameObject.animation.clip;
		if(clip != null)
		{
			var animationEvent = new AnimationEvent();
			animationEvent.functionName = "AnimationFinishedEvent";
			animationEvent.time = clip.length;
			clip.AddEvent(animationEvent);
		}
		this.SetLineupDisplay();
	}

	private void AnimationFinishedEvent()
	{
		// The index wraps around: with 3 entries it runs 0, 1, 2, 0.
		displayIndex = (displayIndex + 1) % lineupDisplayList.Count;
		SetLineupDisplay();
	}

	private void SetLineupDisplay()
	{
		GachaLineupDisplayData displayData = lineupDisplayList[displayIndex];

		GENDER gender = (GENDER)WebAPIManager.GetInstance().CharacterInfo.Gender;
		int itemId = (gender == GENDER.MALE)
			? displayData.itemIdMale
			: displayData.itemIdFemale;
		gachaLineupDisplay.UpdateInfo(itemId, displayData.skillLv);
	}
}
