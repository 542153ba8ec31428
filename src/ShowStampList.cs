/*
 * Opens the profile stamp panel whenever Show is called, e.g. by a button.
 */
using UnityEngine;

public class ShowStampList :MonoBehaviour {

	public void Show()
	{
		ProfileHUDManager.ShowStampPanel (); 
	}
}
