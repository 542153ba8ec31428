/*
 * Collects the gimmicks for a shot and fans game events out to them. Draw picks a lottery by the
 * ball's lie, draws one gimmick, queues it and starts the HUD roulette. Enqueue and
 * ForceEnqueueAndReserveGimmick add gimmicks to the queue by code. Invoke moves each queued
 * gimmick that is enabled for the current lie into InvokeList and drops the rest; hooks such as
 * PreparePlayerShot and ImpactBall, and the restriction queries, act only on that list. Setup must
 * supply the controller before Hud, Player, Draw or IsGimmickMode are used.
 */
using Eagle.Gimmick;
using Eagle.Realtime;
using System;
using System.Collections.Generic;
using System.Linq;

public class GimmickInvoker
{
    /// <summary>
    /// Fetched once in the constructor and reused by every Draw.
    /// </summary>
    private GimmickLotteryTable gimmickLotteryTable;
    private GolfCourseController controller;

    /// <summary>
    /// Gimmicks active since the last Invoke; Add and outside code can append to it between Invoke
    /// calls.
    /// </summary>
    public List<GimmickBase> InvokeList = new List<GimmickBase>();
    /// <summary>
    /// Pending gimmicks waiting for Invoke; Invoke drains it, and ClearQueue and ForceEnqueue empty
    /// it.
    /// </summary>
    private Queue<GimmickBase> queue = new Queue<GimmickBase>();
    /// <summary>
    /// Optional callbacks, null-checked before use: onDraw receives the chosen lottery and the
    /// drawn gimmick code, and onInvoke receives the codes that were kept.
    /// </summary>
    public Action<GIMMICK_LOTTERY_DATA, int> onDraw;
    public Action<List<int>> onInvoke;

    public GimmickInvoker()
    {
        gimmickLotteryTable = MasterDataManager.Instance.Get<GimmickLotteryTable>();
    }

    public GolfCourseController Controller
    {
        get
        {
            return controller;
        }
    }

    public GolfCourseHUD Hud
    {
        get
        {
            return controller.GolfCourseHUD;
        }
    }

    public GolfPlayer Player
    {
        get
        {
            return controller.Player;
        }
    }

    public void Setup(GolfCourseController controller)
    {
        this.controller = controller;
    }

    public void Draw(Action onRouletteFinished)
    {
        // Outside gimmick mode nothing is drawn, queued or shown, and onRouletteFinished is never
        // called.
        if (!IsGimmickMode())
        {
            // Do Not Draw, Because Mode is NOT Gimmick...
            return;
        }
        GIMMICK_LOTTERY_DATA selectedLottery = gimmickLotteryTable.Get(GimmickLotteryCode());
        // The drawn data builds an instance bound to this invoker; it is queued now and becomes
        // active only at Invoke.
        GIMMICK_DATA data = selectedLottery.Draw();
        GimmickBase gimmick = data.Gimmick(this);
        queue.Enqueue(gimmick);

        List<string> lotteryList = TargetLotteryList();
        // The target handed to the roulette is always the localized "me" entry, whatever the list
        // holds.
        string targetName = DrawTarget(lotteryList);
        Hud.PlayGimmickRoulette(lotteryList, targetName, selectedLottery.gimmick_codes, data.code, onRouletteFinished);

        if (onDraw != null)
        {
            onDraw(selectedLottery, data.code);
        }
    }

    /// <summary>
    /// Chooses the lottery code by lie in the order green 103, collar 104, tee 101, bunker 102,
    /// else 100; the first check that holds wins.
    /// </summary>
    private int GimmickLotteryCode()
    {
        if (Player.GolfBall.IsOnGreen())
        {
            return 103;
        }
        if (Player.GolfBall.IsOnCollar())
        {
            return 104;
        }
        if (Player.GolfBall.IsOnTee())
        {
            return 101;
        }
        if (Player.GolfBall.IsOnBunker())
        {
            return 102;
        }
        return 100;
    }

    private List<string> TargetLotteryList()
    {
        // Names of the other players in room order, skipping null entries and the local player,
        // followed by three fixed localized entries. With two other players A and B the list is A,
        // B, me, all, others.
        var lotteryList = Eagle.Realtime.RealtimeManager.Instance.Room.PullOrderedPlayerList().Where(p => p != null).Where(p => !p.IsMe).Select(p => p.Name).ToList();
        lotteryList.Add(TextManager.GetString("GIMMICK_TARGET_ME"));
        lotteryList.Add(TextManager.GetString("GIMMICK_TARGET_ALL"));
        lotteryList.Add(TextManager.GetString("GIMMICK_TARGET_OTHERS"));
        return lotteryList;
    }

    private string DrawTarget(List<string> lotteryList)
    {
        return TextManager.GetString("GIMMICK_TARGET_ME");
    }

    /// <summary>
    /// Drains the whole queue into a freshly cleared InvokeList. Each enabled gimmick is added and
    /// its code reported; disabled ones are dropped, not requeued. An empty queue leaves InvokeList
    /// empty and still calls onInvoke with an empty list.
    /// </summary>
    public List<int> Invoke()
    {
        InvokeList.Clear();
        List<int> gimmickCodes = new List<int>();

        while (queue.Count > 0)
        {
            GimmickBase gimmick = queue.Dequeue();
            if (gimmick.IsEnabled())
            {
                gimmickCodes.Add(gimmick.Code);
                Add(gimmick);
            }
        }

        if (onInvoke != null)
        {
            onInvoke(gimmickCodes);
        }
        return gimmickCodes;
    }

    public void Add(GimmickBase gimmick)
    {
        InvokeList.Add(gimmick);
    }

    /// <summary>
    /// Builds a new instance from the master table entry for this code; it takes effect at the next
    /// Invoke.
    /// </summary>
    public void Enqueue(int gimmickCode)
    {
        GIMMICK_DATA gimmickData = MasterDataManager.Instance.Get<GimmickTable>().Get(gimmickCode);
        GimmickBase gimmick = gimmickData.Gimmick(this);
        queue.Enqueue(gimmick);
    }

    /// <summary>
    /// Clearing first leaves this gimmick as the only one queued.
    /// </summary>
    private void ForceEnqueue(int gimmickCode)
    {
        ClearQueue();
        Enqueue(gimmickCode);
    }

    public void ClearQueue()
    {
        queue.Clear();
    }

    /// <summary>
    /// The code is written to a static field on GIMMICK_LOTTERY_DATA, so the reservation is not
    /// tied to this invoker.
    /// </summary>
    private void ReserveDrawCode(int gimmickCode)
    {
        GIMMICK_LOTTERY_DATA.overrideCode = gimmickCode;
    }

    public void ForceEnqueueAndReserveGimmick(int gimmickCode)
    {
        ForceEnqueue(gimmickCode);
        ReserveDrawCode(gimmickCode);
    }

    /// <summary>
    /// These forwarders call the hook on each active gimmick in InvokeList order; before any Invoke
    /// the list is empty and they do nothing.
    /// </summary>
    public void SetAppearanceCamera()
    {
        InvokeList.ForEach(gimmick => gimmick.OnSetAppearanceCamera());
    }

    public void ReadyForPlayer()
    {
        InvokeList.ForEach(gimmick => gimmick.OnReadyForPlayer());
    }

    public void PreparePlayerShot()
    {
        InvokeList.ForEach(gimmick => gimmick.OnPreparePlayerShot());
    }

    public void ForceInvokeSkill()
    {
        InvokeList.ForEach(gimmick => gimmick.ForceInvokeSkill());
    }

    public void ForceCurve()
    {
        InvokeList.ForEach(gimmick => gimmick.ForceCurve());
    }

    public void WaitForReadyAvatar()
    {
        InvokeList.ForEach(gimmick => gimmick.WaitForReadyAvatar());
    }

    /// <summary>
    /// True when any active gimmick carries curve data.
    /// </summary>
    public bool IsForceCurve()
    {
        return InvokeList.Any(gimmick => gimmick.IsForceCurve());
    }

    public void ImpactBall()
    {
        InvokeList.ForEach(gimmick => gimmick.OnImpactBall());
    }

    /// <summary>
    /// A club group is restricted when any active gimmick restricts it; with no active gimmicks
    /// nothing is restricted.
    /// </summary>
    public bool IsRestrictWood()
    {
        return InvokeList.Any(gimmick => gimmick.IsRestrictWood);
    }

    public bool IsRestrictIron()
    {
        return InvokeList.Any(gimmick => gimmick.IsRestrictIron);
    }

    public bool IsRestrictWedge()
    {
        return InvokeList.Any(gimmick => gimmick.IsRestrictWedge);
    }

    public bool IsRestrictPutter()
    {
        return InvokeList.Any(gimmick => gimmick.IsRestrictPutter);
    }

    /// <summary>
    /// Gives one function per active gimmick that targets the parameter, in InvokeList order; an
    /// entry is null when that gimmick's strategy matches no CalcProcess case.
    /// </summary>
    public List<Func<float, float>> ParamProcessList(ParameterName parameterName)
    {
        return InvokeList.Where(gimmick => gimmick.CurrentParameterName == parameterName).Select(paramGimmick => paramGimmick.CalcProcess).ToList();
    }

    public List<Func<float, float>> ShotGaugeProcessList()
    {
        // Selects by type alone, ignoring CurrentParameterName.
        return InvokeList.Where(gimmick => gimmick is ShotGaugeGimmick).Cast<ShotGaugeGimmick>().Select(shotGaugeGimmick => shotGaugeGimmick.CalcProcess).ToList();
    }

    public bool CanUseSkill(SkillInfo info)
    {
        // A skill is blocked when any active IDisableSkillGimmick lists a kind the skill contains;
        // with no such gimmick, every skill is allowed.
        return !InvokeList.Where(gimmick => gimmick is IDisableSkillGimmick).Cast<IDisableSkillGimmick>().SelectMany(gimmick => gimmick.ExcludedSkillKindList).Any(skillKind =>
        {
            return info.ContainsKind(skillKind);
        });
    }

    /// <summary>
    /// Decided by the controller's hole info, so Setup must have run first.
    /// </summary>
    public bool IsGimmickMode()
    {
        return controller.CharacterHoleInfo.IsRealtimeWaiwaiMode();
    }
}
