/*
 * Adds alias- and type-based popping to PoolManager using the pool database, and creates one pool
 * per database entry.
 */
using System;
using UnityEngine;

namespace peldador.Utils
{
    public static class PoolManagerExtensions
    {
        public static void CreatePoolsUsingDatabase(this PoolManager poolManager)
        {
            PoolDatabaseScriptableObject.Instance.PoolElementsReferences.ForEach(poolReference => poolManager.CreatePool(poolReference.Path, poolReference.Quantity));
        }

        public static T Pop<T>(this PoolManager poolManager, string alias) where T : PoolElement
        {
            // The instance method PoolManager.Pop<T>(string) takes precedence over this extension,
            // so this call pops by the resolved path.
            return poolManager.Pop<T>(PoolDatabase.ReferenceForAlias(alias).Path);
        }

        public static T Pop<T>(this PoolManager poolManager) where T : PoolElement
        {
            // Uses the type's short name as the alias.
            return Pop<T>(poolManager, typeof (T).Name);
        }

        public static T PopWithoutPoolElement<T>(this PoolManager poolManager, String alias) where T : Component
        {
            return Pop<PoolElement>(poolManager, alias).GetComponent<T>();
        }

        public static T PopWithoutPoolElement<T>(this PoolManager poolManager) where T : Component
        {
            return poolManager.PopWithoutPoolElement<T>(typeof (T).Name);
        }

        public static T PopWithoutPoolElementOutsideDatabase<T>(this PoolManager poolManager, string path) where T : Component
        {
            // Called on the instance, so it takes the path directly, and a missing pool is created
            // with size 1.
            return poolManager.Pop<PoolElement>(path).GetComponent<T>();
        }
    }
}
