/*
 * Produces an encrypted, URL-safe form of the installation token. GetEncryptedInstallationToken
 * pairs the token with the current UTC time in round-trip ISO 8601 format and serializes the pair
 * as compact JSON. Encrypt then applies AES with a key hashed from the configured base64
 * InstallationTokenKey. When there is no token, the method returns an empty string and does no
 * encryption.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using System.Globalization;

namespace PelvaZo.Services;

public class EncryptionService : IEncryptionService
{
    private readonly ILicenseService _licenseService;
    private readonly IEnvironmentService _environmentService;

    public EncryptionService(ILicenseService licenseService, IEnvironmentService environmentService)
    {
        _licenseService = licenseService;
        _environmentService = environmentService;
    }

    public string GetEncryptedInstallationToken()
    {
        var installationToken = _licenseService.InstallationToken;
        if (string.IsNullOrWhiteSpace(installationToken))
            return string.Empty;

        var encryptedInstallationToken = new EncryptedInstallationToken
        {
            InstallationToken = installationToken,
            Time = DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture)
        };

        var serializerOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            WriteIndented = false
        };
        
        var jsonEncodedToken = JsonSerializer.Serialize(encryptedInstallationToken, serializerOptions);
        
        // SHA-256 always yields 32 bytes, so AES gets a 256-bit key whatever the length of the
        // decoded key. Invalid base64 throws FormatException.
        var key = SHA256.HashData(Convert.FromBase64String(_environmentService.InstallationTokenKey));
        // The string is 16 ASCII characters, which gives the 16-byte IV that the AES block size
        // requires.
        var initializationVector = Encoding.UTF8.GetBytes("1234567890123456");

        // This converts standard base64 to the base64url alphabet: padding is dropped, and '+' and
        // '/' become '-' and '_'. For example, "ab+/==" becomes "ab-_".
        return Convert.ToBase64String(Encrypt(jsonEncodedToken, key, initializationVector))
            .TrimEnd('=')
            .Replace('+', '-')
            .Replace('/', '_');
    }

    /// <summary>
    /// Aes.Create defaults to CBC mode with PKCS7 padding, so the output length is the UTF-8 text
    /// length rounded up to the next multiple of 16.
    /// </summary>
    private static byte[] Encrypt(string plainText, byte[] key, byte[] initializationVector)
    {
        using var aesEncryption = Aes.Create();
        aesEncryption.Key = key;
        aesEncryption.IV = initializationVector;
        var encryptor = aesEncryption.CreateEncryptor(aesEncryption.Key, aesEncryption.IV);
        using var memoryStream = new MemoryStream();
        using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
        {
            // Disposing the writer flushes it and closes the CryptoStream, which writes the final
            // padded block. Reading the array before this would lose that block.
            using (var streamWriter = new StreamWriter(cryptoStream))
            {
                streamWriter.Write(plainText);
            }
            return memoryStream.ToArray();
        }
    }
}
