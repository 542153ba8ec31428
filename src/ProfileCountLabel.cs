using UnityEngine;

/// <summary>
/// A count out of a maximum on the profile, e.g. the stamps owned of those that exist: "12 / 30".
/// </summary>
public class ProfileCountLabel : MonoBehaviour
{
	[SerializeField]
	private UILabel countLabel;

	public void Setup(int count, int maxCount)
	{
		countLabel.text = string.Format("{0} / {1}", count, maxCount);
	}
}
