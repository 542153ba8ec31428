/*
 * Shows the time left until an end time set by SetTimer, as hours, minutes and seconds on separate
 * labels, as one combined label, or both. The text is refreshed every frame while the clock has
 * moved.
 */
using System;
using UnityEngine;

public class TeamEventCountDownTimer : MonoBehaviour
{
    [SerializeField]
    private UILabel hour;
    
    [SerializeField]
    private UILabel minute;
    
    [SerializeField]
    private UILabel second;

    [SerializeField]
    private UILabel all;

    /// <summary>
    /// Clock reading of the last refresh, used to skip frames where DateTime.Now has not changed.
    /// </summary>
    private DateTime updatedAt;

    private DateTime endAt;

    public void SetTimer(DateTime endAt)
    {
        this.endAt = endAt;
    }

    public void Update()
    {
        var now = DateTime.Now;
        // Skips the refresh when the clock reading has not changed since the last frame.
        if (now == updatedAt) 
        { 
            return;
        }

        updatedAt = now;
        // DateTime subtraction ignores Kind, so endAt should be in local time to match
        // DateTime.Now.
        var remaining = endAt - now;
        // After the end time the countdown stays at 0:00:00 and does not go negative.
        if (remaining < TimeSpan.Zero)
        {
            remaining = TimeSpan.Zero;
        }

        if (hour != null && minute != null && second != null)
        {
            // Hours shows the total hours, so a span of 1 day 2 hours shows 26.
            hour.text = string.Format("{0:D1}", (int)remaining.TotalHours);
            minute.text = string.Format("{0:D2}", remaining.Minutes);
            second.text = string.Format("{0:D2}", remaining.Seconds);
        }

        // For example, 1 day 2 hours 5 minutes 9 seconds left shows as "26:05:09".
        if (all != null)
        {
            all.text = string.Format("{0:D1}:{1:D2}:{2:D2}", (int)remaining.TotalHours, remaining.Minutes, remaining.Seconds);
        }
    }
}
