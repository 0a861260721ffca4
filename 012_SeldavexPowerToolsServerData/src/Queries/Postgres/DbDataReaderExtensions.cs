/*
 * Fills existing model objects with values read from a database reader, pairing each result row
 * with an item through its key columns. All rows are buffered first as column-name-to-value maps,
 * with each value converted to the model's type through EntityMetadata. Each row is then matched
 * to an item by RowMatches and written into it by UpdateModel, so the reader is fully consumed
 * before any item changes.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Seldavex.PowerTools.Server.Data.Queries.Postgres
{
    internal static class DbDataReaderExtensions
    {
        private static readonly PostgresDateTimeComparer DATE_TIME_COMPARER = new PostgresDateTimeComparer();

        public static IEnumerable<T> ReadAndCorrelate<T>(this DbDataReader reader, EntityMetadata metadata, IEnumerable<T> items, IEnumerable<IProperty> keys)
        {
            Guard.AgainstNull(reader, nameof(reader));
            Guard.AgainstNull(metadata, nameof(metadata));
            Guard.AgainstNull(items, nameof(items));
            Guard.AgainstNullOrEmpty(keys, nameof(keys));

            // Hydrate all values from the .NET database provider into the POCO.
            var results = new List<T>();
            var dbResults = new List<IDictionary<string, object>>();
            while (reader.Read())
            {
                var row = new Dictionary<string, object>();
                // Only visible fields are read, and each column name must be present in
                // metadata.PropertiesByColumnName.
                for (var i = 0; i != reader.VisibleFieldCount; i++)
                {
                    var columnName = reader.GetName(i);
                    var property = metadata.PropertiesByColumnName[columnName];

                    // This method converts the .NET type to the POCO's proper .NET type.
                    var value = reader.GetValue(i);
                    var propertyValue = EntityMetadata.DatabaseValueToModelValue(property, value);

                    row[columnName] = propertyValue;
                }

                dbResults.Add(row);
            }

            // ToDictionary throws if two key properties map to the same column name.
            var keyPropertiesByColumnName = keys.ToDictionary(k => k.GetColumnNameFromSingleMappedTableOrThrow());

            // The list is a copy so that matched items can be removed from it. A second row with
            // the same key values then matches the next equal item, and it throws once none is
            // left.
            var itemList = items.ToList();
            foreach (var row in dbResults)
            {
                // Each row scans the remaining items, so the cost grows with rows times items.
                // Results follow the reader's row order, and items without a row are left out.
                var item = itemList.FirstOrDefault(i => RowMatches(i, row, keyPropertiesByColumnName));
                if (item == null)
                {
                    throw new InvalidOperationException("Could not find a matching row for the given key(s).");
                }

                UpdateModel(item, row, metadata);
                results.Add(item);
                itemList.Remove(item);
            }

            return results;
        }

        private static bool RowMatches<T>(T item, IDictionary<string, object> row, IDictionary<string, IProperty> keyPropertiesByColumnName)
        {
            foreach (var keyValue in keyPropertiesByColumnName)
            {
                // The item's key is read through the EF property getter and compared with the
                // converted row value for the same column.
                var itemKeyValue = keyValue.Value.GetGetter().GetClrValue(item);
                var rowKeyValue = row[keyValue.Key];

                // If the value is a date/time, we need a special comparer.
                if (itemKeyValue is DateTime itemRowValueDateTime)
                {
                    // The comparer decides only when both values are DateTime. A DateTime item
                    // against a row value of another type falls through to the general equality
                    // check.
                    if (rowKeyValue is DateTime dbRowValueDateTime)
                    {
                        if (DATE_TIME_COMPARER.Equals(itemRowValueDateTime, dbRowValueDateTime))
                        {
                            continue;
                        }

                        return false;
                    }
                }

                // The equals comparison should support DbNull's and nulls; rowKeyValue should never be
                // null based on the shape of the query, but we use .Equals() here in case DbNull.Value
                // is returned.
                if (!Equals(rowKeyValue, itemKeyValue))
                {
                    if (rowKeyValue == null || !rowKeyValue.Equals(itemKeyValue))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private static void UpdateModel<T>(T item, IDictionary<string, object> row, EntityMetadata metadata)
        {
            // Every column in the row is set on the item by reflection, key columns included.
            foreach (var propertyValue in row)
            {
                var property = metadata.PropertiesByColumnName[propertyValue.Key];
                property.PropertyInfo.SetValue(item, propertyValue.Value);
            }
        }
    }
}
