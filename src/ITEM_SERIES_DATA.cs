using System;

/// <summary>
/// A series of items (one outfit across attach points), named per gender; order places the series on
/// the gacha contents list.
/// </summary>
[Serializable]
public class ITEM_SERIES_DATA : DATA
{
	public int order ;
	public bool show_detail_image ;
	public string male_name ;
	public string female_name ;
}
