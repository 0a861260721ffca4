/*
 * Builds a datasource from its raw elements. It takes the field factory, renderer and file
 * resolver the datasource uses, plus its parent workbook file and parent datasource file.
 */
using System.Collections.Generic;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal interface IDataSourceFactory
    {
        IDataSource Create(IEnumerable<DataSourceLocalType> dataSourceFfsXmlSet, IFileResolver fileResolver, IDataSourceFieldFactory fieldFactory, IFormattedTextStringRenderer renderer, IWorkbookFile parentWorkbookFile, IDataSourceFile parentDataSourceFile);
    }
}
