/*
 * Builds DataSourceFieldInstance objects, one overload from raw column-instance elements and the
 * other from a bare name and caption. Both pass the isGenerated flag through unchanged.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Collections.Generic;
    using Seldavex.PowerTools.Workbook.Physical;

    internal class DataSourceFieldInstanceFactory : IDataSourceFieldInstanceFactory
    {
        public IDataSourceFieldInstance Create(IEnumerable<ColumnInstance> columnInstanceFfsXmlSet, IDataSource dataSource, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer, bool isGenerated)
        {
            return new DataSourceFieldInstance(columnInstanceFfsXmlSet, dataSource, dataSourceFieldFactory, renderer, isGenerated);
        }

        public IDataSourceFieldInstance Create(string columnName, string columnCaption, IDataSource dataSource, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer, bool isGenerated)
        {
            return new DataSourceFieldInstance(columnName, columnCaption, dataSource, dataSourceFieldFactory, renderer, isGenerated);
        }
    }
}
