namespace PelvaZo.Services.Interfaces;

public interface IEncryptionService
{
    /// <summary>
    /// Gets the base64 encoded AES256 encrypted text of the installation token.
    /// </summary>
    /// <returns>String of encrypted text of token.</returns>
    string GetEncryptedInstallationToken();
}
