/*
 * Loads reward rows, numbering them by load order since rows carry no code, and lets callers find
 * a reward by name and resolve its item for the player's gender.
 */
using System.Collections.Generic;
using System.Linq;

using IxreLix.Network;

[System.Serializable]
public class REWARD_DATA : DATA
{
	public string name;

	public PRESENT_TYPE reward_type;

	public int male_master_item_code;

	public int female_master_item_code;

	public int initial_skill_level;

	public int amount;

	public ITEM_DATA GetItemData()
	{
		GENDER gender = (GENDER) WebAPIManager.GetInstance().CharacterInfo.Gender;

		// Genders other than MALE read the female code; a code of 0 means no item and returns
		// null.
		int itemCode = gender == GENDER.MALE ? male_master_item_code : female_master_item_code;
		if (itemCode == 0) {
			return null;
		}

		return MasterDataManager.Instance.Get<ItemTable> ().Get (itemCode);
	}
};


public class RewardTable : TableBase<RewardTable, REWARD_DATA>
{
	private int code;
	
	private void _unusedAOTHint() {
		SortedList<int, REWARD_DATA> list = new SortedList<int,REWARD_DATA>();
		list.Clear ();
	}

	protected override void AddData(FieldReader reader)
	{
		REWARD_DATA data = new REWARD_DATA ();

		// Pre-increment makes the first row code 1, the second 2, and so on.
		data.code = ++code;

		data.name = reader.Get ("name");

		data.reward_type = (PRESENT_TYPE)reader.Read_int ("reward_type");

		data.male_master_item_code = reader.Read_int ("male_master_item_code");
		data.female_master_item_code = reader.Read_int ("female_master_item_code");
		data.initial_skill_level = reader.Read_int ("initial_skill_level");
		data.amount = reader.Read_int ("amount");

		Add( data );
	}

	public REWARD_DATA Get (string name)
	{
		// Returns the first match in code order, or null when no name matches.
		return this.list.Values.FirstOrDefault (d => d.name == name);
	}
}
