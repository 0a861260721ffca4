/*
 * Adds query and editing helpers to the workbook's typed XML tree, plus the typed element for its
 * actions block. Several helpers flatten nested containers (worksheets, windows, dashboards,
 * Parameters data sources) into one lazy sequence, and several search data sources and worksheet
 * dependencies for column names. A cached search gathers every column that depends on a named data
 * source from four places: shared views, worksheets, data sources and relationships. Other helpers
 * add dashboards, windows, a default Parameters data source or missing manifest children, creating
 * container lists as needed. The lazily created cache behind these searches is released by
 * Dispose.
 */
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Versioning;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;
using global::Xml.Schema.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.Caching;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class Workbook : XTypedElement, IXMetaData, IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement

    {

        #region Public methods
        /// <summary>
        /// Explicit interface member, so callers reach it only through an IXMetaData reference; it
        /// hands back the workbook's static content model field unchanged.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel() {
            return contentModel;
        }

        /// <summary>
        /// Reading this property creates the cache on first access, since _cache exposes Value and
        /// IsValueCreated; Dispose releases it only when that creation has already happened.
        /// </summary>
        internal ObjectCache Cache
        {
            get
            {
                return _cache.Value;
            }
        }
        /// <summary>
        /// Gathers every Column that depends on the named data source, searching in a fixed order:
        /// shared views, then worksheets, then workbook data sources, then relationships.
        /// Duplicates are kept and results follow that order. Returns an empty list, not null, when
        /// nothing matches.
        /// </summary>
        internal IEnumerable<Column> FindDataSourceDependencyColumns(string dataSourceName)
        {
            // The key joins the class name, the method name and the data source name with a bar,
            // so each data source name gets its own cache entry. For example, "Orders" gives the
            // key "Workbook.FindDataSourceDependencyColumns|Orders".
            var key = $"{nameof(Workbook)}.{nameof(FindDataSourceDependencyColumns)}|{dataSourceName}";
            // The list is built inside the factory passed to GetOrAdd, so the full walk below runs
            // only when the cache must produce a value for this key.
            return Cache.GetOrAdd(key, this, () =>
            {
                var columns = new List<Column>();

                // Shared views keep their own dependency blocks; a block counts only when its
                // DataSource values contain the name under the case-sensitive comparer, so
                // "orders" would not match "Orders".
                var sharedViewsDependencies = SharedViews;
                if (sharedViewsDependencies != null)
                {
                    foreach (var sharedViewsDependency in sharedViewsDependencies)
                    {
                        var sharedViewsLocalTypeSharedViewLocalTypes = sharedViewsDependency.SharedView;
                        if (sharedViewsLocalTypeSharedViewLocalTypes != null)
                        {
                            foreach (var sharedViewsLocalTypeSharedViewLocalType in sharedViewsLocalTypeSharedViewLocalTypes)
                            {
                                var dataSourceDependencies = sharedViewsLocalTypeSharedViewLocalType.DataSourceDependencies;
                                if (dataSourceDependencies != null)
                                {
                                    foreach (var dataSourceDependency in dataSourceDependencies)
                                    {
                                        if (dataSourceDependency.DataSource.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer))
                                        {
                                            var dataSourceDependencyColumns = dataSourceDependency.Column;
                                            if (dataSourceDependencyColumns != null)
                                            {
                                                foreach (var dataSourceDependencyColumn in dataSourceDependencyColumns)
                                                {
                                                    columns.Add(dataSourceDependencyColumn);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Worksheets filter their dependencies themselves through
                // FindDataSourceDependencies, so no name check is needed here; a null result is
                // skipped.
                foreach (var worksheet in GetWorksheets())
                {
                    var worksheetDataSourceDependencies = worksheet.FindDataSourceDependencies(dataSourceName);
                    if (worksheetDataSourceDependencies != null)
                    {
                        foreach (var worksheetDataSourceDependency in worksheetDataSourceDependencies)
                        {
                            var worksheetDataSourceDependencyColumns = worksheetDataSourceDependency.Column;
                            if (worksheetDataSourceDependencyColumns != null)
                            {
                                foreach (var worksheetDataSourceDependencyColumn in worksheetDataSourceDependencyColumns)
                                {
                                    columns.Add(worksheetDataSourceDependencyColumn);
                                }
                            }
                        }
                    }
                }
                // Each data source inside every workbook data sources container is asked for its
                // own dependencies on the name, which covers data sources that refer to other data
                // sources.
                var dataSources = DataSources;
                if (dataSources != null)
                {
                    foreach (var dataSourcesWorkbookDataSources in dataSources)
                    {
                        var workbookDataSourcesDataSourceLocalTypes = dataSourcesWorkbookDataSources.DataSource;
                        if (workbookDataSourcesDataSourceLocalTypes != null)
                        {
                            foreach (var workbookDataSourcesDataSourceLocalType in workbookDataSourcesDataSourceLocalTypes)
                            {
                                var dataSourceDependencies = workbookDataSourcesDataSourceLocalType.FindDataSourceDependencies(dataSourceName);
                                if (dataSourceDependencies != null)
                                {
                                    foreach (var dataSourceDependency in dataSourceDependencies)
                                    {
                                        var dataSourceDependencyColumns = dataSourceDependency.Column;
                                        if (dataSourceDependencyColumns != null)
                                        {
                                            foreach (var dataSourceDependencyColumn in dataSourceDependencyColumns)
                                            {
                                                columns.Add(dataSourceDependencyColumn);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Relationship dependencies are filtered by DataSource value, as the shared views
                // are, and their columns are appended last.
                var relationships = DataSourceRelationships;
                if (relationships != null)
                {
                    foreach (var relationship in relationships)
                    {
                        var relationshipDataSourceDependencies = relationship.DataSourceDependencies;
                        if (relationshipDataSourceDependencies != null)
                        {
                            foreach (var relationshipDataSourceDependency in relationshipDataSourceDependencies)
                            {
                                if (relationshipDataSourceDependency.DataSource.ContainsValue(dataSourceName, SeldavexConstants.CaseSensitiveStringComparer))
                                {
                                    foreach (var relationshipDataSourceDependencyColumn in relationshipDataSourceDependency.Column)
                                    {
                                        columns.Add(relationshipDataSourceDependencyColumn);
                                    }
                                }
                            }
                        }
                    }
                }

                return columns;
            });
        }

        /// <summary>
        /// Narrows the cached dependency columns to those whose Name values contain columnName
        /// under the case-sensitive comparer. It is re-filtered on every enumeration, but the
        /// underlying list comes from the cached search.
        /// </summary>
        internal IEnumerable<Column> FindColumnCopies(string dataSourceName, string columnName)
        {
            return FindDataSourceDependencyColumns(dataSourceName).Where(c => c.Name.ContainsValue(columnName, SeldavexConstants.CaseSensitiveStringComparer));
        }

        /// <summary>
        /// Flattens every Worksheets container into one sequence of worksheets. Being an iterator,
        /// it reads the tree only when enumerated and yields nothing when Worksheets or a
        /// container's Worksheet list is null.
        /// </summary>
        public IEnumerable<WorksheetsLocalType.WorksheetLocalType> GetWorksheets()
        {
            if (Worksheets != null)
            {
                foreach (var worksheets in Worksheets)
                {
                    if (worksheets.Worksheet != null)
                    {
                        foreach (var worksheet in worksheets.Worksheet)
                        {
                            yield return worksheet;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Same flattening as GetWorksheets, applied to the Windows containers; null containers or
        /// lists are skipped.
        /// </summary>
        internal IEnumerable<WindowsLocalType.WindowLocalType> GetWindows()
        {
            if (Windows != null)
            {
                foreach (var windows in Windows)
                {
                    if (windows.Window != null)
                    {
                        foreach (var window in windows.Window)
                        {
                            yield return window;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Yields every data source named "Parameters" across all data sources containers. The name
        /// lookup is delegated to FindAllByName, and nothing is yielded when DataSources is null.
        /// </summary>
        public IEnumerable<WorkbookDataSources.DataSourceLocalType> GetParametersDataSources()
        {
            if (DataSources != null)
            {
                foreach (var dataSources in DataSources)
                {
                    foreach (var dataSource in dataSources.FindAllByName("Parameters"))
                    {
                        yield return dataSource;
                    }
                }
            }
        }
        /// <summary>
        /// Searches for the existing Parameters datasource definitions in the datasources, 
        /// creates one if not found
        /// </summary>
        public IEnumerable<WorkbookDataSources.DataSourceLocalType> GetOrCreateParametersDataSources()
        {
            // The result is a lazy sequence, so IsNullOrEmpty enumerates it once here; when data
            // sources are found, the same lazy sequence is returned and is re-read from the tree
            // each time the caller enumerates it.
            var dataSources = GetParametersDataSources();
            if (dataSources.IsNullOrEmpty())
            {
                // The new data source is built fully before it is attached: no connection, inline,
                // named "Parameters", with the workbook's version attributes copied onto it and
                // one enabled aliases element.
                var dataSource = new WorkbookDataSources.DataSourceLocalType();
                // The returned array holds the new instance directly, so callers get the same
                // object that is inserted into the tree below.
                dataSources = new WorkbookDataSources.DataSourceLocalType[]
                {
                    dataSource
                };
                dataSource.HasConnection.SetSingleValue(false);
                dataSource.Inline.SetSingleValue(true);
                dataSource.Name.SetSingleValue("Parameters");

                Version.CopyAllToElement(dataSource);

                var alias = new WorkbookDataSources.DataSourceLocalType.AliasesLocalType();
                alias.Enabled.SetSingleValue(true);
                
                dataSource.Aliases = new List<WorkbookDataSources.DataSourceLocalType.AliasesLocalType>
                {
                    alias
                };

                // When the workbook has no data sources container at all, one empty container is
                // created so the insert below has somewhere to go.
                if (this.DataSources.IsNullOrEmpty())
                {
                    this.DataSources = new List<WorkbookDataSources>
                    {
                        new WorkbookDataSources()
                    };
                }
                // The new data source is put first in the DataSource list of every container,
                // creating that list when it is null. With two containers, the same instance is
                // inserted into both.
                foreach (var workbookDataSources in this.DataSources)
                {
                    if (workbookDataSources.DataSource == null)
                    {
                        workbookDataSources.DataSource = new List<WorkbookDataSources.DataSourceLocalType>();
                    }
                    workbookDataSources.DataSource.Insert(0, dataSource);
                }
            }
            return dataSources;
        }

        /// <summary>
        /// Flattens the Dashboards containers into one lazy sequence, skipping null containers and
        /// null Dashboard lists.
        /// </summary>
        public IEnumerable<DashboardsLocalType.DashboardLocalType> GetDashboards()
        {
            if (this.Dashboards != null)
            {
                foreach (var dashboards in this.Dashboards)
                {
                    if (dashboards.Dashboard != null)
                    {
                        foreach (var dashboard in dashboards.Dashboard)
                        {
                            yield return dashboard;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true as soon as a column with this name is found, either in a workbook data
        /// source with the given name or in a worksheet's dependencies on that data source. Unlike
        /// FindDataSourceDependencyColumns, it does not look at shared views or relationships and
        /// does not use the cache. Returns false when neither place has a match.
        /// </summary>
        internal bool ContainsColumnName(string dataSourceName, string columnName)
        {
            if (this.DataSources != null)
            {
                foreach (var dataSources in this.DataSources)
                {
                    // FindAllByName can return several data sources with the same name, so each is
                    // checked in turn.
                    foreach (var dataSource in dataSources.FindAllByName(dataSourceName))
                    {
                        if (!dataSource.FindColumnsByName(columnName).IsNullOrEmpty())
                        {
                            return true;
                        }
                    }
                }
            }
            foreach (var worksheet in GetWorksheets())
            {
                var worksheetDataSourceDependencies = worksheet.FindDataSourceDependencies(dataSourceName);
                if (worksheetDataSourceDependencies != null)
                {
                    foreach (var worksheetDataSourceDependency in worksheetDataSourceDependencies)
                    {
                        if (!worksheetDataSourceDependency.FindColumnsByName(columnName).IsNullOrEmpty())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same search order and early return as ContainsColumnName, but it matches column
        /// instances by name rather than columns.
        /// </summary>
        internal bool ContainsColumnInstanceName(string dataSourceName, string columnInstanceName)
        {
            if (this.DataSources != null)
            {
                foreach (var dataSources in this.DataSources)
                {
                    foreach (var dataSource in dataSources.FindAllByName(dataSourceName))
                    {
                        if (!dataSource.FindColumnInstancesByName(columnInstanceName).IsNullOrEmpty())
                        {
                            return true;
                        }
                    }
                }
            }
            foreach (var worksheet in GetWorksheets())
            {
                var worksheetDataSourceDependencies = worksheet.FindDataSourceDependencies(dataSourceName);
                if (worksheetDataSourceDependencies != null)
                {
                    foreach (var worksheetDataSourceDependency in worksheetDataSourceDependencies)
                    {
                        if (!worksheetDataSourceDependency.FindColumnInstancesByName(columnInstanceName).IsNullOrEmpty())
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }



        /// <summary>
        /// Appends the dashboard to the Dashboard list of every Dashboards container. A null
        /// argument throws ArgumentNullException before the tree is touched.
        /// </summary>
        internal void AddDashboard(DashboardsLocalType.DashboardLocalType dashboard)
        {
            if (dashboard == null)
            {
                throw new ArgumentNullException(nameof(dashboard));
            }

            // A missing or empty container list is replaced by a single new container, so the
            // dashboard always lands somewhere.
            if (this.Dashboards.IsNullOrEmpty())
            {
                this.Dashboards = new List<DashboardsLocalType>
                {
                    new DashboardsLocalType()
                };
            }
            foreach (var dashboards in this.Dashboards)
            {
                if (dashboards.Dashboard == null)
                {
                    dashboards.Dashboard = new List<DashboardsLocalType.DashboardLocalType>();
                }
                dashboards.Dashboard.Add(dashboard);
            }
        }

        /// <summary>
        /// Appends the window to the Window list of every Windows container, creating one container
        /// when none exist and an empty Window list when one is null. A null window throws before
        /// any change.
        /// </summary>
        internal void AddWindow(WindowsLocalType.WindowLocalType window)
        {
            if (window == null)
            {
                throw new ArgumentNullException(nameof(window));
            }

            if (this.Windows.IsNullOrEmpty())
            {
                this.Windows = new List<WindowsLocalType>
                {
                    new WindowsLocalType()
                };
            }
            foreach (var windows in this.Windows)
            {
                if (windows.Window == null)
                {
                    windows.Window = new List<WindowsLocalType.WindowLocalType>();
                }
                windows.Window.Add(window);
            }
        }

        /// <summary>
        /// Creates a window whose class is the worksheet value and whose name is worksheetName,
        /// adds it through AddWindow, marks it maximized and returns it so the caller can set
        /// further attributes. A null worksheet name is passed straight to SetSingleValue.
        /// </summary>
        internal WindowsLocalType.WindowLocalType AddWorksheetWindow(string worksheetName)
        {
            var window = new WindowsLocalType.WindowLocalType();
            window.Class.SetSingleValue(WindowClass.Worksheet.GetSeldavexValue());
            window.Name.SetSingleValue(worksheetName);
            AddWindow(window);
            window.Maximized.SetSingleValue(true);
            return window;
        }

        /// <summary>
        /// Same steps as AddWorksheetWindow, but the window's class is set to the dashboard value
        /// and its name to dashboardName.
        /// </summary>
        internal WindowsLocalType.WindowLocalType AddDashboardWindow(string dashboardName)
        {
            var window = new WindowsLocalType.WindowLocalType();
            window.Class.SetSingleValue(WindowClass.Dashboard.GetSeldavexValue());
            window.Name.SetSingleValue(dashboardName);
            AddWindow(window);
            window.Maximized.SetSingleValue(true);
            return window;
        }

        /// <summary>
        /// Converts each non-empty Version attribute value to a document version. Each value is
        /// first turned into text with the XML culture, so the parse does not depend on the
        /// machine's locale.
        /// </summary>
        internal IEnumerable<TableauDocumentVersion> GetTableauDocumentVersions()
        {
            foreach (var value in this.Version.NonEmptyAttributeValues())
            {
                yield return value.ToString(TableauCulture.XmlCulture).FromTableauDocumentVersion();
            }
        }
        /// <summary>
        /// Delegates to the generic GetBuildVersion extension with Workbook as the type argument.
        /// </summary>
        public string GetBuildVersion()
        {
            return this.GetBuildVersion<Workbook>();
        }
        #endregion
        #region Finalization and IDisposable
        /// <summary>
        /// Standard dispose pattern: the managed cleanup runs once, and SuppressFinalize stops the
        /// finalizer from running again later.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// _disposed makes repeated calls harmless. The cache is disposed only when disposing is
        /// true and the cache already exists, so disposing a workbook never creates a cache just to
        /// throw it away.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing && _cache.IsValueCreated)
                {
                    _cache.Value.Dispose();
                }
                _disposed = true;
            }
        }
        /// <summary>
        /// The finalizer passes false, so it never touches the cache, which is another managed
        /// object.
        /// </summary>
        ~Workbook()
        {
            Dispose(false);
        }
        #endregion

        #region Inner types
#pragma warning disable 1591
        public partial class ActionsLocalType : XTypedElement, IXMetaData
        {

            /// <summary>
            /// Each list field stays null until its property is first read or set; the getters then
            /// create a list bound to one child element name.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<ActionLocalType> _actionElements;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<DataSources> _dataSourcesElements;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<DataSourceDependencies> _dataSourceDependenciesElements;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<NavActionLocalType> _navActionElements;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<EditGroupActionLocalType> _editGroupActionElements;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<EditParameterActionLocalType> _editParameterActionElements;

            /// <summary>
            /// Backs the brushing-enabled attribute as a list of nullable booleans, typed as XML
            /// Boolean.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<bool?> _brushingEnabledAttributes;

            /// <summary>
            /// Shared by all instances and filled once by the static constructor, it maps each
            /// child element name to the .NET type used for it.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;

            /// <summary>
            /// Yields each action whose Name values contain actionName under the case-sensitive
            /// comparer; more than one action may share a name. Reading Action creates its list, so
            /// the null check never fails once that getter has run.
            /// </summary>
            internal IEnumerable<ActionLocalType> FindAllByName(string actionName)
            {
                if (this.Action != null)
                {
                    foreach (var action in this.Action)
                    {
                        if (action.Name.ContainsValue(actionName, SeldavexConstants.CaseSensitiveStringComparer))
                        {
                            yield return action;
                        }
                    }
                }

            }
            /// <summary>
            /// Explicit conversion from XElement to ActionsLocalType.
            /// </summary>
            /// <param name="xe"><see cref="XElement"/> instance.</param>
            /// <returns><see cref="ActionsLocalType"/> instance.</returns>
            public static explicit operator ActionsLocalType(XElement xe)
            {
                // Wraps an existing XElement as a typed ActionsLocalType through the shared type
                // manager.
                return XTypedServices.ToXTypedElement<ActionsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            /// <summary>
            /// Runs once per type: it fills the name-to-type dictionary first, then builds an
            /// unordered-sequence content model over the same six child names. Each item carries a
            /// boolean flag; "datasources" is the only one set to false.
            /// </summary>
            static ActionsLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[]{new UnorderedSequenceItemContentModelEntity(XName.Get("action", ""), true), new UnorderedSequenceItemContentModelEntity(XName.Get("datasources", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("datasource-dependencies", ""), true), new UnorderedSequenceItemContentModelEntity(XName.Get("nav-action", ""), true), new UnorderedSequenceItemContentModelEntity(XName.Get("edit-group-action", ""), true), new UnorderedSequenceItemContentModelEntity(XName.Get("edit-parameter-action", ""), true)});
            }

            /// <summary>
            /// Gives each child element name a position from 0 to 5, in the same order the content
            /// model and the element dictionary list them.
            /// </summary>
            public ActionsLocalType()
            {


                RegisterChildElementOrder(XName.Get("action", ""), 0);
                RegisterChildElementOrder(XName.Get("datasources", ""), 1);
                RegisterChildElementOrder(XName.Get("datasource-dependencies", ""), 2);
                RegisterChildElementOrder(XName.Get("nav-action", ""), 3);
                RegisterChildElementOrder(XName.Get("edit-group-action", ""), 4);
                RegisterChildElementOrder(XName.Get("edit-parameter-action", ""), 5);
            }
            /// <summary>
            /// The getter never returns null, since it creates an empty list bound to the "action"
            /// element when needed. Setting null clears the list and drops it; setting a list
            /// either builds a new bound list from it or replaces the contents of the existing one
            /// through SetList.
            /// </summary>
            public IList<ActionLocalType> Action
            {
                get
                {
                    if (this._actionElements == null)
                    {
                        this._actionElements = new XFeatureFlagTypedElementList<ActionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("action", ""));
                    }
                    return this._actionElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._actionElements != null))
                        {
                            this._actionElements.Clear();
                            this._actionElements = null;
                        }
                    }
                    else
                    {
                        if ((this._actionElements == null))
                        {
                            this._actionElements = XFeatureFlagTypedElementList<ActionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("action", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<ActionLocalType>(this._actionElements, value);
                        }
                    }
                }
            }
            /// <summary>
            /// Same lazy getter and three-way setter as Action, bound to the "datasources" element.
            /// </summary>
            public IList<DataSources> DataSources
            {
                get
                {
                    if (this._dataSourcesElements == null)
                    {
                        this._dataSourcesElements = new XFeatureFlagTypedElementList<DataSources>(this, LinqToXsdTypeManager.Instance, XName.Get("datasources", ""));
                    }
                    return this._dataSourcesElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._dataSourcesElements != null))
                        {
                            this._dataSourcesElements.Clear();
                            this._dataSourcesElements = null;
                        }
                    }
                    else
                    {
                        if ((this._dataSourcesElements == null))
                        {
                            this._dataSourcesElements = XFeatureFlagTypedElementList<DataSources>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("datasources", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<DataSources>(this._dataSourcesElements, value);
                        }
                    }
                }
            }
            /// <summary>
            /// Same lazy getter and three-way setter as Action, bound to the
            /// "datasource-dependencies" element.
            /// </summary>
            public IList<DataSourceDependencies> DataSourceDependencies
            {
                get
                {
                    if (this._dataSourceDependenciesElements == null)
                    {
                        this._dataSourceDependenciesElements = new XFeatureFlagTypedElementList<DataSourceDependencies>(this, LinqToXsdTypeManager.Instance, XName.Get("datasource-dependencies", ""));
                    }
                    return this._dataSourceDependenciesElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._dataSourceDependenciesElements != null))
                        {
                            this._dataSourceDependenciesElements.Clear();
                            this._dataSourceDependenciesElements = null;
                        }
                    }
                    else
                    {
                        if ((this._dataSourceDependenciesElements == null))
                        {
                            this._dataSourceDependenciesElements = XFeatureFlagTypedElementList<DataSourceDependencies>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("datasource-dependencies", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<DataSourceDependencies>(this._dataSourceDependenciesElements, value);
                        }
                    }
                }
            }
            /// <summary>
            /// Same lazy getter and three-way setter as Action, bound to the "nav-action" element.
            /// </summary>
            public IList<NavActionLocalType> NavAction
            {
                get
                {
                    if (this._navActionElements == null)
                    {
                        this._navActionElements = new XFeatureFlagTypedElementList<NavActionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("nav-action", ""));
                    }
                    return this._navActionElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._navActionElements != null))
                        {
                            this._navActionElements.Clear();
                            this._navActionElements = null;
                        }
                    }
                    else
                    {
                        if ((this._navActionElements == null))
                        {
                            this._navActionElements = XFeatureFlagTypedElementList<NavActionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("nav-action", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<NavActionLocalType>(this._navActionElements, value);
                        }
                    }
                }
            }
            /// <summary>
            /// Same lazy getter and three-way setter as Action, bound to the "edit-group-action"
            /// element.
            /// </summary>
            public IList<EditGroupActionLocalType> EditGroupAction
            {
                get
                {
                    if (this._editGroupActionElements == null)
                    {
                        this._editGroupActionElements = new XFeatureFlagTypedElementList<EditGroupActionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("edit-group-action", ""));
                    }
                    return this._editGroupActionElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._editGroupActionElements != null))
                        {
                            this._editGroupActionElements.Clear();
                            this._editGroupActionElements = null;
                        }
                    }
                    else
                    {
                        if ((this._editGroupActionElements == null))
                        {
                            this._editGroupActionElements = XFeatureFlagTypedElementList<EditGroupActionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("edit-group-action", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<EditGroupActionLocalType>(this._editGroupActionElements, value);
                        }
                    }
                }
            }
            /// <summary>
            /// Same lazy getter and three-way setter as Action, bound to the
            /// "edit-parameter-action" element.
            /// </summary>
            public IList<EditParameterActionLocalType> EditParameterAction
            {
                get
                {
                    if (this._editParameterActionElements == null)
                    {
                        this._editParameterActionElements = new XFeatureFlagTypedElementList<EditParameterActionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("edit-parameter-action", ""));
                    }
                    return this._editParameterActionElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._editParameterActionElements != null))
                        {
                            this._editParameterActionElements.Clear();
                            this._editParameterActionElements = null;
                        }
                    }
                    else
                    {
                        if ((this._editParameterActionElements == null))
                        {
                            this._editParameterActionElements = XFeatureFlagTypedElementList<EditParameterActionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("edit-parameter-action", ""));
                        }
                        else
                        {
                            XTypedServices.SetList<EditParameterActionLocalType>(this._editParameterActionElements, value);
                        }
                    }
                }
            }
            /// <summary>
            /// Same pattern as the element lists, but for the "brushing-enabled" attribute. The
            /// setter's SetList call is typed on the individual attribute entries rather than on
            /// bool values.
            /// </summary>
            public XFeatureFlagTypedAttributeList<bool?> BrushingEnabled
            {
                get
                {
                    if (this._brushingEnabledAttributes == null)
                    {
                        this._brushingEnabledAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("brushing-enabled", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    return this._brushingEnabledAttributes;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._brushingEnabledAttributes != null))
                        {
                            this._brushingEnabledAttributes.Clear();
                            this._brushingEnabledAttributes = null;
                        }
                    }
                    else
                    {
                        if ((this._brushingEnabledAttributes == null))
                        {
                            this._brushingEnabledAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("brushing-enabled", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        else
                        {
                            XTypedServices.SetList<XFeatureFlagTypedAttribute<bool?>>(this._brushingEnabledAttributes, value);
                        }
                    }
                }
            }
            /// <summary>
            /// Exposes the static name-to-type map to the XML typing layer through the interface
            /// only.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            /// <summary>
            /// The element's own name is "actions" with no namespace.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    return XName.Get("actions", "");
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    return SchemaOrigin.Element;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            /// <summary>
            /// Cloning goes through XTypedServices with this concrete type, so the copy is an
            /// ActionsLocalType.
            /// </summary>
            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement<ActionsLocalType>(this);
            }
            /// <summary>
            /// Dictionary.Add throws on a duplicate key, so each child name may appear only once
            /// here. It is called only from the static constructor, after the dictionary has been
            /// created.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("action", ""), typeof(ActionLocalType));
                localElementDictionary.Add(XName.Get("datasources", ""), typeof(DataSources));
                localElementDictionary.Add(XName.Get("datasource-dependencies", ""), typeof(DataSourceDependencies));
                localElementDictionary.Add(XName.Get("nav-action", ""), typeof(NavActionLocalType));
                localElementDictionary.Add(XName.Get("edit-group-action", ""), typeof(EditGroupActionLocalType));
                localElementDictionary.Add(XName.Get("edit-parameter-action", ""), typeof(EditParameterActionLocalType));
            }
            /// <summary>
            /// Returns the static content model built in the static constructor.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }

#pragma warning restore 1591
        #endregion

        #region ReadOnly Helpers
        /// <summary>
        /// Makes sure every manifest element holds a child with the same name as each child of
        /// itemsToEnsure, adding deep copies of any that are missing. It does nothing when
        /// itemsToEnsure is null or has no child elements.
        /// </summary>
        public void AddMissingDocumentFormatChangeManifestElements(DocumentManifest itemsToEnsure)
        {
            if (itemsToEnsure is null || !itemsToEnsure.Untyped.Elements().Any())
            {
                return;
            }
            // Without any manifest, one empty manifest is created so every item to ensure gets
            // added.
            if (DocumentFormatChangeManifest.IsNullOrEmpty())
            {
                DocumentFormatChangeManifest = new List<DocumentManifest>
                {
                    new DocumentManifest()
                };
            }
            // The wanted children are listed once up front and reused for each manifest.
            var itemsToEnsureList = itemsToEnsure.Untyped.Elements().ToList();
            foreach (var documentManifest in DocumentFormatChangeManifest)
            {

                // Existing children are captured before any additions, so two wanted children with
                // the same name are both added when the manifest lacked that name.
                var currentElements = documentManifest.Untyped.Elements().ToList();
                foreach (var child in itemsToEnsureList)
                {
                    // Only the element name is compared, so an existing child with different
                    // content is left as it is. For example, a manifest holding <A/> given
                    // <A/><B/> gains only a copy of <B/>.
                    if (!currentElements.Any(x => x.Name == child.Name))
                    {
                        // new XElement(child) makes a copy, so itemsToEnsure keeps its own
                        // children and each manifest receives a separate element.
                        documentManifest.Untyped.Add(new XElement(child));
                    }
                }
            }
        }
        #endregion
    }
}
