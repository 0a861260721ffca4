/*
 * Class-only attribute, at most one per class, that stores its migrationName argument as
 * MigrationId.
 */
using System;

namespace Seldavex.PowerTools.Server.Data.DataMigrations;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
public class DataMigrationAttribute : Attribute
{
    public string MigrationId { get; }
    
    public DataMigrationAttribute(string migrationName)
    {
        MigrationId = migrationName;
    }
}
