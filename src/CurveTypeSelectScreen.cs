/*
 * On press, stops the table if it is scrolling; otherwise reports the last selected index, or 0
 * when none.
 */
using UnityEngine;

public class CurveTypeSelectScreen : MonoBehaviour 
{
	private CurveTypeTableUI table;
	
	void Start()
	{
		// Expects CurveTypeTableUI on the grandparent; otherwise table stays null.
		table = transform.parent.parent.GetComponent<CurveTypeTableUI>();
	}
	
	void OnPress(bool isPressed)
	{
		if(!isPressed)
			return;
		
		if(table.IsScroll())
		{
			table.StopScroll();
		}
		else
		{		
			SendMessageUpwards("OnClickTableButton", (table.LastSelect == null)? 0 : table.LastSelect.selectIndex);
		}
	}
}
