/*
 * On press-down only, asks an ancestor to show the curve type table.
 */
using UnityEngine;

public class CurveTypeSelectButton : MonoBehaviour 
{
	private void OnPress(bool isPressed) 
	{
		if(!isPressed)
			return;

		SendMessageUpwards("ShowCurveTypeTable");
	}
}
