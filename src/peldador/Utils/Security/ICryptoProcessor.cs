namespace peldador.Utils.Security
{
	/// <summary>
	/// Encrypts and decrypts strings.
	/// </summary>
	public interface ICryptoProcessor
	{
		/// <summary>
		/// The encrypted text of the value.
		/// </summary>
		string Encrypt(string value);

		/// <summary>
		/// The plain text of an encrypted value.
		/// </summary>
		string Decrypt(string value);
	}
}
