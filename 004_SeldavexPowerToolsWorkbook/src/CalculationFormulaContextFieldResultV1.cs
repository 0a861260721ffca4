/*
 * Copies a column's name and caption, and its data source's name and caption, once at
 * construction. The get-only properties keep these values even if the column later changes.
 */
namespace Seldavex.PowerTools.Workbook
{
    internal class CalculationFormulaContextFieldResultV1 : ICalculationFormulaContextFieldResult
    {
        public CalculationFormulaContextFieldResultV1(ColumnBase column)
        {
            FieldName = column.Name;
            FieldCaption = column.Caption;
            DataSourceName = column.DataSource.Name;
            DataSourceCaption = column.DataSource.Caption;
        }

        public string FieldName { get; }

        public string FieldCaption { get; }

        public string DataSourceName { get; }

        public string DataSourceCaption { get; }
    }
}
