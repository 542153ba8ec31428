/*
 * Play builds two slot reels that stop on the drawn entries, shows the panel, plays its intro
 * tween and spins both reels. When the tween finishes, the drawn gimmick's description from the
 * master table appears. Close runs the stored finish action, which hides the panel and then calls
 * the caller's callback, unless DisableProceed has cleared it. Each time the panel is enabled, the
 * drum object is hidden once the particle system stops.
 */
using System.Linq;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

public class GimmickRoulette : MonoBehaviour
{
	[SerializeField] SlotDrum gimmickDrum;
	[SerializeField] SlotDrum targetDrum;
	[SerializeField] UIPlayTween uiPlayTween;
	[SerializeField] ParticleSystem particle;
	[SerializeField] GameObject drumObject;
	[SerializeField] GameObject descriptionObject;
	[SerializeField] GimmickDescription description;

	Action onFinishedAction;
	int gimmickCode;

	public void Play(List<string> targetLotteryList, string drewTarget,
	                 List<int> gimmickLotteryList, int drewGimmickCode,
	                 Action onFinished = null)
	{
		// The drawn code and target must be in their lists, because their index picks the winning
		// reel item.
		gimmickDrum.CreateReel(GimmickReelLabelList(gimmickLotteryList), gimmickLotteryList.IndexOf(drewGimmickCode));
		targetDrum.CreateReel(targetLotteryList, targetLotteryList.IndexOf(drewTarget));
		gimmickCode = drewGimmickCode;
		onFinishedAction = () =>
		{
			Hide();
			onFinished?.Invoke();
		};

		gameObject.SetActive(true);
		// EventDelegate.Set replaces earlier listeners, so repeated plays do not stack description
		// calls.
		EventDelegate.Set(uiPlayTween.onFinished, showDescription);
		uiPlayTween.Play(true);
		gimmickDrum.RollDrum();
		targetDrum.RollDrum();
	}

	public void Close()
	{
		onFinishedAction?.Invoke();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
		descriptionObject.SetActive(false);
	}

	public void DisableProceed()
	{
		onFinishedAction = null;
	}

	void showDescription()
	{
		var gimmick = MasterDataManager.Instance.Get<GimmickTable>().Get(gimmickCode);
		description.Play(gimmick.description);
		descriptionObject.SetActive(true);
	}

	List<string> GimmickReelLabelList(IList<int> lotteryList)
	{
		return lotteryList.Select(c => MasterDataManager.Instance.Get<GimmickTable>().Get(c).name).ToList();
	}

	void OnEnable()
	{
		StartCoroutine(WaitForFinishParticleSystem(particle, () =>
		{
			drumObject.SetActive(false);
		}));
	}

	IEnumerator WaitForFinishParticleSystem(ParticleSystem particleSystem, Action onFinish)
	{
		while (particleSystem.IsAlive())
		{
			yield return null;
		}
		onFinish();
	}
}
