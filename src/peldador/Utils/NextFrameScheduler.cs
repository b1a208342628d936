/*
 * Defers actions to a later frame: Schedule stamps each with the current frame count, and Update,
 * driven by a bridge component built in Create, runs every entry whose stamp differs from the
 * frame now running and then drops it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace peldador.Utils
{
  public class NextFrameSchedulePayload
  {
    private Action _mAction;
    private int _mRegisteredFrameCount;

    public NextFrameSchedulePayload(Action action, int registeredFrameCount)
    {
      _mAction = action;
      _mRegisteredFrameCount = registeredFrameCount;
    }

    public Action Action { get { return _mAction; }}

    public int RegisteredFrameCount { get { return _mRegisteredFrameCount; }}
  }

  public static class NextFrameScheduler
  {
    public static void Create()
    {
      var lGo = new GameObject("NextFrameScheduler");
      lGo.isStatic = true;
      GameObject.DontDestroyOnLoad(lGo);
      sGameTimeBridge = lGo.AddComponent<GameTimeBridgeBehaviour>();
      // FixedUpdate does nothing; it is passed only because Initialize takes both callbacks.
      sGameTimeBridge.Initialize(Update, FixedUpdate);
    }
    static GameTimeBridgeBehaviour sGameTimeBridge;
    static List<NextFrameSchedulePayload> sSchedules = new List<NextFrameSchedulePayload>();

    static void Update(float time)
    {
      // Runs over a copy, so a callback can schedule another; removal is deferred to a second
      // pass.
      var lDeleteItems = new List<NextFrameSchedulePayload>();
      var lFrameCount = UnityEngine.Time.frameCount;
      foreach (var item in sSchedules.ToArray())
      {
        // An entry stamped in frame 10 is skipped by Update in frame 10 and runs in the first
        // later Update.
        if (lFrameCount != item.RegisteredFrameCount)
        {
          item.Action();
          lDeleteItems.Add(item);
        }
      }
      // If an action throws, this loop is not reached, so entries already run in this pass stay
      // queued.
      foreach (var item in lDeleteItems)
      {
        sSchedules.Remove(item);
      }
    }

    static void FixedUpdate(float time)
    {
    }

    /// <summary>
    /// A callback may schedule another during Update; the new one runs on the next frame.
    /// </summary>
    public static void Schedule(Action action)
    {
      sSchedules.Add(new NextFrameSchedulePayload(action, UnityEngine.Time.frameCount));
    }
  }
}
