/*
 * Provides query helpers and part of the typed XML binding for worksheet elements of a workbook.
 * Each worksheet method is a lazy iterator that walks the worksheet's Table collection down
 * through nested child lists (views, annotations, mark labels, panes, filters and sorts) and skips
 * any level whose list is null. FindWindows instead climbs to the parent workbook and matches its
 * windows against this worksheet's names. The nested TableLocalType binds 22 child element names
 * of a table element to typed lists. Its static constructor calls BuildElementDictionary and
 * builds an unordered content model, its instance constructor registers a fixed child order, and
 * each property getter creates its backing list on first read while the setter clears, initializes
 * or replaces it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using global::Xml.Schema.Linq;
namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class Workbook : XTypedElement, IXMetaData, System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
{

        public partial class WorksheetsLocalType : XTypedElement, IXMetaData
        {

            public partial class WorksheetLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// Flattens every DataSourceDependencies entry under this worksheet's tables and
                /// their views, in document order: table by table, then view by view, then entry by
                /// entry. Nothing is read until the sequence is enumerated, and every enumeration
                /// walks the tree again. For example, with two tables where only the second has a
                /// view holding three dependencies, the result is exactly those three items.
                /// </summary>
                public IEnumerable<DataSourceDependencies> GetDataSourceDependencies()
                {
                    // A worksheet with no Table list ends the sequence empty instead of throwing;
                    // the same null-skip rule applies at each deeper level below.
                    if (Table != null)
                    {
                        foreach (var table in Table)
                        {
                            if (table.View != null)
                            {
                                foreach (var view in table.View)
                                {
                                    // A view without a DataSourceDependencies list contributes
                                    // nothing, and the loop moves on to the next view of the same
                                    // table.
                                    if (view.DataSourceDependencies != null)
                                    {
                                        foreach (var dataSourceDependency in view.DataSourceDependencies)
                                        {
                                            yield return dataSourceDependency;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                /// <summary>
                /// Keeps only the data sources whose Name reports ContainsValue for the given name
                /// under SeldavexConstants.CaseSensitiveStringComparer. GetDataSources() is called
                /// as soon as this method runs, but the Where filter is deferred, so each data
                /// source is tested only when the result is enumerated. The name argument is passed
                /// to every test unchanged, including a null or empty string.
                /// </summary>
                public IEnumerable<WorkbookDataSources.DataSourceLocalType> FindDataSourcesByName(string name)
                {
                    return GetDataSources().Where(x=>x.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer));
                }

                /// <summary>
                /// For Pages (viz levels of detail) in the Workbook, gets all Annotations
                /// associated with data points on the view.
                /// </summary>
                public IEnumerable<TableLocalType.AnnotationsLocalType.AnnotationLocalType> GetAllAnnotations()
                {
                    // Follows the path Table, then table.Annotations, then each annotations
                    // element's Annotation list. A null list at any of the three levels is
                    // skipped, so a table without annotations adds nothing and the other tables
                    // are still read.
                    if (Table != null)
                    {
                        foreach (var table in Table)
                        {
                            if (table.Annotations != null)
                            {
                                foreach (var annotations in table.Annotations)
                                {
                                    if (annotations.Annotation != null)
                                    {
                                        // Annotations come out grouped by table first and by
                                        // annotations element second, in the order those lists
                                        // hold them.
                                        foreach (var annotation in annotations.Annotation)
                                        {
                                            yield return annotation;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                /// <summary>
                /// For Pages (viz levels of detail) in the Workbook, gets all Mark Labels.
                /// </summary>
                public IEnumerable<TableLocalType.MarkLabelsLocalType.MarkLabelLocalType> GetAllMarkLabels()
                {
                    // Walks Table, then table.MarkLabels, then each element's MarkLabel list, with
                    // the same null-skip rule as the annotation walk. For example, two mark-labels
                    // elements with two and one labels yield three labels in that order.
                    if (Table != null)
                    {
                        foreach (var table in Table)
                        {
                            if (table.MarkLabels != null)
                            {
                                foreach (var markLabels in table.MarkLabels)
                                {
                                    if (markLabels.MarkLabel != null)
                                    {
                                        foreach (var markLabel in markLabels.MarkLabel)
                                        {
                                            yield return markLabel;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// For Pages (viz levels of detail) in the Workbook, gets all Panes.
                /// </summary>
                public IEnumerable<TableLocalType.PanesLocalType.PaneLocalType> GetAllPanes()
                {
                    // Walks Table, then table.Panes, then each panes element's Pane list, yielding
                    // panes grouped by table. A null at any level only skips that branch.
                    if (Table != null)
                    {
                        foreach (var table in Table)
                        {
                            if (table.Panes != null)
                            {
                                foreach (var panes in table.Panes)
                                {
                                    if (panes.Pane != null)
                                    {
                                        foreach (var pane in panes.Pane)
                                        {
                                            yield return pane;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                /// <summary>
                /// For Pages (viz levels of detail) in the Workbook, gets all SetFunctionGroupFilters 
                /// Also returns the nested GroupFilters.
                /// </summary>
              [System.Obsolete]
                public IEnumerable<SetFunctionGroupFilter> GetAllGroupFilters()
                {
                    // Walks each table and view and yields group filters from two sources: the
                    // GroupFilter lists of the view's Filter elements, then the GroupFilter lists
                    // of the view's ComputedSort elements. Each top-level group filter is followed
                    // at once by everything GetNestedGroupFilters(true) returns for it. For
                    // example, a view whose filter holds A and B and whose computed sort holds C
                    // yields A, A's nested filters, B, B's nested filters, then C and C's nested
                    // filters.
                    if (Table != null)
                    {
                        foreach (var table in Table)
                        {
                            if(table.View != null)
                            {
                                foreach (var view in table.View)
                                {
                                    if (view.Filter != null)
                                    {
                                        foreach (var filter in view.Filter)
                                        {
                                            // A filter with no GroupFilter list is skipped. Its
                                            // view is still processed, and that view's sorts are
                                            // read below.
                                            if (filter.GroupFilter != null)
                                            {
                                                foreach (var topGroupFilter in filter.GroupFilter)
                                                {
                                                    // The parent is yielded before its nested filters. A
                                                    // caller that stops early therefore has already seen
                                                    // every enclosing filter of the last item it
                                                    // received.
                                                    yield return topGroupFilter;
                                                    foreach(var groupFilter in topGroupFilter.GetNestedGroupFilters(true))
                                                    {
                                                        yield return groupFilter;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Sort elements are read inside the same view loop as filters,
                                    // so for each view its filter group filters are yielded before
                                    // its sort group filters. Only items that are ComputedSort are
                                    // read here; sort elements of any other type returned by
                                    // Sort() are skipped.
                                    var sortElements = view.Sort();
                                    // Sort() is called once for every view, including views whose
                                    // Filter list is null. A null result means the view adds
                                    // nothing more.
                                    if (sortElements!=null)
                                    {
                                        // OfType also drops null items in the sequence, so a null
                                        // entry returned by Sort() is skipped rather than
                                        // dereferenced.
                                        foreach (var computedSort in sortElements.OfType<ComputedSort>())
                                        {
                                            if (computedSort.GroupFilter != null)
                                            {
                                                foreach (var filter in computedSort.GroupFilter)
                                                {
                                                    // The same order rule holds as for filters: the top
                                                    // sort group filter comes first, then its nested
                                                    // ones.
                                                    yield return filter;
                                                    foreach (var groupFilter in filter.GetNestedGroupFilters(true))
                                                    {
                                                        yield return groupFilter;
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
                /// <summary>
                /// Gets Windows that this Worksheets Window elements reference.
                /// </summary>
                internal IEnumerable<Workbook.WindowsLocalType.WindowLocalType> FindWindows()
                {
                    // A worksheet for which FindParentWorkbook returns null yields no windows at
                    // all, rather than throwing.
                    var parentWorkBook = this.FindParentWorkbook();
                    if (parentWorkBook != null)
                    {
                        foreach (var windowsElement in parentWorkBook.Windows)
                        {
                            foreach (var window in windowsElement.Window)
                            {
                                // A window matches when any non-empty value from this worksheet's
                                // Name is found by window.Name.ContainsValue under the
                                // case-sensitive comparer. Any stops at the first hit, so a window
                                // is yielded at most once per occurrence in the list. For example,
                                // if this worksheet has names "A" and "B" and a window matches
                                // both, that window is yielded only once.
                                if (Name.NonEmptyAttributeValues().Any(wn => window.Name.ContainsValue(wn, SeldavexConstants.CaseSensitiveStringComparer)))
                                {
                                    yield return window;
                                }
                            }
                        }
                    }
                }

                public partial class TableLocalType : XTypedElement, IXMetaData, IStyleLocalTypeContainer<StylesheetStyle>
                {

                    /// <summary>
                    /// Each backing list starts as null and is created on first read of its
                    /// property, so an unread child list costs nothing. The attribute hides these
                    /// fields from the debugger, and the public properties are the only shown
                    /// access path.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<ViewLocalType> _viewElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle> _styleElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<PanesLocalType> _panesElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<MarkLayoutLocalType> _markLayoutElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<RowsLocalType> _rowsElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<ColsLocalType> _colsElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<TableCalcDensificationLocalType> _tableCalcDensificationElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<PagesLocalType> _pagesElements;

                    /// <summary>
                    /// Both join-lod fields hold WorkbookFields elements. They are told apart only
                    /// by the element name each list is bound to: join-lod-include-overrides here
                    /// and join-lod-exclude-overrides below.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<WorkbookFields> _joinLodIncludeOverridesElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<WorkbookFields> _joinLodExcludeOverridesElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<SubtotalsLocalType> _subtotalsElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<TableCalculationsLocalType> _tableCalculationsElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<ShowFullRangeLocalType> _showFullRangeElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<ExtendTimeSeriesLocalType> _extendTimeSeriesElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<ConsiderZerosEmptyLocalType> _considerZerosEmptyElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<PercentagesLocalType> _percentagesElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<MarkLabelsLocalType> _markLabelsElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<AnnotationsLocalType> _annotationsElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<PageTrailOptionsLocalType> _pageTrailOptionsElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<TrailOverridesLocalType> _trailOverridesElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<TooltipStyleLocalType> _tooltipStyleElements;

                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    FeatureFlag.XFeatureFlagTypedElementList<ForecastSpecificationLocalType> _forecastSpecificationElements;

                    /// <summary>
                    /// Static map from child element name to CLR type. It is shared by every
                    /// TableLocalType instance and is filled by BuildElementDictionary in the
                    /// static constructor.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, global::System.Type> localElementDictionary = new Dictionary<XName, global::System.Type>();

                    /// <summary>
                    /// Static, built once in the static constructor and shared by all instances. It
                    /// describes the allowed children as an unordered sequence.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static ContentModelEntity contentModel;

                    /// <summary>
                    /// Explicit conversion from a raw XElement. It delegates to
                    /// XTypedServices.ToXTypedElement with the LinqToXsdTypeManager.Instance type
                    /// manager, so the caller writes (TableLocalType)element.
                    /// </summary>
                    public static explicit operator TableLocalType(XElement xe)
                    {
                        return XTypedServices.ToXTypedElement<TableLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Runs once for the type, before the first instance or static member is used.
                    /// BuildElementDictionary runs before the content model is assigned.
                    /// </summary>
                    static TableLocalType()
                    {
                        BuildElementDictionary();
                        // Declares 22 children as an unordered sequence. Every name is in the
                        // empty namespace and every entry passes false as its second argument. The
                        // listing order matches the position numbers that the instance constructor
                        // registers, from view first to forecast-specification last.
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
					new UnorderedSequenceItemContentModelEntity(XName.Get("view", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("style", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("panes", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("mark-layout", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("rows", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("cols", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("table-calc-densification", ""), false), 
                    new UnorderedSequenceItemContentModelEntity(XName.Get("pages", ""), false),		
                    new UnorderedSequenceItemContentModelEntity(XName.Get("join-lod-include-overrides", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("join-lod-exclude-overrides", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("subtotals", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("table-calculations", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("show-full-range", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("extend-time-series", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("consider-zeros-empty", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("percentages", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("mark-labels", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("annotations", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("page-trail-options", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("trail-overrides", ""), false), 
					new UnorderedSequenceItemContentModelEntity(XName.Get("tooltip-style", ""), false), 
                    new UnorderedSequenceItemContentModelEntity(XName.Get("forecast-specification", ""), false),
});
                    }

                    /// <summary>
                    /// Registers positions 0 through 21 for the same 22 child names, in the same
                    /// order as the content model. For example, "view" gets 0, "pages" gets 7 and
                    /// "forecast-specification" gets 21. Adding a child element means adding it to
                    /// the field list, the content model and this sequence together.
                    /// </summary>
                    public TableLocalType()
                    {
                        RegisterChildElementOrder(XName.Get("view", ""), 0);
                        RegisterChildElementOrder(XName.Get("style", ""), 1);
                        RegisterChildElementOrder(XName.Get("panes", ""), 2);
                        RegisterChildElementOrder(XName.Get("mark-layout", ""), 3);
                        RegisterChildElementOrder(XName.Get("rows", ""), 4);
                        RegisterChildElementOrder(XName.Get("cols", ""), 5);
                        RegisterChildElementOrder(XName.Get("table-calc-densification", ""), 6);
                        RegisterChildElementOrder(XName.Get("pages", ""), 7);
                        RegisterChildElementOrder(XName.Get("join-lod-include-overrides", ""), 8);
                        RegisterChildElementOrder(XName.Get("join-lod-exclude-overrides", ""), 9);
                        RegisterChildElementOrder(XName.Get("subtotals", ""), 10);
                        RegisterChildElementOrder(XName.Get("table-calculations", ""), 11);
                        RegisterChildElementOrder(XName.Get("show-full-range", ""), 12);
                        RegisterChildElementOrder(XName.Get("extend-time-series", ""), 13);
                        RegisterChildElementOrder(XName.Get("consider-zeros-empty", ""), 14);
                        RegisterChildElementOrder(XName.Get("percentages", ""), 15);
                        RegisterChildElementOrder(XName.Get("mark-labels", ""), 16);
                        RegisterChildElementOrder(XName.Get("annotations", ""), 17);
                        RegisterChildElementOrder(XName.Get("page-trail-options", ""), 18);
                        RegisterChildElementOrder(XName.Get("trail-overrides", ""), 19);
                        RegisterChildElementOrder(XName.Get("tooltip-style", ""), 20);
                        RegisterChildElementOrder(XName.Get("forecast-specification", ""), 21);
                    }

                    /// <summary>
                    /// Typed list of the table's "view" children. All properties in this class
                    /// follow the same get and set pattern.
                    /// </summary>
                    public IList<ViewLocalType> View
                    {
                        get
                        {
                            // Lazy creation means the getter never returns null: the first read
                            // builds a list bound to this element and the "view" name. Callers
                            // such as the worksheet iterators can then enumerate it without a null
                            // check.
                            if (_viewElements == null)
                            {
                                _viewElements = new FeatureFlag.XFeatureFlagTypedElementList<ViewLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("view", ""));
                            }
                            return _viewElements;
                        }
                        set
                        {
                            // Assigning null clears the existing list and then drops the field.
                            // The next read then builds a fresh, empty list. Assigning null before
                            // any read does nothing.
                            if (value == null)
                            {
                                if (_viewElements != null)
                                {
                                    _viewElements.Clear();
                                    _viewElements = null;
                                }
                            }
                            else
                            {
                                // With no backing list yet, Initialize builds one bound to this
                                // element and name, starting from the given values.
                                if (_viewElements == null)
                                {
                                    _viewElements = FeatureFlag.XFeatureFlagTypedElementList<ViewLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("view", ""));
                                }
                                else
                                {
                                    // With an existing list, SetList puts the new values into the
                                    // same list object instead of replacing the field. A reference
                                    // to View obtained earlier keeps pointing at the object the
                                    // property uses.
                                    XTypedServices.SetList(_viewElements, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Typed list of "style" children holding StylesheetStyle entries. It uses the
                    /// same lazy get and the same three-way set as View: null clears, first
                    /// assignment initializes, later assignments go through SetList.
                    /// </summary>
                    public IList<StylesheetStyle> Style
                    {
                        get
                        {
                            // The first read creates the list, so Style is never null when read,
                            // even for a table without style elements.
                            if (_styleElements == null)
                            {
                                _styleElements = new FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle>(this, LinqToXsdTypeManager.Instance, XName.Get("style", ""));
                            }
                            return _styleElements;
                        }
                        set
                        {
                            // Setting Style to null clears the current list before dropping it; an
                            // unread property stays null until its next read.
                            if (value == null)
                            {
                                if (_styleElements != null)
                                {
                                    _styleElements.Clear();
                                    _styleElements = null;
                                }
                            }
                            else
                            {
                                if (_styleElements == null)
                                {
                                    _styleElements = FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("style", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList(_styleElements, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Typed list of the "panes" children that GetAllPanes walks. Since this getter
                    /// builds the list on demand, reading Panes never yields null; only the field
                    /// itself can be null.
                    /// </summary>
                    public IList<PanesLocalType> Panes
                    {
                        get
                        {
                            if (_panesElements == null)
                            {
                                _panesElements = new FeatureFlag.XFeatureFlagTypedElementList<PanesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("panes", ""));
                            }
                            return _panesElements;
                        }
                        set
                        {
                            // A null assignment clears and drops the panes list, so GetAllPanes
                            // then finds an empty list for this table.
                            if (value == null)
                            {
                                if (_panesElements != null)
                                {
                                    _panesElements.Clear();
                                    _panesElements = null;
                                }
                            }
                            else
                            {
                                if (_panesElements == null)
                                {
                                    _panesElements = FeatureFlag.XFeatureFlagTypedElementList<PanesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("panes", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList(_panesElements, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Typed list of "mark-layout" children, registered at position 3. It follows
                    /// the same lazy creation and null-clears setter as the properties above.
                    /// </summary>
                    public IList<MarkLayoutLocalType> MarkLayout
                    {
                        get
                        {
                            if (_markLayoutElements == null)
                            {
                                _markLayoutElements = new FeatureFlag.XFeatureFlagTypedElementList<MarkLayoutLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("mark-layout", ""));
                            }
                            return _markLayoutElements;
                        }
                        set
                        {
                            if (value == null)
                            {
                                if (_markLayoutElements != null)
                                {
                                    _markLayoutElements.Clear();
                                    _markLayoutElements = null;
                                }
                            }
                            else
                            {
                                if (_markLayoutElements == null)
                                {
                                    // On the first non-null assignment, Initialize creates the
                                    // mark-layout list from the given values.
                                    _markLayoutElements = FeatureFlag.XFeatureFlagTypedElementList<MarkLayoutLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("mark-layout", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList(_markLayoutElements, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Typed list of "rows" children, registered at position 4. A null assignment
                    /// clears and forgets the list, and the next read builds an empty one.
                    /// </summary>
                    public IList<RowsLocalType> Rows
                    {
                        get
                        {
                            if (_rowsElements == null)
                            {
                                _rowsElements = new FeatureFlag.XFeatureFlagTypedElementList<RowsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("rows", ""));
                            }
                            return _rowsElements;
                        }
                        set
                        {
                            if (value == null)
                            {
                                if (_rowsElements != null)
                                {
                                    _rowsElements.Clear();
                                    _rowsElements = null;
                                }
                            }
                            else
                            {
                                if (_rowsElements == null)
                                {
                                    // On the first non-null assignment, Initialize creates the
                                    // rows list bound to the "rows" name.
                                    _rowsElements = FeatureFlag.XFeatureFlagTypedElementList<RowsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("rows", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList(_rowsElements, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Typed list of "cols" children, registered at position 5, right after rows.
                    /// It uses the same get and set pattern.
                    /// </summary>
                    public IList<ColsLocalType> Cols
                    {
                        get
                        {
                            if (_colsElements == null)
                            {
                                _colsElements = new FeatureFlag.XFeatureFlagTypedElementList<ColsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("cols", ""));
                            }
                            return _colsElements;
                        }
                        set
                        {
                            if (value == null)
                            {
                                if (_colsElements != null)
                                {
                                    _colsElements.Clear();
                                    _colsElements = null;
                                }
                            }
                            else
                            {
                                if (_colsElements == null)
                                {
                                    _colsElements = FeatureFlag.XFeatureFlagTypedElementList<ColsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("cols", ""));
                                }
                                else
                                {
                                    // Later assignments go through SetList on the existing cols
                                    // list rather than replacing the field.
                                    XTypedServices.SetList(_colsElements, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Typed list of "table-calc-densification" children, registered at position 6.
                    /// Like every property here, reading it creates an empty list if none exists,
                    /// so it never returns null.
                    /// </summary>
                    public IList<TableCalcDensificationLocalType> TableCalcDensification
                    {
                        get
                        {
                            if (_tableCalcDensificationElements == null)
                            {
                                _tableCalcDensificationElements = new FeatureFlag.XFeatureFlagTypedElementList<TableCalcDensificationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("table-calc-densification", ""));
                            }
                            return _tableCalcDensificationElements;
                        }
                        set
                        {
                            // Clearing happens only when a list already exists; a null assignment
                            // before any read leaves the field null.
                            if (value == null)
                            {
                                if (_tableCalcDensificationElements != null)
                                {
                                    _tableCalcDensificationElements.Clear();
                                    _tableCalcDensificationElements = null;
                                }
                            }
                            else
                            {
                                if (_tableCalcDensificationElements == null)
                                {
                                    _tableCalcDensificationElements = FeatureFlag.XFeatureFlagTypedElementList<TableCalcDensificationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("table-calc-densification", ""));
                                }
                                else
                                {
                                    // Later non-null assignments reuse the existing list through
                                    // SetList, so earlier references to TableCalcDensification
                                    // stay valid.
                                    XTypedServices.SetList(_tableCalcDensificationElements, value);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
