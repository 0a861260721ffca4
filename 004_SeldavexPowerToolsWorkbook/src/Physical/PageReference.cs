namespace Seldavex.PowerTools.Workbook.Physical {
    using System.Xml.Linq;
    using global::Xml.Schema.Linq;

    /// <summary>
    /// An XTypedElement class that wraps the XSD type Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference
    /// </summary>
    public class PageReference : XTypedElement, IXMetaData {
        
        /// <summary>
        /// An explicit cast operator to create an instance of Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference from an XElement.
        /// </summary>
        /// <exception cref="System.Xml.Schema.XmlSchemaValidationException">
        /// Thrown if the input <param name="xe"> instance fails XSD validation
        /// </exception>
        /// <exception cref="System.FormatException">
        /// Thrown if the content of any simple typed property of the resulting instance contains invalid lexical values
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if the <param name="xe"> parameter is null
        /// </exception>
        public static explicit operator PageReference(XElement xe) {
            // Conversion goes through the shared type manager, which binds the element to this
            // wrapper. The exceptions listed above come from that call.
            return XTypedServices.ToXTypedElement<PageReference>(xe, LinqToXsdTypeManager.Instance);
        }

        #region XSD-Derived Member Declarations
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldsLocalType> _fieldsElements;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<BucketList> _multibucketElements;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        #endregion
        
        /// <summary>
        /// Static constructor to initialize the XML metadata for the Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference element.
        /// </summary>
        static PageReference() {
            // The dictionary must exist before BuildElementDictionary runs, because that method
            // only adds to it. Swapping these two steps throws a NullReferenceException while the
            // type initializes.
            localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
            BuildElementDictionary();
            // Children are declared as an unordered sequence, so "fields" and "multibucket"
            // elements are accepted in any order when read.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("fields", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("multibucket", ""), false)});
        }
        
        /// <summary>
        /// Default constructor. Instantiates an instance of the XSD type Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference.
        /// </summary>
        public PageReference() {
            // These ranks fix the order in which new children are written: "fields" (0) always
            // goes before "multibucket" (1), whatever order the properties are set in. Changing
            // the numbers changes the XML this class produces.
            RegisterChildElementOrder(XName.Get("fields", ""), 0);
            RegisterChildElementOrder(XName.Get("multibucket", ""), 1);
        }

        #region XSD-Derived Property Accessors
        /// <summary>
        /// Gets or sets the value of the XSD property Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference.Fields.
        /// </summary>
        public System.Collections.Generic.IList<FieldsLocalType> Fields {
            get {
                // The list is created on first read, so reading Fields on an element with no
                // "fields" children gives an empty list rather than null.
                if ((this._fieldsElements == null)) {
                    this._fieldsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("fields", ""));
                }
                return this._fieldsElements;
            }
            set {
                // Assigning null clears the existing list and drops the cache. The next get then
                // builds a new wrapper, so the property never returns null.
                if ((value == null)) {
                    if ((this._fieldsElements != null)) {
                        this._fieldsElements.Clear();
                        this._fieldsElements = null;
                    }
                }
                else {
                    if ((this._fieldsElements == null)) {
                        // The first non-null assignment builds the list from the given values.
                        // Later assignments go through SetList and replace the contents of the
                        // list that already exists, so code holding the old list sees the new
                        // values.
                        this._fieldsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("fields", ""));
                    }
                    else {
                        // The cached list is updated in place, not swapped for a new one, so any
                        // reference obtained earlier from the getter stays bound to this element.
                        XTypedServices.SetList(this._fieldsElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the XSD property Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference.Multibucket.
        /// </summary>
        public System.Collections.Generic.IList<BucketList> Multibucket {
            get {
                if ((this._multibucketElements == null)) {
                    // Created on first read, so Multibucket is empty rather than null when no
                    // "multibucket" children exist.
                    this._multibucketElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<BucketList>(this, LinqToXsdTypeManager.Instance, XName.Get("multibucket", ""));
                }
                return this._multibucketElements;
            }
            set {
                if ((value == null)) {
                    // Null clears the bucket lists and drops the cache, and the next read starts
                    // from an empty list.
                    if ((this._multibucketElements != null)) {
                        this._multibucketElements.Clear();
                        this._multibucketElements = null;
                    }
                }
                else {
                    if ((this._multibucketElements == null)) {
                        this._multibucketElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<BucketList>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("multibucket", ""));
                    }
                    else {
                        // Updated in place, so the list returned by an earlier get stays valid.
                        XTypedServices.SetList(this._multibucketElements, value);
                    }
                }
            }
        }
        #endregion
        
        #region IXMetaData Accessors
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                // This is the element name in the XML, and it differs from the class name.
                // Renaming it stops existing "page-reference" elements from being matched.
                return XName.Get("page-reference", "");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                // Fragment marks this as a type defined inside the schema rather than a global
                // root element.
                return SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                // Every wrapper in this file reports the one shared type manager instance, so
                // casts and lookups agree across types.
                return LinqToXsdTypeManager.Instance;
            }
        }
        #endregion
        #region XTypedElement Overrides
        /// <summary>
        /// Creates a deep copy of this instance.
        /// </summary>
        /// <returns>
        /// A new instance of this class.
        /// </returns>
        public override XTypedElement Clone() {
            // The copy is deep, so changing the clone leaves this element's XML untouched.
            return XTypedServices.CloneXTypedElement<PageReference>(this);
        }
        #endregion
        
        #region Private Initialization Methods
        private static void BuildElementDictionary() {
            // Each child maps to its element wrapper type, which the list-typed Fields and
            // Multibucket properties hold.
            localElementDictionary.Add(XName.Get("fields", ""), typeof(FieldsLocalType));
            localElementDictionary.Add(XName.Get("multibucket", ""), typeof(BucketList));
        }
        #endregion
        ContentModelEntity IXMetaData.GetContentModel() {
            // The same static model object is shared by every instance, so it must never be
            // changed per instance.
            return contentModel;
        }
        
        /// <summary>
        /// An XTypedElement class that wraps the XSD type Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference.FieldsLocalType
        /// </summary>
        public class FieldsLocalType : XTypedElement, IXMetaData {
            
            #region XSD-Derived Member Declarations
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldsLocalType.FieldLocalType> _fieldElements;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            #endregion
            
            /// <summary>
            /// An explicit cast operator to create an instance of Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference.FieldsLocalType
            /// from an XElement.
            /// </summary>
            /// <exception cref="System.Xml.Schema.XmlSchemaValidationException">
            /// Thrown if the input <param name="xe"> instance fails XSD validation
            /// </exception>
            /// <exception cref="System.FormatException">
            /// Thrown if the content of any simple typed property of the resulting instance contains invalid lexical values
            /// </exception>
            /// <exception cref="System.ArgumentNullException">
            /// Thrown if the <param name="xe"> parameter is null
            /// </exception>
            public static explicit operator FieldsLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<FieldsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Static constructor to initialize the XML metadata for the Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference.FieldsLocalType
            /// element.
            /// </summary>
            static FieldsLocalType() {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // "field" is the only child allowed here. It may repeat, and each occurrence
                // becomes one entry in Field.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("field", ""), true)});
            }
            
            /// <summary>
            /// Default constructor. Instantiates an instance of the XSD type Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference.FieldsLocalType.
            /// </summary>
            public FieldsLocalType() {
                // "field" has rank 0 as the sole child, so the elements it writes keep insertion
                // order only.
                RegisterChildElementOrder(XName.Get("field", ""), 0);
            }
            
            #region XSD-Derived Property Accessors
            /// <summary>
            /// Gets or sets the value of the XSD property Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference.FieldsLocalType.Field.
            /// </summary>
            public System.Collections.Generic.IList<FieldLocalType> Field {
                get {
                    // The list is built lazily, so Field is empty and not null when no "field"
                    // children exist.
                    if ((this._fieldElements == null)) {
                        this._fieldElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldsLocalType.FieldLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("field", ""));
                    }
                    return this._fieldElements;
                }
                set {
                    if ((value == null)) {
                        // Assigning null clears the children through the list and resets the
                        // cache. A later read starts a fresh list.
                        if ((this._fieldElements != null)) {
                            this._fieldElements.Clear();
                            this._fieldElements = null;
                        }
                    }
                    else {
                        if ((this._fieldElements == null)) {
                            this._fieldElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldsLocalType.FieldLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("field", ""));
                        }
                        else {
                            XTypedServices.SetList(this._fieldElements, value);
                        }
                    }
                }
            }
            #endregion
            
            #region IXMetaData Accessors
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    // The element is named "fields", plural, while its children are "field".
                    // Mixing the two up means children are not found.
                    return XName.Get("fields", "");
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            #endregion
            #region XTypedElement Overrides
            /// <summary>
            /// Creates a deep copy of this instance.
            /// </summary>
            /// <returns>
            /// A new instance of this class.
            /// </returns>
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement<FieldsLocalType>(this);
            }
            #endregion
            
            #region Private Initialization Methods
            private static void BuildElementDictionary() {
                // Unlike the outer type, this entry maps to the concrete nested type, so each
                // "field" child is typed as FieldLocalType.
                localElementDictionary.Add(XName.Get("field", ""), typeof(FieldsLocalType.FieldLocalType));
            }
            #endregion
            ContentModelEntity IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// An XTypedElement class that wraps the XSD type Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference.FieldsLocalType.FieldLocalType
            /// </summary>
            public class FieldLocalType : XTypedElement, IXMetaData {
                
                /// <summary>
                /// An explicit cast operator to create an instance of Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference.FieldsLocalType.FieldLocalType
                /// from an XElement.
                /// </summary>
                /// <exception cref="System.Xml.Schema.XmlSchemaValidationException">
                /// Thrown if the input <param name="xe"> instance fails XSD validation
                /// </exception>
                /// <exception cref="System.FormatException">
                /// Thrown if the content of any simple typed property of the resulting instance contains invalid lexical values
                /// </exception>
                /// <exception cref="System.ArgumentNullException">
                /// Thrown if the <param name="xe"> parameter is null
                /// </exception>
                public static explicit operator FieldLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<FieldLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Default constructor. Instantiates an instance of the XSD type Tableau.PowerTools.Workbook.Physical&lt;&gt;.PageReference.FieldsLocalType.FieldLocalType.
                /// </summary>
                public FieldLocalType() {
                }
                /// <summary>
                /// Gets or sets the typed value of this element in its native format, exactly as is typed within the XML itself. Consumers can use 
                /// this property to directly get or set the element's simple content.
                /// </summary>
                public string TypedValue {
                    get {
                        XElement xe = this.Untyped;
                        // With no underlying element there is no text to convert, so null is
                        // returned instead of an empty string.
                        if ((xe == null)) {
                            return null;
                        }
                        // The raw text is passed through the xs:string datatype, so the value
                        // comes back as written and is not trimmed or parsed into another type.
                        return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string))));
                    }
                    set {
                        // Values are written as xs:string, so any text is accepted. A null value
                        // goes straight to SetValue, and what that does is decided there.
                        this.SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                    }
                }
                
                #region IXMetaData Accessors
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName {
                    get {
                        return XName.Get("field", "");
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin {
                    get {
                        return SchemaOrigin.Fragment;
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                #endregion
                #region XTypedElement Overrides
                /// <summary>
                /// Creates a deep copy of this instance.
                /// </summary>
                /// <returns>
                /// A new instance of this class.
                /// </returns>
                public override XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement<FieldLocalType>(this);
                }
                #endregion
                ContentModelEntity IXMetaData.GetContentModel() {
                    // FieldLocalType holds only simple text, so it uses the default content model
                    // with no child rules.
                    return ContentModelEntity.Default;
                }
            }
        }
    }
    
    /// <summary>
    /// An XTypedElement class that wraps the XSD type Tableau.PowerTools.Workbook.Physical&lt;&gt;.SimpleIdentifierGType
    /// </summary>
    public class SimpleIdentifierGSimpleId : XTypedElement, IXMetaData {
        
        #region XSD-Derived Member Declarations
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _uuidAttributes;
        #endregion
        
        /// <summary>
        /// An explicit cast operator to create an instance of Tableau.PowerTools.Workbook.Physical&lt;&gt;.SimpleIdentifierGType from an XElement.
        /// </summary>
        /// <exception cref="System.Xml.Schema.XmlSchemaValidationException">
        /// Thrown if the input <param name="xe"> instance fails XSD validation
        /// </exception>
        /// <exception cref="System.FormatException">
        /// Thrown if the content of any simple typed property of the resulting instance contains invalid lexical values
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if the <param name="xe"> parameter is null
        /// </exception>
        public static explicit operator SimpleIdentifierGSimpleId(XElement xe) {
            return XTypedServices.ToXTypedElement<SimpleIdentifierGSimpleId>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Default constructor. Instantiates an instance of the XSD type Tableau.PowerTools.Workbook.Physical&lt;&gt;.SimpleIdentifierGType.
        /// </summary>
        public SimpleIdentifierGSimpleId() {
        }

        #region XSD-Derived Property Accessors
        /// <summary>
        /// Gets or sets the value of the XSD property Tableau.PowerTools.Workbook.Physical&lt;&gt;.SimpleIdentifierGType.Uuid.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Uuid {
            get {
                if ((this._uuidAttributes == null)) {
                    // "uuid" is read as a plain xs:string. Nothing here checks that the text has
                    // GUID form.
                    this._uuidAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("uuid", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._uuidAttributes;
            }
            set {
                // Assigning null clears the uuid values and drops the cache, so the next read
                // returns a new, empty list and never null.
                if ((value == null)) {
                    if ((this._uuidAttributes != null)) {
                        this._uuidAttributes.Clear();
                        this._uuidAttributes = null;
                    }
                }
                else {
                    if ((this._uuidAttributes == null)) {
                        this._uuidAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("uuid", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        // An existing list is refilled in place, so earlier references stay in
                        // step with the attribute.
                        XTypedServices.SetList(this._uuidAttributes, value);
                    }
                }
            }
        }
        #endregion
        
        #region IXMetaData Accessors
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                // The XML element name is "simple-id", which is not the class name. Lookups depend
                // on this exact string.
                return XName.Get("simple-id", "");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        #endregion
        #region XTypedElement Overrides
        /// <summary>
        /// Creates a deep copy of this instance.
        /// </summary>
        /// <returns>
        /// A new instance of this class.
        /// </returns>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement<SimpleIdentifierGSimpleId>(this);
        }
        #endregion
        ContentModelEntity IXMetaData.GetContentModel() {
            // This type carries only attributes, so the default content model with no child
            // elements applies.
            return ContentModelEntity.Default;
        }
    }
    
    /// <summary>
    /// An XTypedElement class that wraps the XSD type Tableau.PowerTools.Workbook.Physical&lt;&gt;.dashboardSize
    /// </summary>
    public class DashboardSize : XTypedElement, IXMetaData {
        
        #region XSD-Derived Member Declarations
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _fitToStoryAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> _maxHeightAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> _maxWidthAttributes;

        /// <summary>
        /// Like the other size bounds, minimum height is read and written as xs:int, so the value
        /// must fit in 32 bits and must be written in integer form in the XML.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> _minHeightAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> _minWidthAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> _presetIndexAttributes;
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _sizingModeAttributes;
        #endregion

        /// <summary>
        /// An explicit cast operator to create an instance of Tableau.PowerTools.Workbook.Physical&lt;&gt;.dashboardSize from an XElement.
        /// </summary>
        /// <exception cref="System.Xml.Schema.XmlSchemaValidationException">
        /// Thrown if the input <param name="xe"> instance fails XSD validation
        /// </exception>
        /// <exception cref="System.FormatException">
        /// Thrown if the content of any simple typed property of the resulting instance contains invalid lexical values
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if the <param name="xe"> parameter is null
        /// </exception>
        public static explicit operator DashboardSize(XElement xe) {
            return XTypedServices.ToXTypedElement<DashboardSize>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Default constructor. Instantiates an instance of the XSD type Tableau.PowerTools.Workbook.Physical&lt;&gt;.dashboardSize.
        /// </summary>
        public DashboardSize() {
        }

        #region XSD-Derived Property Accessors
        /// <summary>
        /// Gets or sets the value of the XSD property Tableau.PowerTools.Workbook.Physical&lt;&gt;.dashboardSize.FitToStory.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> FitToStory {
            get {
                if ((this._fitToStoryAttributes == null)) {
                    // Attribute names here mix styles: "fit-to-story", "preset-index" and
                    // "sizing-mode" use hyphens, while "maxheight", "maxwidth", "minheight" and
                    // "minwidth" do not. Each must match the workbook exactly, or the value reads
                    // as absent.
                    this._fitToStoryAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("fit-to-story", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._fitToStoryAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._fitToStoryAttributes != null)) {
                        this._fitToStoryAttributes.Clear();
                        this._fitToStoryAttributes = null;
                    }
                }
                else {
                    if ((this._fitToStoryAttributes == null)) {
                        // The first non-null assignment creates the list from the given values.
                        // Later ones go through SetList instead.
                        this._fitToStoryAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("fit-to-story", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._fitToStoryAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the XSD property Tableau.PowerTools.Workbook.Physical&lt;&gt;.dashboardSize.MaxHeight.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> MaxHeight {
            get {
                if ((this._maxHeightAttributes == null)) {
                    // Maximum height is read and written as xs:int. Values must fit a 32-bit
                    // signed integer (for example, 2147483647 is the largest), or conversion fails
                    // with a FormatException.
                    this._maxHeightAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, XName.Get("maxheight", ""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._maxHeightAttributes;
            }
            set {
                // Assigning null clears the values and resets the cache. Each size setter behaves
                // this way, so a later get returns an empty list, not null.
                if ((value == null)) {
                    if ((this._maxHeightAttributes != null)) {
                        this._maxHeightAttributes.Clear();
                        this._maxHeightAttributes = null;
                    }
                }
                else {
                    if ((this._maxHeightAttributes == null)) {
                        this._maxHeightAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, XName.Get("maxheight", ""), System.Xml.Schema.XmlTypeCode.Int);
                    }
                    else {
                        // Replacing values on an existing list keeps the same list object, so
                        // references held elsewhere see the new numbers.
                        XTypedServices.SetList(this._maxHeightAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the XSD property Tableau.PowerTools.Workbook.Physical&lt;&gt;.dashboardSize.MaxWidth.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> MaxWidth {
            get {
                if ((this._maxWidthAttributes == null)) {
                    // Maximum width uses the same xs:int conversion and 32-bit range as the other
                    // size bounds.
                    this._maxWidthAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, XName.Get("maxwidth", ""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._maxWidthAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._maxWidthAttributes != null)) {
                        this._maxWidthAttributes.Clear();
                        this._maxWidthAttributes = null;
                    }
                }
                else {
                    if ((this._maxWidthAttributes == null)) {
                        this._maxWidthAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, XName.Get("maxwidth", ""), System.Xml.Schema.XmlTypeCode.Int);
                    }
                    else {
                        XTypedServices.SetList(this._maxWidthAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the XSD property Tableau.PowerTools.Workbook.Physical&lt;&gt;.dashboardSize.MinHeight.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> MinHeight {
            get {
                if ((this._minHeightAttributes == null)) {
                    this._minHeightAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, XName.Get("minheight", ""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._minHeightAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._minHeightAttributes != null)) {
                        this._minHeightAttributes.Clear();
                        this._minHeightAttributes = null;
                    }
                }
                else {
                    if ((this._minHeightAttributes == null)) {
                        this._minHeightAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, XName.Get("minheight", ""), System.Xml.Schema.XmlTypeCode.Int);
                    }
                    else {
                        XTypedServices.SetList(this._minHeightAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the XSD property Tableau.PowerTools.Workbook.Physical&lt;&gt;.dashboardSize.MinWidth.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> MinWidth {
            get {
                if ((this._minWidthAttributes == null)) {
                    // The minimum width bound is held as Nullable<int> so that an absent attribute
                    // can be told apart from a value of 0.
                    this._minWidthAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, XName.Get("minwidth", ""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._minWidthAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._minWidthAttributes != null)) {
                        this._minWidthAttributes.Clear();
                        this._minWidthAttributes = null;
                    }
                }
                else {
                    if ((this._minWidthAttributes == null)) {
                        this._minWidthAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, XName.Get("minwidth", ""), System.Xml.Schema.XmlTypeCode.Int);
                    }
                    else {
                        XTypedServices.SetList(this._minWidthAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the XSD property Tableau.PowerTools.Workbook.Physical&lt;&gt;.dashboardSize.PresetIndex.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> PresetIndex {
            get {
                if ((this._presetIndexAttributes == null)) {
                    // The preset index is an xs:int like the size bounds. Nothing here checks it
                    // against a range of presets.
                    this._presetIndexAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, XName.Get("preset-index", ""), System.Xml.Schema.XmlTypeCode.Int);
                }
                return this._presetIndexAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._presetIndexAttributes != null)) {
                        this._presetIndexAttributes.Clear();
                        this._presetIndexAttributes = null;
                    }
                }
                else {
                    if ((this._presetIndexAttributes == null)) {
                        this._presetIndexAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, XName.Get("preset-index", ""), System.Xml.Schema.XmlTypeCode.Int);
                    }
                    else {
                        XTypedServices.SetList(this._presetIndexAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the XSD property Tableau.PowerTools.Workbook.Physical&lt;&gt;.dashboardSize.SizingMode.
        /// </summary>
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> SizingMode {
            get {
                if ((this._sizingModeAttributes == null)) {
                    // The sizing mode is stored as free text. No set of allowed values is enforced
                    // by this wrapper.
                    this._sizingModeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("sizing-mode", ""), System.Xml.Schema.XmlTypeCode.String);
                }
                return this._sizingModeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._sizingModeAttributes != null)) {
                        this._sizingModeAttributes.Clear();
                        this._sizingModeAttributes = null;
                    }
                }
                else {
                    if ((this._sizingModeAttributes == null)) {
                        this._sizingModeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("sizing-mode", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        XTypedServices.SetList(this._sizingModeAttributes, value);
                    }
                }
            }
        }
        #endregion
        
        #region IXMetaData Accessors
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                // The element is named "size" in the XML, not "dashboardSize". Renaming it breaks
                // matching with existing workbooks.
                return XName.Get("size", "");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        #endregion
        #region XTypedElement Overrides
        /// <summary>
        /// Creates a deep copy of this instance.
        /// </summary>
        /// <returns>
        /// A new instance of this class.
        /// </returns>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement<DashboardSize>(this);
        }
        #endregion
        ContentModelEntity IXMetaData.GetContentModel() {
            // DashboardSize has attributes only, so no child content model is needed.
            return ContentModelEntity.Default;
        }
    }
}
