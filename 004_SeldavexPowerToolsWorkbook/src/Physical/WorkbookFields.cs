/*
 * Wraps two XML element shapes as typed objects over LINQ to XML, and sends conversion, cloning
 * and schema lookups through the shared LinqToXsdTypeManager.Instance. WorkbookFields stands for
 * an element named "slices". Its repeated "column" children are read and written through a lazily
 * built typed list of ColumnLocalType, each of which holds a string text value.
 * PaneSpecificationMarkEncoding stands for an element named "color" and exposes its "column" and
 * "separate-domains" attributes as lazily built typed lists of strings and nullable booleans. The
 * static metadata for WorkbookFields is filled by its static constructor before any instance can
 * report it.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// Typed wrapper for the "slices" element; its IXMetaData members supply the name-to-type map
    /// and the content model that relate the element to its "column" children.
    /// </summary>
    public class WorkbookFields : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        /// <summary>
        /// Backing list for Column; it stays null until the getter or setter first needs it, and it
        /// is reset to null when Column is assigned null.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookFields.ColumnLocalType> _columnElements;
        
        /// <summary>
        /// Map from child element name to wrapper type, shared by all instances and filled once by
        /// BuildElementDictionary with a single entry, "column" to ColumnLocalType.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
        
        /// <summary>
        /// Content model shared by all instances; it is built in the static constructor and
        /// returned unchanged by GetContentModel.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Wraps an existing XElement as a WorkbookFields through the shared type manager, so an
        /// element already in a document can be used through the typed properties.
        /// </summary>
        public static explicit operator WorkbookFields(global::System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookFields>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
        }
        
        static WorkbookFields() {
            // The dictionary must exist before BuildElementDictionary adds to it; reversing these
            // two steps would make the Add call hit a null field.
            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            BuildElementDictionary();
            // Describes the children as an unordered sequence with one item, the "column" element;
            // the true flag is passed through as given.
            contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("column", ""), true)});
        }
        
        public WorkbookFields() {
            // Registers "column" at position 0 in the child order, the only child name this type
            // declares.
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("column", ""), 0);
        }
        
        public global::System.Collections.Generic.IList<WorkbookFields.ColumnLocalType> Column {
            get {
                // The list is created on first read, so reading Column on a fresh element gives an
                // empty list bound to this element rather than null.
                if ((this._columnElements == null)) {
                    this._columnElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookFields.ColumnLocalType>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("column", ""));
                }
                return this._columnElements;
            }
            set {
                // Assigning null clears the existing list and drops it, so the next read builds a
                // fresh one; if no list was ever built, nothing happens.
                if ((value == null)) {
                    if ((this._columnElements != null)) {
                        this._columnElements.Clear();
                        this._columnElements = null;
                    }
                    return;
                }
                // With no list yet, Initialize builds one bound to this element from the given
                // items; otherwise SetList replaces the existing list's contents with value.
                if ((this._columnElements == null)) {
                    this._columnElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookFields.ColumnLocalType>.Initialize(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("column", ""));
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList(this._columnElements, value);
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return global::System.Xml.Linq.XName.Get("slices", "");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Returns the copy typed as the base XTypedElement, so callers cast it back to
        /// WorkbookFields.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        /// Called only from the static constructor; a second call would throw, because
        /// Dictionary.Add rejects a key that is already present.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("column", ""), typeof(WorkbookFields.ColumnLocalType));
        }
        
        /// <summary>
        /// Every instance returns the same static model that the static constructor built.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        /// <summary>
        /// Wrapper for one "column" child; it carries only text content and declares no attributes
        /// or child elements of its own.
        /// </summary>
        public class ColumnLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            public static explicit operator ColumnLocalType(global::System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ColumnLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }
            
            public ColumnLocalType() {
            }
            
            public string TypedValue {
                // Reads the element's text through the built-in xs:string datatype; for example,
                // <column>Sales</column> yields "Sales".
                get {
                    global::System.Xml.Linq.XElement value = this.Untyped;
                    // With no underlying element there is no text to read, so the result is null.
                    if ((value == null)) {
                        return default(string);
                    }
                    return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(value.Value, typeof(string)) ));
                }
                set {
                    // Stores the value as the element's text through the same xs:string datatype
                    // that the getter uses.
                    this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    // Reports "column", the same name under which the parent's dictionary and
                    // content model list this type.
                    return global::System.Xml.Linq.XName.Get("column", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                // Returns the library's default model, since this type declares no child elements.
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
    }
}
namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// Typed wrapper for the "color" element; it declares no child elements and exposes its two
    /// attributes as typed lists.
    /// </summary>
    public class PaneSpecificationMarkEncoding : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        /// <summary>
        /// Backing list for Column; it is built lazily and reset to null when Column is assigned
        /// null.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _columnAttributes;
        
        /// <summary>
        /// Backing list for SeparateDomains; its values are typed as xs:boolean and surface as
        /// bool?.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _separateDomainsAttributes;
        
        public static explicit operator PaneSpecificationMarkEncoding(global::System.Xml.Linq.XElement xe) {
            // Wraps an existing XElement as a PaneSpecificationMarkEncoding through the shared
            // type manager.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<PaneSpecificationMarkEncoding>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
        }
        
        public PaneSpecificationMarkEncoding() {
        }
        
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Column {
            get {
                // The first read binds a new list to this element under attribute name "column"
                // with the xs:string type code, so reads never return null.
                if ((this._columnAttributes == null)) {
                    this._columnAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("column", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._columnAttributes;
            }
            set {
                // Assigning null clears the current list and drops it, so the next read builds a
                // fresh one.
                if ((value == null)) {
                    if ((this._columnAttributes != null)) {
                        this._columnAttributes.Clear();
                        this._columnAttributes = null;
                    }
                    return;
                }
                // With no list yet, Initialize builds one from value; otherwise SetList replaces
                // the existing list's contents.
                if ((this._columnAttributes == null)) {
                    this._columnAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("column", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList(this._columnAttributes, value);
            }
        }
        
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> SeparateDomains {
            get {
                // Built the same way as Column, but under "separate-domains" with the xs:boolean
                // type code, which is why the element type is bool?.
                if ((this._separateDomainsAttributes == null)) {
                    this._separateDomainsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, global::System.Xml.Linq.XName.Get("separate-domains", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._separateDomainsAttributes;
            }
            set {
                // Follows the same null, first-assignment and replace steps as the Column setter.
                if ((value == null)) {
                    if ((this._separateDomainsAttributes != null)) {
                        this._separateDomainsAttributes.Clear();
                        this._separateDomainsAttributes = null;
                    }
                    return;
                }
                if ((this._separateDomainsAttributes == null)) {
                    this._separateDomainsAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("separate-domains", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList(this._separateDomainsAttributes, value);
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                // Reports the element name "color", which differs from the class name.
                return global::System.Xml.Linq.XName.Get("color", "");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Returns the copy typed as the base XTypedElement, so callers cast it back.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }
        
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            // Returns the library's default model, since this type declares attributes only and no
            // child elements.
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
