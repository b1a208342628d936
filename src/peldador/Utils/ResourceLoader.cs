/*
 * Loads assets from Resources by folder path and file name, returning null whenever the
 * application is not playing.
 */
using UnityEngine;

namespace peldador.Utils
{
    public static class ResourceLoader
    {
        public enum ResourceExtension
        {
            Prefab = 0,
            Asset = 1
        }

        public static T Load<T>(string path, ResourceExtension extension = ResourceExtension.Asset) where T : UnityEngine.Object
        {
            // The file name is the type's short name.
            return Load<T>(path, typeof(T).Name, ResourceExtension.Asset);
        }


        public static T Load<T>(string path, string fileName, ResourceExtension extension = ResourceExtension.Asset) where T : UnityEngine.Object
        {
            if (!Application.isPlaying)
            {
                return null;
            }
            string filePath = fileName;
            // A null or empty path loads the bare file name; for example,
            // Load<PoolDatabaseScriptableObject>(string.Empty) loads
            // "PoolDatabaseScriptableObject".
            if (path != null && !path.Equals(string.Empty))
            {
                filePath = System.IO.Path.Combine(path,
                    filePath).ToResourcesFilePath();
            }

            return Resources.Load<T>(filePath);
        }
    }
}
