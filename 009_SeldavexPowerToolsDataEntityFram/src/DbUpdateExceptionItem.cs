/*
 * Carries read-only details about one property of an entity type: its name, an attempted value, a
 * database value, and whether that database value is present.
 */
using System;

namespace Seldavex.PowerTools.Data.EntityFramework
{
    internal sealed class DbUpdateExceptionItem
    {
        public Type EntityType { get; }

        public string PropertyName { get; }

        public object? DatabaseValue { get; }

        public object? AttemptedValue { get; }

        /// <summary>
        /// Tells a missing database value apart from one that is present but null, which
        /// DatabaseValue alone cannot show.
        /// </summary>
        public bool HasDatabaseValue { get; }

        public DbUpdateExceptionItem(Type entityType, string propertyName, object? databaseValue, object? attemptedValue, bool hasDatabaseValue)
        {
            EntityType = entityType;
            PropertyName = propertyName;
            DatabaseValue = databaseValue;
            AttemptedValue = attemptedValue;
            HasDatabaseValue = hasDatabaseValue;
        }
    }
}
