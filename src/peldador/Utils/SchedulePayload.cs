/*
 * Holds one scheduled action with its interval timer, optional call limit and the pause and
 * removal flags that GameTimeScheduler reads.
 */
using UnityEngine;
using System;

namespace peldador.Utils
{
  internal class SchedulePayload
  {
    private uint mNumberOfTimesToCall;
    private uint mActualNumberOfCalls;
    private float mCurrentTime;
    private float mInterval;
    private Action _mAction;

    /// <summary>
    /// A numberOfTimesToCall of zero means there is no limit.
    /// </summary>
    public SchedulePayload(Action action, uint numberOfTimesToCall, float interval)
    {
      _mAction = action;
      mNumberOfTimesToCall = numberOfTimesToCall;
      if (IsInfinity)
      {
        mActualNumberOfCalls = mNumberOfTimesToCall;
      }
      mCurrentTime = 0f;
      mInterval = interval;
      NeedsToRemove = false;
    }

    private bool IsInfinity { get { return mNumberOfTimesToCall == 0; } }

    internal bool NeedsToRemove {get; set; }

    internal bool Paused {get; set; }

    internal Action Action {get { return _mAction; }}

    public void Reset()
    {
      mCurrentTime = 0f;
    }

    public bool NeedsToCall(float time)
    {
      // With an interval of 0.5 and steps of 0.2, the total reaches 0.6 on the third call, fires
      // and resets to zero, dropping the 0.1 overshoot; intervals of zero or less fire on every
      // call.
      mCurrentTime = mCurrentTime + time;
      var needsToCall = mCurrentTime.CompareTo(mInterval) >= 0;
      if (needsToCall)
      {
        mCurrentTime = 0f;
      }
      return needsToCall;
    }

    public bool Invoke()
    {
      _mAction();
      if (!IsInfinity)
      {
        mActualNumberOfCalls++;
        // Returns true on the last allowed call, such as the third of three, so the caller drops
        // the payload.
        if (mActualNumberOfCalls == mNumberOfTimesToCall)
        {
          return true;
        }
      }

      return false;
    }
  }
}
