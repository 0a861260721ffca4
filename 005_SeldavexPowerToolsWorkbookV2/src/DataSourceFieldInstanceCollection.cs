/*
 * Feeds the base instance collection with this data source's column instances and a way to turn
 * each same-named group into a DataSourceFieldInstance. Instances read from the elements are
 * marked as not generated, while those made from a bare name and caption are marked as generated.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Collections.Generic;
    using System.Linq;
    using Seldavex.PowerTools.Workbook.Physical;
    using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

    internal class DataSourceFieldInstanceCollection : FieldInstanceCollectionBase<IDataSourceFieldInstance>, IDataSourceFieldInstanceCollection
    {
        private readonly IDataSourceFieldInstanceFactory _fieldFactory;
        private readonly IDataSource _dataSource;

        internal DataSourceFieldInstanceCollection(IDataSource dataSource, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer)
            : base(dataSourceFieldFactory, renderer)
        {
            // The instance factory is created here, while the field factory and renderer go to the
            // base class and are read back through DataSourceFieldFactory and Renderer.
            _fieldFactory = new DataSourceFieldInstanceFactory();
            _dataSource = Guard.AgainstNull(dataSource, nameof(dataSource));
        }

        protected override IDataSourceFieldInstance CreateFieldInstance(IEnumerable<ColumnInstance> columnInstanceFfsXmlSet)
        {
            return _fieldFactory.Create(columnInstanceFfsXmlSet, _dataSource, DataSourceFieldFactory, Renderer, false);
        }

        protected override IEnumerable<IGrouping<string, ColumnInstance>> GetColumnInstances()
        {
            // Column instances are gathered across all raw elements and grouped by default name,
            // so one name yields one instance even if it appears in several elements.
            return _dataSource.Raw.SelectMany(ds => ds.ColumnInstance)
                                .GroupBy(ci => ci.Name.DefaultNonEmptyValue());

        }

        protected override IDataSourceFieldInstance CreateGeneratedFieldInstance(string name, string caption)
        {
            // Used for instances that have no element behind them, so only the name and caption
            // are available.
            return _fieldFactory.Create(name, caption, _dataSource, DataSourceFieldFactory, Renderer, true);
        }

        protected override IDataSource GetDataSource()
            => _dataSource;
    }
}
