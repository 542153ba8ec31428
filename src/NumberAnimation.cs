using System.Text;
using UnityEngine;

/// <summary>
/// A label that rolls to a number like a slot machine: while enabled, each digit place shows random
/// digits until its stop time, from the left: the first stops StopFirst seconds after the text is
/// set, each next one StopInterval later. Disabling it shows the number at once.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class NumberAnimation : MonoBehaviour
{
	[SerializeField]
	private float stopFirst = 0.5f;
	[SerializeField]
	private float stopInterval = 0.1f;
	[SerializeField]
	private int digit = 0;

	private string targetText = string.Empty;
	private float elapsed;
	private UILabel label;

	/// <summary>The number the label rolls to.</summary>
	public string text
	{
		get { return targetText; }
		set
		{
			targetText = value ?? string.Empty;
			elapsed = 0f;
			if (!enabled)
			{
				Label.text = targetText;
			}
		}
	}

	/// <summary>How many digit places roll; a shorter number is right-aligned in them.</summary>
	public int Digit
	{
		get { return digit; }
		set { digit = value; }
	}

	public float StopFirst
	{
		get { return stopFirst; }
		set { stopFirst = value; }
	}

	public float StopInterval
	{
		get { return stopInterval; }
		set { stopInterval = value; }
	}

	private UILabel Label
	{
		get
		{
			if (label == null)
			{
				label = GetComponent<UILabel>();
			}
			return label;
		}
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		int width = Mathf.Max(digit, targetText.Length);
		if (elapsed >= stopFirst + (width - 1) * stopInterval)
		{
			Label.text = targetText;
			return;
		}
		string padded = targetText.PadLeft(width);
		StringBuilder shown = new StringBuilder();
		for (int i = 0; i < width; i++)
		{
			bool stopped = elapsed >= stopFirst + i * stopInterval;
			if (!stopped)
			{
				shown.Append(Random.Range(0, 10));
			}
			else if (padded[i] != ' ')
			{
				shown.Append(padded[i]);
			}
		}
		Label.text = shown.ToString();
	}

	private void OnDisable()
	{
		Label.text = targetText;
	}
}
