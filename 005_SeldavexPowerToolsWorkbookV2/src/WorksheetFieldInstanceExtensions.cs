/*
 * Builds a column reference from a field's data source name and its own name with the square
 * brackets removed.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    internal static class WorksheetFieldInstanceExtensions
    {
        internal static ColumnReferenceString ColumnReferenceString(this IWorksheetFieldInstance field)
        {
            Guard.AgainstNull(field, nameof(field));

            return new ColumnReferenceString(field.DataSource.Name, field.Name.UnwrapSquareBrackets(), false);
        }
    }
}
