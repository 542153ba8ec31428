using UnityEngine;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// The experience screen after a play: the level and experience before it and now, and whether the
/// level and the storage grew.
/// </summary>
public class SinglePlayResultExperience : MonoBehaviour
{
	[SerializeField]
	private UILabel beforeLevelLabel;

	[SerializeField]
	private UILabel levelLabel;

	[SerializeField]
	private UILabel beforeExperienceLabel;

	[SerializeField]
	private UILabel experienceLabel;

	[SerializeField]
	private GameObject levelUpObject;

	[SerializeField]
	private UILabel storageLabel;

	[SerializeField]
	private GameObject storageUpObject;

	/// <summary>The character before the play; the current one is the session's character.</summary>
	public SinglePlayResultBeforeInformation BeforeInfo
	{
		set
		{
			CharacterInfo current = WebAPIManager.GetInstance().CharacterInfo;
			beforeLevelLabel.text = value.Level.ToString();
			levelLabel.text = current.Level.ToString();
			beforeExperienceLabel.text = value.Experience.ToString();
			experienceLabel.text = current.Experience.ToString();
			levelUpObject.SetActive(current.Level > value.Level);
			storageLabel.text = current.MaxStorage.ToString();
			storageUpObject.SetActive(current.MaxStorage > value.MaxStorage);
		}
	}
}
