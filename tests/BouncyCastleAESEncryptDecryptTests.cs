/*
 * Checks the BouncyCastleAESEncryptDecrypt helper against fixed pairs of text and Base64 cipher
 * text under one key, in both directions. It then checks that decrypting with a wrong key or cut
 * input throws CryptoException, and that parallel round trips under two keys each return their own
 * text.
 */
using System.Linq;
using System.Threading.Tasks;
using BouncyCastleAESEncryption;
using Org.BouncyCastle.Crypto;
using Xunit;

// Known values from: printf %s 'Hello, World! 123' (or the UTF-8 'Crème brûlée') | openssl enc -aes-128-ecb -K $(printf %s 0123456789abcdef | xxd -p) -base64
public class BouncyCastleAESEncryptDecryptTests
{
    const string Key = "0123456789abcdef";
    const string Cipher = "3irAKkOCE6a7nNNtNcbgf8MQxPuKn/LBXajeJdXIym0=";

    [Theory]
    [InlineData("Hello, World! 123", Cipher)]
    [InlineData("Crème brûlée", "x0+dBi//m5e3nNvBKQfbEw==")]
    public void EncryptGivesKnownCipherText(string text, string cipher) =>
        Assert.Equal(cipher, BouncyCastleAESEncryptDecrypt.Encrypt(text, Key));

    [Theory]
    [InlineData("Hello, World! 123", Cipher)]
    [InlineData("Crème brûlée", "x0+dBi//m5e3nNvBKQfbEw==")]
    public void DecryptGivesKnownText(string text, string cipher) =>
        Assert.Equal(text, BouncyCastleAESEncryptDecrypt.Decrypt(cipher, Key));

    [Fact]
    public void DecryptWithWrongKeyOrDamagedInputThrows()
    {
        Assert.Throws<CryptoException>(() => BouncyCastleAESEncryptDecrypt.Decrypt(Cipher, "fedcba9876543210"));
        // The 44-character Cipher decodes to 32 bytes, while its first 24 characters decode to 18,
        // which is not a whole number of 16-byte blocks.
        Assert.Throws<CryptoException>(() => BouncyCastleAESEncryptDecrypt.Decrypt(Cipher.Substring(0, 24), Key));
    }

    [Fact]
    public async Task ConcurrentCallsWithOtherKeysKeepTheirOwnResults()
    {
        string text = new string('a', 1000);
        // Each key runs 2000 round trips on its own long-running task at the same time, so a
        // result mixed with the other key's fails the Assert.
        await Task.WhenAll(new[] { Key, "fedcba9876543210" }.Select(key => Task.Factory.StartNew(() =>
        {
            for (int i = 0; i < 2000; i++)
                Assert.Equal(text, BouncyCastleAESEncryptDecrypt.Decrypt(BouncyCastleAESEncryptDecrypt.Encrypt(text, key), key));
        }, TaskCreationOptions.LongRunning)).ToArray());
    }
}
