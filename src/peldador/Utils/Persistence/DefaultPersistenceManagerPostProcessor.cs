/*
 * Post-processor that reads and writes values unchanged, dispatching on the requested type to the
 * matching float, int or string method of the file interface.
 */
namespace peldador.Utils.Persistence
{
    public class DefaultPersistenceManagerPostProcessor : IPersistenceManagerPostProcessor
    {
        public object ProcessFromInterface(string key, object defaultValue, System.Type typeOfValue, IPersistenceFileInterface persistenceFileInterface)
        {
            // Types other than float, int and string fall through and get null, ignoring
            // defaultValue.
            object outValue = null;

            if (typeOfValue.Equals(typeof(float)))
            {
                // These casts unbox defaultValue, so it must be exactly the type named by
                // typeOfValue.
                outValue = persistenceFileInterface.GetFloat(key, (float)defaultValue);
            } else if (typeOfValue.Equals(typeof(int)))
            {
                outValue = persistenceFileInterface.GetInt32(key, (int)defaultValue);
            } else if (typeOfValue.Equals(typeof(string)))
            {
                outValue = persistenceFileInterface.GetString(key, (string)defaultValue);
            } else
            {
            }
            
            return outValue;
        }

        public void SaveToInterface(string key, object value, System.Type typeOfValue, IPersistenceFileInterface persistenceFileInterface)
        {
            // Values of any other type are not written.
            if (typeOfValue.Equals(typeof(float)))
            {
                persistenceFileInterface.SetFloat(key, (float)value);
            }
            else if (typeOfValue.Equals(typeof(int)))
            {
                persistenceFileInterface.SetInt32(key, (int)value);
            }
            else if (typeOfValue.Equals(typeof(string)))
            {
                persistenceFileInterface.SetString(key, (string)value);
            }
            else
            {
            }
        }
    }
}
