/*
 * Builds datasource field instances in two ways: from raw column instance elements, or from just a
 * column name and caption when there are no raw elements. Both overloads also take the datasource,
 * a field factory, a renderer and an isGenerated flag, so every instance is made with the same
 * supporting dependencies.
 */
using System.Collections.Generic;
using System.Linq;
using Physical = Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal interface IDataSourceFieldInstanceFactory
    {
        /// <summary>
        /// Create from raw <see cref="Physical.ColumnInstance"/>.
        /// </summary>
        IDataSourceFieldInstance Create(
            IEnumerable<Physical.ColumnInstance> columnInstanceFfsXmlSet,
            IDataSource dataSource, 
            IDataSourceFieldFactory dataSourceFieldFactory,
            IFormattedTextStringRenderer renderer, bool isGenerated);

        /// <summary>
        /// Create a custom instance, like for table calculations.
        /// </summary>
        IDataSourceFieldInstance Create(
            string columnName,
            string columnCaption, 
            IDataSource dataSource, 
            IDataSourceFieldFactory dataSourceFieldFactory,
            IFormattedTextStringRenderer renderer, bool isGenerated);
    }
}
