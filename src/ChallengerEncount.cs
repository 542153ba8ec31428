using System;
using UnityEngine;

/// <summary>
/// A challenger who may turn up after a single play: each single-play hole started gives a chance of
/// one in EncountChance. Back home the player is asked whether to receive the challenger; accepting
/// reserves its visit for VisitMinutes (kept in the character's PlayerPrefs), during which the main
/// menu shows the challenger's button. Once the visit time has passed the reservation is dropped.
/// </summary>
public class ChallengerEncount
{
	public enum EncountCheckType
	{
		/// <summary>On the main menu: tells a challenger who turned up.</summary>
		Home,
		/// <summary>At the start of a single-play hole: a challenger may turn up.</summary>
		SingleBattle,
	}

	private const int EncountChance = 5;

	private const int VisitMinutes = 30;

	private static ChallengerEncount instance;

	public static ChallengerEncount Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new ChallengerEncount();
			}
			return instance;
		}
	}

	/// <summary>Raised when the player accepts a challenger's visit.</summary>
	public event Action onReserve;

	private bool encounted;

	/// <summary>
	/// SingleBattle rolls whether a challenger turns up; Home runs onEncount (may be null) when one has
	/// turned up and no visit is reserved.
	/// </summary>
	public void CheckEncount(EncountCheckType type, Action onEncount)
	{
		if (type == EncountCheckType.SingleBattle)
		{
			if (!encounted && !IsReserve() && UnityEngine.Random.Range(0, EncountChance) == 0)
			{
				encounted = true;
			}
			return;
		}
		if (encounted && !IsReserve() && onEncount != null)
		{
			onEncount();
		}
	}

	/// <summary>Whether a challenger's visit is reserved and its time has not passed.</summary>
	public bool IsReserve()
	{
		DateTime visitTime = PlayerPrefsManager.GetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.ChallengerEncountTime);
		return visitTime != default(DateTime) && DateTime.Now < visitTime;
	}

	/// <summary>Drops the reservation once its visit time has passed.</summary>
	public void CheckTimeOut()
	{
		DateTime visitTime = PlayerPrefsManager.GetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.ChallengerEncountTime);
		if (visitTime != default(DateTime) && visitTime <= DateTime.Now)
		{
			PlayerPrefsManager.DeleteKey(PlayerPrefsManager.CharacterKey.ChallengerEncountTime);
		}
	}

	/// <summary>
	/// Asks whether to receive the challenger who turned up: Yes reserves the visit, No sends the
	/// challenger away.
	/// </summary>
	public void ShowEncountDialog()
	{
		YesNoDialogPanel.Open(TextManager.GetString("CHALLENGER_ENCOUNT_TITLE"), TextManager.GetString("CHALLENGER_ENCOUNT_MESSAGE"), Reserve, Decline);
	}

	private void Reserve()
	{
		encounted = false;
		PlayerPrefsManager.SetDateTime<PlayerPrefsManager.CharacterKey>(PlayerPrefsManager.CharacterKey.ChallengerEncountTime, DateTime.Now.AddMinutes(VisitMinutes));
		if (onReserve != null)
		{
			onReserve();
		}
	}

	private void Decline()
	{
		encounted = false;
	}
}
