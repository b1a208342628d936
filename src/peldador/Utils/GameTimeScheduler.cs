/*
 * Fires actions at a time interval on either the per-frame or the fixed-step callback of one
 * bridge component, which Create builds, keeps across scene loads and hands Update and
 * FixedUpdate. Schedule adds a SchedulePayload to one of two static lists, and RunUpdates walks
 * that list, firing due payloads and dropping finished or flagged ones. Lookup, pause, reset and
 * removal match payloads by delegate equality across both lists.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace peldador.Utils
{
  public static class GameTimeScheduler
  {
    /// <summary>
    /// Pausing disables the bridge component, which halts both lists together; SetPause pauses a
    /// single action instead.
    /// </summary>
    public static bool IsPaused
    {
      get
      {
        return !sSchedulerBehaviour.enabled;
      }
      set
      {
        sSchedulerBehaviour.enabled = !value;
      }
    }

    public enum ScheduleType
    {
      Normal,
      FixedUpdate,
    }

    public static void Create()
    {
      var go = new GameObject("GameScheduler", new Type[] {typeof(GameTimeBridgeBehaviour)});
      go.isStatic = true;
      GameObject.DontDestroyOnLoad(go);
      sSchedulerBehaviour = go.GetComponent<GameTimeBridgeBehaviour>();
      sSchedulerBehaviour.Initialize(Update, FixedUpdate);
    }
    static GameTimeBridgeBehaviour sSchedulerBehaviour;
    static List<SchedulePayload> sFixedUpdateSchedules = new List<SchedulePayload>();
    static List<SchedulePayload> sUpdateSchedules = new List<SchedulePayload>();

    static List<SchedulePayload> GetPayload(ScheduleType scheduleType)
    {
      List<SchedulePayload> payload = null;
      switch (scheduleType)
      {
        case ScheduleType.Normal:
            payload = sUpdateSchedules;
            break;
          case ScheduleType.FixedUpdate:
            payload = sFixedUpdateSchedules;
            break;
      }
      return payload;
    }

    /// <summary>
    /// Returns true even for payloads that are paused or already flagged for removal, since neither
    /// flag is checked.
    /// </summary>
    public static bool IsRunning(Action action)
    {
      var lItems = GetPayload(ScheduleType.Normal)
        .Where(payload => payload.Action.Equals(action)).ToArray();
      if (lItems.Length > 0)
      {
        return true;
      }
      lItems = GetPayload(ScheduleType.FixedUpdate)
        .Where(payload => payload.Action.Equals(action)).ToArray();
      if (lItems.Length > 0)
      {
        return true;
      }
      return false;
    }

    public static void SetPause(Action action, bool isPaused)
    {
      GetPayload(ScheduleType.Normal)
        .Where(payload => payload.Action.Equals(action))
        .ForEach(payload => { payload.Paused = isPaused; });
      GetPayload(ScheduleType.FixedUpdate)
        .Where(payload => payload.Action.Equals(action))
        .ForEach(payload => { payload.Paused = isPaused; });
    }

    /// <summary>
    /// Restarts the interval timer of each match, but calls already made still count toward the
    /// limit.
    /// </summary>
    public static void Reset(Action action)
    {
      GetPayload(ScheduleType.Normal)
        .Where(payload => payload.Action.Equals(action))
        .ForEach(payload => { payload.Reset(); });
      GetPayload(ScheduleType.FixedUpdate)
        .Where(payload => payload.Action.Equals(action))
        .ForEach(payload => { payload.Reset(); });
    }

    /// <summary>
    /// A count of zero means the action repeats until it is removed.
    /// </summary>
    public static void Schedule(ScheduleType scheduleType, Action action, float interval)
    {
      Schedule(scheduleType, action, 0, interval);
    }

    public static void Schedule(ScheduleType scheduleType, Action action, uint numberOfTimesToCall, float interval)
    {
      var payload = new SchedulePayload(action, numberOfTimesToCall, interval);
      GetPayload(scheduleType).Add(payload);
    }

    /// <summary>
    /// Only flags matches; they leave their list on the next RunUpdates pass over it, so IsRunning
    /// stays true until then.
    /// </summary>
    public static void RemoveAll(Action action)
    {
      MarkToDelete(ScheduleType.FixedUpdate, action);
      MarkToDelete(ScheduleType.Normal, action);
    }

    internal static void Update(float time)
    {
      RunUpdates(ScheduleType.Normal, time);
    }

    internal static void FixedUpdate(float time)
    {
      RunUpdates(ScheduleType.FixedUpdate, time);
    }

    static void MarkToDelete(ScheduleType scheduleType, Action action)
    {
      var lSchedules = GetPayload(scheduleType);
      var lFounds = lSchedules.FindAll(lPayload => lPayload.Action.Equals(action));
      foreach (var payload in lFounds)
      {
        payload.NeedsToRemove = true;
      }
    }

    static void RunUpdates(ScheduleType scheduleType, float time)
    {
      var lPayload = GetPayload(scheduleType);
      for (int i = 0; i < lPayload.Count; i++)
      {
        var payload = lPayload[i];
        // Short-circuiting means a paused payload's timer does not advance; a payload is removed
        // when it is flagged or after its final counted call.
        if (payload.NeedsToRemove || !payload.Paused && payload.NeedsToCall(time) && payload.Invoke())
        {
          lPayload.RemoveAt(i);
          // Stepping back keeps the item shifted into slot i from being skipped; payloads a
          // callback adds land at the end and are checked in this same pass.
          i--;
        }
      }
    }
  }
}
