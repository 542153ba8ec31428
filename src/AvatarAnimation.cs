using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The avatar's motions (legacy animation clips on the base model, named as the motion and the club
/// kind, e.g. "Address_Wood", "Swing_Putter", "Result_Good", "BattleResult_Win"): the appearance, the
/// address and take-back, the swing, whose impact is told through onImpact after the impact time, and
/// the results. It sits beside AvatarModel on the avatar object and answers the avatar's messages.
/// </summary>
public class AvatarAnimation : MonoBehaviour
{
	/// <summary>Seconds from the start of the swing to the club meeting the ball.</summary>
	[SerializeField]
	private float impactTime = 0.5f;

	/// <summary>Told once each swing reaches the ball (the controller hits the ball then).</summary>
	public event Action onImpact;

	private GolfClubType clubType = GolfClubType.Wood;
	private AvatarModel model;

	private AvatarModel Model
	{
		get { return model ?? (model = GetComponent<AvatarModel>()); }
	}

	/// <summary>A battle's result for the player: a lower score than the opponent's wins.</summary>
	public static AnimationStateID GetBattleResultAnimationStateID(HoleResultInfo.TotalData totalData)
	{
		if (totalData.IsWin())
		{
			return AnimationStateID.Win;
		}
		return totalData.IsDraw() ? AnimationStateID.Draw : AnimationStateID.Lose;
	}

	/// <summary>The address with the club's kind.</summary>
	public void PreparePlayerShot(GolfClubType type)
	{
		clubType = type;
		Play("Address");
	}

	public void ChangeGolfClub(GolfClubType type)
	{
		clubType = type;
		Play("Address");
	}

	/// <summary>The take-back once the gauge's power is chosen.</summary>
	public void SetMotionStep()
	{
		Play("TakeBack");
	}

	/// <summary>The swing; its impact follows after the impact time.</summary>
	public void Swing()
	{
		Play("Swing");
		StopCoroutine("WaitImpact");
		StartCoroutine("WaitImpact");
	}

	private IEnumerator WaitImpact()
	{
		yield return new WaitForSeconds(impactTime);
		if (onImpact != null)
		{
			onImpact();
		}
	}

	#region Message

	/// <summary>Message: a new avatar was built; its swing is registered anew by its owner.</summary>
	private void OnGenerateAvatar()
	{
		onImpact = null;
	}

	/// <summary>Message: the player's address (AvatarModel places the model; this plays the motion).</summary>
	private void OnPreparePlayerShot(GolfPlayer player)
	{
		PreparePlayerShot(player.CurrentClub.Type);
	}

	/// <summary>Message: the hole's opening pose with the club chosen.</summary>
	private void SetMotionAppearance(GolfClub club)
	{
		clubType = club.Type;
		Play("Appearance");
	}

	/// <summary>Message: the ball was hit; the follow-through.</summary>
	private void OnImpact(GolfPlayer player)
	{
		Play("FollowThrough");
	}

	/// <summary>Message: the hole's result: a good motion under par, a plain one at par, a bad one over.</summary>
	private void SetMotionResult(int score)
	{
		if (score < 0)
		{
			PlayWithoutClub("Result_Good");
		}
		else if (score == 0)
		{
			PlayWithoutClub("Result_Normal");
		}
		else
		{
			PlayWithoutClub("Result_Bad");
		}
	}

	/// <summary>Message: a battle's result.</summary>
	private void SetMotionBattleResult(AnimationStateID stateID)
	{
		PlayWithoutClub("BattleResult_" + stateID.ToString());
	}

	/// <summary>Message: standing at rest.</summary>
	private void SetMotionHomePose()
	{
		PlayWithoutClub("HomePose");
	}

	/// <summary>Message: the locker room's pose (the profile's avatar).</summary>
	private void SetMotionLockerPose()
	{
		PlayWithoutClub("LockerPose");
	}

	#endregion

	private void Play(string motion)
	{
		PlayWithoutClub(motion + "_" + clubType.ToString());
	}

	private void PlayWithoutClub(string motion)
	{
		if (Model == null || Model.BaseModel == null)
		{
			return;
		}
		Animation animation = Model.BaseModel.GetComponent<Animation>();
		if (animation != null)
		{
			animation.Play(motion);
		}
	}
}
