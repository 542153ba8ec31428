using System;
using IxreLix.Network;

/// <summary>
/// One gacha page. Each gacha exists once per gender (gender_type); its draw types are the
/// GachaDrawTypeTable rows and its prizes the GachaLineupTable rows naming its code.
/// </summary>
[Serializable]
public class GACHA_DATA : DATA
{
	/// <summary>GACHA_TYPES: 1 random, 2 box.</summary>
	public int gacha_type ;
	public string gacha_title ;
	public GENDER gender_type ;
	public string movie_url ;
	public string sister_message ;
	/// <summary>The atlas name of the guide character shown with the page.</summary>
	public string sister_atlas ;
}
