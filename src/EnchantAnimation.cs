/*
 * Plays the enchant result effect. SetParam fills the icons, labels, number text and the random
 * icon's final sprite from a result. Animation events relayed by EnchantAnimationEventReciever
 * then start and stop the rolling number and icon, and finally raise onEffectPlayFinish. Skip
 * jumps the effect to the skip point by moving the radial Animator and every child tween at once,
 * using the before/after split made in Awake from each tween's delay against
 * CompositionEnchant.AnimationSkipFrameTime. SetParam should run before the random animation
 * starts, because OnStartRandomAnimation reads paramText.
 */
using UnityEngine;
using System;

using System.Collections.Generic;
using System.Linq;

public class EnchantAnimation : MonoBehaviour {

    [SerializeField] private UITexture animMaterialIcon = null;
    [SerializeField] private UISprite animMaterialIconBg = null;
    [SerializeField] private UITexture animBaseIcon = null;
    [SerializeField] private UISprite animBaseIconBg = null;
    [SerializeField] private UISprite animRandomChangeIcon = null;
    [SerializeField] private UILabel animRandomNumberText = null;
	[SerializeField] private UITexture itemIcon = null;
	[SerializeField] private UISprite itemIconBg = null;
	[SerializeField] private UISprite enchantIcon = null;
	
	[SerializeField] private UILabel enchantName = null;
	[SerializeField] private UILabel enchantValue = null;

    [SerializeField] private EnchantAnimationEventReciever animationEventReciever = null;
    [SerializeField] private NumberAnimation paramNumberAnimation = null;
    [SerializeField] private RandomIcon randomIcon = null;
    [SerializeField] private Composition2BasePanel compositionBasePanel = null;
    [SerializeField] private Animator enchantRadialAnimator = null;
    
    public System.Action onEffectPlayFinish = null;
    public System.Action onSkipPoint = null;

    /// <summary>
    /// Length of the radial clip, in the same units as the skip time. Skip divides by it to get the
    /// Animator's normalized start: a skip time of 6.5 would start the clip halfway, at 0.5.
    /// </summary>
    private static readonly float RadialAnimationTime = 13.0f;
    /// <summary>
    /// Shown by the number animation if the random animation starts before SetParam replaces it.
    /// </summary>
    private string paramText = "9999";
    private List<UITweener> beforeSkipPointList = null; 
    private List<UITweener> afterSkipPointList = null;

    public void Awake() {
        animationEventReciever.onStartRandomAnimation += OnStartRandomAnimation;
        animationEventReciever.onStopNumberAnimation += OnStopRandomAnimation;
        animationEventReciever.onStopIconAnimation += OnStopIconAnimation;
        animationEventReciever.onFinishAnimation += OnEnchantEffectEnd;
        animationEventReciever.onSkipPoint += OnSkipPoint;
        paramNumberAnimation.enabled = false;
        paramNumberAnimation.Digit = 4;
        // Tweens are gathered only here, so tweens added under this object later are not moved by
        // Skip.
        UITweener[] tweens = GetComponentsInChildren<UITweener>();
        beforeSkipPointList = tweens.Where(tween => tween.delay < CompositionEnchant.AnimationSkipFrameTime).ToList();
        afterSkipPointList = tweens.Where(tween => tween.delay >= CompositionEnchant.AnimationSkipFrameTime).ToList();
    }

    public void Skip() {
        // Layer -1 lets the Animator pick the state's layer, and the third argument is normalized
        // time, so the clip resumes at the skip point.
        enchantRadialAnimator.Play("Compositionradial", -1, CompositionEnchant.AnimationSkipFrameTime / RadialAnimationTime);
        beforeSkipPointList.ForEach(delegate(UITweener tween) {
            // Tweens that should already be done are forced to their end values and disabled so
            // they don't play on.
            tween.tweenFactor = 1.0f;
            tween.Sample(1.0f, true);
            tween.enabled = false;
        });
        afterSkipPointList.ForEach(delegate(UITweener tween) {
            tween.ResetToBeginning();
            // Shortening the delay keeps each later tween's timing relative to the skip point: a
            // delay 2 units past the skip time becomes 2.
            tween.delay -= CompositionEnchant.AnimationSkipFrameTime;
            tween.Play(true);
        });
    }

    public void SetParam(EnchantCompositonResultInfo info) {
		ImageLoader.LoadItemIcon( info.item.GetItemData().iconPath, itemIcon );
		itemIconBg.spriteName = info.item.GetIconBackgroundSpriteName();
        animBaseIconBg.spriteName = info.baseItem.characterItem.GetIconBackgroundSpriteName();
        ImageLoader.LoadItemIcon( info.baseItem.itemMaster.iconPath, animBaseIcon );
        animMaterialIconBg.spriteName = info.materialItem.characterItem.GetIconBackgroundSpriteName();
        ImageLoader.LoadItemIcon( info.materialItem.itemMaster.iconPath, animMaterialIcon);

        paramText = info.item.GetEnchantParam().ToString();
        paramNumberAnimation.StopFirst = 1f;
        // A total of 0.3 is spread over the digits, so a 2-digit value stops its digits 0.15 apart
        // and a 4-digit one 0.075 apart.
        paramNumberAnimation.StopInterval = 0.3f / paramText.Length;

        var compositionItem = new CompositionItem(info.baseItem.characterItem, info.baseItem.itemMaster);
        compositionBasePanel.SetBaseItem(compositionItem);
        enchantIcon.spriteName = info.item.GetEnchantParamIconName();
        enchantName.text = info.item.GetEnchantParamName();
        enchantValue.text = info.item.GetEnchantParam().ToString();
        // The enchant type's enum value minus one indexes RandomIcon's sprite list. A value of 1
        // selects the first sprite, where the icon settles when stopped.
        randomIcon.LastIndex = (int)info.item.GetEnchantParamType() - 1;
    }

    void OnStartRandomAnimation() {
        paramNumberAnimation.text = paramText;
        paramNumberAnimation.enabled = true;
        randomIcon.StartAnimation();
    }

    /// <summary>
    /// Stops the number animation at the clip's OnStopNumberTextAnimation event.
    /// </summary>
    void OnStopRandomAnimation() {
        paramNumberAnimation.enabled = false;
    }

    void OnStopIconAnimation() {
        randomIcon.StopAnimation();
    }

    void OnEnchantEffectEnd() {
        if (onEffectPlayFinish != null) {
            onEffectPlayFinish();
        }
    }

    public void OnSkipPoint() {
        if (onSkipPoint != null) {
            onSkipPoint();
        }
    }
}
