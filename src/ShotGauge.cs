using UnityEngine;
using Eagle;

/// <summary>
/// The shot gauge. Each "ChangeShotGaugeState" (the shot button) moves it on: the power pointer starts
/// rising from 0 to 1 and falling back (back at 0 the gauge is cancelled); the second press takes the
/// power, and the impact pointer then runs from the power's end through the centre to the far end (where
/// it misses by itself); the third press takes the impact. The HUD above hears OnShotGaugeStart,
/// OnSelectShotGaugePower, OnShotGaugeCancel and OnShotGaugeFinish(ShotStatus).
/// </summary>
public class ShotGauge : MonoBehaviour
{
	public enum GaugeState
	{
		Idle,
		Power,
		Impact,
		Finished,
	}

	public enum ViewMode
	{
		Shot,
		Putt,
	}

	/// <summary>The pointer that marks the impact (the "position" of ShotStatus).</summary>
	[SerializeField]
	private GameObject positionPointer;
	[SerializeField]
	private GameObject shotButton;
	/// <summary>Marks the assisted power.</summary>
	public GameObject powerAssistPointer;
	[SerializeField]
	private UISprite powerFill;
	[SerializeField]
	private UISprite niceShotRange;
	[SerializeField]
	private UILabel shotDistanceLabel;
	[SerializeField]
	private UILabel shotRateLabel;
	[SerializeField]
	private UISprite viewSprite;
	/// <summary>Width of the gauge in UI units; power 1 is at the right end.</summary>
	[SerializeField]
	private float gaugeWidth = 400f;
	/// <summary>Gauge lengths a second the pointers run.</summary>
	[SerializeField]
	private float pointerSpeed = 0.8f;

	private float power;
	private float impact;
	private bool isPowerFalling;
	private ViewMode view;

	public GaugeState State { get; private set; }

	public GameObject PositionPointer
	{
		get { return positionPointer; }
	}

	public GameObject ShotButton
	{
		get { return shotButton; }
	}

	public ViewMode View
	{
		get { return view; }
		set
		{
			view = value;
			viewSprite.spriteName = value == ViewMode.Putt ? "gauge putt" : "gauge shot";
		}
	}

	/// <summary>A fresh gauge for the player's next shot.</summary>
	public void Reset(GolfPlayer player)
	{
		State = GaugeState.Idle;
		power = 0f;
		impact = 0f;
		isPowerFalling = false;
		SetGaugeFillAmount(0f);
		SetImpactPointer(0f);
		SetPowerHint(Mathf.Clamp01(player.AssistedShotPower));
		SetNiceShotRange(GolfEngine.GetNiceShotRange(player));
		SetShotDistance(player.CurrentClub.ShotBallDistance(player.GolfBall.BallKind));
		shotRateLabel.gameObject.SetActive(false);
	}

	public void SetPowerHint(float hint)
	{
		powerAssistPointer.SetActive(true);
		Vector3 position = powerAssistPointer.transform.localPosition;
		position.x = hint * gaugeWidth;
		powerAssistPointer.transform.localPosition = position;
	}

	public void HidePowerAssistPointer()
	{
		powerAssistPointer.SetActive(false);
	}

	/// <summary>The nice-shot zone around the centre, as a share of the gauge.</summary>
	public void SetNiceShotRange(float range)
	{
		niceShotRange.width = Mathf.RoundToInt(range * 2f * gaugeWidth);
	}

	/// <summary>The club's full carry, in yards.</summary>
	public void SetShotDistance(float distance)
	{
		shotDistanceLabel.text = Mathf.RoundToInt((float)Extensions.MeterToYard(distance)).ToString() + "y";
	}

	public void SetGaugeFillAmount(float amount)
	{
		powerFill.fillAmount = amount;
	}

	/// <summary>Puts the impact pointer at a point of the impact zone (-1 to 1, 0 the centre).</summary>
	public void SetImpactPointer(float point)
	{
		Vector3 position = positionPointer.transform.localPosition;
		position.x = point * gaugeWidth * 0.5f;
		positionPointer.transform.localPosition = position;
	}

	/// <summary>Puts the impact pointer where the power stopped.</summary>
	public void SetImpactPointerAtPower()
	{
		SetImpactPointer(powerFill.fillAmount * 2f);
	}

	/// <summary>The pointers' speed (the debug HUD changes it).</summary>
	public float GetPower()
	{
		return pointerSpeed;
	}

	public void SetPower(float speed)
	{
		pointerSpeed = Mathf.Max(speed, 0.01f);
	}

	/// <summary>Message: the shot button was pressed.</summary>
	private void ChangeShotGaugeState()
	{
		switch (State)
		{
			case GaugeState.Idle:
			case GaugeState.Finished:
				State = GaugeState.Power;
				power = 0f;
				isPowerFalling = false;
				SetGaugeFillAmount(0f);
				SendMessageUpwards("OnShotGaugeStart");
				break;
			case GaugeState.Power:
				State = GaugeState.Impact;
				impact = 1f;
				SendMessageUpwards("OnSelectShotGaugePower");
				break;
			case GaugeState.Impact:
				Finish();
				break;
		}
	}

	/// <summary>Message: how well the shot went, shown on the gauge.</summary>
	private void ShowShotRate(float rate)
	{
		shotRateLabel.gameObject.SetActive(true);
		shotRateLabel.text = Mathf.RoundToInt(rate * 100f).ToString() + "%";
	}

	private void Update()
	{
		float step = pointerSpeed * Time.deltaTime;
		if (State == GaugeState.Power)
		{
			power += isPowerFalling ? -step : step;
			if (power >= 1f)
			{
				power = 1f;
				isPowerFalling = true;
			}
			SetGaugeFillAmount(power);
			if (power <= 0f && isPowerFalling)
			{
				State = GaugeState.Idle;
				SendMessageUpwards("OnShotGaugeCancel");
			}
		}
		else if (State == GaugeState.Impact)
		{
			impact -= step;
			SetImpactPointer(impact);
			if (impact <= -1f)
			{
				impact = -1f;
				Finish();
			}
		}
	}

	private void Finish()
	{
		State = GaugeState.Finished;
		Eagle.UI.ShotStatus status = new Eagle.UI.ShotStatus();
		status.Power = power;
		status.Position = impact;
		SendMessageUpwards("OnShotGaugeFinish", status);
	}
}
