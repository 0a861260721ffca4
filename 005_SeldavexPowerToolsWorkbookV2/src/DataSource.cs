/*
 * Wraps one or more raw data source XML records that together describe a single data source, and
 * exposes its name, caption, fields, sets, connections and extract as built from those records.
 * The constructor checks its inputs, copies the records into an array and builds the child
 * collections, giving each this instance as its owner. Name and Caption read the first non-null
 * value across the records, while setting Caption writes to every record. GetConnections builds a
 * main connection from all top-level connection elements; when that connection is federated, it
 * yields one connection per named group instead. Equality and hashing depend only on the raw
 * records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Physical;
using static Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources;

namespace Seldavex.PowerTools.Workbook.V2
{
    internal class DataSource : IDataSource
    {
        private readonly IDataSourceConnectionFactory _connectionFactory;
        private readonly IFileResolver _fileResolver;

        internal DataSource(IEnumerable<DataSourceLocalType> dataSourceFfsXmlSet, IFileResolver fileResolver,
            IDataSourceFieldFactory fieldFactory, IFormattedTextStringRenderer renderer,
             IWorkbookFile parentWorkbookFile, IDataSourceFile parentDataSourceFile)
        {
            Guard.AgainstNull(fieldFactory, nameof(fieldFactory));
            Guard.AgainstNull(renderer, nameof(renderer));
            // A null or empty set throws, so Raw always holds at least one record for the getters
            // below.
            Guard.AgainstNullOrEmpty(dataSourceFfsXmlSet, nameof(dataSourceFfsXmlSet));

            // ToArray takes a snapshot, so repeated enumeration by the getters never re-runs the
            // caller's sequence.
            Raw = dataSourceFfsXmlSet.ToArray();
            Fields = new DataSourceFieldCollection(this, fieldFactory, renderer);
            FieldInstances = new DataSourceFieldInstanceCollection(this, fieldFactory, renderer);
            Sets = new DataSourceSetCollection(this);
            FieldInfo = new DataSourceFieldInfoCollection(this);
            Version = new DataSourceVersion(Raw);
            ConnectionMetadata = new ConnectionMetadata(this);

            _fileResolver = Guard.AgainstNull(fileResolver, nameof(fileResolver));

            // Setting both parents is rejected, while leaving both null is allowed.
            if (parentWorkbookFile != null && parentDataSourceFile != null)
            {
                throw new ArgumentException("Only one parent can be set.");
            }

            ParentWorkbookFile = parentWorkbookFile;
            ParentDataSourceFile = parentDataSourceFile;
            // The default factory is always used, because the constructor takes no factory
            // argument.
            _connectionFactory = DataSourceConnectionFactory.Default;

            FieldSorting = new FieldSorting(dataSourceFfsXmlSet);
        }

        public IEnumerable<DataSourceLocalType> Raw { get; }
        public IDataSourceVersion Version { get; }

        public string Name
        {
            // Returns the name of the first record whose name maps to a non-null value, or null
            // when no record has one.
            get { return Raw.Select(d => d.Name.DefaultNonEmptyValue()).FirstOrDefault(v => v != null); }
        }

        public string Caption
        {
            get
            {
                return Raw.Select(d => d.GetDisplayCaption()).FirstOrDefault(v => v != null);
            }

            set
            {
                foreach (var ds in Raw)
                {
                    ds.SetDisplayCaption(value, false);
                }
            }
        }

        public IWorkbookFile ParentWorkbookFile { get; }
        public IDataSourceFile ParentDataSourceFile { get; }

        public bool UsesDataExtract()
        {
            var extracts = Raw.SelectMany(xds => xds.Extract);

            // Returns true when any extract element has any Enabled attribute whose value is true.
            // For example, with two extracts marked false and true, the result is true.
            if (!extracts.IsNullOrEmpty())
            {
                return extracts.Any(
                    e => e.Enabled.Any(
                        atr => atr.Value));
            }

            return false;
        }

        public IFieldInfoCollection FieldInfo { get; }
        
        /// <summary>
        /// Contains calculations created directly on the data source.
        /// Calculations created on a worksheet will be in IWorksheetDataSource.Fields.
        /// </summary>
        public IDataSourceFieldCollection Fields { get; }

        public IDataSourceFieldInstanceCollection FieldInstances { get; }
        public IDataSourceSetCollection Sets { get; }
        public IConnectionMetadata ConnectionMetadata { get; }

        /// <summary>
        /// Returns ad-hoc calculations on the worksheet
        /// </summary>
        public IEnumerable<IAdHocCalculationInfo> GetAdHocCalculations()
        {
            // With no parent workbook there are no worksheets to search, so the sequence is empty.
            if (ParentWorkbookFile == null)
            {
                yield break;
            }

            var worksheets = ParentWorkbookFile.Sheets.Worksheets;

            //search all worksheets
            foreach (var w in worksheets)
            {
                //search all worksheet's data sources
                foreach (var wds in w.DataSources)
                {
                    //search all worksheet data source's fields
                    foreach (var wdsfi in wds.FieldInstances)
                    {
                        //find all fields for the particular data source
                        if (wdsfi.DataSource.Name != Name)
                        {
                            // Field instances are matched to this data source only by comparing
                            // names as strings.
                            continue;
                        }

                        //get all calculated fields
                        var calcField = wdsfi.GetField() as CalculatedField;

                        //find all ad-hoc calcs
                        if (calcField != null && (calcField.IsAdHoc()))
                        {
                            // One result is yielded per matching field instance, so an ad-hoc
                            // calculation used on two worksheets appears twice.
                            yield return new InternalObjectModel.AdHocCalculationInfo(calcField, wdsfi);
                        }
                    }
                }
            }
        }

        [Obsolete("Use GetConnections() instead.")]
        public IDataSourceConnection GetConnection()
        {
            // For a federated source, this returns the first named connection and not the main
            // one.
            return GetConnections().FirstOrDefault();
        }

        [Obsolete("Use GetConnections<T>() instead.")]
        public T GetConnection<T>() where T : IDataSourceConnection
        {
            return GetConnections<T>().FirstOrDefault();
        }

        public IEnumerable<IDataSourceConnection> GetConnections()
        {
            var topLevelConnFfsXmlSet = Raw.SelectMany(ds => ds.Connection);

            // A source with no connection elements yields no connections.
            if (topLevelConnFfsXmlSet.IsNullOrEmpty())
            {
                yield break;
            }

            // The main connection gets null for its named connections and is built from the
            // top-level elements of all records.
            IDataSourceConnection mainConnection = _connectionFactory.Create(new DataSourceConnectionContext(
                new RawDataSourceConnection(topLevelConnFfsXmlSet, null), _fileResolver, this));

            var federatedConnection = mainConnection as Connections.IFederatedConnection;
            // named connections are found for a federated connection like connections inherited from a DCO
            if (federatedConnection != null)
            {
                foreach (var namedConnections in federatedConnection.GetNamedConnections())
                {
                    // Named groups that contain no connection elements are skipped.
                    if (namedConnections.SelectMany(nc => nc.Connection).IsNullOrEmpty())
                    {
                        continue;
                    }

                    // Each named connection is built with the same top-level set, paired with its
                    // own group.
                    yield return _connectionFactory.Create(new DataSourceConnectionContext(
                        new RawDataSourceConnection(topLevelConnFfsXmlSet, namedConnections), _fileResolver, this));
                }
            }
            // no named connections means this is probably a published data source.
            else
            {
                // The main connection is yielded only when it is not federated. A federated
                // connection whose groups are all empty therefore yields nothing.
                yield return mainConnection;
            }
        }

        public IEnumerable<T> GetConnections<T>() where T : IDataSourceConnection
        {
            // Connections that are not of type T are dropped, so the result can be empty even when
            // connections exist.
            return GetConnections().OfType<T>();
        }

        public IDataSourceExtract GetExtract()
        {
            var extracts = Raw.SelectMany(xds => xds.Extract);

            // Returns null, not an empty extract, when no record has extract elements.
            if (extracts.IsNullOrEmpty()) return null;

            return new DataSourceExtract(extracts);
        }

        public static bool operator ==(DataSource a, DataSource b)
        {
            // This reference check also makes two null operands equal.
            if ((object)a == (object)b)
            {
                return true;
            }

            if ((object)a == null || (object)b == null)
            {
                return false;
            }

            // Records are compared element by element with their own Equals, in order.
            return a.Raw.SequenceEqual(b.Raw);
        }

        public static bool operator !=(DataSource a, DataSource b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a DataSource converts to null, which compares unequal to
            // this.
            return (obj as DataSource) == this;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hash = 2027124281;

                foreach (var ds in Raw)
                {
                    // XOR makes the hash independent of record order, and equal sequences still
                    // hash alike. A record that appears twice cancels out; for example, [a, a]
                    // hashes to the seed 2027124281.
                    hash ^= ds.GetHashCode();
                }
                return hash;
            }
        }

        public override string ToString()
        {
            // Because Name can be null, this can also return null.
            return Name;
        }

        public IFieldSorting FieldSorting { get; }
    }
}
