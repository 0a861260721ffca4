using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Data.EntityFramework
{
    public static class DbUpdateExceptionExtensions
    {
        /// <summary>
        /// Logs the failed update with, for each entity in it, every property's attempted value and
        /// the value stored in the database when it can be read.
        /// </summary>
        public static void LogDbUpdateException(this DbUpdateException exception, ILogger logger)
        {
            if (exception == null) throw new ArgumentNullException(nameof(exception));
            if (logger == null) throw new ArgumentNullException(nameof(logger));

            var items = new List<DbUpdateExceptionItem>();
            foreach (var entry in exception.Entries)
            {
                PropertyValues? databaseValues = null;
                try
                {
                    databaseValues = entry.GetDatabaseValues();
                }
                catch (Exception ex)
                {
                    logger.LogDebug(ex, "Could not read the database values of {EntityType}.", entry.Metadata.ClrType);
                }

                foreach (var property in entry.CurrentValues.Properties)
                {
                    items.Add(new DbUpdateExceptionItem(
                        entry.Metadata.ClrType,
                        property.Name,
                        databaseValues?[property],
                        entry.CurrentValues[property],
                        databaseValues != null));
                }
            }

            logger.LogError(exception, "Error saving changes to the database.\n{Items}",
                string.Join("\n", items.Select(x => x.HasDatabaseValue
                    ? $"{x.EntityType.Name}.{x.PropertyName}: attempted '{x.AttemptedValue}', database '{x.DatabaseValue}'"
                    : $"{x.EntityType.Name}.{x.PropertyName}: attempted '{x.AttemptedValue}'")));
        }
    }
}
