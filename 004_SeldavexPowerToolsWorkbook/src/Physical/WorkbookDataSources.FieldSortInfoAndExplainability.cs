/*
 * Wraps several child elements of a data source as typed LINQ to XSD objects: a semantic-values
 * container of semantic-value entries with key and value attributes, a default-date-format element
 * holding text, field-sort-info with its field-sort-custom-order children, and explainability with
 * its explainability-field entries carrying a name and a boolean used flag. Each wrapper sits over
 * an XElement, and the explicit conversions from XElement and the Clone overrides go through
 * XTypedServices with the shared LinqToXsdTypeManager.Instance. Attribute and child-element
 * properties are backed by typed list objects that are built on first read, reused afterwards, and
 * replaced or dropped through their setters. The two container types shown with static
 * constructors build a child-name-to-type map and a content model once, before any instance can
 * consult them.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    
    public partial class WorkbookDataSources : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        /// <remarks/>
        public partial class DataSourceLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, Seldavex.PowerTools.Workbook.ISeldavexFileRootElement {
            /// <remarks/>
            public partial class SemanticValuesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                /// <summary>
                /// The metadata members are explicit interface implementations, so they are
                /// reachable only through IXMetaData and stay off the wrapper's public surface;
                /// Fragment marks the type as defined inside the schema rather than as a document
                /// root.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }

                /// <summary>
                /// Each TypeManager member here returns the same LinqToXsdTypeManager.Instance, so
                /// conversions and child wrapping for this type and its nested types resolve
                /// through one shared manager.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                /// <summary>
                /// Returns a new SemanticValuesLocalType produced by XTypedServices from this
                /// element; the result is typed as XTypedElement, so callers cast it back.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<SemanticValuesLocalType>(this);
                }

                /// <summary>
                /// Maps the unqualified semantic-value child name to the nested
                /// SemanticValueLocalType, so children with that name are wrapped as that type;
                /// Dictionary.Add throws on a repeated key, so this may run only once against a
                /// given dictionary.
                /// </summary>
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("semantic-value", ""), typeof(SemanticValuesLocalType.SemanticValueLocalType));
                }

                /// <summary>
                /// Hands back the static content model shared by all instances of this type rather
                /// than building one per call.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }

                /// <remarks/>
                public class SemanticValueLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    /// <summary>
                    /// Cache behind Key: null until Key is first read or set, and returned to null
                    /// when Key is assigned null.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _keyAttributes;

                    /// <summary>
                    /// Cache behind Value, kept by the same rules as the key cache: created on
                    /// first use, dropped on a null assignment.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;

                    /// <summary>
                    /// Wraps an existing XElement as a SemanticValueLocalType through
                    /// XTypedServices, using the shared type manager to pick and build the wrapper.
                    /// </summary>
                    public static explicit operator SemanticValueLocalType(global::System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<SemanticValueLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Starts with no attributes; no child order is registered here because this
                    /// element's content model has no child elements.
                    /// </summary>
                    public SemanticValueLocalType() {
                    }

                    /// <summary>
                    /// Exposes the key attribute as a typed string list; the getter never returns
                    /// null, because when the cache is empty it creates a list bound to this
                    /// element, the unqualified name key and the xs:string type code.
                    /// </summary>
                    public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Key {
                        get {
                            if ((this._keyAttributes == null)) {
                                this._keyAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("key", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._keyAttributes;
                        }
                        // The setter has three cases: null empties the existing list and drops the
                        // cache, so the next read builds a new list; the first non-null assignment
                        // builds the cache through Initialize with the supplied items; a later
                        // non-null assignment keeps the same list object and swaps its contents,
                        // so a list reference obtained earlier stays the live one.
                        set {
                            if ((value == null)) {
                                if ((this._keyAttributes != null)) {
                                    // Clear is applied to the old list before the field is nulled,
                                    // so assigning null acts on the values already present instead
                                    // of only forgetting the cached object.
                                    this._keyAttributes.Clear();
                                    this._keyAttributes = null;
                                }
                            }
                            else {
                                if ((this._keyAttributes == null)) {
                                    // Initialize receives the supplied values together with the
                                    // owner, the attribute name and the type code, so the new list
                                    // starts bound to this element with those items.
                                    this._keyAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("key", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    // SetList replaces the contents of the existing list in place;
                                    // the field keeps pointing at the same object.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._keyAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Mirrors Key for the value attribute, also as xs:string; for example, after
                    /// assigning a one-item list and then null, the next read of Value returns a
                    /// new list object rather than the one assigned earlier.
                    /// </summary>
                    public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value {
                        get {
                            if ((this._valueAttributes == null)) {
                                this._valueAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("value", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._valueAttributes;
                        }
                        // Same three-way handling as the Key setter: null empties and drops the
                        // cache, the first non-null value builds it, later values replace its
                        // contents.
                        set {
                            if ((value == null)) {
                                if ((this._valueAttributes != null)) {
                                    this._valueAttributes.Clear();
                                    this._valueAttributes = null;
                                }
                            }
                            else {
                                if ((this._valueAttributes == null)) {
                                    this._valueAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._valueAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// The element name semantic-value with no namespace; it matches the key that
                    /// the container's BuildElementDictionary registers for this type, so both must
                    /// change together.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("semantic-value", "");
                        }
                    }

                    /// <summary>
                    /// Reported as a fragment type, the same origin the other wrappers in this
                    /// partial declare.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }

                    /// <summary>
                    /// Shares the one type manager used by the container, so a semantic-value
                    /// reached through the container and one converted directly resolve alike.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }

                    /// <summary>
                    /// Builds a new SemanticValueLocalType from this element through
                    /// XTypedServices; the base return type means callers cast the result.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<SemanticValueLocalType>(this);
                    }

                    /// <summary>
                    /// A leaf element with attributes only, so it returns the library's default
                    /// content model instead of a static one of its own.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }
            
            /// <remarks/>
            public class DefaultDateFormatLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Wraps an XElement as a DefaultDateFormatLocalType through XTypedServices and the
                /// shared type manager.
                /// </summary>
                public static explicit operator DefaultDateFormatLocalType(global::System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DefaultDateFormatLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Creates the wrapper with no content; TypedValue can be set afterwards to give
                /// the element text.
                /// </summary>
                public DefaultDateFormatLocalType() {
                }

                /// <summary>
                /// The element's text content read and written as xs:string; this type keeps no
                /// attribute or child lists, only this value.
                /// </summary>
                public string TypedValue {
                    get {
                        // Untyped is the backing XElement; when it is null the getter returns null
                        // rather than throwing.
                        global::System.Xml.Linq.XElement e = base.Untyped;
                        if ((e == null)) {
                            return default(string);
                        }
                        // Passes the element text through the built-in xs:string datatype's
                        // ChangeType with a string target, so the text comes back as given: an
                        // element whose text is abc yields abc. XElement.Value joins the text of
                        // all descendants, so nested markup would be flattened into one string.
                        return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string))));
                    }
                    set {
                        // Writes the new value through SetValue with the same built-in xs:string
                        // datatype the getter reads with, so a value set here reads back through
                        // the same conversion.
                        this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                    }
                }
                
                /// <summary>
                /// Names the element default-date-format with no namespace; conversions and lookups
                /// of this wrapper rely on that name.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return System.Xml.Linq.XName.Get("default-date-format", "");
                    }
                }
                
                /// <summary>
                /// Declared as a fragment type, like the other nested wrappers.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Uses the shared LinqToXsdTypeManager.Instance, the same one the explicit
                /// conversion above passes in.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Returns a new DefaultDateFormatLocalType built by XTypedServices from this
                /// element, typed as the base class.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DefaultDateFormatLocalType>(this);
                }
                
                /// <summary>
                /// Text-only element with no child elements, so the default content model is
                /// enough.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
            
            /// <remarks/>
            public class FieldSortInfoLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cache for the list of field-sort-custom-order child wrappers; null until
                /// FieldSortCustomOrder is first used and reset to null when that property is
                /// assigned null.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldSortInfoLocalType.FieldSortCustomOrderLocalType> _fieldSortCustomOrderElements;
                
                /// <summary>
                /// Cache behind FieldSortOrder, the field-sort-order attribute list.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _fieldSortOrderAttributes;
                
                /// <summary>
                /// Cache behind FieldSortOrderType, the field-sort-order-type attribute list.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _fieldSortOrderTypeAttributes;
                
                /// <summary>
                /// One map per type, shared by every instance: child element name to the wrapper
                /// type used for it; filled once in the static constructor and returned through
                /// LocalElementsDictionary.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                static private global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                
                /// <summary>
                /// Static content model for this type, set in the static constructor and returned
                /// by GetContentModel.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                static private global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Wraps an XElement as a FieldSortInfoLocalType through XTypedServices with the
                /// shared type manager.
                /// </summary>
                public static explicit operator FieldSortInfoLocalType(global::System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<FieldSortInfoLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Order matters: the dictionary is created before BuildElementDictionary adds to
                /// it, since Add on a null field would throw NullReferenceException; the static
                /// constructor runs once per type, so the single Add never meets a duplicate key.
                /// The content model is then an unordered sequence with one item,
                /// field-sort-custom-order.
                /// </summary>
                static FieldSortInfoLocalType() {
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    BuildElementDictionary();
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("field-sort-custom-order", ""), true)});
                }
                
                /// <summary>
                /// Each instance records index 0 for field-sort-custom-order, the only item in the
                /// unordered content model; the name here must match the one in the content model
                /// and the dictionary.
                /// </summary>
                public FieldSortInfoLocalType() {
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("field-sort-custom-order", ""), 0);
                }
                
                /// <summary>
                /// Child field-sort-custom-order elements as an IList of typed wrappers; the getter
                /// creates the backing list on first use, bound to this element, the shared type
                /// manager and the child name, so it never returns null.
                /// </summary>
                public global::System.Collections.Generic.IList<FieldSortInfoLocalType.FieldSortCustomOrderLocalType> FieldSortCustomOrder {
                    get {
                        if ((this._fieldSortCustomOrderElements == null)) {
                            this._fieldSortCustomOrderElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldSortInfoLocalType.FieldSortCustomOrderLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("field-sort-custom-order", ""));
                        }
                        return this._fieldSortCustomOrderElements;
                    }
                    // Same three cases as the attribute setters, here over child elements: null
                    // empties and drops the cache, the first non-null list builds it through
                    // Initialize, which also takes the type manager, and later lists replace its
                    // contents.
                    set {
                        if ((value == null)) {
                            if ((this._fieldSortCustomOrderElements != null)) {
                                // The existing list is emptied before the field is cleared, so a
                                // null assignment affects the children already present, not just
                                // the cache.
                                this._fieldSortCustomOrderElements.Clear();
                                this._fieldSortCustomOrderElements = null;
                            }
                        }
                        else {
                            if ((this._fieldSortCustomOrderElements == null)) {
                                this._fieldSortCustomOrderElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldSortInfoLocalType.FieldSortCustomOrderLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("field-sort-custom-order", ""));
                            }
                            else {
                                // Keeps the current list object and replaces its items with the
                                // supplied ones through SetList.
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldSortCustomOrderElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// The field-sort-order attribute as a typed string list, created on first read
                /// bound to this element and xs:string.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> FieldSortOrder {
                    get {
                        if ((this._fieldSortOrderAttributes == null)) {
                            this._fieldSortOrderAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("field-sort-order", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._fieldSortOrderAttributes;
                    }
                    // Null empties and drops the list; a first non-null value builds it from the
                    // given items; later values overwrite its contents in the same object.
                    set {
                        if ((value == null)) {
                            if ((this._fieldSortOrderAttributes != null)) {
                                this._fieldSortOrderAttributes.Clear();
                                this._fieldSortOrderAttributes = null;
                            }
                        }
                        else {
                            if ((this._fieldSortOrderAttributes == null)) {
                                // Initialize takes the incoming values along with the owner, name
                                // and type code, so the cache starts out holding exactly what was
                                // assigned.
                                this._fieldSortOrderAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("field-sort-order", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldSortOrderAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// The field-sort-order-type attribute as a typed string list, built lazily in the
                /// same way as FieldSortOrder.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> FieldSortOrderType {
                    get {
                        if ((this._fieldSortOrderTypeAttributes == null)) {
                            this._fieldSortOrderTypeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("field-sort-order-type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._fieldSortOrderTypeAttributes;
                    }
                    // Same rules as the FieldSortOrder setter: null clears and forgets the list,
                    // otherwise it is created once and refilled in place afterwards.
                    set {
                        if ((value == null)) {
                            if ((this._fieldSortOrderTypeAttributes != null)) {
                                this._fieldSortOrderTypeAttributes.Clear();
                                this._fieldSortOrderTypeAttributes = null;
                            }
                        }
                        else {
                            if ((this._fieldSortOrderTypeAttributes == null)) {
                                this._fieldSortOrderTypeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("field-sort-order-type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldSortOrderTypeAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Returns the static map built in the static constructor, so all instances share
                /// one lookup of child name to wrapper type.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// The element name field-sort-info with no namespace.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return System.Xml.Linq.XName.Get("field-sort-info", "");
                    }
                }
                
                /// <summary>
                /// Declared as a fragment type, like its siblings.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Returns the shared type manager, the same one passed to the child list and to
                /// the conversion operator.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Returns a new FieldSortInfoLocalType built by XTypedServices from this element,
                /// typed as the base class.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<FieldSortInfoLocalType>(this);
                }
                
                /// <summary>
                /// Registers field-sort-custom-order against FieldSortCustomOrderLocalType; the
                /// same name also appears in the content model, the instance constructor's order
                /// registration and the FieldSortCustomOrder list, so all four must agree.
                /// </summary>
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("field-sort-custom-order", ""), typeof(FieldSortInfoLocalType.FieldSortCustomOrderLocalType));
                }
                
                /// <summary>
                /// Returns the static unordered-sequence model built once in the static
                /// constructor.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }
                
                /// <remarks/>
                public class FieldSortCustomOrderLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    /// <summary>
                    /// Cache behind Field; null until first use and reset to null when Field is
                    /// assigned null.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _fieldAttributes;
                    
                    /// <summary>
                    /// Wraps an XElement as a FieldSortCustomOrderLocalType through XTypedServices
                    /// with the shared type manager.
                    /// </summary>
                    public static explicit operator FieldSortCustomOrderLocalType(global::System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<FieldSortCustomOrderLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Starts empty; as a leaf element it has no child order to register.
                    /// </summary>
                    public FieldSortCustomOrderLocalType() {
                    }
                    
                    /// <summary>
                    /// The field attribute as a typed string list; the getter builds it on first
                    /// read, bound to this element and xs:string, and reuses it afterwards.
                    /// </summary>
                    public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Field {
                        get {
                            if ((this._fieldAttributes == null)) {
                                this._fieldAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("field", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._fieldAttributes;
                        }
                        // Null empties and drops the cached list; the first non-null value creates
                        // it through Initialize; later values replace its contents in place.
                        set {
                            if ((value == null)) {
                                if ((this._fieldAttributes != null)) {
                                    this._fieldAttributes.Clear();
                                    this._fieldAttributes = null;
                                }
                            }
                            else {
                                if ((this._fieldAttributes == null)) {
                                    this._fieldAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("field", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// The element name field-sort-custom-order, the same name the parent registers
                    /// for this type in its element dictionary and content model.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("field-sort-custom-order", "");
                        }
                    }
                    
                    /// <summary>
                    /// Reported as a fragment type.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Uses the shared type manager, the same one the parent's child list uses to
                    /// create these wrappers.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Returns a new FieldSortCustomOrderLocalType built by XTypedServices from
                    /// this element, typed as the base class.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<FieldSortCustomOrderLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Attribute-only leaf, so the default content model is returned.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }
            
            /// <remarks/>
            public partial class ExplainabilityLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cache for the list of explainability-field child wrappers; null until
                /// ExplainabilityField is first used and reset to null when that property is
                /// assigned null.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ExplainabilityLocalType.ExplainabilityFieldLocalType> _explainabilityFieldElements;
                
                /// <summary>
                /// Static map from child name to wrapper type, shared by all instances and filled
                /// once in the static constructor.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                static private global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                
                /// <summary>
                /// Static content model for this type, assigned in the static constructor and
                /// returned by GetContentModel.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                static private global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Wraps an XElement as an ExplainabilityLocalType through XTypedServices with the
                /// shared type manager.
                /// </summary>
                public static explicit operator ExplainabilityLocalType(global::System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ExplainabilityLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Same sequence as the field-sort-info static constructor: create the dictionary
                /// first so the Add in BuildElementDictionary has a target, then build an unordered
                /// sequence with the single item explainability-field.
                /// </summary>
                static ExplainabilityLocalType() {
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    BuildElementDictionary();
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("explainability-field", ""), true)});
                }
                
                /// <summary>
                /// Records index 0 for explainability-field, the only item in this type's unordered
                /// content model.
                /// </summary>
                public ExplainabilityLocalType() {
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("explainability-field", ""), 0);
                }
                
                /// <summary>
                /// Child explainability-field elements as an IList of typed wrappers, created on
                /// first read and bound to this element, the shared type manager and the child
                /// name.
                /// </summary>
                public global::System.Collections.Generic.IList<ExplainabilityLocalType.ExplainabilityFieldLocalType> ExplainabilityField {
                    get {
                        if ((this._explainabilityFieldElements == null)) {
                            this._explainabilityFieldElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ExplainabilityLocalType.ExplainabilityFieldLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("explainability-field", ""));
                        }
                        return this._explainabilityFieldElements;
                    }
                    // Null empties the current children list and drops the cache; the first
                    // non-null list builds it through Initialize, and later lists replace its
                    // items.
                    set {
                        if ((value == null)) {
                            if ((this._explainabilityFieldElements != null)) {
                                this._explainabilityFieldElements.Clear();
                                this._explainabilityFieldElements = null;
                            }
                        }
                        else {
                            if ((this._explainabilityFieldElements == null)) {
                                this._explainabilityFieldElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ExplainabilityLocalType.ExplainabilityFieldLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("explainability-field", ""));
                            }
                            else {
                                // Keeps the same list object, so a reference to
                                // ExplainabilityField taken earlier sees the new items.
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._explainabilityFieldElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Returns the shared static map used to wrap explainability-field children.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// The element name explainability with no namespace.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return System.Xml.Linq.XName.Get("explainability", "");
                    }
                }
                
                /// <summary>
                /// Declared as a fragment type.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Returns the shared type manager also passed to the child list and the conversion
                /// operator.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Returns a new ExplainabilityLocalType built by XTypedServices from this element,
                /// typed as the base class.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ExplainabilityLocalType>(this);
                }
                
                /// <summary>
                /// Registers explainability-field against ExplainabilityFieldLocalType; the name
                /// must stay in step with the content model, the order registration and the
                /// ExplainabilityField list.
                /// </summary>
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("explainability-field", ""), typeof(ExplainabilityLocalType.ExplainabilityFieldLocalType));
                }
                
                /// <summary>
                /// Returns the static content model built once in the static constructor.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }
                
                /// <remarks/>
                public partial class ExplainabilityFieldLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    /// <summary>
                    /// Cache behind Name; null until first use and reset when Name is assigned
                    /// null.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                    
                    /// <summary>
                    /// Cache behind Used; unlike the other lists in this partial it holds bool
                    /// values.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool> _usedAttributes;
                    
                    /// <summary>
                    /// Wraps an XElement as an ExplainabilityFieldLocalType through XTypedServices
                    /// with the shared type manager.
                    /// </summary>
                    public static explicit operator ExplainabilityFieldLocalType(global::System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ExplainabilityFieldLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Starts with no attributes; name and used are added only through their
                    /// properties.
                    /// </summary>
                    public ExplainabilityFieldLocalType() {
                    }
                    
                    /// <summary>
                    /// The name attribute as a typed string list, created on first read, bound to
                    /// this element and xs:string.
                    /// </summary>
                    public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                        get {
                            if ((this._nameAttributes == null)) {
                                this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._nameAttributes;
                        }
                        // Null clears and drops the list; the first non-null value creates it with
                        // those items; later values overwrite the existing list in place.
                        set {
                            if ((value == null)) {
                                if ((this._nameAttributes != null)) {
                                    this._nameAttributes.Clear();
                                    this._nameAttributes = null;
                                }
                            }
                            else {
                                if ((this._nameAttributes == null)) {
                                    this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// The used attribute as a typed bool list bound to the xs:boolean type code;
                    /// xs:boolean's lexical forms are true, false, 1 and 0.
                    /// </summary>
                    public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool> Used {
                        get {
                            if ((this._usedAttributes == null)) {
                                this._usedAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, System.Xml.Linq.XName.Get("used", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._usedAttributes;
                        }
                        // Same three cases as Name, with bool values: null clears and forgets the
                        // list, a first value builds it through Initialize, later values go
                        // through SetList.
                        set {
                            if ((value == null)) {
                                if ((this._usedAttributes != null)) {
                                    this._usedAttributes.Clear();
                                    this._usedAttributes = null;
                                }
                            }
                            else {
                                if ((this._usedAttributes == null)) {
                                    this._usedAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, System.Xml.Linq.XName.Get("used", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else {
                                    // Replaces the bool values in the existing list without
                                    // creating a new object.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._usedAttributes, value);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
