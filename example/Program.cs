// Usage: dotnet run --project example -- encrypt TEXT KEY | decrypt BASE64 KEY
using System;
using BouncyCastleAESEncryption;

// Any first argument other than "encrypt" decrypts; fewer than three arguments throw.
Console.WriteLine(args[0] == "encrypt"
    ? BouncyCastleAESEncryptDecrypt.Encrypt(args[1], args[2])
    : BouncyCastleAESEncryptDecrypt.Decrypt(args[1], args[2]));
