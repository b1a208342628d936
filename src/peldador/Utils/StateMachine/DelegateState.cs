/*
 * Lets a plain delegate act as a state. Run simply passes the owner to the handler given at
 * construction.
 */
namespace peldador.Utils.StateMachine
{
	public class DelegateState<TOwner> : IState<TOwner>
	{
		public delegate void DelegateStateHandler(TOwner owner);
		
		private DelegateStateHandler mHandler;
		
		public DelegateState(DelegateStateHandler handler)
		{
			mHandler = handler;	
		}
		
		#region IState implementation
		
		public void Run (TOwner owner)
		{
			mHandler.Invoke(owner);
		}
		
		#endregion
	}
}
