/*
 * Result of initiating content migration: counts of new and preexisting manifest entries ready to
 * migrate.
 */
namespace Seldavex.PowerTools.Server.Rest.Interfaces;

public class ContentMigrationManifestUploadResponse
{
    private int NumNewManifestEntriesReadyForMigration { get; }

    private int NumPreexistingManifestEntriesReadyForMigration { get; }
}
