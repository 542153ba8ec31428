using System;

/// <summary>
/// A golf course (an area of the world map). Its holes are the HoleTable rows whose
/// master_course_code is this code; codes run 1, 2, 3 ... in the order the courses unlock.
/// </summary>
[Serializable]
public class COURSE_DATA : DATA
{
	public string name ;
}
