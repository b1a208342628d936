/*
 * Turns text into a lowercase hex string of AES ciphertext and back again, with the key and IV
 * built from fixed-length strings given to the constructor. Encrypt goes UTF-8 bytes, then AES
 * through a CryptoStream, then hex. Decrypt reverses that path. Any failure while decrypting,
 * including bad hex, is rethrown as UnableToDecryptException, which carries the rejected input.
 * One AesManaged instance holds the key and IV and serves every call.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace peldador.Utils.Security
{
	public class SymmetricCryptoProcessor : ICryptoProcessor
	{
		/// <summary>
		/// Lengths are counted in characters, while the key is made from UTF-8 bytes. A
		/// 32-character ASCII key gives 32 bytes, which is AES-256, and 16 ASCII characters fill
		/// the 16-byte IV.
		/// </summary>
		private const uint KEY_LENGTH = 32;
		private const uint VECTOR_LENGTH = 16;
		
		private AesManaged mCryptoMethod;
		
		public SymmetricCryptoProcessor(string key, string vector)
		{
			if (string.IsNullOrEmpty(key)) 
			{
				throw new ArgumentNullException("key");
			}
			if (key != null && key.Length != KEY_LENGTH) 
			{
				throw new ArgumentException("A chave deve ter " + KEY_LENGTH + " caracteres!", "key");
			}
			if (vector != null && vector.Length != VECTOR_LENGTH) 
			{
				throw new ArgumentException("O vector deve ter " + VECTOR_LENGTH + " caracteres!", "key");
			}
			// AesManaged defaults to CBC mode with PKCS7 padding, so ciphertext always fills whole
			// 16-byte blocks.
			mCryptoMethod = new AesManaged();
			mCryptoMethod.Key = Encoding.UTF8.GetBytes(key);
			mCryptoMethod.IV = Encoding.UTF8.GetBytes(vector);
		}
		
		public string Decrypt(string value)
		{
			try
			{
				using (ICryptoTransform decryptor = mCryptoMethod.CreateDecryptor())
				{
					// Parsing the hex inside the try means an odd length or a non-hex digit also
					// ends as UnableToDecryptException.
					byte[] data = FromHexString(value);
					using (MemoryStream ms = new MemoryStream(data))
					{
						using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
						{
							List<byte> bytes = new List<byte>();
							int result;
							// Bytes are read one at a time until -1. Padding is checked at the
							// final block, so a wrong key or corrupted data usually throws during
							// this loop.
							while ((result = cs.ReadByte()) != -1)
							{
								bytes.Add((byte)result);
							}
							byte[] decryptedData = bytes.ToArray();
							return Encoding.UTF8.GetString(decryptedData, 0, decryptedData.Length);
						}
					}
				}
			}
			catch 
			{
				throw new UnableToDecryptException(value);
			}
		}
		
		public string Encrypt(string value)
		{
			using (ICryptoTransform encryptor = mCryptoMethod.CreateEncryptor())
			{
				using (MemoryStream ms = new MemoryStream())
				{
					using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
					{
						byte[] dataToEncrypt = Encoding.UTF8.GetBytes(value);
						cs.Write(dataToEncrypt, 0, dataToEncrypt.Length);
						// FlushFinalBlock writes the last padded block before ToArray. Without it
						// the tail would be lost. For example, "hello" (5 bytes) becomes 16 bytes,
						// which is 32 hex characters, and an empty string still yields one full
						// block.
						cs.FlushFinalBlock();
						return ToHexString(ms.ToArray());
					}
				}
			}
		}
		
		private string ToHexString(byte[] byteArray)
		{
			StringBuilder hexString = new StringBuilder(byteArray.Length * 2);
			foreach (byte b in byteArray) 
			{
				// Gives two lowercase digits per byte, for example 10 becomes "0a".
				hexString.AppendFormat("{0:x2}", b);
			}
			return hexString.ToString();
		}
		
		private byte[] FromHexString(string hexString)
		{
			byte[] bytes = new byte[hexString.Length / 2];
			for (int i = 0; i < hexString.Length; i += 2) 
			{
				// Each byte is read from two characters, starting at even positions. HexNumber
				// parsing accepts both letter cases.
				bytes[i/2] = byte.Parse(hexString.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
			}
			return bytes;
		}
	}
	
	/// <summary>
	/// Keeps the input that failed, so callers can log it or fall back to it.
	/// </summary>
	public class UnableToDecryptException : System.Exception
	{
		private string _mEncryptedValue;
		
		public UnableToDecryptException(string encryptedValue)
		{
			_mEncryptedValue = encryptedValue;
		}
		
		public string EncryptedValue
		{
			get
			{
				return _mEncryptedValue;
			}
		}
	}
}
