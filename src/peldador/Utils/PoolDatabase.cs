/*
 * Looks up pool settings by alias in a PoolDatabaseScriptableObject loaded from Resources.
 */
using UnityEngine;

namespace peldador.Utils
{
    public static class PoolDatabase
    {
        public static string GetPathForDatabase()
        {
            return PathHelper.CompletePathToAsset(typeof (PoolDatabaseScriptableObject).Name, "asset", "Resources");
        }

        public static PoolReference Reference<T>()
        {
            // The type's short name serves as the alias.
            return ReferenceForAlias(typeof (T).Name);
        }

        public static PoolReference ReferenceForAlias(string alias)
        {
            // Returns the first reference whose alias matches exactly.
            return PoolDatabaseScriptableObject.Instance.PoolElementsReferences.First(
                poolReference => poolReference.Alias.Equals(alias));
        }
    }

    public class PoolDatabaseScriptableObject : ScriptableObject
    {
        private static PoolDatabaseScriptableObject _sInstance;

        public static PoolDatabaseScriptableObject Instance
        {
            get
            {
                // Loading is retried on each access while the result is null, which ResourceLoader
                // returns outside play mode.
                if (_sInstance == null)
                {
                    // An empty path makes ResourceLoader load by the type name alone.
                    _sInstance = ResourceLoader.Load<PoolDatabaseScriptableObject>(string.Empty);
                }

                return _sInstance;
            }
        }

        public PoolReference[] PoolElementsReferences;
    }
}
