/*
 * Shows one drawn item's details like GachaResultRarity and also plays an animation clip named
 * after the rarity. SetItemInfo fills the labels and images, starts that clip, and then records
 * Rarity. IsAnimationFinished reads the Animation's playing state, and the clip's end event raises
 * onAnimationFinished. SetAnimationFinish jumps the current clip to its end.
 */
using System;
using System.Collections.Generic;
using IxreLix.Network;
using Sounds;
using UnityEngine;

public class ItemInfomation : MonoBehaviour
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

    public event Action onAnimationFinished;
    public SoundLoader fireworks;
    public SoundLoader stars;
    public Dictionary<int, SoundLoader> alchemyRareSecondDict;

    /// <summary>
    /// False only while a clip is playing, so it is also true before any clip has started.
    /// </summary>
    public bool IsAnimationFinished{ get { return ! animation.isPlaying; } }
    public int Rarity { get; private set; }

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
        PlayAnimation(itemInfo.rarity);
        Rarity = itemInfo.rarity;
    }

    public void SetAnimationFinish()
    {
        // Acts on whichever clip PlayAnimation last set, that is, the current rarity's clip.
        animation[animation.clip.name].normalizedTime = 1;
    }

    void SetAttachPointSprite(ATTACH_POINT attachPoint)
    {
        var spriteName = string.Empty;
        // Slots outside the listed values leave the sprite name empty.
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
        // MakePixelPerfect sets the widget to the native size of the chosen sprite.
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
        // A parameter with no icon name has its node hidden instead of filled.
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
        // A skill code of 0 means no skill and hides the block; otherwise the name, level and icon
        // are filled.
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

    void PlayAnimation(int rarity)
    {
        // Rarity 3 selects the clip named "Rare3" and makes it the default clip, which
        // SetAnimationFinish later jumps to its end.
        animation.clip = animation.GetClip("Rare" + rarity);
        animation.Play();

        var ev = new AnimationEvent();
        ev.functionName = "AnimationFinishedEvent";
        // The event time equals the clip length, so it fires when this rarity's clip ends.
        ev.time = animation.clip.length;
        // The event is appended to the clip asset once; later SetItemInfo calls with the same
        // rarity reuse the finish event already on that clip.
        if (!Array.Exists(animation.clip.events, e => e.functionName == ev.functionName))
        {
            animation.clip.AddEvent(ev);
        }
    }

    void AnimationFinishedEvent()
    {
        if (onAnimationFinished != null)
        {
            onAnimationFinished();
        }
    }

    public void PlaySecondJingle(int rarity)
    {
        // A rarity missing from the dictionary throws KeyNotFoundException.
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
}
