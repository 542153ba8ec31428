/*
 * Holds one gacha lineup entry and looks up its item in master data each time Item is read.
 */
using System;

[Serializable]
public class GACHA_LINEUP_DATA : DATA
{
	public int master_gacha_code;
	public int master_item_code ;
	public int initial_skill_level ;
	public int amount ;
	
	public ITEM_DATA Item => MasterDataManager.Instance.GetItemData(master_item_code) ;
}
