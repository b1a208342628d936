/*
 * File interface backed by Unity's PlayerPrefs; each member passes straight through to the
 * matching PlayerPrefs call, with GetInt32 and SetInt32 mapped to GetInt and SetInt.
 */
using UnityEngine;

namespace peldador.Utils.Persistence
{
    public class DefaultUnityPersistenceFileInterface : IPersistenceFileInterface
    {
        public bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(key);
        }

        public float GetFloat(string key, float defaultValue)
        {
            return PlayerPrefs.GetFloat(key, defaultValue);
        }

        public int GetInt32(string key, int defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue);
        }

        public string GetString(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }

        public void SetFloat(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }

        public void SetInt32(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }

        public void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }

        public void DeleteAll()
        {
            // Removes every PlayerPrefs key, including keys not written through this interface.
            PlayerPrefs.DeleteAll();
        }

        public void DeleteKey(string key)
        {
            PlayerPrefs.DeleteKey(key);
        }

        public void Save()
        {
            // Writes modified preferences to disk.
            PlayerPrefs.Save();
        }
    }
}
