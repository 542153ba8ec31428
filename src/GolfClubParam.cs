using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One club of the set, an asset under Resources/GolfClubParams. Its distances by ball kind are filled in
/// from the ClubInfo assets when the club set is built (ClubSet.SetupClubSet).
/// </summary>
public class GolfClubParam : ScriptableObject
{
	[SerializeField]
	private GolfClubEnum club;

	/// <summary>The club's distance for each ball kind.</summary>
	[System.NonSerialized]
	public List<ShotDistanceClubInfo> shotDistanceClubInfoList = new List<ShotDistanceClubInfo>();

	public GolfClubEnum GetClubEnum()
	{
		return club;
	}
}
