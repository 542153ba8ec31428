/*
 * A table cell for one shot curve type: setting ShotCurveType swaps the icon sprite.
 */
using UnityEngine;

public class CurveTypeSelectReceiver : MonoBehaviour 
{
	private SHOT_CURVE_DATA shotCurveType;
	public int selectIndex;
	
	public SHOT_CURVE_DATA ShotCurveType
	{
		get{ 
			return shotCurveType;
		}
		set
		{
			shotCurveType = value; 
			SetIcon(); 
		}
	}

	private UISlicedSprite iconSprite;

	private bool isDrag = false;

	void Awake()
	{
		iconSprite = transform.FindChild("icon").GetComponent<UISlicedSprite>();
	}
	
	void SetIcon()
	{
		iconSprite.spriteName = ShotCurveType.icon;
	}

	/// <summary>
	/// Only a release with no drag since the last press reports selectIndex upward; press-down and
	/// dragged releases just clear isDrag.
	/// </summary>
	private void OnPress(bool isPressed) 
	{
		if(!isPressed && !isDrag )
		{
			SendMessageUpwards("OnClickTableButton", selectIndex);
		}
		else
		{
            isDrag = false;
		}
	}
	private void OnDrag(Vector2 delta)
	{
		isDrag = true;
	}
}
