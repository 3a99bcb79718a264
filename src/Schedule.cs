/*
 * Per-object one-shot timers. scheduleOnce adds an item to a Schedule component on the object, and
 * Update counts every item down by frame time, then removes and fires each one that reaches zero,
 * passing its original delay. Because it runs from Update, timers pause while the object is
 * inactive and go away with it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时回调, 绑定在物体上: 物体销毁后不再回调, 物体不激活时暂停
/// </summary>
public class Schedule : MonoBehaviour
{
    protected class ScheduleItem
    {
        public ED_Void_F mCallback;
        public float mDelay;
        public float mLeftTime;
    }

    protected List<ScheduleItem> mItems = new List<ScheduleItem>();

    public static void scheduleOnce(GameObject go, ED_Void_F callback, float seconds)
    {
        Schedule schedule = go.GetComponent<Schedule>();
        if (schedule == null)
        {
            schedule = go.AddComponent<Schedule>();
        }
        ScheduleItem item = new ScheduleItem();
        item.mCallback = callback;
        item.mDelay = seconds;
        // A delay of 0 or less fires on the next Update.
        item.mLeftTime = seconds;
        schedule.mItems.Add(item);
    }

    public static void stopAllSchedule(GameObject go)
    {
        Schedule schedule = go.GetComponent<Schedule>();
        if (schedule != null)
        {
            schedule.mItems.Clear();
        }
    }

    void Update()
    {
        // A snapshot is iterated so callbacks can add or clear items without breaking the loops;
        // items added during this frame's callbacks start ticking next frame.
        List<ScheduleItem> items = new List<ScheduleItem>(mItems);
        foreach (ScheduleItem item in items)
        {
            item.mLeftTime -= Time.deltaTime;
        }
        // Remove returns false for an item that an earlier callback in this loop cleared with
        // stopAllSchedule, so such an item does not fire.
        foreach (ScheduleItem item in items)
        {
            // 回调中可能 stopAllSchedule 或再次 scheduleOnce
            if (item.mLeftTime <= 0f && mItems.Remove(item) && item.mCallback != null)
            {
                item.mCallback(item.mDelay);
            }
        }
    }
}
