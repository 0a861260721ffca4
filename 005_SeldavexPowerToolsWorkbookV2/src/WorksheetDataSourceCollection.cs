/*
 * Lists the data sources a worksheet uses, read from the data-source records inside its raw
 * worksheet records. Records whose name contains "Parameters" are excluded. Each lookup or
 * enumeration builds new IWorksheetDataSource objects through WorksheetDataSourceFactory rather
 * than reusing earlier ones.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType;
using static Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook.V2
{
#pragma warning disable 1591

    internal class WorksheetDataSourceCollection : IWorksheetDataSourceCollection
    {
        private readonly IWorksheet _worksheet;
        private readonly IDataSourceCollection _workbookDataSources;
        private readonly IWorksheetDataSourceFactory _worksheetDataSourceFactory;
        private readonly IDataSourceFieldFactory _dataSourceFieldFactory;
        private readonly IFormattedTextStringRenderer _renderer;

        internal WorksheetDataSourceCollection(IWorksheet worksheet, IDataSourceCollection workbookDataSources, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer)
        {
            _worksheet = worksheet;
            _workbookDataSources = workbookDataSources;
            _worksheetDataSourceFactory = new WorksheetDataSourceFactory();

            _dataSourceFieldFactory = dataSourceFieldFactory;
            _renderer = renderer;
        }

        public IWorksheetDataSource ByName(string name)
        {
            // Collects every matching record across all raw sheets, compared case-sensitively, and
            // hands the whole set to a single instance; null when nothing matches.
            var dsFfsXmlSet = GetDataSources().Where(xds => xds.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer));

            return dsFfsXmlSet.IsNullOrEmpty() ? null : CreateInstance(dsFfsXmlSet);
        }

        public IWorksheetDataSource ByCaption(string caption)
        {
            // Enumerates the whole collection, building every instance, and compares captions with
            // string.Equals, which is ordinal and case-sensitive; null when no caption matches.
            return this.FirstOrDefault(x => string.Equals(x.Caption, caption));
        }

        private IEnumerable<DataSourceLocalType> GetDataSources()
        {
            return _worksheet.RawWorksheets.SelectMany(xws => xws.GetDataSources())
                .Where(xds => !xds.Name.ContainsValue("Parameters", SeldavexConstants.CaseSensitiveStringComparer));
        }

        private IWorksheetDataSource CreateInstance(IEnumerable<DataSourceLocalType> dsFfsXmlSet)
        {
            return _worksheetDataSourceFactory.Create(_worksheet, dsFfsXmlSet, _workbookDataSources, _dataSourceFieldFactory, _renderer);
        }

        public IEnumerator<IWorksheetDataSource> GetEnumerator()
        {
            // Groups records by DefaultNonEmptyValue of their name, so a data source that appears
            // in several raw sheets yields one instance built from all its records.
            return GetDataSources().GroupBy(xds => xds.Name.DefaultNonEmptyValue()).Select(CreateInstance).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Looks up by caption, not by name as ByName does.
        /// </summary>
        public IWorksheetDataSource this[string caption]
        {
            get { return ByCaption(caption); }
        }
    }
#pragma warning restore 1591
}
