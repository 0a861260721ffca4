/*
 * Picks the concrete field type for a group of same-named columns by testing the group in a fixed
 * order and returning on the first match. A single matching column is enough, since each test uses
 * Any, and a group that matches none of the tests becomes a plain DataSourceField.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Collections.Generic;
    using System.Linq;
    using Seldavex.PowerTools.Workbook.Physical;
    using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

    internal class DataSourceFieldFactory : IDataSourceFieldFactory
    {
        public IDataSourceField Create(IEnumerable<Column> columnFfsXmlSet, IDataSource dataSource, IFormattedTextStringRenderer renderer)
        {
            // Order decides ties: a group holding both a number-of-records column and a calculated
            // column becomes a NumberOfRecordsField.
            if (columnFfsXmlSet.Any(c => c.IsNumberOfRecordsField()))
            {
                return new NumberOfRecordsField(columnFfsXmlSet, dataSource, renderer);
            }
            if (columnFfsXmlSet.Any(c => c.IsCalculatedField()))
            {
                return new CalculatedField(columnFfsXmlSet, dataSource, renderer);
            }
            if (columnFfsXmlSet.Any(c => c.IsGroupField()))
            {
                return new GroupField(columnFfsXmlSet, dataSource, renderer);
            }
            if (columnFfsXmlSet.Any(c => c.IsBinField()))
            {
                return new InternalObjectModel.BinField(columnFfsXmlSet, dataSource, renderer);
            }

            return new DataSourceField(columnFfsXmlSet, dataSource, renderer);
        }
    }
}
