/*
 * Runs owner states registered under object keys, one at a time. A key requested while another
 * state is still running waits in a FIFO queue. Non-prioritary states count as finished as soon as
 * Run returns, and the next queued key starts right away. Prioritary states hold the machine until
 * NotifyCompletion is called.
 */
using System.Collections.Generic;

namespace peldador.Utils.StateMachine
{
	public class StateMachine<TOwner> : IStateMachine<TOwner>
	{
		/// <summary>
		/// Dictionary.Add rejects a duplicate or null key. An unregistered key fails with
		/// KeyNotFoundException when SetState reads RunningStateContainer.
		/// </summary>
		private Dictionary<object, StateContainer> mStates = new Dictionary<object, StateContainer>();
		private Queue<object> mNextStateKeys = new Queue<object>();
		
		private object _mRunningStateKey;
		
		private TOwner mOwner;
		
		private bool mAlreadyCompletedState;
		
		public StateMachine(TOwner owner)
		{
			mOwner = owner;
		}
		
		private StateContainer RunningStateContainer
		{
			get
			{
				return mStates[_mRunningStateKey];
			}
		}
		
		public object RunningStateKey
		{
			get
			{
				return _mRunningStateKey;
			}
		}
		
		private void RunNextState()
		{
			// Marks the current state finished before dequeuing. SetState then runs the next key,
			// which can cascade through several queued non-prioritary states in one call.
			mAlreadyCompletedState = true;
			if (mNextStateKeys.Count > 0)
			{
				SetState(mNextStateKeys.Dequeue());	
			}
		}
		
		#region IStateMachine implementation
		public void AddState(object key, bool isPrioritary, IState<TOwner> state)
		{
			if (state is ObjectState<TOwner>)
			{
				ObjectState<TOwner> objectState = (ObjectState<TOwner>)state;
				objectState.StateMachine = this;
			}
			mStates.Add(key, new StateContainer(isPrioritary, state));
		}
		
		public void SetState(object key)
		{
			// The running key is set and the flag cleared before Run. Because of that, a SetState
			// call made from inside Run is queued rather than run at once. For example, with A
			// prioritary and B normal: SetState(A) runs A, SetState(B) queues B, and
			// NotifyCompletion then runs B, which finishes immediately.
			if (_mRunningStateKey == null || mAlreadyCompletedState)
			{
				_mRunningStateKey = key;
				mAlreadyCompletedState = false;
				RunningStateContainer.ContainedState.Run(mOwner);
				
				if (!RunningStateContainer.IsPrioritary)
				{
					RunNextState();
				}
			}
			else
			{
				mNextStateKeys.Enqueue(key);
			}
		}
		
		public void NotifyCompletion(object key)
		{
			// The key argument is not used. Whatever state is running is treated as finished.
			RunNextState();
		}
		#endregion
		private class StateContainer
		{
			private bool _mIsPrioritary;
			private IState<TOwner> _mContainedState;
			
			public StateContainer(bool isPrioritary, IState<TOwner> containedState)
			{
				_mIsPrioritary = isPrioritary;
				_mContainedState = containedState;
			}
			
			public IState<TOwner> ContainedState
			{
				get
				{
					return _mContainedState;
				}
			}
			
			public bool IsPrioritary
			{
				get
				{
					return _mIsPrioritary;
				}
			}
		}
	}
}
