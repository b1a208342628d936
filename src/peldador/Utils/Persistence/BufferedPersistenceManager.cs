/*
 * Persistence manager that buffers reads and writes in memory and writes to storage only on Save.
 * The first read of a key fills a cache from storage through the post-processor and records the
 * type used; later reads are served from that cache. Sets update the cache and a separate
 * set-buffer, and Save pushes only the buffered sets through the post-processor before calling the
 * base Save. Deletes go straight to storage and also drop the key from every cache.
 */
using System.Collections.Generic;
using System.Linq;

namespace peldador.Utils.Persistence
{
	public class BufferedPersistenceManager : PersistenceManager
	{
        /// <summary>
        /// Converts between typed values and the file interface, on first read and on Save; the
        /// one-argument constructor uses DefaultPersistenceManagerPostProcessor.
        /// </summary>
        private IPersistenceManagerPostProcessor mPostProcessor;
        
        /// <summary>
        /// Values set since construction. Save does not clear these entries, so every later Save
        /// writes them again.
        /// </summary>
        private Dictionary<string, object> mSettedKeysAndValues = new Dictionary<string, object>();
        /// <summary>
        /// Read cache holding every key read or set, including defaults returned for keys missing
        /// from storage.
        /// </summary>
        private Dictionary<string, object> mGotKeysAndValues = new Dictionary<string, object>();
        /// <summary>
        /// The type each cached key was first read as, or last set as; GetValue compares against
        /// it, and Save uses it to choose how to write.
        /// </summary>
        private Dictionary<string, System.Type> mKeysAndTypes = new Dictionary<string, System.Type>();
        
        public BufferedPersistenceManager(IPersistenceFileInterface persistenceFileInterface, IPersistenceManagerPostProcessor postProcessor) : base(persistenceFileInterface)
        {
            mPostProcessor = postProcessor;
        }

        public BufferedPersistenceManager(IPersistenceFileInterface persistenceFileInterface): this(persistenceFileInterface, new DefaultPersistenceManagerPostProcessor())
        {
        }

        private T GetValue<T>(string key, T defaultValue)
        {
            System.Type type = typeof (T);
            
            // A cached miss stays cached: GetInt32("lives", 3) on empty storage caches 3, so a
            // later GetInt32("lives", 5) still returns 3.
            if (mGotKeysAndValues.ContainsKey(key))
            {
                // A request with another type gets its own default and leaves the cache alone:
                // after SetInt32("score", 5), GetFloat("score", 1f) returns 1f.
                if (mKeysAndTypes[key].Equals(type))
                {
                    return (T)mGotKeysAndValues[key];    
                }
                else
                {
                    return defaultValue;
                }
            }
            else
            {
                // On the first read of a key, the post-processor fetches and converts the stored
                // value, falling back to defaultValue when storage lacks it.
                T valueOnInterface = (T)mPostProcessor.ProcessFromInterface(key, defaultValue, type, PersistenceFileInterface);
                
                mGotKeysAndValues.Add(key, valueOnInterface);
                mKeysAndTypes.Add(key, type);
                
                return valueOnInterface;
            }
        }

        private void SetValue<T>(string key, T value)
        {
            System.Type type = typeof (T);
            
            if (mGotKeysAndValues.ContainsKey(key))
            {
                mGotKeysAndValues[key] = value;
                // Setting a key with a new type replaces the recorded type, so Save writes the key
                // as the latest type.
                mKeysAndTypes[key] = type;
            }
            else
            {
                mGotKeysAndValues.Add(key, value);
                mKeysAndTypes.Add(key, type);
            }
            
            if (mSettedKeysAndValues.ContainsKey(key))
            {
                mSettedKeysAndValues[key] = value;
            }
            else
            {
                mSettedKeysAndValues.Add(key, value);
            }
        }

        public override float GetFloat(string key, float defaultValue)
		{
            return GetValue(key, defaultValue);
		}

        public override int GetInt32(string key, int defaultValue)
        {
            return GetValue(key, defaultValue);
        }

        public override string GetString(string key, string defaultValue)
		{
            return GetValue(key, defaultValue);
        }
		
        public override void SetFloat(string key, float value)
		{
            SetValue(key, value);
		}

        public override void SetInt32(string key, int value)
        {
            SetValue(key, value);
        }

        public override void SetString(string key, string value)
		{
            SetValue(key, value);
        }
		
		public override void DeleteKey(string key)
		{
            // Storage is deleted at once rather than waiting for Save.
            base.DeleteKey(key);

            mSettedKeysAndValues.Remove(key);
            mGotKeysAndValues.Remove(key);
            mKeysAndTypes.Remove(key);
		}
		
		public override void DeleteAll()
        {
            // Keys are copied first, since removing entries would invalidate an enumerator over
            // the live collection. The read cache holds every key read or set.
            string[] keys = mGotKeysAndValues.Keys.ToArray();

            foreach (string key in keys)
            {
                mSettedKeysAndValues.Remove(key);
                mGotKeysAndValues.Remove(key);
                mKeysAndTypes.Remove(key);
            }
            
            base.DeleteAll();
		}
		
		public override bool HasKey(string key)
        {
            // A key set since construction counts as present without consulting storage; one only
            // read may hold just the default.
            if (mSettedKeysAndValues.ContainsKey(key))
            {
                return true;
            }
            else
            {
                return base.HasKey(key);
            }
        }

        private void SaveValue(string key, object value, System.Type typeOfValue)
        {
            mPostProcessor.SaveToInterface(key, value, typeOfValue, PersistenceFileInterface);
        }
		
		public override void Save()
		{
            // Writes only keys set through this manager, each with the type it was last set as,
            // then has the file interface save them.
            foreach (string key in mSettedKeysAndValues.Keys)
            {
                object value = mSettedKeysAndValues[key];
                System.Type type = mKeysAndTypes[key];
                
                SaveValue(key, value, type);
            }
            base.Save();
		}
	}
}
