// Stand-in for the NGUI UI kit's button components (not the real kit; nothing is drawn): UIButton,
// UIButtonMessage, UIButtonActivate, UIButtonScale, UIEventTrigger and UIToggle. They react to the touch
// messages that UICamera delivers to their object (OnPress(bool), OnClick()) the way NGUI's do.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	/// <summary>The button whose onClick list is running.</summary>
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] string mNormalSprite = string.Empty;
	[SerializeField] string mHoverSprite = string.Empty;
	[SerializeField] string mPressedSprite = string.Empty;
	// Stands for the enabled flag of the button's collider, which is what NGUI switches: a disabled button
	// is not hit by touches (see UICamera.IsTouchable).
	[SerializeField] bool mIsEnabled = true;

	bool mPressed;

	void Awake()
	{
		UISprite sprite = GetComponent<UISprite>();
		if (string.IsNullOrEmpty(mNormalSprite) && sprite != null) mNormalSprite = sprite.spriteName;
	}

	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set
		{
			mIsEnabled = value;
			if (!value) mPressed = false;
		}
	}

	/// <summary>The sprite shown while the button is neither pressed nor disabled; setting it shows it now.</summary>
	public string normalSprite
	{
		get { return mNormalSprite; }
		set
		{
			mNormalSprite = value;
			if (!mPressed) SetSprite(value);
		}
	}

	/// <summary>Kept for the mouse; touches do not hover.</summary>
	public string hoverSprite
	{
		get { return mHoverSprite; }
		set { mHoverSprite = value; }
	}

	public string pressedSprite
	{
		get { return mPressedSprite; }
		set
		{
			mPressedSprite = value;
			if (mPressed) SetSprite(value);
		}
	}

	void OnPress(bool isPressed)
	{
		if (!isEnabled) return;
		mPressed = isPressed;
		SetSprite(isPressed && !string.IsNullOrEmpty(mPressedSprite) ? mPressedSprite : mNormalSprite);
	}

	void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try
		{
			EventDelegate.Execute(onClick);
		}
		finally
		{
			current = null;
		}
	}

	void SetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return;
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null) sprite.spriteName = name;
	}
}

/// <summary>Sends functionName to the target object (this object when no target is set), with this object
/// as the argument, when the button is clicked, pressed or released.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public enum Trigger { OnClick, OnPress, OnRelease }

	// Kept as a plain Object so that the engine's scene fill leaves an unset target empty: empty means this
	// object, as in NGUI.
	[SerializeField] UnityEngine.Object mTarget;

	public string functionName;
	public Trigger trigger = Trigger.OnClick;

	public GameObject target
	{
		get { return mTarget as GameObject; }
		set { mTarget = value; }
	}

	void OnClick()
	{
		if (enabled && trigger == Trigger.OnClick) Send();
	}

	void OnPress(bool isPressed)
	{
		if (!enabled) return;
		if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) Send();
	}

	void Send()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject receiver = target != null ? target : gameObject;
		receiver.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>Shows the target when the button is clicked.</summary>
public class UIButtonActivate : MonoBehaviour
{
	public GameObject target;

	void OnClick()
	{
		if (enabled && target != null) target.SetActive(true);
	}
}

/// <summary>NGUI scales the button while it is pressed; nothing is drawn here, so it does nothing.</summary>
public class UIButtonScale : MonoBehaviour
{
}

/// <summary>Runs its event lists when its object is pressed, released or clicked.</summary>
public class UIEventTrigger : MonoBehaviour
{
	public List<EventDelegate> onPress = new List<EventDelegate>();
	public List<EventDelegate> onRelease = new List<EventDelegate>();
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnPress(bool pressed)
	{
		EventDelegate.Execute(pressed ? onPress : onRelease);
	}

	void OnClick()
	{
		EventDelegate.Execute(onClick);
	}
}

/// <summary>A check box: a click flips its value.</summary>
public class UIToggle : MonoBehaviour
{
	[SerializeField] bool mValue;

	public bool value
	{
		get { return mValue; }
		set { mValue = value; }
	}

	void OnClick()
	{
		if (enabled) value = !value;
	}
}
