/*
 * Nightmare stage flow: StartHole only logs an analytics event and calls back at once, while
 * FinishHole reports the hole record and, when that completes, replaces the course HUD with a
 * newly instantiated nightmare result screen.
 */
using UnityEngine;

using IxreLix.Network;

public class GolfCourseNightmareMode : GolfCourseGameMode {
	public override void StartHole (System.Action onFinished) {
		GoogleAnalytics.Instance.TrackEvent ("GolfPlay", "Nightmare", characterHoleInfo.NightmareStageHoleData.code.ToString (), 0);

		// A null callback is tolerated here.
		if (onFinished != null) { onFinished (); }
	}

    public override void FinishHole()
    {
        var record = scorerer.GetHoleRecord();
        var playRecord = record.PlayRecord(characterHoleInfo);

        characterHoleInfo.FinishNightmareHole(scorerer.GetHoleRecord(), playRecord, () =>
        {
            controller.GolfCourseHUD.gameObject.SetActive(false);

            var go = Object.Instantiate(Resources.Load("UIs/GolfCourseHUD/NightmareResultHUD")) as GameObject;
            var nightmareResultHUD = go.GetComponent<NightmareResultHUD>();
            nightmareResultHUD.Show();
        });
    }

    public override void SavePlayRecord() {}
}
