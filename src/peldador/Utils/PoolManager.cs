/*
 * Singleton registry of Pool objects keyed by "Pool_" plus the resource path, creating pools on
 * demand.
 */
using System.Collections.Generic;
using Object = System.Object;

namespace peldador.Utils
{
	public class PoolManager
	{
		private const string POOL_NAME_PREFIX = "Pool_";

        private Dictionary<string, Pool> mPools = new Dictionary<string, Pool>();

        public static PoolManager Instance { get; private set; }

        static PoolManager()
        {
            Instance = new PoolManager();
        }


		public void CreatePool (string resourcePath, int initialSize)
		{
			// The indexer assignment replaces any pool already registered for this path.
			mPools[GetPoolName(resourcePath)] =
				new Pool (resourcePath, GetPoolName(resourcePath), initialSize);
		}

		public T Pop<T> (string resourcePath) where T : PoolElement
		{
			// An unknown path gets a pool with initial size 1.
			if (! mPools.ContainsKey (GetPoolName(resourcePath)))
			{
				CreatePool(resourcePath, 1);
			}
			
			// as T yields null when the element's PoolElement component is not a T.
			return mPools[GetPoolName(resourcePath)].Pop () as T;
		}

		
		private string GetPoolName (string resourcePath)
		{
			return POOL_NAME_PREFIX + resourcePath;
		}

		
		public void RechargePools ()
		{
            mPools.Values.ForEach(pool => pool.Recharge());
		}
	}
}
