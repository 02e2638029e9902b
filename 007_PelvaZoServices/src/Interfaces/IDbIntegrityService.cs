/*
 * Database upkeep: apply migrations, restore the database, and classify exceptions as missing,
 * duplicate or malformed schema; each method returns a bool.
 */
namespace PelvaZo.Services.Interfaces;

public interface IDbIntegrityService
{
    bool ApplyMigrations();
    bool RestoreDatabase();
    bool HandleDbException(Exception exception);
    bool HandleSaveChangesException(Exception exception);
    bool IsTableOrColumnMissing(Exception exception);
    bool IsDuplicateTableOrColumn(Exception exception);
    bool IsMalformedSchema(Exception exception);
}
