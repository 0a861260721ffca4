/*
 * Resolves the store column name of an EF Core property that maps to exactly one table column.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;

namespace Seldavex.PowerTools.Server.Data
{
    public static class EFPropertyExtensions
    {
        public static string GetColumnNameFromSingleMappedTableOrThrow(this IProperty property)
        {
            // Single throws InvalidOperationException when the property has no table column
            // mapping or has several.
            var singleColumnMapping = property.GetTableColumnMappings().Single();
            var storeObjectIdentifier = StoreObjectIdentifier.Table(singleColumnMapping.TableMapping.Table.Name, singleColumnMapping.TableMapping.Table.Schema);
            // The name is looked up for that table's name and schema, and a null result is
            // reported as an ArgumentException naming the table.
            var columnName = property.GetColumnName(storeObjectIdentifier);
            if (columnName == null)
            {
                throw new ArgumentException($"Property column mapping not found. Table: {storeObjectIdentifier}", nameof(property));
            }

            return columnName;
        }
    }
}
