/*
 * Turns touch drags on the spin widget into a spin direction and an integer power, and shows both
 * on screen. Each frame the ball model rotates and the labels show the power and its limit; guide
 * arrows, a tinted direction arrow, a per-power effect and the pitch of a looping sound follow
 * changes. The first drag of a new spin snaps the flick to one of eight directions at power 1.
 * Each later press adds or removes one power step, depending on whether it points along the
 * current direction. Reset relies on the children found in Awake.
 */
using UnityEngine;
using Sounds;
using System.Linq;
using Eagle;

/// <summary>
/// ボールスピンを操作する。
/// Flickableに代わりにボールスピンGUIの操作全反映
/// </summary>
public class BallSpin : MonoBehaviour, IBallSpin
{
	public SpinGuideArrow[] guideArrowObjects;
	public SpinColorList[] colorList;
	public SpinEffect[] spinEffect;

	Vector2 spinDir;
	int spinPower;

	public Vector2 SpinDir { get { return spinDir; } }
	public int SpinPower { get { return spinPower; } }
	public int SpinPowerLimit { get; set; }

	Transform golfBall;
	UILabel currentSpinPowerLabel;
    UILabel maxSpinPowerLabel;
	GameObject directionArrow;
	GameObject lightObject;
	SoundLoader spinSound;
	Collider coll;

	readonly float rotateSpeed = 360f;
	readonly float dirCutoffThreshold = 0.25f; // 方向への移動距離がこの値を超えたら、その方向へのスピンとみなす。

	// ボールスピンのリセット
	public void Reset()
	{
		spinDir = Vector2.zero;
		spinPower = 0;
		dragOnceFlag = false;
		golfBall.localRotation = Quaternion.identity;
		DestroySpinEffect();
		// With zero spin the guide update shows every arrow.
		UpdateGuideArrow(SpinDir);

		EnableDrag();
	}

	void Awake()
	{
		golfBall = transform.FindChild("GolfBall");
		currentSpinPowerLabel = transform.FindChild("SpinStatus").GetComponent<UILabel>();
		maxSpinPowerLabel =  transform.FindChild("MaxSpin Label").GetComponent<UILabel>();
		directionArrow = transform.FindChild("Direction_arrow").gameObject;
		lightObject = transform.FindChild("light").gameObject;
		spinSound = LoopSE.BallSpin;

		coll = GetComponent<Collider>();
		// Reset uses golfBall, lightObject and coll, so it has to run after they are found.
		Reset();
	}

	void Update()
	{
		// ボールを回転させる
		var rotVec = new Vector3(SpinDir.y, -SpinDir.x, 0f);
		// These are Euler angles in degrees: direction (1,0) at power 2 turns the ball 720 degrees
		// per second about the world Y axis in the negative sense, an axis perpendicular to the
		// spin direction.
		rotVec *= SpinPower * rotateSpeed * Time.deltaTime;
		golfBall.Rotate(rotVec, Space.World);

		UpdateSpinStatusLabel();
	}

	void OnEnable()
	{
		if (SpinPower == 0) { return; }
		OnChangeSpinPower();
	}

	void OnDisable()
	{
		LoopSE.Stop();
	}

	bool dragOnceFlag = false;
	void OnDrag(Vector2 delta)
	{
		// Only the first drag event of a press counts, and OnPress(false) clears the flag, so one
		// press changes power by at most one step.
		if (dragOnceFlag) { return; }
		dragOnceFlag = true;
		AddVelocity(delta);
	}

	void OnPress(bool isPress)
	{
		// クリックが離されたら、クリック一回ごとに呼び出せるフラグをクリア
		if (!isPress)
		{
			dragOnceFlag = false;
		}
	}

	// 指定された方向に力を加える
	void AddVelocity(Vector2 v)
	{
		var nDir = v.normalized;

		// フラグタップされたベクトルが直前のスピン方向と同じ方向だったらその方向にスピンの大きさを増加させる。
		// 逆方向だったりしたら、そちらに進むためにサイズを小さくする。
		if (SpinPower > 0)
		{
			var currentSpinPow = spinPower;
			// A dot product above 0.5 means the flick is within about 60 degrees of the current
			// direction; anything else, sideways flicks included, removes a step. The direction
			// itself is not changed here.
			if (Vector2.Dot(nDir, SpinDir) > 0.5f)
			{
				spinPower++;
			}
			else
			{
				spinPower--;
			}

			// Power stays within 0..SpinPowerLimit. At 0 spinDir is kept, but GetDirection reports
			// zero and the next drag picks a new direction through SetFlickDirection.
			spinPower = Mathf.Clamp(SpinPower, 0, SpinPowerLimit);

			// The pitch is refreshed only when the clamp leaves a real change, so a flick at the
			// limit plays nothing new.
			if (spinPower != currentSpinPow)
			{
				OnChangeSpinPower();
			}

			UpdateSpinGuideGUI();
			return;
		}
		// 上下左右のいずれかを受け取ったらその方向に向かうスピンの方向を決める
		SetFlickDirection(nDir, power: 1);
	}

	// 振り向き入力を停止／開始
	public void EnableDrag(bool enable = true)
	{
		// Turning off the collider stops press and drag events from reaching this component.
		coll.enabled = enable;
		var helpLabel = transform.FindChild("Help Label");
		if (helpLabel != null)
		{
			helpLabel.gameObject.SetActive(enable);
		}
	}

	void OnChangeSpinPower()
	{
		// 0..1 -> 0.3..1
		var pitch = Mathf.Clamp(0.3f + (spinPower / 15f) * 0.7f, 0.3f, 1.0f);
		spinSound.Play(pitch);
	}

	// 振り向く方向を指定する。
	public void SetFlickDirection(Vector2 dir, int power, bool isForcibly = false)
	{
		var normalizedDir = dir.normalized;

		// 方向が小さな値だったらキリ捨てる。
		var absX = Mathf.Abs(normalizedDir.x);
		var absY = Mathf.Abs(normalizedDir.y);

		// After normalising, each axis below 0.25 drops to 0 and the rest become ±1, giving eight
		// directions. (3,1) normalises to (0.95,0.32) and ends as (0.71,0.71); (1,0.2) gives
		// (0.98,0.2) and ends as (1,0).
		if (absX < dirCutoffThreshold)
		{
			normalizedDir.x = 0;
		}
		else
		{
			normalizedDir.x = normalizedDir.x / absX;
		}

		if (absY < dirCutoffThreshold)
		{
			normalizedDir.y = 0;
		}
		else
		{
			normalizedDir.y = normalizedDir.y / absY;
		}

		normalizedDir = normalizedDir.normalized;

		spinDir = normalizedDir;
		spinPower = power;

		UpdateSpinGuideGUI();

		// スライドフリックによってスピンのパワーが切り替わる場合もあるのでそこでコントロールを抑制しておく
		EnableDrag(enable: !isForcibly);
	}

	// 振り向く方向を示すガイドを更新する
	void UpdateSpinGuideGUI()
	{
		UpdateSpinEffect();

		var dir = GetDirection();
		UpdateGuideArrow(dir);
		UpdateDirectionArrowColor();
	}

	void UpdateSpinStatusLabel()
	{
		if (currentSpinPowerLabel == null) { return; }

		currentSpinPowerLabel.text = spinPower.ToString();
        maxSpinPowerLabel.text = SpinPowerLimit.ToString();

		// 振り向きガイドが0じゃなかったら方向を表示する
		if (spinPower != 0)
		{
			directionArrow.SetActive(true);
			var dir = GetDirection();
			// This is the angle of the negated direction, so (1,0) gives 180 degrees.
			var y = Mathf.Atan2(-dir.y, -dir.x);
			var z = y * Mathf.Rad2Deg;
			directionArrow.transform.eulerAngles = new Vector3(0, 0, z);
		}
		else
		{
			directionArrow.SetActive(false);
		}
	}

	void UpdateGuideArrow(Vector2 direction)
	{
		// spinDirにあう矢印だけを表示する。
		foreach (var guide in guideArrowObjects)
		{
			// An arrow is shown when its Direction matches the GetDirection output or its
			// opposite, for example (0.5,0.5) for a diagonal. A zero direction shows every arrow.
			if (guide.Direction.Approximately(direction)
				|| guide.Direction.Approximately(direction * -1)
				|| Vector2.zero.Approximately(direction))
			{
				guide.ArrowObject.SetActive(true);
			}
			else
			{
				guide.ArrowObject.SetActive(false);
			}
		}
	}

	void UpdateDirectionArrowColor()
	{
		// 次の色を決める
		var prev = colorList.Where(x => SpinPower >= x.SpinPower)
							.OrderBy(x => x.SpinPower)
							.LastOrDefault();
		if (prev == null)
		{
			prev = colorList.OrderBy(x => x.SpinPower)
								.Last();
		}
		var color = prev.ArrowColor;

		var next = colorList.Where(x => SpinPower < x.SpinPower)
							.OrderBy(x => x.SpinPower)
							.FirstOrDefault();

		if (next != null && spinPower != prev.SpinPower)
		{
			var t = (float)(SpinPower - prev.SpinPower) / (float)(next.SpinPower - prev.SpinPower);
			color = Color.Lerp(prev.ArrowColor, next.ArrowColor, t);
		}

		directionArrow.renderer.material.SetColor("_TintColor", color);
	}

	void UpdateSpinEffect()
	{
		if (spinPower == 0)
		{
			DestroySpinEffect();
			return;
		}

		// This takes the highest effect whose threshold is at or below the power. The effect is
		// rebuilt only when the power lands exactly on a threshold, so with thresholds 1 and 5,
		// powers 2 to 4 going up keep the effect made at 1. Every nonzero power needs an entry at
		// or below it.
		var effect = spinEffect.Where(x => x.SpinPower <= SpinPower)
							   .OrderBy(x => x.SpinPower)
							   .Last();
		if (effect.SpinPower == spinPower)
		{
			DestroySpinEffect();
			CreateSpinEffect(effect.EffectPrefab);
		}
	}

	void CreateSpinEffect(GameObject prefab)
	{
		// The effect is parented under lightObject so that DestroySpinEffect removes it.
		var effect = NGUITools.AddChild(lightObject, prefab);
		var dir = GetDirection();

		var radian = Mathf.Atan2(dir.x, dir.y);
		var degree = radian * Mathf.Rad2Deg;

		effect.transform.eulerAngles = new Vector3(degree, 90f, 0);
	}

	void DestroySpinEffect()
	{
		foreach (Transform child in lightObject.transform)
		{
			// Destroy takes effect at the end of the frame, so removing children while enumerating
			// them leaves the loop intact.
			Destroy(child.gameObject);
		}
	}

	Vector2 GetDirection()
	{
		var x = 0f;
		var y = 0f;

		// This scales by |x|+|y| rather than by length: (0.71,0.71) becomes (0.5,0.5) and (1,0)
		// stays (1,0). Power 0 yields zero whatever spinDir holds.
		var sum = Mathf.Abs(SpinDir.x) + Mathf.Abs(SpinDir.y);

		if (sum > 0)
		{
			x = SpinDir.x / sum;
			y = SpinDir.y / sum;
		}

		var dir = SpinPower == 0 ? Vector2.zero : new Vector2(x, y);
		return dir;
	}
}
