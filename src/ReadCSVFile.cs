/*
 * On Start, loads the course and hole tables, then logs fields of the entry each table returns
 * from Get(1).
 */
using UnityEngine;

public class ReadCSVFile : MonoBehaviour {
	// Use this for initialization
	void Start () {
		CourseTable cTable = new CourseTable();
		cTable.LoadFromField();
		COURSE_DATA d1 = cTable.Get(1);
		
		Debug.Log(d1.name);
	
		HoleTable hTable = new HoleTable();
		hTable.LoadFromField();
		HOLE_DATA d2 = hTable.Get(1);

		Debug.Log(d2.name); // (Class Name).(Variable Name)
		Debug.Log(d2.distance);
	
	}
}
