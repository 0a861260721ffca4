/*
 * Adapts a single data source to the formula context interface. Field lookups go to the data
 * source's columns, and parameter lookups go to its workbook's parameter collection. Each hit is
 * wrapped in a V1 result object, and each miss returns null.
 */
namespace Seldavex.PowerTools.Workbook
{
    internal class CalculationFormulaContextV1 : ICalculationFormulaContext
    {
        private readonly DataSource _dataSource;

        public CalculationFormulaContextV1(DataSource dataSource)
        {
            _dataSource = dataSource;
        }

        public string DataSourceName => _dataSource.Name;

        public ICalculationFormulaContextFieldResult FindField(ColumnReferenceString columnRef)
        {
            ColumnBase column = _dataSource.FindColumn(columnRef);
            if (column == null)
            {
                return null;
            }

            return new CalculationFormulaContextFieldResultV1(column);
        }

        /// <summary>
        /// With searchCaption true, the collection indexer is tried first and FindByName is the
        /// fallback; with false, only FindByName runs. A data source with no workbook has no
        /// parameters to search, so the result is null.
        /// </summary>
        public ICalculationFormulaContextParameterResult FindParameter(string search, bool searchCaption)
        {
            if (_dataSource.Workbook == null)
            {
                return null;
            }

            Parameters.Parameter parameter = null;
            if (searchCaption)
            {
                parameter = _dataSource.Workbook.Parameters[search];
            }

            if (parameter == null)
            {
                parameter = _dataSource.Workbook.Parameters.FindByName(search);
            }

            if (parameter == null)
            {
                return null;
            }

            return new CalculationFormulaContextParameterResultV1(parameter);
        }
    }
}
