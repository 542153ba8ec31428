using System;
using IxreLix.Network;
using UnityEngine;

/// <summary>
/// A hole of a course. Each course has its normal holes and its hard holes, each numbered from 1
/// (hole_num), so a hole is found by course, number and category together.
/// </summary>
[Serializable]
public class HOLE_DATA : DATA
{
	/// <summary>The hole's own name, e.g. "Hole 1" (the label adds the course's name).</summary>
	public string name ;
	public int master_course_code ;
	/// <summary>The hole's number within its course and category, from 1.</summary>
	public int hole_num ;
	public HOLE_CATEGORY category ;
	public int par ;
	/// <summary>The length from tee to cup, in yards.</summary>
	public int distance ;
	/// <summary>The stamina a play of the hole uses.</summary>
	public int stamina_cost ;
	/// <summary>
	/// The hole's asset bundle ("GolfCourses/Course1/Hole01"); its greens lie under "/Greens" and its
	/// map image is "/HoleIcon".
	/// </summary>
	public string scenePath ;
	/// <summary>The range the wind's direction is rolled in, in degrees.</summary>
	public float min_wind_direction ;
	public float max_wind_direction ;
	/// <summary>The range the wind's strength is rolled in.</summary>
	public float min_wind_force ;
	public float max_wind_force ;

	public bool IsHard()
	{
		return category == HOLE_CATEGORY.HARD;
	}

	public bool IsNormal()
	{
		return category == HOLE_CATEGORY.NORMAL;
	}

	/// <summary>A wind direction in the hole's range, both ends included.</summary>
	public float GetRandomWindAngle()
	{
		return UnityEngine.Random.Range(min_wind_direction, max_wind_direction);
	}

	/// <summary>A wind strength in the hole's range, both ends included.</summary>
	public float GetRandomWindVelocity()
	{
		return UnityEngine.Random.Range(min_wind_force, max_wind_force);
	}

	/// <summary>
	/// The hole as the player reads it: the course's name, then the hole's, e.g. "Dolphin Marine
	/// Resort Hole 1"; only the hole's name when the course is unknown.
	/// </summary>
	public string GetHolelabel()
	{
		CourseTable courses = MasterDataManager.Instance.Get<CourseTable>();
		COURSE_DATA course = courses != null ? courses.Get(master_course_code) : null;
		if (course == null || string.IsNullOrEmpty(course.name))
		{
			return name;
		}
		return course.name + " " + name;
	}

	/// <summary>The hole's map image, "HoleIcon" in the hole's folder (null when there is none).</summary>
	public Texture PickupHoleIcon()
	{
		return Resources.Load<Texture>(scenePath + "/HoleIcon");
	}
}
