/*
 * Fills a result card for one drawn item: SetItemInfo writes the name, background, icon and detail
 * images, slot label, cost, main and sub parameters, and skill. The sound helpers play loaders
 * that callers assign, and onAnimationFinished is raised by an end-of-clip animation event. Awake
 * caches every child tweener and Animation so that SetAnimationFinish can jump all of them to
 * their final state.
 */
using System;
using System.Collections.Generic;
using IxreLix.Network;
using Sounds;
using UnityEngine;

public class GachaResultRarity : MonoBehaviour
{
    [SerializeField]
    UILabel itemNameLabel;

    [SerializeField]
    UITexture itemIconTexture;

    [SerializeField]
    UISprite itemBackgroundSprite;

    [SerializeField]
    UISprite attachPointSprite;

    [SerializeField]
    UITexture itemDetailImageTexture;

    [SerializeField]
    Transform paramMainNode;

    [SerializeField]
    Transform paramSubNode;

    [SerializeField]
    GameObject skillObject;

    [SerializeField]
    UILabel costLabel;

    /// <summary>
    /// Cached once in Awake, so children added later are left out of SetAnimationFinish.
    /// </summary>
    UITweener[] tweenAnimations;
    Animation[] animations;
    public SoundLoader fireworks;
    public SoundLoader stars;
    public event Action onAnimationFinished;
    /// <summary>
    /// Keyed by rarity; PlaySecondJingle looks up the exact rarity.
    /// </summary>
    public Dictionary<int, SoundLoader> alchemyRareSecondDict;

    void Awake()
    {
        this.tweenAnimations = GetComponentsInChildren<UITweener>();
        this.animations = GetComponentsInChildren<Animation>();
    }

    public void SetItemInfo(CharacterItemInfo item)
    {
        var itemInfo = item.GetItemData();
        itemNameLabel.text = itemInfo.name;
        itemBackgroundSprite.spriteName = item.GetIconBackgroundSpriteName();
        ImageLoader.LoadItemIcon(itemInfo.iconPath, itemIconTexture);
        ImageLoader.LoadItemDetailImage(itemInfo.detailImagePath, itemDetailImageTexture);
        SetAttachPointSprite((ATTACH_POINT)itemInfo.attachPoint);
        SetItemCost(itemInfo.cost);
        SetParam(item);
        SetSkillInfo(item);
    }

    void SetAttachPointSprite(ATTACH_POINT attachPoint)
    {
        var spriteName = string.Empty;
        // Any slot not listed gets an empty sprite name.
        switch (attachPoint)
        {
            case ATTACH_POINT.ACCESSORY: spriteName = "text_accessory"; break;
            case ATTACH_POINT.CLUB: spriteName = "text_clubset"; break;
            case ATTACH_POINT.FEET: spriteName = "text_shoes"; break;
            case ATTACH_POINT.HANDS: spriteName = "text_hands"; break;
            case ATTACH_POINT.HEAD: spriteName = "text_head"; break;
            case ATTACH_POINT.LOWER_BODY: spriteName = "text_bottoms"; break;
            case ATTACH_POINT.UPPER_BODY: spriteName = "text_tops"; break;
            default: spriteName = string.Empty; break;
        }

        attachPointSprite.spriteName = spriteName;
        // MakePixelPerfect resizes the sprite to the native size of the sprite just chosen.
        attachPointSprite.MakePixelPerfect();
    }

    void SetItemCost(int cost)
    {
        costLabel.text = cost.ToString();
    }

    void SetParam(CharacterItemInfo item)
    {
        var mainParamSpriteName = item.GetMainParamIconName();
        var mainParam = item.GetMainParam();
        var subParamSpriteName = item.GetSubParamIconName();
        var subParam = item.GetSubParam();
        SetParamInfo(paramMainNode, mainParamSpriteName, mainParam);
        SetParamInfo(paramSubNode, subParamSpriteName, subParam);
    }

    void SetParamInfo(Transform node, string spriteName, int paramValue)
    {
        // An empty icon name hides the whole parameter node, so that parameter is not shown.
        if (spriteName == string.Empty)
        {
            node.gameObject.SetActive(false);
            return;
        }

        node.gameObject.SetActive(true);

        // The node needs children named exactly "icon param" and "pram Label".
        var icon = node.FindChild("icon param").GetComponent<UISprite>();
        var label = node.FindChild("pram Label").GetComponent<UILabel>();

        icon.spriteName = spriteName;
        icon.MakePixelPerfect();
        label.text = paramValue.ToString();
    }

    void SetSkillInfo(CharacterItemInfo item)
    {
        // Skill code 0 hides the skill block; any other code fills the name, level and icon from
        // the item's skill info.
        if (item.GetItemData().skillCode == 0)
        {
            skillObject.SetActive(false);
            return;
        }

        var nameLabel = skillObject.transform.FindChild("Label").GetComponent<UILabel>();
        var lvLabel = skillObject.transform.FindChild("SkillLvLabel").GetComponent<UILabel>();
        var icon = skillObject.transform.FindChild("Skillicon").GetComponent<UITexture>();

        nameLabel.text = item.GetSkillInfo().Name;
        lvLabel.text = item.GetSkillInfo().Level.ToString();
        ImageLoader.LoadSkillIcon(item.GetSkillIconSpriteName(), icon);
    }
        
    public void PlaySecondJingle(int rarity)
    {
        // A rarity with no entry throws KeyNotFoundException.
        alchemyRareSecondDict[rarity].Play();
    }    

    public void PlayFireworks()
    {
        fireworks.Play();
    }

    public void PlayStars()
    {
        stars.Play();
    }

    public void PlayAnimation()
    {
        // Adds an event at the end of the current clip that calls AnimationFinishedEvent, unless
        // the shared clip already carries one, so the finish callback fires once per play.
        if (Array.Exists(animation.clip.events, e => e.functionName == "AnimationFinishedEvent"))
        {
            return;
        }

        var ev = new AnimationEvent();
        ev.functionName = "AnimationFinishedEvent";
        ev.time = animation.clip.length;
        animation.clip.AddEvent(ev);
    }

    public void SetAnimationFinish()
    {
        //平行にアニメーションしているものを止めます
        foreach (Animation animation in animations)
        {
            // The loop variable shadows the component's animation property, so each cached
            // Animation is moved to the end of its own clip.
            animation[animation.clip.name].normalizedTime = 1;
        }

        //同様の理屈
        foreach (UITweener animation in tweenAnimations)
        {
            // Each tweener is set to its end factor, sampled once at 1 as finished, and then
            // disabled so it does not run on.
            animation.tweenFactor = 1;
            animation.Sample(1, true);
            animation.enabled = false;
        }
    }

    void AnimationFinishedEvent()
    {
        // The event is null when nobody has subscribed, so the call is skipped.
        if (onAnimationFinished != null)
        {
            onAnimationFinished();
        }
    }
}
