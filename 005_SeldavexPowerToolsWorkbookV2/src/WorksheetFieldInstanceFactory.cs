/*
 * Creates WorksheetFieldInstance objects, passing every argument through unchanged.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
#pragma warning disable 1591
    internal class WorksheetFieldInstanceFactory : IWorksheetFieldInstanceFactory
    {

        /// <summary>
        /// Builds from raw column-instance records; WorksheetFieldInstanceCollection calls this
        /// with isGenerated false.
        /// </summary>
        public IWorksheetFieldInstance Create(IEnumerable<Physical.ColumnInstance> columnInstanceFfsXmlSet, IWorksheetDataSource dataSource, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer, bool isGenerated)
        {
            return new WorksheetFieldInstance(columnInstanceFfsXmlSet, dataSource, dataSourceFieldFactory, renderer, isGenerated);
        }

        /// <summary>
        /// Builds from a name and caption alone, with no raw records;
        /// WorksheetFieldInstanceCollection calls this for generated fields with isGenerated true.
        /// </summary>
        public IWorksheetFieldInstance Create(string columnName, string columnCaption, IWorksheetDataSource dataSource, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer, bool isGenerated)
        {
            return new WorksheetFieldInstance(columnName, columnCaption, dataSource, dataSourceFieldFactory, renderer, isGenerated);
        }
    }
#pragma warning restore 1591
}
