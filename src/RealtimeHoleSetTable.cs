/*
 * Loads hole-set rows into REALTIME_HOLE_SET_DATA records and picks a set code at random. A row's
 * code list comes from a pipe-separated column; when that list is empty, SamplingHoleSetCode draws
 * instead from every non-random set in the whole table that is enabled for the requested mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class REALTIME_HOLE_SET_DATA : DATA
{
	public List<int> master_realtime_hole_set_codes = new List<int>();
	 
	public int difficulty;

	public string name;

	public bool default_set;

	public bool random;

	public bool waiwai_mode;

	public bool instant_mode;

	public bool normal_mode;

	public void SetHoleSetCodes(string data){
		if (string.IsNullOrEmpty(data)) {
			return;
		}
		// "3|7|12" becomes [3, 7, 12]; an empty column leaves the list empty, which sends sampling
		// to the table-wide fallback.
		master_realtime_hole_set_codes = data.Split('|').Select(s => int.Parse(s)).ToList();
	}

	public int SamplingHoleSetCode(bool isInstant=false){
		int[] choiceList = new int[]{};
		if (master_realtime_hole_set_codes.Count() == 0) {
			RealtimeHoleSetTable table = MasterDataManager.Instance.Get<RealtimeHoleSetTable> ();
			if (isInstant) {
				 choiceList = table.All ().Where (r => r.instant_mode).Where (r => !r.random).Select (r => r.code).ToArray ();
			} else {
				choiceList = table.All ().Where (r => r.normal_mode).Where (r => !r.random).Select (r => r.code).ToArray ();
			}
		} else {
			choiceList = master_realtime_hole_set_codes.ToArray();	
		}
		// The int overload of Random.Range excludes its upper bound, so any index from 0 to Length
		// - 1 can be drawn.
		return choiceList [UnityEngine.Random.Range (0,choiceList.Length)];
	}

	public REALTIME_HOLE_DATA RealtimeHoleData(){
		// Looks up hole details under this set's own code, the key that RealtimeHoleTable groups
		// its rows by.
		return MasterDataManager.Instance.Get<RealtimeHoleTable> ().Get (code);
	}

	public bool Visible(bool isInstant){
		if (isInstant) {
			if (instant_mode) {
				return true;
			}
		} else {
			if (normal_mode) {
				return true;
			}
		}
		return false;
	}

};


public class RealtimeHoleSetTable : TableBase<RealtimeHoleSetTable, REALTIME_HOLE_SET_DATA>
{

	private void _unusedAOTHint() {
		SortedList<int, REALTIME_HOLE_SET_DATA> list = new SortedList<int,REALTIME_HOLE_SET_DATA>();
		list.Clear ();
	}

	protected override void AddData(FieldReader reader)
	{	
		REALTIME_HOLE_SET_DATA data = new REALTIME_HOLE_SET_DATA();
		data.code = reader.Read_int( "code" );
		data.difficulty = reader.Read_int( "difficulty" );
		data.name = reader.Get("name");
		data.SetHoleSetCodes(reader.Get("master_realtime_hole_set_codes"));
		data.default_set = reader.Read_intbool("default_set");
		data.random = reader.Read_intbool("random");
		data.waiwai_mode = reader.Read_intbool("waiwai_mode");
		data.instant_mode = reader.Read_intbool("instant_mode");
		data.normal_mode = reader.Read_intbool("normal_mode");

		Add( data );
	}
}
