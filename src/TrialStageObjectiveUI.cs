/*
 * One objective row with a sub-object for each objective kind. Each Setup method turns all
 * sub-objects off, enables its own and stores the target, so an element shows one objective.
 * Update methods return early unless their own sub-object is active, which lets the list push
 * every update to every element. Results go to the active sub-object as a ShowResult message with
 * a bool. For play points, distance and rings the bool means reached; for bunker, fairway and nice
 * shot it means failed.
 */
using System.Linq;
using UnityEngine;

public class TrialStageObjectiveUI : MonoBehaviour
{
	public TrialStageObjectiveListUI Root;

	[SerializeField] GameObject playPoint; //プレイポイント

	[SerializeField] CountDownTimerUI time; //タイム

	[SerializeField] GameObject ring; //ターゲットリング

	[SerializeField] GameObject yard; //残り距離

	[SerializeField] GameObject bunker; //バンカーショット

	[SerializeField] GameObject fairway; //フェアウェイキープ

	[SerializeField] GameObject niceShot; //ナイスショット

	[SerializeField] string playPointFormat;

	[SerializeField] string ringFormat;

	/// <summary>
	/// CountDownTimerUI also uses this colour when time has run out.
	/// </summary>
	public static readonly Color GiveupColor = new Color32(255, 182, 235, 255);

	int targetPlayPoint;

	HoleRingRoot holeRingRoot;

	[SerializeField] UILabel playPointLabel;

	[SerializeField] UILabel ringLabel;

	int targetYard;

	[SerializeField] UILabel targetYardLabel;

	void OnDestroy()
	{
		// Removes the ring hit handler added in SetupHoleRing.
		if (holeRingRoot)
		{
			holeRingRoot.onHitHoleRing -= OnHitRing;
		}
	}

	void DisableAll()
	{
		playPoint.SetActive(false);
		time.gameObject.SetActive(false);
		ring.SetActive(false);
		yard.SetActive(false);
		bunker.SetActive(false);
		fairway.SetActive(false);
		niceShot.SetActive(false);
	}

	public void SetupPlayPoint(int targetPlayPoint)
	{
		this.targetPlayPoint = targetPlayPoint;

		DisableAll();
		playPoint.SetActive(true);
		// Starts from 0 earned, so the full target is shown.
		UpdatePlayPoint(0);
	}

	public void UpdatePlayPoint(int currentPlayPoint)
	{
		if (!playPoint.activeSelf) { return; }
		// The remainder floors at 0: a target of 500 with 620 earned shows 0 and reports success.
		var remainPoint = Mathf.Max(targetPlayPoint - currentPlayPoint, 0);
		playPointLabel.text = string.Format(playPointFormat, remainPoint);

		playPoint.SendMessage("ShowResult", remainPoint == 0, SendMessageOptions.DontRequireReceiver);
	}

	public void SetupTimer(CountDownTimer timer, float limit)
	{
		DisableAll();
		time.gameObject.SetActive(true);
		time.SetupTimer(timer, limit);
	}

	public void SetupHoleRing(HoleRingRoot holeRingRoot)
	{
		this.holeRingRoot = holeRingRoot;
		holeRingRoot.onHitHoleRing += OnHitRing;

		DisableAll();
		ring.SetActive(true);
		UpdateHoleRing();
	}

	public void SetupShotDistance(int targetYard)
	{
		this.targetYard = targetYard;

		DisableAll();
		yard.SetActive(true);
		targetYardLabel.text = targetYard + "y";
	}

	public void UpdateShotDistance(int shotYard)
	{
		if (!yard.activeSelf) { return; }
		// Success means the longest shot is at least the target yards.
		yard.SendMessage("ShowResult", shotYard >= targetYard, SendMessageOptions.DontRequireReceiver);
	}

	public void SetupNoBunker()
	{
		DisableAll();
		bunker.SetActive(true);
	}

	public void UpdateNoBunker(bool failed)
	{
		if (!bunker.activeSelf) { return; }
		bunker.SendMessage("ShowResult", failed, SendMessageOptions.DontRequireReceiver);
	}

	public void SetupFairwayKeep()
	{
		DisableAll();
		fairway.SetActive(true);
	}

	public void UpdateFairwayKeep(bool failed)
	{
		if (!fairway.activeSelf) { return; }
		fairway.SendMessage("ShowResult", failed, SendMessageOptions.DontRequireReceiver);
	}

	public void SetupAllNiceShot()
	{
		DisableAll();
		niceShot.SetActive(true);
	}

	public void UpdateAllNiceShot(bool failed)
	{
		if (!niceShot.activeSelf) { return; }
		niceShot.SendMessage("ShowResult", failed, SendMessageOptions.DontRequireReceiver);
	}

	void OnHitRing(HoleRing _)
	{
		UpdateHoleRing();
	}

	void UpdateHoleRing()
	{
		if (!ring.activeSelf) { return; }
		// The label is filled with the hit count, then the total ring count, through ringFormat.
		ringLabel.text = string.Format(ringFormat, holeRingRoot.HitNum(), holeRingRoot.GetRingNum());
		ring.SendMessage("ShowResult", holeRingRoot.IsHitAllRings(), SendMessageOptions.DontRequireReceiver);
	}
}
