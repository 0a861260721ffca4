/*
 * Gives typed, list-based access to an unqualified XML element named worksheet, its fifteen kinds
 * of child elements and its name attribute. Nested wrapper types cover the
 * datasource-dependencies, clear-sort, shelf-sort-deltas and current-page children, and the
 * clear-shelf-sorts and clear-shelf-sort-v2 elements inside shelf-sort-deltas. An XElement comes
 * in through an explicit cast, and each property lazily builds a feature-flag list wrapper bound
 * to this element and one child or attribute name. Each type builds its name-to-type dictionary
 * and content model once in a static constructor and hands them out through explicit IXMetaData
 * members.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    #pragma warning disable 1591

    /// <summary>
    /// Wraps the worksheet element. Each of the fifteen child lists and the name attribute list
    /// sits in a private field that starts null and is created on first read. The class also
    /// implements ISortOptionsElement. Its schema metadata is exposed only through explicit
    /// IXMetaData members, so that metadata can be reached only through an interface-typed
    /// reference.
    /// </summary>
    public class OneDeltaWorksheet : global::Xml.Schema.Linq.XTypedElement, ISortOptionsElement, global::Xml.Schema.Linq.IXMetaData
    {
        /// <summary>
        /// Backing store for DataSourceDependencies. It is null until the getter or a non-null
        /// setter first runs, and it goes back to null when the property is assigned null. Every
        /// other list field in this class follows the same lifecycle.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.DataSourceDependenciesLocalType> _dataSourceDependenciesElements;
        
        /// <summary>
        /// Columns and rows share the FlipboardTableColumns item type. Only the child name bound
        /// when the wrapper is created (columns or rows) tells the two lists apart.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlipboardTableColumns> _columnsElements;
        
        /// <summary>
        /// Same item type as the columns field but bound to the rows child name, so a mix-up
        /// between the two is invisible to the compiler.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlipboardTableColumns> _rowsElements;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlipboardFilterSettings> _filterElements;
        
        /// <summary>
        /// Item type is the nested ClearSortLocalType declared below, which carries only a column
        /// attribute.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.ClearSortLocalType> _clearSortElements;
        
        /// <summary>
        /// The four sort-kind lists (computed, manual, natural and alphabetic) each have their own
        /// field, item type and child name, and nothing in this class links them to one another.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ComputedSort> _computedSortElements;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ManualSort> _manualSortElements;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<NaturalSort> _naturalSortElements;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AlphabeticSort> _alphabeticSortElements;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlipboardAnnotations> _annotationsElements;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle> _styleElements;
        
        /// <summary>
        /// Item type is the nested ShelfSortDeltasLocalType, which itself holds three further child
        /// lists.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.ShelfSortDeltasLocalType> _shelfSortDeltasElements;
        
        /// <summary>
        /// Item type is the nested CurrentPageLocalType, which holds multibucket children.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.CurrentPageLocalType> _currentPageElements;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectionCollection> _selectionCollectionElements;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<HighlightSpecification> _highlightElements;
        
        /// <summary>
        /// The name attribute is kept as a list of string attribute wrappers rather than a single
        /// value. It follows the same lazy, null-until-read pattern as the element lists.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
        
        /// <summary>
        /// Shared by all instances. It maps each child element name to the type registered for it,
        /// is filled once by the static constructor, and is returned as-is through
        /// IXMetaData.LocalElementsDictionary.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Shared by all instances. It holds the unordered-sequence content model built in the
        /// static constructor, and GetContentModel returns it unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Turns a raw XElement into this wrapper through XTypedServices.ToXTypedElement, passing
        /// the shared type manager. The operator is explicit, so callers must write a cast; no
        /// implicit conversion from XElement exists.
        /// </summary>
        public static explicit operator OneDeltaWorksheet(System.Xml.Linq.XElement xe)
        {
            return  global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<OneDeltaWorksheet>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once, before the type is first used. The order of its steps matters: the dictionary
        /// must be allocated before BuildElementDictionary runs, because that method calls Add on
        /// the field and would throw a NullReferenceException on a null reference.
        /// </summary>
        static OneDeltaWorksheet()
        {
            localElementDictionary = new  System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            // Fills the dictionary that was just allocated. If this step threw, the type
            // initializer would fail, and every later use of OneDeltaWorksheet would raise
            // TypeInitializationException.
            BuildElementDictionary();
            // Lists the fifteen children in the same order as the indices the instance constructor
            // registers. The second argument is true exactly for filter, clear-sort,
            // computed-sort, manual-sort, natural-sort, alphabetic-sort and style, which are also
            // the names BuildElementDictionary maps to a concrete type; the other eight map to the
            // open IList<>. Keep the two tables in step when adding a child.
            contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("datasource-dependencies", ""), false),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("columns", ""), false),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("rows", ""), false),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("filter", ""), true),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("clear-sort", ""), true),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("computed-sort", ""), true),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("manual-sort", ""), true),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("natural-sort", ""), true),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("alphabetic-sort", ""), true),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("annotations", ""), false),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("style", ""), true),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("shelf-sort-deltas", ""), false),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("current-page", ""), false),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("selection-collection", ""), false),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("highlight", ""), false)});
        }
        
        /// <summary>
        /// Registers each child name on every new instance with an index from 0 to 14, in the same
        /// sequence as the content-model array. A new child needs a matching registration here, an
        /// item in the content model and an entry in BuildElementDictionary.
        /// </summary>
        public OneDeltaWorksheet()
        {
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("datasource-dependencies", ""), 0);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("columns", ""), 1);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("rows", ""), 2);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("filter", ""), 3);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("clear-sort", ""), 4);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("computed-sort", ""), 5);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("manual-sort", ""), 6);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("natural-sort", ""), 7);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("alphabetic-sort", ""), 8);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("annotations", ""), 9);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("style", ""), 10);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("shelf-sort-deltas", ""), 11);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("current-page", ""), 12);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("selection-collection", ""), 13);
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("highlight", ""), 14);
        }
        
        /// <summary>
        /// Typed view over the datasource-dependencies children. A read never returns null: the
        /// first read creates an empty wrapper tied to this element, the type manager and the child
        /// name, and later reads return that same cached object.
        /// </summary>
        public System.Collections.Generic.IList<OneDeltaWorksheet.DataSourceDependenciesLocalType> DataSourceDependencies
        {
            get
            {
                // The lazy check is not synchronized, so two threads reading a fresh instance at
                // once could each create a wrapper. The last one assigned is the one kept.
                if ((this._dataSourceDependenciesElements == null))
                {
                    this._dataSourceDependenciesElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.DataSourceDependenciesLocalType>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("datasource-dependencies", ""));
                }
                return this._dataSourceDependenciesElements;
            }
            // The setter has three cases. Null clears and forgets the wrapper; a list with no
            // cached wrapper builds one from it; a list with a cached wrapper is copied into that
            // existing wrapper.
            set
            {
                if ((value == null))
                {
                    if ((this._dataSourceDependenciesElements != null))
                    {
                        // The wrapper is cleared before the field is nulled, because the other
                        // order would lose the only reference through which it can be cleared. For
                        // example, with two children cached, assigning null calls Clear() and
                        // drops the wrapper, and the next read builds a fresh empty one rather
                        // than returning null.
                        this._dataSourceDependenciesElements.Clear();
                        this._dataSourceDependenciesElements = null;
                    }
                }
                else
                {
                    if ((this._dataSourceDependenciesElements == null))
                    {
                        // First assignment when no wrapper is cached. Initialize builds a wrapper
                        // from the supplied items, bound to the same element, type manager and
                        // child name the getter would use.
                        this._dataSourceDependenciesElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.DataSourceDependenciesLocalType>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("datasource-dependencies", ""));
                    }
                    else
                    {
                        // A wrapper already exists, so it is kept and SetList receives the new
                        // items. The field is not reassigned, so a reference a caller got from an
                        // earlier read still points at the object behind the property.
                        global::Xml.Schema.Linq.XTypedServices.SetList<OneDeltaWorksheet.DataSourceDependenciesLocalType>(this._dataSourceDependenciesElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lazy get and three-way set as DataSourceDependencies, here over the columns
        /// children. The content model passes false for columns, and the dictionary maps that name
        /// to IList&lt;&gt;.
        /// </summary>
        public System.Collections.Generic.IList<FlipboardTableColumns> Columns
        {
            get
            {
                if ((this._columnsElements == null))
                {
                    this._columnsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlipboardTableColumns>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("columns", ""));
                }
                return this._columnsElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._columnsElements != null))
                    {
                        this._columnsElements.Clear();
                        this._columnsElements = null;
                    }
                }
                else
                {
                    if ((this._columnsElements == null))
                    {
                        this._columnsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlipboardTableColumns>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("columns", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FlipboardTableColumns>(this._columnsElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern over the rows children, with FlipboardTableColumns as the item type, just
        /// like Columns. The compiler cannot catch a swapped child name in this getter or setter,
        /// because both lists share one item type.
        /// </summary>
        public System.Collections.Generic.IList<FlipboardTableColumns> Rows
        {
            get
            {
                if ((this._rowsElements == null))
                {
                    this._rowsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlipboardTableColumns>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("rows", ""));
                }
                return this._rowsElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._rowsElements != null))
                    {
                        this._rowsElements.Clear();
                        this._rowsElements = null;
                    }
                }
                else
                {
                    if ((this._rowsElements == null))
                    {
                        this._rowsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlipboardTableColumns>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("rows", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FlipboardTableColumns>(this._rowsElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of filter children typed as FlipboardFilterSettings. Filter is the first of the
        /// seven names that have true in the content model and a concrete type in the dictionary.
        /// </summary>
        public System.Collections.Generic.IList<FlipboardFilterSettings> Filter
        {
            get
            {
                if ((this._filterElements == null))
                {
                    this._filterElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlipboardFilterSettings>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("filter", ""));
                }
                return this._filterElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._filterElements != null))
                    {
                        this._filterElements.Clear();
                        this._filterElements = null;
                    }
                }
                else
                {
                    if ((this._filterElements == null))
                    {
                        this._filterElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlipboardFilterSettings>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("filter", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FlipboardFilterSettings>(this._filterElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of clear-sort children. Each item is the nested ClearSortLocalType, whose only
        /// member is a column attribute list.
        /// </summary>
        public System.Collections.Generic.IList<OneDeltaWorksheet.ClearSortLocalType> ClearSort
        {
            get
            {
                if ((this._clearSortElements == null))
                {
                    this._clearSortElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.ClearSortLocalType>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("clear-sort", ""));
                }
                return this._clearSortElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._clearSortElements != null))
                    {
                        this._clearSortElements.Clear();
                        this._clearSortElements = null;
                    }
                }
                else
                {
                    if ((this._clearSortElements == null))
                    {
                        this._clearSortElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.ClearSortLocalType>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("clear-sort", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<OneDeltaWorksheet.ClearSortLocalType>(this._clearSortElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of computed-sort children. The property has the same name as its item type, which
        /// C# allows; inside this class, member access such as this.ComputedSort selects the
        /// property.
        /// </summary>
        public System.Collections.Generic.IList<ComputedSort> ComputedSort
        {
            get
            {
                if ((this._computedSortElements == null))
                {
                    this._computedSortElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ComputedSort>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("computed-sort", ""));
                }
                return this._computedSortElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._computedSortElements != null))
                    {
                        this._computedSortElements.Clear();
                        this._computedSortElements = null;
                    }
                }
                else
                {
                    if ((this._computedSortElements == null))
                    {
                        this._computedSortElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ComputedSort>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("computed-sort", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<ComputedSort>(this._computedSortElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of manual-sort children. Like ComputedSort, NaturalSort and AlphabeticSort, the
        /// property shares its name with its item type.
        /// </summary>
        public System.Collections.Generic.IList<ManualSort> ManualSort
        {
            get
            {
                if ((this._manualSortElements == null))
                {
                    this._manualSortElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ManualSort>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("manual-sort", ""));
                }
                return this._manualSortElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._manualSortElements != null))
                    {
                        this._manualSortElements.Clear();
                        this._manualSortElements = null;
                    }
                }
                else
                {
                    if ((this._manualSortElements == null))
                    {
                        this._manualSortElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ManualSort>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("manual-sort", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<ManualSort>(this._manualSortElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of natural-sort children, with content-model flag true and dictionary type
        /// NaturalSort.
        /// </summary>
        public System.Collections.Generic.IList<NaturalSort> NaturalSort
        {
            get
            {
                if ((this._naturalSortElements == null))
                {
                    this._naturalSortElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<NaturalSort>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("natural-sort", ""));
                }
                return this._naturalSortElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._naturalSortElements != null))
                    {
                        this._naturalSortElements.Clear();
                        this._naturalSortElements = null;
                    }
                }
                else
                {
                    if ((this._naturalSortElements == null))
                    {
                        this._naturalSortElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<NaturalSort>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("natural-sort", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<NaturalSort>(this._naturalSortElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of alphabetic-sort children, registered at index 8. It is the last of the sort-kind
        /// children in registration order.
        /// </summary>
        public System.Collections.Generic.IList<AlphabeticSort> AlphabeticSort
        {
            get
            {
                if ((this._alphabeticSortElements == null))
                {
                    this._alphabeticSortElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AlphabeticSort>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("alphabetic-sort", ""));
                }
                return this._alphabeticSortElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._alphabeticSortElements != null))
                    {
                        this._alphabeticSortElements.Clear();
                        this._alphabeticSortElements = null;
                    }
                }
                else
                {
                    if ((this._alphabeticSortElements == null))
                    {
                        this._alphabeticSortElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AlphabeticSort>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("alphabetic-sort", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<AlphabeticSort>(this._alphabeticSortElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of annotations children typed FlipboardAnnotations. It has flag false and maps to
        /// the open IList&lt;&gt; in the dictionary, like the other list-mapped children.
        /// </summary>
        public System.Collections.Generic.IList<FlipboardAnnotations> Annotations
        {
            get
            {
                if ((this._annotationsElements == null))
                {
                    this._annotationsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlipboardAnnotations>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("annotations", ""));
                }
                return this._annotationsElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._annotationsElements != null))
                    {
                        this._annotationsElements.Clear();
                        this._annotationsElements = null;
                    }
                }
                else
                {
                    if ((this._annotationsElements == null))
                    {
                        this._annotationsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlipboardAnnotations>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("annotations", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<FlipboardAnnotations>(this._annotationsElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of style children typed StylesheetStyle. After alphabetic-sort, style is the only
        /// child with true in the content model and a concrete dictionary type.
        /// </summary>
        public System.Collections.Generic.IList<StylesheetStyle> Style
        {
            get
            {
                if ((this._styleElements == null))
                {
                    this._styleElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("style", ""));
                }
                return this._styleElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._styleElements != null))
                    {
                        this._styleElements.Clear();
                        this._styleElements = null;
                    }
                }
                else
                {
                    if ((this._styleElements == null))
                    {
                        this._styleElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("style", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<StylesheetStyle>(this._styleElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of shelf-sort-deltas children. Each item is the nested ShelfSortDeltasLocalType, so
        /// each entry opens a second level of lists for shelf-sorts,
        /// single-value-per-nest-shelf-sorts and clear-shelf-sorts.
        /// </summary>
        public System.Collections.Generic.IList<OneDeltaWorksheet.ShelfSortDeltasLocalType> ShelfSortDeltas
        {
            get
            {
                if ((this._shelfSortDeltasElements == null))
                {
                    this._shelfSortDeltasElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.ShelfSortDeltasLocalType>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("shelf-sort-deltas", ""));
                }
                return this._shelfSortDeltasElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._shelfSortDeltasElements != null))
                    {
                        this._shelfSortDeltasElements.Clear();
                        this._shelfSortDeltasElements = null;
                    }
                }
                else
                {
                    if ((this._shelfSortDeltasElements == null))
                    {
                        this._shelfSortDeltasElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.ShelfSortDeltasLocalType>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("shelf-sort-deltas", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<OneDeltaWorksheet.ShelfSortDeltasLocalType>(this._shelfSortDeltasElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of current-page children, each a nested CurrentPageLocalType, registered at index
        /// 12.
        /// </summary>
        public System.Collections.Generic.IList<OneDeltaWorksheet.CurrentPageLocalType> CurrentPage
        {
            get
            {
                if ((this._currentPageElements == null))
                {
                    this._currentPageElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.CurrentPageLocalType>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("current-page", ""));
                }
                return this._currentPageElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._currentPageElements != null))
                    {
                        this._currentPageElements.Clear();
                        this._currentPageElements = null;
                    }
                }
                else
                {
                    if ((this._currentPageElements == null))
                    {
                        this._currentPageElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.CurrentPageLocalType>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("current-page", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<OneDeltaWorksheet.CurrentPageLocalType>(this._currentPageElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of selection-collection children. The property and its item type share the name
        /// SelectionCollection.
        /// </summary>
        public System.Collections.Generic.IList<SelectionCollection> SelectionCollection
        {
            get
            {
                if ((this._selectionCollectionElements == null))
                {
                    this._selectionCollectionElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectionCollection>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("selection-collection", ""));
                }
                return this._selectionCollectionElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._selectionCollectionElements != null))
                    {
                        this._selectionCollectionElements.Clear();
                        this._selectionCollectionElements = null;
                    }
                }
                else
                {
                    if ((this._selectionCollectionElements == null))
                    {
                        this._selectionCollectionElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SelectionCollection>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("selection-collection", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<SelectionCollection>(this._selectionCollectionElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of highlight children typed HighlightSpecification, bound to the highlight child
        /// and registered at index 14, the last index.
        /// </summary>
        public System.Collections.Generic.IList<HighlightSpecification> Highlight
        {
            get
            {
                if ((this._highlightElements == null))
                {
                    this._highlightElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<HighlightSpecification>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("highlight", ""));
                }
                return this._highlightElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._highlightElements != null))
                    {
                        this._highlightElements.Clear();
                        this._highlightElements = null;
                    }
                }
                else
                {
                    if ((this._highlightElements == null))
                    {
                        this._highlightElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<HighlightSpecification>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("highlight", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList<HighlightSpecification>(this._highlightElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Exposes the concrete feature-flag attribute list type rather than IList, so callers see
        /// its specific members. The getter binds the wrapper to the name attribute with
        /// XmlTypeCode.String.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
        {
            get
            {
                if ((this._nameAttributes == null))
                {
                    // Unlike the element lists, attribute wrappers take no type manager. They take
                    // an XmlTypeCode instead, here String.
                    this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(((global::Xml.Schema.Linq.XTypedElement)(this)), System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._nameAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._nameAttributes != null))
                    {
                        this._nameAttributes.Clear();
                        this._nameAttributes = null;
                    }
                }
                else
                {
                    if ((this._nameAttributes == null))
                    {
                        // The attribute Initialize receives this directly, without the
                        // XTypedElement cast the element lists use. Since the class derives from
                        // XTypedElement, that cast would only be an upcast anyway.
                        this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else
                    {
                        // SetList is typed over XFeatureFlagTypedAttribute<string>, which is the
                        // item type of the attribute list, not over string itself.
                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gives the library the shared static dictionary object itself, not a copy. Any change
        /// made through this property is therefore seen by every instance.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// Reports the unqualified name worksheet, which differs from the class name. Code keyed by
        /// element name will use worksheet, not OneDeltaWorksheet.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                return System.Xml.Linq.XName.Get("worksheet", "");
            }
        }
        
        /// <summary>
        /// Every type in this file reports SchemaOrigin.Fragment.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Every wrapper in this file returns the same LinqToXsdTypeManager.Instance. The explicit
        /// casts and the element lists are also given this manager.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Produces a copy typed as OneDeltaWorksheet through XTypedServices.CloneXTypedElement.
        /// Each nested type overrides Clone the same way with its own type argument, so a copy
        /// keeps its concrete type.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<OneDeltaWorksheet>(this);
        }
        
        /// <summary>
        /// Called only from the static constructor, after the dictionary exists. Dictionary.Add
        /// throws on a duplicate key, so entering a child name twice would make the type
        /// initializer fail.
        /// </summary>
        private static void BuildElementDictionary()
        {
            // List-backed children map to the open generic IList<> rather than to their item type.
            // In this class, their item type appears only in the property that wraps them.
            localElementDictionary.Add(System.Xml.Linq.XName.Get("datasource-dependencies", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("columns", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("rows", ""), typeof(System.Collections.Generic.IList<>));
            // Filter is the first child mapped to a concrete type. The concrete entries match
            // exactly the content-model items flagged true.
            localElementDictionary.Add(System.Xml.Linq.XName.Get("filter", ""), typeof(FlipboardFilterSettings));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("clear-sort", ""), typeof(OneDeltaWorksheet.ClearSortLocalType));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("computed-sort", ""), typeof(ComputedSort));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("manual-sort", ""), typeof(ManualSort));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("natural-sort", ""), typeof(NaturalSort));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("alphabetic-sort", ""), typeof(AlphabeticSort));
            // Annotations returns to the open IList<> after the run of concrete sort types,
            // matching its false flag in the content model.
            localElementDictionary.Add(System.Xml.Linq.XName.Get("annotations", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("style", ""), typeof(StylesheetStyle));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("shelf-sort-deltas", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("current-page", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("selection-collection", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("highlight", ""), typeof(System.Collections.Generic.IList<>));
        }
        
        /// <summary>
        /// Returns the shared static model built in the static constructor, the same object for
        /// every instance.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return contentModel;
        }
        
        #region Nested type: DataSourceDependenciesLocalType
        /// <summary>
        /// Wraps one datasource-dependencies child. It holds lists of column and column-instance
        /// children plus a datasource attribute list, using the same lazy wrappers, static tables
        /// and metadata members as the outer class.
        /// </summary>
        public class DataSourceDependenciesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Column list field. It is null until first read or assignment and reset to null when
            /// Column is assigned null.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column> _columnElements;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnInstance> _columnInstanceElements;
            
            /// <summary>
            /// Backing store for the datasource attribute list, with the same lifecycle as the
            /// element list fields.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _dataSourceAttributes;
            
            /// <summary>
            /// This field is separate from the outer class's field of the same name, because a
            /// nested type has its own static state. Each type's tables therefore describe only its
            /// own children.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Converts an XElement into this nested wrapper with the shared type manager, in the
            /// same way as the outer cast.
            /// </summary>
            public static explicit operator DataSourceDependenciesLocalType(System.Xml.Linq.XElement xe)
            {
                return  global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataSourceDependenciesLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Follows the same ordering rule as the outer static constructor: allocate the
            /// dictionary, fill it, then build the model.
            /// </summary>
            static DataSourceDependenciesLocalType()
            {
                localElementDictionary = new  System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                // Both children are flagged true, and both map to concrete types (Column and
                // ColumnInstance) in the dictionary.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("column", ""), true),
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("column-instance", ""), true)});
            }
            
            /// <summary>
            /// Registers column at index 0 and column-instance at index 1, matching the
            /// content-model order.
            /// </summary>
            public DataSourceDependenciesLocalType()
            {
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("column", ""), 0);
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("column-instance", ""), 1);
            }
            
            /// <summary>
            /// Column list. A read returns a cached wrapper, and assigning null clears and drops
            /// it, as in the outer properties.
            /// </summary>
            public System.Collections.Generic.IList<Column> Column
            {
                get
                {
                    if ((this._columnElements == null))
                    {
                        this._columnElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("column", ""));
                    }
                    return this._columnElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._columnElements != null))
                        {
                            this._columnElements.Clear();
                            this._columnElements = null;
                        }
                    }
                    else
                    {
                        if ((this._columnElements == null))
                        {
                            this._columnElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("column", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Column>(this._columnElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// ColumnInstance list bound to the column-instance child name. The name must match the
            /// constructor and content-model strings exactly, because XName comparison is ordinal
            /// and case-sensitive.
            /// </summary>
            public System.Collections.Generic.IList<ColumnInstance> ColumnInstance
            {
                get
                {
                    if ((this._columnInstanceElements == null))
                    {
                        this._columnInstanceElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnInstance>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("column-instance", ""));
                    }
                    return this._columnInstanceElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._columnInstanceElements != null))
                        {
                            this._columnInstanceElements.Clear();
                            this._columnInstanceElements = null;
                        }
                    }
                    else
                    {
                        if ((this._columnInstanceElements == null))
                        {
                            this._columnInstanceElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnInstance>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("column-instance", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList<ColumnInstance>(this._columnInstanceElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// The datasource attribute held as a string attribute list. Its three-way setter
            /// mirrors the outer Name property.
            /// </summary>
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DataSource
            {
                get
                {
                    if ((this._dataSourceAttributes == null))
                    {
                        this._dataSourceAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(((global::Xml.Schema.Linq.XTypedElement)(this)), System.Xml.Linq.XName.Get("datasource", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._dataSourceAttributes;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._dataSourceAttributes != null))
                        {
                            this._dataSourceAttributes.Clear();
                            this._dataSourceAttributes = null;
                        }
                    }
                    else
                    {
                        if ((this._dataSourceAttributes == null))
                        {
                            this._dataSourceAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("datasource", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._dataSourceAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns this nested type's own dictionary with two entries, not the outer class's
            /// fifteen-entry one.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Reports datasource-dependencies, the same name the outer class binds its
            /// DataSourceDependencies list to.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    return System.Xml.Linq.XName.Get("datasource-dependencies", "");
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Copies this wrapper with its concrete nested type as the type argument.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DataSourceDependenciesLocalType>(this);
            }
            
            /// <summary>
            /// Adds two entries. Adding a child here without a content-model item and an order
            /// registration would leave the three tables out of step.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("column", ""), typeof(Column));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("column-instance", ""), typeof(ColumnInstance));
            }
            
            /// <summary>
            /// Returns the two-item model built in this type's static constructor.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }
        #endregion
        
        #region Nested type: ClearSortLocalType
        /// <summary>
        /// Wraps a clear-sort child, which carries only a column attribute. It declares no static
        /// dictionary or content model and registers no child order.
        /// </summary>
        public class ClearSortLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Here column is an attribute list, unlike DataSourceDependenciesLocalType.Column,
            /// which is a list of child elements.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _columnAttributes;
            
            /// <summary>
            /// Casts an XElement to this wrapper through the shared type manager.
            /// </summary>
            public static explicit operator ClearSortLocalType(System.Xml.Linq.XElement xe)
            {
                return  global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ClearSortLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Left empty because this type has no child elements to register.
            /// </summary>
            public ClearSortLocalType()
            {
            }
            
            /// <summary>
            /// String attribute list bound to column, with the usual lazy get and three-way set.
            /// </summary>
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Column
            {
                get
                {
                    if ((this._columnAttributes == null))
                    {
                        this._columnAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(((global::Xml.Schema.Linq.XTypedElement)(this)), System.Xml.Linq.XName.Get("column", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._columnAttributes;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._columnAttributes != null))
                        {
                            this._columnAttributes.Clear();
                            this._columnAttributes = null;
                        }
                    }
                    else
                    {
                        if ((this._columnAttributes == null))
                        {
                            this._columnAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("column", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._columnAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Reports clear-sort, matching the child name the outer ClearSort list binds to.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    return System.Xml.Linq.XName.Get("clear-sort", "");
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Copies this wrapper, keeping ClearSortLocalType as the result's concrete type.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ClearSortLocalType>(this);
            }
            
            /// <summary>
            /// Returns the library's shared ContentModelEntity.Default instead of a model of its
            /// own, because this type defines no child elements.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
        #endregion
        
        #region Nested type: ShelfSortDeltasLocalType
        /// <summary>
        /// Wraps shelf-sort-deltas, which has three list-valued children. The last of them,
        /// clear-shelf-sorts, is a nested type defined inside this one.
        /// </summary>
        public class ShelfSortDeltasLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Backing store for the shelf-sorts list, null until first read or assignment.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortListGShelfSorts> _shelfSortsElements;
            
            /// <summary>
            /// Backing store for the single-value-per-nest-shelf-sorts list, with the same
            /// lifecycle.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts> _singleValuePerNestShelfSortsElements;
            
            /// <summary>
            /// Backing store for the clear-shelf-sorts list, whose item type is nested one level
            /// deeper.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.ShelfSortDeltasLocalType.ClearShelfSortsLocalType> _clearShelfSortsElements;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts an XElement to this wrapper through the shared type manager.
            /// </summary>
            public static explicit operator ShelfSortDeltasLocalType(System.Xml.Linq.XElement xe)
            {
                return  global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ShelfSortDeltasLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs once per type, allocating and filling this type's own dictionary before
            /// building its three-item model.
            /// </summary>
            static ShelfSortDeltasLocalType()
            {
                localElementDictionary = new  System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                // All three items pass false, and BuildElementDictionary maps all three to
                // IList<>, so this type has no concrete dictionary entries.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("shelf-sorts", ""), false),
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("single-value-per-nest-shelf-sorts", ""), false),
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("clear-shelf-sorts", ""), false)});
            }
            
            /// <summary>
            /// Registers indices 0, 1 and 2 in the same sequence as the content-model array.
            /// </summary>
            public ShelfSortDeltasLocalType()
            {
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("shelf-sorts", ""), 0);
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("single-value-per-nest-shelf-sorts", ""), 1);
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("clear-shelf-sorts", ""), 2);
            }
            
            /// <summary>
            /// List of shelf-sorts children, with lazy creation on read and null assignment
            /// clearing the wrapper.
            /// </summary>
            public System.Collections.Generic.IList<ShelfSortListGShelfSorts> ShelfSorts
            {
                get
                {
                    if ((this._shelfSortsElements == null))
                    {
                        this._shelfSortsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortListGShelfSorts>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("shelf-sorts", ""));
                    }
                    return this._shelfSortsElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._shelfSortsElements != null))
                        {
                            this._shelfSortsElements.Clear();
                            this._shelfSortsElements = null;
                        }
                    }
                    else
                    {
                        if ((this._shelfSortsElements == null))
                        {
                            this._shelfSortsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortListGShelfSorts>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("shelf-sorts", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList<ShelfSortListGShelfSorts>(this._shelfSortsElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Bound to single-value-per-nest-shelf-sorts, the longest child name here. The string
            /// in the getter and in Initialize must match the constructor and content-model strings
            /// exactly, because XName comparison is case-sensitive.
            /// </summary>
            public System.Collections.Generic.IList<SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts> SingleValuePerNestShelfSorts
            {
                get
                {
                    if ((this._singleValuePerNestShelfSortsElements == null))
                    {
                        this._singleValuePerNestShelfSortsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("single-value-per-nest-shelf-sorts", ""));
                    }
                    return this._singleValuePerNestShelfSortsElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._singleValuePerNestShelfSortsElements != null))
                        {
                            this._singleValuePerNestShelfSortsElements.Clear();
                            this._singleValuePerNestShelfSortsElements = null;
                        }
                    }
                    else
                    {
                        if ((this._singleValuePerNestShelfSortsElements == null))
                        {
                            this._singleValuePerNestShelfSortsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("single-value-per-nest-shelf-sorts", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList<SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts>(this._singleValuePerNestShelfSortsElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// List of clear-shelf-sorts children, each a ClearShelfSortsLocalType.
            /// </summary>
            public System.Collections.Generic.IList<OneDeltaWorksheet.ShelfSortDeltasLocalType.ClearShelfSortsLocalType> ClearShelfSorts
            {
                get
                {
                    if ((this._clearShelfSortsElements == null))
                    {
                        this._clearShelfSortsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.ShelfSortDeltasLocalType.ClearShelfSortsLocalType>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("clear-shelf-sorts", ""));
                    }
                    return this._clearShelfSortsElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._clearShelfSortsElements != null))
                        {
                            this._clearShelfSortsElements.Clear();
                            this._clearShelfSortsElements = null;
                        }
                    }
                    else
                    {
                        if ((this._clearShelfSortsElements == null))
                        {
                            this._clearShelfSortsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.ShelfSortDeltasLocalType.ClearShelfSortsLocalType>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("clear-shelf-sorts", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList<OneDeltaWorksheet.ShelfSortDeltasLocalType.ClearShelfSortsLocalType>(this._clearShelfSortsElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns this type's three-entry dictionary.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Reports shelf-sort-deltas, the name the outer ShelfSortDeltas list binds to.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    return System.Xml.Linq.XName.Get("shelf-sort-deltas", "");
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Copies this wrapper with ShelfSortDeltasLocalType as its concrete type.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ShelfSortDeltasLocalType>(this);
            }
            
            /// <summary>
            /// Every entry here is the open IList&lt;&gt;, consistent with each content-model item
            /// being false.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("shelf-sorts", ""), typeof(System.Collections.Generic.IList<>));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("single-value-per-nest-shelf-sorts", ""), typeof(System.Collections.Generic.IList<>));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("clear-shelf-sorts", ""), typeof(System.Collections.Generic.IList<>));
            }
            
            /// <summary>
            /// Returns the shared three-item model for this type.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            
            #region Nested type: ClearShelfSortsLocalType
            /// <summary>
            /// Wraps clear-shelf-sorts, which holds one list of clear-shelf-sort-v2 children.
            /// </summary>
            public class ClearShelfSortsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Backing store for the single child list of this type.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.ShelfSortDeltasLocalType.ClearShelfSortsLocalType.ClearShelfSortV2LocalType> _clearShelfSortV2Elements;
                
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Casts an XElement to this wrapper through the shared type manager.
                /// </summary>
                public static explicit operator ClearShelfSortsLocalType(System.Xml.Linq.XElement xe)
                {
                    return  global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ClearShelfSortsLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Builds this type's one-entry dictionary before its one-item content model,
                /// following the same order as the other static constructors.
                /// </summary>
                static ClearShelfSortsLocalType()
                {
                    localElementDictionary = new  System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                    BuildElementDictionary();
                    // The single item is flagged true, and the dictionary maps it to the concrete
                    // ClearShelfSortV2LocalType.
                    contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("clear-shelf-sort-v2", ""), true)});
                }
                
                /// <summary>
                /// Registers the only child at index 0.
                /// </summary>
                public ClearShelfSortsLocalType()
                {
                    RegisterChildElementOrder(System.Xml.Linq.XName.Get("clear-shelf-sort-v2", ""), 0);
                }
                
                /// <summary>
                /// List of clear-shelf-sort-v2 children. Because a read creates the wrapper lazily,
                /// an empty clear-shelf-sorts element still yields an empty list rather than null.
                /// </summary>
                public System.Collections.Generic.IList<OneDeltaWorksheet.ShelfSortDeltasLocalType.ClearShelfSortsLocalType.ClearShelfSortV2LocalType> ClearShelfSortV2
                {
                    get
                    {
                        if ((this._clearShelfSortV2Elements == null))
                        {
                            this._clearShelfSortV2Elements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.ShelfSortDeltasLocalType.ClearShelfSortsLocalType.ClearShelfSortV2LocalType>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("clear-shelf-sort-v2", ""));
                        }
                        return this._clearShelfSortV2Elements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._clearShelfSortV2Elements != null))
                            {
                                this._clearShelfSortV2Elements.Clear();
                                this._clearShelfSortV2Elements = null;
                            }
                        }
                        else
                        {
                            if ((this._clearShelfSortV2Elements == null))
                            {
                                this._clearShelfSortV2Elements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<OneDeltaWorksheet.ShelfSortDeltasLocalType.ClearShelfSortsLocalType.ClearShelfSortV2LocalType>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("clear-shelf-sort-v2", ""));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<OneDeltaWorksheet.ShelfSortDeltasLocalType.ClearShelfSortsLocalType.ClearShelfSortV2LocalType>(this._clearShelfSortV2Elements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Returns this type's one-entry dictionary.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Reports clear-shelf-sorts, the name the parent's ClearShelfSorts list binds to.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        return System.Xml.Linq.XName.Get("clear-shelf-sorts", "");
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Copies this wrapper with ClearShelfSortsLocalType as its concrete type.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ClearShelfSortsLocalType>(this);
                }
                
                /// <summary>
                /// Adds a single entry mapping clear-shelf-sort-v2 to the concrete nested type.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("clear-shelf-sort-v2", ""), typeof(OneDeltaWorksheet.ShelfSortDeltasLocalType.ClearShelfSortsLocalType.ClearShelfSortV2LocalType));
                }
                
                /// <summary>
                /// Returns the one-item model built in the static constructor.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                
                #region Nested type: ClearShelfSortV2LocalType
                /// <summary>
                /// Wraps clear-shelf-sort-v2, which has no children and three attributes:
                /// dimension, is-on-innermost-dimension and shelf.
                /// </summary>
                public class ClearShelfSortV2LocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    /// <summary>
                    /// Backing store for the dimension attribute list.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _dimensionAttributes;
                    
                    /// <summary>
                    /// Backing store for the only non-string attribute in this file, typed as
                    /// nullable bool.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _isOnInnermostDimensionAttributes;
                    
                    /// <summary>
                    /// Backing store for the shelf attribute list.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _shelfAttributes;
                    
                    /// <summary>
                    /// Casts an XElement to this innermost wrapper through the shared type manager.
                    /// </summary>
                    public static explicit operator ClearShelfSortV2LocalType(System.Xml.Linq.XElement xe)
                    {
                        return  global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ClearShelfSortV2LocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Left empty because there are no child elements to register.
                    /// </summary>
                    public ClearShelfSortV2LocalType()
                    {
                    }
                    
                    /// <summary>
                    /// The dimension attribute as a string list, with lazy get and three-way set.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Dimension
                    {
                        get
                        {
                            if ((this._dimensionAttributes == null))
                            {
                                this._dimensionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(((global::Xml.Schema.Linq.XTypedElement)(this)), System.Xml.Linq.XName.Get("dimension", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._dimensionAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._dimensionAttributes != null))
                                {
                                    this._dimensionAttributes.Clear();
                                    this._dimensionAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._dimensionAttributes == null))
                                {
                                    this._dimensionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("dimension", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._dimensionAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Bound with XmlTypeCode.Boolean and typed Nullable&lt;bool&gt;, so the item
                    /// type allows null as well as true and false.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> IsOnInnermostDimension
                    {
                        get
                        {
                            if ((this._isOnInnermostDimensionAttributes == null))
                            {
                                this._isOnInnermostDimensionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(((global::Xml.Schema.Linq.XTypedElement)(this)), System.Xml.Linq.XName.Get("is-on-innermost-dimension", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._isOnInnermostDimensionAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._isOnInnermostDimensionAttributes != null))
                                {
                                    this._isOnInnermostDimensionAttributes.Clear();
                                    this._isOnInnermostDimensionAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._isOnInnermostDimensionAttributes == null))
                                {
                                    this._isOnInnermostDimensionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("is-on-innermost-dimension", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else
                                {
                                    // SetList is typed over the attribute wrapper of
                                    // Nullable<bool>, matching the list's item type.
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(this._isOnInnermostDimensionAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// The shelf attribute as a string list.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Shelf
                    {
                        get
                        {
                            if ((this._shelfAttributes == null))
                            {
                                this._shelfAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(((global::Xml.Schema.Linq.XTypedElement)(this)), System.Xml.Linq.XName.Get("shelf", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._shelfAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._shelfAttributes != null))
                                {
                                    this._shelfAttributes.Clear();
                                    this._shelfAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._shelfAttributes == null))
                                {
                                    this._shelfAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("shelf", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._shelfAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Reports clear-shelf-sort-v2, the child name its parent list binds to.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            return System.Xml.Linq.XName.Get("clear-shelf-sort-v2", "");
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Copies this wrapper with ClearShelfSortV2LocalType as its concrete type.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ClearShelfSortV2LocalType>(this);
                    }
                    
                    /// <summary>
                    /// Has no children, so, like ClearSortLocalType, it returns
                    /// ContentModelEntity.Default.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion
        
        #region Nested type: CurrentPageLocalType
        /// <summary>
        /// Wraps current-page, which holds a list of multibucket children typed BucketList.
        /// </summary>
        public class CurrentPageLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Backing store for the multibucket list, null until first read or assignment.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<BucketList> _multibucketElements;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts an XElement to this wrapper through the shared type manager.
            /// </summary>
            public static explicit operator CurrentPageLocalType(System.Xml.Linq.XElement xe)
            {
                return  global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<CurrentPageLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Allocates and fills this type's dictionary before building its one-item model.
            /// </summary>
            static CurrentPageLocalType()
            {
                localElementDictionary = new  System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                // The single item is flagged false and mapped to IList<> in
                // BuildElementDictionary.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("multibucket", ""), false)});
            }
            
            /// <summary>
            /// Registers multibucket at index 0.
            /// </summary>
            public CurrentPageLocalType()
            {
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("multibucket", ""), 0);
            }
            
            /// <summary>
            /// List of multibucket children, with lazy creation on read and null assignment
            /// clearing the wrapper.
            /// </summary>
            public System.Collections.Generic.IList<BucketList> Multibucket
            {
                get
                {
                    if ((this._multibucketElements == null))
                    {
                        this._multibucketElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<BucketList>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("multibucket", ""));
                    }
                    return this._multibucketElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._multibucketElements != null))
                        {
                            this._multibucketElements.Clear();
                            this._multibucketElements = null;
                        }
                    }
                    else
                    {
                        if ((this._multibucketElements == null))
                        {
                            this._multibucketElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<BucketList>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("multibucket", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList<BucketList>(this._multibucketElements, value);
                        }
                    }
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Reports current-page, the name the outer CurrentPage list binds to.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    return System.Xml.Linq.XName.Get("current-page", "");
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Copies this wrapper with CurrentPageLocalType as its concrete type.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<CurrentPageLocalType>(this);
            }
            
            /// <summary>
            /// Adds a single entry, mapping multibucket to the open IList&lt;&gt;.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("multibucket", ""), typeof(System.Collections.Generic.IList<>));
            }
            
            /// <summary>
            /// Returns the one-item model built in this type's static constructor.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }
        #endregion
    }
    #pragma warning restore 1591
}
