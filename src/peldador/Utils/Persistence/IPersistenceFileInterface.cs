namespace peldador.Utils.Persistence
{
    /// <summary>
    /// The storage persistence managers read and write keyed values in.
    /// </summary>
    public interface IPersistenceFileInterface
    {
        /// <summary>
        /// Whether the key is stored.
        /// </summary>
        bool HasKey(string key);

        /// <summary>
        /// The float stored under the key, or the default.
        /// </summary>
        float GetFloat(string key, float defaultValue);

        /// <summary>
        /// The int stored under the key, or the default.
        /// </summary>
        int GetInt32(string key, int defaultValue);

        /// <summary>
        /// The string stored under the key, or the default.
        /// </summary>
        string GetString(string key, string defaultValue);

        /// <summary>
        /// Stores a float under the key.
        /// </summary>
        void SetFloat(string key, float value);

        /// <summary>
        /// Stores an int under the key.
        /// </summary>
        void SetInt32(string key, int value);

        /// <summary>
        /// Stores a string under the key.
        /// </summary>
        void SetString(string key, string value);

        /// <summary>
        /// Deletes every key.
        /// </summary>
        void DeleteAll();

        /// <summary>
        /// Deletes the key.
        /// </summary>
        void DeleteKey(string key);

        /// <summary>
        /// Writes the stored values out.
        /// </summary>
        void Save();
    }
}
