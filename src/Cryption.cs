/*
 * Encrypts and decrypts strings with Rijndael using a 256-bit block and key, carrying ciphertext
 * as Base64 text. The constructor fills the key and IV byte arrays once; every Encrypt or Decrypt
 * call builds a fresh cipher from them, so calls may come in any order and Decrypt reverses
 * Encrypt for the same key and IV.
 */
namespace Cryptography
{
	using System.Security.Cryptography;
	using System;
	using System.IO;
	using System.Text;

	public sealed class Cryption
	{
		private RijndaelManaged myRijndael;
		private MemoryStream msEncrypt;
		private ICryptoTransform encryptor;
		private CryptoStream csEncrypt;
		private StreamWriter swEncrypt;
		private StreamReader srDecrypt;
		private string key;
		private string IV;
		private byte[] keyBytes;
		private byte[] ivBytes;
		private byte[] encryptedBytes;

		public Cryption(string key_val, string iv_val)
		{
			keyBytes = new Byte[32];
			ivBytes = new Byte[32];
			key = key_val;
			IV = iv_val;
			// Each character becomes one byte: a string over 32 characters runs past the array and
			// throws, a character above 255 makes Convert.ToByte throw, and shorter strings leave
			// trailing zero bytes.
			for (int i = 0; i < key.Length; i++)
			{
				keyBytes[i] = Convert.ToByte(key[i]);
			}
			for (int i = 0; i < IV.Length; i++)
			{
				ivBytes[i] = Convert.ToByte(IV[i]);
			}
		}

		public string Encrypt (string s)
		{
			myRijndael = new RijndaelManaged();
			myRijndael.BlockSize = 256;
			myRijndael.KeySize = 256;

			msEncrypt = new MemoryStream();
			encryptor = myRijndael.CreateEncryptor(keyBytes, ivBytes);

			csEncrypt = 
				new CryptoStream(msEncrypt, encryptor, 
				CryptoStreamMode.Write);
			swEncrypt = new StreamWriter(csEncrypt);

			swEncrypt.Write(s);
			swEncrypt.Flush();
			// FlushFinalBlock pads and encrypts the last partial block; without it the end of the
			// text would never reach msEncrypt.
			csEncrypt.FlushFinalBlock();

			encryptedBytes = new byte[msEncrypt.Length];
			msEncrypt.Position = 0;
			msEncrypt.Read(encryptedBytes, 0, encryptedBytes.Length);
			swEncrypt.Dispose();
			encryptor.Dispose();
			myRijndael.Dispose();
			return(Convert.ToBase64String(encryptedBytes));
		}

		public string Decrypt(string s)
		{
			myRijndael = new RijndaelManaged();
			myRijndael.BlockSize = 256;
			myRijndael.KeySize = 256;
			MemoryStream msDecrypt = new MemoryStream(Convert.FromBase64String(s));
			ICryptoTransform decryptor = myRijndael.CreateDecryptor(keyBytes, ivBytes);
			msDecrypt.Position = 0;
			CryptoStream csDecrypt = 
				new CryptoStream(msDecrypt, decryptor, 
				CryptoStreamMode.Read);
			srDecrypt = new StreamReader(csDecrypt);
			string decrypteddata = srDecrypt.ReadToEnd();
			srDecrypt.Dispose();
			decryptor.Dispose();
			myRijndael.Dispose();
			return (decrypteddata);
		}

	}
}
