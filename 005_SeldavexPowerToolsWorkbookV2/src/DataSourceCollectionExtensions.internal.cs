/*
 * Resolves a column reference to a field. It gives null rather than throwing for a null
 * collection, an invalid or parameter reference, a missing data-source name or an unknown data
 * source; otherwise it looks up the column name wrapped in square brackets.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    internal static class DataSourceCollectionExtensions
    {
        public static IDataSourceField FindFieldByColumnReference(
            this IDataSourceCollection collection,
            ColumnReferenceString colref)
        {
            if (collection == null)
            {
                return null;
            }

            if (!colref.IsValid || colref.IsParameter)
            {
                return null;
            }

            if (string.IsNullOrEmpty(colref.DataSourceName))
            {
                return null;
            }

            var dataSource = collection.ByName(colref.DataSourceName);

            if (dataSource == null)
            {
                return null;
            }

            return dataSource.Fields.ByName(colref.ColumnName.WrapWithSquareBrackets());
        }
    }
}
