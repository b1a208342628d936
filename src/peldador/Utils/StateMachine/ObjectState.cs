/*
 * Base for states written as classes. Run forwards to RunState, and the state keeps a reference to
 * its machine so it can report completion.
 */
namespace peldador.Utils.StateMachine
{
	public abstract class ObjectState<TOwner> : IState<TOwner>
	{
		private IStateMachine<TOwner> _mStateMachine;
		
		public ObjectState(IStateMachine<TOwner> stateMachine)
		{
			_mStateMachine = stateMachine;
		}
		
		public IStateMachine<TOwner> StateMachine
		{
			get
			{
				return _mStateMachine;
			}
			// StateMachine.AddState sets this, which replaces whatever machine was passed to the
			// constructor.
			internal set
			{
				_mStateMachine = value;
			}
		}
		
		public abstract void RunState(TOwner owner);
		
		#region IState<TOwner>
		
		public void Run (TOwner owner)
		{
			RunState(owner);
		}
		
		#endregion
	}
}
