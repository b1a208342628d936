/*
 * Pool of pre-instantiated copies of one Resources prefab, kept inactive under a holder object
 * that survives scene loads. Pop hands out the first waiting element, activates it and subscribes
 * to its finished event. When that event fires, the element is reparented under the holder, its
 * transform is reset, and it is deactivated back into the waiting list. An empty pool grows by one
 * on Pop and raises its target size, which Recharge refills to.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace peldador.Utils
{
	public class Pool
	{
		private GameObject mPoolObject;
		private string mPoolName;
		private string mResourceName;
		private int mInitialSize;
		
		private List<PoolElement> mPool_In = new List<PoolElement>();
		private List<PoolElement> mPool_Out = new List<PoolElement>();
		
		public Pool (string resourcePath, string poolName, int initialSize)
		{
			mPoolName = poolName;
			mPoolObject = new GameObject(mPoolName);
			UnityEngine.Object.DontDestroyOnLoad(mPoolObject);
			mResourceName = resourcePath;
			mInitialSize = initialSize;
						
			for (int i = 0; i < mInitialSize; i++)
			{
				CreateElementAndIncPool ();
			}
		}
		
		private void CreateElementAndIncPool()
		{
			UnityEngine.Object prefab = Resources.Load (mResourceName);
			
			GameObject gameObject = UnityEngine.Object.Instantiate (prefab) as GameObject;

			// The prefab must carry a PoolElement component for the pool to track the copy.
			PoolElement poolElement = gameObject.GetComponent<PoolElement> ();

			Push (poolElement, true);
			AddInQueue (poolElement);
		}
				
		private void Push (PoolElement poolElement, bool justCreated)
		{
			// Pairs with the subscription made in Pop, so repeated pops and returns never stack
			// handlers.
			poolElement.PoolElementActionFinished -= HandlePoolElementActionFinished;
			
			poolElement.transform.parent = mPoolObject.transform;
			poolElement.transform.localPosition = Vector3.zero;
			poolElement.transform.localRotation = Quaternion.identity;
			poolElement.transform.localScale = Vector3.one;
		}
		
		private void AddInQueue (PoolElement poolElement)
		{
			mPool_In.Add (poolElement);
			mPool_Out.Remove (poolElement);

			poolElement.gameObject.SetActive (false);
		}
		
		public PoolElement Pop()
		{
			if (mPool_In.Count == 0)
			{
				Debug.LogWarning ("Pool (" + mPoolName + ") had no ready pre-instantiated element and had to create one. Consider increasing the pool's initial size.");
                CreateElementAndIncPool();
				// With initial size 2 and both elements out, a third Pop creates one and raises
				// the size to 3, which Recharge then aims for.
				mInitialSize++;
			}
			
			PoolElement poolElement = mPool_In[0];

			mPool_In.RemoveAt(0);
			mPool_Out.Add (poolElement);

			poolElement.PoolElementActionFinished += HandlePoolElementActionFinished;

			poolElement.gameObject.SetActive (true);
			
			return poolElement;
		}
		
		
		private void HandlePoolElementActionFinished(PoolElement poolElement)
		{
			Push (poolElement, false);
			AddInQueue (poolElement);
		}
		
		public void Recharge()
		{
			// Counts only waiting elements: with size 3 and two elements out, Recharge creates two
			// more.
			while (mPool_In.Count < mInitialSize)
			{
				CreateElementAndIncPool ();
			}
		}
	}
}
