/*
 * Builds IDataSource wrappers by handing every argument straight to the DataSource constructor,
 * letting callers create data sources through IDataSourceFactory; DataSourceCollection always
 * passes null for the parent data-source file.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Collections.Generic;

    using Seldavex.PowerTools.Workbook.Physical;

    internal class DataSourceFactory : IDataSourceFactory
    {
        public IDataSource Create(
            IEnumerable<WorkbookDataSources.DataSourceLocalType> dataSourceFfsXmlSet, 
            IFileResolver fileResolver,
            IDataSourceFieldFactory fieldFactory, 
            IFormattedTextStringRenderer renderer,
            IWorkbookFile parentWorkbookFile,
            IDataSourceFile parentDataSourceFile)
        {
            return new DataSource(
                dataSourceFfsXmlSet,
                fileResolver,
                fieldFactory,
                renderer,
                parentWorkbookFile,
                parentDataSourceFile);
        }
    }
}
