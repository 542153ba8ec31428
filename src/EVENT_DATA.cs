/*
 * Models an event whose life is set by four times: announce, start, end and expire. They are
 * stored as strings, parsed on each read and compared with the JP_TimeZone value from
 * WebAPIManager. The phase flags, banner, image and calendar text all depend on where now falls
 * among these times. EventTable loads rows with a positive code and gives the first visible event
 * as CurrentEvent. Ranking rewards for the event are fetched once and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public class EVENT_DATA : DATA
{
    public string name                 ;
    public string event_announce_at    ;
    public string event_start_at       ;
    public string event_end_at         ;
    public string event_expire_at      ;
    public string event_announce_banner;
    public string event_start_banner   ;
    public string event_end_banner     ;
    public string event_announce_image ;
    public string event_start_image    ;
    public string event_end_image      ;

    public DateTime EventAnnounceAt => DateTime.Parse(event_announce_at);
    public DateTime EventStartAt    => DateTime.Parse(event_start_at);
    public DateTime EventEndAt      => DateTime.Parse(event_end_at);
    public DateTime EventExpireAt   => DateTime.Parse(event_expire_at);

    private DateTime now => WebAPIManager.GetInstance().WebAPI.JP_TimeZone;

    public bool IsStarted  => EventStartAt <= now;
    public bool IsFinished => EventEndAt   <= now;
    public bool IsExpired  => EventExpireAt<= now;

    public bool IsVisible   => EventAnnounceAt <= now && now < EventExpireAt;
    public bool IsInSession => EventStartAt    <= now && now < EventEndAt;
    public bool IsShowScore => EventStartAt    <= now && now < EventExpireAt;

    public string EventBanner
    {
        get
        {
            // Before start this gives the announce banner, from start until end the start banner,
            // and from end on the end banner. Expire is not checked, so after expiry the end
            // banner is still returned.
            if (now < EventStartAt) return event_announce_banner;
            if (now < EventEndAt)   return event_start_banner;
            return event_end_banner;
        }
    }
    public string EventImage
    {
        get
        {
            if (now < EventStartAt) return event_announce_image;
            if (now < EventEndAt)   return event_start_image;
            return event_end_image;
        }
    }

    public string EventCalenderText
    {
        get
        {
            string dateFormat = TextManager.GetString("EVENT_SCHEDULE_DATE");
            string strSart = EventStartAt.ToString(dateFormat);
            string strEnd  = EventEndAt.ToString(dateFormat);

            // Before start the EVENT_SCHEDULE_START text is used, and during the event the
            // EVENT_SCHEDULE_ANNOUNCE text. Both are filled with the start and end dates in the
            // EVENT_SCHEDULE_DATE format.
            if (now < EventStartAt) return TextManager.Format("EVENT_SCHEDULE_START", strSart,strEnd);
            if (now < EventEndAt)   return TextManager.Format("EVENT_SCHEDULE_ANNOUNCE", strSart,strEnd);
            return TextManager.GetString("EVENT_SCHEDULE_END");
        }
    }

    public float GetNextPeriodSeconds()
    {
        var nextTime = EventExpireAt; // いずれの期間にも当てはまらない場合 = 存在しないイベント
        if (now < EventAnnounceAt) nextTime = EventAnnounceAt; // 予告中なので公開日時を次の期間にする
        else if (now < EventStartAt) nextTime = EventStartAt; // イベント前なのでイベント開始日時を次の期間にする
        else if (now < EventEndAt) nextTime = EventEndAt; // イベント中なのでイベント終了日時を次の期間にする

        // Example: announce is past, now is 10:00 and start is 12:00, so nextTime is 12:00 and
        // 7200 is returned. Once end has passed, the expire time is used, which gives a negative
        // value after expiry.
        return (float) (nextTime - now).TotalSeconds;
    }

    
    private List<RANKING_REWARD_DATA> rankingRewards;
    /// <summary>
    /// Filters to rows with eventType 3 and this event's code. The list is built on first access
    /// and then reused, so later changes to the ranking table are not seen.
    /// </summary>
    public List<RANKING_REWARD_DATA> RankingRewards => rankingRewards ??
        (rankingRewards = MasterDataManager.Instance.Get<RankingRewardTable>().All().Where(r => r.eventType == 3 && r.eventCode == code).ToList());    
    
}

public class EventTable : TableBase<EventTable, EVENT_DATA>
{
    public static EVENT_DATA CurrentEvent
    {
        get
        {
            var allData = MasterDataManager.Instance.Get<EventTable>().All();
            // Takes the first visible event in the order All() yields. If two visible events
            // overlap, only one is returned.
            var       e = allData.Where(ev => ev.IsVisible).FirstOrDefault();

            return e;
        }
    }

    public static bool IsEventExists => CurrentEvent != null && CurrentEvent.IsVisible;

    private void _unusedAOTHint()
    {
        var l = new SortedList<int, EVENT_DATA>() ;
        l.Clear() ;
    }
    
    protected override void AddData(FieldReader reader)
    {
        var d = new EVENT_DATA() ;
        d.code                  = reader.Read_int("code") ;

        if(d.code <= 0)
        {
            return ;
        }
        d.name                  = reader.Get("name") ;
        d.event_announce_at     = reader.Get("event_announce_at") ;
        d.event_start_at        = reader.Get("event_start_at") ;
        d.event_end_at          = reader.Get("event_end_at") ;
        d.event_expire_at       = reader.Get("event_expire_at") ;
        d.event_announce_banner = reader.Get("event_announce_banner") ;
        d.event_start_banner    = reader.Get("event_start_banner") ;
        d.event_end_banner      = reader.Get("event_end_banner") ;
        d.event_announce_image  = reader.Get("event_announce_image") ;
        d.event_start_image     = reader.Get("event_start_image") ;
        d.event_end_image       = reader.Get("event_end_image") ;

        Add(d) ;
    }
}
