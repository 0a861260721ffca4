/*
 * Walks a scoped set of workbook elements and raises an event for each action, parameter, column
 * and data source reference it finds, so handlers can supply replacement names that are written
 * back through setter callbacks. For each scoped element, Execute pushes workbook, worksheet,
 * dashboard or data source context and hands the element to a shared utility. That utility calls
 * back into the Detect methods through the interface. Each Detect method parses the raw text, the
 * matching On method raises the event and builds a replacement reference, and the setter receives
 * the rewritten text. The column and data source paths call each other with a skip flag, so each
 * event fires at most once per reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Seldavex.PowerTools.Workbook.Physical.Search
{
    [Obfuscation(Exclude = true)]
    public class DependencySearch : ICommonDependencySearch
    {
        /// <summary>
        /// Built with this instance and the shared context, so the utility's callbacks land on the
        /// Detect methods below and see whatever context Execute has pushed.
        /// </summary>
        private readonly CommonDependencySearchUtil _commonUtil;
        /// <summary>
        /// Context read by the On methods for the current workbook and data source name. Each Push
        /// returns a disposable that restores the earlier state when its using block ends.
        /// </summary>
        private readonly DependencySearchResultContext _context;

        public DependencySearch()
            : this(new DependencySearchScope()) { }

        public DependencySearch(DependencySearchScope scope)
        {
            Guard.AgainstNull(scope, nameof(scope));

            Scope = scope;
            _context = new DependencySearchResultContext();
            _commonUtil = new CommonDependencySearchUtil(this, _context, searchDataSourceDependenciesColumns: true);
        }

        /// <summary>
        /// DependencySearchOptions is a struct, so changing a setting means assigning a whole new
        /// value rather than setting a member through this property.
        /// </summary>
        public DependencySearchOptions Options { get; set; }
        public DependencySearchScope Scope { get; }

        public event EventHandler<ActionFoundEventArgs> ActionFound;
        public event EventHandler<ParameterFoundEventArgs> ParameterFound;
        public event EventHandler<ColumnFoundEventArgs> ColumnFound;
        public event EventHandler<DataSourceFoundEventArgs> DataSourceFound;

        /// <summary>
        /// Drops every handler. The Detect and On methods check for handlers first, so after this a
        /// search walks the scope while raising nothing.
        /// </summary>
        public void ClearListeners()
        {
            ParameterFound = null;
            ColumnFound = null;
            DataSourceFound = null;
            ActionFound = null;
        }

        /// <summary>
        /// Searches the scope categories in a fixed order: actions, edit group actions, columns,
        /// data sources, windows, worksheets, dashboards, then the actions of data sources. A
        /// DependencySearchCanceledException thrown anywhere inside ends the run at that point and
        /// skips all remaining elements, and the exception is not rethrown.
        /// </summary>
        public void Execute()
        {
            try
            {
                foreach (var xa in Scope.Actions)
                    using (_context.PushWorkbook(xa.FindParentWorkbook()))
                        _commonUtil.SearchAction(xa);
                foreach (var xa in Scope.EditGroupActions)
                    using (_context.PushWorkbook(xa.FindParentWorkbook()))
                        _commonUtil.SearchEditGroupAction(xa);
                foreach (var xc in Scope.Columns)
                {
                    // Each tuple pairs a data source name with the declarations it refers to, and
                    // the column is searched once per tuple. A column with neither kind of parent
                    // gets no tuples and is not searched.
                    IEnumerable<(string name, WorkbookDataSources.DataSourceLocalType[])>? tuples = null;
                    var dataSource = xc.FindParent<WorkbookDataSources.DataSourceLocalType>();
                    if (dataSource != null)
                    {
                        // Column declared directly inside a data source gets one tuple per
                        // non-empty name value, each pointing back to that same data source.
                        tuples = dataSource.Name.NonEmptyAttributeValues().Select(n => (n, new[] {dataSource}));
                    }
                    else
                    {
                        var dsdParent = xc.FindParent<DataSourceDependencies>();
                        if (dsdParent != null)
                        {
                            // Column under a DataSourceDependencies element takes its names from
                            // that element's DataSource attribute and resolves them against every
                            // data source collection in the workbook. A name with no declaration
                            // gives an empty array.
                            var dsdNames = dsdParent.DataSource.NonEmptyAttributeValues();
                            tuples = xc.FindParentWorkbook()
                                .DataSources
                                .SelectMany(dses => dsdNames
                                    .Select(dsdName => (name: dsdName, dataSources: dses.FindAllByName(dsdName).ToArray())))
                                .Distinct()
                                .ToArray();
                        }
                    }

                    if (tuples != null)
                        foreach (var (dsName, dataSources) in tuples)
                        {
                            // Pushes the data source name so that OnColumnFound can fall back to
                            // it when the column reference has no data source part.
                            using (_context.PushDataSources(dsName, dataSources))
                                _commonUtil.SearchColumn(xc, false);
                        }
                }
                foreach (var xds in Scope.DataSources)
                    using (_context.PushWorkbook(xds.FindParentWorkbook()))
                        SearchDataSource(xds);
                foreach (var xs in Scope.Windows)
                    using (_context.PushWorkbook(xs.FindParentWorkbook()))
                        _commonUtil.SearchWindow(xs);
                foreach (var xs in Scope.Worksheets)
                    using (_context.PushWorksheet(xs))
                        SearchWorksheet(xs);
                foreach (var xd in Scope.Dashboards)
                    using (_context.PushDashboard(xd))
                        SearchDashboard(xd);
                foreach (var xds in Scope.SearchActionDataSources)
                foreach (var xa in xds.Actions)
                    _commonUtil.SearchActionDataSources(xa);
            }
            catch (DependencySearchCanceledException)
            {
            }
        }

        private void SearchDataSource(WorkbookDataSources.DataSourceLocalType xds)
        {
            // Null scope entries are skipped.
            if (xds == null)
                return;

            // setup context
            // no column context because all columns inside DataSourceDependencies parent element
            // will be enumerated by specialized logic in Execute

            _commonUtil.SearchDataSource(xds);
        }

        private void SearchDashboard(Workbook.DashboardsLocalType.DashboardLocalType xsheet)
        {
            if (xsheet == null)
                return;

            // The dashboard context is restored when the using block ends, before the next
            // dashboard is searched.
            using (_context.PushDashboard(xsheet)) _commonUtil.SearchDashboard(xsheet);
        }

        private void SearchWorksheet(Workbook.WorksheetsLocalType.WorksheetLocalType xsheet)
        {
            if (xsheet == null)
                return;

            using (_context.PushWorksheet(xsheet))
                _commonUtil.SearchWorksheet(xsheet);
        }

        #region IDependencySearch Members

        /// <summary>
        /// Explicit implementations keep the Detect methods off the public surface while the
        /// utility reaches them through the interface. Every argument is passed on, so the private
        /// defaults apply only to direct calls.
        /// </summary>
        DependencySearchOptions ICommonDependencySearch.Options => Options;

        void ICommonDependencySearch.DetectAction(string value, Action<string> setter)
        {
            DetectAction(value, setter);
        }

        void ICommonDependencySearch.DetectParameter(string value, Action<string> setter,
            DataSourceColumnDetectionMode mode)
        {
            DetectParameter(value, setter, mode);
        }

        void ICommonDependencySearch.DetectDataSource(string value, Action<string> setter, DataSourceColumnDetectionMode detection,
            DataSourceColumnFoundMode found)
        {
            DetectDataSource(value, setter, detection, found);
        }

        ColumnReferenceString ICommonDependencySearch.DetectColumn(string value, Action<string> setter, DataSourceColumnDetectionMode detection,
            DataSourceColumnFoundMode found)
        {
            return DetectColumn(value, setter, detection, found);
        }

        #endregion

        #region Actions

        /// <summary>
        /// Returns a replacement only when a handler supplied a name that differs case-sensitively
        /// from the original. Null means the text is left as is.
        /// </summary>
        private ReplacementAction? OnActionFound(string actionName)
        {
            if (ActionFound != null)
            {
                // skip for empty names
                if (!string.IsNullOrEmpty(actionName))
                {
                    // Finds every declared action with this name in the current workbook. With no
                    // workbook in context the list is empty.
                    var xas = _context.Workbook != null ?
                    _context.Workbook.Actions.SelectMany(xas => xas.FindAllByName(actionName)) : Enumerable.Empty<Workbook.ActionsLocalType.ActionLocalType>();
                    ReplacementAction? replacement = null;
                    // When there are matches, the event fires once per declaration, and a later
                    // differing replacement overwrites an earlier one. Handlers that leave the
                    // name null or unchanged do not undo it. For example, with two matches whose
                    // handlers return "B" and then null, the result is "B".
                    if (xas.Any())
                        foreach (var xa in xas)
                        {
                            var args = new ActionFoundEventArgs(xa, actionName, _context);
                            ActionFound(this, args);
                            var replacementName = args.ReplacementActionName;
                            if (replacementName != null &&
                                !SeldavexConstants.CaseSensitiveStringComparer.Equals(replacementName, actionName))
                            {
                                replacement = new ReplacementAction(replacementName);
                            }
                        }
                    else
                    {
                        // When no declaration is found, the event still fires once with a null
                        // action, so usages of undeclared actions are reported too.
                        var args = new ActionFoundEventArgs(null, actionName, _context);
                        ActionFound(this, args);
                        var replacementName = args.ReplacementActionName;
                        if (replacementName != null &&
                            !SeldavexConstants.CaseSensitiveStringComparer.Equals(replacementName, actionName))
                        {
                            replacement = new ReplacementAction(replacementName);
                        }
                    }
                    return replacement;
                }
            }
            return null;
        }

        /// <summary>
        /// The setter runs only when a replacement exists, so text that stays unchanged is never
        /// rewritten.
        /// </summary>
        private void DetectAction(string value, Action<string> setter)
        {
            if (setter == null)
                throw new ArgumentNullException(nameof(setter));

            if (ActionFound == null)
                return;

            if (string.IsNullOrEmpty(value))
                return;

            var replacement = OnActionFound(value);
            if (replacement != null)
                setter(replacement.ActionName);
        }

        #endregion

        #region Column

        /// <summary>
        /// Handles only valid, non-parameter column references. The column event gets the bracketed
        /// column name, plus the reference's data source name or, when the reference has none, the
        /// context's. The data source event runs afterwards through OnDataSourceFound with its
        /// column step skipped. Its replacement overrides any data source name the column handler
        /// set.
        /// </summary>
        private ReplacementColumn? OnColumnFound(ColumnReferenceString id, bool skipDataSourceFound = false)
        {
            ReplacementColumn? replacement = null;
            if (ColumnFound != null || DataSourceFound != null)
            {
                if (id.IsValid && !id.IsParameter)
                {
                    string? replacementName = null;
                    string? replacementDsName = null;
                    if (ColumnFound != null)
                    {
                        var dsName = id.DataSourceName != string.Empty
                            ? id.DataSourceName
                            : _context.DataSourceName;
                        var args = new ColumnFoundEventArgs(id.ColumnName.WrapWithSquareBrackets(), dsName, _context);
                        ColumnFound(this, args);
                        replacementDsName = args.ReplacementDataSourceName;
                        // Handlers work with bracketed names, so the brackets are stripped before
                        // the name goes back into the reference.
                        replacementName = args.ReplacementColumnName.UnwrapSquareBrackets();
                    }

                    if (DataSourceFound != null && !skipDataSourceFound && id.DataSourceName != string.Empty)
                    {
                        var dsId = id.ToDataSourceReferenceString();
                        // Passing true stops OnDataSourceFound from raising ColumnFound again for
                        // the same reference, which would otherwise bounce between the two
                        // methods.
                        var replacementDs = OnDataSourceFound(dsId, true);
                        if (replacementDs != null)
                        {
                            replacementDsName = replacementDs.DataSourceName;
                        }
                    }

                    if (replacementName != null || replacementDsName != null)
                    {
                        var replacementId = id;
                        // A replacement data source name is applied to the reference only if the
                        // reference already names a data source. It still becomes the
                        // ReplacementColumn's data source name.
                        if (replacementDsName != null && !string.IsNullOrEmpty(replacementId.DataSourceName))
                            replacementId = replacementId.ReplaceDataSourceName(replacementId.DataSourceName, replacementDsName);
                        if (replacementName != null)
                            replacementId = replacementId.ReplaceColumnName(replacementId.ColumnName, replacementName);
                        replacement = new ReplacementColumn(replacementDsName ?? replacementId.DataSourceName,
                            replacementId.ColumnName.WrapWithSquareBrackets(),
                            replacementId);
                    }
                }
            }
            return replacement;
        }

        /// <summary>
        /// Parses the text as a column reference according to mode and returns the parsed reference
        /// whether or not it changed. In Multiline mode that is the last line's reference. Null
        /// text returns ColumnReferenceString.Empty without calling the setter. ColumnOnly found
        /// mode suppresses the data source event.
        /// </summary>
        private ColumnReferenceString DetectColumn(string value, Action<string> setter,
            DataSourceColumnDetectionMode mode = DataSourceColumnDetectionMode.Default, DataSourceColumnFoundMode found = DataSourceColumnFoundMode.DataSourceAndColumn)
        {
            if (setter == null)
                throw new ArgumentNullException(nameof(setter));

            var column = ColumnReferenceString.Empty;
            if (value == null)
                return column;

            bool skipDataSourceFound = found == DataSourceColumnFoundMode.ColumnOnly;
            ReplacementColumn? replacement;
            switch (mode)
            {
                case DataSourceColumnDetectionMode.Multiline:
                    {
                        // Each line is handled as its own reference, and replaced lines are
                        // swapped in. The joined text goes to the setter even when no line
                        // changed. For two lines where only the second gets a replacement, the
                        // setter receives the first line unchanged, then a newline, then the
                        // rewritten second line.
                        var lines = value.Split('\n');
                        for (int i = 0; i < lines.Length; i++)
                        {
                            column = new ColumnReferenceString(lines[i]);
                            replacement = OnColumnFound(column, skipDataSourceFound);
                            if (replacement != null)
                                lines[i] = replacement.ReplacementId.ToString();
                        }
                        setter(string.Join("\n", lines));
                        break;
                    }
                case DataSourceColumnDetectionMode.Default:
                case DataSourceColumnDetectionMode.NameWithBrackets:
                    {
                        column = new ColumnReferenceString(value);
                        replacement = OnColumnFound(column, skipDataSourceFound);
                        if (replacement != null)
                            setter(replacement.ReplacementId.ToString());
                        break;
                    }
                case DataSourceColumnDetectionMode.NameOnly:
                    {
                        // The text is taken as a bare column name, and only the replacement's
                        // column name goes back to the setter, so no data source part is added.
                        column = ColumnReferenceString.Column(value);
                        replacement = OnColumnFound(column, skipDataSourceFound);
                        if (replacement != null)
                            setter(replacement.ReplacementId.ColumnName);
                        break;
                    }
                default:
                    throw new InvalidOperationException("Mode not supported. Mode: " + mode);
            }
            return column;
        }

        #endregion Column

        #region Data Sources

        /// <summary>
        /// Mirrors OnColumnFound for data source references and resolves the name against
        /// declarations in the current workbook. The column step runs first with data source
        /// detection skipped. The data source event then fires once per matching declaration, and
        /// the last differing replacement wins.
        /// </summary>
        private ReplacementDataSource? OnDataSourceFound(DataSourceReferenceString id, bool skipColumnFound = false)
        {
            ReplacementDataSource? replacement = null;
            if (DataSourceFound != null || ColumnFound != null)
            {
                if (id.IsValid && !id.IsParameter)
                {
                    string? replacementName = null;
                    string? replacementDsName = null;

                    IEnumerable<WorkbookDataSources.DataSourceLocalType> dses = _context.Workbook != null ?
                    _context.Workbook.DataSources.SelectMany(dses => dses.FindAllByName(id.DataSourceName)) : Enumerable.Empty<WorkbookDataSources.DataSourceLocalType>();

                    // Only references that carry a column part are offered to ColumnFound.
                    if (ColumnFound != null && !skipColumnFound && id.ColumnName != string.Empty)
                    {
                        var columnId = id.ToColumnReferenceString();
                        var replacementColumn = OnColumnFound(columnId, skipDataSourceFound: true);
                        if (replacementColumn != null)
                        {
                            replacementName = replacementColumn.ColumnName;
                        }
                    }

                    if (DataSourceFound != null)
                    {
                        // A single null slot makes the loop raise the event once with a null
                        // DataSource, which DataSourceFoundEventArgs accepts.
                        if (dses.IsNullOrEmpty())
                        {
                            // ds search scope only searches for _usages_ of dependent data sources
                            // whether or not there are _declared_ is out of scope
                            dses = new WorkbookDataSources.DataSourceLocalType[1];
                        }

                        foreach (var xds in dses)
                        {
                            var args = new DataSourceFoundEventArgs(xds, id.DataSourceName, _context);
                            DataSourceFound(this, args);
                            var replacementDatasource = args.ReplacementDataSourceName;
                            if (replacementDatasource != null &&
                                !SeldavexConstants.CaseSensitiveStringComparer.Equals(replacementDatasource,
                                    id.DataSourceName))
                            {
                                replacementDsName = replacementDatasource;
                            }
                        }
                    }

                    if (replacementName != null || replacementDsName != null)
                    {
                        var replacementId = id;
                        if (replacementDsName != null)
                            replacementId = replacementId.ReplaceDataSourceName(replacementId.DataSourceName, replacementDsName);
                        // The rebuilt reference keeps the original quoting and suffix. A column
                        // replacement is dropped when the reference has no column part.
                        if (replacementName != null && !string.IsNullOrEmpty(replacementId.ColumnName))
                            replacementId = new DataSourceReferenceString(replacementId.DataSourceName,
                                replacementName.UnwrapSquareBrackets(), replacementId.IsQuoted, replacementId.Suffix,
                                replacementId.HasSuffix);
                        replacement = new ReplacementDataSource(replacementId.DataSourceName, replacementId);
                    }
                }
            }
            return replacement;
        }

        /// <summary>
        /// Unlike DetectColumn, this returns before parsing when neither event has handlers, so in
        /// that case even Multiline mode never calls the setter. DataSourceOnly found mode
        /// suppresses the column event.
        /// </summary>
        private void DetectDataSource(string value, Action<string> setter, DataSourceColumnDetectionMode mode = DataSourceColumnDetectionMode.Default,
            DataSourceColumnFoundMode found = DataSourceColumnFoundMode.DataSourceAndColumn)
        {
            if (setter == null)
                throw new ArgumentNullException(nameof(setter));

            if (DataSourceFound == null && ColumnFound == null)
                return;

            if (value == null)
                return;

            bool skipColumnFound = found == DataSourceColumnFoundMode.DataSourceOnly;
            DataSourceReferenceString ds;
            ReplacementDataSource? replacement;
            switch (mode)
            {
                case DataSourceColumnDetectionMode.Multiline:
                    {
                        var lines = value.Split('\n');
                        for (int i = 0; i < lines.Length; i++)
                        {
                            ds = new DataSourceReferenceString(lines[i]);
                            replacement = OnDataSourceFound(ds, skipColumnFound);
                            if (replacement != null)
                                lines[i] = replacement.ReplacementId.ToString();
                        }
                        setter(string.Join("\n", lines));
                        break;
                    }
                case DataSourceColumnDetectionMode.Default:
                case DataSourceColumnDetectionMode.NameWithBrackets:
                    {
                        ds = new DataSourceReferenceString(value);
                        replacement = OnDataSourceFound(ds, skipColumnFound);
                        if (replacement != null)
                            setter(replacement.ReplacementId.ToString());
                        break;
                    }
                case DataSourceColumnDetectionMode.NameOnly:
                    {
                        // The text is a bare data source name, and only the replacement's data
                        // source name goes back to the setter.
                        ds = DataSourceReferenceString.DataSource(value);
                        replacement = OnDataSourceFound(ds, skipColumnFound);
                        if (replacement != null)
                            setter(replacement.ReplacementId.DataSourceName);
                        break;
                    }
                default:
                    throw new InvalidOperationException("Mode not supported. Mode: " + mode);
            }
        }

        #endregion

        #region Parameters

        /// <summary>
        /// Only parameter references qualify. The handler sees the parameter name in brackets, and
        /// a replacement counts only if it differs ordinally. The replacement id uses the new name
        /// with brackets stripped, while ReplacementParameter keeps the name as the handler
        /// returned it.
        /// </summary>
        private ReplacementParameter? OnParameterFound(ColumnReferenceString id)
        {
            if (ParameterFound != null)
            {
                if (id.IsParameter)
                {
                    var oldParameter = id.ColumnName.WrapWithSquareBrackets();
                    var args = new ParameterFoundEventArgs(oldParameter, _context);
                    ParameterFound(this, args);
                    if (args.ReplacementParameterName != null &&
                        !string.Equals(args.ReplacementParameterName, oldParameter, StringComparison.Ordinal))
                    {
                        var replacementId = id.ReplaceParameterName(id.ColumnName, args.ReplacementParameterName.UnwrapSquareBrackets());
                        return new ReplacementParameter(args.ReplacementParameterName, replacementId);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Unlike the column path, NameWithBrackets differs from Default here: it strips brackets
        /// from the whole text, treats the rest as a parameter name, and wraps the replacement
        /// again. Default parses the text as a full reference, so non-parameter references pass
        /// through untouched.
        /// </summary>
        private void DetectParameter(string value, Action<string> setter,
            DataSourceColumnDetectionMode mode = DataSourceColumnDetectionMode.Default)
        {
            if (setter == null)
                throw new ArgumentNullException(nameof(setter));

            if (ParameterFound == null)
                return;

            if (value == null)
                return;

            ColumnReferenceString column;
            ReplacementParameter replacement;
            switch (mode)
            {
                case DataSourceColumnDetectionMode.Multiline:
                    {
                        var lines = value.Split('\n');
                        for (int i = 0; i < lines.Length; i++)
                        {
                            column = new ColumnReferenceString(lines[i]);
                            replacement = OnParameterFound(column);
                            if (replacement != null)
                                lines[i] = replacement.ReplacementId.ToString();
                        }
                        setter(string.Join("\n", lines));
                        break;
                    }
                case DataSourceColumnDetectionMode.Default:
                    {
                        column = new ColumnReferenceString(value);
                        replacement = OnParameterFound(column);
                        if (replacement != null)
                            setter(replacement.ReplacementId.ToString());
                        break;
                    }
                case DataSourceColumnDetectionMode.NameOnly:
                    {
                        // A bare parameter name goes in and only the bare replacement name comes
                        // out.
                        column = ColumnReferenceString.Parameter(value);
                        replacement = OnParameterFound(column);
                        if (replacement != null)
                            setter(replacement.ReplacementId.ColumnName);
                        break;
                    }
                case DataSourceColumnDetectionMode.NameWithBrackets:
                    {
                        column = ColumnReferenceString.Parameter(value.UnwrapSquareBrackets());
                        replacement = OnParameterFound(column);
                        if (replacement != null)
                            setter(replacement.ReplacementId.ColumnName.WrapWithSquareBrackets());
                        break;
                    }
                default:
                    throw new InvalidOperationException("Mode not supported. Mode: " + mode);
            }
        }

        #endregion
    }
}
