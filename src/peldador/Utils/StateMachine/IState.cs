namespace peldador.Utils.StateMachine
{
	/// <summary>
	/// A state a state machine runs for its owner.
	/// </summary>
	public interface IState<TOwner>
	{
		/// <summary>
		/// Runs the state.
		/// </summary>
		void Run(TOwner owner);
	}
}
