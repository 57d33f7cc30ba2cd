/*
 * Checks that Cryption's decryption restores empty, non-ASCII and longer multi-sentence text for
 * both a 32-character and a short key, and that decrypting with a different key throws
 * CryptographicException.
 */
namespace Cryptography
{
	using System.Security.Cryptography;
	using Xunit;

	public class CryptionTests
	{
		[Theory]
		[InlineData("a key of 32 characters, exactly!", "")]
		[InlineData("short key", "Grüße, Ærøskøbing")]
		[InlineData("short key", "A text that is longer than one block of thirty-two bytes.")]
		public void DecryptReturnsTheEncryptedText(string key, string text)
		{
			Cryption cryption = new Cryption(key, "an iv");
			Assert.Equal(text, cryption.Decrypt(cryption.Encrypt(text)));
		}

		[Fact]
		public void DecryptWithAnotherKeyThrows()
		{
			string text = "Hello, world";
			string cipher = new Cryption("my key", "my iv").Encrypt(text);
			// The ciphertext must not contain the plaintext verbatim.
			Assert.DoesNotContain(text, cipher);
			Assert.Throws<CryptographicException>(() => new Cryption("another key", "my iv").Decrypt(cipher));
		}
	}
}
