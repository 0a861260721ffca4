/*
 * Walks a workbook's components and raises an event for each parameter, column, data source, shape
 * or action reference it meets, letting handlers rename what was found. Execute walks each
 * category of the scope in a fixed order and sets the shared result context before each item.
 * Low-level XML is handed to a helper that calls back into the Detect methods through the
 * ICommonDependencySearch interface. Each Detect method parses a string into a reference, raises
 * its event through the matching On method, and writes any replacement back through a setter
 * delegate. A handler can throw DependencySearchCanceledException to stop the whole walk.
 */
using System;
using System.Linq;
using System.Text;

using Seldavex.PowerTools.Workbook.Cards;
using Seldavex.PowerTools.Workbook.Dashboards;
using Seldavex.PowerTools.Workbook.Formatting;
using Seldavex.PowerTools.Workbook.Parameters;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.Search;

namespace Seldavex.PowerTools.Workbook
{
    /// <summary>
    /// Searches for dependencies in XML using a specified <see cref="DependencySearchScope"/>. Configure the scope,
    /// handle events on this class to track references, and then call <see cref="Execute"/> to perform the search.
    /// </summary>
    public sealed class DependencySearch : ICommonDependencySearch
    {
        /// <summary>
        /// Helper that searches the raw XML elements; it was given this instance and the same
        /// context, so every reference it finds comes back through the interface members in the
        /// back compat region.
        /// </summary>
        private readonly CommonDependencySearchUtil _commonUtil;
        /// <summary>
        /// Single context shared by the walk and every event args object; it holds the workbook,
        /// data source and sheet that the current item was pushed under, and handlers read it
        /// through the Context property.
        /// </summary>
        private readonly DependencySearchResultContext _context;

        /// <summary>
        /// Initializes a new instance of <see cref="DependencySearch"/> using the default constructor for
        /// <see cref="DependencySearchScope"/>, which is all resources globally in the workbook.
        /// </summary>
        public DependencySearch() : this(new DependencySearchScope())
        {
        }
        /// <summary>
        /// Initializes a new instance of <see cref="DependencySearch"/> using the given search scope.
        /// </summary>
        public DependencySearch(DependencySearchScope scope)
        {
            // The scope is fixed for the lifetime of the instance, since Scope has only a getter.
            Guard.AgainstNull(scope, nameof(scope));

            Scope = scope;
            _context = new DependencySearchResultContext();
            // Passing this lets the helper raise events on this instance; sharing _context means a
            // push made here is seen by the helper's lookups too.
            _commonUtil = new CommonDependencySearchUtil(this, _context, false);
        }

        /// <summary>
        /// Additional options to configure the dependeny search.
        /// </summary>
        public DependencySearchOptions Options
        {
            // Neither constructor assigns this, so it stays null until a caller sets it; the
            // helper reads it through the explicit interface member below.
            get;
            set;
        }

        /// <summary>
        /// Occurs when a parameter refrence is found.
        /// </summary>
        public event EventHandler<ParameterFoundEventArgs> ParameterFound;
        /// <summary>
        /// Occurs when a column reference is found.
        /// </summary>
        public event EventHandler<ColumnFoundEventArgs> ColumnFound;
        /// <summary>
        /// Occurs when a data source reference is found.
        /// </summary>
        public event EventHandler<DataSourceFoundEventArgs> DataSourceFound;
        /// <summary>
        /// Occurs when a shape reference is found.
        /// </summary>
        public event EventHandler<ShapeFoundEventArgs> ShapeFound;
        /// <summary>
        /// Occurs when an action reference is found.
        /// </summary>
        public event EventHandler<ActionFoundEventArgs> ActionFound;

        /// <summary>
        /// Clears all event handlers that have been attached to this instance. This allows you to reuse a single
        /// instance of <see cref="DependencySearch"/> for multiple operations.
        /// </summary>
        public void ClearListeners()
        {
            // Field-like events can be set to null from inside the class; with every event null,
            // the On methods raise nothing and the Detect methods return without calling their
            // setters.
            ParameterFound = null;
            ColumnFound = null;
            DataSourceFound = null;
            ShapeFound = null;
            ActionFound = null;
        }

        ///<summary>
        /// Gets the scope to search in.
        ///</summary>
        public DependencySearchScope Scope { get; }

        /// <summary>
        /// Performs the search, raising events for any found references.
        /// </summary>
        public void Execute()
        {
            // NOTE: In this method, the search will continue until the DependencySearchCanceledException is thrown.
            // This exception is a flow-control mechanism to cancel searching when it isn't required, and, is
            // conventionally caught here, bypassing the search. This is a trade-off of performance (thrown exceptions)
            // in favour of user convenience.
            // Only the top-level methods of this class should be avoiding throwing the exception, since
            // the purpose of this mechanism is to avoid unused recursive calls and needless subobject navigation, not
            // special/general code within the subroutines of this class.

            try
            {
                // Search workbook components for dependencies

                foreach (var block in Scope.FormattedTextBlocks)
                {
                    // The context is reset before each block because text blocks are searched
                    // without a push, so nothing left from an earlier block carries over.
                    _context.Reset();
                    _commonUtil.SearchFormattedTextBlock(block, out _);
                }

                // Each parameter entry is a pair of the parameter and the workbook it belongs to,
                // and the workbook is pushed so parameter lookups in OnParameterFound can resolve
                // names.
                foreach (var param in Scope.Parameters)
                {
                    using (_context.PushWorkbook(param.Item2))
                    {
                        SearchParameter(param.Item1);
                    }
                }

                // Actions carry their own workbook, which is pushed so OnActionFound can look the
                // found name up in that workbook's actions.
                foreach (var action in Scope.Actions)
                {
                    using (_context.PushWorkbook(action.Workbook))
                    {
                        SearchAction(action);
                    }
                }

                // Columns are searched under their data source, so a column reference with no data
                // source name falls back to this one in OnColumnFound.
                foreach (var col in Scope.Columns)
                {
                    using (_context.PushDataSource(col.DataSource))
                    {
                        SearchColumn(col);
                    }
                }

                // Data sources push themselves so references inside them resolve against their own
                // columns.
                foreach (var ds in Scope.DataSources)
                {
                    using (_context.PushDataSource(ds))
                    {
                        SearchDataSource(ds);
                    }
                }

                // Windows are searched under their workbook, and SearchWindow adds the matching
                // sheet on top.
                foreach (var w in Scope.Windows)
                {
                    using (_context.PushWorkbook(w.Workbook))
                    {
                        SearchWindow(w);
                    }
                }

                // Sheets are dispatched by type in SearchSheet after their workbook is pushed.
                foreach (var sheet in Scope.Sheets)
                {
                    using (_context.PushWorkbook(sheet.Workbook))
                    {
                        SearchSheet(sheet);
                    }
                }

                // Each entry here is a workbook file whose actions are searched only for their
                // data source references, using the file's own action list.
                foreach (var tabFile in Scope.SearchActionDataSources)
                {
                    using (_context.PushWorkbook(tabFile))
                    {
                        // The helper decides which parts of each action to inspect; every action
                        // in the file is passed regardless of the Actions category above.
                        foreach (var action in tabFile.XFile.Workbook.Actions)
                        {
                            _commonUtil.SearchActionDataSources(action);
                        }
                    }
                }
            }
            catch (DependencySearchCanceledException)
            {
                // The search was canceled; stop searching.
            }
        }

        private void SearchSortOptions(ISortOptionsElement el)
        {
            _commonUtil.SearchSortOptions(el);
        }

        private void SearchParameter(Parameter param)
        {
            if (param == null)
                return;

            // The parameter comment is searched as formatted text; when the helper reports a
            // change through flush, the parameter is saved so the edit is kept.
            _commonUtil.SearchFormattedTextBlock(param.Comment, out bool flush);
            if (flush)
                param.Save();
        }

        private void SearchAction(Action action)
        {
            if (action == null)
                return;

            // Only the two wrapper kinds below are handled; each exposes a set of raw action
            // elements, and every element is searched.
            if (action is IFfsXmlWrapper<Physical.Workbook.ActionsLocalType.ActionLocalType> actionWrapper)
            {
                foreach (var actionOption in actionWrapper.FfsXmlSet)
                    _commonUtil.SearchAction(actionOption);
            }
            else if (action is IFfsXmlWrapper<Physical.Workbook.ActionsLocalType.EditGroupActionLocalType> groupActionWrapper)
            {
                foreach (var actionOption in groupActionWrapper.FfsXmlSet)
                    _commonUtil.SearchEditGroupAction(actionOption);
            }
            else
            {
                // A plain Exception is not the cancel exception, so it escapes Execute and ends
                // the search with an error rather than quietly stopping.
                throw new Exception("Action type not supported. Type: " + action.GetType().FullName);
            }
        }

        private void SearchSheet(ISheet sheet)
        {
            if (sheet == null)
                return;
            // The sheet type decides the cast, so a sheet reporting one type must be an instance
            // of the matching class or the cast throws InvalidCastException.
            switch (sheet.SheetType)
            {
                case SheetType.Worksheet:
                    SearchWorksheet((Worksheet)sheet);
                    break;
                case SheetType.Dashboard:
                    SearchDashboard((Dashboard)sheet);
                    break;
                case SheetType.Storyboard:
                    SearchStoryboard((Storyboard)sheet);
                    break;
                default:
                    // Like the unsupported action case, this exception is not caught by Execute
                    // and reaches the caller.
                    throw new InvalidOperationException("Sheet type not supported. Type: " + sheet.SheetType.ToString());
            }
        }

        private void SearchWindow(Window window)
        {
            if (window == null)
                return;

            // The window's sheet is found by the window's name in its workbook's sheet collection,
            // so the window is searched in the context of the sheet it displays.
            var sheet = window.Workbook.Sheets[window.Name];

            // Pushing the sheet lets OnColumnFound fall back to that sheet's worksheet fields when
            // a column cannot be found in the workbook's data sources.
            using (_context.PushSheet(sheet))
            {
                // Every raw window element in the wrapper's set is searched.
                foreach (var location in ((IFfsXmlWrapper<Physical.Workbook.WindowsLocalType.WindowLocalType>)window).FfsXmlSet)
                {
                    _commonUtil.SearchWindow(location);
                }
            }
        }

        private void SearchColumn(ColumnBase col)
        {
            if (col == null)
                return;

            // The column's data source is pushed here as well, so the search has it in context
            // whether SearchColumn is reached from Execute or elsewhere.
            using (_context.PushDataSource(col.DataSource))
            {
                // A column can wrap raw column elements, group elements or both, so these two
                // checks are independent rather than exclusive.
                if (col is IFfsXmlWrapper<Physical.Column> columnWrapper)
                {
                    foreach (var column in columnWrapper.FfsXmlSet)
                        _commonUtil.SearchColumn(column, false);
                }

                // Group elements are searched separately from column elements because they are
                // handled by a different helper method.
                if (col is IFfsXmlWrapper<Physical.Group> groupWrapper)
                {
                    foreach (var x in groupWrapper.FfsXmlSet)
                        _commonUtil.SearchGroup(x);
                }

                if (col is Column column2)
                {
                    _commonUtil.SearchFormattedTextBlock(column2.Comment, out bool columnFlush);
                }

                // The setter lambda writes a changed formula straight back to the calculated
                // field's property.
                if (col is CalculatedField calcCol)
                {
                    _commonUtil.SearchCalculationFormula(calcCol.CalculationFormula, v => calcCol.CalculationFormula = v);
                }

                if (col is GroupField groupCol)
                {
                    // The grouped column's id is raised as a column reference; a non-null result
                    // means a handler renamed it, and only the new column name is applied.
                    var replacement = OnColumnFound(groupCol.GroupedColumnId);
                    if (replacement != null)
                    {
                        groupCol.ChangeGroupedColumn(replacement.ColumnName);
                    }
                }

                // Every instance of the column is searched, and each instance can itself wrap
                // several raw elements.
                foreach (var i in col.GetColumnInstances())
                {
                    foreach (var instance in i.FfsXmlSet)
                        _commonUtil.SearchColumnInstance(instance);
                }

                // The style walk below is skipped entirely when nobody listens for shapes, since
                // DetectShape would return early for each value anyway.
                if (ShapeFound != null)
                {
                    foreach (var ds in ((IFfsXmlWrapper<Physical.WorkbookDataSources.DataSourceLocalType>)col.DataSource).FfsXmlSet)
                    {
                        if (ds.Style == null)
                            continue;

                        foreach (var stylesheet in ds.Style)
                        {
                            if (stylesheet.StyleRule == null)
                                continue;

                            foreach (var rule in stylesheet.StyleRule)
                            {
                                // Only style rules whose element list contains the mark value are
                                // inspected, compared case-sensitively.
                                if (rule.Element.ContainsValue(StyleRuleElement.Mark.GetSeldavexValue(), SeldavexConstants.CaseSensitiveStringComparer))
                                {
                                    foreach (var enc in rule.Encoding)
                                    {
                                        // Within a mark rule only encodings whose attribute list
                                        // contains the shape value can hold shape names.
                                        if (enc.Attr.ContainsValue(StyleRuleFormatAttr.Shape.GetSeldavexValue(), SeldavexConstants.CaseSensitiveStringComparer))
                                        {
                                            // An encoding belongs to this column if its field list
                                            // holds the column name wrapped in square brackets,
                                            // for example a column Region matches the field value
                                            // [Region].
                                            bool calcField = enc.Field.ContainsValue(col.Name.WrapWithSquareBrackets(), SeldavexConstants.CaseSensitiveStringComparer);
                                            // Otherwise it matches if any instance of the column
                                            // appears the same way, which covers encodings that
                                            // refer to the column through an instance name.
                                            bool normalField = col.GetColumnInstances().Any(i => enc.Field.ContainsValue(i.Name.WrapWithSquareBrackets(), SeldavexConstants.CaseSensitiveStringComparer));
                                            if (calcField || normalField)
                                            {
                                                if (enc.Map != null)
                                                {
                                                    foreach (var mapping in enc.Map)
                                                    {
                                                        // Each non-empty target value of a shape mapping is
                                                        // a shape name; a replacement swaps that exact value
                                                        // in the mapping's target attribute.
                                                        foreach (string to in mapping.To.NonEmptyAttributeValues())
                                                        {
                                                            // The lambda captures the current value, so
                                                            // ReplaceValues replaces only the value that was
                                                            // raised to the handler.
                                                            DetectShape(to, v => mapping.To.ReplaceValues(to, v));
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        private void SearchDataSource(DataSource ds)
        {
            if (ds == null)
                return;

            // A data source can wrap several raw elements and each is searched by the helper.
            foreach (var src in ((IFfsXmlWrapper<Physical.WorkbookDataSources.DataSourceLocalType>)ds).FfsXmlSet)
            {
                _commonUtil.SearchDataSource(src);
            }
        }

        private void SearchStoryboard(Storyboard sheet)
        {
            if (sheet == null)
                return;

            // The storyboard is pushed as the current sheet for its board elements, zone items and
            // title.
            using (_context.PushSheet(sheet))
            {
                // Storyboards are read through the same raw dashboard element type as dashboards
                // and searched by the same helper method.
                foreach (var board in ((IFfsXmlWrapper<Physical.Workbook.DashboardsLocalType.DashboardLocalType>)sheet).FfsXmlSet)
                {
                    _commonUtil.SearchDashboard(board);
                }

                // Zone items hold parameter controls and text whose references are searched in
                // SearchZoneItems.
                SearchZoneItems(sheet.Items);

                // The title is flushed only when the helper reports a change; the null-conditional
                // call then runs only if the cast produced a non-null value.
                _commonUtil.SearchFormattedTextBlock(sheet.Title, out bool titleFlush);
                if (titleFlush)
                    ((IBufferChanges)sheet)?.FlushChanges();
            }
        }

        private void SearchZoneItems(ZoneItemCollection collection)
        {
            if (collection == null)
                return;

            // Every item in the collection is visited, and items that are not parameter controls,
            // story descriptions or text blocks are skipped.
            foreach (var item in collection.EnumerateAll())
            {
                // A parameter control's id is raised as a parameter reference, and a handler's new
                // name is applied through ChangeParameter.
                if (item is ParameterControl param)
                {
                    var replacement = OnParameterFound(param.ParameterId);
                    if (replacement != null)
                    {
                        param.ChangeParameter(replacement.ParameterName);
                    }
                }
                else if (item is StoryDescriptionItem story)
                {
                    _commonUtil.SearchFormattedTextBlock(story.Content, out _);
                }
                else if (item is TextBlockItem textBlock)
                {
                    _commonUtil.SearchFormattedTextBlock(textBlock.Content, out _);
                }
            }
        }

        private void SearchDashboardLayout(IDashboardLayout layout)
        {
            if (layout == null)
                return;

            // The as cast means a layout that does not buffer changes is not flushed, without
            // throwing.
            _commonUtil.SearchFormattedTextBlock(layout.Title, out bool titleFlush);
            if (titleFlush)
                (layout as IBufferChanges)?.FlushChanges();

            // Zone items are searched after the title, using the same dashboard context the caller
            // pushed.
            SearchZoneItems(layout.Items);
        }

        private void SearchDashboard(Dashboard sheet)
        {
            if (sheet == null)
                return;

            using (_context.PushSheet(sheet))
            {
                // Raw dashboard elements are searched first, then each layout's title and items.
                foreach (var board in ((IFfsXmlWrapper<Physical.Workbook.DashboardsLocalType.DashboardLocalType>)sheet).FfsXmlSet)
                {
                    _commonUtil.SearchDashboard(board);
                }

                // A dashboard can hold several layouts, and each is searched in the same sheet
                // context.
                foreach (var layout in sheet.Layouts)
                {
                    SearchDashboardLayout(layout);
                }
            }
        }

        private void SearchWorksheet(Worksheet sheet)
        {
            if (sheet == null)
                return;

            using (_context.PushSheet(sheet))
            {
                // Caption and title are both searched before one flush, so a change in either
                // writes the sheet once.
                _commonUtil.SearchFormattedTextBlock(sheet.Caption, out bool titleFlush);
                _commonUtil.SearchFormattedTextBlock(sheet.Title, out bool captionFlush);

                if (titleFlush || captionFlush)
                    ((IBufferChanges)sheet)?.FlushChanges();

                // Each annotation is flushed on its own when its text changed.
                foreach (var annotation in sheet.Annotations)
                {
                    _commonUtil.SearchFormattedTextBlock(annotation.Text, out bool flush);
                    if (flush)
                        ((IBufferChanges)annotation)?.FlushChanges();
                }

                // Search pane dependenices

                foreach (var pane in sheet.Panes)
                {
                    // Panes carry mark encodings, text, tooltips, labels and shapes, which
                    // SearchWorksheetPane rewrites and saves.
                    SearchWorksheetPane(pane);
                }

                // Search low-level elements

                foreach (var worksheet in ((IFfsXmlWrapper<Physical.Workbook.WorksheetsLocalType.WorksheetLocalType>)sheet).FfsXmlSet)
                {
                    // The raw worksheet elements are searched by the helper for references the
                    // object model does not expose.
                    _commonUtil.SearchWorksheet(worksheet);
                }

                // Search parameter cards

                foreach (var card in sheet.Cards.EnumerateAll())
                {
                    // Only parameter cards are inspected; other card kinds hold no parameter id
                    // here.
                    if (card is ParameterCard param)
                    {
                        var replacement = OnParameterFound(param.ParameterId);
                        if (replacement != null)
                        {
                            param.ChangeParameter(replacement.ParameterName);
                        }
                    }
                }

                // Search sheet formatting

                SearchStyleFormatProviderGroup(sheet.Formatting);

                // Search fields

                foreach (var field in sheet.Fields)
                {
                    // A field is raised twice: first by its own id, renamed through ChangeId, then
                    // by its column id, renamed through ChangeColumn; the second call uses the
                    // field's column id as it is read at that point.
                    var column = OnColumnFound(field.Id);
                    if (column != null)
                    {
                        field.ChangeId(column.DataSourceName, column.ColumnName);
                    }

                    // Both calls raise ColumnFound, so a handler sees two events for a field whose
                    // id and column id both name columns.
                    column = OnColumnFound(field.ColumnId);
                    if (column != null)
                    {
                        field.ChangeColumn(column.DataSourceName, column.ColumnName);
                    }

                    if (field.Filter != null)
                    {
                        _commonUtil.SearchFormattedTextBlock(field.Filter.QuickFilterTitle, out bool filterFlush);
                    }
                }
            }
        }

        private void SearchStyleFormatProviderGroup(IStyleFormatProviderGroup group)
        {
            if (group == null)
                return;

            foreach (var f in group.GetStyleFormatProviders())
            {
                // Format providers could be parameters instead!
                var param = OnParameterFound(f.FormatField);
                // OnParameterFound returns null unless the reference is a parameter, so a format
                // field is treated as either a parameter or a column, never both.
                if (param != null)
                {
                    f.FormatField = param.ReplacementId;
                    continue;
                }
                // Reached only when the field was not renamed as a parameter; a column rename
                // replaces the whole reference with the replacement id.
                var col = OnColumnFound(f.FormatField);
                if (col != null)
                {
                    f.FormatField = col.ReplacementId;
                }
            }
        }

        private void SearchWorksheetPane(Pane pane)
        {
            if (pane == null)
                return;

            bool paneFlush = false;

            // These nine mark attributes are the ones searched for encoded column references; an
            // attribute that is null is skipped.
            foreach (var attr in new IMarkAttribute[] { pane.Mark.Angle, pane.Mark.Color, pane.Mark.Detail, pane.Mark.Label, pane.Mark.Path, pane.Mark.Shape, pane.Mark.Size, pane.Mark.Text, pane.Mark.Tooltip })
            {
                if (attr != null)
                {
                    // The public collection is read-only, so it is cast to reach the mutable list
                    // underneath and replace entries in place.
                    var list = (ReadOnlyInternalMutableCollection<ColumnReferenceString>)attr.EncodedColumnReferences;

                    // Indexing instead of foreach allows each entry to be overwritten during the
                    // walk without invalidating an enumerator.
                    for (int i = 0; i < list.MutableCollection.Count; i++)
                    {
                        var col = OnColumnFound(list.MutableCollection[i]);
                        if (col != null)
                        {
                            list.MutableCollection[i] = col.ReplacementId;
                        }
                    }
                }
            }

            // Text, tooltip and label are each searched, and their flush flags are combined so the
            // mark is saved at most once.
            if (pane.Mark.Text != null)
            {
                _commonUtil.SearchFormattedTextBlock(pane.Mark.Text.Text, out bool flush);
                paneFlush |= flush;
            }
            if (pane.Mark.Tooltip != null)
            {
                _commonUtil.SearchFormattedTextBlock(pane.Mark.Tooltip.Content, out bool flush);
                paneFlush |= flush;
            }
            if (pane.Mark.Label != null)
            {
                _commonUtil.SearchFormattedTextBlock(pane.Mark.Label.Text, out bool flush);
                paneFlush |= flush;
            }

            // The shape name on the mark is raised as a shape reference, and the setter writes the
            // replacement straight back to the mark.
            if (pane.Mark.Shape != null)
            {
                DetectShape(pane.Mark.Shape.ShapeName, v => pane.Mark.Shape.ShapeName = v);
            }

            // Saving only when some text changed avoids rewriting marks that stayed the same;
            // shape and encoding changes above do not set this flag.
            if (paneFlush)
            {
                pane.Mark.Save();
            }
        }

        #region Back compat

        /// <summary>
        /// These explicit members let the helper call the private detection logic through the
        /// interface while keeping it off the public surface of the class.
        /// </summary>
        DependencySearchOptions ICommonDependencySearch.Options => Options;
        void ICommonDependencySearch.DetectAction(string value, Action<string> setter) => DetectAction(value, setter);
        void ICommonDependencySearch.DetectDataSource(string value, Action<string> setter, DataSourceColumnDetectionMode detection, DataSourceColumnFoundMode found) => DetectDataSource(value, setter, detection, found);
        ColumnReferenceString ICommonDependencySearch.DetectColumn(string value, Action<string> setter, DataSourceColumnDetectionMode detection, DataSourceColumnFoundMode found) => DetectColumn(value, setter, detection, found);
        void ICommonDependencySearch.DetectParameter(string value, Action<string> setter, DataSourceColumnDetectionMode detection) => DetectParameter(value, setter, detection);

        private ReplacementAction OnActionFound(string actionName)
        {
            // Nothing is raised when no handler is attached or the name is empty, and null is
            // returned.
            if (ActionFound != null && !string.IsNullOrEmpty(actionName))
            {
                // The action is looked up by name only when a workbook is pushed; otherwise the
                // args carry a null action and just the name.
                var e = new ActionFoundEventArgs(_context.WorkbookFile?.Actions.FindByName(actionName), actionName, _context);

                ActionFound(this, e);

                // A replacement equal to the original under the case-sensitive comparer counts as
                // no change, so null is returned and callers leave the value alone.
                if (e.ReplacementActionName != null && !SeldavexConstants.CaseSensitiveStringComparer.Equals(e.ReplacementActionName, actionName))
                {
                    return new ReplacementAction(e.ReplacementActionName);
                }
            }
            return null;
        }

        private void DetectAction(string value, Action<string> setter)
        {
            // The setter is checked before the listener test, so a null setter always throws, even
            // with no handler attached.
            if (setter == null)
                throw new ArgumentNullException(nameof(setter));
            if (ActionFound == null)
                return;
            if (string.IsNullOrEmpty(value))
                return;

            // Brackets are stripped before raising, so handlers see the bare name, for example
            // [Filter 1] raises Filter 1.
            value = value.UnwrapSquareBrackets();

            var replacement = OnActionFound(value);
            if (replacement != null)
            {
                // The replacement is wrapped back in brackets to keep the form the value was
                // stored in.
                setter(replacement.ActionName.WrapWithSquareBrackets());
            }
        }

        /// <summary>
        /// Raises ColumnFound and, for references naming a data source, DataSourceFound, then
        /// merges both answers into one replacement; null means nothing changed.
        /// </summary>
        private ReplacementColumn OnColumnFound(ColumnReferenceString id, bool skipDataSourceFound = false)
        {
            ReplacementColumn replaceColumn = null;

            // Either event is enough to proceed, because a data source handler can rename the data
            // source part of a column reference.
            if (ColumnFound != null || DataSourceFound != null)
            {
                // Invalid references and parameter references are ignored; parameters are raised
                // by OnParameterFound instead.
                if (id.IsValid && !id.IsParameter)
                {
                    string replaceColName = null;
                    string replaceDataSourceName = null;

                    if (ColumnFound != null)
                    {
                        // A reference with no data source name is taken to belong to the data
                        // source in the current context.
                        string dataSourceName = id.DataSourceName != string.Empty ? id.DataSourceName : _context.DataSourceName;
                        string columnName = id.ColumnName;

                        ColumnBase col = null;

                        // The column is resolved first from the pushed workbook's data source,
                        // looked up by name.
                        if (_context.WorkbookFile != null)
                        {
                            var dataSource = _context.WorkbookFile.DataSources.FindByName(dataSourceName);
                            if (dataSource != null)
                            {
                                col = dataSource.KnownColumns.FindByName(columnName);
                            }
                        }

                        WorksheetField field = null;

                        // When that fails and the current sheet is a worksheet, a field matching
                        // both names exactly, compared ordinally, supplies the column and is
                        // passed to handlers.
                        if (col == null && _context.Sheet is Worksheet ws)
                        {
                            field = ws.Fields.FirstOrDefault(x => x.Id.DataSourceName.Equals(dataSourceName, StringComparison.Ordinal) && x.Id.ColumnName.Equals(columnName, StringComparison.Ordinal));
                            col = field?.Column;
                        }

                        // As a last resort, column instances of the current data source are
                        // scanned; an instance whose name matches the bracketed column name points
                        // to the real column.
                        if (col == null && _context.DataSource != null)
                        {
                            foreach (var source in ((IFfsXmlWrapper<Physical.WorkbookDataSources.DataSourceLocalType>)_context.DataSource).FfsXmlSet)
                            {
                                if (source.ColumnInstance == null) continue;
                                foreach (var instance in source.ColumnInstance)
                                {
                                    // For example a reference to Region matches an instance named
                                    // [Region], and that instance's column value, unbracketed, is
                                    // then looked up in known columns.
                                    if (instance.Name.ContainsValue(columnName.WrapWithSquareBrackets(), SeldavexConstants.CaseSensitiveStringComparer))
                                    {
                                        // The break leaves only the instance loop; later raw
                                        // elements of the data source are still scanned and can
                                        // overwrite col.
                                        col = _context.DataSource.KnownColumns.FindByName(instance.Column.DefaultNonEmptyValue().UnwrapSquareBrackets());
                                        break;
                                    }
                                }
                            }
                        }

                        // The event is raised even when no column was resolved, with col and field
                        // left null.
                        var e = new ColumnFoundEventArgs(col, field, columnName, dataSourceName, _context);

                        ColumnFound(this, e);

                        // Unlike the other On methods, these values are not compared with the
                        // originals, so a handler that sets the same name still produces a
                        // replacement.
                        replaceDataSourceName = e.ReplacementDataSourceName;
                        replaceColName = e.ReplacementColumnName;
                    }
                    // Data source handlers are asked only when the reference names a data source;
                    // passing true stops OnDataSourceFound from raising ColumnFound again for the
                    // same reference.
                    if (DataSourceFound != null && !skipDataSourceFound && id.DataSourceName != string.Empty)
                    {
                        var dataSrcId = id.ToDataSourceReferenceString();

                        // A data source handler's answer overrides any data source name set by the
                        // column handler.
                        var replacement = OnDataSourceFound(dataSrcId, true);
                        if (replacement != null)
                        {
                            replaceDataSourceName = replacement.DataSourceName;
                        }
                    }

                    if (replaceColName != null || replaceDataSourceName != null)
                    {
                        var newId = id;

                        // The data source part is rewritten only when the reference had one, while
                        // the replacement still reports the new data source name through the
                        // coalesce below.
                        if (replaceDataSourceName != null && !string.IsNullOrEmpty(newId.DataSourceName))
                        {
                            newId = newId.ReplaceDataSourceName(newId.DataSourceName, replaceDataSourceName);
                        }
                        if (replaceColName != null)
                        {
                            newId = newId.ReplaceColumnName(newId.ColumnName, replaceColName);
                        }

                        // For example a column handler setting Revenue on a reference to Sales,
                        // with no data source handler, yields the reference with its column
                        // renamed and its original data source name.
                        replaceColumn = new ReplacementColumn(replaceDataSourceName ?? newId.DataSourceName, newId.ColumnName, newId);
                    }
                }
            }

            return replaceColumn;
        }

        private ColumnReferenceString DetectColumn(string value, Action<string> setter, DataSourceColumnDetectionMode mode = DataSourceColumnDetectionMode.Default, DataSourceColumnFoundMode found = DataSourceColumnFoundMode.DataSourceAndColumn)
        {
            if (setter == null)
                throw new ArgumentNullException(nameof(setter));

            // A null value returns the empty reference without calling the setter or raising
            // anything.
            var id = ColumnReferenceString.Empty;

            if (value == null)
                return id;

            // ColumnOnly mode suppresses DataSourceFound for each reference by passing the skip
            // flag down.
            bool skipDataSourceSearch = found == DataSourceColumnFoundMode.ColumnOnly;

            switch (mode)
            {
                // Each newline-separated line is parsed as its own reference; the setter is called
                // with the rejoined text even when no line changed, and the returned id is the one
                // from the last line.
                case DataSourceColumnDetectionMode.Multiline:
                    var lines = value.Split(new char[] { '\n' });
                    for (int i = 0; i < lines.Length; i++)
                    {
                        id = new ColumnReferenceString(lines[i], false);

                        var replacement = OnColumnFound(id, skipDataSourceSearch);
                        if (replacement != null)
                        {
                            lines[i] = replacement.ReplacementId.ToString();
                        }
                    }
                    setter(string.Join("\n", lines));
                    break;
                // Default and bracketed modes parse the whole value as one reference and write
                // back the full replacement id.
                case DataSourceColumnDetectionMode.Default:
                case DataSourceColumnDetectionMode.NameWithBrackets:
                    id = new ColumnReferenceString(value, false);

                    var tempReplacement = OnColumnFound(id, skipDataSourceSearch);
                    if (tempReplacement != null)
                    {
                        setter(tempReplacement.ReplacementId.ToString());
                    }
                    break;
                // NameOnly treats the value as a bare column name and writes back only the new
                // column name, so the stored form stays unbracketed.
                case DataSourceColumnDetectionMode.NameOnly:
                    id = ColumnReferenceString.Column(value, false);

                    var resultReplacement = OnColumnFound(id, skipDataSourceSearch);
                    if (resultReplacement != null)
                    {
                        setter(resultReplacement.ReplacementId.ColumnName);
                    }
                    break;
                default:
                    throw new InvalidOperationException("Mode not supported. Mode: " + mode.ToString());
            }

            // The parsed id is returned whether or not a replacement was made, so callers can
            // learn what was referenced.
            return id;
        }

        private ReplacementDataSource OnDataSourceFound(DataSourceReferenceString id, bool skipColumnFound = false)
        {
            ReplacementDataSource replaceDs = null;

            // Mirrors OnColumnFound with the roles swapped: a column handler can rename the column
            // part of a data source reference.
            if (DataSourceFound != null || ColumnFound != null)
            {
                if (id.IsValid && !id.IsParameter)
                {
                    string replaceColName = null;
                    string replaceDsName = null;

                    // The data source is looked up only when a workbook is pushed; otherwise
                    // handlers receive a null data source.
                    var ds = _context.WorkbookFile != null ? _context.WorkbookFile.DataSources.FindByName(id.DataSourceName) : null;

                    // ColumnFound is raised only for references with a column part, and true is
                    // passed so OnColumnFound does not raise DataSourceFound a second time.
                    if (ColumnFound != null && !skipColumnFound && id.ColumnName != string.Empty)
                    {
                        var colId = id.ToColumnReferenceString();

                        // Only the column name of that replacement is kept; its data source part
                        // is decided by the data source handler below.
                        var replacement = OnColumnFound(colId, true);
                        if (replacement != null)
                        {
                            replaceColName = replacement.ColumnName;
                        }
                    }

                    if (DataSourceFound != null)
                    {
                        var e = new DataSourceFoundEventArgs(ds, id.DataSourceName, _context);

                        DataSourceFound(this, e);

                        // A replacement equal to the original name under the case-sensitive
                        // comparer is ignored.
                        if (e.ReplacementDataSourceName != null && !SeldavexConstants.CaseSensitiveStringComparer.Equals(e.ReplacementDataSourceName, id.DataSourceName))
                        {
                            replaceDsName = e.ReplacementDataSourceName;
                        }
                    }

                    if (replaceColName != null || replaceDsName != null)
                    {
                        var newId = id;

                        // The data source name is swapped first, so the column rebuild below
                        // starts from the renamed reference.
                        if (replaceDsName != null)
                        {
                            newId = newId.ReplaceDataSourceName(newId.DataSourceName, replaceDsName);
                        }

                        // A new reference is built to change the column, keeping the quoting and
                        // suffix of the original.
                        if (replaceColName != null && !string.IsNullOrEmpty(newId.ColumnName))
                        {
                            newId = new DataSourceReferenceString(newId.DataSourceName, replaceColName, newId.IsQuoted, newId.Suffix, newId.HasSuffix);
                        }

                        // The replacement carries the final data source name and the full
                        // rewritten reference for callers that write back either form.
                        replaceDs = new ReplacementDataSource(newId.DataSourceName, newId);
                    }
                }
            }

            return replaceDs;
        }

        private void DetectDataSource(string value, Action<string> setter, DataSourceColumnDetectionMode detection = DataSourceColumnDetectionMode.Default, DataSourceColumnFoundMode found = DataSourceColumnFoundMode.DataSourceAndColumn)
        {
            if (setter == null)
                throw new ArgumentNullException(nameof(setter));

            // Both events can change a data source reference, so the method returns only when
            // neither has a handler.
            if (DataSourceFound == null && ColumnFound == null)
                return;

            if (value == null)
                return;

            // DataSourceOnly mode suppresses ColumnFound for the column part of each reference.
            bool skipColumnSearch = found == DataSourceColumnFoundMode.DataSourceOnly;

            switch (detection)
            {
                // As in DetectColumn, multiline values are split on newlines, each line is handled
                // separately, and the rejoined text is always passed to the setter.
                case DataSourceColumnDetectionMode.Multiline:
                    var lines = value.Split(new char[] { '\n' });
                    for (int i = 0; i < lines.Length; i++)
                    {
                        var id = new DataSourceReferenceString(lines[i]);

                        var replacement = OnDataSourceFound(id, skipColumnSearch);
                        if (replacement != null)
                        {
                            lines[i] = replacement.ReplacementId.ToString();
                        }
                    }
                    // Lines without a replacement are rejoined unchanged.
                    setter(string.Join("\n", lines));
                    break;
                case DataSourceColumnDetectionMode.Default:
                case DataSourceColumnDetectionMode.NameWithBrackets:
                    var tempId = new DataSourceReferenceString(value);

                    var tempReplacement = OnDataSourceFound(tempId, skipColumnSearch);
                    if (tempReplacement != null)
                    {
                        setter(tempReplacement.ReplacementId.ToString());
                    }
                    break;
                // NameOnly builds the reference from a bare name and writes back only the new data
                // source name.
                case DataSourceColumnDetectionMode.NameOnly:
                    tempId = DataSourceReferenceString.DataSource(value);

                    var resultReplacement = OnDataSourceFound(tempId, skipColumnSearch);
                    if (resultReplacement != null)
                    {
                        setter(resultReplacement.ReplacementId.DataSourceName);
                    }
                    break;
                default:
                    throw new InvalidOperationException("Mode not supported. Mode: " + detection.ToString());
            }
        }

        private ReplacementParameter OnParameterFound(ColumnReferenceString id)
        {
            // Only references flagged as parameters are raised; column references return null
            // here.
            if (ParameterFound != null && id.IsParameter)
            {
                // The parameter is looked up in the pushed workbook first, then in the pushed data
                // source file, so handlers get the object when either is known.
                var param = _context.WorkbookFile != null ? _context.WorkbookFile.Parameters.FindByName(id.ColumnName) : null;
                if (param == null)
                {
                    // When neither file is pushed, handlers get a null parameter and only its
                    // name.
                    param = _context.DataSourceFile != null ? _context.DataSourceFile.Parameters.FindByName(id.ColumnName) : null;
                }
                var e = new ParameterFoundEventArgs(param, id.ColumnName, _context);

                ParameterFound(this, e);

                // Names are compared ordinally, and an unchanged name counts as no replacement.
                if (e.ReplacementParameterName != null && !string.Equals(e.ReplacementParameterName, id.ColumnName, StringComparison.Ordinal))
                {
                    // The parameter name inside the reference is swapped, keeping the rest of the
                    // reference as it was.
                    var newId = id.ReplaceParameterName(id.ColumnName, e.ReplacementParameterName);
                    return new ReplacementParameter(e.ReplacementParameterName, newId);
                }
            }
            return null;
        }

        private void DetectParameter(string value, Action<string> setter, DataSourceColumnDetectionMode mode = DataSourceColumnDetectionMode.Default)
        {
            if (setter == null)
                throw new ArgumentNullException(nameof(setter));

            if (ParameterFound == null)
                return;

            if (value == null)
                return;

            // Multiline and Default parse values as general references, so only lines already
            // marked as parameters are raised.
            switch (mode)
            {
                case DataSourceColumnDetectionMode.Multiline:
                    var lines = value.Split(new char[] { '\n' });
                    for (int i = 0; i < lines.Length; i++)
                    {
                        var id = new ColumnReferenceString(lines[i], false);

                        var replacement = OnParameterFound(id);
                        if (replacement != null)
                        {
                            lines[i] = replacement.ReplacementId.ToString();
                        }
                    }
                    setter(string.Join("\n", lines));
                    break;
                // In Default mode the whole value must parse as a parameter reference; anything
                // else is left as it is.
                case DataSourceColumnDetectionMode.Default:
                    var tempId = new ColumnReferenceString(value, false);

                    var tempReplacement = OnParameterFound(tempId);
                    if (tempReplacement != null)
                    {
                        setter(tempReplacement.ReplacementId.ToString());
                        break;
                    }
                    break;
                case DataSourceColumnDetectionMode.NameOnly:
                    tempId = ColumnReferenceString.Parameter(value);

                    var resultReplacement = OnParameterFound(tempId);
                    if (resultReplacement != null)
                    {
                        setter(resultReplacement.ReplacementId.ColumnName);
                    }
                    break;
                // NameWithBrackets strips brackets before building the parameter reference and
                // adds them back to the new name, so Param 1 in brackets is written back in
                // brackets.
                case DataSourceColumnDetectionMode.NameWithBrackets:
                    tempId = ColumnReferenceString.Parameter(value.UnwrapSquareBrackets());

                    var wrapReplacement = OnParameterFound(tempId);
                    if (wrapReplacement != null)
                    {
                        setter(wrapReplacement.ReplacementId.ColumnName.WrapWithSquareBrackets());
                    }
                    break;
                default:
                    throw new InvalidOperationException("Mode not supported. Mode: " + mode.ToString());
            }
        }

        private ReplacementShape OnShapeFound(string shapeName)
        {
            // Empty names and a missing handler both give null without raising.
            if (ShapeFound != null && !string.IsNullOrEmpty(shapeName))
            {
                // The shape is looked up by name in the pushed workbook's shape collection, or
                // null when no workbook is pushed.
                var e = new ShapeFoundEventArgs(_context.WorkbookFile != null ? _context.WorkbookFile.Shapes[shapeName] : null, shapeName, _context);

                ShapeFound(this, e);

                // A replacement equal to the original under the case-sensitive comparer counts as
                // no change.
                if (e.ReplacementShapeName != null && !SeldavexConstants.CaseSensitiveStringComparer.Equals(e.ReplacementShapeName, shapeName))
                {
                    return new ReplacementShape(e.ReplacementShapeName);
                }
            }
            return null;
        }

        private void DetectShape(string value, Action<string> setter)
        {
            if (setter == null)
                throw new ArgumentNullException(nameof(setter));
            if (ShapeFound == null)
                return;
            // Empty values return before OnShapeFound, which ignores them anyway.
            if (string.IsNullOrEmpty(value))
                return;

            var replacement = OnShapeFound(value);
            if (replacement != null)
            {
                // The bare replacement name is written, with no brackets, since shape values are
                // raised without unwrapping.
                setter(replacement.ShapeName);
            }
        }
        #endregion

        #region Event Args

        /// <summary>
        /// Provides information about a search event.
        /// </summary>
        public abstract class SearchResultEventArgs : EventArgs
        {
            /// <summary>
            /// Every result carries the shared context object, so handlers read the workbook, data
            /// source and sheet current when the reference was found.
            /// </summary>
            protected SearchResultEventArgs(DependencySearchResultContext context)
            {
                if (context == null)
                    throw new ArgumentNullException(nameof(context));

                Context = context;
            }

            /// <summary>
            /// Gets the search context at the time the result was found.
            /// </summary>
            public DependencySearchResultContext Context { get; }
        }

        /// <summary>
        /// Provides information about a parameter reference that has been discovered in a search.
        /// </summary>
        public sealed class ParameterFoundEventArgs : SearchResultEventArgs
        {
            public ParameterFoundEventArgs(Parameters.Parameter parameter, string parameterName, DependencySearchResultContext context)
                : base(context)
            {
                if (parameterName == null)
                    throw new ArgumentNullException(nameof(parameterName));
                // When an object is supplied its name must match the given name exactly, so
                // handlers can rely on both agreeing.
                if (parameter != null && parameter.Name != parameterName)
                    throw new ArgumentException("parameter name must match", nameof(parameterName));

                Parameter = parameter;
                ParameterName = parameterName;
            }

            /// <summary>
            /// Gets the referenced parameter.
            /// </summary>
            public Parameters.Parameter Parameter { get; }
            /// <summary>
            /// Gets the referenced parameter name.
            /// </summary>
            public string ParameterName { get; }

            /// <summary>
            /// Gets or sets the replacement parameter name. If left as <c>null</c>, the original name will be kept.
            /// </summary>
            public string ReplacementParameterName { get; set; }
        }

        /// <summary>
        /// Provides information about a column reference that has been discovered in a search.
        /// </summary>
        public sealed class ColumnFoundEventArgs : SearchResultEventArgs
        {
            /// <summary>
            /// Unlike the other args types, this constructor checks neither name, and the column
            /// and field may both be null when nothing was resolved.
            /// </summary>
            public ColumnFoundEventArgs(ColumnBase column, WorksheetField worksheetField, string columnName, string dataSourceName, DependencySearchResultContext context)
                : base(context)
            {
                ColumnName = columnName;
                DataSourceName = dataSourceName;
                Column = column;
                WorksheetField = worksheetField;
            }

            /// <summary>
            /// Gets the referenced column, if the resolved workbook was available. It can return a column reference
            /// if it exists on a shelf but not in a data source's columns.
            /// </summary>
            public ColumnBase Column { get; }

            /// <summary>
            /// Gets the referenced worksheet-level field if available in the found context.
            /// </summary>
            public WorksheetField WorksheetField { get; }

            /// <summary>
            /// Gets the referenced column name.
            /// </summary>
            public string ColumnName { get; }
            /// <summary>
            /// Gets the referenced data source name.
            /// </summary>
            public string DataSourceName { get; }

            /// <summary>
            /// Gets or sets the replacement data source name for the referenced column. This is used if renaming data
            /// sources. If left as <c>null</c>, the original data source name will be kept.
            /// </summary>
            public string ReplacementDataSourceName { get; set; }
            /// <summary>
            /// Gets or sets the replacement column name. If left as <c>null</c>, the original name will be kept.
            /// </summary>
            public string ReplacementColumnName { get; set; }
        }

        /// <summary>
        /// Provides information about a data source that has been discovered in a search.
        /// </summary>
        public sealed class DataSourceFoundEventArgs : SearchResultEventArgs
        {
            public DataSourceFoundEventArgs(DataSource dataSource, string dataSourceName, DependencySearchResultContext context)
                : base(context)
            {
                if (dataSourceName == null)
                    throw new ArgumentNullException(nameof(dataSourceName));
                // The data source object is optional, but when present its name must match the
                // reported name.
                if (dataSource != null && dataSource.Name != dataSourceName)
                    throw new ArgumentException("data source name must match", nameof(dataSourceName));

                DataSource = dataSource;
                DataSourceName = dataSourceName;
            }

            /// <summary>
            /// Gets the referenced data source, if the resolved workbook was available.
            /// </summary>
            public DataSource DataSource { get; }
            /// <summary>
            /// Gets the referenced data source name.
            /// </summary>
            public string DataSourceName { get; }

            /// <summary>
            /// Gets or sets the replacement data source name. If left as <c>null</c>, the original name will be kept.
            /// </summary>
            public string ReplacementDataSourceName { get; set; }
        }

        /// <summary>
        /// Provides information about a shape that has been discovered in a search.
        /// </summary>
        public sealed class ShapeFoundEventArgs : SearchResultEventArgs
        {
            public ShapeFoundEventArgs(Shape shape, string shapeName, DependencySearchResultContext context)
                : base(context)
            {
                if (shapeName == null)
                    throw new ArgumentNullException(nameof(shapeName));
                // The shape object is optional, but when present its name must match the reported
                // name.
                if (shape != null && shape.Name != shapeName)
                    throw new ArgumentException("shape name must match", nameof(shapeName));

                Shape = shape;
                ShapeName = shapeName;
            }

            /// <summary>
            /// Gets the referenced shape, if the resolved workbook was available.
            /// </summary>
            public Shape Shape { get; }

            /// <summary>
            /// Gets the referenced shape name.
            /// </summary>
            public string ShapeName { get; }

            /// <summary>
            /// Gets or sets the replacement shape name. If left as <c>null</c>, the original name will be kept.
            /// </summary>
            public string ReplacementShapeName { get; set; }
        }

        /// <summary>
        /// Provides information about an action dependency that has been discovered in a search.
        /// </summary>
        public sealed class ActionFoundEventArgs : SearchResultEventArgs
        {
            public ActionFoundEventArgs(Action action, string actionName, DependencySearchResultContext context)
                : base(context)
            {
                // The name is checked for null through Guard before the match check, so a null
                // name throws even when no action is supplied.
                ActionName = Guard.AgainstNull(actionName, nameof(actionName)); ;
                if (action != null && action.Name != actionName)
                    throw new ArgumentException("action name must match", nameof(actionName));

                Action = action;
            }

            /// <summary>
            /// Gets the referenced action, if the resolved workbook was available.
            /// </summary>
            public Action Action { get; }

            /// <summary>
            /// Gets the referenced action name.
            /// </summary>
            public string ActionName { get; }

            /// <summary>
            /// Gets or sets the replacement action name. If left as <c>null</c>, the original name will be kept.
            /// </summary>
            public string ReplacementActionName { get; set; }
        }

        #endregion
    }
}
