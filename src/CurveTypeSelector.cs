/*
 * Shows the current shot curve icon and switches the select button on or off. Awake resolves the
 * sprite from iconObject, logging a warning when either is missing.
 */
using UnityEngine;

public class CurveTypeSelector : MonoBehaviour
{
    [SerializeField]
    public UIButton SelectButton;
	[SerializeField]
	public GameObject iconObject;

	private UISprite curveTypeSprite;
	
	private void Awake() 
	{
		if(iconObject == null)
		{
			Debug.LogWarning("[GOLF COURSE] Icon object not attached");
			return;
		}
		else if(curveTypeSprite == null)
		{
			curveTypeSprite = iconObject.GetComponent<UISprite>();
			
			if(curveTypeSprite == null)
			{
				Debug.LogWarning("[GOLF COURSE] Sprite not attached");
			}
		}
	}

	public void ResetShotCurveType(SHOT_CURVE_DATA type)
	{
		// Needs the sprite found in Awake; it stays null if iconObject or its UISprite was
		// missing.
		curveTypeSprite.spriteName = type.icon;
		// Resizes the sprite to the new icon's native size.
		curveTypeSprite.MakePixelPerfect();
	}

    public void Disable()
    {
        SelectButton.isEnabled = false;
    }

    public void Enable()
    {
        SelectButton.isEnabled = true;
    }
}
