/*
 * Holds per-hole settings for each realtime hole set and draws randomized cup positions and wind
 * for a hole. Several table rows share one set code; AddData folds them into a single
 * REALTIME_HOLE_DATA whose lists run in parallel, one entry per row. Accessors take a 1-based hole
 * number and read index hole_number - 1, so the nth row loaded for a set serves hole n.
 * GetHoleLabelList builds display labels from the hole table and text lookups.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

[System.Serializable]
public class REALTIME_HOLE_DATA : DATA
{
	public int max_hole_number;

	public int difficulty;

	public List<int> master_hole_codes = new List<int>();
	public List<int> min_cup_positions = new List<int>();
	public List<int> max_cup_positions = new List<int>();

	public List<float> min_wind_directions = new List<float>();
	public List<float> max_wind_directions = new List<float>();
	public List<float> min_wind_forces = new List<float>();
	public List<float> max_wind_forces = new List<float>();

	public List<UnityEngine.Vector3> initial_positions = new List<UnityEngine.Vector3>();
	public List<UnityEngine.Vector3> finish_camera_positions = new List<UnityEngine.Vector3>();
	public List<UnityEngine.Vector3> finish_camera_rotations = new List<UnityEngine.Vector3>();

	public List<int> countdown_limits = new List<int>();

	/// <summary>
	/// "1.5|0|-2" gives (1.5, 0, -2) with invariant-culture parsing; an empty string or any count
	/// of parts other than three gives the zero vector.
	/// </summary>
	public UnityEngine.Vector3 ConvertToVector3(string data){
		if (string.IsNullOrEmpty(data)) {
			return new UnityEngine.Vector3 (0, 0, 0);
		}
		string[] list = data.Split ('|');
		if (list.Length != 3) {
			return new UnityEngine.Vector3(0,0,0);
		}
		return new UnityEngine.Vector3 (float.Parse (list [0], CultureInfo.InvariantCulture), float.Parse (list [1], CultureInfo.InvariantCulture), float.Parse (list [2], CultureInfo.InvariantCulture));
	
	}
		

	public int CupPosition(int hole_number){
		// Random.Range on ints excludes the max, so min 3 and max 6 yield 3, 4 or 5; the float
		// overloads below include both ends.
		return UnityEngine.Random.Range (min_cup_positions [hole_number - 1], max_cup_positions [hole_number - 1]);
	}

	public float WindDirection(int hole_number){
		return UnityEngine.Random.Range (min_wind_directions [hole_number - 1], max_wind_directions [hole_number - 1]);

	}
	public float WindForce(int hole_number){
		return UnityEngine.Random.Range (min_wind_forces [hole_number - 1], max_wind_forces [hole_number - 1]);
	}

	public int CountDownLimit(int hole_number){
		// Hole numbers outside 1..Count fall back to 30; with three limits stored, hole 4 or hole
		// 0 gets 30.
		if (hole_number < 1 || countdown_limits.Count < hole_number) {
			return 30;
		}
		return countdown_limits [hole_number - 1];
	}

	public int? GetNextHoleCode(int holeCodeIndex) {
		if (holeCodeIndex + 1 < master_hole_codes.Count) {

			int code = master_hole_codes [holeCodeIndex + 1];
			// A stored code of 0 marks no next hole: with codes [10, 20, 0], index 1 returns null
			// and index 0 returns 20.
			return code != 0 ? (int?)code : null;
		}

		return null;
	}

	/// <summary>
	/// ホールセットに含まれるホールのラベルリスト
	/// </summary>
	/// <returns>List of string.</returns>
	public List<string> GetHoleLabelList(){

		List<string> labelList = new List<string> ();

		HoleTable holeTable = MasterDataManager.Instance.Get<HoleTable>();
		foreach (var code in master_hole_codes) {
			// Zero codes are skipped, so the label list can be shorter than master_hole_codes.
			if (code == 0) {
				continue;
			}
			HOLE_DATA hole = holeTable.Get (code);
			string label = TextManager.GetString ("HOLESET_SHORT_NAME_AREA_" + hole.master_course_code);
			label += TextManager.GetString (hole.IsHard() 
				? "HOLESET_HARD_MODE" 
				: "HOLESET_NORMAL_MODE");
			label += TextManager.Format ("HOLESET_SELECT_FORMAT", new object[]{ hole.hole_num });
			labelList.Add (label);
		}

		return labelList;
	}

};


public class RealtimeHoleTable : TableBase<RealtimeHoleTable, REALTIME_HOLE_DATA>
{
	private void _unusedAOTHint() {
		SortedList<int, REALTIME_HOLE_DATA> list = new SortedList<int,REALTIME_HOLE_DATA>();
		list.Clear ();
	}

	protected override void AddData(FieldReader reader)
	{	
		int seted_code = reader.Read_int ("master_realtime_hole_set_code");
		REALTIME_HOLE_DATA data;

		// list is the base table's sorted store; only the first row of a set creates the record,
		// and its difficulty comes from that row alone. A row whose set code is 0 stops here
		// without adding anything.
		if (!list.TryGetValue (seted_code, out data)) {
			data = new REALTIME_HOLE_DATA ();
			data.code = reader.Read_int ("master_realtime_hole_set_code");
			if (data.code == 0) {
				return;
			}

			data.difficulty = reader.Read_int ("difficulty");

			Add (data);
		}

		// Overwritten by every row, so the last row loaded for a set decides max_hole_number.
		data.max_hole_number = reader.Read_int ("hole_number");
		int code_hole = reader.Read_int ("master_hole_code");
		data.master_hole_codes.Add(code_hole);
		int min_cup = reader.Read_int ("min_cup_position");
		data.min_cup_positions.Add(min_cup);
		int max_cup = reader.Read_int ("max_cup_position");
		data.max_cup_positions.Add(max_cup);

		float min_wind_direction = reader.Read_float ("min_wind_direction");
		data.min_wind_directions.Add (min_wind_direction);
		float max_wind_direction = reader.Read_float ("max_wind_direction");
		data.max_wind_directions.Add (max_wind_direction);

		float min_wind = reader.Read_float ("min_wind_force");
		data.min_wind_forces.Add (min_wind);
		float max_wind = reader.Read_float ("max_wind_force");
		data.max_wind_forces.Add (max_wind);

		string initial_position = reader.Get ("initial_position");
		data.initial_positions.Add (data.ConvertToVector3 (initial_position));

		string camera_position = reader.Get ("finish_camera_position");
		data.finish_camera_positions.Add (data.ConvertToVector3 (camera_position));

		string camera_rotation = reader.Get ("finish_camera_rotation");
		data.finish_camera_rotations.Add (data.ConvertToVector3 (camera_rotation));

		int limit = reader.Read_int ("countdown_limit");
		data.countdown_limits.Add (limit);

	}
}
