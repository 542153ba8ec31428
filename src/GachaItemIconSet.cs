/*
 * Drives the result cards for one gacha draw. Awake gathers every UITweener under this object and
 * resets everything. SetItems fills the cards from the draw results and hooks the last filled
 * card's TweenScale finish to OnLastCardAnimationFinished. Play then enables all tweens, and when
 * that last scale tween ends, onLastItemIconAnimationFinished is raised. Reset clears every card
 * and rewinds the tweens to their start.
 */
using System;

using System.Linq;

using System.Collections.Generic;

using UnityEngine;



using IxreLix.Network;

using IxreLix;
public class GachaItemIconSet : MonoBehaviour
{
	[SerializeField]
	private List<SelectableItemCard> itemCardList;

	private List<UITweener> tweenList;

	private UIPanel panel;

	public Action onLastItemIconAnimationFinished;

	/// <summary>
	/// When exactly 11 items arrive, the first is moved to the end of the caller's list before
	/// filling. Items A to K fill cards in the order B, C … K, A.
	/// </summary>
	private static readonly int BonusItemCount = 11;

	private void Awake()
	{
		this.tweenList = new List<UITweener>(GetComponentsInChildren<UITweener>());
		this.Reset();
	}

	/// <summary>
	/// アニメーション再生
	/// </summary>
	public void Play()
	{
		this.tweenList.ForEach(
			(uiTween) => {
				uiTween.enabled = true;
			}
		);
	}

	/// <summary>
	/// アニメーション停止 & 各要素初期化
	/// </summary>
	public void Reset()
	{
		this.itemCardList.ForEach(
			itemCard => {
				itemCard.SetSelectableSubItemCard(null);
			}
		);

		this.tweenList.ForEach(
			uiTween => {
				uiTween.enabled = false;
				uiTween.ResetToBeginning();
			}
		);
	}

	/// <summary>
	/// ガチャの排出アイテム情報からカードをデータ設定して、
	/// 最後のカードにアニメーション終了時の処理を登録する
	/// </summary>
	/// <param name="characterItems"></param>
	public void SetItems(List<CharacterItemInfo> characterItems)
	{
		int itemCount = characterItems.Count;

		if(itemCount == BonusItemCount)
		{
			var removedItem = characterItems.First();
			characterItems.RemoveAt(0);
			characterItems.Add(removedItem);
		}

		// itemCardList needs at least itemCount cards; cards beyond itemCount are not touched
		// here.
		for(int i = 0; i < itemCount; ++i)
		{
			var card = this.itemCardList[i];
			var item = characterItems[i];

			card.SetSelectableSubItemCard(item);
		}

		// The handler is first removed from every card, so only the last card of the current draw
		// raises it, even when an earlier draw had a different count.
		foreach(var itemCard in this.itemCardList)
		{
			var cardTween = itemCard.GetComponent<TweenScale>();
			if(cardTween != null)
			{
				EventDelegate.Remove(cardTween.onFinished, OnLastCardAnimationFinished);
			}
		}

		// The last filled card sits at itemCount - 1, for example card 9 for a 10-item draw.
		var lastCard = this.itemCardList[itemCount - 1];
		this.AddAnimationEndEvent(lastCard);
	}

	/// <summary>
	///  カードの拡大アニメーション終了時のイベント設定 
	/// </summary>
	/// <param name="last"></param>
	private void AddAnimationEndEvent(SelectableItemCard last)
	{
		var scaleTween = last.GetComponent<TweenScale>();
		// The card must have a TweenScale component, since its onFinished list receives the
		// handler.
		EventDelegate.Add(scaleTween.onFinished, OnLastCardAnimationFinished);
	}

	/// <summary>
	/// カードの拡大アニメーション終了直後の処理
	/// </summary>
	private void OnLastCardAnimationFinished()
	{
		if(this.onLastItemIconAnimationFinished != null)
		{
			this.onLastItemIconAnimationFinished();
		}
	}
}
