/*
 * Encrypts the third command-line argument using the first two as key and IV, then prints the
 * ciphertext and its decryption.
 */
namespace Cryptography
{
	using System;

	public static class Program
	{
		public static void Main(string[] args)
		{
			Cryption cryption = new Cryption(args[0], args[1]);
			string encrypted = cryption.Encrypt(args[2]);
			Console.WriteLine(encrypted);
			Console.WriteLine(cryption.Decrypt(encrypted));
		}
	}
}
