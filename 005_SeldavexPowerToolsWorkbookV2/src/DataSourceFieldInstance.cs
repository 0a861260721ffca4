/*
 * A field instance tied to a data source, built either from raw column-instance elements or, when
 * generated, from only a name and caption with an empty element set. It hands its data source to
 * the base class and reports no data-source dependencies of its own.
 */
namespace Seldavex.PowerTools.Workbook.V2
{
    using System.Collections.Generic;
    using System.Linq;
    using Seldavex.PowerTools.Workbook.Physical;

    internal class DataSourceFieldInstance : FieldInstanceBase, IDataSourceFieldInstance
    {
        /// <summary>
        /// Name and caption are passed as null, so the elements are the only source of the
        /// instance's identity.
        /// </summary>
        internal DataSourceFieldInstance(IEnumerable<ColumnInstance> columnInstanceFfsXmlSet, IDataSource dataSource, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer, bool isGenerated)
            : base(columnInstanceFfsXmlSet, dataSourceFieldFactory, renderer, isGenerated, null, null)
        {
            DataSource = Guard.AgainstNull(dataSource, nameof(dataSource));
        }

        /// <summary>
        /// With no elements, the given column name and caption are what identify the instance.
        /// </summary>
        internal DataSourceFieldInstance(string columnName, string columnCaption, IDataSource dataSource, IDataSourceFieldFactory dataSourceFieldFactory, IFormattedTextStringRenderer renderer, bool isGenerated)
        : base(Enumerable.Empty<ColumnInstance>(), dataSourceFieldFactory, renderer, isGenerated, columnName, columnCaption)
        {
            DataSource = Guard.AgainstNull(dataSource, nameof(dataSource));
        }

        public IDataSource DataSource { get; }

        protected override IDataSource GetDataSource() => DataSource;

        /// <summary>
        /// Always empty for instances that belong directly to a data source.
        /// </summary>
        protected override IEnumerable<DataSourceDependencies> GetDataSourceDependencies() => Enumerable.Empty<DataSourceDependencies>();
    }
}
