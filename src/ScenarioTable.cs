/*
 * Loads scenario steps, each with a window type, a value and yes/no event names, numbering rows by
 * load order. GetScenario returns every row that shares a scenario name.
 */
using System.Collections.Generic;
[System.Serializable]
public class SCENARIO_DATA : DATA
{
	public string name;

	public string window_type;

	public string value;

	public string yes_event;

	public string no_event;
}


public class ScenarioTable : TableBase<ScenarioTable, SCENARIO_DATA>
{
	private int code;
	
	private void _unusedAOTHint() {
		SortedList<int, SCENARIO_DATA> list = new SortedList<int,SCENARIO_DATA>();
		list.Clear ();
	}

	protected override void AddData(FieldReader reader)
	{
		SCENARIO_DATA data = new SCENARIO_DATA ();

		// Codes start at 1 and follow row order, since the table supplies none.
		data.code = ++code;

		data.name = reader.Get ("name");

		data.window_type = reader.Get("window_type");

		data.value = reader.Get("value");

		data.yes_event = reader.Get ("yes");

		data.no_event = reader.Get ("no");

		Add( data );
	}

	public List<SCENARIO_DATA> GetScenario(string scenarioName)
	{
		return All().FindAll ((SCENARIO_DATA data) => data.name == scenarioName);
	}

}
