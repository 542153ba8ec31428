/*
 * Plays the gacha draw effect. Awake reads the shared drawn item list and draw data, stops the
 * BGM, plays a jingle chosen by cost type, and schedules jewel creation after waitCreateJewelTime
 * seconds. An event added at the end of the animation clip loads the gacha result scene.
 */
using System.Collections.Generic;
using System.Linq;
using IxreLix.Network;
using Eagle;
using Sounds;
using UnityEngine;

public class GachaPerformance : MonoBehaviour
{
    [SerializeField]
    private float waitCreateJewelTime = 2.8f;

    [SerializeField]
    private Transform[] JewelPositions;

    [SerializeField]
    private GameObject[] jewels;

    private List<CharacterItemInfo> itemInfoList;
    private SoundLoader jingle;

    void Awake()
    {
        itemInfoList = SharedObjectManager.Get(Gacha.sharedKeyGachaItemList) as List<CharacterItemInfo>;
        SetUpAnimationFinishedEvent();

        var drawData = (GACHA_DRAW_TYPE_DATA)SharedObjectManager.Get(Gacha.sharedKeyGachaDrawTypeData);
        BGM.Stop();
        if (drawData.cost_type == GACHA_COST_TYPE.FREE)
        {
            jingle = Jingle.AlchemySuzu;
        }
        else if (drawData.cost_type == GACHA_COST_TYPE.CP || drawData.cost_type == GACHA_COST_TYPE.TICKET || drawData.cost_type == GACHA_COST_TYPE.BOX_TICKET)
        {
            jingle = Jingle.AlchemyLulu;
        }
        jingle.Play();

        Invoke("CreateJewel", waitCreateJewelTime);
    }     

    void SetUpAnimationFinishedEvent()
    {
        // The event sits at the clip's full length, so the result scene loads when the clip
        // reaches its end.
        var clip = animation.clip;
        var ev = new AnimationEvent();
        ev.functionName = "AnimationFinishedEvent";
        ev.time = clip.length;
        clip.AddEvent(ev);
    }

    void AnimationFinishedEvent()
    {
        SceneSelector.LoadGachaResultScene();
    }

    void CreateJewel()
    {
        // Item n's jewel prefab is chosen by its jewel_type and placed under JewelPositions[n], so
        // positions are used in list order.
        foreach (var item in itemInfoList.Select((value, index) => new { value, index }))
        {
            var type = item.value.GetItemData().jewel_type;
            var obj = Instantiate(jewels[type]) as GameObject;
            obj.transform.parent = JewelPositions[item.index];
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
        }
    }
}
