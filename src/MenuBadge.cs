/*
 * Drives the badges on a menu button: a new badge whose visibility comes from NewBadgeManager, and
 * an event badge that cycles through the event types EventBadgeManager reports for buttonCode at
 * the current time. Awake sets up both and hooks the parent's click trigger. Badges whose Label
 * carries a TweenAlpha count as main-menu badges; they fade in on the manager's start event and
 * move to the next label on its reset event. Other badges with several events subscribe only to
 * reset. OnDestroy removes the handlers using the same test.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MenuBadge : MonoBehaviour
{
	/// <summary>
	/// Type None has no entry, so looking it up assigns a null sprite name.
	/// </summary>
	private readonly static Dictionary<EventBadgeType, string> LabelSpriteNameDictionary = new Dictionary<EventBadgeType, string>()
	{
		{EventBadgeType.Event, "Update Event"},
		{EventBadgeType.Campain, "Update Campaing"},
		{EventBadgeType.Sale, "Update Sale"},
	};

	private EventBadgeManager eventBadgeManager;
	private List<EventBadgeType> eventBadgeTypeList;
	private EventBadgeTable eventBadgeTable;
	private TweenAlpha tweenAlpha;
	private TweenScale tweenScale;
	private NewBadgeManager newBadgeManager = NewBadgeManager.Instance;
	/// <summary>
	/// Grows on every switch and is taken modulo totalEventSpriteIndex, so it is never reset.
	/// </summary>
	private int currentEventSpriteIndex;
	private int totalEventSpriteIndex;
	/// <summary>
	/// Set by the start event and cleared in OnEnable for non-top-level buttons; reset events that
	/// arrive while it is false are ignored.
	/// </summary>
	private bool isOnStartEventRecieved;

	[SerializeField] private bool isUpdateNewBadge;
	[SerializeField] private int buttonCode;
	[SerializeField] private GameObject newBadge;
	[SerializeField] private GameObject eventBadge;
	[SerializeField] private UISprite updateFlag;
	[SerializeField] private UISprite Label;

	public enum EventBadgeType
	{
		None,
		Event,
		Campain,
		Sale,
	}

	private void Awake()
	{
		// New Badge
		newBadge.SetActive(this.isActiveNewBadge(buttonCode));

		// Event Badge
		SetUpEventBadge();

		// UIButton
		UIEventTrigger button = this.transform.parent.GetComponent<UIEventTrigger>();
		if (button == null)
		{
			button = transform.parent.gameObject.AddComponent<UIEventTrigger>();
		}
		// EventDelegate refers to OnClick by name, so renaming that method breaks the click hook.
		EventDelegate clickDelegate = new EventDelegate(this, "OnClick");
		EventDelegate.Add(button.onClick, clickDelegate);
	}

	private void Update()
	{
		if (isUpdateNewBadge)
		{
			newBadge.SetActive(this.isActiveNewBadge(buttonCode));
		}
	}

	private bool isActiveNewBadge(int buttonCode)
	{
		if (buttonCode == 1)
		{
			return this.newBadgeManager.GetGolfPlayButtonStatus(buttonCode);
		}
		else if (buttonCode == 2)
		{
			return this.newBadgeManager.GetPropertyButtonStatus(buttonCode);
		}
		else 
		{
			return this.newBadgeManager.GetStatus(buttonCode);
		}
	}

	private void SetUpEventBadge()
	{
		// 親ボタンイベント情報のカウント0チェック
		eventBadgeManager = EventBadgeManager.Instance;
		this.eventBadgeTypeList = eventBadgeManager.GetEventTypeList(this.buttonCode, System.DateTime.Now);
		// With no events the method returns before the tweens are fetched, so tweenScale and
		// tweenAlpha stay null and OnEnable, OnDisable and IsMainMenuBadge treat the badge as
		// having no animation.
		bool isNoEvent = (this.eventBadgeTypeList == null || this.eventBadgeTypeList.Count == 0);
		if (isNoEvent)
		{
			this.eventBadge.SetActive(false);
			return;
		}

		// イベントバッジの取得
		InitializeSpriteIndex();

		this.tweenScale = this.eventBadge.GetComponent<TweenScale>();
		this.tweenAlpha = Label.GetComponent<TweenAlpha>();
		if (this.IsMainMenuBadge())
		{
			SetUpMainMenuEventBadge();
		}
		else 
		{
			SetUpSubMenuEventBadge();
		}
		
		// 初回のアニメーションを開始前に遅延処理
		this.eventBadgeManager.StartTimer();
	}
	

	// イベントボタンクリック時
	void OnClick()
	{
		NewBadgeManager.Instance.OnClick(this.buttonCode);
		this.newBadge.SetActive(this.isActiveNewBadge(buttonCode));
	}
	
	// Unity Event

	private void OnEnable()
	{

		if (this.tweenScale)
		{
			this.tweenScale.Play(true);
			// Top-level buttons are not forced visible here.
			if (!IsTopLevelButton())
			{
				this.eventBadge.SetActive(true);
				
				// 有効化されたら復帰戻し
				this.isOnStartEventRecieved = false;
				// Event Badgeのアニメーションの初回再生を遅延させるために発生した遅延時間分アニメーションの時間を長くする
				if (IsMainMenuBadge())
				{
					SyncInitialTweenDuration();
				}
			}
		}		
	}

	private void OnDisable()
	{
		if (this.tweenScale)
		{
			this.tweenScale.ResetToBeginning();
		}
		if (this.tweenAlpha)
		{
			this.tweenAlpha.ResetToBeginning();
		}
	}

	// TopMenu //

	private void SetUpMainMenuEventBadge()
	{
		// 常時表示イベント有効
		this.SetEventBadgeLabel(this.eventBadgeTypeList.First());
		// Once makes the fade play a single pass per start event, and setting ignoreTimeScale to
		// false lets it slow or pause with Time.timeScale.
		this.tweenAlpha.style = UITweener.Style.Once;
		this.tweenAlpha.ignoreTimeScale = false;
		
		this.eventBadgeManager.onStartAnimation += this.OnMainMenuStartAnimation;
		this.eventBadgeManager.onResetAnimation += this.OnMainMenuResetAnimation;
		if (!IsTopLevelButton())
		{
			this.eventBadge.SetActive(true);	
		}
	}

	private void SyncInitialTweenDuration()
	{
		// Lengthens only the next fade by the manager's offset: with a duration of 1 and an offset
		// of 0.5 it lasts 1.5, then the onFinished callback restores 1 and clears itself so it
		// runs once. Set replaces any earlier onFinished delegates.
		float initialOffsetTime = this.eventBadgeManager.AnimationInitialOffSetTime();
		float tweenDurationDefaultValue = this.tweenAlpha.duration;
		this.tweenAlpha.duration = this.tweenAlpha.duration + initialOffsetTime;

		EventDelegate.Set(this.tweenAlpha.onFinished, () => {
			this.tweenAlpha.duration = tweenDurationDefaultValue;
			this.tweenAlpha.onFinished.Clear();
		});
	}

	// メインメニューの場合
	private void OnMainMenuStartAnimation()
	{
		this.isOnStartEventRecieved = true;
		if (!this.eventBadge.activeInHierarchy)
		{
			this.eventBadge.SetActive(true);	
		}
		
		this.tweenAlpha.Play(true);
	}

	private void OnMainMenuResetAnimation()
	{
		if (!this.isOnStartEventRecieved)
		{
			return;
		}
		
		this.tweenAlpha.ResetToBeginning();
		this.NextEventSprite();
	}

	// サブメニューの場合

	private void SetUpSubMenuEventBadge()
	{
		this.eventBadge.SetActive(true);
		
		// 単一イベントの場合
		if (eventBadgeTypeList.Count == 1)
		{
			SetEventBadgeLabel(this.eventBadgeTypeList.First());
		}
		else
		{
			this.eventBadgeManager.onResetAnimation += this.OnSubMenuResetAnimation;
		}

	}

	private void OnSubMenuResetAnimation()
	{
		this.NextEventSprite();
	}

	// イベントアニメーション Common

	private void InitializeSpriteIndex()
	{
		currentEventSpriteIndex = 0;
		totalEventSpriteIndex = this.eventBadgeTypeList.Count;
	}

	private void NextEventSprite()
	{
		// 次の添字に表示を切り替え
		EventBadgeType type = this.eventBadgeTypeList[++currentEventSpriteIndex % totalEventSpriteIndex];
		this.SetEventBadgeLabel(type);
	}

	private void SetEventBadgeLabel(EventBadgeType type)
	{
		string spriteName;
		LabelSpriteNameDictionary.TryGetValue(type, out spriteName);
		this.Label.spriteName = spriteName;
	}

	private bool IsTopLevelButton()
	{
		return this.buttonCode < 10;
	}

	private bool IsMainMenuBadge()
	{
		return (this.tweenAlpha != null);
	}

	// イベント登録/解除

	private void OnDestroy()
	{
		// Uses the same TweenAlpha test as SetUpEventBadge, so the handlers removed match those
		// that were added.
		if (IsMainMenuBadge())
		{
			this.eventBadgeManager.onStartAnimation -= this.OnMainMenuStartAnimation;
			this.eventBadgeManager.onResetAnimation -= this.OnMainMenuResetAnimation;
		}
		else
		{
			this.eventBadgeManager.onResetAnimation -= this.OnSubMenuResetAnimation;
		}
	}
}
