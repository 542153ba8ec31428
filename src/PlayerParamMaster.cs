/*
 * Holds the player parameter tables in a static PlayerParamMasterAsset and turns raw player
 * parameter values into per-parameter effects, levels and progress toward the next level. The
 * asset arrives through UpdatePlayerParamMaster (asynchronous load) or
 * LoadLocalPlayerPramMasterData in the editor, both ending in LoadPlayerParamMaster. Every lookup
 * except the control ones dereferences master, so one of them must have completed first. Control
 * levels come from the ShotCurveTable held by MasterDataManager instead of the asset. GetLevel,
 * GetParamByLevel and GetMaxLevel dispatch on MAIN_PARAMETER to the per-parameter methods.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using IxreLix.Network;

public class PlayerParamMaster : MonoBehaviour {
	/// <summary>
	/// Set only by the Instance getter; Awake does not assign it, so a component added any other
	/// way is not what Instance returns.
	/// </summary>
	private static PlayerParamMaster instance;

	/// <summary>
	/// The first access creates a GameObject named PlayerParamMaster carrying this component; later
	/// accesses return that same one while it exists.
	/// </summary>
	public static PlayerParamMaster Instance {
		get {
			if(instance == null){
				GameObject go = new GameObject("PlayerParamMaster");
				instance = go.AddComponent<PlayerParamMaster>();
			}
			return instance;
		}
	}
	private void Awake(){
		DontDestroyOnLoad(this);
	}

	/// <summary>
	/// Static, so the loaded tables are shared by every PlayerParamMaster component; null until a
	/// load completes.
	/// </summary>
	private static PlayerParamMasterAsset master = null;

	/// <summary>
	/// プレイヤーパラメータークラスを更新
	/// </summary>
	public void UpdatePlayerParamMaster(Action onComplete = null){
		// The callback runs when the load finishes; a non-empty error message throws inside it,
		// and onComplete is then never called.
		AssetLoader.LoadAsync("PlayerParamMaster", AssetKind.MasterData, delegate(LoadObject load) {
			if(!string.IsNullOrEmpty(load.ErrorMsg))
				throw new System.Exception(String.Format("[PLAYER PARAM MASTER] {0}", load.ErrorMsg));
			// The main asset is cast with as and stored before onComplete runs, so the callback
			// sees the new Master.
			LoadPlayerParamMaster(load.GetMainAsset() as PlayerParamMasterAsset);
			if(onComplete != null)
				onComplete();
		});
	}
	/// <summary>
	/// プレイヤーパラメータースクリプタブルオブジェクトをロード
	/// </summary>
	/// <param name="asset">Asset.</param>
	public void LoadPlayerParamMaster(PlayerParamMasterAsset asset){
		master = asset;
	}

	public PlayerParamMasterAsset Master{
		get{ return master; }
	}

	/// <summary>
	/// 追加クラブパワーを返す
	/// </summary>
	/// <returns>追加クラブパワー</returns>
	/// <param name="power">プレイヤーのパワー</param>
	public float GetAdditionalGolfClubPower(int power){
		// Uses the last row whose threshold is at most power: with thresholds 0, 50 and 100, a
		// power of 70 picks the 50 row.
		return master.GetPowerParamData(power).clubPower;
	}
	/// <summary>
	/// スピンパワーの上限を返す
	/// </summary>
	/// <returns>スピンパワーの上限値</returns>
	/// <param name="spin">プレイヤーのスピン値</param>
	public int GetSpinPowerLimit(int spin){
		return master.GetSpinParamData(spin).spinPowerLimit;
	}
	/// <summary>
	/// パターラインを描画する時間を返す
	/// </summary>
	/// <returns>パターラインを描画する時間</returns>
	/// <param name="stability">プレイヤーの安定性パラメーター</param>
	public float GetShotLineRenderTime(int stability){
		return master.GetStabilityParamData(stability).lineRenderTime;
	}
	/// <summary>
	/// Nice ショットが出やすくなる範囲を返す
	/// </summary>
	/// <returns>Nice ショットが出やすくなる範囲（%）</returns>
	/// <param name="stability">プレイヤーの安定性</param>
	public float GetAdditionalNiceShotRange(int stability){
		return master.GetStabilityParamData(stability).niceShotRange;
	}
	/// <summary>
	/// 安定性によって追加されるショットパワーの歪み度合いを返す
	/// </summary>
	/// <returns>ショットパワートルク</returns>
	/// <param name="stability">Stability.</param>
	public float GetAdditionalShotPowerTorque(int stability){
		return master.GetStabilityParamData(stability).shotPowerTorque;
	}
	/// <summary>
	/// 追加されるショットパワーの歪み度合いが最大値を返す
	/// </summary>
	/// <returns>ショットパワートルクの最大値</returns>
	public float GetMaxAdditionalShotPowerTorque(){
		// Takes the last stability row as the maximum; the list is not searched for the largest
		// torque.
		return master.GetMaxStabilityParamData().shotPowerTorque;
	}
	/// <summary>
	/// ボールパワーの歪み度合いを吸収するのに必要な安定性を返す
	/// </summary>
	/// <returns>The necessary stability to add shot power torque.</returns>
	/// <param name="powerTorqueDifference">Power torque difference.</param>
	public int GetNecessaryStabilityToAddShotPowerTorque(float powerTorqueDifference){
		// Returns the stability threshold of the first row whose torque covers the difference in
		// whole hundredths: 0.123 and a row torque of 0.12 both become 12, so that row qualifies.
		return master.GetNecessaryStabilityParamData(powerTorqueDifference).param;
	}

	/// <summary>
	/// スキルパワーに合わせた最大MPを返す
	/// </summary>
	/// <returns>最大MP</returns>
	/// <param name="skillPower">スキルパワー数値</param>
	public int GetMaxMp(int skillPower) {
		return master.GetSkillParamData(skillPower).maxMp;
	}

	/// <summary>
	/// スキルパワーに合わせたMP回復量を返す
	/// </summary>
	/// <returns>MP回復量</returns>
	/// <param name="skillPower">スキルパワー数値</param>
	public int GetRestoreMp(int skillPower) {
		return master.GetSkillParamData(skillPower).restoreMp;
	}

	/// <summary>
	/// These ByLevel accessors pass straight through to the asset and give null when no row carries
	/// that level.
	/// </summary>
	public PowerParamData GetPowerParamDataByLevel(int level) {
		return master.GetPowerParamDataByLevel(level);
	}

	public StabilityParamData GetStabilityParamDataByLevel(int level) {
		return master.GetStabilityParamDataByLevel(level);
	}

	public SpinParamData GetSpinParamDataByLevel(int level) {
		return master.GetSpinParamDataByLevel(level);
	}

	public SkillParamData GetSkillParamDataByLevel(int level) {
		return master.GetSkillParamDataByLevel(level);
	}

	/// <summary>
	/// パワーの何レベルかを返す
	/// </summary>
	/// <returns>パワーのレベル</returns>
	/// <param name="value">プレイヤーのパラメーター</param>
	public int LevelOfPower(int value) {
		return master.GetPowerParamData(value).level;
	}

	/// <summary>
	/// 次のパワーレベルまでの割合を返す
	/// </summary>
	/// <returns>割合</returns>
	/// <param name="value">プレイヤーのパラメーター</param>
	public float RateForNextPowerLevel(int value) {
		// Current level from the value, then that level's row and the next one, whose thresholds
		// bound the ratio.
		int level = LevelOfPower(value);
		PowerParamData now = GetPowerParamDataByLevel(level);
		PowerParamData next = GetPowerParamDataByLevel(level + 1);
		return RateForNextLevel(value, now, next);
	}

	/// <summary>
	/// コントロールの何レベルかを返す
	/// </summary>
	/// <returns>コントロールのレベル</returns>
	/// <param name="value">プレイヤーのパラメーター</param>
	public int LevelOfControl(int value) {
		// Counts list positions, not level fields: FindLastIndex finds the last row with
		// neededControl at most value, and adding one makes it 1-based, so no such row gives -1 +
		// 1 = 0. With neededControl 0, 30, 60, a value of 45 gives index 1 and level 2.
		return MasterDataManager.Instance.Get<ShotCurveTable>().All().FindLastIndex(c => c.neededControl <= value) + 1;
	}

	/// <summary>
	/// 次のコントロールレベルまでの割合を返す
	/// </summary>
	/// <returns>割合</returns>
	/// <param name="value">プレイヤーのパラメーター</param>
	public float RateForNextControlLevel(int value) {
		int level = LevelOfControl(value);
		SHOT_CURVE_DATA now = GetShotCurveDataByLevel(level);
		SHOT_CURVE_DATA next = GetShotCurveDataByLevel(level + 1);
		// Level 0 or the top level leaves one side without a row, and the rate is then 0.
		if (now == null || next == null) {
			return 0f;
		}
		int need = next.neededControl - now.neededControl;
		int diff = value - now.neededControl;
		if (need > 0) {
			return (float)diff / need;
		}
		return 0f;
	}

	public SHOT_CURVE_DATA GetShotCurveDataByLevel(int level) {
		List<SHOT_CURVE_DATA> list = MasterDataManager.Instance.Get<ShotCurveTable>().All();
		// level is 1-based to match LevelOfControl; 0, negative or past the end gives null rather
		// than an index exception.
		if (level < 1 || list.Count <= (level - 1)) {
			return null;
		}
		return list[level - 1];
	}

	/// <summary>
	/// スピンの何レベルかを返す
	/// </summary>
	/// <returns>スピンのレベル</returns>
	/// <param name="value">プレイヤーのパラメーター</param>
	public int LevelOfSpin(int value) {
		return master.GetSpinParamData(value).level;
	}

	/// <summary>
	/// 次のスピンレベルまでの割合を返す
	/// </summary>
	/// <returns>割合</returns>
	/// <param name="value">プレイヤーのパラメーター</param>
	public float RateForNextSpinLevel(int value) {
		int level = LevelOfSpin(value);
		SpinParamData now = GetSpinParamDataByLevel(level);
		SpinParamData next = GetSpinParamDataByLevel(level + 1);
		return RateForNextLevel(value, now, next);
	}

	/// <summary>
	/// 安定性の何レベルかを返す
	/// </summary>
	/// <returns>安定性の数値</returns>
	/// <param name="value">プレイヤーのパラメーター</param>
	public int LevelOfStability(int value) {
		return master.GetStabilityParamData(value).level;
	}

	/// <summary>
	/// 次の安定性のレベルまでの割合を返す
	/// </summary>
	/// <returns>割合</returns>
	/// <param name="value">プレイヤーのパラメーター</param>
	public float RateForNextStabilityLevel(int value) {
		int level = LevelOfStability(value);
		StabilityParamData now = GetStabilityParamDataByLevel(level);
		StabilityParamData next = GetStabilityParamDataByLevel(level + 1);
		return RateForNextLevel(value, now, next);
	}

	/// <summary>
	/// スキルパワーの何レベルかを返す
	/// </summary>
	/// <returns>スキルパワーの数値</returns>
	/// <param name="value">プレイヤーのパラメーター</param>
	public int LevelOfSkill(int value) {
		return master.GetSkillParamData(value).level;
	}

	/// <summary>
	/// 次のスキルパワーレベルまでの割合を返す
	/// </summary>
	/// <returns>割合</returns>
	/// <param name="value">プレイヤーのパラメーター</param>
	public float RateForNextSkillLevel(int value) {
		int level = LevelOfSkill(value);
		SkillParamData now = GetSkillParamDataByLevel(level);
		SkillParamData next = GetSkillParamDataByLevel(level + 1);
		return RateForNextLevel(value, now, next);
	}

	/// <summary>
	/// プレイヤーパラメーターの指定レベルまでの割合を返す
	/// </summary>
	/// <returns>割合</returns>
	/// <param name="nowParamValue">プレイヤーのパラメーター</param>
	/// <param name="nowLvData">プレイヤーデータの現在のパラメーター</param>
	/// <param name="nextLvData">プレイヤーデータの次のパラメーター</param>
	private float RateForNextLevel(int nowParamValue, PlayerParamData nowLvData, PlayerParamData nextLvData) {
		// Any missing row, such as the one after the top level, gives 0.
		if (nowLvData == null || nextLvData == null) {
			return 0f;
		}
		// Progress past the current threshold over the gap to the next: thresholds 50 and 100 with
		// a value of 70 give 20 / 50 = 0.4.
		int need = nextLvData.param - nowLvData.param;
		int diff = nowParamValue - nowLvData.param;
		// A gap of zero or less gives 0 instead of dividing by it.
		if (need > 0) {
			return (float)diff / need;
		}
		return 0f;
	}

	/// <summary>
	/// プレイヤーパラメーターのレベルを返す
	/// </summary>
	/// <returns>レベル</returns>
	/// <param name="type">パラメータータイプ</param>
	/// <param name="param">プレイヤーのパラメーター</param>
	public int GetLevel(MAIN_PARAMETER type, int param) {
		switch (type) {
			case MAIN_PARAMETER.SKILL_POWER: 
				return LevelOfSkill(param);
			case MAIN_PARAMETER.POWER: 
				return LevelOfPower(param);
			case MAIN_PARAMETER.CONTROL: 
				return LevelOfControl(param);
			case MAIN_PARAMETER.SPIN: 
				return LevelOfSpin(param);
			case MAIN_PARAMETER.STABILITY: 
				return LevelOfStability(param);
			default: 
				return 0;
		}
	}

	/// <summary>
	/// プレイヤーパラメーターのレベルを指定し、そのパラメーターを返す
	/// </summary>
	/// <returns>パラメーター</returns>
	/// <param name="type">パラメータータイプ</param>
	/// <param name="level">プレイヤーパラメーターのレベル</param>
	public int GetParamByLevel(MAIN_PARAMETER type, int level) {
		// A level with no row gives 0 for every type; control uses the row's neededControl as its
		// threshold.
		switch (type) {
			case MAIN_PARAMETER.SKILL_POWER: 
				SkillParamData skillParam = GetSkillParamDataByLevel(level);
				return skillParam == null ? 0 :  skillParam.param;
			case MAIN_PARAMETER.POWER: 
				PowerParamData powerParam = GetPowerParamDataByLevel(level);
				return powerParam == null ? 0 :  powerParam.param;
			case MAIN_PARAMETER.CONTROL: 
				SHOT_CURVE_DATA controlParam = GetShotCurveDataByLevel(level);
				return controlParam == null ? 0 :  controlParam.neededControl;
			case MAIN_PARAMETER.SPIN: 
				SpinParamData spinParam = GetSpinParamDataByLevel(level);
				return spinParam == null ? 0 :  spinParam.param;
			case MAIN_PARAMETER.STABILITY: 
				StabilityParamData stabilityParam = GetStabilityParamDataByLevel(level);
				return stabilityParam == null ? 0 :  stabilityParam.param;
			default: 
				return 0;
		}
	}

	/// <summary>
	/// プレイヤーパラメーターの最大レベルを返す
	/// </summary>
	/// <returns>レベル</returns>
	/// <param name="type">パラメータータイプ</param>
	public int GetMaxLevel(MAIN_PARAMETER type) {
		// Takes the level field of each list's last row, so lists are expected in level order; an
		// empty list makes Last throw InvalidOperationException.
		switch (type) {
			case MAIN_PARAMETER.SKILL_POWER: 
				return master.skillParamList.Last().level;
			case MAIN_PARAMETER.POWER: 
				return master.powerParamList.Last().level;
			case MAIN_PARAMETER.CONTROL: 
				// Unlike LevelOfControl, this reads the last shot curve row's level field, not its
				// position.
				return MasterDataManager.Instance.Get<ShotCurveTable>().All().Last().level;
			case MAIN_PARAMETER.SPIN: 
				return master.spinParamList.Last().level;
			case MAIN_PARAMETER.STABILITY: 
				return master.stabilityParamList.Last().level;
			default: 
				return 0;
		}
	}

	/// <summary>
	/// Calls to this method are compiled out unless UNITY_EDITOR is defined, so it only has effect
	/// in the editor.
	/// </summary>
	[System.Diagnostics.Conditional("UNITY_EDITOR")]
	public void LoadLocalPlayerPramMasterData() {
		string assetPath = "Assets/AssetBundles/PlayerParamMaster.asset";
		PlayerParamMasterAsset asset = UnityEngine.Resources.LoadAssetAtPath(assetPath, typeof(PlayerParamMasterAsset)) as PlayerParamMasterAsset;
		LoadPlayerParamMaster(asset);
	}
}

/// <summary>
/// Shape shared by every table row: level is the level the row stands for and param the minimum raw
/// value that reaches it; subclasses add that parameter's effects.
/// </summary>
[Serializable]
public class PlayerParamData {
	public int level;
	public int param;
}

[Serializable]
public class PowerParamData : PlayerParamData {
	public float clubPower;
}

[Serializable]
public class SpinParamData : PlayerParamData {
	public int spinPowerLimit;
}

[Serializable]
public class StabilityParamData : PlayerParamData {
	public float lineRenderTime;
	public float niceShotRange;
	public float shotPowerTorque;
}

[Serializable]
public class SkillParamData : PlayerParamData {
	public int maxMp;
	public int restoreMp;
}
