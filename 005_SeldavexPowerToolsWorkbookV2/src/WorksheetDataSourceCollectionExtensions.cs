/*
 * Resolves a column reference to a worksheet field instance. It returns null instead of throwing
 * for a null collection, an invalid or parameter reference, or a missing or unknown data source.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    internal static class WorksheetDataSourceCollectionExtensions
    {
        public static IWorksheetFieldInstance FindFieldByColumnReference(this IWorksheetDataSourceCollection collection, ColumnReferenceString colref)
        {
            if (collection == null) return null;
            if (!colref.IsValid) return null;
            if (colref.IsParameter) return null;
            if (string.IsNullOrEmpty(colref.DataSourceName)) return null;

            var ds = collection.ByName(colref.DataSourceName);
            if (ds == null) return null;

            // The lookup key is the column name wrapped in square brackets.
            return ds.FieldInstances.ByName(colref.ColumnName.WrapWithSquareBrackets());
        }
    }
}
