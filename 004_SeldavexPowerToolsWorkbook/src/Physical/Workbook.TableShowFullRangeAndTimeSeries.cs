/*
 * Wraps XML elements that hold table settings in typed LinqToXsd objects: show-full-range with its
 * repeated column children, extend-time-series with extended-column children,
 * consider-zeros-empty, percentages, plus the string content of a partitionable-measures column.
 * Each wrapper comes from an explicit cast of an existing XElement or from its empty constructor,
 * and sits on top of that XML instead of copying it. Child elements and attributes are reached
 * through list objects that each property creates lazily and binds to the wrapper and an XML name,
 * so edits go straight into the underlying tree. Static constructors fill a per-type table from
 * child names to wrapper types and a content model. LinqToXsdTypeManager.Instance and the
 * IXMetaData members read these when child XElements are turned into typed objects.
 */
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// A Seldavex workbook
    /// </summary>
    public partial class Workbook : IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
    {
        /// <summary>
        /// The worksheets in the workbook
        /// </summary>
        public partial class WorksheetsLocalType
        {
            /// <summary>
            /// A Seldavex Sheet
            /// </summary>
            public partial class WorksheetLocalType
            {
                /// <summary>
                /// A Seldavex table, contianing one or more panes
                /// </summary>
                /// <remarks>This class is implementing the IStyleLocalTypeContainer interface manually because it
                /// looks like the toolset can't handle it.</remarks>
                public partial class TableLocalType: IStyleLocalTypeContainer<StylesheetStyle>
                {
                    /// <summary>
                    /// Table Calculations
                    /// </summary>
                    public partial class TableCalculationsLocalType
                    {
                        /// <summary>
                        /// Partitionable Measures
                        /// </summary>
                        public partial class PartitionableMeasuresLocalType
                        {
                            /// <summary>
                            /// Columns
                            /// </summary>
                            public partial class ColumnLocalType
                            {
                                /// <summary>
                                /// Reads and writes the text content of a partitionable-measures
                                /// column element as an xs:string. For
                                /// &lt;column&gt;Revenue&lt;/column&gt; the getter returns
                                /// "Revenue".
                                /// </summary>
                                public string TypedValue
                                {
                                    // The getter changes nothing and returns null only when no
                                    // XElement backs this wrapper.
                                    get
                                    {
                                        // Untyped is the XElement this wrapper sits on, so the
                                        // value always reflects the live XML rather than a cached
                                        // copy.
                                        System.Xml.Linq.XElement xe = Untyped;
                                        // Guards the unbacked case so that xe.Value below is never
                                        // read through a null reference.
                                        if ((xe == null)) 
                                        {
                                            return null;
                                        }
                                        // ChangeType on the built-in string datatype turns the
                                        // element text into a string, and the result is cast back
                                        // from object. An empty element gives an empty string, not
                                        // null.
                                        return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string))));
                                    }
                                    // Writes the value through the base SetValue with the string
                                    // datatype, so the element content is replaced in the XML
                                    // rather than stored in a field.
                                    set {
                                        SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                                    }
                                }

                                #region IXMetaData Members

                                /// <summary>
                                /// The metadata members are explicit IXMetaData implementations and
                                /// hidden from the debugger. They are reached only through the
                                /// interface, which the type manager uses.
                                /// </summary>
                                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                                {
                                    get {
                                        // The element's schema name is "column" in no namespace.
                                        // This name must match the XML exactly, or lookups by name
                                        // will not find the element.
                                        return System.Xml.Linq.XName.Get("column", "");
                                    }
                                }

                                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                                {
                                    get {
                                        // Element origin marks this wrapper as standing for an
                                        // element declaration, not a named schema type.
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }

                                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                                {
                                    get {
                                        // Every wrapper in this file reports the same shared type
                                        // manager, so casts and list conversions all resolve types
                                        // through one registry.
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }

                                /// <summary>
                                /// Create a deep clone of this element's Xml 
                                /// </summary>
                                public override global::Xml.Schema.Linq.XTypedElement Clone() 
                                {
                                    // Deep-clones the underlying XML into a new wrapper, so edits
                                    // to the clone do not reach this element's tree.
                                    return XTypedServices.CloneXTypedElement(this);
                                }

                                /// <summary>
                                /// Returns an instance of a typed class that represents the content model of
                                /// this global element type. (Since System.Object has no content model, a default
                                /// instance is returned for System.Object).
                                /// </summary>
                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() 
                                {
                                  // A column has only simple text content, so it reports the
                                  // default, empty content model and no child ordering rules.
                                  return global::Xml.Schema.Linq.ContentModelEntity.Default;
                                }

                                #endregion
                            }
                        }
                    }

                    /// <summary>
                    /// Show Full Range?
                    /// </summary>
                    public class ShowFullRangeLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        #region Xml Type constructors

                        /// <summary>
                        /// Wraps an existing XElement without copying it:
                        /// (ShowFullRangeLocalType)xe gives a typed view whose edits change xe
                        /// itself.
                        /// </summary>
                        public static explicit operator ShowFullRangeLocalType(System.Xml.Linq.XElement xe) 
                        { 
                            return XTypedServices.ToXTypedElement<ShowFullRangeLocalType>(xe, LinqToXsdTypeManager.Instance); 
                        }

                        /// <summary>
                        /// Runs once per type, before the first instance or static member is used,
                        /// so the dictionary and content model are ready before the type manager
                        /// asks for them.
                        /// </summary>
                        static ShowFullRangeLocalType()
                        {
                            // BuildElementDictionary uses Dictionary.Add, which throws on a
                            // duplicate key. It is safe only because the static constructor calls
                            // it exactly once.
                            BuildElementDictionary();
                            // Declares an unordered-sequence content model with one item, the
                            // "column" child, so column children are not bound to a fixed position
                            // among siblings.
                            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("column", ""), true) });
                        }

                        /// <summary>
                        /// A new, empty show-full-range wrapper. It starts with no column children
                        /// until some are added through Column.
                        /// </summary>
                        public ShowFullRangeLocalType()
                        {
                            // Registers "column" at order index 0 for this instance, which the
                            // base class can use to place newly added column elements among their
                            // siblings.
                            RegisterChildElementOrder(System.Xml.Linq.XName.Get("column", ""), 0);
                        }

                        #endregion

                        #region Attributes/Elements Content management

                        /// <summary>
                        /// Backing list for Column. It stays null until the getter first runs or
                        /// the setter assigns a value, and going back to null makes the next read
                        /// build a new list.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType> _columnElements;

                        /// <summary>
                        /// Shared by every instance of this type, not per object. It maps child XML
                        /// names to the wrapper types used to convert them, and only the static
                        /// constructor fills it.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static System.Collections.Generic.Dictionary< System.Xml.Linq.XName, System.Type > localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName,System.Type>();

                        /// <summary>
                        /// Also static and set once in the static constructor, then returned
                        /// unchanged by GetContentModel for every instance.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                        /// <summary>
                        /// The column elements
                        /// </summary>
                        public System.Collections.Generic.IList<ColumnLocalType> Column
                        {
                            // Lazily builds a typed list bound to this element and the "column"
                            // name, so reading Column on a fresh wrapper never returns null.
                            get 
                            {
                                // Only the first read creates the list. Later reads return the
                                // same object, so callers holding a reference see later changes.
                                if ((_columnElements == null)) 
                                {
                                    // The list is tied to this wrapper, the shared type manager
                                    // and the child name, so its items correspond to the column
                                    // child elements in the XML.
                                    _columnElements = new FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("column", ""));
                                }
                                return _columnElements;
                            }
                            // The setter has three cases. Null clears and drops the existing list,
                            // a value with no list yet builds one from it, and a value with an
                            // existing list replaces that list's contents in place.
                            set {
                                // Assigning null when the list was never created does nothing,
                                // because there is nothing bound to clear.
                                if ((value == null)) 
                                {
                                    if ((_columnElements != null)) 
                                    {
                                        // Clear runs on the bound list before the field is
                                        // dropped, so clearing happens through the list rather
                                        // than by just forgetting it.
                                        _columnElements.Clear();
                                        // Dropping the reference means the next get creates a
                                        // fresh, empty bound list instead of reusing the cleared
                                        // one.
                                        _columnElements = null;
                                    }
                                }
                                else if ((_columnElements == null)) 
                                {
                                    // First assignment goes through Initialize, which builds the
                                    // bound list from the caller's items under the "column" name.
                                    // Later reads use that list, not the caller's collection.
                                    _columnElements = FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("column", ""));
                                }
                                else 
                                {
                                    // With a list already bound, SetList replaces its contents
                                    // with the given items. References callers already hold to
                                    // Column stay valid.
                                    XTypedServices.SetList(_columnElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Exposes the static name-to-type map to the type manager, which uses it
                        /// to decide which wrapper class a child element becomes.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary
                        {
                            get {
                                return localElementDictionary;
                            }
                        }

                        #endregion
        
                        #region IXMetaData Members
        
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get {
                                // The root name this wrapper answers to is "show-full-range" in no
                                // namespace. The cast operator and the type manager match elements
                                // by it.
                                return System.Xml.Linq.XName.Get("show-full-range", "");
                            }
                        }
        
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                        {
                            get {
                                // Reported as an element declaration, like the other wrappers in
                                // this file.
                                return global::Xml.Schema.Linq.SchemaOrigin.Element;
                            }
                        }
        
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                        {
                            get {
                                // Points back to the shared registry, so typed conversions of this
                                // element's children use the same type mappings as everywhere
                                // else.
                                return LinqToXsdTypeManager.Instance;
                            }
                        }

                        /// <summary>
                        /// Create a deep clone of this element's Xml 
                        /// </summary>
                        public override global::Xml.Schema.Linq.XTypedElement Clone() 
                        {
                            // Produces an independent deep copy of the element and all its column
                            // children, wrapped as a new typed object.
                            return XTypedServices.CloneXTypedElement(this);
                        }

                        /// <summary>
                        /// Populates the LocalElementsDictionary with the mapping information between XName and Type
                        /// for elements that are local to this complexType.  This dictionary is exposed through the
                        /// IXMetaData.LocalElementDictionary property.
                        /// </summary>
                        private static void BuildElementDictionary() 
                        {
                            // Maps "column" to the nested ColumnLocalType declared inside this
                            // class, not to the column type under the partitionable measures. Both
                            // share the element name but are separate classes.
                            localElementDictionary.Add(System.Xml.Linq.XName.Get("column", ""), typeof(ColumnLocalType));
                        }

                        /// <summary>
                        /// Returns an instance of a typed class that represents the content model of
                        /// this global element type. (Since System.Object has no content model, a default
                        /// instance is returned for System.Object).
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() 
                        {
                            // Returns the unordered-sequence model built in the static constructor
                            // instead of the default, because this element has child content.
                            return contentModel;
                        }

                        #endregion

                        /// <summary>
                        /// Columns
                        /// </summary>
                        public class ColumnLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                        {
                            #region Xml Type constructors

                            /// <summary>
                            /// Wraps a show-full-range column XElement in place, so edits through
                            /// TypedValue write to that element.
                            /// </summary>
                            public static explicit operator ColumnLocalType(System.Xml.Linq.XElement xe) 
                            { 
                                return XTypedServices.ToXTypedElement<ColumnLocalType>(xe, LinqToXsdTypeManager.Instance); 
                            }

                            /// <summary>
                            /// An empty column wrapper. Its text stays unset until TypedValue is
                            /// assigned.
                            /// </summary>
                            public ColumnLocalType()
                            {
                            }

                            #endregion
        
                            /// <summary>
                            /// Reads or writes the column element's text as an xs:string, the same
                            /// way as the partitionable-measures column:
                            /// &lt;column&gt;Region&lt;/column&gt; reads as "Region".
                            /// </summary>
                            public string TypedValue
                            {
                                get
                                {
                                    System.Xml.Linq.XElement xe = Untyped;
                                    // Returns null only for a wrapper that has no XElement behind
                                    // it. An existing element with no text yields an empty string
                                    // instead.
                                    if ((xe == null)) 
                                    {
                                        return null;
                                    }
                                    // Converts the raw element text through the built-in string
                                    // datatype and casts the boxed result back to string.
                                    return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string))));
                                }
                                set {
                                    // Stores the new text in the underlying element through
                                    // SetValue with the string datatype.
                                    SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                                }
                            }

                            #region IXMetaData Members
        
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                            {
                                get {
                                    // Reports "column" in no namespace, matching the key
                                    // BuildElementDictionary registered for this class.
                                    return System.Xml.Linq.XName.Get("column", "");
                                }
                            }
        
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                            {
                                get {
                                    // Marked as standing for an element declaration.
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }
        
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                            {
                                get {
                                    // Uses the same shared type manager as its parent wrapper.
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
        
                            /// <summary>
                            /// Create a deep clone of this element's Xml 
                            /// </summary>
                            public override global::Xml.Schema.Linq.XTypedElement Clone() 
                            {
                                // Deep copy of just this column element, detached from the
                                // parent's tree.
                                return XTypedServices.CloneXTypedElement(this);
                            }

                            /// <summary>
                            /// Returns an instance of a typed class that represents the content model of
                            /// this global element type. (Since System.Object has no content model, a default
                            /// instance is returned for System.Object).
                            /// </summary>
                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() 
                            {
                                // Text-only element, so it returns the default content model with
                                // no child rules.
                                return global::Xml.Schema.Linq.ContentModelEntity.Default;
                            }
        
                            #endregion
                        }
                    }

                    /// <summary>
                    /// Extend Time Series?
                    /// </summary>
                    public class ExtendTimeSeriesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        #region Xml Type constructors

                        /// <summary>
                        /// Typed view over an existing extend-time-series XElement. It is not a
                        /// copy, so changes to ExtendedColumn alter that element.
                        /// </summary>
                        public static explicit operator ExtendTimeSeriesLocalType(System.Xml.Linq.XElement xe) 
                        { 
                            return XTypedServices.ToXTypedElement<ExtendTimeSeriesLocalType>(xe, LinqToXsdTypeManager.Instance); 
                        }

                        /// <summary>
                        /// Runs once per type. It fills the static child map and content model
                        /// before any instance asks for them through IXMetaData.
                        /// </summary>
                        static ExtendTimeSeriesLocalType()
                        {
                            // Must run only here, because a second call would hit Dictionary.Add
                            // with an already present "extended-column" key and throw.
                            BuildElementDictionary();
                            // The content model lists one child, "extended-column", as an
                            // unordered-sequence item, the same shape used for show-full-range's
                            // columns.
                            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("extended-column", ""), true) });
                        }

                        /// <summary>
                        /// A new wrapper with no extended-column children until some are added
                        /// through ExtendedColumn.
                        /// </summary>
                        public ExtendTimeSeriesLocalType()
                        {
                            // Records order index 0 for "extended-column" on this instance, which
                            // the base class can use when inserting those children.
                            RegisterChildElementOrder(System.Xml.Linq.XName.Get("extended-column", ""), 0);
                        }

                        #endregion

                        #region Attributes/Elements Content management

                        /// <summary>
                        /// Backing list for ExtendedColumn. It is null until first read or
                        /// assignment, and reset to null by assigning null.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedElementList<ExtendedColumnLocalType> _extendedColumnElements;

                        /// <summary>
                        /// Per-type static map from child names to wrapper types. The static
                        /// constructor fills it, and IXMetaData.LocalElementsDictionary hands it to
                        /// the type manager.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static System.Collections.Generic.Dictionary< System.Xml.Linq.XName, System.Type > localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName,System.Type>();

                        /// <summary>
                        /// Static content model, set once in the static constructor and shared by
                        /// all instances.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                        /// <summary>
                        /// The extended column elements
                        /// </summary>
                        public System.Collections.Generic.IList<ExtendedColumnLocalType> ExtendedColumn
                        {
                            // Builds the bound list on first read, so ExtendedColumn is never null
                            // when read. The same list object comes back on each later read.
                            get 
                            {
                                if ((_extendedColumnElements == null)) 
                                {
                                    // Binds the list to this element, the shared type manager and
                                    // the "extended-column" name, so its items are the matching
                                    // child elements.
                                    _extendedColumnElements = new FeatureFlag.XFeatureFlagTypedElementList<ExtendedColumnLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("extended-column", ""));
                                }
                                return _extendedColumnElements;
                            }
                            // Same three-way setter as Column. Null clears and drops, a first
                            // value initializes a bound list, and a later value replaces the
                            // existing list's contents.
                            set {
                                // Assigning null before any list exists leaves the XML untouched.
                                if ((value == null)) 
                                {
                                    if ((_extendedColumnElements != null)) 
                                    {
                                        // Clears through the bound list first, then the field is
                                        // nulled so the next read starts a fresh list.
                                        _extendedColumnElements.Clear();
                                        _extendedColumnElements = null;
                                    }
                                }
                                else if ((_extendedColumnElements == null)) 
                                {
                                    // Initialize builds the bound list from the caller's items.
                                    // The field then holds the bound list, not the collection
                                    // passed in.
                                    _extendedColumnElements = FeatureFlag.XFeatureFlagTypedElementList<ExtendedColumnLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("extended-column", ""));
                                }
                                else 
                                {
                                    // Replaces the contents of the list already bound, so existing
                                    // references to ExtendedColumn see the new items.
                                    XTypedServices.SetList(_extendedColumnElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Gives the type manager the static name-to-type map, so "extended-column"
                        /// children become ExtendedColumnLocalType objects.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary
                        {
                            get {
                                return localElementDictionary;
                            }
                        }

                        #endregion
        
                        #region IXMetaData Members
        
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get {
                                // The element name is "extend-time-series" in no namespace. Casts
                                // and typed lookups depend on it matching the XML exactly.
                                return System.Xml.Linq.XName.Get("extend-time-series", "");
                            }
                        }
        
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                        {
                            get {
                                // Reported as an element declaration.
                                return global::Xml.Schema.Linq.SchemaOrigin.Element;
                            }
                        }
        
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                        {
                            get {
                                // Shares the single type manager instance with every other wrapper
                                // here.
                                return LinqToXsdTypeManager.Instance;
                            }
                        }

                        /// <summary>
                        /// Create a deep clone of this element's Xml 
                        /// </summary>
                        public override global::Xml.Schema.Linq.XTypedElement Clone() 
                        {
                            // Deep-clones this element together with its extended-column children
                            // into a separate typed object.
                            return XTypedServices.CloneXTypedElement(this);
                        }

                        /// <summary>
                        /// Populates the LocalElementsDictionary with the mapping information between XName and Type
                        /// for elements that are local to this complexType.  This dictionary is exposed through the
                        /// IXMetaData.LocalElementDictionary property.
                        /// </summary>
                        private static void BuildElementDictionary() 
                        {
                            // Registers ExtendedColumnLocalType for "extended-column". This is the
                            // only entry, so no other child name maps to a wrapper type for this
                            // element.
                            localElementDictionary.Add(System.Xml.Linq.XName.Get("extended-column", ""), typeof(ExtendedColumnLocalType));
                        }

                        /// <summary>
                        /// Returns an instance of a typed class that represents the content model of
                        /// this global element type. (Since System.Object has no content model, a default
                        /// instance is returned for System.Object).
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() 
                        {
                            // Returns the static unordered-sequence model rather than the default,
                            // because this element declares child content.
                            return contentModel;
                        }

                        #endregion

                        /// <summary>
                        /// Extended Columns
                        /// </summary>
                        public class ExtendedColumnLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                        {
                            #region Xml Type constructors

                            /// <summary>
                            /// Typed view over an existing extended-column XElement. The attribute
                            /// lists below read and write that element's attributes.
                            /// </summary>
                            public static explicit operator ExtendedColumnLocalType(System.Xml.Linq.XElement xe) 
                            { 
                                return XTypedServices.ToXTypedElement<ExtendedColumnLocalType>(xe, LinqToXsdTypeManager.Instance); 
                            }

                            /// <summary>
                            /// Empty constructor. A new extended-column starts with none of its
                            /// attributes set until the attribute lists are filled.
                            /// </summary>
                            public ExtendedColumnLocalType()
                            {
                            }

                            #endregion

                            #region Attributes Content management

                            /// <summary>
                            /// Backing list for the "column" attribute, typed as string. It is null
                            /// until Column is first read or assigned.
                            /// </summary>
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<string> _columnAttributes;

                            /// <summary>
                            /// Backing list for the "num-periods" attribute, typed as int through
                            /// xs:int. It is null until NumPeriods is used.
                            /// </summary>
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<int> _numPeriodsAttributes;

                            /// <summary>
                            /// Backing list for the "period-type" attribute, typed as string. It is
                            /// null until PeriodType is used.
                            /// </summary>
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            private FeatureFlag.XFeatureFlagTypedAttributeList<string> _periodTypeAttributes;

                            /// <summary>
                            /// Gives typed access to this element's "column" attribute as a string
                            /// list. Here "column" is an attribute of extended-column, not the
                            /// column child element used by show-full-range.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<string> Column
                            {
                                get 
                                {
                                    // Only the first read creates the list. Later reads return the
                                    // same bound object.
                                    if ((_columnAttributes == null)) 
                                    {
                                        // Binds the list to this element, the unqualified
                                        // attribute name "column" and the xs:string type code,
                                        // which sets how its values convert to and from attribute
                                        // text.
                                        _columnAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("column", ""), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return _columnAttributes;
                                }
                                // Attribute setter with the same three cases as the element lists:
                                // null clears and drops, a first value initializes, a later value
                                // replaces the existing list's contents.
                                set {
                                    if ((value == null)) 
                                    {
                                        // Does nothing if no list was ever bound, so assigning
                                        // null to an unused property leaves the attribute as it
                                        // is.
                                        if ((_columnAttributes != null)) 
                                        {
                                            _columnAttributes.Clear();
                                            // Nulling after Clear makes the next read build a new
                                            // bound list instead of reusing the cleared one.
                                            _columnAttributes = null;
                                        }
                                    }
                                    else if ((_columnAttributes == null)) 
                                    {
                                        // Initialize builds the bound list from the given values
                                        // with the same name and xs:string type code as the
                                        // getter, so both paths convert values the same way.
                                        _columnAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("column", ""), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else 
                                    {
                                        // Overwrites the existing bound list's values, keeping the
                                        // same list object for callers that hold it.
                                        XTypedServices.SetList(_columnAttributes, value);
                                    }
                                }
                            }

                            /// <summary>
                            /// Typed access to the "num-periods" attribute as int values. It is the
                            /// only numeric attribute on extended-column.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<int> NumPeriods
                            {
                                get 
                                {
                                    if ((_numPeriodsAttributes == null)) 
                                    {
                                        // The xs:Int type code makes values convert as 32-bit
                                        // integers, so attribute text that is not a valid integer
                                        // can't come back as an int.
                                        _numPeriodsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, System.Xml.Linq.XName.Get("num-periods", ""), System.Xml.Schema.XmlTypeCode.Int);
                                    }
                                    return _numPeriodsAttributes;
                                }
                                // Same clear, initialize or replace setter logic as Column,
                                // applied to "num-periods".
                                set {
                                    if ((value == null)) 
                                    {
                                        // Assigning null when nothing is bound is a no-op.
                                        if ((_numPeriodsAttributes != null)) 
                                        {
                                            _numPeriodsAttributes.Clear();
                                            // Dropping the field after Clear lets a later read
                                            // start over with an empty bound list.
                                            _numPeriodsAttributes = null;
                                        }
                                    }
                                    else if ((_numPeriodsAttributes == null)) 
                                    {
                                        // First assignment binds a new list from the caller's
                                        // values, with the same attribute name and xs:Int type
                                        // code the getter uses.
                                        _numPeriodsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, System.Xml.Linq.XName.Get("num-periods", ""), System.Xml.Schema.XmlTypeCode.Int);
                                    }
                                    else 
                                    {
                                        // Later assignments reuse the bound list and only swap its
                                        // values.
                                        XTypedServices.SetList(_numPeriodsAttributes, value);
                                    }
                                }
                            }

                            /// <summary>
                            /// Typed access to the "period-type" attribute as strings. Values are
                            /// kept as free text, so this layer checks no allowed set of period
                            /// kinds.
                            /// </summary>
                            public FeatureFlag.XFeatureFlagTypedAttributeList<string> PeriodType
                            {
                                get 
                                {
                                    if ((_periodTypeAttributes == null)) 
                                    {
                                        // Binds to the unqualified "period-type" attribute with
                                        // xs:string conversion.
                                        _periodTypeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("period-type", ""), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return _periodTypeAttributes;
                                }
                                // Three-way setter as for the other attributes: null clears and
                                // drops, a first value initializes, later values replace in place.
                                set {
                                    if ((value == null)) 
                                    {
                                        // Skipped entirely if the list was never created.
                                        if ((_periodTypeAttributes != null)) 
                                        {
                                            _periodTypeAttributes.Clear();
                                            // Resetting to null means the getter rebuilds the
                                            // bound list on the next access.
                                            _periodTypeAttributes = null;
                                        }
                                    }
                                    else if ((_periodTypeAttributes == null)) 
                                    {
                                        // Initialize binds the caller's values under "period-type"
                                        // with the string type code, matching the getter's
                                        // binding.
                                        _periodTypeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("period-type", ""), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else 
                                    {
                                        // Replaces the values of the existing bound list.
                                        XTypedServices.SetList(_periodTypeAttributes, value);
                                    }
                                }
                            }

                            #endregion

                            #region IXMetaData Members

                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                            {
                                get {
                                    // Reports "extended-column" in no namespace, the same key the
                                    // parent's BuildElementDictionary registered.
                                    return System.Xml.Linq.XName.Get("extended-column", "");
                                }
                            }

                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                            {
                                get {
                                    // Marked as standing for an element declaration.
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }

                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                            {
                                get {
                                    // Uses the shared type manager like its parent
                                    // extend-time-series wrapper.
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }

                            /// <summary>
                            /// Create a deep clone of this element's Xml 
                            /// </summary>
                            public override global::Xml.Schema.Linq.XTypedElement Clone() 
                            {
                                // Deep-copies this element with all its attributes into a new,
                                // detached typed wrapper.
                                return XTypedServices.CloneXTypedElement(this);
                            }

                            /// <summary>
                            /// Returns an instance of a typed class that represents the content model of
                            /// this global element type. (Since System.Object has no content model, a default
                            /// instance is returned for System.Object).
                            /// </summary>
                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() 
                            {
                                // Extended-column has attributes but no modelled children, so it
                                // reports the default content model.
                                return global::Xml.Schema.Linq.ContentModelEntity.Default;
                            }

                            #endregion
                        }
                    }

                    /// <summary>
                    /// Show Zeros as Empty?
                    /// </summary>
                    public class ConsiderZerosEmptyLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        #region Xml Type constructors

                        /// <summary>
                        /// Wraps an existing consider-zeros-empty XElement in place. Its one
                        /// boolean attribute is read through Value.
                        /// </summary>
                        public static explicit operator ConsiderZerosEmptyLocalType(System.Xml.Linq.XElement xe) 
                        { 
                            return XTypedServices.ToXTypedElement<ConsiderZerosEmptyLocalType>(xe, LinqToXsdTypeManager.Instance); 
                        }

                        /// <summary>
                        /// Empty constructor. The "value" attribute stays unset until Value is
                        /// assigned or its list is filled.
                        /// </summary>
                        public ConsiderZerosEmptyLocalType()
                        {
                        }

                        #endregion

                        #region Attributes Content management

                        /// <summary>
                        /// Backing list for the boolean "value" attribute. It is null until Value
                        /// is first read or assigned.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _valueAttributes;

                        /// <summary>
                        /// Typed access to the "value" attribute as bool, converted through
                        /// xs:boolean, so text such as "true" or "1" reads as true.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<bool> Value
                        {
                            get 
                            {
                                // Creates the bound list on first read and returns the same one
                                // afterwards.
                                if ((_valueAttributes == null)) 
                                {
                                    // Binds to the unqualified "value" attribute with the Boolean
                                    // type code, which decides how attribute text converts to
                                    // bool.
                                    _valueAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return _valueAttributes;
                            }
                            // Null clears and drops the bound list, a first value initializes one,
                            // and later values replace its contents.
                            set {
                                if ((value == null)) 
                                {
                                    // No list bound means nothing to clear, so assigning null
                                    // leaves the XML unchanged.
                                    if ((_valueAttributes != null)) 
                                    {
                                        _valueAttributes.Clear();
                                        // Setting the field to null makes the next read rebuild
                                        // the list rather than reuse the cleared one.
                                        _valueAttributes = null;
                                    }
                                }
                                else if ((_valueAttributes == null)) 
                                {
                                    // First assignment binds a list from the caller's values under
                                    // "value" with the Boolean type code.
                                    _valueAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else 
                                {
                                    // An existing bound list keeps its identity, and only its
                                    // values are replaced.
                                    XTypedServices.SetList(_valueAttributes, value);
                                }
                            }
                        }

                        #endregion

                        #region IXMetaData Members

                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get {
                                // The element name is "consider-zeros-empty" in no namespace,
                                // which casts and typed lookups must match.
                                return System.Xml.Linq.XName.Get("consider-zeros-empty", "");
                            }
                        }

                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                        {
                            get {
                                // Reported as an element declaration.
                                return global::Xml.Schema.Linq.SchemaOrigin.Element;
                            }
                        }

                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                        {
                            get {
                                // Shares the single type manager used by every wrapper in this
                                // file.
                                return LinqToXsdTypeManager.Instance;
                            }
                        }

                        /// <summary>
                        /// Create a deep clone of this element's Xml 
                        /// </summary>
                        public override global::Xml.Schema.Linq.XTypedElement Clone() 
                        {
                            // Deep copy of this element and its attribute into a new, detached
                            // wrapper.
                            return XTypedServices.CloneXTypedElement(this);
                        }

                        /// <summary>
                        /// Returns an instance of a typed class that represents the content model of
                        /// this global element type. (Since System.Object has no content model, a default
                        /// instance is returned for System.Object).
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() 
                        {
                            // Attribute-only element, so it uses the default content model with no
                            // child rules.
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }

                        #endregion
                    }

                    /// <summary>
                    /// Display as Percentages?
                    /// </summary>
                    public partial class PercentagesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        #region Xml Type constructors

                        /// <summary>
                        /// Wraps an existing percentages XElement in place, so its "enabled"
                        /// attribute is read and written on that element.
                        /// </summary>
                        public static explicit operator PercentagesLocalType(System.Xml.Linq.XElement xe) 
                        { 
                            return XTypedServices.ToXTypedElement<PercentagesLocalType>(xe, LinqToXsdTypeManager.Instance); 
                        }

                        /// <summary>
                        /// Empty constructor. No attributes are set until one of the attribute
                        /// lists is filled.
                        /// </summary>
                        public PercentagesLocalType()
                        {
                        }

                        #endregion

                        #region Attributes Content management

                        /// <summary>
                        /// Backing list for the boolean "enabled" attribute. It is null until
                        /// Enabled is first read or assigned.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _enabledAttributes;

                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _modeAttributes;

                        /// <summary>
                        /// Typed access to the "enabled" attribute as bool through xs:boolean
                        /// conversion.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<bool> Enabled
                        {
                            get 
                            {
                                // Only the first read builds the list. Later reads return the same
                                // bound object.
                                if ((_enabledAttributes == null)) 
                                {
                                    // Binds to the unqualified "enabled" attribute with the
                                    // Boolean type code.
                                    _enabledAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, System.Xml.Linq.XName.Get("enabled", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                return _enabledAttributes;
                            }
                            // Same three-way setter as the other attribute properties: null clears
                            // and drops, a first value initializes, later values replace in place.
                            set {
                                if ((value == null)) 
                                {
                                    // Assigning null when no list was ever created does nothing.
                                    if ((_enabledAttributes != null)) 
                                    {
                                        _enabledAttributes.Clear();
                                        // Nulling after Clear makes the getter create a fresh
                                        // bound list next time.
                                        _enabledAttributes = null;
                                    }
                                }
                                else if ((_enabledAttributes == null)) 
                                {
                                    // First assignment binds a new list from the caller's values
                                    // with the "enabled" name and Boolean type code, matching the
                                    // getter.
                                    _enabledAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, System.Xml.Linq.XName.Get("enabled", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else 
                                {
                                    // Replaces the values of the already bound list, so references
                                    // callers already hold stay valid.
                                    XTypedServices.SetList(_enabledAttributes, value);
                                }
                            }
                        }

                        #endregion
                    }
                }
            }
        }
    }
}
