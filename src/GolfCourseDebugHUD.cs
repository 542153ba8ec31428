/*
 * A debug overlay for the golf course scene. It loads its own widgets under the 2D UI camera and
 * switches the course HUD between debug modes picked from a popup list. The mode name in debugMode
 * decides both which HUD parts OnSelectionChange shows and what OnDebugValueChange adjusts: wind
 * angle, wind velocity or shot gauge speed. Some modes act once and return to Game Play. Move mode
 * lets the player steer a landing marker and drop the ball there. Most helpers find course objects
 * by their clone names on every call, so those objects must exist whenever a mode is applied.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Eagle;
using Eagle.UI;

public class GolfCourseDebugHUD : UIBehaviour {
	/// <summary>
	/// Resource path prefix for every widget loaded in LoadDebugUiObjects.
	/// </summary>
	private const string basePath = "UIs/GolfCourseDebugHUD/";
	
	/// <summary>
	/// Null until the first OnSelectionChange, which only records the mode; later calls switch the
	/// GUI.
	/// </summary>
	private string debugMode;
	private UILabel settingsLabel;
	private UIPopupList debugMenuPopList;
	private DebugMenuButton debugMenuButton;
	private GimmickDebugUI gimmickDebugUI;
	private GameObject debugSelectButton;
	private GameObject debugRetryButtonUI;
	private GameObject niceShotButtonUI;
	private GameObject ballStatusUI;
	private GameObject moveButtonUI;
	private GolfCourseHUD golfCourseHUD;
	private GolfCourseController controller;
	private bool enableGimmickDebug;
	

	private	void Awake ()
	{
		this.controller = GameObject.Find("Controller").GetComponent<GolfCourseController>();
		this.LoadDebugUiObjects ();
	}
	
	private void Start ()
	{
		// Looked up by its clone name, so the course HUD must already be instantiated when Start
		// runs.
		this.golfCourseHUD = GameObject.Find ("GolfCourseHUD(Clone)").GetComponent<GolfCourseHUD> ();
		this.ResetGUI ();
		this.GamePlayGUI ();
	}

	public void OnCameraChanged (CameraSelector.CameraMode mode)
	{
		this.niceShotButtonUI.SetActive (false);
		// The nice shot button shows only in the address and putting camera views. Reapplying the
		// current mode then hides it again for modes that need it hidden, such as the wind and
		// gauge modes.
		switch (mode) {
		case CameraSelector.CameraMode.PlayerAddress:
		case CameraSelector.CameraMode.PlayerPutting:
			this.niceShotButtonUI.SetActive (true);
			this.OnSelectionChange (this.debugMode);
			break;
		}
	}
	
	private void LoadDebugUiObjects ()
	{
		// Every debug widget is parented under the UI camera found in the "2D UI Objects" child.
		Transform uiCamera = this.GetUiCameraTransform ();
		
		this.debugMenuButton = this.LoadChildUI (uiCamera, basePath + "2DParts/Debug Menu Button UI").GetComponent<DebugMenuButton> ();
		this.settingsLabel   = this.debugMenuButton.SettingsLabel;
		this.debugMenuPopList = this.debugMenuButton.PopupList;
		// Picking an entry in the popup routes the entry's label into OnSelectionChange as the
		// mode name.
		EventDelegate.Add (this.debugMenuPopList.onChange, delegate() {
			this.OnSelectionChange (this.debugMenuPopList.value);
		});

		this.LoadChildUI (uiCamera, basePath + "2DParts/Debug Status UI");
		this.debugSelectButton = this.LoadChildUI (uiCamera, basePath + "2DParts/Debug Value Select UI");
		this.debugSelectButton.GetComponentInChildren<DebugSettingButton>().Controller = this.gameObject;
		
		this.debugRetryButtonUI = this.LoadChildUI (uiCamera, basePath + "2DParts/Retry Button UI");
		// These button messages are targeted at this object, so this component's handlers receive
		// them.
		this.debugRetryButtonUI.GetComponent<UIButtonMessage> ().target = this.gameObject;

		this.niceShotButtonUI = this.LoadChildUI (uiCamera, basePath + "2DParts/Nice Shot Button UI");
		this.niceShotButtonUI.GetComponent<UIButtonMessage> ().target = this.gameObject;
		this.niceShotButtonUI.SetActive (false);
		
		this.ballStatusUI = this.LoadChildUI (uiCamera, basePath + "2DParts/Ball Status UI");

		this.moveButtonUI = this.LoadChildUI (uiCamera, basePath + "2DParts/Move Button UI");
		this.moveButtonUI.GetComponent<UIButtonMessage> ().target = this.gameObject;
		
		var gimmickDebugUIObj = this.LoadChildUI (uiCamera, basePath + "2DParts/Gimmick Debug UI");
		// Starts hidden. ToggleGimmickDebug and ShowGimmickDebugUI decide when it is shown.
		gimmickDebugUIObj.SetActive (false);
		this.gimmickDebugUI = gimmickDebugUIObj.GetComponent<GimmickDebugUI>();
	}
	
	private Transform GetUiCameraTransform ()
	{
		var ui2D = this.transform.Find ("2D UI Objects");
		UICamera camera = ui2D.GetComponentInChildren<UICamera> ();
		return camera.transform;
	}
	
	private void ResetGUI ()
	{
		this.settingsLabel.text = string.Empty;
		this.debugSelectButton.SetActive (false);
		this.moveButtonUI.SetActive (false);
	}
	
	private void GamePlayGUI ()
	{
		this.settingsLabel.text = string.Empty;
		this.debugRetryButtonUI.SetActive (true);
		this.niceShotButtonUI.SetActive (true);
		this.ballStatusUI.SetActive (true);
		this.debugSelectButton.SetActive (false);
		this.moveButtonUI.SetActive (false);
	}
	
	private void WindDirectionGUI ()
	{
		this.niceShotButtonUI.SetActive (false);
		this.ballStatusUI.SetActive (false);
		this.GetShotGaugeUI ().SetActive (false);
		this.GetClubSelectUI ().SetActive (false);
		this.moveButtonUI.SetActive (false);
		// The label shows the wind angle in degrees, which ChangeWindDirection then steps by one
		// per call.
		this.settingsLabel.text = this.GetWindParameter ().Angle.ToString ();
	}
	
	private void WindVelocityGUI ()
	{
		this.niceShotButtonUI.SetActive (false);
		this.ballStatusUI.SetActive (false);
		this.GetShotGaugeUI ().SetActive (false);
		this.GetClubSelectUI ().SetActive (false);
		this.moveButtonUI.SetActive (false);
		this.settingsLabel.text = GolfEngine.WindVelocity.ToString ();
	}
	
	private void ShotGaugeSpeedGUI ()
	{
		this.GetRemainDistanceUI ().SetActive (false);
		this.GetWindUI ().SetActive (false);
		this.GetLieUI ().SetActive (false);
		this.niceShotButtonUI.SetActive (false);
		this.ballStatusUI.SetActive (false);
		this.GetClubSelectUI ().SetActive (false);
		this.moveButtonUI.SetActive (false);
		this.settingsLabel.text = this.GetShotGaugePower ().ToString ();
	}
	
	private void DrivingRangeGUI ()
	{
		this.niceShotButtonUI.SetActive (true);
		this.ballStatusUI.SetActive (false);
		this.GetShotGaugeUI ().SetActive (false);
		this.GetWindUI ().SetActive (false);
		this.GetLieUI ().SetActive (false);
		this.debugSelectButton.SetActive (false);

		// The club selector stays visible only while the ball is on the green.
		if (!this.GetGolfBall ().IsOnGreen ()) {
			this.GetClubSelectUI ().SetActive (false);
		}
	}
	
	private void MoveGUI ()
	{
		this.moveButtonUI.SetActive (true);
		this.GetRemainDistanceUI ().SetActive (false);
		this.GetWindUI ().SetActive (false);

		var lieUI = this.GetLieUI ();
		// The lie UI is checked for existence here before use, unlike the other HUD lookups.
		if (lieUI) {
			lieUI.SetActive (false);
		}
		
		this.niceShotButtonUI.SetActive (false);
		this.ballStatusUI.SetActive (false);
		this.ballStatusUI.SetActive (false);
		if (this.GetGolfBall ().GroundType != GroundType.Green) {
			this.GetClubSelectUI ().SetActive (false);
		}
		this.GetShotGaugeUI ().SetActive (false);		
		
		// Calls the HUD's slider handler with 1.0; OnMoveButtonPress sets it back to 0.
		this.golfCourseHUD.OnSliderChange (1.0f);
		// The height grid serves as the movable landing marker: MovePositionObject steers it, and
		// OnMoveButtonPress reads its position.
		this.controller.HeightGrid.gameObject.SetActive (true);
	}

	private void PVMode ()
	{
		// Hiding this object removes the overlay. The next OnSelectionChange reactivates it and
		// turns any pick into Game Play.
		this.gameObject.SetActive (false);
		this.golfCourseHUD.SetPVMode ();
	}

	private void MpFull ()
	{
		GolfPlayer player = this.GetPlayer ();
		// Sets both current MP and the before-shot MP to the maximum. On stroke 0 or 1, the hole
		// record's starting MP is updated as well.
		player.Mp = player.BeforeMp = player.MaxMp;
		HoleRecord record = GolfEngine.Scorerer.GetHoleRecord();
		if (record.StrokeCount <= 1) {
			record.PlayerFirstMp = player.Mp;
		}
		this.ReturnToGamePlayMode ();
	}

	private void SkillDebug ()
	{
		var skillList = new List<SkillInfo> ();
		const int SKILL_ID = 205;
		// Builds nine entries for one skill id, with the second argument running from 1 to 9, and
		// shows them in the HUD's skill table.
		for (int i = 1; i <= 9; i++) {
			var skill = SkillInfo.Create (SKILL_ID, i, false);
			skillList.Add (skill);
		}
		this.golfCourseHUD.ShowSkillTable (skillList);
		this.ReturnToGamePlayMode ();
	}
	
	private void OnMoveButtonPress ()
	{
		// Resets the slider to 0, places the ball 0.1 above the ground under the marker, and
		// starts a coroutine that waits for the ball to register a ground type.
		this.golfCourseHUD.OnSliderChange (0);
		Vector3 pos = GolfEngine.AdjustToGround (this.controller.HeightGrid.transform.position);
		this.GetGolfBall ().SetShotPosition (new Vector3 (pos.x, pos.y + 0.1f, pos.z));
		this.StartCoroutine ("WaitMoveGolfBall");
	}
	
	private IEnumerator WaitMoveGolfBall ()
	{
		// Polls once per frame until the ground type is no longer None. Then it readies the player
		// for a straight shot from the new spot and sends the camera back to the address view.
		while (this.GetGolfBall().GroundType == GroundType.None) {
			yield return 0;
		}

		GolfPlayer player = this.GetPlayer ();
		player.ShotCurveType = SHOT_CURVE_DATA.Straight;
		player.AutoSelectShotStatus ();
		player.OnPreparePlayerShot ();
		this.ReturnToGamePlayMode ();
		this.GetCameraRoot ().SendMessage ("OnPlayerAddress");
	}
	
	private void ReturnToGamePlayMode ()
	{
		this.OnSelectionChange ("Game Play");
	}

	private void OnSelectionChange (string mode)
	{
		// The first call only records the mode; no GUI changes until a later call.
		if (this.debugMode == null) {
			this.debugMode = mode;
			return;
		}

		// Leaving PVMode always lands in Game Play, whatever mode was picked.
		if (this.debugMode == "PVMode") {
			mode = "Game Play";
		}
		
		this.debugMode = mode;
		this.gameObject.SetActive (true);
		// The mode is written back to the popup's value and label, so one-shot actions that return
		// to Game Play show Game Play in the menu.
		this.debugMenuPopList.value = this.debugMode;
		this.debugMenuPopList.GetComponentInChildren<UILabel> ().text = this.debugMode;
		this.settingsLabel.text = string.Empty;
		// The value buttons show in every mode except Game Play. Some mode methods below hide them
		// again, as DrivingRangeGUI does.
		this.debugSelectButton.SetActive (mode != "Game Play");
		// The course HUD is reset first, so each mode starts from the same layout before hiding
		// its own parts.
		this.golfCourseHUD.ResetGUI ();
		
		// A mode name that matches no case leaves the reset layout in place.
		switch (this.debugMode) {
		case "Game Play":
			this.GamePlayGUI ();
			break;
		case "Wind Direction":
			this.WindDirectionGUI ();
			break;
		case "Wind Velocity":
			this.WindVelocityGUI ();
			break;
		case "ShotGauge Speed":
			this.ShotGaugeSpeedGUI ();
			break;
		case "Driving Range":
			this.DrivingRangeGUI ();
			break;
		case "Move":
			this.MoveGUI ();
			break;
		case "PVMode":
			this.PVMode ();
			break;
		case "MP Full":
			this.MpFull ();
			break;
		case "Gimmick Debug":
			this.ToggleGimmickDebug ();
			break;
		case "Redraw Gimmick":
			this.RedrawGimmick ();
			break;
		case "Skill Debug":
			this.SkillDebug ();
			break;
		}
	}
	
	private void ChangeWindDirection (int direction)
	{
		// The angle wraps within 0 to 359: stepping down from 0 gives 359, and stepping up from
		// 359 gives 0.
		if (direction < 0) {
			this.GetWindParameter ().Angle--;
			if (this.GetWindParameter ().Angle < 0)
				this.GetWindParameter ().Angle = 359;
		} else {
			this.GetWindParameter ().Angle++;
			if (this.GetWindParameter ().Angle >= 360)
				this.GetWindParameter ().Angle = 0;
		}

		this.settingsLabel.text = this.GetWindParameter ().Angle.ToString ();
		// The engine's wind vector is rebuilt from the new angle, and the course wind effect is
		// updated to match.
		this.UpdateGolfEngineWindDirection ();
		this.UpdateCourseWindEffect();
	}
	
	private void ChangeWindVelocity (int direction)
	{
		if (direction < 0) {
			if (GolfEngine.WindVelocity > 0) {
				// Scaled by frame time, so holding a button changes velocity by 10 per second; at
				// 0.02 s per frame, each call changes it by 0.2. Going down clamps at 0, and going
				// up has no limit here.
				GolfEngine.WindVelocity -= 10.0f * Time.deltaTime;
				if (GolfEngine.WindVelocity < 0)
					GolfEngine.WindVelocity = 0;
			}
		} else {
			GolfEngine.WindVelocity += 10.0f * Time.deltaTime;
		}
		
		// WindParameter is kept equal to the engine value, so the course effect and the label
		// agree.
		this.GetWindParameter ().Velocity = GolfEngine.WindVelocity;
		this.settingsLabel.text = GolfEngine.WindVelocity.ToString ();
		this.UpdateGolfEngineWindDirection ();
		this.UpdateCourseWindEffect();
	}

	private void ChangeShotGaugeSpeed (int direction)
	{
		if (direction < 0) {
			// Power moves by 0.1 per second while a button is held; this method applies no
			// clamping of its own.
			float power = this.GetShotGaugePower () - 0.1f * Time.deltaTime;
			this.SetShotGaugePower (power);
		} else {
			float power = this.GetShotGaugePower () + 0.1f * Time.deltaTime;
			this.SetShotGaugePower (power);
		}
		this.settingsLabel.text = this.GetShotGaugePower ().ToString ();
	}
	
	private void OnDebugValueChange (int direction)
	{
		// Only the three adjustable modes react; in any other mode the value buttons do nothing.
		switch (this.debugMode) {
		case "Game Play":
			break;
		case "Wind Direction":
			this.ChangeWindDirection (direction);
			break;
		case "Wind Velocity":
			this.ChangeWindVelocity (direction);
			break;
		case "ShotGauge Speed":
			this.ChangeShotGaugeSpeed (direction);
			break;
		}
	}
	
	private void MovePositionObject (Vector2 position)
	{
		// Vertical input moves the marker along its forward axis at 20 units per second.
		// Horizontal input turns it around the ball at 1000 divided by the distance in degrees per
		// second. That gives a sideways speed of about 1000 * pi / 180 ≈ 17.5 units per second at
		// any distance.
		float translateSpeed = 20.0f;
		float rotationSpeed  = 1000.0f;
		Vector3 ballPos = this.GetGolfBall ().transform.position;
		Vector2 buttonCenterSensibility = new Vector2 (0.5f, 0.5f);
		
		Vector3 fromPos    = ballPos;
		Transform holeTr   = this.controller.HeightGrid.transform;
		Vector3 toPos      = holeTr.position - fromPos;
		// Height is dropped, so distance is measured on the ground plane.
		toPos.y            = 0; 
		float   distance   = toPos.magnitude;
		float horizontalAxisAbs = Mathf.Abs (position.x);
		float verticalAxisAbs   = Mathf.Abs (position.y);
		float translateAmount   = translateSpeed * Mathf.Sign (position.y) * Time.deltaTime;
		float rotationAmount    = rotationSpeed  * Mathf.Sign (position.x) * Time.deltaTime;

		// When either axis is under 0.5, only the stronger axis acts: input (0.3, 0.9) moves
		// forward without turning. When both axes are 0.5 or more, the marker moves and turns
		// together.
		if (horizontalAxisAbs < buttonCenterSensibility.x 
			|| verticalAxisAbs < buttonCenterSensibility.y) {
			if (horizontalAxisAbs > verticalAxisAbs) {
				translateAmount = 0;
			}
			if (horizontalAxisAbs < verticalAxisAbs)  {
				rotationAmount = 0;
			}
		}
		
		holeTr.position += (holeTr.forward * translateAmount);
		
		// A marker at zero ground distance from the ball is not turned, which avoids dividing by
		// zero.
		if (distance > 0 && rotationAmount != 0) {
			rotationAmount /= distance;
			holeTr.RotateAround (ballPos, Vector3.up, rotationAmount);
		}
		
		// The player's estimated landing point follows the marker, and the grid redraws from it.
		this.GetPlayer ().EstimatedLandingPoint = holeTr.position;
		// The shot angle follows the same rotation, so the aim stays on the marker.
		this.GetGolfBall ().ShotAngle += rotationAmount;
		
		this.controller.HeightGrid.OnUpdateEstimatedLandingPoint (this.GetPlayer ());
	}
	
	private void ResetScene ()
	{
		// Reloads master data, then player parameters, then shot distance info, each inside the
		// previous one's callback, and reloads the course scene only after all three finish.
		MasterDataManager.Instance.UpdateMasterData (() => {
			PlayerParamMaster.Instance.UpdatePlayerParamMaster (() => {
				ShotDistanceInfoManager.Instance.UpdateShotDistanceInfo  (() => {
					SceneSelector.LoadGolfCourseScene ();
				});
			});
		});
	}
	
	private CameraSelector GetCameraRoot ()
	{
		return GameObject.Find ("CameraRoot(Clone)").GetComponent <CameraSelector>();
	}
	
	private GolfPlayer GetPlayer ()
	{
		return this.controller.Player;
	}
	private BallBehaviour GetGolfBall ()
	{
		// Each lookup searches the scene by name on every call, so the ball must exist whenever
		// these helpers run.
		return GameObject.Find ("GolfBall(Clone)").GetComponentInChildren <BallBehaviour> ();
	}

	private void UpdateGolfEngineWindDirection ()
	{
		// Rotates world forward about the up axis: angle 0 gives +Z, and 90 gives +X.
		GolfEngine.WindDirection = Quaternion.AngleAxis (this.GetWindParameter ().Angle, Vector3.up) * Vector3.forward;
	}

	private void UpdateCourseWindEffect ()
	{
		var effect = FindObjectOfType<CourseWindEffect> ();
		// The course wind effect is optional; without one, only the engine and WindParameter
		// change.
		if (effect == null) {
			return;
		}
		effect.UpdateWind (this.GetWindParameter ().Velocity, this.GetWindParameter ().Angle);
	}

	private WindParameter GetWindParameter ()
	{
		return this.GetWindUI ().GetComponentInChildren<WindParameter> ();
	}
	
	private float GetShotGaugePower ()
	{
		return this.GetShotGaugeUI ().GetComponentInChildren <ShotGauge> ().GetPower ();
	}
	
	private void SetShotGaugePower (float power)
	{
		this.GetShotGaugeUI ().GetComponentInChildren <ShotGauge> ().SetPower (power);
	}

	private GameObject GetWindUI ()
	{
		return GameObject.Find ("Wind UI(Clone)");
	}
	
	private GameObject GetShotGaugeUI ()
	{
		return GameObject.Find ("Shot Gauge UI(Clone)");
	}
	
	private GameObject GetClubSelectUI ()
	{
		return GameObject.Find ("Club Select UI(Clone)");		
	}
	
	private GameObject GetLieUI ()
	{
		return GameObject.Find ("Lie UI(Clone)");
	}
	
	private GameObject GetRemainDistanceUI ()
	{
		return GameObject.Find ("Remain Distance UI(Clone)");
	}
	
	private void RevertPosition ()
	{
		// Reverting the ball's position is allowed only in Driving Range mode.
		if (this.debugMode != "Driving Range") {
			return;
		}
		this.GetGolfBall ().RevertShotPosition ();
	}
	
	private void OnNiceShot ()
	{
		this.niceShotButtonUI.SetActive (false);
		// Skips the gauge: the HUD receives a shot status with position 0 and the player's
		// assisted power clamped to 0..1, so 1.3 becomes 1.
		this.controller.SendMessage ("SetShotGuideEnable", false);
		GolfPlayer player = this.GetPlayer ();
		var statusData = new Eagle.UI.ShotStatus();
		statusData.Position = 0f;
		statusData.Power    = Mathf.Clamp01 (player.AssistedShotPower);
		this.golfCourseHUD.SendMessage ("OnShotGaugeFinish", statusData);
	}

	// ギミック抽選時に任意のギミックを表示するためのメソッド群
	
	public void ToggleGimmickDebug ()
	{
		// Turning gimmick debugging off also clears the lottery override code, so no override
		// stays set once the UI is hidden.
		this.enableGimmickDebug = !this.enableGimmickDebug;
		this.gimmickDebugUI.gameObject.SetActive (this.enableGimmickDebug);
		if (!this.enableGimmickDebug) {
			GIMMICK_LOTTERY_DATA.overrideCode = null;
		}
		this.ReturnToGamePlayMode ();
	}
	
	public void ShowGimmickDebugUI (GIMMICK_LOTTERY_DATA lotteryData, int current, System.Action<int> onChanged)
	{
		this.gimmickDebugUI.Setup (lotteryData, current, onChanged);
		// The debug UI is set up for every lottery but shown only while gimmick debugging is on.
		this.gimmickDebugUI.gameObject.SetActive (this.enableGimmickDebug);
		
	}
	
	public void HideGimmickDebugUI ()
	{
		this.gimmickDebugUI.gameObject.SetActive (false);
	}
	
	private void RedrawGimmick ()
	{
		// Hides the roulette and the debug UI and clears the controller's invoker queue before
		// drawing a new gimmick, then returns to Game Play.
		this.controller.GolfCourseHUD.HideGimmickRoulette ();
		this.HideGimmickDebugUI ();
		this.controller.Invoker.ClearQueue ();
		this.controller.DrawGimmick ();
		this.ReturnToGamePlayMode ();
	}

}
