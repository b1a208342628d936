/*
 * Post-processor that keeps values in storage as encrypted strings, without a salt.
 * ProcessFromInterface reads and decrypts the stored string, then parses it to float or int, or
 * returns it as is for string. SaveToInterface encrypts the ToString text of float, int and string
 * values and writes it with SetString.
 */
using UnityEngine;
using peldador.Utils.Security;

namespace peldador.Utils.Persistence
{
    public class SafePersistenceManagerPostProcessor : IPersistenceManagerPostProcessor
    {
		private ICryptoProcessor mCryptoProcessor;

        public SafePersistenceManagerPostProcessor(ICryptoProcessor cryptoProcessor)
        {
            mCryptoProcessor = cryptoProcessor;
        }

        public object ProcessFromInterface(string key, object defaultValue, System.Type typeOfValue, IPersistenceFileInterface persistenceFileInterface)
        {
            string valueString = GetStringValue(key, defaultValue, persistenceFileInterface);
            // Starting from defaultValue means an unparsable text, or a type other than float, int
            // or string, returns the default.
            object outValue = defaultValue;

            if (typeOfValue.Equals(typeof(float)))
            {
                float value;
                if (float.TryParse(valueString, out value))
                {
                    outValue = value;
                }
            }
            else if (typeOfValue.Equals(typeof(int)))
            {
                int value;
                if (int.TryParse(valueString, out value))
                {
                    outValue = value;
                }
            }
            else if (typeOfValue.Equals(typeof(string)))
            {
                outValue = valueString;
            }
            else
            {
            }

            return outValue;
        }

        public void SaveToInterface(string key, object value, System.Type typeOfValue, IPersistenceFileInterface persistenceFileInterface)
        {
            // Values of other types are skipped, and nothing is written for them.
            if (typeOfValue.Equals(typeof(float)) || typeOfValue.Equals(typeof(int)) || typeOfValue.Equals(typeof(string)))
            {
                SetStringValue(key, value, persistenceFileInterface);
            }
            else
            {
            }
        }

        private string GetStringValue(string key, object defaultValue, IPersistenceFileInterface persistenceFileInterface)
        {
            string plainDefaultValueString = defaultValue.ToString();
            // Encrypting the default means a missing key's text goes through the same decrypt step
            // as a stored value.
            string encryptedDefaultValueString = EncryptValue(plainDefaultValueString);

            string encryptedValueString = persistenceFileInterface.GetString(key, encryptedDefaultValueString);

            try
            {
                return mCryptoProcessor.Decrypt(encryptedValueString);
            }
            catch (UnableToDecryptException)
            {
                return plainDefaultValueString;
            }
        }

        private void SetStringValue(string key, object value, IPersistenceFileInterface persistenceFileInterface)
        {
            // Numbers are written as text, so storage holds strings for every key saved here.
            string encryptedString = EncryptValue(value.ToString());
            persistenceFileInterface.SetString(key, encryptedString);
        }

        private string EncryptValue(string value)
        {
            return mCryptoProcessor.Encrypt(value);
        }
    }
}
