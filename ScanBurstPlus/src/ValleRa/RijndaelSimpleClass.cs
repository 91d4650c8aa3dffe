/*
 * Encrypts and decrypts strings with Rijndael in CBC mode. CreateCipher derives the key from the
 * pass phrase and salt and takes the IV from initVector. Encrypt and Decrypt each build a fresh
 * cipher from the same seven inputs and convert between UTF-8 text and Base64, so a value decrypts
 * only with exactly the inputs that encrypted it.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ValleRa
{
	/// <summary>
	/// Rijndael in CBC mode with the key derived from a pass phrase and salt; the cipher text is
	/// Base64. The format of the licence file and of the stored administrator password.
	/// </summary>
	public class RijndaelSimpleClass
	{
		/// <summary>
		/// Inside the methods below, parameters of the same names hide these fields, so the fields
		/// take effect only when a caller passes them in.
		/// </summary>
		public static string passPhrase = "Sc4nBur5t-Pa55Phr4se";
		public static string saltValue = "Bat-Ch5alt";
		public static string hashAlgorithm = "SHA1";
		public static int passwordIterations = 3;
		public static string initVector = "Q7t!m2Lp9#xV4rZe"; // 16 bytes
		public static int keySize = 256;

		public static string Encrypt(string plainText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
		{
			byte[] plain = Encoding.UTF8.GetBytes(plainText);
			using (ICryptoTransform encryptor = CreateCipher(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize).CreateEncryptor())
			{
				return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		public static string Decrypt(string cipherText, string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
		{
			byte[] cipher = Convert.FromBase64String(cipherText);
			using (ICryptoTransform decryptor = CreateCipher(passPhrase, saltValue, hashAlgorithm, passwordIterations, initVector, keySize).CreateDecryptor())
			{
				return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
			}
		}

		private static RijndaelManaged CreateCipher(string passPhrase, string saltValue, string hashAlgorithm, int passwordIterations, string initVector, int keySize)
		{
			PasswordDeriveBytes key = new PasswordDeriveBytes(passPhrase, Encoding.ASCII.GetBytes(saltValue), hashAlgorithm, passwordIterations);
			RijndaelManaged cipher = new RijndaelManaged();
			cipher.Mode = CipherMode.CBC;
			// keySize is in bits, so 256 asks the derivation for 256 / 8 = 32 bytes of key.
			cipher.Key = key.GetBytes(keySize / 8);
			// ASCII gives one byte per character, so the IV string must have 16 characters to
			// match the 128-bit default block size.
			cipher.IV = Encoding.ASCII.GetBytes(initVector);
			return cipher;
		}
	}
}
