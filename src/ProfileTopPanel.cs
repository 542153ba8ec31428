using UnityEngine;
using System.Collections;
using IxreLix.Network;
using CharacterInfo = IxreLix.Network.CharacterInfo;

public class ProfileTopPanel : Eagle.UI.UIBehaviour
{
	[SerializeField]
	private UILabel characterNameLabel;

	[SerializeField]
	private UILabel userIdLabel;

	[SerializeField]
	private UILabel playerLvLabel;

	[SerializeField]
	private UILabel expLabel;

	[SerializeField]
	private UISlider expSlider;

	[SerializeField]
	private UISprite levelMaxSprite;

	[SerializeField]
	private NumberAnimation parameterTotalLabel;

	[SerializeField]
	private NumberAnimation parameterSkillLabel;

	[SerializeField]
	private NumberAnimation parameterPowerLabel;

	[SerializeField]
	private NumberAnimation parameterSpinLabel;

	[SerializeField]
	private NumberAnimation parameterControlLabel;

	[SerializeField]
	private NumberAnimation parameterStabilityLabel;

	[SerializeField]
	private GameObject inviteRoot;

	[SerializeField]
	private UILabel inviteCodeLabel;

	[SerializeField]
	private UISprite rankSprite;

	[SerializeField]
	private UILabel classPointLabel;
	
	[SerializeField]
	private UILabel medalCountLabel;

	[SerializeField]
	private UILabel singleHoleCountLabel;

	[SerializeField]
	private UILabel trophyCountLabel;

	[SerializeField]
	private UILabel trialHoleCountLabel;

	[SerializeField]
	private UILabel teamNameLabel;

	[SerializeField]
	private UILabel teamPositionLabel;


	[SerializeField]
	private AvatarModel avatarModel;

	public void SetCharacterInfo (CharacterInfo characterInfo, bool isMyprofile, int unlockedHoleCount, int holeCount)
	{
		characterNameLabel.text = characterInfo.Name;
		userIdLabel.text = characterInfo.Id.ToString ();
		playerLvLabel.text = characterInfo.Level.ToString ();
		if (characterInfo.Level < LevelTable.LevelCap) {
			expLabel.text = string.Format ("{0} / {1}", characterInfo.Experience.ToString (), MasterDataManager.Instance.Get<LevelTable> ().Get (characterInfo.Level).experience.ToString ());
			expSlider.value = characterInfo.ExperienceProgressRate;
			levelMaxSprite.enabled = false;
		} else {
			expLabel.text = "－";
			expSlider.value = 1.0f;
			levelMaxSprite.enabled = true;
		}
		rankSprite.spriteName = PlayerRankTable.GetRankData(characterInfo.Rank).GetIconName();
		classPointLabel.text = characterInfo.RankPoints.ToString();
		medalCountLabel.text = string.Format("{0} / {1}", characterInfo.MedalCount.ToString(), holeCount * 3);
		singleHoleCountLabel.text = string.Format ("{0} / {1}", unlockedHoleCount, holeCount);
		trophyCountLabel.text = characterInfo.TrophyCount.ToString();
		avatarModel.Gender = (GENDER)characterInfo.Gender;
		avatarModel.IsDefaultGolfClub = true;
		SetRanking(characterInfo);
	}

	private void SetRanking(CharacterInfo characterInfo)
	{
		var position = new Vector3(159, -59, -30);
		var parentTransform = transform.FindChild("Class").gameObject.transform;
		MainMenuRanking ranking = MainMenuRanking.AppendTo (parentTransform, position);
		ranking.UpdateInfo(characterInfo);
	}
	
	public void SetCharacterEquipInfo (CharacterEquipmentInfo characterEquipmentInfo)
	{
		StartCoroutine (SetAvatarModel (characterEquipmentInfo));
		EquipmentAttributeCalculator cal = new EquipmentAttributeCalculator ();
		cal.UpdateAttributes (characterEquipmentInfo);

		parameterTotalLabel.text = cal.TotalParam.ToString ();
		parameterSkillLabel.text = cal.SkillPower.ToString ();
		parameterPowerLabel.text = cal.Power.ToString ();
		parameterSpinLabel.text = cal.Spin.ToString ();
		parameterControlLabel.text = cal.Control.ToString ();
		parameterStabilityLabel.text = cal.Stability.ToString ();
	}

	public void SetGuildInfo (GuildInfo guildInfo, int memberShipType)
	{
		teamNameLabel.text = guildInfo.Name;
		if (memberShipType == (int)GUILD_MEMBERSHIP_TYPE.MASTER) {
			teamPositionLabel.text = TextManager.GetString ("PROFILE_MASTER");
		} else if (memberShipType == (int)GUILD_MEMBERSHIP_TYPE.SUBMASTER) {
			teamPositionLabel.text = TextManager.GetString ("PROFILE_SUBMASTER");
		} else {
			teamPositionLabel.text = TextManager.GetString ("PROFILE_MEMBER");
		}
	}

	public void SetTrialInfo(int trialUnlockedHoleCount, int trialHoleCount) {
		trialHoleCountLabel.text = string.Format("{0} / {1}", trialUnlockedHoleCount, trialHoleCount);
	}
	
	private IEnumerator SetAvatarModel (CharacterEquipmentInfo characterEquipmentInfo)
	{
		yield return null;
		avatarModel.gameObject.SetActive (true);
		avatarModel.GenerateAvatar (characterEquipmentInfo, null, false);
		avatarModel.SendMessage ("SetMotionLockerPose");
	}

	public void UpdateInviteCode (bool isMyProfile)
	{
		bool active = isMyProfile;
#if (UNITY_ANDROID && !UNITY_EDITOR)
		bool androidEnabled = EnabledFeatures.Instance.IsFeatureEnabled("InviteCodeOfAndroid");
		active = (isMyProfile && androidEnabled);
#endif
		inviteRoot.SetActive(active);
		inviteCodeLabel.text = WebAPIManager.GetInstance().UserInfo.InviteCode;
	}



}
