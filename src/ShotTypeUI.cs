using UnityEngine;

/// <summary>
/// The label over the ball after the impact (the HUD's "Shot Type UI"): "NICE SHOT" or "AUTO PUTT"
/// ("OnNiceShot", "OnAutoPut"), hidden after its time (the HUD's OnShotTypeLabelFinished).
/// </summary>
public class ShotTypeUI : MonoBehaviour
{
	[SerializeField]
	private UISprite typeSprite;
	[SerializeField]
	private float showTime = 1.5f;

	private void OnNiceShot()
	{
		Show("shot nice");
	}

	private void OnAutoPut()
	{
		Show("shot auto putt");
	}

	private void Show(string spriteName)
	{
		typeSprite.spriteName = spriteName;
		CancelInvoke("Finish");
		Invoke("Finish", showTime);
	}

	private void Finish()
	{
		SendMessageUpwards("OnShotTypeLabelFinished");
	}
}
