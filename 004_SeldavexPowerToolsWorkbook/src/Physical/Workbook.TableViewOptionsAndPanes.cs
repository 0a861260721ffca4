/*
 * Maps a worksheet table's view and panes elements, plus the view's aggregation,
 * calcs-on-densified-marks and extend-time-series children, onto typed C# wrappers over LINQ to
 * XML elements. Each attribute or repeating child is a list property that is built on first read,
 * bound to this element and a fixed unqualified XML name, and cached in a private field. Assigning
 * null clears and drops that cache; assigning a list either builds a new bound list or overwrites
 * the cached one in place. The explicit IXMetaData members give the LinqToXsd runtime each type's
 * schema name, origin, shared type manager and content model. For view and panes, a static
 * name-to-type dictionary pairs each child element name with the wrapper type expected for it.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    using System.Linq;
    using System.Xml.Linq;
    using Seldavex.PowerTools.Workbook;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    using System;
    using System.Collections.Generic;
    using System.Xml.Schema;
    using global::Xml.Schema.Linq;

    
    public partial class Workbook : XTypedElement, IXMetaData, IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement {
        
        public partial class WorksheetsLocalType : XTypedElement, IXMetaData {
            
            public partial class WorksheetLocalType : XTypedElement, IXMetaData {
                
                public partial class TableLocalType : XTypedElement, IXMetaData, IStyleLocalTypeContainer<StylesheetStyle> {
                    
                    /// <summary>
                    ///  view element type.</summary>
                    /// <remarks>
                    /// SchemaName: view
                    /// </remarks>
                    public partial class ViewLocalType : XTypedElement, IXMetaData, ISortOptionsElement {
                        
                        /// <summary>
                        ///  aggregation element type.</summary>
                        /// <remarks>
                        /// SchemaName: aggregation
                        /// 
                        ///      value : xs:boolean (use)</remarks>
                        public partial class AggregationLocalType : XTypedElement, IXMetaData {
                            
                            /// <summary>
                            /// Cache for the list behind Value. It stays null until Value is first
                            /// read or set to a non-null list, and goes back to null when Value is
                            /// set to null. The debugger attribute only hides the raw field so the
                            /// property shows instead.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _valueAttributes;
                            
                            /// <summary>
                            ///  Creates an instance from the given <see cref="XElement"/>.</summary>
                            /// <param name="xe">The source element.</param>
                            /// <returns>The new instance.</returns><remarks>If <c>xe</c> is null, <c>null</c> will be returned.</remarks>
                            public static explicit operator AggregationLocalType(XElement xe) {
                                // Conversion uses the same LinqToXsdTypeManager.Instance that
                                // IXMetaData.TypeManager reports below, so wrappers made here and
                                // wrappers made through the metadata path resolve child types
                                // through one shared manager.
                                return XTypedServices.ToXTypedElement<AggregationLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            /// <summary>
                            ///  Default constructor. Creates a new element and adds to the related LINQ to XML tree.</summary>
                            public AggregationLocalType() {
                            }
                            
                            /// <summary>
                            /// Get the attribute list.</summary>
                            public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Value {
                                // The getter never returns null. The first read creates a list
                                // bound to this element and the unqualified attribute name
                                // "value", and later reads return that same cached object, so
                                // callers can hold the list and add to it directly.
                                get {
                                    if ((this._valueAttributes == null)) {
                                        // The Boolean type code passed here matches the xs:boolean
                                        // that the summary gives for "value", and the element type
                                        // is Nullable<bool>, so an entry can carry no value at
                                        // all.
                                        this._valueAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    return this._valueAttributes;
                                }
                                set {
                                    // A null assignment is a removal, not a no-op. If a list is
                                    // cached it is cleared first and then dropped, so the next
                                    // read of Value starts again from a fresh empty list. With
                                    // nothing cached, null does nothing.
                                    if ((value == null)) {
                                        if ((this._valueAttributes != null)) {
                                            this._valueAttributes.Clear();
                                            this._valueAttributes = null;
                                        }
                                    }
                                    else {
                                        // The first non-null assignment builds the cached list
                                        // from the given entries through Initialize, with the same
                                        // owner, name and type code that the getter uses, so both
                                        // paths produce the same kind of bound list.
                                        if ((this._valueAttributes == null)) {
                                            this._valueAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                        }
                                        else {
                                            // With a list already cached, the field is not
                                            // reassigned: SetList writes the new entries into the
                                            // existing object. Any earlier reference a caller took
                                            // from the getter therefore sees the replaced contents
                                            // rather than going stale.
                                            XTypedServices.SetList<XFeatureFlagTypedAttribute<System.Nullable<bool>>>(this._valueAttributes, value);
                                        }
                                    }
                                }
                            }
                            
                            /// <summary>
                            /// Explicit interface members are reachable only through an IXMetaData
                            /// reference, so they stay off this type's public surface. The empty
                            /// namespace in the name below means the element is matched only when
                            /// it carries no XML namespace.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            XName IXMetaData.SchemaName {
                                get {
                                    return XName.Get("aggregation", "");
                                }
                            }
                            
                            /// <summary>
                            /// Reports that this type comes from a schema element declaration, not
                            /// a named complex type, which fits its nesting inside the view
                            /// wrapper.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            SchemaOrigin IXMetaData.TypeOrigin {
                                get {
                                    return SchemaOrigin.Element;
                                }
                            }
                            
                            /// <summary>
                            /// Returns the same singleton manager used by the explicit conversion
                            /// operator above, so both routes agree on the type mapping.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            ILinqToXsdTypeManager IXMetaData.TypeManager {
                                get {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            
                            /// <summary>
                            /// The generic argument must name this class. If it were copied from a
                            /// sibling wrapper, the clone would come back as the wrong wrapper type
                            /// for an aggregation element.
                            /// </summary>
                            public override XTypedElement Clone() {
                                return XTypedServices.CloneXTypedElement<AggregationLocalType>(this);
                            }
                            
                            /// <summary>
                            /// This type declares attributes only and no child elements, so it
                            /// returns the shared default model instead of building a static one
                            /// the way view and panes do.
                            /// </summary>
                            ContentModelEntity IXMetaData.GetContentModel() {
                                return ContentModelEntity.Default;
                            }
                        }
                        
                        public partial class CalcsOnDensifiedMarksLocalType : XTypedElement, IXMetaData {
                            
                            /// <summary>
                            /// Same lazy cache pattern as the aggregation wrapper's field. It is
                            /// null until Value is read or set to a non-null list, and cleared back
                            /// to null by a null assignment.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _valueAttributes;
                            
                            /// <summary>
                            ///  Creates an instance from the given <see cref="XElement"/>.</summary>
                            /// <param name="xe">The source element.</param>
                            /// <returns>The new instance.</returns><remarks>If <c>xe</c> is null, <c>null</c> will be returned.</remarks>
                            public static explicit operator CalcsOnDensifiedMarksLocalType(XElement xe) {
                                // Goes through the shared type manager, so a
                                // calcs-on-densified-marks element taken from the view's child
                                // list and one converted by hand become the same wrapper type.
                                return XTypedServices.ToXTypedElement<CalcsOnDensifiedMarksLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            /// <summary>
                            ///  Default constructor. Creates a new element and adds to the related LINQ to XML tree.</summary>
                            public CalcsOnDensifiedMarksLocalType() {
                            }
                            
                            /// <summary>
                            /// This property works the same way as the aggregation Value. The first
                            /// read binds a nullable-boolean list to the unqualified "value"
                            /// attribute, and later reads return that cached list.
                            /// </summary>
                            public XFeatureFlagTypedAttributeList<System.Nullable<bool>> Value {
                                get {
                                    if ((this._valueAttributes == null)) {
                                        this._valueAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                    }
                                    return this._valueAttributes;
                                }
                                set {
                                    // Example: set Value to null after reading it once. The cached
                                    // list is cleared and the field becomes null, and a later read
                                    // creates a new empty list instead of reusing the old object.
                                    if ((value == null)) {
                                        if ((this._valueAttributes != null)) {
                                            this._valueAttributes.Clear();
                                            this._valueAttributes = null;
                                        }
                                    }
                                    else {
                                        // This branch runs only when nothing is cached yet, so the
                                        // new list is built from the caller's entries rather than
                                        // merged into an earlier one.
                                        if ((this._valueAttributes == null)) {
                                            this._valueAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                        }
                                        else {
                                            // The replacement happens in place. The cached object
                                            // keeps its identity and only its entries change to
                                            // those of the assigned list.
                                            XTypedServices.SetList<XFeatureFlagTypedAttribute<System.Nullable<bool>>>(this._valueAttributes, value);
                                        }
                                    }
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            XName IXMetaData.SchemaName {
                                get {
                                    // The hyphenated lowercase name must match the XML exactly,
                                    // and it is the same string the view uses for its
                                    // CalcsOnDensifiedMarks list and its element dictionary entry.
                                    // Changing one of them without the others would break the
                                    // pairing.
                                    return XName.Get("calcs-on-densified-marks", "");
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            SchemaOrigin IXMetaData.TypeOrigin {
                                get {
                                    return SchemaOrigin.Element;
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            ILinqToXsdTypeManager IXMetaData.TypeManager {
                                get {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            
                            public override XTypedElement Clone() {
                                return XTypedServices.CloneXTypedElement<CalcsOnDensifiedMarksLocalType>(this);
                            }
                            
                            /// <summary>
                            /// There are no child elements to order, so the default content model
                            /// is enough here.
                            /// </summary>
                            ContentModelEntity IXMetaData.GetContentModel() {
                                return ContentModelEntity.Default;
                            }
                        }
                        
                        /// <summary>
                        ///  extend-time-series element type.</summary>
                        /// <remarks>
                        /// SchemaName: extend-time-series
                        /// 
                        ///      num-periods : xs:int (use)
                        ///      period-type : string (use)</remarks>
                        public partial class ExtendTimeSeriesLocalType : XTypedElement, IXMetaData {
                            
                            /// <summary>
                            /// Cache for the num-periods attribute list. Its elements are plain int
                            /// rather than nullable, unlike the boolean value lists elsewhere in
                            /// this file.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private XFeatureFlagTypedAttributeList<int> _numPeriodsAttributes;
                            
                            /// <summary>
                            /// Cache for the period-type attribute list. It is kept separate from
                            /// the num-periods cache, so clearing one attribute list leaves the
                            /// other untouched.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            private XFeatureFlagTypedAttributeList<string> _periodTypeAttributes;
                            
                            /// <summary>
                            ///  Creates an instance from the given <see cref="XElement"/>.</summary>
                            /// <param name="xe">The source element.</param>
                            /// <returns>The new instance.</returns><remarks>If <c>xe</c> is null, <c>null</c> will be returned.</remarks>
                            public static explicit operator ExtendTimeSeriesLocalType(XElement xe) {
                                // Converts an extend-time-series element through the shared
                                // manager, the same manager the view uses when it builds its
                                // ExtendTimeSeries list.
                                return XTypedServices.ToXTypedElement<ExtendTimeSeriesLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            /// <summary>
                            ///  Default constructor. Creates a new element and adds to the related LINQ to XML tree.</summary>
                            public ExtendTimeSeriesLocalType() {
                            }
                            
                            /// <summary>
                            /// Get the attribute list.</summary>
                            public XFeatureFlagTypedAttributeList<int> NumPeriods {
                                get {
                                    // First read binds a list to the unqualified "num-periods"
                                    // attribute with the Int type code, which matches the xs:int
                                    // in the summary, and caches it for every later read.
                                    if ((this._numPeriodsAttributes == null)) {
                                        this._numPeriodsAttributes = new XFeatureFlagTypedAttributeList<int>(this, XName.Get("num-periods", ""), System.Xml.Schema.XmlTypeCode.Int);
                                    }
                                    return this._numPeriodsAttributes;
                                }
                                set {
                                    // A null assignment clears and forgets only the num-periods
                                    // list. PeriodType keeps its own cache and contents.
                                    if ((value == null)) {
                                        if ((this._numPeriodsAttributes != null)) {
                                            this._numPeriodsAttributes.Clear();
                                            this._numPeriodsAttributes = null;
                                        }
                                    }
                                    else {
                                        if ((this._numPeriodsAttributes == null)) {
                                            // Initialize receives the same name and type code as
                                            // the getter path, so a list built from an assignment
                                            // and a list built lazily are bound the same way.
                                            this._numPeriodsAttributes = XFeatureFlagTypedAttributeList<int>.Initialize(this, value, XName.Get("num-periods", ""), System.Xml.Schema.XmlTypeCode.Int);
                                        }
                                        else {
                                            XTypedServices.SetList<XFeatureFlagTypedAttribute<int>>(this._numPeriodsAttributes, value);
                                        }
                                    }
                                }
                            }
                            
                            /// <summary>
                            /// Get the attribute list.</summary>
                            public XFeatureFlagTypedAttributeList<string> PeriodType {
                                get {
                                    // First read binds a string-typed list to the unqualified
                                    // "period-type" attribute and caches it. The String type code
                                    // passes values through as text, with no numeric parsing.
                                    if ((this._periodTypeAttributes == null)) {
                                        this._periodTypeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("period-type", ""), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return this._periodTypeAttributes;
                                }
                                set {
                                    // With nothing cached, null leaves the field null and does
                                    // nothing. With a cached list, that list is cleared before the
                                    // field is dropped.
                                    if ((value == null)) {
                                        if ((this._periodTypeAttributes != null)) {
                                            this._periodTypeAttributes.Clear();
                                            this._periodTypeAttributes = null;
                                        }
                                    }
                                    else {
                                        if ((this._periodTypeAttributes == null)) {
                                            this._periodTypeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("period-type", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        else {
                                            // The cached PeriodType list is refilled in place, so
                                            // a reference obtained earlier from the getter
                                            // reflects the new entries.
                                            XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._periodTypeAttributes, value);
                                        }
                                    }
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            XName IXMetaData.SchemaName {
                                get {
                                    // The schema name must stay "extend-time-series", the same
                                    // string the view passes when it builds its ExtendTimeSeries
                                    // list and registers the child type.
                                    return XName.Get("extend-time-series", "");
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            SchemaOrigin IXMetaData.TypeOrigin {
                                get {
                                    return SchemaOrigin.Element;
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            ILinqToXsdTypeManager IXMetaData.TypeManager {
                                get {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            
                            public override XTypedElement Clone() {
                                return XTypedServices.CloneXTypedElement<ExtendTimeSeriesLocalType>(this);
                            }
                            
                            /// <summary>
                            /// The type has attributes only, so the shared default model is
                            /// returned, just as for the other two option wrappers.
                            /// </summary>
                            ContentModelEntity IXMetaData.GetContentModel() {
                                return ContentModelEntity.Default;
                            }
                        }
                        
                        /// <summary>
                        /// Get the element list.</summary>
                        public IList<CalcsOnDensifiedMarksLocalType> CalcsOnDensifiedMarks {
                            // The list is created on first read and bound to this view with the
                            // name "calcs-on-densified-marks" and the shared type manager. Later
                            // reads return the same cached list, so it is never null.
                            get {
                                if ((this._calcsOnDensifiedMarksElements == null)) {
                                    this._calcsOnDensifiedMarksElements = new XFeatureFlagTypedElementList<CalcsOnDensifiedMarksLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("calcs-on-densified-marks", ""));
                                }
                                return this._calcsOnDensifiedMarksElements;
                            }
                            // Assigning null clears any cached child list and then drops it, so
                            // the next read rebuilds an empty list bound to the same name.
                            set {
                                if ((value == null)) {
                                    if ((this._calcsOnDensifiedMarksElements != null)) {
                                        this._calcsOnDensifiedMarksElements.Clear();
                                        this._calcsOnDensifiedMarksElements = null;
                                    }
                                }
                                else {
                                    // With no list cached yet, Initialize builds one from the
                                    // assigned items with the same owner, manager and name that
                                    // the getter uses.
                                    if ((this._calcsOnDensifiedMarksElements == null)) {
                                        this._calcsOnDensifiedMarksElements = XFeatureFlagTypedElementList<CalcsOnDensifiedMarksLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("calcs-on-densified-marks", ""));
                                    }
                                    else {
                                        // If the list already exists, it is overwritten in place
                                        // rather than replaced, so earlier references to it stay
                                        // in sync.
                                        XTypedServices.SetList<CalcsOnDensifiedMarksLocalType>(this._calcsOnDensifiedMarksElements, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Get the element list.</summary>
                        public IList<ExtendTimeSeriesLocalType> ExtendTimeSeries {
                            // Built lazily like CalcsOnDensifiedMarks, but keyed on
                            // "extend-time-series". Each child wraps as ExtendTimeSeriesLocalType
                            // through the shared manager.
                            get {
                                if ((this._extendTimeSeriesElements == null)) {
                                    this._extendTimeSeriesElements = new XFeatureFlagTypedElementList<ExtendTimeSeriesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("extend-time-series", ""));
                                }
                                return this._extendTimeSeriesElements;
                            }
                            // A null assignment clears and drops the cache. The next read then
                            // starts again from an empty list bound to "extend-time-series".
                            set {
                                if ((value == null)) {
                                    if ((this._extendTimeSeriesElements != null)) {
                                        this._extendTimeSeriesElements.Clear();
                                        this._extendTimeSeriesElements = null;
                                    }
                                }
                                else {
                                    if ((this._extendTimeSeriesElements == null)) {
                                        // The first non-null assignment seeds the cached list from
                                        // the given items, keeping the same name and manager as
                                        // the getter.
                                        this._extendTimeSeriesElements = XFeatureFlagTypedElementList<ExtendTimeSeriesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("extend-time-series", ""));
                                    }
                                    else {
                                        XTypedServices.SetList<ExtendTimeSeriesLocalType>(this._extendTimeSeriesElements, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Hands the LinqToXsd runtime the static name-to-type map that
                        /// BuildElementDictionary fills. Every view instance shares this one
                        /// dictionary.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                            get {
                                return localElementDictionary;
                            }
                        }
                        
                        /// <summary>
                        /// Unqualified name "view". Because the namespace is empty, only a view
                        /// element with no namespace corresponds to this type.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName {
                            get {
                                return XName.Get("view", "");
                            }
                        }
                        
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin {
                            get {
                                return SchemaOrigin.Element;
                            }
                        }
                        
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager {
                            get {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        /// <summary>
                        /// The generic argument names this view type, so the clone comes back as a
                        /// view wrapper.
                        /// </summary>
                        public override XTypedElement Clone() {
                            return XTypedServices.CloneXTypedElement<ViewLocalType>(this);
                        }
                        
                        /// <summary>
                        /// Pairs each child element name with the type recorded for it. Because
                        /// Dictionary.Add throws on a duplicate key, this must run at most once per
                        /// dictionary, and the dictionary must already exist. Several names are
                        /// recorded as the open generic IList&lt;&gt; rather than a concrete
                        /// wrapper type.
                        /// </summary>
                        private static void BuildElementDictionary() {
                            // Names are plain local names with an empty namespace, and they must
                            // match the strings the list properties pass. For example,
                            // "calcs-on-densified-marks" appears both here and in the
                            // CalcsOnDensifiedMarks getter.
                            localElementDictionary.Add(XName.Get("datasources", ""), typeof(IList<>));
                            localElementDictionary.Add(XName.Get("mapsources", ""), typeof(IList<>));
                            // From here, the dependency, filter and four sort entries map to
                            // concrete types rather than IList<>. The four sort names map to four
                            // distinct sort types.
                            localElementDictionary.Add(XName.Get("datasource-dependencies", ""), typeof(DataSourceDependencies));
                            // The "filter" child maps to FilterOrHideDataFilter, not to a type
                            // named after filter alone.
                            localElementDictionary.Add(XName.Get("filter", ""), typeof(FilterOrHideDataFilter));
                            localElementDictionary.Add(XName.Get("computed-sort", ""), typeof(ComputedSort));
                            localElementDictionary.Add(XName.Get("manual-sort", ""), typeof(ManualSort));
                            localElementDictionary.Add(XName.Get("natural-sort", ""), typeof(NaturalSort));
                            localElementDictionary.Add(XName.Get("alphabetic-sort", ""), typeof(AlphabeticSort));
                            localElementDictionary.Add(XName.Get("perspectives", ""), typeof(IList<>));
                            localElementDictionary.Add(XName.Get("shelf-sorts", ""), typeof(IList<>));
                            localElementDictionary.Add(XName.Get("single-value-per-nest-shelf-sorts", ""), typeof(IList<>));
                            localElementDictionary.Add(XName.Get("hide-sort-controls", ""), typeof(IList<>));
                            localElementDictionary.Add(XName.Get("slices", ""), typeof(IList<>));
                            // The last three entries are the option children declared in this
                            // file. Like the other list children here, they are recorded as
                            // IList<> rather than as their nested wrapper types.
                            localElementDictionary.Add(XName.Get("aggregation", ""), typeof(IList<>));
                            localElementDictionary.Add(XName.Get("calcs-on-densified-marks", ""), typeof(IList<>));
                            localElementDictionary.Add(XName.Get("extend-time-series", ""), typeof(IList<>));
                        }
                        
                        /// <summary>
                        /// Returns the static content model shared by all view instances rather
                        /// than the default, because view has child elements whose layout the
                        /// runtime needs.
                        /// </summary>
                        ContentModelEntity IXMetaData.GetContentModel() {
                            return contentModel;
                        }
                    }
                    
                    /// <summary>
                    ///  panes element type.</summary>
                    /// <remarks>
                    /// SchemaName: panes
                    /// 
                    ///      customization-axis : string (use)
                    ///      --- unordered-sequence ---
                    ///          pane+ : PaneLocalType
                    ///      --- /unordered-sequence ---</remarks>
                    public partial class PanesLocalType : XTypedElement, IXMetaData {
                        
                        /// <summary>
                        /// Cache for the pane child list. It is null until Pane is first read or
                        /// assigned a non-null list.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedElementList<PaneLocalType> _paneElements;
                        
                        /// <summary>
                        /// Cache for the customization-axis attribute list. It is independent of
                        /// the pane list.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<string> _customizationAxisAttributes;
                        
                        /// <summary>
                        /// One dictionary shared by all panes instances. It is created and filled
                        /// by the static constructor before any instance or conversion can use it.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static Dictionary<XName, Type> localElementDictionary;
                        
                        /// <summary>
                        /// Static content model shared by all panes instances and built once in the
                        /// static constructor.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static ContentModelEntity contentModel;

                        /// <summary>
                        ///  Creates an instance from the given <see cref="XElement"/>.</summary>
                        /// <param name="xe">The source element.</param>
                        /// <returns>The new instance.</returns><remarks>If <c>xe</c> is null, <c>null</c> will be returned.</remarks>
                        public static explicit operator PanesLocalType(XElement xe) {
                            // Because the static constructor runs before this member's first use,
                            // the element dictionary and content model are ready before any
                            // element is converted.
                            return XTypedServices.ToXTypedElement<PanesLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        
                        /// <summary>
                        /// Order matters here: the dictionary is allocated before
                        /// BuildElementDictionary adds to it, since Add on a null field would
                        /// throw. The type initializer runs once per type, so the single Add cannot
                        /// hit a duplicate key.
                        /// </summary>
                        static PanesLocalType() {
                            localElementDictionary = new Dictionary<XName, Type>();
                            // After this call, the dictionary holds exactly one entry, "pane"
                            // mapped to PaneLocalType.
                            BuildElementDictionary();
                            // The model is an unordered sequence with one item, "pane", created
                            // with true. The remarks list pane as pane+, one or more.
                            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                        new UnorderedSequenceItemContentModelEntity(XName.Get("pane", ""), true)});
                        }
                        
                        /// <summary>
                        ///  Default constructor. Creates a new element and adds to the related LINQ to XML tree.</summary>
                        public PanesLocalType() {
                            // Registers "pane" at position 0, its only slot, since the content
                            // model has no other child. Each new instance does this in its
                            // constructor, before any pane is added.
                            RegisterChildElementOrder(XName.Get("pane", ""), 0);
                        }
                        
                        /// <summary>
                        /// Get the element list.</summary>
                        public IList<PaneLocalType> Pane {
                            // The getter never returns null. The first read binds a list of
                            // PaneLocalType to the unqualified name "pane" through the shared
                            // manager, and every later read returns that same list.
                            get {
                                if ((this._paneElements == null)) {
                                    this._paneElements = new XFeatureFlagTypedElementList<PaneLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("pane", ""));
                                }
                                return this._paneElements;
                            }
                            // Example: with a list cached, assigning null clears its entries and
                            // sets the field to null, so the next read builds a new empty bound
                            // list.
                            set {
                                if ((value == null)) {
                                    if ((this._paneElements != null)) {
                                        this._paneElements.Clear();
                                        this._paneElements = null;
                                    }
                                }
                                else {
                                    if ((this._paneElements == null)) {
                                        this._paneElements = XFeatureFlagTypedElementList<PaneLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("pane", ""));
                                    }
                                    else {
                                        // An existing cached list is refilled in place. The field
                                        // keeps the same object, so callers holding the earlier
                                        // list see the new panes.
                                        XTypedServices.SetList<PaneLocalType>(this._paneElements, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Get the attribute list.</summary>
                        public XFeatureFlagTypedAttributeList<string> CustomizationAxis {
                            // First read binds a string list to the unqualified
                            // "customization-axis" attribute with the String type code and caches
                            // it, so this getter never returns null.
                            get {
                                if ((this._customizationAxisAttributes == null)) {
                                    this._customizationAxisAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("customization-axis", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return this._customizationAxisAttributes;
                            }
                            set {
                                // A null assignment removes the attribute list. The cached list is
                                // cleared and forgotten, and with nothing cached nothing happens.
                                if ((value == null)) {
                                    if ((this._customizationAxisAttributes != null)) {
                                        this._customizationAxisAttributes.Clear();
                                        this._customizationAxisAttributes = null;
                                    }
                                }
                                else {
                                    if ((this._customizationAxisAttributes == null)) {
                                        // The first non-null assignment builds the list from the
                                        // given entries, with the same name and type code that the
                                        // getter uses.
                                        this._customizationAxisAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("customization-axis", ""), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else {
                                        XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._customizationAxisAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Exposes the single-entry map built in the static constructor, so the
                        /// runtime knows a "pane" child wraps as PaneLocalType.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                            get {
                                return localElementDictionary;
                            }
                        }
                        
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName {
                            get {
                                // The schema name "panes" is plural, while the child name
                                // registered and listed is the singular "pane". The two are
                                // different strings.
                                return XName.Get("panes", "");
                            }
                        }
                        
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin {
                            get {
                                return SchemaOrigin.Element;
                            }
                        }
                        
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager {
                            get {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        /// <summary>
                        /// The clone is typed as PanesLocalType through the same helper that the
                        /// other wrappers in this file use.
                        /// </summary>
                        public override XTypedElement Clone() {
                            return XTypedServices.CloneXTypedElement<PanesLocalType>(this);
                        }
                        
                        /// <summary>
                        /// Called only from the static constructor, which runs once, so this single
                        /// Add does not meet a duplicate key.
                        /// </summary>
                        private static void BuildElementDictionary() {
                            localElementDictionary.Add(XName.Get("pane", ""), typeof(PaneLocalType));
                        }
                        
                        /// <summary>
                        /// Returns the unordered-sequence model built in the static constructor,
                        /// shared by every panes instance.
                        /// </summary>
                        ContentModelEntity IXMetaData.GetContentModel() {
                            return contentModel;
                        }
                    }
                }
            }
        }
    }
}
