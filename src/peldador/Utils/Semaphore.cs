/*
 * Counts nested locks and calls the handler only when the semaphore switches between unlocked and
 * locked, not on every AddLock or RemoveLock.
 */
using System;

namespace peldador.Utils
{
	public class Semaphore
	{
		private uint _mNumberOfLocks;
		private Action<Semaphore> mStateChangedHandler;
		
		public Semaphore(Action<Semaphore> stateChangedHandler)
		{
			mStateChangedHandler = stateChangedHandler;	
		}
		
		public uint NumberOfLocks
		{
			get
			{
				return _mNumberOfLocks;
			}	
		}
		
		public bool IsLocked
		{
			get
			{
				return _mNumberOfLocks != 0;
			}	
		}
		
		public void AddLock()
		{
			// The post-increment tests the old count, so the handler fires only on the step from 0
			// to 1 and already sees NumberOfLocks as 1.
			if (_mNumberOfLocks++ == 0)
			{
				if (mStateChangedHandler != null)
				{
					mStateChangedHandler.Invoke(this);
				}
			}
		}
		
		public void RemoveLock()
		{
			// RemoveLock at zero is ignored. The count is decremented before the handler runs, so
			// on the step from 1 to 0 the handler sees IsLocked as false.
			if (_mNumberOfLocks > 0)
			{
				_mNumberOfLocks--;
				if (_mNumberOfLocks == 0)
				{
					if (mStateChangedHandler != null)
					{
						mStateChangedHandler.Invoke(this);
					}
				}
			}
		}
	}
}
