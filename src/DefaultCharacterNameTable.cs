/*
 * Loads default character names from master data and returns a random one for a given gender,
 * where a row with gender -1 counts for either gender.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;	

public class DefaultCharacterNameTable : TableBase<DefaultCharacterNameTable, DEFAULT_CHARACTER_NAME_DATA>
{
	private void _unusedAOTHint()
	{
		var l = new SortedList<int, DEFAULT_CHARACTER_NAME_DATA>() ;
		l.Clear() ;
	}	
	
	protected override void AddData(FieldReader reader)
	{
		var d = new DEFAULT_CHARACTER_NAME_DATA();
		d.code = reader.Read_int("code") ;
		
		if(d.code == 0)
		{
			return ;
		}
		
		d.gender = reader.Read_int("gender") ;
		d.name = reader.Get("name") ;
		
		Add(d) ;	
	}
	
	public static string GetRandomDefaultCharacterName(int gender)
	{
		var table = MasterDataManager.Instance.Get<DefaultCharacterNameTable>() ;
		
		var nameList = table.All().FindAll(d => d.gender == gender || d.gender == -1) ;
		
		// With int arguments the upper bound is excluded, so rand runs from 0 to Count-1.
		int rand = UnityEngine.Random.Range(0, nameList.Count) ;
		
		return nameList[rand].name ;
	}
}
