namespace peldador.Utils.Pause
{
    /// <summary>
    /// Holds a pause state and acts when it changes.
    /// </summary>
    public abstract class BasePauseManager
    {
        private bool _mIsPaused;

        /// <summary>
        /// The pause state; setting a different value calls HandlePauseStateChanged.
        /// </summary>
        public bool IsPaused
        {
            get
            {
                return _mIsPaused;
            }
            set
            {
                if (_mIsPaused != value)
                {
                    _mIsPaused = value;
                    HandlePauseStateChanged(value);
                }
            }
        }

        /// <summary>
        /// Acts on a change of the pause state.
        /// </summary>
        protected abstract void HandlePauseStateChanged(bool isPaused);
    }
}
