/*
 * Holds the fields a worksheet uses, built by Load from the data source dependencies in the
 * worksheet's XML. Load groups column instances by data source name and then by instance name, so
 * each distinct instance becomes one field that carries all of its XML nodes. It also adds
 * generated geocoding, Measure Names and Multiple Values fields for each data source except
 * Parameters. Lookups and enumeration read the list as Load left it, and the style format
 * providers of all fields are exposed together.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Formatting;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Represents the collection of Workbook <see cref="WorksheetField"/> objects.
    /// </summary>
    public sealed class WorksheetFieldCollection : IEnumerable<WorksheetField>, IStyleFormatProviderGroup
    {
        private readonly Worksheet _worksheet;
        /// <summary>
        /// Filled only by Load, so it stays empty until Load runs.
        /// </summary>
        private readonly IList<WorksheetField> _collection;

        internal WorksheetFieldCollection(Worksheet worksheet)
        {
            _worksheet = Guard.AgainstNull(worksheet, nameof(worksheet));
            _collection = new List<WorksheetField>();
        }

        /// <summary>
        /// Gets the number of fields in the collection.
        /// </summary>
        public int Count
        {
            get { return _collection.Count; }
        }

        /// <summary>
        /// Gets the <see cref="WorksheetField"/> at the specified index.
        /// </summary>
        public WorksheetField this[int index]
        {
            // An index outside 0 to Count − 1 throws, as the backing list does.
            get { return _collection[index]; }
        }

        /// <summary>
        /// Gets the <see cref="WorksheetField"/> with the specified <see cref="ColumnReferenceString"/>.
        /// </summary>
        public WorksheetField this[ColumnReferenceString columnReference]
            => _collection.FirstOrDefault(x => x.Id.Equals(columnReference, true));

        /// <summary>
        /// Assesses if this collection contains the <see cref="WorksheetField"/> with the specified <see cref="ColumnReferenceString"/>
        /// </summary>
        /// <param name="columnReference">The column reference string to search for.</param>
        /// <returns>True, when a field was found. False, otherwise.</returns>
        public bool Contains(ColumnReferenceString columnReference)
            => _collection.Any(x => x.Id.Equals(columnReference, true));

        internal void Load()
        {
            // Clearing first makes each Load rebuild the list instead of appending duplicate
            // fields.
            _collection.Clear();

            // Dependencies from all of the worksheet's XML nodes are merged by the
            // DefaultNonEmptyValue of their data source name, so a data source listed in several
            // nodes forms a single group.
            foreach (var ds in ((IFfsXmlWrapper<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType>)_worksheet)
                                         .FfsXmlSet.SelectMany(wsx => wsx.GetDataSourceDependencies())
                                         .GroupBy(dsdx => dsdx.DataSource.DefaultNonEmptyValue()))
            {
                // The data source named Parameters gets no fields, whether real or generated.
                if (ds.Key == "Parameters")
                {
                    continue;
                }

                var actualFieldDataSource = _worksheet.Workbook.DataSources.FindByName(ds.Key);
                if (actualFieldDataSource == null)
                {
                    // Any other dependency with no matching workbook data source aborts the load.
                    // Fields from groups handled earlier remain in the list.
                    throw new DataSourceNotFoundException(ds.Key);
                }

                // Instances with the same name across the group's dependencies become one field.
                // For example, two nodes that both list [Sales] yield a single field whose XML set
                // holds both, and the first instance's name, without its brackets, forms the field
                // reference.
                foreach (var column in ds.SelectMany(dsdg => dsdg.ColumnInstance)
                                         .GroupBy(ci => ci.Name.DefaultNonEmptyValue()))
                {

                    var unwrappedSquareBrackets = column.First().Name.DefaultNonEmptyValue().UnwrapSquareBrackets();
                    var field = new WorksheetField(new ColumnReferenceString(actualFieldDataSource.Name, unwrappedSquareBrackets),
                                                    actualFieldDataSource, _worksheet, column, WorksheetFieldType.Field);

                    _collection.Add(field);
                }

                // Latitude (generated) is added only when the data source has no known column of
                // that name, so it does not duplicate a real column.
                if (!actualFieldDataSource.KnownColumns.ContainsName("Latitude (generated)"))
                {
                    _collection.Add(new WorksheetField(
                        new ColumnReferenceString(actualFieldDataSource.Name, "Latitude (generated)"),
                         actualFieldDataSource, _worksheet, null, WorksheetFieldType.GeneratedGeocodingField));
                }
                if (!actualFieldDataSource.KnownColumns.ContainsName("Longitude (generated)"))
                {
                    _collection.Add(new WorksheetField(
                        new ColumnReferenceString(actualFieldDataSource.Name, "Longitude (generated)"),
                        actualFieldDataSource, _worksheet, null, WorksheetFieldType.GeneratedGeocodingField));
                }
                // Measure Names and Multiple Values are added for each data source without any
                // condition. Like the geocoding fields, they pass a null XML set, so their
                // ColumnId equals Id and their Column is null.
                _collection.Add(new WorksheetField(
                    new ColumnReferenceString(actualFieldDataSource.Name, ":Measure Names"),
                    actualFieldDataSource, _worksheet, null, WorksheetFieldType.GeneratedField));
                _collection.Add(new WorksheetField(
                    new ColumnReferenceString(actualFieldDataSource.Name, "Multiple Values"),
                    actualFieldDataSource, _worksheet, null, WorksheetFieldType.GeneratedField));
            }
        }

        /// <inheritdoc/>
        public IEnumerator<WorksheetField> GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        /// <inheritdoc/>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _collection.GetEnumerator();
        }

        /// <inheritdoc/>
        IEnumerable<StyleFormatProvider> IStyleFormatProviderGroup.GetStyleFormatProviders()
            => _collection.Cast<IStyleFormatProviderGroup>().SelectMany(x => x.GetStyleFormatProviders());
    }
}
