namespace peldador.Utils.StateMachine
{
	/// <summary>
	/// Runs keyed states for an owner, one at a time.
	/// </summary>
	public interface IStateMachine<TOwner>
	{
		/// <summary>
		/// Adds a state under a key. A prioritary state holds the machine until its completion is
		/// notified; states set meanwhile wait in a queue.
		/// </summary>
		void AddState(object key, bool isPrioritary, IState<TOwner> state);

		/// <summary>
		/// Runs the state of the key, or queues it while a prioritary state has not completed.
		/// </summary>
		void SetState(object key);

		/// <summary>
		/// Tells the machine the state of the key has completed, so the next queued state runs.
		/// </summary>
		void NotifyCompletion(object key);
	}
}
