/*
 * Maps an unqualified tuple-reference XML element and its descendants onto nested typed wrapper
 * classes: tuple-reference holds tuple-descriptor and tuple children, tuple-descriptor holds
 * pane-descriptor and columns, pane-descriptor holds x-fields and y-fields, and x-fields, y-fields
 * and columns each hold repeated string-valued field elements. Each class fills its static child
 * dictionary and content model once, in its static constructor, and each new instance registers
 * child positions in its instance constructor. Child elements and int attributes are reached
 * through list wrappers that are created lazily on first get and bound to this element and one
 * child or attribute name. All classes resolve types through the shared
 * LinqToXsdTypeManager.Instance singleton.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    using FeatureFlag;
    using System.Diagnostics;
    using System.Xml.Linq;
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using global::Xml.Schema.Linq;

    /// <summary>
    /// There are no comments for TupleReference in the schema.
    /// </summary>
    public class TupleReference : XTypedElement, IXMetaData {
        #region Constructors
        /// <summary>
        /// Wraps an existing XElement, such as one taken from a parsed document, as a typed
        /// TupleReference by passing it with the shared type manager to
        /// XTypedServices.ToXTypedElement. This cast is the path for reading existing XML, while
        /// the parameterless constructor below is the path for building new content. Because it is
        /// explicit, callers must write (TupleReference)element; no implicit conversion from
        /// XElement exists in this class.
        /// </summary>
        public static explicit operator TupleReference(XElement xe) {
            return XTypedServices.ToXTypedElement<TupleReference>(xe, LinqToXsdTypeManager.Instance);
        }
        #region constructor helpers
        /// <summary>
        /// Static description of the allowed children, shared by every TupleReference instance. It
        /// is assigned once in the static constructor and handed out by IXMetaData.GetContentModel
        /// at the bottom of the class, so it must not be replaced per instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        /// <summary>
        /// Runs once, before the first use of TupleReference. The dictionary has to be assigned
        /// before BuildElementDictionary is called, because that method calls Add on the static
        /// field and would throw NullReferenceException if the field were still null. Swapping
        /// those two statements breaks type initialization, and every later use of the class would
        /// then fail with TypeInitializationException.
        /// </summary>
        static TupleReference(){
            TupleReference.localElementDictionary = new Dictionary<XName, System.Type>();
            BuildElementDictionary();
            // The content model is an unordered sequence of two items, tuple-descriptor and tuple,
            // each with isMultiple false, so each name counts as one item of the sequence rather
            // than a repeating one. It is built after the dictionary, although nothing here reads
            // the dictionary while building it.
            TupleReference.contentModel = new UnorderedSequenceContentModelEntity(
                new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("tuple-descriptor", ""), isMultiple: false),
                new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("tuple", ""), isMultiple: false)
            );
        }
        #endregion
        #region .ctor
        /// <summary>
        /// Each new instance registers ordinal positions for its two child names: tuple-descriptor
        /// gets 0 and tuple gets 1, so the descriptor ranks ahead of the tuple in the per-instance
        /// child order. Both names use the empty namespace, so only unqualified child elements
        /// match these registrations.
        /// </summary>
        public TupleReference() {
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("tuple-descriptor", ""), 0);
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("tuple", ""), 1);
        }
        #endregion
        #endregion
        #region Attributes
        #endregion
        #region Child Elements
        /// <summary>
        /// Cache for the tuple-descriptor list wrapper. It stays null until the getter first runs,
        /// and the setter returns it to null when given null, which makes the next get build a
        /// fresh wrapper.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType> _tupleDescriptorElements;
        
        /// <summary>
        /// Gets or sets the 'tuple-descriptor' child element.
        /// </summary>
        public IList<TupleReference.TupleDescriptorLocalType> TupleDescriptor {
            // On first access the getter builds a wrapper bound to this element, the shared type
            // manager and the unqualified tuple-descriptor name, then returns that same object on
            // later calls. Because the null branch always assigns a new wrapper, the getter never
            // returns null, so callers may add to the result directly even when no
            // tuple-descriptor child exists yet.
            get {
                if ((this._tupleDescriptorElements == null)) {
                    this._tupleDescriptorElements = new XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType>(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), global::System.Xml.Linq.XName.Get("tuple-descriptor", ""));
                }
                return this._tupleDescriptorElements;
            }
            // The setter handles three cases: null clears the current wrapper and drops the cache;
            // a non-null value with no cache goes through Initialize, which receives this element,
            // the type manager, value and the child name; a non-null value with a cache goes
            // through SetList, which works on the existing wrapper so the field keeps pointing to
            // the same object.
            set {
                if ((value == null)) {
                    if ((this._tupleDescriptorElements != null)) {
                        // Clear runs while the reference is still held, then the field is nulled;
                        // nulling first would leave nothing to call Clear on. Setting null before
                        // any get finds the cache already null and does nothing.
                        this._tupleDescriptorElements.Clear();
                        this._tupleDescriptorElements = null;
                    }
                }
                else {
                    if ((this._tupleDescriptorElements == null)) {
                        // Initialize is the first-assignment path: it both builds the wrapper and
                        // takes the supplied list in one call, so no separate getter call is
                        // needed beforehand.
                        this._tupleDescriptorElements = XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType>.Initialize(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), value, global::System.Xml.Linq.XName.Get("tuple-descriptor", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<TupleReference.TupleDescriptorLocalType>(this._tupleDescriptorElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Cache for the tuple list wrapper, following the same lazy-create and three-way set rules
        /// as the tuple-descriptor cache, but keyed on the unqualified tuple name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Tuple> _tupleElements;
        
        /// <summary>
        /// Gets or sets the 'tuple' child element.
        /// </summary>
        public IList<Tuple> Tuple {
            // The element type here is Tuple, a class of this namespace, rather than a type nested
            // inside TupleReference; the wrapper is still bound to this element and the shared
            // type manager, and the getter still never returns null.
            get {
                if ((this._tupleElements == null)) {
                    this._tupleElements = new XFeatureFlagTypedElementList<Tuple>(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), global::System.Xml.Linq.XName.Get("tuple", ""));
                }
                return this._tupleElements;
            }
            // Assigning null resets the cache field to null, while assigning an empty non-null
            // list keeps a wrapper object in place, built by Initialize or reused through SetList;
            // code that checks the private field for null relies on that difference.
            set {
                if ((value == null)) {
                    if ((this._tupleElements != null)) {
                        this._tupleElements.Clear();
                        this._tupleElements = null;
                    }
                }
                else {
                    if ((this._tupleElements == null)) {
                        this._tupleElements = XFeatureFlagTypedElementList<Tuple>.Initialize(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), value, global::System.Xml.Linq.XName.Get("tuple", ""));
                    }
                    else {
                        // SetList is typed on Tuple, the item type of this list, and works on the
                        // wrapper already held in _tupleElements rather than creating a new one.
                        global::Xml.Schema.Linq.XTypedServices.SetList<Tuple>(this._tupleElements, value);
                    }
                }
            }
        }
        #endregion
        #region Local Element Children
        #region TupleDescriptorLocalType
        /// <summary>
        /// There are no comments for TupleDescriptorLocalType in the schema.
        /// </summary>
        public class TupleDescriptorLocalType : XTypedElement, IXMetaData {
            #region Constructors
            /// <summary>
            /// TupleDescriptorLocalType is the typed view of a tuple-descriptor child, which holds
            /// pane-descriptor and columns children and no attributes. This cast wraps an existing
            /// XElement as one through ToXTypedElement and the shared type manager.
            /// </summary>
            public static explicit operator TupleDescriptorLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<TupleDescriptorLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            #region constructor helpers
            /// <summary>
            /// Shared static content model for every tuple-descriptor wrapper, assigned once in the
            /// static constructor below and returned by this type's GetContentModel.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            /// <summary>
            /// A nested class has its own static constructor, run once on the first use of
            /// TupleDescriptorLocalType and separately from the one of TupleReference. The order is
            /// the same: assign the dictionary, fill it through BuildElementDictionary, then build
            /// the content model.
            /// </summary>
            static TupleDescriptorLocalType(){
                TupleReference.TupleDescriptorLocalType.localElementDictionary = new Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // Unordered sequence of pane-descriptor and columns, each with isMultiple false,
                // so each name is one item of the sequence.
                TupleReference.TupleDescriptorLocalType.contentModel = new UnorderedSequenceContentModelEntity(
                    new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("pane-descriptor", ""), isMultiple: false),
                    new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("columns", ""), isMultiple: false)
                );
            }
            #endregion
            #region .ctor
            /// <summary>
            /// Registers pane-descriptor at position 0 and columns at position 1 for each new
            /// instance, so pane-descriptor ranks first among this element's children.
            /// </summary>
            public TupleDescriptorLocalType() {
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("pane-descriptor", ""), 0);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("columns", ""), 1);
            }
            #endregion
            #endregion
            #region Attributes
            #endregion
            #region Child Elements
            /// <summary>
            /// Cache for the pane-descriptor list wrapper; null until first read or after null is
            /// assigned.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType> _paneDescriptorElements;
            
            /// <summary>
            /// Gets or sets the 'pane-descriptor' child element.
            /// </summary>
            public IList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType> PaneDescriptor {
                // Lazily binds a wrapper to this tuple-descriptor element and the unqualified
                // pane-descriptor name; the items are PaneDescriptorLocalType objects, the typed
                // class nested just below.
                get {
                    if ((this._paneDescriptorElements == null)) {
                        this._paneDescriptorElements = new XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType>(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), global::System.Xml.Linq.XName.Get("pane-descriptor", ""));
                    }
                    return this._paneDescriptorElements;
                }
                // Null clears and drops the cache; a first non-null assignment goes through
                // Initialize; later non-null assignments go through SetList on the wrapper already
                // held, so an earlier reference from the getter stays the live list.
                set {
                    if ((value == null)) {
                        if ((this._paneDescriptorElements != null)) {
                            this._paneDescriptorElements.Clear();
                            this._paneDescriptorElements = null;
                        }
                    }
                    else {
                        if ((this._paneDescriptorElements == null)) {
                            this._paneDescriptorElements = XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType>.Initialize(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), value, global::System.Xml.Linq.XName.Get("pane-descriptor", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType>(this._paneDescriptorElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Cache for the columns list wrapper, handled by the same lazy and three-way set rules
            /// as the pane-descriptor cache.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.ColumnsLocalType> _columnsElements;
            
            /// <summary>
            /// Gets or sets the 'columns' child element.
            /// </summary>
            public IList<TupleReference.TupleDescriptorLocalType.ColumnsLocalType> Columns {
                // Binds the wrapper to the unqualified columns name; each item is a
                // ColumnsLocalType, whose own field children are a different FieldLocalType class
                // from the ones under x-fields and y-fields.
                get {
                    if ((this._columnsElements == null)) {
                        this._columnsElements = new XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.ColumnsLocalType>(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), global::System.Xml.Linq.XName.Get("columns", ""));
                    }
                    return this._columnsElements;
                }
                // A null value clears only when a wrapper already exists; otherwise nothing
                // happens and the next get still creates a fresh wrapper bound to the columns
                // name.
                set {
                    if ((value == null)) {
                        if ((this._columnsElements != null)) {
                            this._columnsElements.Clear();
                            this._columnsElements = null;
                        }
                    }
                    else {
                        if ((this._columnsElements == null)) {
                            this._columnsElements = XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.ColumnsLocalType>.Initialize(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), value, global::System.Xml.Linq.XName.Get("columns", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<TupleReference.TupleDescriptorLocalType.ColumnsLocalType>(this._columnsElements, value);
                        }
                    }
                }
            }
            #endregion
            #region Local Element Children
            #region PaneDescriptorLocalType
            /// <summary>
            /// There are no comments for PaneDescriptorLocalType in the schema.
            /// </summary>
            public class PaneDescriptorLocalType : XTypedElement, IXMetaData {
                #region Constructors
                /// <summary>
                /// PaneDescriptorLocalType wraps a pane-descriptor element. It is one of three
                /// classes here, with x-fields and y-fields, that carry pane-specification-id,
                /// x-index and y-index int attributes, and it also holds x-fields and y-fields
                /// children. This cast wraps an existing XElement through the shared type manager.
                /// </summary>
                public static explicit operator PaneDescriptorLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<PaneDescriptorLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                #region constructor helpers
                /// <summary>
                /// Shared static content model for pane-descriptor wrappers, read by this type's
                /// GetContentModel.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;
                
                /// <summary>
                /// Static setup for pane-descriptor: the dictionary is assigned before
                /// BuildElementDictionary adds to it, then the content model is built from x-fields
                /// and y-fields, each single.
                /// </summary>
                static PaneDescriptorLocalType(){
                    TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.localElementDictionary = new Dictionary<XName, System.Type>();
                    BuildElementDictionary();
                    TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.contentModel = new UnorderedSequenceContentModelEntity(
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("x-fields", ""), isMultiple: false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("y-fields", ""), isMultiple: false)
                    );
                }
                #endregion
                #region .ctor
                /// <summary>
                /// Registers x-fields at position 0 and y-fields at position 1 for each new
                /// pane-descriptor instance; attributes take no part in this ordering.
                /// </summary>
                public PaneDescriptorLocalType() {
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("x-fields", ""), 0);
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("y-fields", ""), 1);
                }
                #endregion
                #endregion
                #region Attributes
                /// <summary>
                /// Cache for the pane-specification-id attribute wrapper, typed int? so a missing
                /// attribute can be represented without a default number.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<int?> _paneSpecificationIdAttributes;
                
                /// <summary>
                /// Gets or sets the 'pane-specification-id' attribute.
                /// </summary>
                public XFeatureFlagTypedAttributeList<int?> PaneSpecificationId {
                    // Unlike the child element lists, attribute wrappers are built without the
                    // type manager: the constructor takes this element, the unqualified attribute
                    // name and XmlTypeCode.Int, which names the xs:int schema type for the value.
                    // The property type is the concrete XFeatureFlagTypedAttributeList<int?>
                    // rather than an IList, so callers reach its members directly.
                    get {
                        if ((this._paneSpecificationIdAttributes == null)) {
                            this._paneSpecificationIdAttributes = new XFeatureFlagTypedAttributeList<int?>(((XTypedElement)(this)), global::System.Xml.Linq.XName.Get("pane-specification-id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._paneSpecificationIdAttributes;
                    }
                    // Null clears and drops the cache; a first non-null assignment calls
                    // Initialize with this, value, the attribute name and XmlTypeCode.Int; later
                    // ones call SetList typed on XFeatureFlagTypedAttribute<int?>, the item type
                    // of the attribute list, against the wrapper already held.
                    set {
                        if ((value == null)) {
                            if ((this._paneSpecificationIdAttributes != null)) {
                                this._paneSpecificationIdAttributes.Clear();
                                this._paneSpecificationIdAttributes = null;
                            }
                        }
                        else {
                            if ((this._paneSpecificationIdAttributes == null)) {
                                // Here Initialize receives this directly, without the
                                // XTypedElement cast the getter uses, and no type manager,
                                // matching the attribute wrapper's constructor arguments.
                                this._paneSpecificationIdAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("pane-specification-id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<XFeatureFlagTypedAttribute<int?>>(this._paneSpecificationIdAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Cache for the x-index attribute wrapper on pane-descriptor, with the same int?
                /// typing and lazy rules as pane-specification-id.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<int?> _xIndexAttributes;
                
                /// <summary>
                /// Gets or sets the 'x-index' attribute.
                /// </summary>
                public XFeatureFlagTypedAttributeList<int?> XIndex {
                    // Binds the wrapper to the unqualified x-index attribute of this
                    // pane-descriptor element with XmlTypeCode.Int; the getter never returns null,
                    // even when the attribute is absent.
                    get {
                        if ((this._xIndexAttributes == null)) {
                            this._xIndexAttributes = new XFeatureFlagTypedAttributeList<int?>(((XTypedElement)(this)), global::System.Xml.Linq.XName.Get("x-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._xIndexAttributes;
                    }
                    // Assigning null drops the x-index cache after clearing it; a later get then
                    // rebuilds a wrapper for the same attribute name.
                    set {
                        if ((value == null)) {
                            if ((this._xIndexAttributes != null)) {
                                this._xIndexAttributes.Clear();
                                this._xIndexAttributes = null;
                            }
                        }
                        else {
                            if ((this._xIndexAttributes == null)) {
                                this._xIndexAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("x-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<XFeatureFlagTypedAttribute<int?>>(this._xIndexAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Cache for the y-index attribute wrapper on pane-descriptor, paired with x-index
                /// and handled the same way.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<int?> _yIndexAttributes;
                
                /// <summary>
                /// Gets or sets the 'y-index' attribute.
                /// </summary>
                public XFeatureFlagTypedAttributeList<int?> YIndex {
                    // Binds the wrapper to the unqualified y-index attribute with XmlTypeCode.Int;
                    // the first read creates it, later reads return the same object.
                    get {
                        if ((this._yIndexAttributes == null)) {
                            this._yIndexAttributes = new XFeatureFlagTypedAttributeList<int?>(((XTypedElement)(this)), global::System.Xml.Linq.XName.Get("y-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._yIndexAttributes;
                    }
                    // Same three-way set as x-index: null clears and nulls, a first value goes
                    // through Initialize, a later value goes through SetList on the existing
                    // wrapper.
                    set {
                        if ((value == null)) {
                            if ((this._yIndexAttributes != null)) {
                                this._yIndexAttributes.Clear();
                                this._yIndexAttributes = null;
                            }
                        }
                        else {
                            if ((this._yIndexAttributes == null)) {
                                this._yIndexAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("y-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<XFeatureFlagTypedAttribute<int?>>(this._yIndexAttributes, value);
                            }
                        }
                    }
                }
                #endregion
                #region Child Elements
                /// <summary>
                /// Cache for the x-fields list wrapper of this pane-descriptor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType> _xFieldsElements;
                
                /// <summary>
                /// Gets or sets the 'x-fields' child element.
                /// </summary>
                public IList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType> XFields {
                    // Lazily binds a wrapper to this element and the unqualified x-fields name;
                    // items are XFieldsLocalType, defined below, whose field children are typed
                    // separately from those of y-fields and columns.
                    get {
                        if ((this._xFieldsElements == null)) {
                            this._xFieldsElements = new XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType>(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), global::System.Xml.Linq.XName.Get("x-fields", ""));
                        }
                        return this._xFieldsElements;
                    }
                    // Null clears and drops the cache; non-null goes through Initialize the first
                    // time and through SetList afterwards, so the wrapper object survives repeated
                    // assignments.
                    set {
                        if ((value == null)) {
                            if ((this._xFieldsElements != null)) {
                                this._xFieldsElements.Clear();
                                this._xFieldsElements = null;
                            }
                        }
                        else {
                            if ((this._xFieldsElements == null)) {
                                this._xFieldsElements = XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType>.Initialize(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), value, global::System.Xml.Linq.XName.Get("x-fields", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType>(this._xFieldsElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Cache for the y-fields list wrapper of this pane-descriptor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType> _yFieldsElements;
                
                /// <summary>
                /// Gets or sets the 'y-fields' child element.
                /// </summary>
                public IList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType> YFields {
                    // Binds the wrapper to the unqualified y-fields name with items typed as
                    // YFieldsLocalType; the getter never returns null.
                    get {
                        if ((this._yFieldsElements == null)) {
                            this._yFieldsElements = new XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType>(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), global::System.Xml.Linq.XName.Get("y-fields", ""));
                        }
                        return this._yFieldsElements;
                    }
                    // Mirrors the x-fields setter for the y-fields name, including doing nothing
                    // when null is assigned before any read.
                    set {
                        if ((value == null)) {
                            if ((this._yFieldsElements != null)) {
                                this._yFieldsElements.Clear();
                                this._yFieldsElements = null;
                            }
                        }
                        else {
                            if ((this._yFieldsElements == null)) {
                                this._yFieldsElements = XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType>.Initialize(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), value, global::System.Xml.Linq.XName.Get("y-fields", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType>(this._yFieldsElements, value);
                            }
                        }
                    }
                }
                #endregion
                #region Local Element Children
                #region XFieldsLocalType
                /// <summary>
                /// There are no comments for XFieldsLocalType in the schema.
                /// </summary>
                public class XFieldsLocalType : XTypedElement, IXMetaData {
                    #region Constructors
                    /// <summary>
                    /// XFieldsLocalType wraps an x-fields element: a container of repeating field
                    /// children that also carries its own pane-specification-id, x-index and
                    /// y-index int attributes, separate from those on the enclosing
                    /// pane-descriptor.
                    /// </summary>
                    public static explicit operator XFieldsLocalType(XElement xe) {
                        return XTypedServices.ToXTypedElement<XFieldsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    #region constructor helpers
                    /// <summary>
                    /// Shared static content model for x-fields wrappers, read by this type's
                    /// GetContentModel.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static ContentModelEntity contentModel;
                    
                    /// <summary>
                    /// Static setup for x-fields, in the required order: dictionary first, then
                    /// BuildElementDictionary, then the content model.
                    /// </summary>
                    static XFieldsLocalType(){
                        TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType.localElementDictionary = new Dictionary<XName, System.Type>();
                        BuildElementDictionary();
                        // The single item field has isMultiple true, unlike every item in the
                        // outer classes, so the unordered sequence lets field repeat inside one
                        // x-fields element.
                        TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType.contentModel = new UnorderedSequenceContentModelEntity(
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("field", ""), isMultiple: true)
                        );
                    }
                    #endregion
                    #region .ctor
                    /// <summary>
                    /// Only one child name exists here, so field alone is registered, at position
                    /// 0.
                    /// </summary>
                    public XFieldsLocalType() {
                        this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("field", ""), 0);
                    }
                    #endregion
                    #endregion
                    #region Attributes
                    /// <summary>
                    /// Cache for the pane-specification-id attribute on the x-fields element
                    /// itself; it is separate from the pane-descriptor cache of the same name, and
                    /// each reads the attribute of its own element.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<int?> _paneSpecificationIdAttributes;
                    
                    /// <summary>
                    /// Gets or sets the 'pane-specification-id' attribute.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<int?> PaneSpecificationId {
                        // Builds the int? attribute wrapper for this x-fields element on first
                        // read, with XmlTypeCode.Int, and reuses it afterwards.
                        get {
                            if ((this._paneSpecificationIdAttributes == null)) {
                                this._paneSpecificationIdAttributes = new XFeatureFlagTypedAttributeList<int?>(((XTypedElement)(this)), global::System.Xml.Linq.XName.Get("pane-specification-id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return this._paneSpecificationIdAttributes;
                        }
                        // Null clears and drops the cache; non-null goes through Initialize on
                        // first assignment, else through SetList on the held wrapper.
                        set {
                            if ((value == null)) {
                                if ((this._paneSpecificationIdAttributes != null)) {
                                    this._paneSpecificationIdAttributes.Clear();
                                    this._paneSpecificationIdAttributes = null;
                                }
                            }
                            else {
                                if ((this._paneSpecificationIdAttributes == null)) {
                                    this._paneSpecificationIdAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("pane-specification-id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<XFeatureFlagTypedAttribute<int?>>(this._paneSpecificationIdAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Cache for the x-index attribute of this x-fields element.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<int?> _xIndexAttributes;
                    
                    /// <summary>
                    /// Gets or sets the 'x-index' attribute.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<int?> XIndex {
                        // Binds to the unqualified x-index attribute of this x-fields element, not
                        // of its parent pane-descriptor.
                        get {
                            if ((this._xIndexAttributes == null)) {
                                this._xIndexAttributes = new XFeatureFlagTypedAttributeList<int?>(((XTypedElement)(this)), global::System.Xml.Linq.XName.Get("x-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return this._xIndexAttributes;
                        }
                        // Same three-way set as the other int? attributes; assigning null with no
                        // cache is a no-op.
                        set {
                            if ((value == null)) {
                                if ((this._xIndexAttributes != null)) {
                                    this._xIndexAttributes.Clear();
                                    this._xIndexAttributes = null;
                                }
                            }
                            else {
                                if ((this._xIndexAttributes == null)) {
                                    this._xIndexAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("x-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<XFeatureFlagTypedAttribute<int?>>(this._xIndexAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Cache for the y-index attribute of this x-fields element.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<int?> _yIndexAttributes;
                    
                    /// <summary>
                    /// Gets or sets the 'y-index' attribute.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<int?> YIndex {
                        // Binds to the unqualified y-index attribute with XmlTypeCode.Int; created
                        // once, then returned unchanged.
                        get {
                            if ((this._yIndexAttributes == null)) {
                                this._yIndexAttributes = new XFeatureFlagTypedAttributeList<int?>(((XTypedElement)(this)), global::System.Xml.Linq.XName.Get("y-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return this._yIndexAttributes;
                        }
                        // Null clears then nulls the cache in that order; non-null values use
                        // Initialize or SetList depending on whether a wrapper exists.
                        set {
                            if ((value == null)) {
                                if ((this._yIndexAttributes != null)) {
                                    this._yIndexAttributes.Clear();
                                    this._yIndexAttributes = null;
                                }
                            }
                            else {
                                if ((this._yIndexAttributes == null)) {
                                    this._yIndexAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("y-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<XFeatureFlagTypedAttribute<int?>>(this._yIndexAttributes, value);
                                }
                            }
                        }
                    }
                    #endregion
                    #region Child Elements
                    /// <summary>
                    /// Cache for the list of field children of this x-fields element.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType.FieldLocalType> _fieldElements;
                    
                    /// <summary>
                    /// Gets or sets the 'field' child element.
                    /// </summary>
                    public IList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType.FieldLocalType> Field {
                        // Binds a wrapper to this element and the unqualified field name; items
                        // are the FieldLocalType nested in XFieldsLocalType, matched to the field
                        // key added by this class's BuildElementDictionary.
                        get {
                            if ((this._fieldElements == null)) {
                                this._fieldElements = new XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType.FieldLocalType>(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), global::System.Xml.Linq.XName.Get("field", ""));
                            }
                            return this._fieldElements;
                        }
                        // Null clears and drops the cache; non-null builds through Initialize
                        // once, then goes through SetList on the same wrapper, so any number of
                        // field items may be assigned since the content model marks field as
                        // repeating.
                        set {
                            if ((value == null)) {
                                if ((this._fieldElements != null)) {
                                    this._fieldElements.Clear();
                                    this._fieldElements = null;
                                }
                            }
                            else {
                                if ((this._fieldElements == null)) {
                                    this._fieldElements = XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType.FieldLocalType>.Initialize(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), value, global::System.Xml.Linq.XName.Get("field", ""));
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType.FieldLocalType>(this._fieldElements, value);
                                }
                            }
                        }
                    }
                    #endregion
                    #region Local Element Children
                    #region FieldLocalType
                    /// <summary>
                    /// There are no comments for FieldLocalType in the schema.
                    /// </summary>
                    public class FieldLocalType : XTypedElement, IXMetaData {
                        #region Constructors
                        /// <summary>
                        /// FieldLocalType wraps a single field element under x-fields, with simple
                        /// string content and no children or attributes; this cast wraps an
                        /// existing XElement through the shared type manager.
                        /// </summary>
                        public static explicit operator FieldLocalType(XElement xe) {
                            return XTypedServices.ToXTypedElement<FieldLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        #region .ctor
                        /// <summary>
                        /// No child order is registered because field has no child elements, only
                        /// text content.
                        /// </summary>
                        public FieldLocalType() {
                        }
                        #endregion
                        #endregion
                        #region Simple Content
                        /// <summary>
                        /// Gets or sets the typed value.
                        /// </summary>
                        public string TypedValue {
                            // When no underlying element is attached, the getter returns null.
                            // Otherwise it reads element.Value, the concatenated text, and passes
                            // it through the datatype of the built-in xs:string type to a string;
                            // for <field>Region</field> the result is "Region", and for an empty
                            // <field/> it is the empty string, not null.
                            get {
                                XElement element = Untyped;
                                if ((element == null)) {
                                    return null;
                                }
                                return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(element.Value, typeof(string))));
                            }
                            // Writes the value through SetValue using the same built-in xs:string
                            // datatype the getter reads with, so a string set here reads back
                            // through that same datatype.
                            set {
                                this.SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                            }
                        }
                        #endregion
                        /// <summary>
                        /// Reports field as the schema name of this wrapper, unqualified like every
                        /// name in this file.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName {
                            get {
                                return global::System.Xml.Linq.XName.Get("field", "");
                            }
                        }
                        /// <summary>
                        /// Marks this type as coming from a schema fragment, the same origin every
                        /// class here reports.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin {
                            get {
                                return SchemaOrigin.Fragment;
                            }
                        }
                        /// <summary>
                        /// Returns the shared type manager singleton, the same instance passed to
                        /// every list wrapper and cast in this file.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager {
                            get {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        /// <summary>
                        /// Returns a copy made by XTypedServices.CloneXTypedElement, typed as
                        /// XTypedElement, so callers cast it back to FieldLocalType.
                        /// </summary>
                        override public XTypedElement Clone() {
                            return XTypedServices.CloneXTypedElement(this);
                        }
                        /// <summary>
                        /// Returns ContentModelEntity.Default because field has no children to
                        /// describe; this class keeps no contentModel field or child dictionary of
                        /// its own.
                        /// </summary>
                        ContentModelEntity IXMetaData.GetContentModel() {
                            return ContentModelEntity.Default;
                        }
                    }
                    #endregion
                    #endregion
                    #region Metadata
                    /// <summary>
                    /// Static child dictionary for x-fields, shared by all instances; assigned and
                    /// filled once by the static constructor.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, System.Type> localElementDictionary;
                    
                    /// <summary>
                    /// Gets local element dictionary.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                        // Hands the metadata layer the shared static dictionary, not a copy, so
                        // entries added to it would affect every x-fields instance.
                        get {
                            return TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType.localElementDictionary;
                        }
                    }
                    
                    /// <summary>
                    /// Gets schema name.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName {
                        // Reports x-fields as the unqualified schema name; the nested field class
                        // reports field.
                        get {
                            return global::System.Xml.Linq.XName.Get("x-fields", "");
                        }
                    }
                    
                    /// <summary>
                    /// Gets schema origin.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin {
                        // Schema fragment origin, as for every class here.
                        get {
                            return SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Gets type resolver instance.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager {
                        // Shared type manager singleton for x-fields.
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Create a deep clone of this element.
                    /// </summary>
                    /// <returns>The cloned element.</returns>
                    override public XTypedElement Clone() {
                        // Copies this x-fields wrapper through XTypedServices.CloneXTypedElement.
                        return XTypedServices.CloneXTypedElement(this);
                    }
                    #endregion
                    #region helper methods
                    #region BuildElementDictionary
                    /// <summary>
                    /// Registers the field name against the FieldLocalType nested in
                    /// XFieldsLocalType. Dictionary.Add throws ArgumentException on a duplicate
                    /// key, so this method must run only once, which the static constructor
                    /// guarantees.
                    /// </summary>
                    private static void BuildElementDictionary() {
                        TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType.localElementDictionary.Add(global::System.Xml.Linq.XName.Get("field", ""), typeof(TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType.FieldLocalType));
                    }
                    #endregion
                    /// <summary>
                    /// Returns the shared content model built in the static constructor, with field
                    /// as a repeating item.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel() {
                        return TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.XFieldsLocalType.contentModel;
                    }
                    #endregion
                }
                #endregion
                #region YFieldsLocalType
                /// <summary>
                /// There are no comments for YFieldsLocalType in the schema.
                /// </summary>
                public class YFieldsLocalType : XTypedElement, IXMetaData {
                    #region Constructors
                    /// <summary>
                    /// YFieldsLocalType wraps a y-fields element and has the same shape as
                    /// x-fields: repeating field children plus pane-specification-id, x-index and
                    /// y-index int attributes, but as separate types, so x-fields and y-fields
                    /// items are not interchangeable.
                    /// </summary>
                    public static explicit operator YFieldsLocalType(XElement xe) {
                        return XTypedServices.ToXTypedElement<YFieldsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    #region constructor helpers
                    /// <summary>
                    /// Shared static content model for y-fields wrappers.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static ContentModelEntity contentModel;
                    
                    /// <summary>
                    /// Static setup for y-fields, in the same dictionary, fill, then content model
                    /// order as x-fields.
                    /// </summary>
                    static YFieldsLocalType(){
                        TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType.localElementDictionary = new Dictionary<XName, System.Type>();
                        BuildElementDictionary();
                        // field is marked isMultiple true, so it may repeat inside one y-fields
                        // element.
                        TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType.contentModel = new UnorderedSequenceContentModelEntity(
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("field", ""), isMultiple: true)
                        );
                    }
                    #endregion
                    #region .ctor
                    /// <summary>
                    /// Registers field at position 0, the only child name of y-fields.
                    /// </summary>
                    public YFieldsLocalType() {
                        this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("field", ""), 0);
                    }
                    #endregion
                    #endregion
                    #region Attributes
                    /// <summary>
                    /// Cache for the pane-specification-id attribute of this y-fields element,
                    /// separate from the same-named caches on pane-descriptor and x-fields.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<int?> _paneSpecificationIdAttributes;
                    
                    /// <summary>
                    /// Gets or sets the 'pane-specification-id' attribute.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<int?> PaneSpecificationId {
                        // Builds the int? wrapper for this y-fields element on first read with
                        // XmlTypeCode.Int, then reuses it.
                        get {
                            if ((this._paneSpecificationIdAttributes == null)) {
                                this._paneSpecificationIdAttributes = new XFeatureFlagTypedAttributeList<int?>(((XTypedElement)(this)), global::System.Xml.Linq.XName.Get("pane-specification-id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return this._paneSpecificationIdAttributes;
                        }
                        // Null clears and drops the cache; non-null uses Initialize first, SetList
                        // afterwards.
                        set {
                            if ((value == null)) {
                                if ((this._paneSpecificationIdAttributes != null)) {
                                    this._paneSpecificationIdAttributes.Clear();
                                    this._paneSpecificationIdAttributes = null;
                                }
                            }
                            else {
                                if ((this._paneSpecificationIdAttributes == null)) {
                                    this._paneSpecificationIdAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("pane-specification-id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<XFeatureFlagTypedAttribute<int?>>(this._paneSpecificationIdAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Cache for the x-index attribute of this y-fields element.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<int?> _xIndexAttributes;
                    
                    /// <summary>
                    /// Gets or sets the 'x-index' attribute.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<int?> XIndex {
                        // Binds to the unqualified x-index attribute of the y-fields element
                        // itself.
                        get {
                            if ((this._xIndexAttributes == null)) {
                                this._xIndexAttributes = new XFeatureFlagTypedAttributeList<int?>(((XTypedElement)(this)), global::System.Xml.Linq.XName.Get("x-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return this._xIndexAttributes;
                        }
                        // Same three-way set as the other attribute properties; only a null value
                        // can return the cache to null.
                        set {
                            if ((value == null)) {
                                if ((this._xIndexAttributes != null)) {
                                    this._xIndexAttributes.Clear();
                                    this._xIndexAttributes = null;
                                }
                            }
                            else {
                                if ((this._xIndexAttributes == null)) {
                                    this._xIndexAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("x-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<XFeatureFlagTypedAttribute<int?>>(this._xIndexAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Cache for the y-index attribute of this y-fields element.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<int?> _yIndexAttributes;
                    
                    /// <summary>
                    /// Gets or sets the 'y-index' attribute.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<int?> YIndex {
                        // Binds to the unqualified y-index attribute with XmlTypeCode.Int and
                        // returns the same wrapper on every later read.
                        get {
                            if ((this._yIndexAttributes == null)) {
                                this._yIndexAttributes = new XFeatureFlagTypedAttributeList<int?>(((XTypedElement)(this)), global::System.Xml.Linq.XName.Get("y-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return this._yIndexAttributes;
                        }
                        // Null clears then nulls; non-null goes through Initialize or SetList
                        // according to whether a wrapper is held.
                        set {
                            if ((value == null)) {
                                if ((this._yIndexAttributes != null)) {
                                    this._yIndexAttributes.Clear();
                                    this._yIndexAttributes = null;
                                }
                            }
                            else {
                                if ((this._yIndexAttributes == null)) {
                                    this._yIndexAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("y-index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<XFeatureFlagTypedAttribute<int?>>(this._yIndexAttributes, value);
                                }
                            }
                        }
                    }
                    #endregion
                    #region Child Elements
                    /// <summary>
                    /// Cache for the field children of this y-fields element.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType.FieldLocalType> _fieldElements;
                    
                    /// <summary>
                    /// Gets or sets the 'field' child element.
                    /// </summary>
                    public IList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType.FieldLocalType> Field {
                        // Binds to the unqualified field name with items typed as the
                        // FieldLocalType nested in YFieldsLocalType, matching this class's
                        // dictionary entry.
                        get {
                            if ((this._fieldElements == null)) {
                                this._fieldElements = new XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType.FieldLocalType>(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), global::System.Xml.Linq.XName.Get("field", ""));
                            }
                            return this._fieldElements;
                        }
                        // Null clears and drops the cache; non-null uses Initialize on first
                        // assignment and SetList afterwards, and any number of items may be given
                        // since field repeats.
                        set {
                            if ((value == null)) {
                                if ((this._fieldElements != null)) {
                                    this._fieldElements.Clear();
                                    this._fieldElements = null;
                                }
                            }
                            else {
                                if ((this._fieldElements == null)) {
                                    this._fieldElements = XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType.FieldLocalType>.Initialize(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), value, global::System.Xml.Linq.XName.Get("field", ""));
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType.FieldLocalType>(this._fieldElements, value);
                                }
                            }
                        }
                    }
                    #endregion
                    #region Local Element Children
                    #region FieldLocalType
                    /// <summary>
                    /// There are no comments for FieldLocalType in the schema.
                    /// </summary>
                    public class FieldLocalType : XTypedElement, IXMetaData {
                        #region Constructors
                        /// <summary>
                        /// Wraps a field element under y-fields as its own FieldLocalType; its
                        /// members match the x-fields field class, but the two types are distinct.
                        /// </summary>
                        public static explicit operator FieldLocalType(XElement xe) {
                            return XTypedServices.ToXTypedElement<FieldLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        #region .ctor
                        /// <summary>
                        /// No children, so no child order is registered.
                        /// </summary>
                        public FieldLocalType() {
                        }
                        #endregion
                        #endregion
                        #region Simple Content
                        /// <summary>
                        /// Gets or sets the typed value.
                        /// </summary>
                        public string TypedValue {
                            // Returns null when no element is attached; otherwise converts
                            // element.Value through the xs:string datatype, so
                            // <field>Amount</field> gives "Amount".
                            get {
                                XElement element = Untyped;
                                if ((element == null)) {
                                    return null;
                                }
                                return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(element.Value, typeof(string))));
                            }
                            // Stores the string through SetValue with the built-in xs:string
                            // datatype, matching the getter.
                            set {
                                this.SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                            }
                        }
                        #endregion
                        /// <summary>
                        /// Reports field as the unqualified schema name.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName {
                            get {
                                return global::System.Xml.Linq.XName.Get("field", "");
                            }
                        }
                        /// <summary>
                        /// Fragment origin, as elsewhere.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin {
                            get {
                                return SchemaOrigin.Fragment;
                            }
                        }
                        /// <summary>
                        /// Shared type manager singleton.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager {
                            get {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        /// <summary>
                        /// Copies this field wrapper through XTypedServices.CloneXTypedElement.
                        /// </summary>
                        override public XTypedElement Clone() {
                            return XTypedServices.CloneXTypedElement(this);
                        }
                        /// <summary>
                        /// Default content model, since field holds only text.
                        /// </summary>
                        ContentModelEntity IXMetaData.GetContentModel() {
                            return ContentModelEntity.Default;
                        }
                    }
                    #endregion
                    #endregion
                    #region Metadata
                    /// <summary>
                    /// Static child dictionary for y-fields, filled once by the static constructor.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, System.Type> localElementDictionary;
                    
                    /// <summary>
                    /// Gets local element dictionary.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                        // Returns the shared static dictionary of y-fields, not a per-instance
                        // copy.
                        get {
                            return TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType.localElementDictionary;
                        }
                    }
                    
                    /// <summary>
                    /// Gets schema name.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName {
                        // Reports y-fields as the unqualified schema name.
                        get {
                            return global::System.Xml.Linq.XName.Get("y-fields", "");
                        }
                    }
                    
                    /// <summary>
                    /// Gets schema origin.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin {
                        // Fragment origin.
                        get {
                            return SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Gets type resolver instance.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager {
                        // Shared type manager singleton.
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Create a deep clone of this element.
                    /// </summary>
                    /// <returns>The cloned element.</returns>
                    override public XTypedElement Clone() {
                        // Copies this y-fields wrapper through XTypedServices.CloneXTypedElement.
                        return XTypedServices.CloneXTypedElement(this);
                    }
                    #endregion
                    #region helper methods
                    #region BuildElementDictionary
                    /// <summary>
                    /// Registers field against the FieldLocalType nested in YFieldsLocalType; being
                    /// an Add on a Dictionary, a second call would throw, so only the static
                    /// constructor calls it.
                    /// </summary>
                    private static void BuildElementDictionary() {
                        TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType.localElementDictionary.Add(global::System.Xml.Linq.XName.Get("field", ""), typeof(TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType.FieldLocalType));
                    }
                    #endregion
                    /// <summary>
                    /// Returns the shared y-fields content model with field repeating.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel() {
                        return TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.YFieldsLocalType.contentModel;
                    }
                    #endregion
                }
                #endregion
                #endregion
                #region Metadata
                /// <summary>
                /// Static child dictionary for pane-descriptor, assigned and filled once in its
                /// static constructor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, System.Type> localElementDictionary;
                
                /// <summary>
                /// Gets local element dictionary.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                    // Returns the shared pane-descriptor dictionary.
                    get {
                        return TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Gets schema name.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                 XName IXMetaData.SchemaName {
                    get {
                        // Reports pane-descriptor as the unqualified schema name.
                        return global::System.Xml.Linq.XName.Get("pane-descriptor", "");
                    }
                }
                
                /// <summary>
                /// Gets schema origin.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                 SchemaOrigin IXMetaData.TypeOrigin {
                    get {
                        // Fragment origin.
                        return SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Gets type resolver instance.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                 ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get {
                        // Shared type manager singleton.
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Create a deep clone of this element.
                /// </summary>
                /// <remarks>Dirty state and IXOwner are not transferred to the cloned element.</remarks>
                /// <returns>The cloned element.</returns>
                override public XTypedElement Clone() {
                    // Copies this pane-descriptor wrapper through
                    // XTypedServices.CloneXTypedElement.
                    return XTypedServices.CloneXTypedElement(this);
                }
                #endregion
                #region helper methods
                #region BuildElementDictionary
                /// <summary>
                /// Adds keys for x-fields and y-fields, one each; called once from the static
                /// constructor, since a repeated Add with the same name would throw.
                /// </summary>
                private static void BuildElementDictionary() {
                    TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.localElementDictionary.Add(global::System.Xml.Linq.XName.Get("x-fields", ""), typeof(global::System.Collections.Generic.IList<>));
                    TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.localElementDictionary.Add(global::System.Xml.Linq.XName.Get("y-fields", ""), typeof(global::System.Collections.Generic.IList<>));
                }
                #endregion
                ContentModelEntity IXMetaData.GetContentModel() {
                    // Returns the pane-descriptor content model, an unordered pair of single
                    // x-fields and y-fields items.
                    return TupleReference.TupleDescriptorLocalType.PaneDescriptorLocalType.contentModel;
                }
                #endregion
            }
            #endregion
            #region ColumnsLocalType
            /// <summary>
            /// There are no comments for ColumnsLocalType in the schema.
            /// </summary>
            public class ColumnsLocalType : XTypedElement, IXMetaData {
                #region Constructors
                /// <summary>
                /// ColumnsLocalType wraps a columns element: a container of repeating field
                /// children with no attributes, unlike x-fields and y-fields.
                /// </summary>
                public static explicit operator ColumnsLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<ColumnsLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                #region constructor helpers
                /// <summary>
                /// Shared static content model for columns wrappers.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;
                
                /// <summary>
                /// Static setup for columns in the required order: dictionary, fill, then content
                /// model.
                /// </summary>
                static ColumnsLocalType(){
                    TupleReference.TupleDescriptorLocalType.ColumnsLocalType.localElementDictionary = new Dictionary<XName, System.Type>();
                    BuildElementDictionary();
                    // field is marked isMultiple true, so several field children may appear in one
                    // columns element.
                    TupleReference.TupleDescriptorLocalType.ColumnsLocalType.contentModel = new UnorderedSequenceContentModelEntity(
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("field", ""), isMultiple: true)
                    );
                }
                #endregion
                #region .ctor
                /// <summary>
                /// Registers field at position 0, the only child name of columns.
                /// </summary>
                public ColumnsLocalType() {
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("field", ""), 0);
                }
                #endregion
                #endregion
                #region Attributes
                #endregion
                #region Child Elements
                /// <summary>
                /// Cache for the field children of this columns element.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.ColumnsLocalType.FieldLocalType> _fieldElements;
                
                /// <summary>
                /// Gets or sets the 'field' child element.
                /// </summary>
                public IList<TupleReference.TupleDescriptorLocalType.ColumnsLocalType.FieldLocalType> Field {
                    // Binds to the unqualified field name with items typed as the FieldLocalType
                    // nested in ColumnsLocalType, distinct from the x-fields and y-fields field
                    // types.
                    get {
                        if ((this._fieldElements == null)) {
                            this._fieldElements = new XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.ColumnsLocalType.FieldLocalType>(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), global::System.Xml.Linq.XName.Get("field", ""));
                        }
                        return this._fieldElements;
                    }
                    // Null clears and drops the cache; non-null goes through Initialize once and
                    // through SetList afterwards, keeping the same wrapper object.
                    set {
                        if ((value == null)) {
                            if ((this._fieldElements != null)) {
                                this._fieldElements.Clear();
                                this._fieldElements = null;
                            }
                        }
                        else {
                            if ((this._fieldElements == null)) {
                                this._fieldElements = XFeatureFlagTypedElementList<TupleReference.TupleDescriptorLocalType.ColumnsLocalType.FieldLocalType>.Initialize(((XTypedElement)(this)), ((ILinqToXsdTypeManager)(LinqToXsdTypeManager.Instance)), value, global::System.Xml.Linq.XName.Get("field", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<TupleReference.TupleDescriptorLocalType.ColumnsLocalType.FieldLocalType>(this._fieldElements, value);
                            }
                        }
                    }
                }
                #endregion
                #region Local Element Children
                #region FieldLocalType
                /// <summary>
                /// There are no comments for FieldLocalType in the schema.
                /// </summary>
                public class FieldLocalType : XTypedElement, IXMetaData {
                    #region Constructors
                    /// <summary>
                    /// Wraps a field element under columns as its own FieldLocalType, with string
                    /// content and no children.
                    /// </summary>
                    public static explicit operator FieldLocalType(XElement xe) {
                        return XTypedServices.ToXTypedElement<FieldLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    #region .ctor
                    /// <summary>
                    /// No children, so no child order is registered.
                    /// </summary>
                    public FieldLocalType() {
                    }
                    #endregion
                    #endregion
                    #region Simple Content
                    /// <summary>
                    /// Gets or sets the typed value.
                    /// </summary>
                    public string TypedValue {
                        // Returns null when no element is attached; otherwise converts
                        // element.Value through the xs:string datatype, so <field>Year</field>
                        // gives "Year".
                        get {
                            XElement element = Untyped;
                            if ((element == null)) {
                                return null;
                            }
                            return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(element.Value, typeof(string))));
                        }
                        // Stores the string through SetValue with the built-in xs:string datatype.
                        set {
                            this.SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                        }
                    }
                    #endregion
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName {
                        // Reports field as the unqualified schema name.
                        get {
                            return global::System.Xml.Linq.XName.Get("field", "");
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin {
                        // Fragment origin.
                        get {
                            return SchemaOrigin.Fragment;
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager {
                        // Shared type manager singleton.
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    /// <summary>
                    /// Copies this field wrapper through XTypedServices.CloneXTypedElement.
                    /// </summary>
                    override public XTypedElement Clone() {
                        return XTypedServices.CloneXTypedElement(this);
                    }
                    /// <summary>
                    /// Default content model, since a columns field holds only text.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel() {
                        return ContentModelEntity.Default;
                    }
                }
                #endregion
                #endregion
                #region Metadata
                /// <summary>
                /// Static child dictionary for columns, filled once by the static constructor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, System.Type> localElementDictionary;
                
                /// <summary>
                /// Gets local element dictionary.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                    // Returns the shared columns dictionary.
                    get {
                        return TupleReference.TupleDescriptorLocalType.ColumnsLocalType.localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Gets schema name.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                 XName IXMetaData.SchemaName {
                    get {
                        // Reports columns as the unqualified schema name.
                        return global::System.Xml.Linq.XName.Get("columns", "");
                    }
                }
                
                /// <summary>
                /// Gets schema origin.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                 SchemaOrigin IXMetaData.TypeOrigin {
                    get {
                        // Fragment origin.
                        return SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Gets type resolver instance.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                 ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get {
                        // Shared type manager singleton.
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Create a deep clone of this element.
                /// </summary>
                /// <remarks>Dirty state and IXOwner are not transferred to the cloned element.</remarks>
                /// <returns>The cloned element.</returns>
                override public XTypedElement Clone() {
                    // Copies this columns wrapper through XTypedServices.CloneXTypedElement.
                    return XTypedServices.CloneXTypedElement(this);
                }
                #endregion
                #region helper methods
                #region BuildElementDictionary
                /// <summary>
                /// Registers field against the FieldLocalType nested in ColumnsLocalType; a second
                /// Add of the same key would throw ArgumentException, so only the static
                /// constructor calls this.
                /// </summary>
                private static void BuildElementDictionary() {
                    TupleReference.TupleDescriptorLocalType.ColumnsLocalType.localElementDictionary.Add(global::System.Xml.Linq.XName.Get("field", ""), typeof(TupleReference.TupleDescriptorLocalType.ColumnsLocalType.FieldLocalType));
                }
                #endregion
                /// <summary>
                /// Returns the columns content model with field repeating.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel() {
                    return TupleReference.TupleDescriptorLocalType.ColumnsLocalType.contentModel;
                }
                #endregion
            }
            #endregion
            #endregion
            #region Metadata
            /// <summary>
            /// Static child dictionary for tuple-descriptor, filled once in its static constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, System.Type> localElementDictionary;
            
            /// <summary>
            /// Gets local element dictionary.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                get {
                    // Returns the shared tuple-descriptor dictionary.
                    return TupleReference.TupleDescriptorLocalType.localElementDictionary;
                }
            }
            
            /// <summary>
            /// Gets schema name.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    // Reports tuple-descriptor as the unqualified schema name.
                    return global::System.Xml.Linq.XName.Get("tuple-descriptor", "");
                }
            }
            
            /// <summary>
            /// Gets schema origin.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    // Fragment origin.
                    return SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Gets type resolver instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    // Shared type manager singleton.
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Create a deep clone of this element.
            /// </summary>
            /// <returns>The cloned element.</returns>
            override public XTypedElement Clone() {
                // Copies this tuple-descriptor wrapper through XTypedServices.CloneXTypedElement.
                return XTypedServices.CloneXTypedElement(this);
            }
            #endregion
            #region helper methods
            #region BuildElementDictionary
            /// <summary>
            /// Adds keys for pane-descriptor and columns, one each; called once from the static
            /// constructor, because Add throws on a key that is already present.
            /// </summary>
            private static void BuildElementDictionary() {
                TupleReference.TupleDescriptorLocalType.localElementDictionary.Add(global::System.Xml.Linq.XName.Get("pane-descriptor", ""), typeof(global::System.Collections.Generic.IList<>));
                TupleReference.TupleDescriptorLocalType.localElementDictionary.Add(global::System.Xml.Linq.XName.Get("columns", ""), typeof(global::System.Collections.Generic.IList<>));
            }
            #endregion
            /// <summary>
            /// Returns the tuple-descriptor content model, an unordered pair of single
            /// pane-descriptor and columns items.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() {
                return TupleReference.TupleDescriptorLocalType.contentModel;
            }
            #endregion
        }
        #endregion
        #endregion
        #region Metadata
        /// <summary>
        /// Static child dictionary for the root tuple-reference type, assigned and filled once in
        /// the static constructor at the top of the class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Gets local element dictionary.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                // Returns the shared root dictionary, not a copy.
                return TupleReference.localElementDictionary;
            }
        }
        
        /// <summary>
        /// Gets schema name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         XName IXMetaData.SchemaName {
            get {
                // Reports tuple-reference as the unqualified root schema name; the class name
                // TupleReference maps onto this hyphenated element name.
                return global::System.Xml.Linq.XName.Get("tuple-reference", "");
            }
        }
        
        /// <summary>
        /// Gets schema origin.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         SchemaOrigin IXMetaData.TypeOrigin {
            get {
                // Fragment origin, as for every nested type.
                return SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Gets type resolver instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                // Shared type manager singleton used throughout the file.
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Create a deep clone of this element.
        /// </summary>
        /// <remarks>Dirty state and IXOwner are not transferred to the cloned element.</remarks>
        /// <returns>The cloned element.</returns>
        override public XTypedElement Clone() {
            // Copies the whole tuple-reference wrapper through XTypedServices.CloneXTypedElement.
            return XTypedServices.CloneXTypedElement(this);
        }
        #endregion
        #region helper methods
        #region BuildElementDictionary
        /// <summary>
        /// Adds keys for tuple-descriptor and tuple, one each; must run only once, after the
        /// dictionary is assigned, which the static constructor ensures.
        /// </summary>
        private static void BuildElementDictionary() {
            TupleReference.localElementDictionary.Add(global::System.Xml.Linq.XName.Get("tuple-descriptor", ""), typeof(global::System.Collections.Generic.IList<>));
            TupleReference.localElementDictionary.Add(global::System.Xml.Linq.XName.Get("tuple", ""), typeof(global::System.Collections.Generic.IList<>));
        }
        #endregion
        ContentModelEntity IXMetaData.GetContentModel() {
            // Returns the root content model, an unordered pair of single tuple-descriptor and
            // tuple items.
            return TupleReference.contentModel;
        }
        #endregion
    }
}
