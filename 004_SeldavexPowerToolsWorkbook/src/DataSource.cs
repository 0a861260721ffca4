/*
 * Wraps one or more data source XML elements that describe the same logical source and derives
 * working objects from them: a column collection, a top-level connection with its logical
 * connections, an optional extract and field sorting. All of that is rebuilt whenever the
 * FfsXmlSet setter runs, which happens from the main constructor, Load and the private Copy. Each
 * data source attaches to a workbook through SetWorkbook or to a file through SetFile, never both.
 * That attachment decides where packaged files are looked up, how column references resolve and
 * which load options apply. FlushChanges writes buffered edits back into the XML before saving,
 * and dependency queries and reference renames go through a DependencySearch scoped to this data
 * source.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Seldavex.PowerTools.Workbook.Connections;
using Seldavex.PowerTools.Workbook.Parameters;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Versioning;
using DataSourceLocalType = Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources.DataSourceLocalType;
using SharedViewLocalType = Seldavex.PowerTools.Workbook.Physical.Workbook.SharedViewsLocalType.SharedViewLocalType;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Represents a data source.
    /// </summary>
    /// <threadsafety static="true" instance="false" />
    public sealed class DataSource : IFfsXmlWrapper<DataSourceLocalType>, ICopyable<DataSource>, IHasUniqueId, IDataSourceDependencies, IParameterDependencies, IShapeDependencies, IBufferChanges, IDataSource
    {
        /// <summary>
        /// Built from the connection elements of every XML element combined; null when none of them
        /// has a connection. For a federated connection it is the container whose named connections
        /// become the logical connections.
        /// </summary>
        private Connection _topLevelConnection;
        /// <summary>
        /// Derived from _topLevelConnection by GetLogicalConnections and never null once a
        /// constructor has run; it is empty when there is no top-level connection.
        /// </summary>
        private IReadOnlyList<Connection> _logicalConnections;
        /// <summary>
        /// Captured when the connection is built; when true, FlushChanges leaves the data source
        /// dependency blocks untouched instead of rebuilding them.
        /// </summary>
        private bool _loadedOlapCubeConnection;
        private const string DEFAULT_NAME = "datasource.1";
        private const string DEFAULT_CAPTION = "Data Source 1";
        /// <summary>
        /// Always holds a materialized array, so every later First() or SelectMany sees the same
        /// element instances.
        /// </summary>
        private IEnumerable<DataSourceLocalType> _ffsXmlSet;
        /// <summary>
        /// Null when the XML held no extract elements or after RemoveExtract; when it is null at
        /// flush time, FlushChanges strips the extract XML.
        /// </summary>
        private Seldavex.PowerTools.Workbook.Connections.DataExtract _extract;
        /// <summary>
        /// _workbook and _file are mutually exclusive; SetWorkbook and SetFile each refuse to
        /// attach when either is already set.
        /// </summary>
        private TableauFile _workbook;
        private DataSourceFile _file;

        internal DataSource(IEnumerable<DataSourceLocalType> ffsXmlSet)
        {
            // Routes through the property setter so that every derived member is built from the
            // XML.
            FfsXmlSet = ffsXmlSet;
        }

        /// <summary>
        /// Gets or sets the data source element(s) that link to this data source object.
        /// </summary>
        /// <exception cref="ArgumentNullException">
        /// A null or empty argument was passed.
        /// </exception>
        internal IEnumerable<DataSourceLocalType> FfsXmlSet
        {
            get { return _ffsXmlSet; }
            set
            {
                // Rejects a null or empty sequence before any state is touched, so a failed
                // assignment leaves the previous state intact.
                Guard.AgainstNullOrEmpty(value, "value");
                // Materialized because callers such as Load pass a deferred Select that clones;
                // without ToArray each enumeration would produce fresh clones and edits would be
                // lost.
                _ffsXmlSet = value.ToArray();

                // Runs before KnownColumns is assigned on first construction, which is why the
                // Name setter tolerates a null KnownColumns.
                if (String.IsNullOrEmpty(Name))
                {
                    Name = DEFAULT_NAME;
                }
                // A caption equal to Name counts as no distinct caption, because the Caption
                // getter falls back to Name. Example: caption missing and formatted name "Sales"
                // gives caption "Sales"; with no formatted name and an empty caption, "Data Source
                // 1" is used.
                if (String.IsNullOrEmpty(Caption) || Caption == Name)
                {
                    string displayCaption = _ffsXmlSet.First().FormattedName.DefaultNonEmptyValue();
                    if (displayCaption != null)
                    {
                        Caption = displayCaption;
                    }
                    else if(String.IsNullOrEmpty(Caption)) 
                    {
                        Caption = DEFAULT_CAPTION;
                    }
                }

                // Takes the first version string across the elements that parses to a non-default
                // value; see ParseDefaultDocumentVersion.
                DocumentVersion = ParseDefaultDocumentVersion();

                // Replaces any previous collection, so columns always reflect the XML just
                // assigned.
                KnownColumns = new ColumnCollection(_ffsXmlSet, this);

                // Connection elements from all XML elements feed one raw connection, so a single
                // top-level connection spans the whole set.
                IEnumerable<DataConnection> dataConnections = _ffsXmlSet.SelectMany(xds => xds.Connection);
                if (!dataConnections.IsNullOrEmpty())
                {
                    _topLevelConnection = ConnectionFactory.Default.CreateConnection(new RawDataSourceConnection(dataConnections, null));
                    // A connection with a null Type counts as not OLAP.
                    _loadedOlapCubeConnection = _topLevelConnection.Type?.IsOlapCube ?? false;
                    _topLevelConnection.AttachDataSource(this);
                }
                else
                {
                    // Reset explicitly so that reassigning XML without connections does not keep
                    // the previous connection.
                    _topLevelConnection = null;
                    _loadedOlapCubeConnection = false;
                }
                // Must run after _topLevelConnection is settled, since the logical list is derived
                // from it.
                _logicalConnections = GetLogicalConnections();

                var dataExtracts = _ffsXmlSet.SelectMany(ds => ds.Extract);
                if (!dataExtracts.IsNullOrEmpty())
                {
                    // Extract elements from every XML element are combined into one extract object
                    // owned by this data source.
                    _extract = new Seldavex.PowerTools.Workbook.Connections.DataExtract(dataExtracts, this);
                }

                FieldSorting = new FieldSorting(_ffsXmlSet);
            }
        }

        /// <summary>
        /// Builds a brand-new single-element data source around an existing connection instead of
        /// reading XML, bypassing the FfsXmlSet setter.
        /// </summary>
        [Obsolete("The ability to create new data sources and connections using the Logical API was removed in 1.13.0 due to the complexity of properly supporting these features with Seldavex 10's new cross database JOIN functionality. The recommended alternative is to create a \"template\" TDS file for the type of data connection you need and use the Logical API to manipulate this TDS as needed by editing, copying, or importing it into workbooks.")]
        internal DataSource(Connection connection, TableauProductVersion? version = null)
        {
            Guard.AgainstNull(connection, nameof(connection));

            // With no version given, the latest product version sets the XML version attribute.
            version = version ?? SeldavexProductVersionHelper.Latest;

            //
            // Calculation (measure count)
            //
            var calc = new Seldavex.PowerTools.Workbook.Physical.Column.CalculationLocalType();
            // A calculation whose formula is the constant 1 and whose column aggregates with Sum
            // yields one per row summed, giving the row count.
            calc.Class.SetSingleValue("seldavex");
            calc.Formula.SetSingleValue("1");

            //
            // Column (measure count)
            //
            var col = new Seldavex.PowerTools.Workbook.Physical.Column();
            col.Aggregation.SetSingleValue("Sum");
            col.DataType.SetSingleValue(ColumnDataType.Integer.GetSeldavexValue());
            col.DefaultType.SetSingleValue("quantitative");
            col.Layered.SetSingleValue(true);
            // Column names are stored bracketed; DiscoverKnownColumnsFromWorkbook unwraps the
            // brackets when comparing.
            col.Name.SetSingleValue("[Number of Records]");
            col.Pivot.SetSingleValue("key");
            col.Role.SetSingleValue(ColumnRole.Measure.GetSeldavexValue());
            col.Type.SetSingleValue("quantitative");
            col.UserDataType.SetSingleValue(ColumnDataType.Integer.GetSeldavexValue());
            col.AutoColumn.SetSingleValue("numrec");
            col.VisualTotals.SetSingleValue("Default");
            col.Calculation = new[] { calc };

            //
            // DataSource
            //
            var value = new DataSourceLocalType();
            // The product version is first mapped to a document version, and that is then written
            // as the attribute string.
            value.Version.SetSingleValue(TableauDocumentVersionHelper.GetTableauDocumentVersion(TableauDocumentVersionHelper.FromTableauProductVersion(version.Value)));
            value.Inline.SetSingleValue(true);
            value.Column = new[] { col };
            // Assigned to the field directly so the setter does not build a second connection from
            // the XML; the supplied connection is used as is.
            _ffsXmlSet = new[] { value };

            // Built before the connection is attached and before Name is set, so the Name setter
            // below can notify these columns.
            KnownColumns = new ColumnCollection(_ffsXmlSet, this);

            //
            // Connection
            //
            _topLevelConnection = connection;
            _topLevelConnection.AttachDataSource(this);
            _loadedOlapCubeConnection = connection.Type.IsOlapCube;
            // Copies the connection's raw elements into the new XML so they are written when the
            // data source is saved.
            value.Connection = connection.Raw.Connections.ToArray();

            _logicalConnections = GetLogicalConnections();

            //
            // Set other attributes and build working sets
            //
            this.Name = DEFAULT_NAME;
            this.Caption = DEFAULT_CAPTION;

            // Reads back the version written above rather than using the product version directly.
            DocumentVersion = ParseDefaultDocumentVersion();

            FieldSorting = new FieldSorting(_ffsXmlSet);
        }

        /// <summary>
        /// Scans elements in order and, inside each, its non-empty version values; the first that
        /// parses to a non-default version wins. Example: values "" and "10.5" skip the empty one
        /// and return the parsed 10.5. If none parse, the default value is returned.
        /// </summary>
        private TableauDocumentVersion ParseDefaultDocumentVersion()
        {
            foreach (DataSourceLocalType xml in _ffsXmlSet)
            {
                foreach (string version in xml.Version.NonEmptyAttributeValues())
                {
                    TableauDocumentVersion value = TableauDocumentVersionHelper.FromTableauDocumentVersion(version);
                    if (value != default)
                    {
                        return value;
                    }
                }
            }

            return default(TableauDocumentVersion);
        }

        /// <summary>
        /// Returns an empty list with no top-level connection, a one-item list holding the
        /// top-level connection when it is not federated, or one new connection per named
        /// connection when it is.
        /// </summary>
        private IReadOnlyList<Connection> GetLogicalConnections()
        {
            var list = new List<Connection>();
            if (_topLevelConnection != null)
            {
                var fed = _topLevelConnection as IFederatedConnection;
                if (fed != null)
                {
                    foreach (var namedConnection in fed.GetNamedConnections())
                    {
                        // Each logical connection shares the top-level raw connection elements and
                        // is told which named connection it represents.
                        var rawConnection = new RawDataSourceConnection(_topLevelConnection.Raw.Connections, namedConnection);
                        var conn = ConnectionFactory.Default.CreateConnection(rawConnection);

                        // Attaching lets each logical connection reach this data source, just as
                        // the top-level connection does.
                        conn.AttachDataSource(this);
                        list.Add(conn);
                    }
                }
                else
                {
                    list.Add(_topLevelConnection);
                }
            }

            return list.AsReadOnly();
        }

        /// <summary>
        /// Attaching the same workbook twice is a no-op; attaching to a different workbook or while
        /// attached to a file throws, so a data source never belongs to two containers.
        /// </summary>
        internal void SetWorkbook(TableauFile workbook)
        {
            if (workbook == null)
                throw new ArgumentNullException(nameof(workbook));

            if (_workbook == workbook)
            {
                return;
            }

            if (_workbook != null)
            {
                throw new InvalidOperationException("Data source is already attached to a workbook.");
            }

            if (_file != null)
            {
                throw new InvalidOperationException("Data source is already attached to a file.");
            }

            _workbook = workbook;

            foreach (DataSourceLocalType xml in _ffsXmlSet)
            {
                // Every XML element takes the workbook's version attribute so the data source is
                // saved with the same version as its host.
                xml.Version = _workbook.XFile.Workbook.Version;
            }

            // While the workbook is in a change batch, column discovery is postponed until
            // ChangesCompleted fires; otherwise it runs right away.
            if (_workbook.IsChanging)
            {
                _workbook.ChangesCompleted += DeferredInit;
            }
            else
            {
                DeferredInit(null);
            }
        }

        /// <summary>
        /// Same attachment rules as SetWorkbook, but no version is rewritten and no column
        /// discovery runs.
        /// </summary>
        internal void SetFile(DataSourceFile file)
        {
            if (file == null)
                throw new ArgumentNullException(nameof(file));

            if (_file == file)
            {
                return;
            }

            if (_workbook != null)
            {
                throw new InvalidOperationException("Data source is already attached to a workbook.");
            }

            if (_file != null)
            {
                throw new InvalidOperationException("Data source is already attached to a file.");
            }

            _file = file;
        }

        /// <summary>
        /// Writes buffered state back into each XML element: connection and column edits, alias
        /// enablement, the caption, rebuilt dependency blocks and removal of extract XML when the
        /// extract was removed. It must run before the XML is serialized, or edits made through
        /// this object are not saved.
        /// </summary>
        void IBufferChanges.FlushChanges()
        {
            foreach (DataSourceLocalType xml in _ffsXmlSet)
            {
                // The top-level connection is flushed once per XML element, so with one element it
                // is flushed exactly once.
                if (_topLevelConnection != null)
                {
                    ((IBufferChanges)_topLevelConnection).FlushChanges();
                }

                // flush column changes and update alias settings for changed columns
                bool renamedColumns = false;
                foreach (ColumnBase cs in KnownColumns)
                {
                    ((IBufferChanges)cs).FlushChanges();
                    if (cs.IsRenamed)
                    {
                        renamedColumns = true;
                    }
                }
                // Aliases are enabled, with an aliases element created if none exists, only when
                // some column was renamed; otherwise the aliases elements are removed entirely.
                if (renamedColumns)
                {
                    if (xml.Aliases.IsNullOrEmpty())
                    {
                        xml.Aliases = new[] { new DataSourceLocalType.AliasesLocalType() };
                    }
                    foreach (var aliases in xml.Aliases)
                    {
                        aliases.Enabled.SetAllOrCreateSingle(true);
                    }
                }
                else
                {
                    xml.Aliases = null; // don't enable aliases
                }

                // The current Caption, which may be the Name fallback, is written to the element's
                // display caption.
                xml.SetDisplayCaption(Caption, true);

                // An attached workbook supplies column instances from across the workbook; an
                // unattached data source uses only its own.
                var cache = Workbook != null ?
                    ColumnInstanceCache.LoadFromWorkbook(Workbook) :
                    ColumnInstanceCache.LoadFromDataSource(this);

                // Only parameters referenced directly by this data source are collected; they go
                // into a block named "Parameters".
                var parameterDependencies = GetParameterDependencies(TraversalStyle.Shallow).ToList();
                var columnDependencies = DataSourceDependencyFinder.GetColumnDependencies(this, cache);
                // Distinct, non-empty names of the data sources that referenced columns belong to;
                // each gets its own dependency block below.
                var dataSourceNames = columnDependencies.Where(x => !string.IsNullOrEmpty(x.DataSourceName)).Select(x => x.DataSourceName).Distinct().ToList();
                // OLAP cube sources get no rebuilt dependency blocks; an existing list is kept as
                // is and only dropped below if empty.
                if (_loadedOlapCubeConnection == false)
                {
                    //
                    // Source-data column and parameter dependencies
                    //
                    if (xml.DataSourceDependencies == null)
                    {
                        xml.DataSourceDependencies = new List<DataSourceDependencies>();
                    }
                    else
                    {
                        // Cleared so each flush rebuilds the blocks from current references
                        // instead of appending to old ones.
                        xml.DataSourceDependencies.Clear();
                    }
                    if (parameterDependencies.Count > 0)
                    {
                        var pds = new DataSourceDependencies();
                        pds.DataSource.SetAllOrCreateSingle("Parameters");
                        if (pds.Column == null)
                        {
                            pds.Column = new List<Physical.Column>();
                        }
                        foreach (var p in parameterDependencies)
                        {
                            // Each parameter serializes itself through Save, which can produce
                            // more than one column element.
                            foreach (var col in p.Save())
                            {
                                pds.Column.Add(col);
                            }
                        }
                        xml.DataSourceDependencies.Add(pds);
                    }
                    foreach (string dataSourceName in dataSourceNames)
                    {
                        // Block lookup compares names case-sensitively, so "Sales" and "sales"
                        // produce separate blocks.
                        var ds = xml.DataSourceDependencies.SingleOrDefault((x) => x.DataSource.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer));
                        if (ds == null)
                        {
                            ds = new DataSourceDependencies();
                            ds.DataSource.SetAllOrCreateSingle(dataSourceName);
                            if (ds.Column == null)
                            {
                                ds.Column = new List<Physical.Column>();
                            }
                            xml.DataSourceDependencies.Add(ds);
                        }
                    }
                    foreach (var columnRef in columnDependencies)
                    {
                        // Single depends on the loop above having created a block for every
                        // referenced data source name.
                        var ds = xml.DataSourceDependencies.Single((x) => x.DataSource.ContainsValue(columnRef.DataSourceName, SeldavexConstants.CaseSensitiveStringComparer));
                        // FindColumn resolves only through an attached workbook; when it returns
                        // null, the column is taken from a column instance in the cache instead.
                        ColumnBase col = FindColumn(columnRef);
                        if (col == null)
                        {
                            ColumnInstance ci = cache.Find(columnRef, this);
                            if (ci != null)
                            {
                                col = ci.Column;
                                if (ds.ColumnInstance == null)
                                {
                                    ds.ColumnInstance = new List<Physical.ColumnInstance>();
                                }
                                foreach (var cics in ci.FfsXmlSet)
                                {
                                    // Column instance XML is cloned so the dependency block does
                                    // not share nodes with the sheet or source that owns it.
                                    ds.ColumnInstance.Add((Physical.ColumnInstance)cics.Clone());
                                }
                            }
                        }
                        // Column XML is added only when the block does not yet hold a column of
                        // that name, so repeated references add it once; clones are added so the
                        // block does not share nodes with the source column.
                        if (col != null && ds.FindColumnsByName(col.Name).IsNullOrEmpty())
                        {
                            var colWrapper = col as IFfsXmlWrapper<Physical.Column>;
                            if (colWrapper != null)
                            {
                                if (ds.Column == null)
                                {
                                    ds.Column = new List<Physical.Column>();
                                }
                                foreach (Physical.Column colXml in colWrapper.FfsXmlSet)
                                {
                                    ds.Column.Add((Physical.Column)colXml.Clone());
                                }
                            }
                        }
                    }
                }
                // An empty list is nulled so no empty dependencies element is written.
                if (xml.DataSourceDependencies != null && xml.DataSourceDependencies.Count < 1)
                {
                    xml.DataSourceDependencies = null;
                }

                // After RemoveExtract nulls _extract, the extract XML is stripped here from every
                // element on the next flush.
                if(_extract == null) 
                {
                    foreach (DataSourceLocalType xds in _ffsXmlSet)
                    {
                        if (!xds.Extract.IsNullOrEmpty())
                        {
                            xds.Extract = null;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The event argument is null only when SetWorkbook calls this directly; the handler is
        /// removed after an event-driven call so discovery runs once per attachment.
        /// </summary>
        private void DeferredInit(WorkbookChangesCompletedEventArgs e)
        {

            DiscoverKnownColumnsFromWorkbook();
            if (e != null && _workbook != null)
            {
                _workbook.ChangesCompleted -= DeferredInit;
            }
        }

        /// <summary>
        /// Adds columns that other workbook items define in this data source's XML but that are not
        /// yet known. Referenced column XML is grouped by name, and each unknown name gets a column
        /// built from all of its XML. Example: references to "[Profit]" in two places form one
        /// group keyed "[Profit]", checked as "Profit".
        /// </summary>
        private void DiscoverKnownColumnsFromWorkbook()
        {
            //
            // Find known columns from other workbook items whose first-column definition is "owned" by this source.
            //
            var oldColumns = FfsXmlSet
                .SelectMany(xds => xds.FindReferencedColumns())
                .Distinct()
                .GroupBy(xCol => xCol.Name.DefaultNonEmptyValue());
            foreach (var xmlSet in oldColumns)
            {
                if (!KnownColumns.ContainsName(xmlSet.Key.UnwrapSquareBrackets()))
                {
                    ColumnBase columnDefinition = ColumnFactory.Create(xmlSet, this, true);

                    var cd = columnDefinition as CalculatedField;
                    // Ad hoc calculated fields are skipped and never become known columns.
                    if (cd != null && cd.IsAdHoc)
                    {
                        continue;
                    }
                    KnownColumns.Add(columnDefinition);
                }
            }
        }

        /// <inheritdoc />
        [Obsolete("Use the Physical API instead.")]
        public bool Inline
        {
            get
            {
                // The first element with a non-empty inline value decides; with none, the result
                // is false.
                foreach (DataSourceLocalType xml in FfsXmlSet)
                {
                    bool? result = xml.Inline.DefaultNonEmptyValue();
                    if (result != null) return result.Value;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the XML version of the data source object.
        /// </summary>
        public TableauDocumentVersion DocumentVersion { get; private set; }

        //
        // IDataSource
        //

        /// <inheritdoc />
        public string Name
        {
            // Read from the first element only; null when it has no non-empty name.
            get { return _ffsXmlSet.First().Name.DefaultNonEmptyValue(); }
            internal set
            {
                // Setting the current name is a no-op, so columns are not notified needlessly.
                if (Name == value)
                {
                    return;
                }

                foreach (DataSourceLocalType xDataSourceLocalType in _ffsXmlSet)
                {
                    // Every element gets the same name so they stay consistent.
                    xDataSourceLocalType.Name.SetAllOrCreateSingle(value);
                }

                // KnownColumns is still null while the FfsXmlSet setter assigns the default name
                // during first construction.
                if (!(KnownColumns is null))
                    foreach (ColumnBase xColumn in KnownColumns)
                    {
                        // Columns are told after every element is renamed, so they see the new
                        // name when they react.
                        xColumn.DataSourceNameChanged();
                    }
            }
        }

        /// <inheritdoc />
        public string Caption
        {
            // Falls back to Name, so a data source without a caption displays its name.
            get { return _ffsXmlSet.First().Caption.DefaultNonEmptyValue() ?? Name; }
            set
            {
                // A null caption or one equal to Name clears the caption elements, after which the
                // getter returns Name. Any other value must contain visible characters; a
                // whitespace-only caption throws.
                if (value != null && Name != value)
                {
                    if (!value.ContainsVisibleCharacters())
                        throw new ArgumentException("Caption must contain visible characters.", nameof(value));
                    foreach (DataSourceLocalType xml in _ffsXmlSet)
                    {
                        xml.Caption.SetAllOrCreateSingle(value);
                    }
                }
                else
                {
                    foreach (DataSourceLocalType xml in _ffsXmlSet)
                    {
                        xml.Caption = null;
                    }
                }
            }
        }


        //
        // Data extracts
        //

        /// <inheritdoc />
        public bool UsesDataExtract
        {
            // True only when an extract object exists and reports itself enabled.
            get { return _extract != null && _extract.Enabled; }
        }


        //
        // Connections
        //

        /// <inheritdoc cref="IDataSource.Connection" />
        [Obsolete("Use Connections instead.")]
        public Connection Connection
        {
            // First logical connection, or null when there are none.
            get { return _logicalConnections.FirstOrDefault(); }
        }

        /// <inheritdoc cref="IDataSource.Connections" />
        public IReadOnlyList<Connection> Connections
        {
            get { return _logicalConnections; }
        }

        /// <inheritdoc />
        public IDataExtract Extract
        {
            get { return _extract; }
        }

        /// <inheritdoc />
        public TableauFile Workbook
        {
            get { return _workbook; }
        }

        /// <inheritdoc cref="IDataSource.File"/>
        public DataSourceFile File
        {
            get { return _file; }
        }

        [Obsolete("Use GetConnections<T>() instead.")]
        public T GetConnection<T>()
            where T : Connection
        {
            return GetConnections<T>().FirstOrDefault();
        }

        public IEnumerable<T> GetConnections<T>()
            where T : Connection
        {
            // Filters logical connections by runtime type, so a federated source yields only its
            // named connections, never the top-level container.
            return _logicalConnections.OfType<T>();
        }

        public ColumnCollection KnownColumns { get; private set; }

        /// <inheritdoc />
        public IEnumerable<PackagedFile> GetPackagedFiles()
        {
            if ((Workbook is null || Workbook.PackagedFiles.Count >= 1) &&
                (File is null || File.PackagedFiles.Count >= 1))
            {
                if (Workbook == null && File == null)
                {
                    yield break;
                }
                foreach (Connection conn in Connections)
                {
                    if (conn is IPackagedFileConnection packaged)
                    {
                        foreach (PackagedFile packagedFile in packaged.GetPackagedFiles())
                        {
                            yield return packagedFile;
                        }
                    }
                }

                // Only relative database names are considered, since only those can refer to files
                // inside the package.
                var extractConnectionFilenames = _ffsXmlSet
                    .SelectMany(xds => xds.Extract)
                    .SelectMany(e => e.Connection)
                    .SelectMany(c => c.DbName.NonEmptyAttributeValues())
                    .Where(path => !Path.IsPathRooted(path))
                    .Distinct();
                foreach (string connectionName in extractConnectionFilenames)
                {
                    PackagedFile result = GetContainerPackagedFile(connectionName);
                    if (result != null)
                    {
                        yield return result;
                    }
                }

                // Mapped image expressions are matched on a case-sensitive "file:" prefix, which
                // is then trimmed. Example: "file:images/logo.png" is looked up as
                // "images/logo.png".
                var mappedImageFilenames = _ffsXmlSet
                    .SelectMany(xds => xds.GetMappedImages())
                    .SelectMany(i => i.Expression.NonEmptyAttributeValues())
                    .Where(e => e.StartsWith("file:", StringComparison.Ordinal))
                    .Distinct();
                foreach (string mappedImageFilename in mappedImageFilenames)
                {
                    string trimmedImageFilename = mappedImageFilename.TrimPrefix("file:", StringComparison.OrdinalIgnoreCase);
                    PackagedFile result = GetContainerPackagedFile(trimmedImageFilename);
                    if (result != null)
                    {
                        yield return result;
                    }
                }
            }
        }

        /// <summary>
        /// The workbook's collection is used when attached, then the file's; null when unattached,
        /// otherwise whatever the collection's indexer returns for the path.
        /// </summary>
        internal PackagedFile GetContainerPackagedFile(string path)
        {
            if (_workbook != null)
            {
                return _workbook.PackagedFiles[path];
            }
            else if (_file != null)
            {
                return _file.PackagedFiles[path];
            }
            return null;
        }

        /// <inheritdoc cref="IDataSource.GetSheets" />
        [Obsolete("Use GetSheets() instead.")]
        public IEnumerable<Dashboard> GetDashboards(TraversalStyle traversal = TraversalStyle.Shallow)
        {
            if (_workbook == null)
            {
                return Enumerable.Empty<Dashboard>();
            }
            // Empty when unattached; otherwise dashboards that use this source under the given
            // traversal.
            return _workbook.Dashboards.Where(x => x.UsesDataSource(this, traversal));
        }

        /// <inheritdoc cref="IDataSource.GetSheets" />
        [Obsolete("Use GetSheets() instead.")]
        public IEnumerable<Worksheet> GetWorksheets(TraversalStyle traversal = TraversalStyle.Shallow)
        {
            if (_workbook == null)
            {
                return Enumerable.Empty<Worksheet>();
            }
            return _workbook.Worksheets.Where(x => x.UsesDataSource(this, traversal));
        }


        //
        // Sheets
        //

        /// <inheritdoc cref="IDataSource.GetSheets" />
        [Obsolete("Use GetSheets() instead.")]
        public IEnumerable<ISheet> GetSheets(TraversalStyle traversal = TraversalStyle.Shallow)
        {
            // Dashboards come first, followed by worksheets.
            return GetDashboards(traversal).Cast<ISheet>().Concat(GetWorksheets(traversal));
        }

        /// <inheritdoc cref="IDataSource.GetSheets" />
        public IEnumerable<ISheet> GetSheets()
        {
            // A set, so each sheet is returned once; empty when not attached to a workbook.
            HashSet<ISheet> sheets = new HashSet<ISheet>();
            if (this.Workbook != null)
            {
                foreach(Sheet sheet in this.Workbook.Sheets)
                {
                    if (sheet.UsesDataSource(this))
                    {
                        sheets.Add(sheet);
                    }
                }
            }
            return sheets;
        }

        /// <summary>
        /// Delegates to <see cref="CopyTo(TableauFile, string, bool)" />, using the <see cref="Caption" /> as the
        /// <paramref name="newCaption" /> parameter.
        /// </summary>
        public DataSource CopyTo(TableauFile destination, bool force = false)
        {
            return CopyTo(destination, Caption, force);
        }

        /// <summary>
        /// Creates a copy of the data source with the specified <paramref name="newCaption" />, and adds it to
        /// <paramref name="destination" />.
        /// </summary>
        public DataSource CopyTo(TableauFile destination, string newCaption, bool force = false)
        {
            if (destination == null)
                throw new ArgumentNullException(nameof(destination));
            if (newCaption == null)
                throw new ArgumentNullException(nameof(newCaption));

            // The destination's change lock is taken only if it was not already held, and the
            // finally block releases only a lock this call took, so an outer batch is not ended
            // early.
            bool restoreChangeLockValue = false;
            if (!destination.IsChanging)
            {
                destination.IsChanging = true;
                restoreChangeLockValue = true;
            }

            try
            {
                // The copy is built from cloned XML and is not attached to any container yet.
                DataSource copy = Copy(destination);
                copy.Caption = newCaption;
                
                // Duplicates are found by caption. With force, the copy takes the existing
                // source's name and replaces it, so destination references by that name now reach
                // the copy; without force, the copy throws.
                DataSource duplicateCaption = destination.DataSources[copy.Caption];
                if (duplicateCaption != null)
                {
                    if (force)
                    {
                        copy.Name = duplicateCaption.Name;
                        destination.DataSources.Remove(duplicateCaption, false);
                    }
                    else 
                    {
                        throw new InvalidOperationException("The destination workbook already contains a data source with the caption \""+copy.Caption+"\"");
                    }
                }
                destination.DataSources.Add(copy);

                //
                // Copy shared views only if corresponding data sources have been copied.
                //
                var sharedViewsXml = GetCorrespondingSharedViews();
                if (!sharedViewsXml.IsNullOrEmpty())
                {
                    foreach (var sharedViewXml in sharedViewsXml)
                    {
                        var newSharedViewXml = (SharedViewLocalType) sharedViewXml.Clone();
                        newSharedViewXml.Name.SetAllOrCreateSingle(copy.Name);
                        if (newSharedViewXml.DataSources != null)
                        {
                            foreach (WorkbookDataSources dss in newSharedViewXml.DataSources)
                            {
                                if (dss.DataSource != null)
                                {
                                    foreach (var ds in dss.DataSource)
                                    {
                                        if (ds.Name.ContainsValue(Name, SeldavexConstants.CaseSensitiveStringComparer))
                                        {
                                            ds.Caption.SetAllOrCreateSingle(newCaption);
                                        }
                                    }
                                }
                            }
                        }
                        // A shared views container is created when the destination has none, so
                        // the clone always has a home.
                        if (destination.XFile.Workbook.SharedViews.IsNullOrEmpty())
                        {
                            destination.XFile.Workbook.SharedViews = new[] { new Seldavex.PowerTools.Workbook.Physical.Workbook.SharedViewsLocalType()};
                        }
                        foreach (var xSharedViews in destination.XFile.Workbook.SharedViews)
                        {
                            xSharedViews.SharedView.Add(newSharedViewXml);
                        }
                    }
                }
                ((IDataSourceDependencies)copy).ReplaceDataSourceReferences(Name, copy);
                return copy;
            }
            finally
            {
                if (restoreChangeLockValue)
                {
                    destination.IsChanging = false;
                }
            }
        }

        /// <summary>
        /// Produces an unattached data source from cloned XML, so edits to the copy never touch
        /// this source's elements.
        /// </summary>
        private DataSource Copy(TableauFile destination)
        {
            Guard.AgainstNull(destination, "destination");
            return new DataSource(FfsXmlSet.Select(xds => (DataSourceLocalType)xds.Clone()));
        }

        /// <inheritdoc cref="IDataSource.FindColumn" />
        public ColumnBase FindColumn(ColumnReferenceString columnReference)
        {
            // Invalid or parameter references return null. A reference with no data source name is
            // qualified with this source's Name, so "[Sales]" resolves as a column of this source.
            // Resolution runs only through an attached workbook's collection; unattached, the
            // result is null.
            Guard.AgainstNull(columnReference, "columnReference");

            if (!columnReference.IsValid || columnReference.IsParameter)
            {
                return null;
            }

            if (string.IsNullOrEmpty(columnReference.DataSourceName))
            {
                columnReference = columnReference.ReplaceDataSourceName(columnReference.DataSourceName, Name);
            }

            if (_workbook != null)
            {
                return _workbook.DataSources.FindColumn(columnReference);
            }

            return null;
        }


        //
        // Dependencies
        //

        /// <inheritdoc cref="IDataSource.GetDataSourceDependencies" />
        [Obsolete("Use GetReferencedDataSources() instead.")]
        public IEnumerable<DataSource> GetDataSourceDependencies(TraversalStyle traversal = TraversalStyle.Shallow)
        {
            // Collects data sources found by a search scoped to this source, excluding itself and
            // duplicates. A deep traversal recurses into each result and appends its deep
            // dependencies not already listed.
            List<DataSource> results = new List<DataSource>();

            DependencySearch search = new DependencySearch();
            search.Scope.AddDataSource(this);
            search.DataSourceFound += (s, e) =>
            {
                if (e.DataSource != null && !ReferenceEquals(e.DataSource, this) && !results.Contains(e.DataSource))
                {
                    results.Add(e.DataSource);
                }
            };
            search.Execute();

            if (traversal == TraversalStyle.Deep)
            {
                List<DataSource> deepDependencies = new List<DataSource>();
                foreach (DataSource parentDataSource in results)
                {
                    foreach (DataSource childDependency in parentDataSource.GetDataSourceDependencies(TraversalStyle.Deep))
                    {
                        if (!deepDependencies.Contains(childDependency))
                        {
                            deepDependencies.Add(childDependency);
                        }
                    }
                }
                foreach (var dependency in deepDependencies)
                {
                    if (!ReferenceEquals(dependency, this) && !results.Contains(dependency))
                    {
                        results.Add(dependency);
                    }
                }
            }

            return results;
        }

        /// <inheritdoc cref="IDataSource.GetReferencedDataSources" />
        public IEnumerable<DataSource> GetReferencedDataSources()
        {
            // Direct references only, with duplicates removed by the set and this source excluded.
            HashSet<DataSource> results = new HashSet<DataSource>();

            DependencySearch search = new DependencySearch();
            search.Scope.AddDataSource(this);
            search.DataSourceFound += (s, e) =>
            {
                if (e.DataSource != null && !ReferenceEquals(e.DataSource, this))
                {
                    results.Add(e.DataSource);
                }
            };
            search.Execute();

            return results;
        }

        /// <inheritdoc cref="IDataSource.GetParameterDependencies" />
        [Obsolete("Use GetReferencedParameters() instead.")]
        public IEnumerable<Parameter> GetParameterDependencies(TraversalStyle traversal = TraversalStyle.Shallow)
        {
            // A deep traversal widens the search scope to every deep data source dependency, so
            // parameters used by those sources are found too.
            List<Parameter> results = new List<Parameter>();

            DependencySearch search = new DependencySearch();
            search.Scope.AddDataSource(this);
            if (traversal == TraversalStyle.Deep)
            {
                foreach (DataSource ds in GetDataSourceDependencies(TraversalStyle.Deep))
                {
                    if (!search.Scope.DataSources.Contains(ds)) 
                    {
                        search.Scope.AddDataSource(ds);
                    }
                }
            }
            search.ParameterFound += (s, e) =>
            {
                if (e.Parameter != null && !results.Contains(e.Parameter)) 
                {
                    results.Add(e.Parameter);
                }
            };
            search.Execute();

            return results;
        }

        /// <inheritdoc cref="IDataSource.GetReferencedParameters" />
        public IEnumerable<Parameter> GetReferencedParameters()
        {
            // Direct parameter references only, duplicates removed by the set.
            HashSet<Parameter> results = new HashSet<Parameter>();

            DependencySearch search = new DependencySearch();
            search.Scope.AddDataSource(this);
            search.ParameterFound += (s, e) =>
            {
                if (e.Parameter != null)
                {
                    results.Add(e.Parameter);
                }
            };
            search.Execute();

            return results;
        }

        internal bool ContainsColumnName(string columnName)
        {
            // Matches a known column name or, ordinally, the column name of any field on any
            // worksheet of the workbook.
            return KnownColumns.ContainsName(columnName) || Workbook.Worksheets.Any(ws => ws.Fields.Any(f => String.Equals(f.ColumnId.ColumnName, columnName, System.StringComparison.Ordinal)));
        }
        IEnumerable<DataSourceLocalType> IFfsXmlWrapper<DataSourceLocalType>.FfsXmlSet
        {
            // The interface property forwards to the internal one, so assigning through it
            // rebuilds every derived member.
            get { return FfsXmlSet; }
            set { FfsXmlSet = value; }
        }



        /// <summary>
        /// Requires this source and the replacement to be in the same workbook. A rename to the
        /// same name returns early; otherwise each reference whose name matches case-sensitively
        /// gets the replacement name on the search event.
        /// </summary>
        void IDataSourceDependencies.ReplaceDataSourceReferences(string dataSourceName, DataSource newDataSource)
        {
            if (dataSourceName is null)
                throw new System.ArgumentNullException(nameof(dataSourceName));

            if (newDataSource is null)
                throw new System.ArgumentNullException(nameof(newDataSource));

            if (_workbook is null)
                throw new System.InvalidOperationException("Data source must be attached to a workbook.");

            if (!_workbook.DataSources.Contains(newDataSource))
                throw new System.ArgumentException("Data Source must be in the same workbook.", nameof(newDataSource));

            if (dataSourceName.Equals(newDataSource.Name, System.StringComparison.Ordinal))
                return;

            DependencySearch search = new DependencySearch();
            search.Scope.AddDataSource(this);
            search.DataSourceFound += (s, e) =>
            {
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.DataSourceName, dataSourceName))
                {
                    e.ReplacementDataSourceName = newDataSource.Name;
                }
            };
            search.Execute();
        }

        /// <summary>
        /// Same pattern as the data source rename, applied to parameter references and checked
        /// against the workbook's parameters.
        /// </summary>
        void IParameterDependencies.ReplaceParameterReferences(string parameterName, Parameter newParameter)
        {
            if (parameterName is null)
                throw new System.ArgumentNullException(nameof(parameterName));

            if (newParameter is null)
                throw new System.ArgumentNullException(nameof(newParameter));

            if (_workbook is null)
                throw new System.InvalidOperationException("Data source must be attached to a workbook.");

            if (!_workbook.Parameters.Contains(newParameter))
                throw new System.ArgumentException("Parameter must be in the same workbook.", nameof(newParameter));

            if (parameterName.Equals(newParameter.Name, System.StringComparison.Ordinal))
                return;

            DependencySearch search = new DependencySearch();
            search.Scope.AddDataSource(this);
            search.ParameterFound += (s, e) =>
            {
                if (SeldavexConstants.CaseSensitiveStringComparer.Equals(e.ParameterName, parameterName))
                {
                    e.ReplacementParameterName = newParameter.Name;
                }
            };
            search.Execute();
        }

        internal IEnumerable<SharedViewLocalType> GetCorrespondingSharedViews()
        {
            // Shared views linked to any element, duplicates removed and materialized so callers
            // can enumerate repeatedly.
            return FfsXmlSet.SelectMany(xds => xds.GetCorrespondingSharedViews()).Distinct().ToArray();
        }
        public override string ToString()
        {
            return Caption;
        }
        /// <summary>
        /// The Name doubles as the unique id, so renaming a data source changes its id.
        /// </summary>
        string IHasUniqueId.UniqueId => Name;
        /// <summary>
        /// Lazily yields shape names from all known columns in first-seen order, skipping
        /// case-sensitive duplicates.
        /// </summary>
        public IEnumerable<string> GetShapeNames()
        {
            var visited = new List<string>();
            foreach (ColumnBase xColumn in KnownColumns)
            {
                foreach (string xName in xColumn.GetShapeNames())
                {
                    if (!visited.Contains(xName, SeldavexConstants.CaseSensitiveStringComparer))
                    {
                        visited.Add(xName);
                        yield return xName;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the total number of replacements made across all known columns.
        /// </summary>
        public int ReplaceShape(string shapeName, string newShapeName)
        {
            int count = 0;
            foreach (ColumnBase xColumn in KnownColumns)
            {
                count += xColumn.ReplaceShape(shapeName, newShapeName);
            }
            return count;
        }

        /// <summary>
        /// Both names must be relative. File-based connections match on the full path;
        /// directory-based ones match the directory of fileName and replace only the file name
        /// part. Example: "data/a.csv" to "data/b.csv" matches directory "data" and replaces
        /// "a.csv" with "b.csv". A matching extract file name is updated too.
        /// </summary>
        internal void ReplacePackagedFile(string fileName, string newFileName)
        {
            if (fileName is null)
            {
                throw new ArgumentNullException(nameof(fileName));
            }
            if (newFileName is null)
            {
                throw new ArgumentNullException(nameof(newFileName));
            }
            if (Path.IsPathRooted(fileName))
            {
                throw new ArgumentException("file name must be a relative path", nameof(fileName));
            }
            if (Path.IsPathRooted(newFileName))
            {
                throw new ArgumentException("new file name must be a relative path", nameof(newFileName));
            }
            if (PathComparer.Default.Equals(fileName, newFileName))
            {
                return;
            }
            foreach (Connection conn in Connections)
            {
                if (conn is IFileBasedConnection fileBasedConnection)
                {
                    if (PathComparer.Default.Equals(fileBasedConnection.FileName, fileName))
                    {
                        fileBasedConnection.FileName = newFileName;
                    }
                }
                else if (conn is IDirectoryBasedConnection dirBasedConnection)
                {
                    if (PathComparer.Default.Equals(dirBasedConnection.DirectoryName, Path.GetDirectoryName(fileName)))
                    {
                        dirBasedConnection.ReplaceFileName(Path.GetFileName(fileName), Path.GetFileName(newFileName));
                    }
                }
            }

            if (Extract != null)
            {
                if (PathComparer.Default.Equals(fileName, Extract.FileName))
                {
                    Extract.FileName = newFileName;
                }
            }
        }

        /// <inheritdoc/>
        public void Export(string fileName, DataSourceExportOptions options = default(DataSourceExportOptions))
        {
            if (fileName == null)
                throw new ArgumentNullException(nameof(fileName));

            // With no format given, one is guessed from the file name's extension.
            if (options.FileFormat == null)
            {
                options.FileFormat = DataSourceFileFormatHelper.TryGuessByFileExtension(fileName);
            }

            // FileMode.CreateNew makes the call fail if the file already exists rather than
            // overwrite it.
            using (var stream = new FileStream(fileName, FileMode.CreateNew, FileAccess.Write, FileShare.None))
            {
                // The exporter is chosen by this source's document version and by whether unknown
                // product versions are allowed.
                DataSourceExporterFactory.Get(DocumentVersion, AllowUnknownProductVersions()).Export(this, stream, fileName, options);
            }

        }

        /// <inheritdoc/>
        public void Export(Stream stream, DataSourceExportOptions options = default(DataSourceExportOptions))
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));

            // No file name is passed to the exporter, and the stream stays open for the caller to
            // dispose.
            DataSourceExporterFactory.Get(DocumentVersion, AllowUnknownProductVersions()).Export(this, stream, null, options);
        }

        //
        // Helpers
        //

        public static DataSource Load(IEnumerable<XDataSource> ffsXmlSet)
        {
            Guard.AgainstNullOrEmpty(ffsXmlSet, "ffsXmlSet");
            // The inner XML of each element is cloned, so the returned data source never modifies
            // the caller's elements.
            return new DataSource(ffsXmlSet.Select(xds => (DataSourceLocalType)xds.DataSource.Clone()));
        }

        /// <summary>
        /// The workbook's load options are used first, then the file's, then the application
        /// setting when unattached.
        /// </summary>
        private bool AllowUnknownProductVersions()
        {
            if (Workbook != null)
            {
                return Workbook.XFile.LoadOptions.AllowUnknownProductVersions;
            }
            if (File != null)
            {
                return File.LoadOptions.AllowUnknownProductVersions;
            }
            return AppSettings.AllowUnknownProductVersions;
        }

        /// <summary>
        /// Null when the data source is attached to neither a workbook nor a file.
        /// </summary>
        private PackagedFileCollection GetPackagedFileCollection()
        {
            if (Workbook != null)
            {
                return Workbook.PackagedFiles;
            }
            if (File != null)
            {
                return File.PackagedFiles;
            }
            return null;
        }

        /// <summary>
        /// The packaged extract file is deleted only when no other data source in the same workbook
        /// also packages a file of that name; then the extract is orphaned and dropped, and the
        /// next FlushChanges removes its XML.
        /// </summary>
        public void RemoveExtract()
        {
            if (_extract == null)
            {
                return;
            }
            PackagedFileCollection packagedFiles = GetPackagedFileCollection();

            if (packagedFiles != null)
            {
                PackagedFile pf = packagedFiles[_extract.FileName];
                if (pf != null)
                {
                    bool result = true;
                    if (Workbook != null)
                    {
                        foreach (DataSource ds in Workbook.DataSources)
                        {
                            if (ds != this)
                            {
                                foreach (PackagedFile pfToo in ds.GetPackagedFiles())
                                {
                                    // Paths are compared with the path comparer, and the search
                                    // stops at the first other source that still uses the file.
                                    if (PathComparer.Default.Equals(pfToo.BaseName, _extract.FileName))
                                    {
                                        result = false;
                                        break;
                                    }
                                }
                                if (!result)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    if (result)
                    {
                        packagedFiles.Remove(pf);
                    }
                }
            }
            _extract.Orphan();
            _extract = null;
        }

        /// <summary>
        /// Rebuilt from the XML each time the FfsXmlSet setter runs, and also by the
        /// connection-based constructor.
        /// </summary>
        public IFieldSorting FieldSorting { get; private set; }
    }
}
