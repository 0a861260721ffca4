/*
 * Supplies the worksheet-specific parts that FieldInstanceCollectionBase needs: where the raw
 * column-instance records come from, and how field instances are built from those records or
 * generated from a name and caption.
 */
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.V2
{
#pragma warning disable 1591

    internal class WorksheetFieldInstanceCollection : FieldInstanceCollectionBase<IWorksheetFieldInstance>, IWorksheetFieldInstanceCollection
    {
        private readonly IWorksheetFieldInstanceFactory _fieldFactory;

        private readonly IWorksheetDataSource _dataSource;

        internal WorksheetFieldInstanceCollection(IWorksheetDataSource dataSource, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer)
            : base(dataSourceFieldFactory, renderer)
        {
            // The factory is created here, not passed in.
            _fieldFactory = new WorksheetFieldInstanceFactory();
            _dataSource = Guard.AgainstNull(dataSource, nameof(dataSource));
        }

        protected override IWorksheetFieldInstance CreateFieldInstance(IEnumerable<Physical.ColumnInstance> columnInstanceFfsXmlSet)
        {
            return _fieldFactory.Create(columnInstanceFfsXmlSet, _dataSource, DataSourceFieldFactory, Renderer, false);
        }

        protected override IEnumerable<IGrouping<string, Physical.ColumnInstance>> GetColumnInstances()
        {
            // Searches every raw worksheet for dependencies on this data source's name and groups
            // their column instances by DefaultNonEmptyValue of the name, so one column spread
            // over several records becomes one field.
            return (from xws in _dataSource.Worksheet.RawWorksheets
                    from xdsd in xws.FindDataSourceDependencies(_dataSource.Name)
                    from xci in xdsd.ColumnInstance
                    select xci).GroupBy(xci => xci.Name.DefaultNonEmptyValue());
        }

        protected override IWorksheetFieldInstance CreateGeneratedFieldInstance(string name, string caption)
        {
            // Generated fields carry no column-instance records; the true flag marks them, while
            // CreateFieldInstance passes false.
            return _fieldFactory.Create(name, caption, _dataSource, DataSourceFieldFactory, Renderer, true);
        }

        protected override IDataSource GetDataSource()
        {
            return _dataSource.GetDataSource();
        }
    }
#pragma warning restore 1591
}
