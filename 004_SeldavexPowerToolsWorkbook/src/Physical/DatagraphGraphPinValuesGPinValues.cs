/*
 * Maps a pin-values XML element and its nested pin-value children onto typed C# objects built on
 * the Xml.Schema.Linq XTypedElement base, so callers read and edit the tree through properties
 * instead of raw XElement calls. The outer type exposes its pin-value children as a lazily created
 * list. Each PinValueLocalType in turn exposes seven lists of datagraph-* children plus an id
 * attribute list, and each leaf type exposes its own attribute lists. Static constructors fill the
 * shared name-to-type dictionaries and content models before first use, and IXMetaData hands them
 * out with LinqToXsdTypeManager.Instance.
 */
namespace Seldavex.PowerTools.Workbook.Physical {

    /// <summary>
    ///Represents a &lt;xs:complexType&gt; element in the XML Schema.
    ///See the xs:complexType in the Source Schema component.
    ///</summary>
    public class DatagraphGraphPinValuesGPinValues : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Cache for the pin-value child list. It stays null until PinValue is first read or
        /// assigned, and it is reset to null when PinValue is set to null, so the next read builds
        /// a fresh list object.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<PinValueLocalType> _pinValueElements;
        
        /// <summary>
        /// Maps each child element name to the C# type used to wrap it. Because it is static, one
        /// dictionary is shared by every instance and filled once by the static constructor through
        /// BuildElementDictionary.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Model of the allowed children. It is built once in the static constructor and returned
        /// by GetContentModel to every instance.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Wraps an existing XElement as this typed class through XTypedServices.ToXTypedElement,
        /// with the shared type manager supplying the name-to-type mapping.
        /// </summary>
        public static explicit operator DatagraphGraphPinValuesGPinValues(System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DatagraphGraphPinValuesGPinValues>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once, before the first use of this type, and sets up the two static fields that the
        /// IXMetaData members return later.
        /// </summary>
        static DatagraphGraphPinValuesGPinValues() {
            // The dictionary must exist before BuildElementDictionary runs, because that method
            // calls Add on it. Swapping these two lines would throw a NullReferenceException
            // during type initialization.
            localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            BuildElementDictionary();
            // Declares a single unordered-sequence item named pin-value. Its flag is true here,
            // while every item in the inner pin-value model passes false.
            contentModel = new UnorderedSequenceContentModelEntity(
                    new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("pin-value", ""), true)});
        }
        
        /// <summary>
        ///Initializes a new instance of the DatagraphGraphPinValuesGPinValues
        ///class.
        ///</summary>
        public DatagraphGraphPinValuesGPinValues() {
            // Gives pin-value position 0 in the child ordering. The name must be spelled the same
            // as the name used in the content model and in the dictionary entry.
            RegisterChildElementOrder(System.Xml.Linq.XName.Get("pin-value", ""), 0);
        }
        
        /// <summary>
        ///Gets or sets the simple value of the element.
        ///</summary>
        public string TypedValue {
            // Reads the element's text as an xs:string value. Untyped is the underlying XElement,
            // and when it is null the getter returns null instead of touching Value.
            get {
                System.Xml.Linq.XElement value = Untyped;
                if ((value == null)) {
                    return null;
                }
                // XElement.Value joins the text of all descendant text nodes, so child markup is
                // dropped but its text is kept. For example,
                // <pin-values>ab<pin-value>x</pin-value>cd</pin-values> gives abxcd, which is then
                // passed through the built-in string datatype's ChangeType.
                return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(value.Value, typeof(string))));
            }
            set {
                // Writes through the base SetValue with the same built-in xs:string datatype the
                // getter reads with, so both directions use one conversion type.
                SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
            }
        }
        
        /// <summary>
        ///Represents the collection of &lt;pin-value&gt; child elements.
        ///Gets and sets a collection of pin-value&gt; elements.
        ///</summary>
        public System.Collections.Generic.IList<PinValueLocalType> PinValue {
            // Builds the list object on first read and reuses it afterwards, so repeated reads
            // return the same instance. The list is made from this element, the shared type
            // manager and the pin-value name.
            get {
                if ((_pinValueElements == null)) {
                    _pinValueElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<PinValueLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("pin-value", ""));
                }
                return _pinValueElements;
            }
            // There are three cases. Null clears and drops the cached list. A value with nothing
            // cached builds a list through Initialize. A value with a list already cached is
            // handed to XTypedServices.SetList.
            set {
                if ((value == null)) {
                    if ((_pinValueElements != null)) {
                        // Clear runs on the cached list before the reference is dropped, so the
                        // existing entries are cleared through that list. A later read then starts
                        // over with a new list object.
                        _pinValueElements.Clear();
                        _pinValueElements = null;
                    }
                }
                else {
                    // When nothing is cached yet, Initialize builds the list in one call from this
                    // element, the type manager, the given items and the pin-value name.
                    if ((_pinValueElements == null)) {
                        _pinValueElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<PinValueLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("pin-value", ""));
                    }
                    else {
                        // With a list already cached, the same list object is kept and only its
                        // contents are set, so references taken from earlier reads still point at
                        // the list in use. An empty list takes this non-null path rather than the
                        // clearing branch.
                        global::Xml.Schema.Linq.XTypedServices.SetList(_pinValueElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///Gets the local element dictionary.
        ///</summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            // Returns the static dictionary itself, not a copy, so a change made through it is
            // seen by every instance of this type.
            get {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        ///Gets the schema type name.
        ///</summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                // The schema name is pin-values, in the plural. It differs from the pin-value name
                // used for the children and for PinValueLocalType's own SchemaName.
                return System.Xml.Linq.XName.Get("pin-values", "");
            }
        }
        
        /// <summary>
        ///Gets a value indicating whether an instance is user or system created.
        ///</summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                // Every type in this document reports SchemaOrigin.Fragment as its origin.
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        ///Gets the Type Manager instance.
        ///</summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                // Returns the LinqToXsdTypeManager singleton, which is the same instance passed to
                // the conversion operator and to the list constructors.
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Copies this element through XTypedServices.CloneXTypedElement. The copy is returned as
        /// the XTypedElement base type, so callers cast it back to
        /// DatagraphGraphPinValuesGPinValues.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        ///Build the ElementNames/Types dictionaries.
        ///</summary>
        private static void BuildElementDictionary() {
            // Registers pin-value as wrapped by PinValueLocalType. Dictionary.Add throws on a
            // repeated key, so each child name may be added only once.
            localElementDictionary.Add(System.Xml.Linq.XName.Get("pin-value", ""), typeof(PinValueLocalType));
        }
        
        /// <summary>
        /// Returns the static content model from the static constructor; no per-instance model
        /// exists.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        ///Represents an anonymous &lt;xs:complexType&gt; element in the XSD schema.
        ///See the xs:complexType in the Source Schema component.
        ///</summary>
        public class PinValueLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Caches for the seven child lists, one per datagraph-* element name. Each stays null
            /// until its property is first read or assigned, and each is reset to null when that
            /// property is set to null.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphIntLocalType> _datagraphIntElements;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphFloatLocalType> _datagraphFloatElements;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphBoolLocalType> _datagraphBoolElements;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphStringLocalType> _datagraphStringElements;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphZoneLocalType> _datagraphZoneElements;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphFieldLocalType> _datagraphFieldElements;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphDatetimeLocalType> _datagraphDatetimeElements;
            
            /// <summary>
            /// Cache for the id attribute list, typed string with XmlTypeCode.String. It follows
            /// the same lazy creation and null reset as the child lists.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _idAttributes;
            
            /// <summary>
            /// Maps each of the seven datagraph-* names to its nested wrapper type. It is shared by
            /// all PinValueLocalType instances and filled once by BuildElementDictionary.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            
            /// <summary>
            /// Unordered-sequence model of the seven child names, built once and returned by
            /// GetContentModel.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Wraps an XElement as PinValueLocalType through ToXTypedElement with the shared type
            /// manager, the same route the outer type uses.
            /// </summary>
            public static explicit operator PinValueLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<PinValueLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Follows the same order as the outer static constructor: create the dictionary, fill
            /// it, then build the model.
            /// </summary>
            static PinValueLocalType() {
                localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                // Lists seven items in the order int, float, bool, string, zone, field, datetime.
                // Each has the flag false, unlike the true passed for pin-value in the outer
                // model.
                contentModel = new UnorderedSequenceContentModelEntity(
                        new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("datagraph-int", ""), false), 
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("datagraph-float", ""), false), 
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("datagraph-bool", ""), false), 
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("datagraph-string", ""), false), 
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("datagraph-zone", ""), false), 
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("datagraph-field", ""), false), 
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("datagraph-datetime", ""), false)});
            }
            
            /// <summary>
            ///Initializes a new instance of the PinValueLocalType class.
            ///</summary>
            public PinValueLocalType() {
                // Positions 0 through 6 follow the same order as the content model and
                // BuildElementDictionary. When adding a name, keep the three lists in step.
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("datagraph-int", ""), 0);
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("datagraph-float", ""), 1);
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("datagraph-bool", ""), 2);
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("datagraph-string", ""), 3);
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("datagraph-zone", ""), 4);
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("datagraph-field", ""), 5);
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("datagraph-datetime", ""), 6);
            }
            
            /// <summary>
            ///Represents the collection of &lt;datagraph-int&gt; child elements.
            ///Gets and sets a collection of datagraph-int&gt; elements.
            ///</summary>
            public System.Collections.Generic.IList<DatagraphIntLocalType> DatagraphInt {
                // Builds the datagraph-int list on first read from this element, the type manager
                // and the datagraph-int name, then returns the same object on later reads.
                get {
                    if ((_datagraphIntElements == null)) {
                        _datagraphIntElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphIntLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("datagraph-int", ""));
                    }
                    return _datagraphIntElements;
                }
                // Null clears and drops the cached list. Otherwise a new list comes from
                // Initialize, or the items are set into the cached list with SetList. The six
                // element-list properties after this one repeat the pattern, each with its own
                // field and name.
                set {
                    if ((value == null)) {
                        if ((_datagraphIntElements != null)) {
                            _datagraphIntElements.Clear();
                            _datagraphIntElements = null;
                        }
                    }
                    else {
                        if ((_datagraphIntElements == null)) {
                            _datagraphIntElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphIntLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("datagraph-int", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(_datagraphIntElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Represents the collection of &lt;datagraph-float&gt; child elements.
            ///Gets and sets a collection of datagraph-float&gt; elements.
            ///</summary>
            public System.Collections.Generic.IList<DatagraphFloatLocalType> DatagraphFloat {
                // Wraps datagraph-float children as DatagraphFloatLocalType, whose value attribute
                // is typed as decimal with XmlTypeCode.Decimal.
                get {
                    if ((_datagraphFloatElements == null)) {
                        _datagraphFloatElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphFloatLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("datagraph-float", ""));
                    }
                    return _datagraphFloatElements;
                }
                // Assigning an empty list is not the same as assigning null. The empty list takes
                // the Initialize or SetList path, and the cached field stays set.
                set {
                    if ((value == null)) {
                        if ((_datagraphFloatElements != null)) {
                            _datagraphFloatElements.Clear();
                            _datagraphFloatElements = null;
                        }
                    }
                    else {
                        if ((_datagraphFloatElements == null)) {
                            _datagraphFloatElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphFloatLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("datagraph-float", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(_datagraphFloatElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Represents the collection of &lt;datagraph-bool&gt; child elements.
            ///Gets and sets a collection of datagraph-bool&gt; elements.
            ///</summary>
            public System.Collections.Generic.IList<DatagraphBoolLocalType> DatagraphBool {
                // Builds the datagraph-bool list on first read. Its items expose their value
                // attribute as a string, not a bool.
                get {
                    if ((_datagraphBoolElements == null)) {
                        _datagraphBoolElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphBoolLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("datagraph-bool", ""));
                    }
                    return _datagraphBoolElements;
                }
                // The branch depends only on whether the value is null. Null drops the cache;
                // anything else goes through Initialize or SetList.
                set {
                    if ((value == null)) {
                        if ((_datagraphBoolElements != null)) {
                            _datagraphBoolElements.Clear();
                            _datagraphBoolElements = null;
                        }
                    }
                    else {
                        if ((_datagraphBoolElements == null)) {
                            _datagraphBoolElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphBoolLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("datagraph-bool", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(_datagraphBoolElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Represents the collection of &lt;datagraph-string&gt; child elements.
            ///Gets and sets a collection of datagraph-string&gt; elements.
            ///</summary>
            public System.Collections.Generic.IList<DatagraphStringLocalType> DatagraphString {
                // Lazy list for datagraph-string children, built once and then reused like the
                // other child lists.
                get {
                    if ((_datagraphStringElements == null)) {
                        _datagraphStringElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphStringLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("datagraph-string", ""));
                    }
                    return _datagraphStringElements;
                }
                // Setting null clears the old list and forgets it. A non-null value replaces the
                // contents or creates the list bound to the datagraph-string name.
                set {
                    if ((value == null)) {
                        if ((_datagraphStringElements != null)) {
                            _datagraphStringElements.Clear();
                            _datagraphStringElements = null;
                        }
                    }
                    else {
                        if ((_datagraphStringElements == null)) {
                            _datagraphStringElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphStringLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("datagraph-string", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(_datagraphStringElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Represents the collection of &lt;datagraph-zone&gt; child elements.
            ///Gets and sets a collection of datagraph-zone&gt; elements.
            ///</summary>
            public System.Collections.Generic.IList<DatagraphZoneLocalType> DatagraphZone {
                // Lazy list for datagraph-zone children. Their items carry a dashboard string
                // attribute and a zone-id integer attribute instead of a value attribute.
                get {
                    if ((_datagraphZoneElements == null)) {
                        _datagraphZoneElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphZoneLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("datagraph-zone", ""));
                    }
                    return _datagraphZoneElements;
                }
                // Same three-way setter, tied to _datagraphZoneElements and the datagraph-zone
                // name.
                set {
                    if ((value == null)) {
                        if ((_datagraphZoneElements != null)) {
                            _datagraphZoneElements.Clear();
                            _datagraphZoneElements = null;
                        }
                    }
                    else {
                        if ((_datagraphZoneElements == null)) {
                            _datagraphZoneElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphZoneLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("datagraph-zone", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(_datagraphZoneElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Represents the collection of &lt;datagraph-field&gt; child elements.
            ///Gets and sets a collection of datagraph-field&gt; elements.
            ///</summary>
            public System.Collections.Generic.IList<DatagraphFieldLocalType> DatagraphField {
                // Lazy list for datagraph-field children; each item exposes its value attribute as
                // a string.
                get {
                    if ((_datagraphFieldElements == null)) {
                        _datagraphFieldElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphFieldLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("datagraph-field", ""));
                    }
                    return _datagraphFieldElements;
                }
                // Null clears and drops the cached list. A non-null list either initializes the
                // cache or is set into it with SetList.
                set {
                    if ((value == null)) {
                        if ((_datagraphFieldElements != null)) {
                            _datagraphFieldElements.Clear();
                            _datagraphFieldElements = null;
                        }
                    }
                    else {
                        if ((_datagraphFieldElements == null)) {
                            _datagraphFieldElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphFieldLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("datagraph-field", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(_datagraphFieldElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Represents the collection of &lt;datagraph-datetime&gt; child elements.
            ///Gets and sets a collection of datagraph-datetime&gt; elements.
            ///</summary>
            public System.Collections.Generic.IList<DatagraphDatetimeLocalType> DatagraphDatetime {
                // Lazy list for datagraph-datetime children. The items keep their value attribute
                // as a string with XmlTypeCode.String, so this type does no date conversion.
                get {
                    if ((_datagraphDatetimeElements == null)) {
                        _datagraphDatetimeElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphDatetimeLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("datagraph-datetime", ""));
                    }
                    return _datagraphDatetimeElements;
                }
                // Same setter pattern as the other child lists, tied to the datagraph-datetime
                // name.
                set {
                    if ((value == null)) {
                        if ((_datagraphDatetimeElements != null)) {
                            _datagraphDatetimeElements.Clear();
                            _datagraphDatetimeElements = null;
                        }
                    }
                    else {
                        if ((_datagraphDatetimeElements == null)) {
                            _datagraphDatetimeElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DatagraphDatetimeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("datagraph-datetime", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(_datagraphDatetimeElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Represents the collection of &lt;id&gt; attributes.
            ///Gets and sets a collection of id&gt; attributes.
            ///</summary>
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Id {
                // Creates the id attribute list on first read from this element, the id name and
                // XmlTypeCode.String. Unlike the element lists, it takes no type manager.
                get {
                    if ((_idAttributes == null)) {
                        _idAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("id", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return _idAttributes;
                }
                // Follows the same rule as the element lists: null clears and drops the list,
                // otherwise Initialize or SetList. Here Initialize takes the item list before the
                // name and the type code.
                set {
                    if ((value == null)) {
                        if ((_idAttributes != null)) {
                            _idAttributes.Clear();
                            _idAttributes = null;
                        }
                    }
                    else {
                        if ((_idAttributes == null)) {
                            _idAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("id", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(_idAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///Gets the local element dictionary.
            ///</summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                // Returns the shared static dictionary of the seven datagraph-* names, not a
                // per-instance copy.
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            ///Gets the schema type name.
            ///</summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    // Reports pin-value, the name the outer type uses for its child list and its
                    // dictionary entry.
                    return System.Xml.Linq.XName.Get("pin-value", "");
                }
            }
            
            /// <summary>
            ///Gets a value indicating whether an instance is user or system created.
            ///</summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            ///Gets the Type Manager instance.
            ///</summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    // Returns the same singleton the outer type returns, so every type here shares
                    // one type manager.
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Clones through CloneXTypedElement. The result is typed as XTypedElement and needs a
            /// cast back to PinValueLocalType.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }
            
            /// <summary>
            ///Build the ElementNames/Types dictionaries.
            ///</summary>
            private static void BuildElementDictionary() {
                // The seven Add calls follow the content model's order. Dictionary.Add throws
                // ArgumentException on a repeated name, and inside the static constructor that
                // would surface as a TypeInitializationException.
                localElementDictionary.Add(System.Xml.Linq.XName.Get("datagraph-int", ""), typeof(DatagraphIntLocalType));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("datagraph-float", ""), typeof(DatagraphFloatLocalType));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("datagraph-bool", ""), typeof(DatagraphBoolLocalType));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("datagraph-string", ""), typeof(DatagraphStringLocalType));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("datagraph-zone", ""), typeof(DatagraphZoneLocalType));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("datagraph-field", ""), typeof(DatagraphFieldLocalType));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("datagraph-datetime", ""), typeof(DatagraphDatetimeLocalType));
            }
            
            /// <summary>
            /// Returns the static model of seven unordered items built in the static constructor.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            ///Represents an anonymous &lt;xs:complexType&gt; element in the XSD schema.
            ///See the xs:complexType in the Source Schema component.
            ///</summary>
            public class DatagraphIntLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cache for the value attribute list, whose items are int?. It stays null until
                /// Value is first read or assigned.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> _valueAttributes;
                
                /// <summary>
                /// Converts an XElement to this wrapper through ToXTypedElement and the shared type
                /// manager.
                /// </summary>
                public static explicit operator DatagraphIntLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DatagraphIntLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                ///Initializes a new instance of the DatagraphIntLocalType class.
                ///</summary>
                public DatagraphIntLocalType() {
                }
                
                /// <summary>
                ///Represents the collection of &lt;value&gt; attributes.
                ///Gets and sets a collection of value&gt; attributes.
                ///</summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> Value {
                    // Builds the value attribute list on first read with XmlTypeCode.Int, which
                    // matches the int? item type.
                    get {
                        if ((_valueAttributes == null)) {
                            _valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return _valueAttributes;
                    }
                    // Null clears and drops the list. A non-null list is either wrapped by
                    // Initialize with the value name and the Int type code, or set into the cached
                    // list with SetList.
                    set {
                        if ((value == null)) {
                            if ((_valueAttributes != null)) {
                                _valueAttributes.Clear();
                                _valueAttributes = null;
                            }
                        }
                        else {
                            if ((_valueAttributes == null)) {
                                _valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(_valueAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                ///Gets the schema type name.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        // Reports datagraph-int, the key under which PinValueLocalType registers
                        // this type.
                        return System.Xml.Linq.XName.Get("datagraph-int", "");
                    }
                }
                
                /// <summary>
                ///Gets a value indicating whether an instance is user or system created.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                ///Gets the Type Manager instance.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Clone returns the XTypedElement base type, so cast the result to
                /// DatagraphIntLocalType to reach Value.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    // This leaf type has no static child model or element dictionary. It returns
                    // the shared ContentModelEntity.Default.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
            
            /// <summary>
            ///Represents an anonymous &lt;xs:complexType&gt; element in the XSD schema.
            ///See the xs:complexType in the Source Schema component.
            ///</summary>
            public class DatagraphFloatLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cache for the value attribute list, with items of type decimal? paired with
                /// XmlTypeCode.Decimal. Neither float nor double is used, despite the type's name.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<decimal>> _valueAttributes;
                
                public static explicit operator DatagraphFloatLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DatagraphFloatLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                ///Initializes a new instance of the DatagraphFloatLocalType class.
                ///</summary>
                public DatagraphFloatLocalType() {
                }
                
                /// <summary>
                ///Represents the collection of &lt;value&gt; attributes.
                ///Gets and sets a collection of value&gt; attributes.
                ///</summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<decimal>> Value {
                    get {
                        if ((_valueAttributes == null)) {
                            // Created on first read with the value name and XmlTypeCode.Decimal.
                            _valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<decimal>>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Decimal);
                        }
                        return _valueAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_valueAttributes != null)) {
                                _valueAttributes.Clear();
                                _valueAttributes = null;
                            }
                        }
                        else {
                            if ((_valueAttributes == null)) {
                                // Initialize also receives the Decimal type code, so a list
                                // assigned before any read is typed the same way as one built by
                                // the getter.
                                _valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<decimal>>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Decimal);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(_valueAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                ///Gets the schema type name.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        // Reports datagraph-float, the key used for this type in
                        // PinValueLocalType's dictionary.
                        return System.Xml.Linq.XName.Get("datagraph-float", "");
                    }
                }
                
                /// <summary>
                ///Gets a value indicating whether an instance is user or system created.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                ///Gets the Type Manager instance.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    // Copies through CloneXTypedElement and returns the base type; cast the result
                    // back before reading Value.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    // Returns ContentModelEntity.Default, as every leaf type in this document
                    // does.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
            
            /// <summary>
            ///Represents an anonymous &lt;xs:complexType&gt; element in the XSD schema.
            ///See the xs:complexType in the Source Schema component.
            ///</summary>
            public class DatagraphBoolLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cache for the datagraph-bool value attribute list. Its item type is string with
                /// XmlTypeCode.String, not bool.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;
                
                public static explicit operator DatagraphBoolLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DatagraphBoolLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                ///Initializes a new instance of the DatagraphBoolLocalType class.
                ///</summary>
                public DatagraphBoolLocalType() {
                }
                
                /// <summary>
                ///Represents the collection of &lt;value&gt; attributes.
                ///Gets and sets a collection of value&gt; attributes.
                ///</summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value {
                    get {
                        if ((_valueAttributes == null)) {
                            // Built on first read from this element, the value name and the String
                            // type code.
                            _valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _valueAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_valueAttributes != null)) {
                                _valueAttributes.Clear();
                                _valueAttributes = null;
                            }
                        }
                        else {
                            if ((_valueAttributes == null)) {
                                // A list assigned before any read is built by Initialize with the
                                // same String type code the getter uses.
                                _valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(_valueAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                ///Gets the schema type name.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        // Reports datagraph-bool, matching its entry in PinValueLocalType's
                        // dictionary.
                        return System.Xml.Linq.XName.Get("datagraph-bool", "");
                    }
                }
                
                /// <summary>
                ///Gets a value indicating whether an instance is user or system created.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                ///Gets the Type Manager instance.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    // Returns the shared default model, since this type declares no child elements
                    // of its own.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
            
            /// <summary>
            ///Represents an anonymous &lt;xs:complexType&gt; element in the XSD schema.
            ///See the xs:complexType in the Source Schema component.
            ///</summary>
            public class DatagraphStringLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cache for the datagraph-string value attribute list, with string items and
                /// XmlTypeCode.String.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;
                
                public static explicit operator DatagraphStringLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DatagraphStringLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                ///Initializes a new instance of the DatagraphStringLocalType class.
                ///</summary>
                public DatagraphStringLocalType() {
                }
                
                /// <summary>
                ///Represents the collection of &lt;value&gt; attributes.
                ///Gets and sets a collection of value&gt; attributes.
                ///</summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value {
                    get {
                        if ((_valueAttributes == null)) {
                            // Creates the list on first read and returns the same object on each
                            // later read until Value is set to null.
                            _valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _valueAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_valueAttributes != null)) {
                                _valueAttributes.Clear();
                                _valueAttributes = null;
                            }
                        }
                        else {
                            if ((_valueAttributes == null)) {
                                // Initialize runs only when nothing is cached yet; otherwise
                                // SetList fills the existing list.
                                _valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(_valueAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                ///Gets the schema type name.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        // Reports datagraph-string, the key for this type in the parent's
                        // dictionary.
                        return System.Xml.Linq.XName.Get("datagraph-string", "");
                    }
                }
                
                /// <summary>
                ///Gets a value indicating whether an instance is user or system created.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                ///Gets the Type Manager instance.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// The clone is returned as XTypedElement; cast it to DatagraphStringLocalType
                /// before use.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
            
            /// <summary>
            ///Represents an anonymous &lt;xs:complexType&gt; element in the XSD schema.
            ///See the xs:complexType in the Source Schema component.
            ///</summary>
            public class DatagraphZoneLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cache for the dashboard attribute list, typed string with XmlTypeCode.String.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _dashboardAttributes;
                
                /// <summary>
                /// Cache for the zone-id attribute list, typed int? with XmlTypeCode.Int. It is
                /// separate from the dashboard cache, so each attribute is created, cleared and
                /// reset on its own.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> _zoneIdAttributes;
                
                public static explicit operator DatagraphZoneLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DatagraphZoneLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                ///Initializes a new instance of the DatagraphZoneLocalType class.
                ///</summary>
                public DatagraphZoneLocalType() {
                }
                
                /// <summary>
                ///Represents the collection of &lt;dashboard&gt; attributes.
                ///Gets and sets a collection of dashboard&gt; attributes.
                ///</summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Dashboard {
                    get {
                        if ((_dashboardAttributes == null)) {
                            // Built on first read from this element, the dashboard name and the
                            // String type code.
                            _dashboardAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("dashboard", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _dashboardAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_dashboardAttributes != null)) {
                                _dashboardAttributes.Clear();
                                _dashboardAttributes = null;
                            }
                        }
                        else {
                            if ((_dashboardAttributes == null)) {
                                // Initialize binds a first assigned list to the dashboard name;
                                // later assignments go through SetList on the same object.
                                _dashboardAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("dashboard", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(_dashboardAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                ///Represents the collection of &lt;zone-id&gt; attributes.
                ///Gets and sets a collection of zone-id&gt; attributes.
                ///</summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> ZoneId {
                    get {
                        if ((_zoneIdAttributes == null)) {
                            // Built on first read with the zone-id name and XmlTypeCode.Int,
                            // matching the int? item type.
                            _zoneIdAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, System.Xml.Linq.XName.Get("zone-id", ""), System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return _zoneIdAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_zoneIdAttributes != null)) {
                                _zoneIdAttributes.Clear();
                                _zoneIdAttributes = null;
                            }
                        }
                        else {
                            if ((_zoneIdAttributes == null)) {
                                // Initialize takes the same Int type code as the getter, so the
                                // list's typing does not depend on whether it was read or assigned
                                // first.
                                _zoneIdAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("zone-id", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(_zoneIdAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                ///Gets the schema type name.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        // Reports datagraph-zone, the key for this type in PinValueLocalType's
                        // dictionary.
                        return System.Xml.Linq.XName.Get("datagraph-zone", "");
                    }
                }
                
                /// <summary>
                ///Gets a value indicating whether an instance is user or system created.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                ///Gets the Type Manager instance.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    // Returns the shared default model; this type carries only attributes.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
            
            /// <summary>
            ///Represents an anonymous &lt;xs:complexType&gt; element in the XSD schema.
            ///See the xs:complexType in the Source Schema component.
            ///</summary>
            public class DatagraphFieldLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cache for the datagraph-field value attribute list, with string items and
                /// XmlTypeCode.String.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;
                
                public static explicit operator DatagraphFieldLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DatagraphFieldLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                ///Initializes a new instance of the DatagraphFieldLocalType class.
                ///</summary>
                public DatagraphFieldLocalType() {
                }
                
                /// <summary>
                ///Represents the collection of &lt;value&gt; attributes.
                ///Gets and sets a collection of value&gt; attributes.
                ///</summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value {
                    get {
                        if ((_valueAttributes == null)) {
                            // Created on first read with the value name and the String type code,
                            // then reused.
                            _valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _valueAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_valueAttributes != null)) {
                                _valueAttributes.Clear();
                                _valueAttributes = null;
                            }
                        }
                        else {
                            if ((_valueAttributes == null)) {
                                // Assigning a list while nothing is cached builds it through
                                // Initialize with the value name and the String type code.
                                _valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(_valueAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                ///Gets the schema type name.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        // Reports datagraph-field, the key for this type in the parent's
                        // dictionary.
                        return System.Xml.Linq.XName.Get("datagraph-field", "");
                    }
                }
                
                /// <summary>
                ///Gets a value indicating whether an instance is user or system created.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                ///Gets the Type Manager instance.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Copies through CloneXTypedElement; the XTypedElement result needs a cast back to
                /// DatagraphFieldLocalType.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
            
            /// <summary>
            ///Represents an anonymous &lt;xs:complexType&gt; element in the XSD schema.
            ///See the xs:complexType in the Source Schema component.
            ///</summary>
            public class DatagraphDatetimeLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cache for the datagraph-datetime value attribute list. The items are strings
                /// with XmlTypeCode.String, not a date type.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;
                
                public static explicit operator DatagraphDatetimeLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DatagraphDatetimeLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                ///Initializes a new instance of the DatagraphDatetimeLocalType class.
                ///</summary>
                public DatagraphDatetimeLocalType() {
                }
                
                /// <summary>
                ///Represents the collection of &lt;value&gt; attributes.
                ///Gets and sets a collection of value&gt; attributes.
                ///</summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value {
                    get {
                        if ((_valueAttributes == null)) {
                            // Created on first read with the value name and the String type code,
                            // so values come back as strings.
                            _valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _valueAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_valueAttributes != null)) {
                                _valueAttributes.Clear();
                                _valueAttributes = null;
                            }
                        }
                        else {
                            if ((_valueAttributes == null)) {
                                // A first assignment builds the list through Initialize. Later
                                // assignments keep the object and set its contents with SetList,
                                // while null clears it and resets the field.
                                _valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(_valueAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                ///Gets the schema type name.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        // Reports datagraph-datetime, the key under which the parent registers
                        // this type.
                        return System.Xml.Linq.XName.Get("datagraph-datetime", "");
                    }
                }
                
                /// <summary>
                ///Gets a value indicating whether an instance is user or system created.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                ///Gets the Type Manager instance.
                ///</summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    // Copies through CloneXTypedElement and returns the base type, so a cast back
                    // to DatagraphDatetimeLocalType is needed.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    // Returns ContentModelEntity.Default, since this leaf type has no child model
                    // of its own.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
    }
}
