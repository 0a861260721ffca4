/*
 * Wraps a groupfilter XML element of a workbook file in a typed object model built on LINQ to XSD
 * (Xml.Schema.Linq). Its seven kinds of child elements appear as typed lists and its forty-two
 * attributes as typed attribute lists. Each list wrapper sits in a private field that stays null
 * until its property is first read or given a non-null value, so children and attributes nobody
 * touches cost nothing. Static dictionaries and content models, filled once per type by static
 * constructors, record which child names exist and what they map to, and the IXMetaData members
 * hand these to the library. Nested types model the perspective, tuples and cols children, and
 * cols holds map entries that carry key and value attributes. Groupfilter elements can nest inside
 * one another, and GetNestedGroupFilters walks that nesting depth-first.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    public partial class SetFunctionGroupFilter : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Holds the projection child list, whose items are Dimensionality objects. It stays null
        /// until Projection is read or given a non-null list, and setting Projection to null
        /// empties it and returns it to null. The DebuggerBrowsable Never attribute on this and
        /// every other backing field hides these fields from debugger variable windows. While
        /// debugging, inspect the properties instead, which create the wrappers on demand.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Dimensionality> _projectionElements;
        
        /// <summary>
        /// Holds the perspective child list of PerspectiveLocalType items, each carrying its own
        /// start and end lists. Perspective creates it on first read, and setting Perspective to
        /// null resets it to null.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter.PerspectiveLocalType> _perspectiveElements;
        
        /// <summary>
        /// Holds the tuples child list. Each TuplesLocalType item is only a container with its own
        /// list of tuple elements, so reaching a single tuple takes two steps: Tuples[i].Tuple[j].
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter.TuplesLocalType> _tuplesElements;
        
        /// <summary>
        /// Holds the dimensionality child list. Projection, Dimensionality and Order all hold
        /// Dimensionality items, so only the XML child name passed when the wrapper is built
        /// decides which of the three lists an item belongs to.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Dimensionality> _dimensionalityElements;
        
        /// <summary>
        /// Holds the cols child list. Each ColsLocalType item holds map entries, and each map entry
        /// in turn exposes key and value attribute lists.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter.ColsLocalType> _colsElements;
        
        /// <summary>
        /// Holds nested groupfilter children, typed as this same class, which makes the structure
        /// recursive. Every nested filter has its own backing fields and its own GroupFilter list,
        /// and that chain is what GetNestedGroupFilters descends.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter> _groupFilterElements;
        
        /// <summary>
        /// Holds the order child list, again of Dimensionality items. It has its own field, so
        /// clearing Order leaves the projection and dimensionality lists untouched, and the reverse
        /// also holds.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Dimensionality> _orderElements;
        
        /// <summary>
        /// Attribute wrapper for count. It is typed as string with XmlTypeCode.String, so a
        /// numeric-looking count is kept and returned as text and any parsing into a number falls
        /// to the caller. first-period and last-period, by contrast, are int-typed.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _countAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _directionAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _endAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _evaluationContextAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _expressionAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _fieldAttributes;
        
        /// <summary>
        /// Attribute wrapper for first-period, one of the two int-typed attributes (the other is
        /// last-period). Its items are Nullable&lt;int&gt;, so a list entry can hold null as well
        /// as a number.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> _firstPeriodAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _flagAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _fromAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _functionAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _hierarchyAttributes;
        
        /// <summary>
        /// Attribute wrapper for include-future, typed Nullable&lt;bool&gt;. keep-duplicates, slice
        /// and every ui- flag except ui-level use the same generic list type with
        /// XmlTypeCode.Boolean.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _includeFutureAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _keepDuplicatesAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> _lastPeriodAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _levelAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _memberAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
        
        /// <summary>
        /// Attribute wrapper for op. op and every ui- attribute are looked up in a second,
        /// non-empty XML namespace. All other attributes, units included, use the empty namespace,
        /// so moving an attribute between the two groups changes which XML attribute it addresses.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _opAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _periodAnchorAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _periodTypeAttributes;
        
        /// <summary>
        /// Attribute wrapper for period-type-v2. This is a separate XML attribute from period-type,
        /// and writing one never updates the other. Code that records a period type must choose
        /// which of the two to write, or write both.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _periodTypeV2Attributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _perspectiveTypeAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _remoteExpressionAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _sliceAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _toAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _uiActionFilterAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _uiDomainAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _uiEnumerationAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _uiExcludeAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _uiFilterByFieldAttributes;
        
        /// <summary>
        /// The only attribute field not built on the generic typed list. ui-level uses
        /// XFeatureFlagNullableBooleanAttributeList, whose constructor and Initialize take two
        /// extra string arguments. Copying the pattern of the other boolean attributes onto
        /// ui-level would drop those arguments.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList _uiLevelAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _uiManualSelectionAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _uiManualSelectionAllWhenEmptyAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _uiManualSelectionIsEmptyAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _uiMarkerAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _uiPatternExcludeAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _uiPatternFilterEmptyAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _uiPatternIncludeAllWhenEmptyAttributes;
        
        /// <summary>
        /// Attribute wrapper for ui-pattern_text. Its XML name mixes a hyphen with an underscore,
        /// as ui-pattern_type does. Changing either spelling makes the wrapper look up a different
        /// attribute.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _uiPatternTextAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _uiPatternTypeAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _uiTopByFieldAttributes;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _unitsAttributes;
        
        /// <summary>
        /// Enumerates groupfilter children lazily as a C# iterator, so nothing runs until the
        /// caller starts enumerating, and the tree is read as it stands at that moment. With
        /// recurse false it yields only the direct children; with recurse true it yields a
        /// depth-first, pre-order walk of the whole subtree. Example: if this filter holds B and C,
        /// and B holds D, recurse true yields B, D, C and recurse false yields B, C. A filter with
        /// no nested groupfilter gives an empty sequence, not null.
        /// </summary>
        public System.Collections.Generic.IEnumerable<SetFunctionGroupFilter> GetNestedGroupFilters(bool recurse) {
            // Reading GroupFilter goes through its getter, which creates the backing wrapper if
            // none exists yet. Even a plain enumeration therefore leaves _groupFilterElements set
            // on every filter it visits.
            if ((this.GroupFilter != null)) {
                foreach (SetFunctionGroupFilter gfilter in this.GroupFilter) {
                    // Each child is yielded before its own descendants are visited. Moving this
                    // line below the inner loop would turn the walk into post-order, giving D, B,
                    // C for the example above.
                    yield return gfilter;
                    // The same recurse flag is passed down unchanged, so a walk either covers the
                    // whole subtree or stops at the first level, with no depth limit in between.
                    if (recurse) {
                        // Each level of nesting adds one nested iterator. An item found at depth n
                        // is passed up through n yield statements, and each MoveNext call goes n
                        // calls deep. Deep trees therefore cost time per item and stack depth in
                        // proportion to how deeply they nest.
                        foreach (SetFunctionGroupFilter c in gfilter.GetNestedGroupFilters(recurse)) {
                            yield return c;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Lets code cast a raw XElement with (SetFunctionGroupFilter)element. The library call
        /// XTypedServices.ToXTypedElement does the work, using the same
        /// LinqToXsdTypeManager.Instance that every list wrapper in this file receives. Typed views
        /// made by casting and by property reads are therefore resolved through one type manager.
        /// </summary>
        public static explicit operator SetFunctionGroupFilter(System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<SetFunctionGroupFilter>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Maps each child element name to a type for the library's metadata. The dictionary is
        /// static, so every instance shares one copy. C# runs static field initializers before the
        /// static constructor body, which is why BuildElementDictionary can call Add on this
        /// dictionary there without a null check.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
        
        /// <summary>
        /// Content model shared by all instances. The static constructor assigns it once, and
        /// GetContentModel hands it out unchanged.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Runs once per type, before the first instance is created or any static member is used.
        /// It fills the dictionary first and builds the content model second. Dictionary.Add throws
        /// on a repeated key, so listing a child name twice would make this constructor throw. The
        /// runtime would then raise TypeInitializationException on every later use of the type.
        /// </summary>
        static SetFunctionGroupFilter() {
            BuildElementDictionary();
            // Lists the seven child names in the same order as the instance constructor's indices
            // 0 to 6. The true flag appears only on groupfilter. In every nested type that builds
            // a content model, the flag is likewise true exactly for the names that
            // BuildElementDictionary maps to a concrete class rather than to the open IList<>
            // type. Keep the flags and the dictionary in step when adding a child.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("projection", ""), false),
                        new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("perspective", ""), false),
                        new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("tuples", ""), false),
                        new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("dimensionality", ""), false),
                        new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("cols", ""), false),
                        new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("groupfilter", ""), true),
                        new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("order", ""), false)});
        }
        
        /// <summary>
        /// Pairs each child name with a position, 0 for projection through 6 for order, in the same
        /// sequence as the static content model and the element dictionary. A new child element
        /// needs an entry in all three places, at the same relative position.
        /// </summary>
        public SetFunctionGroupFilter() {
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("projection", ""), 0);
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("perspective", ""), 1);
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("tuples", ""), 2);
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("dimensionality", ""), 3);
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("cols", ""), 4);
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("groupfilter", ""), 5);
            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("order", ""), 6);
        }
        
        /// <summary>
        /// Represents the content of the ./projection child element(s).
        /// </summary>
        public System.Collections.Generic.IList<Dimensionality> Projection {
            // Builds the wrapper on the first read, tied to this element and the child name
            // projection, and returns that same object on every later read. A caller holding the
            // reference and the property therefore work on one wrapper.
            get {
                if ((this._projectionElements == null)) {
                    this._projectionElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Dimensionality>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("projection", ""));
                }
                return this._projectionElements;
            }
            // Assignment has three outcomes. Null drops the wrapper. The first non-null list
            // builds the wrapper from that list. Any later non-null list is applied to the
            // existing wrapper through XTypedServices.SetList.
            set {
                if ((value == null)) {
                    // Setting null when the wrapper was never created does nothing at all. There
                    // is no wrapper to clear, and this branch does not look at the XML itself.
                    if ((this._projectionElements != null)) {
                        // Clear runs before the field is nulled, so the wrapper is emptied first;
                        // nulling alone would only forget it. The next read of Projection then
                        // builds a brand-new wrapper.
                        this._projectionElements.Clear();
                        this._projectionElements = null;
                    }
                }
                else {
                    if ((this._projectionElements == null)) {
                        // Initialize receives the same owner, type manager and child name as the
                        // getter's constructor, plus the incoming list. Those three must stay
                        // identical to the getter's arguments, or reads and writes would address
                        // different children.
                        this._projectionElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Dimensionality>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("projection", ""));
                    }
                    else {
                        // The field keeps pointing at the same wrapper, so a reference handed out
                        // by an earlier read is still the object this property returns.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._projectionElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Represents the content of the ./perspective child element(s).
        /// </summary>
        public System.Collections.Generic.IList<SetFunctionGroupFilter.PerspectiveLocalType> Perspective {
            // Follows the same lazy pattern as Projection, for perspective children typed as the
            // nested PerspectiveLocalType. The wrapper is created on first read and reused
            // afterwards.
            get {
                if ((this._perspectiveElements == null)) {
                    this._perspectiveElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter.PerspectiveLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("perspective", ""));
                }
                return this._perspectiveElements;
            }
            // Assigning an empty list takes the non-null branch and keeps or builds a wrapper,
            // while assigning null discards the wrapper. The two are not interchangeable when the
            // state of the backing field matters.
            set {
                if ((value == null)) {
                    if ((this._perspectiveElements != null)) {
                        this._perspectiveElements.Clear();
                        this._perspectiveElements = null;
                    }
                }
                else {
                    if ((this._perspectiveElements == null)) {
                        this._perspectiveElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter.PerspectiveLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("perspective", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._perspectiveElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for tuples+tuple in the schema.
        /// </summary>
        public System.Collections.Generic.IList<SetFunctionGroupFilter.TuplesLocalType> Tuples {
            // Returns a list of TuplesLocalType containers, not of tuples. The tuple objects sit
            // one level down, in each container's Tuple property.
            get {
                if ((this._tuplesElements == null)) {
                    this._tuplesElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter.TuplesLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("tuples", ""));
                }
                return this._tuplesElements;
            }
            // Replacing Tuples swaps whole containers. To change individual tuples, edit an item's
            // Tuple list instead.
            set {
                if ((value == null)) {
                    if ((this._tuplesElements != null)) {
                        this._tuplesElements.Clear();
                        this._tuplesElements = null;
                    }
                }
                else {
                    if ((this._tuplesElements == null)) {
                        this._tuplesElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter.TuplesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("tuples", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._tuplesElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Represents the content of the ./dimensionality child element(s).
        /// </summary>
        public System.Collections.Generic.IList<Dimensionality> Dimensionality {
            // The property shares its name with its element type. In type positions, such as the
            // generic argument two lines down, C# name lookup considers only types, so
            // Dimensionality there still means the type and not this property.
            get {
                if ((this._dimensionalityElements == null)) {
                    this._dimensionalityElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Dimensionality>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("dimensionality", ""));
                }
                return this._dimensionalityElements;
            }
            // The child name dimensionality appears in the getter, in Initialize and in both
            // static tables. Renaming it in only one place would split reads from writes.
            set {
                if ((value == null)) {
                    if ((this._dimensionalityElements != null)) {
                        this._dimensionalityElements.Clear();
                        this._dimensionalityElements = null;
                    }
                }
                else {
                    if ((this._dimensionalityElements == null)) {
                        this._dimensionalityElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Dimensionality>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("dimensionality", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._dimensionalityElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for cols+map in the schema.
        /// </summary>
        public System.Collections.Generic.IList<SetFunctionGroupFilter.ColsLocalType> Cols {
            // Wrapper for cols children. Each ColsLocalType holds map entries, so one entry's data
            // is reached as Cols[i].Map[j].Key and Cols[i].Map[j].Value, both attribute lists.
            get {
                if ((this._colsElements == null)) {
                    this._colsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter.ColsLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("cols", ""));
                }
                return this._colsElements;
            }
            // As with the other lists, null resets the backing field, so the next read starts from
            // a fresh wrapper bound to cols.
            set {
                if ((value == null)) {
                    if ((this._colsElements != null)) {
                        this._colsElements.Clear();
                        this._colsElements = null;
                    }
                }
                else {
                    if ((this._colsElements == null)) {
                        this._colsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter.ColsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("cols", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._colsElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Represents the content of the ./groupfilter child element(s).
        /// </summary>
        public System.Collections.Generic.IList<SetFunctionGroupFilter> GroupFilter {
            // Items here are SetFunctionGroupFilter objects, so each has its own GroupFilter list.
            // GetNestedGroupFilters calls this getter at every level it reaches, and the lazy
            // creation below happens at each of those levels.
            get {
                if ((this._groupFilterElements == null)) {
                    this._groupFilterElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("groupfilter", ""));
                }
                return this._groupFilterElements;
            }
            // Assigning a list here sets only the direct children. Deeper filters come along
            // inside each assigned item's own GroupFilter list rather than being set separately.
            set {
                if ((value == null)) {
                    if ((this._groupFilterElements != null)) {
                        this._groupFilterElements.Clear();
                        this._groupFilterElements = null;
                    }
                }
                else {
                    if ((this._groupFilterElements == null)) {
                        this._groupFilterElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("groupfilter", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._groupFilterElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Represents the content of the ./order child element(s).
        /// </summary>
        public System.Collections.Generic.IList<Dimensionality> Order {
            // The third list of Dimensionality items, for order children. The child name order,
            // not the item type, keeps it apart from Projection and Dimensionality.
            get {
                if ((this._orderElements == null)) {
                    this._orderElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Dimensionality>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("order", ""));
                }
                return this._orderElements;
            }
            // Setting Order to null leaves the projection and dimensionality children alone,
            // because each property clears only its own wrapper.
            set {
                if ((value == null)) {
                    if ((this._orderElements != null)) {
                        this._orderElements.Clear();
                        this._orderElements = null;
                    }
                }
                else {
                    if ((this._orderElements == null)) {
                        this._orderElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Dimensionality>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("order", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._orderElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for count in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Count {
            // Attribute lists use a different constructor from element lists: the owner, the
            // attribute name and an XmlTypeCode, with no type manager. Here the name is count in
            // the empty namespace, and the code is String to match the string item type.
            get {
                if ((this._countAttributes == null)) {
                    this._countAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("count", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._countAttributes;
            }
            // Uses the same three-way assignment as the element lists. The getter and Initialize
            // build the wrapper independently, so Initialize must repeat the getter's attribute
            // name and type code exactly.
            set {
                if ((value == null)) {
                    if ((this._countAttributes != null)) {
                        this._countAttributes.Clear();
                        this._countAttributes = null;
                    }
                }
                else {
                    if ((this._countAttributes == null)) {
                        this._countAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("count", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._countAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for direction in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Direction {
            // Wrapper for direction, a plain string attribute in the empty namespace. This
            // property itself checks no value, so any string the wrapper accepts is stored.
            get {
                if ((this._directionAttributes == null)) {
                    this._directionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("direction", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._directionAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._directionAttributes != null)) {
                        this._directionAttributes.Clear();
                        this._directionAttributes = null;
                    }
                }
                else {
                    if ((this._directionAttributes == null)) {
                        this._directionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("direction", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._directionAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for end in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> End {
            // This End is the end attribute of the groupfilter element itself.
            // PerspectiveLocalType has its own End property, which holds end child elements and is
            // a separate thing in the XML.
            get {
                if ((this._endAttributes == null)) {
                    this._endAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("end", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._endAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._endAttributes != null)) {
                        this._endAttributes.Clear();
                        this._endAttributes = null;
                    }
                }
                else {
                    if ((this._endAttributes == null)) {
                        this._endAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("end", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._endAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for evaluationContext in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> EvaluationContext {
            // The property name is camel case, but the XML attribute is evaluation-context with a
            // hyphen. The string passed here, not the property name, decides what is read and
            // written.
            get {
                if ((this._evaluationContextAttributes == null)) {
                    this._evaluationContextAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("evaluation-context", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._evaluationContextAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._evaluationContextAttributes != null)) {
                        this._evaluationContextAttributes.Clear();
                        this._evaluationContextAttributes = null;
                    }
                }
                else {
                    if ((this._evaluationContextAttributes == null)) {
                        this._evaluationContextAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("evaluation-context", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._evaluationContextAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for expression in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Expression {
            // Wrapper for expression, typed as string. remote-expression has its own field and
            // wrapper, so setting one never fills the other.
            get {
                if ((this._expressionAttributes == null)) {
                    this._expressionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("expression", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._expressionAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._expressionAttributes != null)) {
                        this._expressionAttributes.Clear();
                        this._expressionAttributes = null;
                    }
                }
                else {
                    if ((this._expressionAttributes == null)) {
                        this._expressionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("expression", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._expressionAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for field in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Field {
            // Wrapper for the string attribute field in the empty namespace. It has its own lazily
            // built wrapper like every other attribute, and reading it creates nothing for the
            // others.
            get {
                if ((this._fieldAttributes == null)) {
                    this._fieldAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("field", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._fieldAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._fieldAttributes != null)) {
                        this._fieldAttributes.Clear();
                        this._fieldAttributes = null;
                    }
                }
                else {
                    if ((this._fieldAttributes == null)) {
                        this._fieldAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("field", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for firstPeriod in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> FirstPeriod {
            // Uses XmlTypeCode.Int with Nullable<int> items. The type code and the generic
            // argument must agree, and both are repeated in the Initialize call in the setter.
            get {
                if ((this._firstPeriodAttributes == null)) {
                    this._firstPeriodAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, System.Xml.Linq.XName.Get("first-period", ""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._firstPeriodAttributes;
            }
            // Assigning null removes the wrapper, but assigning a list that contains a null entry
            // takes the non-null path. The two mean different things.
            set {
                if ((value == null)) {
                    if ((this._firstPeriodAttributes != null)) {
                        this._firstPeriodAttributes.Clear();
                        this._firstPeriodAttributes = null;
                    }
                }
                else {
                    if ((this._firstPeriodAttributes == null)) {
                        this._firstPeriodAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("first-period", ""), System.Xml.Schema.XmlTypeCode.Int);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._firstPeriodAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for flag in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Flag {
            // Wrapper for the string attribute flag. Like all attributes here it is a list
            // wrapper, so a caller reads the value through the list rather than getting a bare
            // string.
            get {
                if ((this._flagAttributes == null)) {
                    this._flagAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("flag", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._flagAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._flagAttributes != null)) {
                        this._flagAttributes.Clear();
                        this._flagAttributes = null;
                    }
                }
                else {
                    if ((this._flagAttributes == null)) {
                        this._flagAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("flag", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._flagAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for from in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> From {
            // from and to are read and written through two independent wrappers. Nothing in this
            // class checks or keeps any relation between their values.
            get {
                if ((this._fromAttributes == null)) {
                    this._fromAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("from", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._fromAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._fromAttributes != null)) {
                        this._fromAttributes.Clear();
                        this._fromAttributes = null;
                    }
                }
                else {
                    if ((this._fromAttributes == null)) {
                        this._fromAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("from", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._fromAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for function in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Function {
            // Wrapper for the string attribute function in the empty namespace. Its lazy creation
            // and three-way setter match count.
            get {
                if ((this._functionAttributes == null)) {
                    this._functionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("function", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._functionAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._functionAttributes != null)) {
                        this._functionAttributes.Clear();
                        this._functionAttributes = null;
                    }
                }
                else {
                    if ((this._functionAttributes == null)) {
                        this._functionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("function", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._functionAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for hierarchy in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Hierarchy {
            // hierarchy, level and member are three separate string attributes. Each has its own
            // lazily built wrapper, so touching one does not create the others.
            get {
                if ((this._hierarchyAttributes == null)) {
                    this._hierarchyAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("hierarchy", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._hierarchyAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._hierarchyAttributes != null)) {
                        this._hierarchyAttributes.Clear();
                        this._hierarchyAttributes = null;
                    }
                }
                else {
                    if ((this._hierarchyAttributes == null)) {
                        this._hierarchyAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("hierarchy", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._hierarchyAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for includeFuture in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> IncludeFuture {
            // The boolean attribute include-future pairs XmlTypeCode.Boolean with Nullable<bool>
            // items. Items can therefore be true, false or null.
            get {
                if ((this._includeFutureAttributes == null)) {
                    this._includeFutureAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("include-future", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._includeFutureAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._includeFutureAttributes != null)) {
                        this._includeFutureAttributes.Clear();
                        this._includeFutureAttributes = null;
                    }
                }
                else {
                    if ((this._includeFutureAttributes == null)) {
                        this._includeFutureAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("include-future", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._includeFutureAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for keepDuplicates in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> KeepDuplicates {
            // The boolean attribute keep-duplicates follows the same Boolean and Nullable<bool>
            // pairing as include-future, in the empty namespace.
            get {
                if ((this._keepDuplicatesAttributes == null)) {
                    this._keepDuplicatesAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("keep-duplicates", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._keepDuplicatesAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._keepDuplicatesAttributes != null)) {
                        this._keepDuplicatesAttributes.Clear();
                        this._keepDuplicatesAttributes = null;
                    }
                }
                else {
                    if ((this._keepDuplicatesAttributes == null)) {
                        this._keepDuplicatesAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("keep-duplicates", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._keepDuplicatesAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for lastPeriod in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> LastPeriod {
            // The second int-typed attribute. Like first-period it stands alone, and no code here
            // compares first-period with last-period or orders them.
            get {
                if ((this._lastPeriodAttributes == null)) {
                    this._lastPeriodAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, System.Xml.Linq.XName.Get("last-period", ""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._lastPeriodAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._lastPeriodAttributes != null)) {
                        this._lastPeriodAttributes.Clear();
                        this._lastPeriodAttributes = null;
                    }
                }
                else {
                    if ((this._lastPeriodAttributes == null)) {
                        this._lastPeriodAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("last-period", ""), System.Xml.Schema.XmlTypeCode.Int);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._lastPeriodAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for level in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Level {
            // Wrapper for the string attribute level in the empty namespace. It is not tied to the
            // ui-level attribute further down, which lives in the other namespace and uses a
            // different list type.
            get {
                if ((this._levelAttributes == null)) {
                    this._levelAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("level", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._levelAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._levelAttributes != null)) {
                        this._levelAttributes.Clear();
                        this._levelAttributes = null;
                    }
                }
                else {
                    if ((this._levelAttributes == null)) {
                        this._levelAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("level", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._levelAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for member in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Member {
            // Wrapper for the string attribute member. Its name and type code in Initialize must
            // repeat the getter's, as for every attribute.
            get {
                if ((this._memberAttributes == null)) {
                    this._memberAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("member", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._memberAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._memberAttributes != null)) {
                        this._memberAttributes.Clear();
                        this._memberAttributes = null;
                    }
                }
                else {
                    if ((this._memberAttributes == null)) {
                        this._memberAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("member", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._memberAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for name in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
            // Wrapper for the string attribute name. Reading Name never changes the element's
            // XName; that comes from SchemaName, which always reports groupfilter.
            get {
                if ((this._nameAttributes == null)) {
                    this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._nameAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._nameAttributes != null)) {
                        this._nameAttributes.Clear();
                        this._nameAttributes = null;
                    }
                }
                else {
                    if ((this._nameAttributes == null)) {
                        this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for op in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Op {
            // The first attribute in this class whose XName has a non-empty namespace. The same
            // namespace string appears in the getter and in Initialize and must match in both, or
            // the two paths would refer to different attributes.
            get {
                if ((this._opAttributes == null)) {
                    this._opAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("op", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._opAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._opAttributes != null)) {
                        this._opAttributes.Clear();
                        this._opAttributes = null;
                    }
                }
                else {
                    if ((this._opAttributes == null)) {
                        this._opAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("op", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._opAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for periodAnchor in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> PeriodAnchor {
            // Wrapper for the string attribute period-anchor, in the empty namespace and typed
            // String. It is independent of period-type and period-type-v2.
            get {
                if ((this._periodAnchorAttributes == null)) {
                    this._periodAnchorAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("period-anchor", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._periodAnchorAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._periodAnchorAttributes != null)) {
                        this._periodAnchorAttributes.Clear();
                        this._periodAnchorAttributes = null;
                    }
                }
                else {
                    if ((this._periodAnchorAttributes == null)) {
                        this._periodAnchorAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("period-anchor", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._periodAnchorAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for periodType in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> PeriodType {
            // Wrapper for period-type. See the note on its backing field about the separate
            // period-type-v2 attribute.
            get {
                if ((this._periodTypeAttributes == null)) {
                    this._periodTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("period-type", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._periodTypeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._periodTypeAttributes != null)) {
                        this._periodTypeAttributes.Clear();
                        this._periodTypeAttributes = null;
                    }
                }
                else {
                    if ((this._periodTypeAttributes == null)) {
                        this._periodTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("period-type", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._periodTypeAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for periodTypeV2 in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> PeriodTypeV2 {
            // Wrapper for period-type-v2. Both the getter and Initialize spell the name with the
            // -v2 suffix, so the two period-type properties never share a wrapper.
            get {
                if ((this._periodTypeV2Attributes == null)) {
                    this._periodTypeV2Attributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("period-type-v2", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._periodTypeV2Attributes;
            }
            set {
                if ((value == null)) {
                    if ((this._periodTypeV2Attributes != null)) {
                        this._periodTypeV2Attributes.Clear();
                        this._periodTypeV2Attributes = null;
                    }
                }
                else {
                    if ((this._periodTypeV2Attributes == null)) {
                        this._periodTypeV2Attributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("period-type-v2", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._periodTypeV2Attributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for perspectiveType in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> PerspectiveType {
            // The string attribute perspective-type belongs to groupfilter and has no tie in code
            // to the Perspective child list. Setting one does not alter the other.
            get {
                if ((this._perspectiveTypeAttributes == null)) {
                    this._perspectiveTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("perspective-type", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._perspectiveTypeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._perspectiveTypeAttributes != null)) {
                        this._perspectiveTypeAttributes.Clear();
                        this._perspectiveTypeAttributes = null;
                    }
                }
                else {
                    if ((this._perspectiveTypeAttributes == null)) {
                        this._perspectiveTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("perspective-type", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._perspectiveTypeAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for remoteExpression in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> RemoteExpression {
            // Wrapper for remote-expression, kept apart from expression by its own field. Clearing
            // one leaves the other's wrapper and contents in place.
            get {
                if ((this._remoteExpressionAttributes == null)) {
                    this._remoteExpressionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("remote-expression", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._remoteExpressionAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._remoteExpressionAttributes != null)) {
                        this._remoteExpressionAttributes.Clear();
                        this._remoteExpressionAttributes = null;
                    }
                }
                else {
                    if ((this._remoteExpressionAttributes == null)) {
                        this._remoteExpressionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("remote-expression", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._remoteExpressionAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for slice in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> Slice {
            // The boolean attribute slice, in the empty namespace, uses the Boolean and
            // Nullable<bool> pairing.
            get {
                if ((this._sliceAttributes == null)) {
                    this._sliceAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("slice", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._sliceAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._sliceAttributes != null)) {
                        this._sliceAttributes.Clear();
                        this._sliceAttributes = null;
                    }
                }
                else {
                    if ((this._sliceAttributes == null)) {
                        this._sliceAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("slice", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._sliceAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for to in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> To {
            // Wrapper for the string attribute to. See From: nothing here relates the two values.
            get {
                if ((this._toAttributes == null)) {
                    this._toAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("to", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._toAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._toAttributes != null)) {
                        this._toAttributes.Clear();
                        this._toAttributes = null;
                    }
                }
                else {
                    if ((this._toAttributes == null)) {
                        this._toAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("to", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._toAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiActionFilter in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> UiActionFilter {
            // ui-action-filter is the first of the ui- attributes, all in the non-empty namespace.
            // This one is string-typed, unlike the ui- flags that use Boolean.
            get {
                if ((this._uiActionFilterAttributes == null)) {
                    this._uiActionFilterAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("ui-action-filter", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._uiActionFilterAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiActionFilterAttributes != null)) {
                        this._uiActionFilterAttributes.Clear();
                        this._uiActionFilterAttributes = null;
                    }
                }
                else {
                    if ((this._uiActionFilterAttributes == null)) {
                        this._uiActionFilterAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-action-filter", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiActionFilterAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiDomain in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> UiDomain {
            // Wrapper for the string attribute ui-domain in the non-empty namespace. Getter and
            // Initialize each pass the namespace string, and both must stay in step.
            get {
                if ((this._uiDomainAttributes == null)) {
                    this._uiDomainAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("ui-domain", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._uiDomainAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiDomainAttributes != null)) {
                        this._uiDomainAttributes.Clear();
                        this._uiDomainAttributes = null;
                    }
                }
                else {
                    if ((this._uiDomainAttributes == null)) {
                        this._uiDomainAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-domain", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiDomainAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiEnumeration in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> UiEnumeration {
            // Wrapper for the string attribute ui-enumeration in the non-empty namespace. It uses
            // lazy creation and the three-way setter, like every other attribute list.
            get {
                if ((this._uiEnumerationAttributes == null)) {
                    this._uiEnumerationAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("ui-enumeration", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._uiEnumerationAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiEnumerationAttributes != null)) {
                        this._uiEnumerationAttributes.Clear();
                        this._uiEnumerationAttributes = null;
                    }
                }
                else {
                    if ((this._uiEnumerationAttributes == null)) {
                        this._uiEnumerationAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-enumeration", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiEnumerationAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiExclude in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> UiExclude {
            // ui-exclude is a boolean flag in the non-empty namespace, with Nullable<bool> items
            // and XmlTypeCode.Boolean.
            get {
                if ((this._uiExcludeAttributes == null)) {
                    this._uiExcludeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("ui-exclude", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._uiExcludeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiExcludeAttributes != null)) {
                        this._uiExcludeAttributes.Clear();
                        this._uiExcludeAttributes = null;
                    }
                }
                else {
                    if ((this._uiExcludeAttributes == null)) {
                        this._uiExcludeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-exclude", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiExcludeAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiFilterByField in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> UiFilterByField {
            // ui-filter-by-field is a boolean flag in the non-empty namespace. It is independent
            // of ui-top-by-field, which has its own field and wrapper.
            get {
                if ((this._uiFilterByFieldAttributes == null)) {
                    this._uiFilterByFieldAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("ui-filter-by-field", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._uiFilterByFieldAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiFilterByFieldAttributes != null)) {
                        this._uiFilterByFieldAttributes.Clear();
                        this._uiFilterByFieldAttributes = null;
                    }
                }
                else {
                    if ((this._uiFilterByFieldAttributes == null)) {
                        this._uiFilterByFieldAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-filter-by-field", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiFilterByFieldAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiLevel in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList UiLevel {
            // Built with XFeatureFlagNullableBooleanAttributeList and two extra string arguments,
            // "1" and "0". The Initialize call in the setter passes the same pair, and the two
            // calls must keep them identical and in the same order.
            get {
                if ((this._uiLevelAttributes == null)) {
                    this._uiLevelAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, System.Xml.Linq.XName.Get("ui-level", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean, "1", "0");
                }
                return this._uiLevelAttributes;
            }
            // The setter's null and SetList branches are the same as for the generic lists. Only
            // the construction calls differ for ui-level.
            set {
                if ((value == null)) {
                    if ((this._uiLevelAttributes != null)) {
                        this._uiLevelAttributes.Clear();
                        this._uiLevelAttributes = null;
                    }
                }
                else {
                    if ((this._uiLevelAttributes == null)) {
                        this._uiLevelAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, System.Xml.Linq.XName.Get("ui-level", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean, "1", "0");
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiLevelAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiManualSelection in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> UiManualSelection {
            // ui-manual-selection is a boolean flag in the non-empty namespace. The two related
            // flags below are separate attributes with separate wrappers, and none of the three is
            // derived from another here.
            get {
                if ((this._uiManualSelectionAttributes == null)) {
                    this._uiManualSelectionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("ui-manual-selection", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._uiManualSelectionAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiManualSelectionAttributes != null)) {
                        this._uiManualSelectionAttributes.Clear();
                        this._uiManualSelectionAttributes = null;
                    }
                }
                else {
                    if ((this._uiManualSelectionAttributes == null)) {
                        this._uiManualSelectionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-manual-selection", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiManualSelectionAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiManualSelectionAllWhenEmpty in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> UiManualSelectionAllWhenEmpty {
            // ui-manual-selection-all-when-empty is a boolean flag stored on its own. Setting it
            // has no effect in this class on ui-manual-selection or ui-manual-selection-is-empty.
            get {
                if ((this._uiManualSelectionAllWhenEmptyAttributes == null)) {
                    this._uiManualSelectionAllWhenEmptyAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("ui-manual-selection-all-when-empty", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._uiManualSelectionAllWhenEmptyAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiManualSelectionAllWhenEmptyAttributes != null)) {
                        this._uiManualSelectionAllWhenEmptyAttributes.Clear();
                        this._uiManualSelectionAllWhenEmptyAttributes = null;
                    }
                }
                else {
                    if ((this._uiManualSelectionAllWhenEmptyAttributes == null)) {
                        this._uiManualSelectionAllWhenEmptyAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-manual-selection-all-when-empty", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiManualSelectionAllWhenEmptyAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiManualSelectionIsEmpty in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> UiManualSelectionIsEmpty {
            // ui-manual-selection-is-empty is a boolean flag. This class keeps no check that it
            // agrees with the other manual-selection flags.
            get {
                if ((this._uiManualSelectionIsEmptyAttributes == null)) {
                    this._uiManualSelectionIsEmptyAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("ui-manual-selection-is-empty", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._uiManualSelectionIsEmptyAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiManualSelectionIsEmptyAttributes != null)) {
                        this._uiManualSelectionIsEmptyAttributes.Clear();
                        this._uiManualSelectionIsEmptyAttributes = null;
                    }
                }
                else {
                    if ((this._uiManualSelectionIsEmptyAttributes == null)) {
                        this._uiManualSelectionIsEmptyAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-manual-selection-is-empty", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiManualSelectionIsEmptyAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiMarker in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> UiMarker {
            // Wrapper for the string attribute ui-marker in the non-empty namespace.
            get {
                if ((this._uiMarkerAttributes == null)) {
                    this._uiMarkerAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("ui-marker", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._uiMarkerAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiMarkerAttributes != null)) {
                        this._uiMarkerAttributes.Clear();
                        this._uiMarkerAttributes = null;
                    }
                }
                else {
                    if ((this._uiMarkerAttributes == null)) {
                        this._uiMarkerAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-marker", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiMarkerAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiPatternExclude in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> UiPatternExclude {
            // ui-pattern-exclude is a boolean flag in the non-empty namespace. Its name uses
            // hyphens throughout, unlike ui-pattern_text and ui-pattern_type.
            get {
                if ((this._uiPatternExcludeAttributes == null)) {
                    this._uiPatternExcludeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("ui-pattern-exclude", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._uiPatternExcludeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiPatternExcludeAttributes != null)) {
                        this._uiPatternExcludeAttributes.Clear();
                        this._uiPatternExcludeAttributes = null;
                    }
                }
                else {
                    if ((this._uiPatternExcludeAttributes == null)) {
                        this._uiPatternExcludeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-pattern-exclude", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiPatternExcludeAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiPatternFilterEmpty in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> UiPatternFilterEmpty {
            // ui-pattern-filter-empty is a boolean flag. It and ui-pattern-include-all-when-empty
            // are separate attributes, each with its own wrapper.
            get {
                if ((this._uiPatternFilterEmptyAttributes == null)) {
                    this._uiPatternFilterEmptyAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("ui-pattern-filter-empty", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._uiPatternFilterEmptyAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiPatternFilterEmptyAttributes != null)) {
                        this._uiPatternFilterEmptyAttributes.Clear();
                        this._uiPatternFilterEmptyAttributes = null;
                    }
                }
                else {
                    if ((this._uiPatternFilterEmptyAttributes == null)) {
                        this._uiPatternFilterEmptyAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-pattern-filter-empty", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiPatternFilterEmptyAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiPatternIncludeAllWhenEmpty in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> UiPatternIncludeAllWhenEmpty {
            // ui-pattern-include-all-when-empty is a boolean flag in the non-empty namespace,
            // using the Boolean and Nullable<bool> pairing.
            get {
                if ((this._uiPatternIncludeAllWhenEmptyAttributes == null)) {
                    this._uiPatternIncludeAllWhenEmptyAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("ui-pattern-include-all-when-empty", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._uiPatternIncludeAllWhenEmptyAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiPatternIncludeAllWhenEmptyAttributes != null)) {
                        this._uiPatternIncludeAllWhenEmptyAttributes.Clear();
                        this._uiPatternIncludeAllWhenEmptyAttributes = null;
                    }
                }
                else {
                    if ((this._uiPatternIncludeAllWhenEmptyAttributes == null)) {
                        this._uiPatternIncludeAllWhenEmptyAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-pattern-include-all-when-empty", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiPatternIncludeAllWhenEmptyAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiPatternText in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> UiPatternText {
            // The XML name is ui-pattern_text, with an underscore before text. The getter and
            // Initialize both use that exact spelling.
            get {
                if ((this._uiPatternTextAttributes == null)) {
                    this._uiPatternTextAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("ui-pattern_text", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._uiPatternTextAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiPatternTextAttributes != null)) {
                        this._uiPatternTextAttributes.Clear();
                        this._uiPatternTextAttributes = null;
                    }
                }
                else {
                    if ((this._uiPatternTextAttributes == null)) {
                        this._uiPatternTextAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-pattern_text", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiPatternTextAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiPatternType in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> UiPatternType {
            // The XML name is ui-pattern_type, with an underscore like ui-pattern_text. A hyphen
            // here would point the wrapper at a different attribute.
            get {
                if ((this._uiPatternTypeAttributes == null)) {
                    this._uiPatternTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("ui-pattern_type", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._uiPatternTypeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiPatternTypeAttributes != null)) {
                        this._uiPatternTypeAttributes.Clear();
                        this._uiPatternTypeAttributes = null;
                    }
                }
                else {
                    if ((this._uiPatternTypeAttributes == null)) {
                        this._uiPatternTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-pattern_type", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiPatternTypeAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for uiTopByField in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> UiTopByField {
            // ui-top-by-field is the last boolean flag in the non-empty namespace, kept separate
            // from ui-filter-by-field.
            get {
                if ((this._uiTopByFieldAttributes == null)) {
                    this._uiTopByFieldAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("ui-top-by-field", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._uiTopByFieldAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._uiTopByFieldAttributes != null)) {
                        this._uiTopByFieldAttributes.Clear();
                        this._uiTopByFieldAttributes = null;
                    }
                }
                else {
                    if ((this._uiTopByFieldAttributes == null)) {
                        this._uiTopByFieldAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("ui-top-by-field", "http://www.tableausoftware.com/xml/user"), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._uiTopByFieldAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for units in the schema.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Units {
            // units comes after the ui- attributes but uses the empty namespace, so it belongs
            // with count, direction and the other plain attributes.
            get {
                if ((this._unitsAttributes == null)) {
                    this._unitsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("units", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._unitsAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._unitsAttributes != null)) {
                        this._unitsAttributes.Clear();
                        this._unitsAttributes = null;
                    }
                }
                else {
                    if ((this._unitsAttributes == null)) {
                        this._unitsAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("units", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._unitsAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// An explicit interface implementation, reachable only through an IXMetaData reference. It
        /// returns the shared static dictionary itself, not a copy, so a change made through it
        /// would affect every instance.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// Reports groupfilter as this type's element name. That matches the child name used for
        /// the GroupFilter list, which is how nested groupfilter elements map back to this same
        /// class.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return System.Xml.Linq.XName.Get("groupfilter", "");
            }
        }
        
        /// <summary>
        /// Every type in this file, the outer class and each nested one, reports
        /// SchemaOrigin.Fragment.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Returns the same singleton passed to every list wrapper and to the cast operator, so
        /// metadata and list handling go through one manager.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Delegates to XTypedServices.CloneXTypedElement. The return type is the XTypedElement
        /// base class, so callers cast the result back to SetFunctionGroupFilter.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        /// Called once from the static constructor. Six names map to the open generic
        /// IList&lt;&gt;, and groupfilter maps to this class, matching the single true flag in the
        /// content model.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(System.Xml.Linq.XName.Get("projection", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("perspective", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("tuples", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("dimensionality", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("cols", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("groupfilter", ""), typeof(SetFunctionGroupFilter));
            localElementDictionary.Add(System.Xml.Linq.XName.Get("order", ""), typeof(System.Collections.Generic.IList<>));
        }
        
        /// <summary>
        /// Returns the content model built by the static constructor. Because the type cannot be
        /// used until that constructor finishes, this never returns the unset value.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        /// There are no comments for SetFunctionGroupFilter.PerspectiveLocalType in the schema.
        /// </summary>
        public partial class PerspectiveLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// PerspectiveLocalType models a perspective child with start and end lists of
            /// SetFunctionBoundsTuple, each built and cleared lazily. This field holds the start
            /// list and stays null until Start is read or given a non-null list.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionBoundsTuple> _startElements;
            
            /// <summary>
            /// Holds the end child list. These are end elements under perspective, separate from
            /// the end attribute on the outer groupfilter.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionBoundsTuple> _endElements;
            
            /// <summary>
            /// Casts an XElement to PerspectiveLocalType through XTypedServices.ToXTypedElement,
            /// with the same type manager as the outer class.
            /// </summary>
            public static explicit operator SetFunctionGroupFilter.PerspectiveLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<SetFunctionGroupFilter.PerspectiveLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// The nested type declares its own static dictionary. By C# scoping rules this hides
            /// the outer class's field of the same name, so the two types never share one
            /// dictionary.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Like the outer static constructor, it fills the dictionary first and then builds the
            /// model, once per type. A duplicate Add here would make the type unusable.
            /// </summary>
            static PerspectiveLocalType() {
                BuildElementDictionary();
                // Both start and end carry the true flag. Both also map to the concrete
                // SetFunctionBoundsTuple in BuildElementDictionary, which fits the pattern noted
                // in the outer class.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("start", ""), true),
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("end", ""), true)});
            }
            
            /// <summary>
            /// Gives start index 0 and end index 1, the same order as the content model array and
            /// the dictionary.
            /// </summary>
            public PerspectiveLocalType() {
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("start", ""), 0);
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("end", ""), 1);
            }
            
            /// <summary>
            /// There are no comments for start in the schema.
            /// </summary>
            public System.Collections.Generic.IList<SetFunctionBoundsTuple> Start {
                // Lazily builds the start list bound to this perspective element. Repeated reads
                // return the same wrapper.
                get {
                    if ((this._startElements == null)) {
                        this._startElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionBoundsTuple>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("start", ""));
                    }
                    return this._startElements;
                }
                // Null clears and drops the wrapper only if one exists. A non-null list either
                // builds the wrapper or is applied to the existing one through SetList.
                set {
                    if ((value == null)) {
                        if ((this._startElements != null)) {
                            this._startElements.Clear();
                            this._startElements = null;
                        }
                    }
                    else {
                        if ((this._startElements == null)) {
                            this._startElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionBoundsTuple>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("start", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._startElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// There are no comments for end in the schema.
            /// </summary>
            public System.Collections.Generic.IList<SetFunctionBoundsTuple> End {
                // Same lazy pattern for end children. Start and End hold the same item type, so
                // only the child name passed here decides which list an item joins.
                get {
                    if ((this._endElements == null)) {
                        this._endElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionBoundsTuple>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("end", ""));
                    }
                    return this._endElements;
                }
                // Setting End to null leaves Start untouched, because each property clears only
                // its own backing field.
                set {
                    if ((value == null)) {
                        if ((this._endElements != null)) {
                            this._endElements.Clear();
                            this._endElements = null;
                        }
                    }
                    else {
                        if ((this._endElements == null)) {
                            this._endElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionBoundsTuple>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("end", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._endElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns this nested type's own dictionary, filled with start and end, not the outer
            /// class's dictionary.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Reports perspective, the same name the outer class uses for its Perspective list.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return System.Xml.Linq.XName.Get("perspective", "");
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Clones through the library helper. The result is typed as XTypedElement and needs a
            /// cast back to PerspectiveLocalType.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }
            
            /// <summary>
            /// Both entries map to the concrete SetFunctionBoundsTuple type rather than
            /// IList&lt;&gt;, unlike most of the outer class's children.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("start", ""), typeof(SetFunctionBoundsTuple));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("end", ""), typeof(SetFunctionBoundsTuple));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
        }
        
        /// <summary>
        /// There are no comments for SetFunctionGroupFilter.TuplesLocalType in the schema.
        /// </summary>
        public partial class TuplesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// TuplesLocalType wraps a tuples element whose only children are tuple elements. This
            /// field holds their list, built lazily by the Tuple property.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple> _tupleElements;
            
            /// <summary>
            /// Casts an XElement to TuplesLocalType using the shared type manager.
            /// </summary>
            public static explicit operator SetFunctionGroupFilter.TuplesLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<SetFunctionGroupFilter.TuplesLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Static dictionary for this nested type, hiding the outer one by name, holding the
            /// single tuple entry.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Builds the one-entry dictionary, then a one-item content model, once per type.
            /// </summary>
            static TuplesLocalType() {
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("tuple", ""), true)});
            }
            
            /// <summary>
            /// Registers tuple at index 0, the only child this container knows.
            /// </summary>
            public TuplesLocalType() {
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("tuple", ""), 0);
            }
            
            /// <summary>
            /// Represents the content of the ./tuple child element(s).
            /// </summary>
            public System.Collections.Generic.IList<Tuple> Tuple {
                // The property name and its item type are both Tuple. In the generic arguments
                // below, C# type lookup ignores properties, so Tuple there names the type.
                get {
                    if ((this._tupleElements == null)) {
                        this._tupleElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("tuple", ""));
                    }
                    return this._tupleElements;
                }
                // Null discards the wrapper, and later reads rebuild it. A non-null list is
                // applied through Initialize or SetList, keeping one wrapper instance where one
                // already exists.
                set {
                    if ((value == null)) {
                        if ((this._tupleElements != null)) {
                            this._tupleElements.Clear();
                            this._tupleElements = null;
                        }
                    }
                    else {
                        if ((this._tupleElements == null)) {
                            this._tupleElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("tuple", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._tupleElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns this type's own one-entry dictionary through the IXMetaData interface.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Reports tuples, matching the child name the outer Tuples list is bound to.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return System.Xml.Linq.XName.Get("tuples", "");
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }
            
            /// <summary>
            /// Maps tuple to the concrete Tuple type, which lines up with the true flag in the
            /// content model.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("tuple", ""), typeof(Tuple));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
        }
        
        /// <summary>
        /// There are no comments for SetFunctionGroupFilter.ColsLocalType in the schema.
        /// </summary>
        public partial class ColsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// ColsLocalType wraps a cols element whose children are map entries. This field holds
            /// the map list, typed as the nested MapLocalType.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter.ColsLocalType.MapLocalType> _mapElements;
            
            /// <summary>
            /// Casts an XElement to ColsLocalType through the library, with the shared type
            /// manager.
            /// </summary>
            public static explicit operator SetFunctionGroupFilter.ColsLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<SetFunctionGroupFilter.ColsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Own static dictionary for the cols type, separate from the outer and sibling
            /// dictionaries despite the same field name.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Fills the dictionary with map and builds a one-item content model, once per type.
            /// </summary>
            static ColsLocalType() {
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("map", ""), true)});
            }
            
            /// <summary>
            /// Registers map at index 0, the only child of cols.
            /// </summary>
            public ColsLocalType() {
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("map", ""), 0);
            }
            
            /// <summary>
            /// There are no comments for map in the schema.
            /// </summary>
            public System.Collections.Generic.IList<SetFunctionGroupFilter.ColsLocalType.MapLocalType> Map {
                // Lazily builds the map list. Each item exposes key and value attribute lists, not
                // plain strings.
                get {
                    if ((this._mapElements == null)) {
                        this._mapElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter.ColsLocalType.MapLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("map", ""));
                    }
                    return this._mapElements;
                }
                // Null clears and drops the map wrapper. A new list is applied to the existing
                // wrapper when one is present, so earlier references remain the returned object.
                set {
                    if ((value == null)) {
                        if ((this._mapElements != null)) {
                            this._mapElements.Clear();
                            this._mapElements = null;
                        }
                    }
                    else {
                        if ((this._mapElements == null)) {
                            this._mapElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter.ColsLocalType.MapLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("map", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._mapElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns the cols dictionary, whose only entry is map.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Reports cols, the child name the outer Cols list uses.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return System.Xml.Linq.XName.Get("cols", "");
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }
            
            /// <summary>
            /// Maps map to the concrete MapLocalType, consistent with its true flag in the content
            /// model.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("map", ""), typeof(SetFunctionGroupFilter.ColsLocalType.MapLocalType));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// There are no comments for SetFunctionGroupFilter.ColsLocalType.MapLocalType in the schema.
            /// </summary>
            public partial class MapLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// MapLocalType carries only the key and value attributes and no child elements.
                /// That is why it has no element dictionary of its own and reports the library's
                /// default content model. This field backs Key.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _keyAttributes;
                
                /// <summary>
                /// Backs Value, a string attribute list created lazily, like Key.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;
                
                /// <summary>
                /// Casts an XElement to MapLocalType through XTypedServices.ToXTypedElement with
                /// the shared type manager.
                /// </summary>
                public static explicit operator SetFunctionGroupFilter.ColsLocalType.MapLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<SetFunctionGroupFilter.ColsLocalType.MapLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// There are no comments for key in the schema.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Key {
                    // Builds the wrapper for the key attribute in the empty namespace, typed
                    // String, on first read.
                    get {
                        if ((this._keyAttributes == null)) {
                            this._keyAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("key", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._keyAttributes;
                    }
                    // Same three-way setter as elsewhere. Initialize repeats the name key and the
                    // String type code from the getter.
                    set {
                        if ((value == null)) {
                            if ((this._keyAttributes != null)) {
                                this._keyAttributes.Clear();
                                this._keyAttributes = null;
                            }
                        }
                        else {
                            if ((this._keyAttributes == null)) {
                                this._keyAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("key", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._keyAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for value in the schema.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value {
                    // Builds the wrapper for the value attribute in the empty namespace, typed
                    // String.
                    get {
                        if ((this._valueAttributes == null)) {
                            this._valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._valueAttributes;
                    }
                    // Inside this setter the lowercase value is the C# setter parameter, the list
                    // being assigned, not the Value property. The null test therefore checks the
                    // incoming list.
                    set {
                        if ((value == null)) {
                            if ((this._valueAttributes != null)) {
                                this._valueAttributes.Clear();
                                this._valueAttributes = null;
                            }
                        }
                        else {
                            if ((this._valueAttributes == null)) {
                                this._valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._valueAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Reports map, the child name the cols container registers for these entries.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return System.Xml.Linq.XName.Get("map", "");
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Clones through the library helper and returns the XTypedElement base type, which
                /// callers cast back.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                /// <summary>
                /// Returns ContentModelEntity.Default instead of a built model, because map has no
                /// child elements to describe.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
    }
}
