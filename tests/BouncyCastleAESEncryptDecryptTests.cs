using BouncyCastleAESEncryption;
using Org.BouncyCastle.Crypto;
using Xunit;

// Known values from: printf %s 'Hello, World! 123' | openssl enc -aes-128-ecb -K $(printf %s 0123456789abcdef | xxd -p) -base64
public class BouncyCastleAESEncryptDecryptTests
{
    const string Key = "0123456789abcdef";
    const string Cipher = "3irAKkOCE6a7nNNtNcbgf8MQxPuKn/LBXajeJdXIym0=";

    [Fact]
    public void EncryptGivesKnownCipherText() =>
        Assert.Equal(Cipher, BouncyCastleAESEncryptDecrypt.Encrypt("Hello, World! 123", Key));

    [Fact]
    public void DecryptGivesKnownText() =>
        Assert.Equal("Hello, World! 123", BouncyCastleAESEncryptDecrypt.Decrypt(Cipher, Key));

    [Fact]
    public void DecryptWithWrongKeyOrDamagedInputThrows()
    {
        Assert.Throws<CryptoException>(() => BouncyCastleAESEncryptDecrypt.Decrypt(Cipher, "fedcba9876543210"));
        Assert.Throws<CryptoException>(() => BouncyCastleAESEncryptDecrypt.Decrypt(Cipher.Substring(0, 24), Key));
    }
}
