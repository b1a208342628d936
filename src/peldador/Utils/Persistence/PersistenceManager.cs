/*
 * Base persistence manager whose members all forward to the IPersistenceFileInterface given at
 * construction. Every member is virtual so subclasses can add buffering or encryption, and the
 * protected PersistenceFileInterface property lets them reach storage directly.
 */
namespace peldador.Utils.Persistence
{
	public class PersistenceManager
	{
		private IPersistenceFileInterface _mPersistenceFileInterface;

        /// <summary>
        /// Subclasses use this to bypass their own overrides; calls such as base.GetString also go
        /// through it.
        /// </summary>
        protected IPersistenceFileInterface PersistenceFileInterface
        {
            get { return _mPersistenceFileInterface; }
        }
		
		public PersistenceManager(IPersistenceFileInterface persistenceFileInterface)
		{
            _mPersistenceFileInterface = persistenceFileInterface;
		}

        public virtual bool HasKey(string key)
        {
            return PersistenceFileInterface.HasKey(key);
        }

        public virtual string GetString(string key, string defaultValue)
		{
            return PersistenceFileInterface.GetString(key, defaultValue);
		}

        public virtual int GetInt32(string key, int defaultValue)
        {
            return PersistenceFileInterface.GetInt32(key, defaultValue);
        }

        public virtual float GetFloat(string key, float defaultValue)
		{
            return PersistenceFileInterface.GetFloat(key, defaultValue);
        }
		
		public virtual void SetString(string key, string value)
		{
            PersistenceFileInterface.SetString(key, value);
		}

        public virtual void SetInt32(string key, int value)
        {
            PersistenceFileInterface.SetInt32(key, value);
        }
		
        public virtual void SetFloat(string key, float value)
		{
            PersistenceFileInterface.SetFloat(key, value);
        }
		
		public virtual void DeleteKey(string key)
		{
            PersistenceFileInterface.DeleteKey(key);
		}
		
		public virtual void DeleteAll()
		{
            PersistenceFileInterface.DeleteAll();
		}
		
		/// <summary>
		/// Writes reach the file interface immediately; whether they reach disk before Save depends
		/// on that interface.
		/// </summary>
		public virtual void Save()
		{
            PersistenceFileInterface.Save();
		}
	}
}
