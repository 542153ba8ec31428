/*
 * Lazily created persistent singleton that finds the badge types for a button's active event and
 * drives one shared looping badge animation. GetEventTypeList takes the first record for the
 * button whose time window holds the given time and maps its badge names to types. The coroutine
 * loop waits 0.4 s, raises onStartAnimation, waits 3.5 s, raises onResetAnimation and repeats;
 * currentTime lets late callers compute an offset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class EventBadgeManager : MonoBehaviour
{
	public event Action onStartAnimation;
	public event Action onResetAnimation;
	
	/// <summary>
	/// Badge names missing from this table map to None and are dropped.
	/// </summary>
	private static Dictionary<string, MenuBadge.EventBadgeType> MenuBadgeDictionay = new Dictionary<string, MenuBadge.EventBadgeType>
	{
		{ "badge_event", MenuBadge.EventBadgeType.Event }, 
		{ "badge_campain", MenuBadge.EventBadgeType.Campain }, 
		{ "badge_sale", MenuBadge.EventBadgeType.Sale }, 
	};
	private static EventBadgeManager instance = null;
	public static EventBadgeManager Instance
	{
		get
		{
			if (instance == null)
			{
				// Created on first access; Awake keeps it across scene loads.
				GameObject gameObject = new GameObject("EventBadgeManager");
				instance = gameObject.AddComponent<EventBadgeManager>();
			}

			return instance;
		}
	}
	private static readonly float StartTime = 0.4f;
	private static readonly float EndTime = 3.5f;
	private IEnumerator animationTimer;
	private float currentTime;
	private bool isPlaying;

	private void Awake()
	{
		DontDestroyOnLoad(this);
	}

	public List<MenuBadge.EventBadgeType> GetEventTypeList(int buttonCode, DateTime current)
	{
		EVENT_BADGE_DATA data = MasterDataManager.Instance.Get<EventBadgeTable>().All()
			.Where(data1 => data1.button_code == buttonCode)
			.Where(data1 => data1.StartTime <= current && current < data1.EndTime)
			.FirstOrDefault();
		
		// Returns null, not an empty list, when no record is active for the button.
		if (data == null)
		{
			return null;
		}

		var types = data.badge_type.Select(badgeType => {
			var eventType = MenuBadge.EventBadgeType.None;
			MenuBadgeDictionay.TryGetValue(badgeType, out eventType);
			return eventType;
		}).Where(type => type != MenuBadge.EventBadgeType.None).ToList();

		return types;
	}

	public void StartTimer()
	{
		// Only one loop runs; calls while it is running are ignored.
		if (animationTimer != null)
		{
			return;
		}
		
		isPlaying = true;
		animationTimer = AnimationTimer();
		StartCoroutine(animationTimer);
	}

	public void StopTimer()
	{
		if (animationTimer != null)
		{
			StopCoroutine(animationTimer);
		}
		isPlaying = false;
		animationTimer = null;
	}

	public float AnimationInitialOffSetTime()
	{
		if (isPlaying)
		{
			// Seconds left until the reset event: at currentTime 1.4 this gives 0.4 + 3.5 - 1.4 =
			// 2.5.
			return StartTime + EndTime - currentTime;
		}

		return 0;
	}

	private IEnumerator AnimationTimer()
	{
		// StartCoroutine runs to the first yield at once, so this clears the flag StartTimer just
		// set.
		isPlaying = false;
		while (true)
		{
			currentTime = 0f;

			yield return new WaitForSeconds(StartTime);

			if (onStartAnimation != null)
			{
				onStartAnimation.Invoke();
			}

			isPlaying = true;
			yield return new WaitForSeconds(EndTime);

			if (onResetAnimation != null)
			{
				onResetAnimation.Invoke();
			}

			isPlaying = false;
		}
	}

	private void FixedUpdate()
	{
		// Counts seconds since the current cycle began, as each loop pass resets it.
		currentTime += Time.fixedDeltaTime;
	}

	private void OnDestroy()
	{
		StopTimer();
	}
}
