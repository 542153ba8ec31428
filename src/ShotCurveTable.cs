using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class SHOT_CURVE_DATA : DATA
{
	/// <summary>
	/// カーブの種類
	/// </summary>
	public ShotCurveTypeEnum shotType;
	/// <summary>
	/// カーブの大きさ
	/// </summary>
	public int level;

	/// <summary>
	/// 打角度
	/// </summary>
	public float angle;
	/// <summary>
	/// 上乗せ打角　HookまたはSliceだった場合、これは角度補正値として扱われる
	/// </summary>
	public float additive;

	/// <summary>
	/// ロフト角
	/// </summary>
	public float loft;

	/// <summary>
	/// アイコンファイル名
	/// </summary>
	public string icon;

	/// <summary>
	/// 必要なCONTROL値
	/// </summary>
	public int neededControl;

	public string name;

	public string Name {
		get {
			return name;
		}
	}

	/// <summary>
	/// スライスタイプかどうか
	/// </summary>
	/// <returns><c>true</c> if this instance is slice; otherwise, <c>false</c>.</returns>
	public bool IsSlice()
	{
		return shotType == ShotCurveTypeEnum.Slice;
	}

	/// <summary>
	/// フックタイプかどうか
	/// </summary>
	/// <returns><c>true</c> if this instance is hook; otherwise, <c>false</c>.</returns>
	public bool IsHook()
	{
		return shotType == ShotCurveTypeEnum.Hook;
	}

	/// <summary>
	/// 横の曲がりかどうかを判定する
	/// </summary>
	/// <returns><c>true</c> if this instance is h curve; otherwise, <c>false</c>.</returns>
	public bool IsHCurve()
	{
		return IsSlice () || IsHook ();
	}

	/// <summary>
	/// ローボールになるかどうか
	/// </summary>
	/// <returns><c>true</c> if this instance is low; otherwise, <c>false</c>.</returns>
	public bool IsLow()
	{
		return shotType == ShotCurveTypeEnum.Low;
	}

	/// <summary>
	/// ハイボールになるかどうか
	/// </summary>
	/// <returns><c>true</c> if this instance is high; otherwise, <c>false</c>.</returns>
	public bool IsHigh()
	{
		return shotType == ShotCurveTypeEnum.High;
	}

	/// <summary>
	/// 縦の曲がりかどうかを判定する
	/// </summary>
	/// <returns><c>true</c> if this instance is v curve; otherwise, <c>false</c>.</returns>
	public bool IsVCurve()
	{
		return IsLow () || IsHigh ();
	}

	/// <summary>
	/// ストレートかどうかを判定する
	/// </summary>
	/// <returns><c>true</c> if this instance is straight; otherwise, <c>false</c>.</returns>
	public bool IsStraight()
	{
		return shotType == ShotCurveTypeEnum.Straight;
	}


	/// <summary>
	/// 必要なCONTROL値で使えるかどうかを判定する
	/// </summary>
	/// <returns><c>true</c> if this instance is allowed the specified control; otherwise, <c>false</c>.</returns>
	/// <param name="control">Control.</param>
	public bool IsAllowed(int control)
	{
		return control >= neededControl;
	}

	/// <summary>
	/// Cached on first use and never cleared, so a table reload keeps the old instance.
	/// </summary>
	private static SHOT_CURVE_DATA straight = null;

	/// <summary>
	/// カーブなし
	/// </summary>
	/// <value>The straight.</value>
	public static SHOT_CURVE_DATA Straight {
		get { 
			if (straight == null) {
				// Throws if the table has no Straight row.
				straight = MasterDataManager.Instance.Get<ShotCurveTable> ()
					.All ()
					.Where (data => data.shotType == ShotCurveTypeEnum.Straight)
					.First ();
			}
			return straight; 
		}
	}

}

public class ShotCurveTable : TableBase<ShotCurveTable, SHOT_CURVE_DATA>
{
	private void _unusedAOTHint() {
		SortedList<int, SHOT_CURVE_DATA> list = new SortedList<int,SHOT_CURVE_DATA>();
		list.Clear ();
	}

	protected override void AddData(FieldReader reader)
	{
		SHOT_CURVE_DATA data = new SHOT_CURVE_DATA();
		data.code = reader.Read_int( "code" );
		// A row with code 0 or an empty code is skipped.
		if (data.code == 0) {
			return;
		}

		data.shotType = (ShotCurveTypeEnum) reader.Read_int("shot_type");
		data.level = reader.Read_int("level");
		data.angle = reader.Read_float("angle");
		data.additive = reader.Read_float("additive");
		data.loft = reader.Read_float("loft");
		data.icon = reader.Get("icon");
		data.neededControl = reader.Read_int("need_control");
		data.name = reader.Get ("name");

		Add( data );
	}

	public SHOT_CURVE_DATA FindByCurveTypeLevel(ShotCurveTypeEnum type, int level)
	{
		// Throws if no row matches the type and level; with duplicates, the lowest code wins.
		return this.list
			.Where (d => d.Value.shotType == type && d.Value.level == level)
			.First ().Value;
	}

}
