namespace peldador.Utils.Persistence
{
    /// <summary>
    /// Turns values on their way between a buffered persistence manager and its storage.
    /// </summary>
    public interface IPersistenceManagerPostProcessor
    {
        /// <summary>
        /// Reads the key's value of the given type from storage, or the default.
        /// </summary>
        object ProcessFromInterface(string key, object defaultValue, System.Type typeOfValue, IPersistenceFileInterface persistenceFileInterface);

        /// <summary>
        /// Writes the key's value of the given type to storage.
        /// </summary>
        void SaveToInterface(string key, object value, System.Type typeOfValue, IPersistenceFileInterface persistenceFileInterface);
    }
}
