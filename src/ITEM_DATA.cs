using System;
using IxreLix.Network;

/// <summary>
/// One item of the master data: equipment (one per attach point), consumables and chat stamps.
/// Equipment codes read gender (1 male, 2 female), attach point (2 digits), series (3 digits) and a
/// running number (3 digits): 102002000 is the male upper-body item of series 2.
/// </summary>
[Serializable]
public class ITEM_DATA : DATA
{
	public string name ;
	/// <summary>ITEM_TYPE.</summary>
	public int itemType ;
	public string iconPath ;
	public string detailImagePath ;
	/// <summary>The equipment cost the item takes up.</summary>
	public int cost ;
	/// <summary>1 to 6.</summary>
	public int rarity ;
	/// <summary>ATTACH_POINT; 0 for items that are not worn.</summary>
	public int attachPoint ;
	/// <summary>SkillTable code; 0 = no skill.</summary>
	public int skillCode ;
	/// <summary>ItemSeriesTable code.</summary>
	public int seriesId ;
	/// <summary>Which jewel the gacha draw shows for the item (GachaPerformance's jewels, from 0).</summary>
	public int jewel_type ;
	/// <summary>MAIN_PARAMETER of the item's main stat.</summary>
	public int mainParamType ;
	/// <summary>MAIN_PARAMETER of the item's second stat; 0 = none.</summary>
	public int subParamType ;
	/// <summary>The highest value the main stat can reach.</summary>
	public int maxParam ;

	public bool HasSkill
	{
		get { return skillCode > 0 ; }
	}

	public bool IsChatStamp
	{
		get { return itemType == (int)ITEM_TYPE.CHAT_STAMP ; }
	}

	public MAIN_PARAMETER GetMainParamType()
	{
		return (MAIN_PARAMETER)mainParamType ;
	}

	/// <summary>MAIN_PARAMETER.NONE (0) when the item has a single stat.</summary>
	public MAIN_PARAMETER GetSubParamType()
	{
		return (MAIN_PARAMETER)subParamType ;
	}

	public int GetMaxParam()
	{
		return maxParam ;
	}

	/// <summary>Null when the item has no skill.</summary>
	public SKILL_DATA GetSkillData()
	{
		if(!HasSkill)
		{
			return null ;
		}
		return MasterDataManager.Instance.GetSkillData(skillCode) ;
	}
}
