/*
 * Maps an unqualified "filter" XML element onto typed .NET objects through the LINQ to XSD
 * runtime. The outer class exposes three repeating children (groupfilter, max, min) as element
 * lists and three attributes (class, column, included-values) as string attribute lists. Each list
 * is built on first use, bound to this element and its XML name, and edits made through the list
 * act on that element. The static constructor builds the shared child-name-to-type dictionary and
 * the unordered content model once per type. The IXMetaData members hand those, the schema name
 * and the shared LinqToXsdTypeManager to the runtime, and the nested MaxLocalType and MinLocalType
 * wrap single integer-valued children.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// Instances come either from the explicit cast of an existing XElement or from the
    /// parameterless constructor, and in both cases every list field starts null until its property
    /// is used.
    /// </summary>
    public class FlipboardFilterSettings : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Backing list for the groupfilter children. It stays null until GroupFilter is read or
        /// given a non-null value, and it goes back to null when null is assigned.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SetFunctionGroupFilter> _groupFilterElements;
        
        /// <summary>
        /// Backing list for the max children, typed as the nested MaxLocalType. It follows the same
        /// lifecycle as the groupfilter list.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MaxLocalType> _maxElements;

        /// <summary>
        /// Backing list for the min children, typed as the nested MinLocalType, with the same
        /// null-until-first-use lifecycle.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MinLocalType> _minElements;

        /// <summary>
        /// Backing list for the class attribute, holding string-typed entries. It is created lazily
        /// like the element lists.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String> _classAttributes;

        /// <summary>
        /// Backing list for the column attribute, with the same string typing and lazy creation as
        /// the class list.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String> _columnAttributes;

        /// <summary>
        /// Backing list for the hyphenated included-values attribute, handled the same way as the
        /// class and column lists.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String> _includedValuesAttributes;
        
        /// <summary>
        /// Static, so every instance shares one dictionary. It is filled once in the static
        /// constructor and exposed through IXMetaData.LocalElementsDictionary, where it maps child
        /// element names to wrapper types.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
        
        /// <summary>
        /// Shared model describing the three children as an unordered sequence. GetContentModel
        /// returns this same object for every instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Explicit cast from a XElement XML node to a FlipboardFilterSettings instance.
        /// </summary>
        /// <param name="xe">The element to be cast into a FlipboardFilterSettings instance.</param>
        public static explicit operator FlipboardFilterSettings(global::System.Xml.Linq.XElement xe) {
            // Wraps the given element through XTypedServices, using the same LinqToXsdTypeManager
            // singleton that every TypeManager member in this file returns.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<FlipboardFilterSettings>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
        }
        
        static FlipboardFilterSettings() {
            // The dictionary must exist before BuildElementDictionary runs, because that method
            // calls Add on it. Reversing these two steps would throw a NullReferenceException
            // inside the static constructor.
            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            // Any exception raised here, such as Dictionary.Add rejecting a duplicate name,
            // surfaces as a TypeInitializationException on first use of the class, and the type
            // then stays unusable.
            BuildElementDictionary();
            // All three child names are passed false as the second argument, whereas the column
            // entry in FlipboardTableColumns passes true. A new child element needs an entry here,
            // in BuildElementDictionary and in a list property, all using the same name.
            contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("groupfilter", ""), false),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("max", ""), false),
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("min", ""), false)});
        }
        
        /// <summary>
        /// Unlike FlipboardTableColumns, this constructor registers no child element order.
        /// </summary>
        public FlipboardFilterSettings() {
        }

        /// <summary>
        /// Returns a list bound to this element and the unqualified name groupfilter, so Add or
        /// Remove on it changes the child elements. The same list instance is returned on every
        /// read until null is assigned.
        /// </summary>
        public global::System.Collections.Generic.IList<Seldavex.PowerTools.Workbook.Physical.SetFunctionGroupFilter> GroupFilter {
            get {
                // The list is built on first read, so reading the property of an element with no
                // groupfilter children yields an empty list, not null.
                if ((this._groupFilterElements == null)) {
                    this._groupFilterElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.SetFunctionGroupFilter>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("groupfilter", ""));
                }
                return this._groupFilterElements;
            }
            set {
                // Assigning null clears the existing list and drops the reference, and the next
                // read then builds a fresh empty list. If no list has been built yet, assigning
                // null changes nothing.
                if ((value == null)) {
                    if ((this._groupFilterElements != null)) {
                        this._groupFilterElements.Clear();
                        this._groupFilterElements = null;
                    }
                }
                else {
                    // With no list yet, Initialize builds one seeded with the given items.
                    // Otherwise the existing instance is kept and SetList replaces its contents,
                    // so earlier references to the list see the new items.
                    if ((this._groupFilterElements == null)) {
                        this._groupFilterElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.SetFunctionGroupFilter>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("groupfilter", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._groupFilterElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Follows the same create-on-read, clear-on-null and replace-in-place pattern as
        /// GroupFilter, bound to the max children and typed as MaxLocalType.
        /// </summary>
        public global::System.Collections.Generic.IList<Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MaxLocalType> Max {
            get {
                if ((this._maxElements == null)) {
                    this._maxElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MaxLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("max", ""));
                }
                return this._maxElements;
            }
            set {
                if ((value == null)) {
                    if ((this._maxElements != null)) {
                        this._maxElements.Clear();
                        this._maxElements = null;
                    }
                }
                else {
                    if ((this._maxElements == null)) {
                        this._maxElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MaxLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("max", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._maxElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as Max, bound to the min children and typed as MinLocalType.
        /// </summary>
        public global::System.Collections.Generic.IList<Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MinLocalType> Min {
            get {
                if ((this._minElements == null)) {
                    this._minElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MinLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("min", ""));
                }
                return this._minElements;
            }
            set {
                if ((value == null)) {
                    if ((this._minElements != null)) {
                        this._minElements.Clear();
                        this._minElements = null;
                    }
                }
                else {
                    if ((this._minElements == null)) {
                        this._minElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MinLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("min", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._minElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Exposes the class attribute as a list of typed attribute entries rather than as a single
        /// string. XmlTypeCode.String gives the value conversion the list uses.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> Class {
            get {
                if ((this._classAttributes == null)) {
                    this._classAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String>(this, global::System.Xml.Linq.XName.Get("class", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._classAttributes;
            }
            // Null clears and discards the list. A non-null value either seeds a new list through
            // Initialize or replaces the entries of the existing one through SetList.
            set {
                if ((value == null)) {
                    if ((this._classAttributes != null)) {
                        this._classAttributes.Clear();
                        this._classAttributes = null;
                    }
                }
                else {
                    if ((this._classAttributes == null)) {
                        this._classAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String>.Initialize(
                                    this, value, global::System.Xml.Linq.XName.Get("class", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.String>>(this._classAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Bound to the column attribute, with the same string typing and lifecycle as Class.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> Column {
            get {
                if ((this._columnAttributes == null)) {
                    this._columnAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String>(this, global::System.Xml.Linq.XName.Get("column", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._columnAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._columnAttributes != null)) {
                        this._columnAttributes.Clear();
                        this._columnAttributes = null;
                    }
                }
                else {
                    if ((this._columnAttributes == null)) {
                        this._columnAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String>.Initialize(
                                    this, value, global::System.Xml.Linq.XName.Get("column", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.String>>(this._columnAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Bound to the hyphenated attribute name included-values, while the property name has no
        /// hyphen. Typing and lifecycle match Class and Column.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> IncludedValues {
            get {
                if ((this._includedValuesAttributes == null)) {
                    this._includedValuesAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String>(this, global::System.Xml.Linq.XName.Get("included-values", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._includedValuesAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._includedValuesAttributes != null)) {
                        this._includedValuesAttributes.Clear();
                        this._includedValuesAttributes = null;
                    }
                }
                else {
                    if ((this._includedValuesAttributes == null)) {
                        this._includedValuesAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String>.Initialize(
                                    this, value, global::System.Xml.Linq.XName.Get("included-values", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.String>>(this._includedValuesAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the static dictionary, so all instances share one lookup from child name to
        /// wrapper type.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                // The schema name is filter, not the class name, so this type stands for an
                // unqualified element named filter.
                return global::System.Xml.Linq.XName.Get("filter", "");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                // Marks the type as coming from a schema fragment, the same origin the nested
                // types report.
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                // This is the same singleton the cast operator and the element list constructors
                // receive.
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            // Delegates to the runtime cloner. The static dictionary and content model belong to
            // the type, not the instance, so a clone shares them.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        /// Each child name maps to its element type, like the "column" entry in the columns
        /// wrapper.
        /// </summary>
        private static void BuildElementDictionary() {
            // Each Add throws on a name that is already present, which inside the static
            // constructor would stop the type from initialising. These three names must match the
            // content model entries and the names the list properties bind to.
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("groupfilter", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.SetFunctionGroupFilter));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("max", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MaxLocalType));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("min", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MinLocalType));
        }
        
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            // Returns the shared static model built in the static constructor rather than a new
            // one per call.
            return FlipboardFilterSettings.contentModel;
        }
        
        /// <summary>
        /// Wraps a max element whose content is one integer. It has no children or attributes of
        /// its own, which is why its content model is the runtime default.
        /// </summary>
        public class MaxLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Explicit cast from a XElement XML node to a Tableau.PowerTools.Workbook.Physical.FlipboardFilterSettings.MaxLocalType instance.
            /// </summary>
            /// <param name="xe">The element to be cast into a Tableau.PowerTools.Workbook.Physical.FlipboardFilterSettings.MaxLocalType instance.</param>
            public static explicit operator Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MaxLocalType(global::System.Xml.Linq.XElement xe) {
                // Wraps the element through XTypedServices with the shared type manager, like the
                // outer class's cast.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MaxLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }
            
            public MaxLocalType() {
            }

            /// <summary>
            /// Parses the element text as xs:int. For example, text 12 gives 12, while empty text
            /// or no underlying element gives null. Text that is not a valid xs:int, such as 12.5
            /// or a number above Int32.MaxValue, makes the conversion throw instead of returning
            /// null.
            /// </summary>
            public global::System.Nullable<System.Int32> TypedValue {
                get {
                    global::System.Xml.Linq.XElement untyped = base.Untyped;
                    // Guards a wrapper that has no underlying element, returning null instead of
                    // reading Value.
                    if ((untyped == null)) {
                        return default(global::System.Nullable<global::System.Int32>);
                    }
                    if (global::System.String.IsNullOrEmpty(untyped.Value)) {
                        return null;
                    }
                    // The built-in xs:int schema datatype does the parsing, so XML Schema lexical
                    // rules apply rather than int.Parse.
                    return (int)global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Int).Datatype.ChangeType(untyped.Value, typeof(int));
                }
                set {
                    // Writes through the same xs:int datatype that the getter reads with, so a
                    // stored value round-trips.
                    SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Int).Datatype);
                }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    // The unqualified name max matches the key registered for this type in the
                    // parent's element dictionary.
                    return global::System.Xml.Linq.XName.Get("max", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    // Reports the same fragment origin as the outer class.
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Delegates to the runtime cloner, as the outer class does.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                // Uses the runtime default content model because this element holds only a simple
                // integer value.
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
        
        /// <summary>
        /// Has the same shape as MaxLocalType but is bound to the min element, and TypedValue
        /// follows the same parsing rules and null cases.
        /// </summary>
        public class MinLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {

            /// <summary>
            /// Explicit cast from a XElement XML node to a Tableau.PowerTools.Workbook.Physical.FlipboardFilterSettings.MinLocalType instance.
            /// </summary>
            /// <param name="xe">The element to be cast into a Tableau.PowerTools.Workbook.Physical.FlipboardFilterSettings.MinLocalType instance.</param>
            public static explicit operator Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MinLocalType(global::System.Xml.Linq.XElement xe) {
                // Wraps the element through XTypedServices with the shared type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Seldavex.PowerTools.Workbook.Physical.FlipboardFilterSettings.MinLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }
            
            public MinLocalType() {
            }
            
            public global::System.Nullable<System.Int32> TypedValue {
                get {
                    global::System.Xml.Linq.XElement untyped = base.Untyped;
                    if ((untyped == null)) {
                        return default(global::System.Nullable<global::System.Int32>);
                    }
                    if (global::System.String.IsNullOrEmpty(untyped.Value)) {
                        return null;
                    }
                    // Parsing goes through the xs:int datatype. For example, text -3 gives -3, and
                    // invalid or out-of-range text throws.
                    return (int)global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Int).Datatype.ChangeType(untyped.Value, typeof(int));
                }
                set {
                    // Writes through the xs:int datatype that the getter uses.
                    SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Int).Datatype);
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    // The unqualified name min matches the key registered for this type in the
                    // parent's element dictionary.
                    return global::System.Xml.Linq.XName.Get("min", "");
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
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                // Uses the runtime default content model for this simple-valued element.
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
    }
}
