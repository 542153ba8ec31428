// Stand-in for the NGUI UI kit's value controls (not the real kit; nothing is drawn): UIProgressBar with
// UISlider and UIScrollBar, UIInput and UIPopupList. Each holds its value and runs its onChange list when the
// value changes, as NGUI's do; UIInput holds its text and runs onSubmit when it is submitted.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	/// <summary>The bar whose onChange list is running.</summary>
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] float mValue = 1f;

	/// <summary>0..1; a change runs onChange while the bar is active.</summary>
	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue) return;
			mValue = v;
			if (current != null || !NGUITools.GetActive(this)) return;
			current = this;
			try
			{
				EventDelegate.Execute(onChange);
			}
			finally
			{
				current = null;
			}
		}
	}

	/// <summary>NGUI redraws the bar here; nothing is drawn.</summary>
	public void ForceUpdate()
	{
	}
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UIProgressBar
{
}

/// <summary>A text field. The host types into it by setting value and then sending it OnSubmit; its label
/// shows the value.</summary>
public class UIInput : MonoBehaviour
{
	public List<EventDelegate> onSubmit = new List<EventDelegate>();

	public UILabel label;

	[SerializeField] string mValue = string.Empty;
	[SerializeField] string mDefaultText = string.Empty;

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? string.Empty;
			if (label != null) label.text = mValue;
		}
	}

	/// <summary>The placeholder shown while the field is empty.</summary>
	public string defaultText
	{
		get { return mDefaultText; }
		set { mDefaultText = value ?? string.Empty; }
	}

	void OnSubmit()
	{
		if (enabled) EventDelegate.Execute(onSubmit);
	}
}

/// <summary>A drop-down choice: value is the chosen item. As in NGUI, the chosen item is announced through
/// onChange once at start and again whenever it changes.</summary>
public class UIPopupList : MonoBehaviour
{
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] string mSelectedItem = string.Empty;

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (value == mSelectedItem) return;
			mSelectedItem = value;
			if (!string.IsNullOrEmpty(value)) EventDelegate.Execute(onChange);
		}
	}

	void Start()
	{
		if (!string.IsNullOrEmpty(mSelectedItem)) EventDelegate.Execute(onChange);
	}
}
