/*
 * Models a data source as one worksheet sees it. A WorksheetDataSource is built from one or more
 * local data source elements and reads its name and caption from the first element that supplies
 * one. It uses that name to find the matching data source in the workbook's collection, and it
 * builds a field instance collection that is handed the wrapper itself. Each
 * WorksheetFieldInstance ties column instance elements, or a fixed column name, to such a wrapper.
 * It routes data source lookups and dependency searches through that wrapper.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;
namespace Seldavex.PowerTools.Workbook.V2
{
    internal class WorksheetDataSource : IWorksheetDataSource
    {
        private readonly IEnumerable<DataSourceLocalType> _dataSourceFfsXmlSet;
        private readonly IDataSourceCollection _workbookDataSources;
        internal WorksheetDataSource(
            [NotNull] IWorksheet worksheet,
            [NotNull] IEnumerable<DataSourceLocalType> dataSourceFfsXmlSet,
            [NotNull] IDataSourceCollection workbookDataSources,
            [NotNull] IDataSourceFieldFactory dataSourceFieldFactory,
            [NotNull] IFormattedTextStringRenderer renderer)
        {
            Worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));
            Guard.AgainstNullOrEmpty(dataSourceFfsXmlSet, nameof(dataSourceFfsXmlSet));
            // The set is copied to an array, so every property below enumerates a fixed snapshot
            // instead of re-running the caller's sequence.
            _dataSourceFfsXmlSet = dataSourceFfsXmlSet.ToArray();
            _workbookDataSources = Guard.AgainstNull(workbookDataSources, nameof(workbookDataSources));
            // This runs last, so the collection receives `this` only after Worksheet and the
            // element array have been assigned.
            FieldInstances = new WorksheetFieldInstanceCollection(this, dataSourceFieldFactory, renderer);
        }
        public bool IsPrimary
        {
            // An element whose XML node has no previous sibling is the first node in its parent;
            // one such element is enough to make this data source primary.
            get { return _dataSourceFfsXmlSet.Any(xds => xds.Untyped.PreviousNode == null); }
        }
        public IWorksheet Worksheet { get; }
        public IWorksheetFieldInstanceCollection FieldInstances { get; }
        public string Name
        {
            // Elements are tried in array order, and the first one whose Name gives a non-null
            // DefaultNonEmptyValue wins; if none does, Name is null.
            get { return _dataSourceFfsXmlSet.Select(xds => xds.Name.DefaultNonEmptyValue()).FirstOrDefault(name => name != null); }
        }
        public string Caption
        {
            // With no caption on any element this falls back to Name, so Caption is null only when
            // Name is null as well.
            get { return _dataSourceFfsXmlSet.Select(xds => xds.Caption.DefaultNonEmptyValue()).FirstOrDefault(name => name != null) ?? Name; }
        }
        public IDataSource GetDataSource()
        {
            // The workbook-level data source is looked up by name alone, so two wrappers with the
            // same Name resolve to the same entry.
            return _workbookDataSources.ByName(Name);
        }
        public static bool operator ==(WorksheetDataSource a, WorksheetDataSource b)
        {
            if ((object)a == (object)b)
            {
                return true;
            }
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            // Equality rests only on the element sequence in order; the Worksheet reference and
            // the workbook collection are not compared.
            return a._dataSourceFfsXmlSet.SequenceEqual(b._dataSourceFfsXmlSet);
        }
        public static bool operator !=(WorksheetDataSource a, WorksheetDataSource b)
        {
            return !(a == b);
        }
        public override bool Equals(object obj)
        {
            return (obj as WorksheetDataSource) == this;
        }
        public override int GetHashCode()
        {
            var hashCode = -303685377;
            foreach (var xds in _dataSourceFfsXmlSet)
            {
                hashCode ^= xds.GetHashCode();
            }
            return hashCode;
        }
        public override string ToString()
        {
            // This returns Name directly, so it can be null.
            return Name;
        }
    }
    internal class WorksheetFieldInstance : FieldInstanceBase, IWorksheetFieldInstance
    {
        internal WorksheetFieldInstance(
            [NotNull] IEnumerable<Physical.ColumnInstance> columnInstanceFfsXmlSet,
            [NotNull] IWorksheetDataSource dataSource,
            [NotNull] IDataSourceFieldFactory dataSourceFieldFactory,
            [NotNull] IFormattedTextStringRenderer renderer,
            bool isGenerated)
            : base(columnInstanceFfsXmlSet, dataSourceFieldFactory, renderer, isGenerated, null, null)
        {
            this.DataSource = Guard.AgainstNull(dataSource, nameof(dataSource));
        }
        /// <summary>
        /// This builds an instance with no column instance elements; the base class receives the
        /// given name and caption as fixed values instead.
        /// </summary>
        internal WorksheetFieldInstance(
            [NotNull] string columnName,
            [CanBeNull] string columnCaption,
            [NotNull] IWorksheetDataSource dataSource,
            [NotNull] IDataSourceFieldFactory dataSourceFieldFactory,
            [NotNull] IFormattedTextStringRenderer renderer,
            bool isGenerated)
            : base(Enumerable.Empty<Physical.ColumnInstance>(), dataSourceFieldFactory, renderer, isGenerated, columnName, columnCaption)
        {
            this.DataSource = Guard.AgainstNull(dataSource, nameof(dataSource));
        }
        public IWorksheetDataSource DataSource { get; }
        protected override IDataSource GetDataSource()
        {
            return DataSource.GetDataSource();
        }
        protected override IEnumerable<DataSourceDependencies> GetDataSourceDependencies()
        {
            // Each raw worksheet behind this data source's worksheet is searched by the data
            // source's Name, and all the results are joined into one sequence.
            return DataSource.Worksheet.RawWorksheets.SelectMany(xws => xws.FindDataSourceDependencies(DataSource.Name));
        }
        public static bool operator ==(WorksheetFieldInstance a, WorksheetFieldInstance b)
        {
            if ((object)a == (object)b)
            {
                return true;
            }
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            // The column name uses string ==, which is ordinal. The data source comparison goes
            // through object.Equals, which reaches WorksheetDataSource's element-sequence Equals
            // when both sides are that type.
            return a.Raw.SequenceEqual(b.Raw) && a._fixedColumnName == b._fixedColumnName && object.Equals(a.DataSource, b.DataSource);
        }
        public static bool operator !=(WorksheetFieldInstance a, WorksheetFieldInstance b)
        {
            return !(a == b);
        }
        public override bool Equals(object obj)
        {
            return (obj as WorksheetFieldInstance) == this;
        }
        public override int GetHashCode()
        {
            var hashCode = 0;
            foreach (var xci in Raw)
            {
                hashCode ^= xci.GetHashCode();
            }
            // An ordinal hash is used so it agrees with the ordinal == comparison in the operator
            // above.
            hashCode ^= (_fixedColumnName != null) ? _fixedColumnName.GetHashCode(System.StringComparison.Ordinal) : 0;
            hashCode ^= (DataSource != null) ? DataSource.GetHashCode() : 0;
            return hashCode;
        }
    }
}
