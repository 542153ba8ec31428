using System;
using System.Collections.Generic;
using UnityEngine;
using Eagle.UI;
using IxreLix.Network;
using CharacterInfo = IxreLix.Network.CharacterInfo;

/// <summary>
/// The main menu's 2D UI: the player's class, the present box and join request counts, the notice
/// page, the retired replay battle report, the challenger button, the name balloons over the avatars
/// with the arrows that turn them, and the mini profile of the avatar in front.
/// </summary>
public class MainMenuHUD : UIBehaviour
{
	/// <summary>
	/// The name balloons, one over each avatar: the avatar's point seen by the avatars' camera is put
	/// at the same point of the 2D UI camera every frame.
	/// </summary>
	public class AvatarBalloons : MonoBehaviour
	{
		[SerializeField]
		private AvatarBalloon balloonPrefab;

		[SerializeField]
		private Vector3 headOffset = new Vector3(0f, 2f, 0f);

		private readonly List<AvatarBalloon> balloons = new List<AvatarBalloon>();

		public void AddBalloon(GameObject avatar, Camera uiCamera, Camera avatarCamera, CharacterInfo character, CharacterEquipmentInfo equipment)
		{
			AvatarBalloon balloon = LoadChildUIFromPrefab(transform, balloonPrefab.gameObject).GetComponent<AvatarBalloon>();
			balloon.Setup(avatar.transform, uiCamera, avatarCamera, headOffset, character, equipment);
			balloons.Add(balloon);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void Show()
		{
			gameObject.SetActive(true);
		}
	}

	/// <summary>One avatar's balloon: the character's name and golf power (total parameter).</summary>
	public class AvatarBalloon : MonoBehaviour
	{
		[SerializeField]
		private UILabel nameLabel;

		[SerializeField]
		private UILabel golfPowerLabel;

		private Transform target;
		private Camera uiCamera;
		private Camera avatarCamera;
		private Vector3 offset;

		public void Setup(Transform target, Camera uiCamera, Camera avatarCamera, Vector3 offset, CharacterInfo character, CharacterEquipmentInfo equipment)
		{
			this.target = target;
			this.uiCamera = uiCamera;
			this.avatarCamera = avatarCamera;
			this.offset = offset;
			nameLabel.text = character.Name;
			EquipmentAttributeCalculator calculator = new EquipmentAttributeCalculator();
			calculator.UpdateAttributes(equipment);
			golfPowerLabel.text = calculator.TotalParam.ToString();
			LateUpdate();
		}

		private void LateUpdate()
		{
			if (target == null || uiCamera == null || avatarCamera == null)
			{
				return;
			}
			Vector3 viewport = avatarCamera.WorldToViewportPoint(target.position + offset);
			Vector3 position = uiCamera.ViewportToWorldPoint(new Vector3(viewport.x, viewport.y, 0f));
			position.z = transform.position.z;
			transform.position = position;
		}
	}

	private static readonly string noticeUrlKey = "NOTICE";

	public UICamera ui2dCamera;

	[SerializeField]
	private MainMenuRanking ranking;

	[SerializeField]
	private GameObject joinPersonsBadge;

	[SerializeField]
	private UILabel joinPersonsLabel;

	[SerializeField]
	private GameObject presentBoxBadge;

	[SerializeField]
	private UILabel presentBoxCountLabel;

	[SerializeField]
	private GameObject encountButton;

	[SerializeField]
	private GameObject avatarRotationArrow;

	[SerializeField]
	private AvatarBalloons balloons;

	[SerializeField]
	private GameObject miniProfileWindow;

	[SerializeField]
	private UILabel miniProfileNameLabel;

	[SerializeField]
	private UILabel miniProfileLevelLabel;

	[SerializeField]
	private MainMenuRanking miniProfileRanking;

	[SerializeField]
	private GameObject retireReplayBattlePanel;

	[SerializeField]
	private UISprite retireBeforeRankSprite;

	[SerializeField]
	private UILabel retireBeforeRankPointLabel;

	[SerializeField]
	private UISprite retireAfterRankSprite;

	[SerializeField]
	private UILabel retireAfterRankPointLabel;

	/// <summary>The objects the tutorial points at; each is given to the tutorial FSM under its name.</summary>
	[SerializeField]
	private List<GameObject> tutorialTargets = new List<GameObject>();

	private int presentBoxCount;

	private MainMenuAvatar miniProfileAvatar;

	private Action onRetireReplayBattleClosed;

	public AvatarBalloons Balloons
	{
		get { return balloons; }
	}

	/// <summary>The panels start closed as the HUD is made, so a report opened before Start stays open.</summary>
	private void Awake()
	{
		miniProfileWindow.SetActive(false);
		retireReplayBattlePanel.SetActive(false);
	}

	private void Start()
	{
		ranking.UpdateInfo(WebAPIManager.GetInstance().CharacterInfo);
	}

	/// <summary>The number of join requests to the player's guild; the badge shows only above 0.</summary>
	public void UpdateJoinPersonsLabel(int count)
	{
		joinPersonsLabel.text = count.ToString();
		joinPersonsBadge.SetActive(count > 0);
	}

	public void SetFsmVariables()
	{
		HutongGames.PlayMaker.FsmVariables variables = TutorialManager.Instance.Fsm.FsmVariables;
		variables.GetFsmGameObject("2DUICamera").Value = ui2dCamera.gameObject;
		foreach (GameObject target in tutorialTargets)
		{
			variables.GetFsmGameObject(target.name).Value = target;
		}
	}

	/// <summary>Opens the notice page; onClose (may be null) runs when it is closed.</summary>
	public void OpenNotice(Action onClose)
	{
		NoticeWebPanel panel = NoticeWebPanel.Open(UrlManager.GetWebViewUrl(noticeUrlKey));
		if (onClose != null)
		{
			panel.onClose += onClose;
		}
	}

	/// <summary>
	/// Reports the class change from retiring the unfinished replay battles, before and after; next
	/// runs when the report is closed, or at once when the class did not change.
	/// </summary>
	public void OpenRetireReplayBattle(CharacterInfo before, CharacterInfo after, Action next)
	{
		if (before.Rank == after.Rank && before.RankPoints == after.RankPoints)
		{
			if (next != null)
			{
				next();
			}
			return;
		}
		retireBeforeRankSprite.spriteName = PlayerRankTable.GetRankIconName(before.Rank);
		retireBeforeRankPointLabel.text = before.RankPoints.ToString();
		retireAfterRankSprite.spriteName = PlayerRankTable.GetRankIconName(after.Rank);
		retireAfterRankPointLabel.text = after.RankPoints.ToString();
		ranking.UpdateInfo(after);
		onRetireReplayBattleClosed = next;
		retireReplayBattlePanel.SetActive(true);
	}

	private void OnRetireReplayBattleClose()
	{
		retireReplayBattlePanel.SetActive(false);
		Action next = onRetireReplayBattleClosed;
		onRetireReplayBattleClosed = null;
		if (next != null)
		{
			next();
		}
	}

	public void ShowEncountButton(bool show)
	{
		encountButton.SetActive(show);
	}

	/// <summary>Presents added to the box (a login bonus); the badge shows the new count.</summary>
	public void AddPresentBoxCount(int count)
	{
		UpdatePresentBoxInfo(presentBoxCount + count);
	}

	/// <summary>The number of presents in the box; the badge shows only above 0.</summary>
	public void UpdatePresentBoxInfo(int count)
	{
		presentBoxCount = count;
		presentBoxCountLabel.text = count.ToString();
		presentBoxBadge.SetActive(count > 0);
	}

	public void ShowAvatarRotationArrow(bool show)
	{
		avatarRotationArrow.SetActive(show);
	}

	private void OnClickRotationArrowLeft()
	{
		RotateAvatars(-1);
	}

	private void OnClickRotationArrowRight()
	{
		RotateAvatars(1);
	}

	private void RotateAvatars(int direction)
	{
		MainMenuAvatarList list = FindObjectOfType<MainMenuAvatarList>();
		if (list != null)
		{
			list.Rotate(direction);
		}
	}

	/// <summary>Shows the avatar's mini profile, or hides it when it is already shown.</summary>
	public void ToggleMiniProfileWindow(MainMenuAvatar avatar)
	{
		if (miniProfileWindow.activeSelf)
		{
			miniProfileWindow.SetActive(false);
			return;
		}
		UpdateMiniProfileInfo(avatar);
		miniProfileWindow.SetActive(true);
	}

	public void UpdateMiniProfileInfo(MainMenuAvatar avatar)
	{
		miniProfileAvatar = avatar;
		if (avatar == null || avatar.CharacterInfo == null)
		{
			return;
		}
		miniProfileNameLabel.text = avatar.CharacterInfo.Name;
		miniProfileLevelLabel.text = avatar.CharacterInfo.Level.ToString();
		miniProfileRanking.UpdateInfo(avatar.CharacterInfo);
	}

	/// <summary>The mini profile's button opens the full profile of that character.</summary>
	private void OnClickMiniProfile()
	{
		if (miniProfileAvatar == null || miniProfileAvatar.CharacterInfo == null)
		{
			return;
		}
		miniProfileWindow.SetActive(false);
		ProfileHUDManager.ShowPanel(miniProfileAvatar.CharacterInfo.Id, false);
	}
}
