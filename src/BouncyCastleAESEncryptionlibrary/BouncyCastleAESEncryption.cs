using System;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using System.Text;


/// <remarks>
/// Descriptions:
/// Based on the AES encryption established by Bouncy Castle Crypto foundations https://www.bouncycastle.org/csharp/
/// The key size follows the length of the Key string.
/// Dependencies are BouncyCastle.Crypto.dll file
/// </remarks>
namespace BouncyCastleAESEncryption
{

	public static class BouncyCastleAESEncryptDecrypt
	{
		private static readonly Encoding _encoding = Encoding.ASCII;
		/// <summary>
		/// With no chaining mode, each 16-byte block is enciphered independently. One engine serves
		/// all calls, so the lock below runs them one at a time.
		/// </summary>
		private static readonly IBlockCipher _blockCipher = new AesEngine();
		private static PaddedBufferedBlockCipher _cipher;
		private static IBlockCipherPadding _padding;

		/// <summary>
		/// Main functions using the Key to encrypt a string into Encoded base-64 string.
		/// </summary>
		/// <param name="strPlainText">string - used for Encryption the string.</param>
		/// <param name="strKey">string - the KEY used for encrypting and decrypting.</param>
		/// <returns>string: Encoded base64 string.</returns>
		public static string Encrypt(string strPlainText, string strKey)
		{
			try
			{
                _padding = new Pkcs7Padding();
				byte[] encrypted = BouncyCastleCrypto(true, Encoding.UTF8.GetBytes(strPlainText), strKey);
				return Convert.ToBase64String(encrypted);
            }
			catch (CryptoException ex)
			{
				throw new CryptoException(ex.ToString());
			}


		}

		/// <summary>
		/// Main functions using the Key to Decrypt an Encoded base-64 string into the plain string.
		/// </summary>
		/// <param name="strEncryptedText">string - Used to Decrypt the encrypted string.</param>
		/// <param name="strKey">string - The KEY used to Decrypt and Encrypt</param>
		/// <returns>string: Decrypted plain string</returns>
		public static string Decrypt(string strEncryptedText, string strKey)
		{
			try
			{
                _padding = new Pkcs7Padding();
				byte[] plainBytes = BouncyCastleCrypto(false, Convert.FromBase64String(strEncryptedText), strKey);
				return Encoding.UTF8.GetString(plainBytes);
			}
			catch (CryptoException ex)
			{
				    throw new CryptoException(ex.ToString());
			}
		}

        private static byte[] BouncyCastleCrypto(bool bForEncrypt, byte[] input, string strKey)
		{
			lock (_blockCipher)
			{
				try
				{
					_cipher = _padding == null ? new PaddedBufferedBlockCipher(_blockCipher) : new PaddedBufferedBlockCipher(_blockCipher, _padding);
					// ASCII gives one byte per character, so the key must be 16, 24 or 32
					// characters (AES-128/192/256), or Init rejects it; non-ASCII characters
					// become '?'.
					byte[] keyByte = _encoding.GetBytes(strKey);
					_cipher.Init(bForEncrypt, new KeyParameter(keyByte));
				}
				catch (CryptoException ex)
				{
					throw new CryptoException(ex.ToString());
				}

				// PKCS7 always adds 1 to 16 bytes: 5 bytes of text encrypt to 16 bytes (24 Base64
				// characters), 16 bytes to 32. When decrypting, a wrong key or altered text
				// usually fails here on the padding check.
				return _cipher.DoFinal(input);
			}
		}

    }
}
