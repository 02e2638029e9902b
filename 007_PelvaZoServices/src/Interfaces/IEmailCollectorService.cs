/*
 * Sends a collected email address together with its collection path and source.
 */
using PelvaZo.Core.Enums;

namespace PelvaZo.Services.Interfaces;

public interface IEmailCollectorService
{
    Task SendCollectedEmailAsync(string email, EmailCollectionPath collectionPath, string source);
}
