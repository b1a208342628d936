/*
 * Persistence manager that stores every value as an encrypted string. A value is turned into text
 * with ToString, prefixed with a salt and encrypted. Reads decrypt the text, check for the salt
 * and strip it, then parse the rest as int or float where asked. Any failure along the way yields
 * the caller's default.
 */
using UnityEngine;
using peldador.Utils.Security;

namespace peldador.Utils.Persistence
{
    public class SafePersistenceManager : PersistenceManager
    {
        /// <summary>
        /// Prefixed to each value before encryption; a decrypted text that does not start with it
        /// is treated as invalid.
        /// </summary>
        private string mSalt;
        private ICryptoProcessor mCryptoProcessor;

        public SafePersistenceManager(IPersistenceFileInterface persistenceFileInterface, ICryptoProcessor cryptoProcessor, string salt) : base(persistenceFileInterface)
        {
            mSalt = salt;
            mCryptoProcessor = cryptoProcessor;
        }

        public override string GetString(string key, string defaultValue)
        {
            return GetStringValue(key, defaultValue);
        }

        public override int GetInt32(string key, int defaultValue)
        {
            int value = defaultValue;

            // With salt "abc", SetInt32("lives", 3) stores Encrypt("abc3"); a read decrypts
            // "abc3", strips the salt and parses 3. Text that does not parse falls back to
            // defaultValue.
            if (int.TryParse(GetStringValue(key, defaultValue), out value))
            {
                return value;
            }
            return defaultValue;
        }

        public override float GetFloat(string key, float defaultValue)
        {
            float value = defaultValue;

            if (float.TryParse(GetStringValue(key, defaultValue), out value))
            {
                return value;
            }
            return defaultValue;
        }

        public override void SetString(string key, string value)
        {
            SetStringValue(key, value);
        }

        public override void SetInt32(string key, int value)
        {
            SetStringValue(key, value);
        }

        public override void SetFloat(string key, float value)
        {
            SetStringValue(key, value);
        }

        private string GetStringValue(string key, object defaultValue)
        {
            string plainDefaultValueString = defaultValue.ToString();
            // The default is encrypted too, so for a missing key the text read back goes through
            // the same decrypt and salt check as a stored value.
            string encryptedDefaultValueString = EncryptValue(plainDefaultValueString);

            string encryptedValueString = base.GetString(key, encryptedDefaultValueString);
            try
            {
                string valueString = mCryptoProcessor.Decrypt(encryptedValueString);

                // IndexOf returning 0 means the text starts with the salt.
                if (valueString.IndexOf(mSalt) == 0)
                {
                    return valueString.Substring(mSalt.Length);
                }
                else
                {
                    return plainDefaultValueString;
                }
            }
            catch (UnableToDecryptException)
            {
                return plainDefaultValueString;
            }
        }

        private void SetStringValue(string key, object value)
        {
            string valueString = EncryptValue(value.ToString());
            base.SetString(key, valueString);
        }

        private string EncryptValue(string value)
        {
            return mCryptoProcessor.Encrypt(mSalt + value);
        }
    }
}
