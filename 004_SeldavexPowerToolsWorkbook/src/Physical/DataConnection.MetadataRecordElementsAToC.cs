namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    public partial class DataConnection : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        public partial class MetadataRecordsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            public partial class MetadataRecordLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("aggregation", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("approx-count", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("attributes", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("caption", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("cast-to-local-type", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("collation", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("contains-null", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("default", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("family", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("layered", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("local-name", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("local-type", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("object-id", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("ordinal", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("padded-semantics", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("parent-name", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("precision", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("remote-alias", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("remote-name", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("remote-type", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("scale", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("statistics", ""), typeof(System.Collections.Generic.IList<>));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("width", ""), typeof(System.Collections.Generic.IList<>));
                }
                
                /// <summary>
                /// Gets the <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.
                /// </summary>
                /// <returns>The <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.</returns>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }
                
                /// <remarks/>
                [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("Seldavex.PowerTools.Workbook.Physical")]
                [global::Xml.Schema.Linq.XmlSchemaMetadataAttribute("aggregation")]
                [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "7.0.9.0")]
                [System.Diagnostics.DebuggerStepThroughAttribute()]
                [System.ComponentModel.DesignerCategoryAttribute("code")]
                public class AggregationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("aggregation", "");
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
                    /// Creates and returns a deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.
                    /// </summary>
                    /// <returns>A deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.</returns>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AggregationLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Gets the <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.
                    /// </summary>
                    /// <returns>The <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.</returns>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                    
                    /// <summary>
                    /// Casts the <see cref="System.Xml.Linq.XElement"/> instance to the <see cref="AggregationLocalType"/>.
                    /// </summary>
                    /// <param name="xe">The <see cref="System.Xml.Linq.XElement"/> instance.</param>
                    public static explicit operator AggregationLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AggregationLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="AggregationLocalType"/> class.
                    /// </summary>
                    public AggregationLocalType() {
                    }
                    
                    public string TypedValue {
                        get {
                            System.Xml.Linq.XElement en = this.Untyped;
                            if ((en == null)) {
                                return null;
                            }
                            return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(en.Value, typeof(string))));
                        }
                        set {
                            this.SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                        }
                    }
                }
                
                /// <remarks/>
                [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("Seldavex.PowerTools.Workbook.Physical")]
                [global::Xml.Schema.Linq.XmlSchemaMetadataAttribute("approx-count")]
                [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "7.0.9.0")]
                [System.Diagnostics.DebuggerStepThroughAttribute()]
                [System.ComponentModel.DesignerCategoryAttribute("code")]
                public class ApproxCountLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("approx-count", "");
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
                    /// Creates and returns a deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.
                    /// </summary>
                    /// <returns>A deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.</returns>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ApproxCountLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Gets the <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.
                    /// </summary>
                    /// <returns>The <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.</returns>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                    
                    /// <summary>
                    /// Casts the <see cref="System.Xml.Linq.XElement"/> instance to the <see cref="ApproxCountLocalType"/>.
                    /// </summary>
                    /// <param name="xe">The <see cref="System.Xml.Linq.XElement"/> instance.</param>
                    public static explicit operator ApproxCountLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ApproxCountLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="ApproxCountLocalType"/> class.
                    /// </summary>
                    public ApproxCountLocalType() {
                    }
                    
                    public System.Nullable<int> TypedValue {
                        get {
                            System.Xml.Linq.XElement en = this.Untyped;
                            if ((en == null)) {
                                return new System.Nullable<int>();
                            }
                            if (System.String.IsNullOrEmpty(en.Value)) {
                                return new System.Nullable<int>();
                            }
                            return ((int)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.Int).Datatype.ChangeType(en.Value, typeof(int))));
                        }
                        set {
                            this.SetValue(((object)(value)), System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.Int).Datatype);
                        }
                    }
                }
                
                /// <remarks/>
                [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("Seldavex.PowerTools.Workbook.Physical")]
                [global::Xml.Schema.Linq.XmlSchemaMetadataAttribute("attributes")]
                [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "7.0.9.0")]
                [System.Diagnostics.DebuggerStepThroughAttribute()]
                [System.ComponentModel.DesignerCategoryAttribute("code")]
                public class AttributesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AttributeLocalType> _attributeElements;
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                        get {
                            return localElementDictionary;
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("attributes", "");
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
                    
                    public System.Collections.Generic.IList<AttributeLocalType> Attribute {
                        get {
                            if ((this._attributeElements == null)) {
                                this._attributeElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.AttributesLocalType.AttributeLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("attribute", ""));
                            }
                            return this._attributeElements;
                        }
                        set {
                            if ((value == null)) {
                                if ((this._attributeElements != null)) {
                                    this._attributeElements.Clear();
                                    this._attributeElements = null;
                                }
                            }
                            else if ((this._attributeElements == null)) {
                                this._attributeElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.AttributesLocalType.AttributeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("attribute", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._attributeElements, value);
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Creates and returns a deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.
                    /// </summary>
                    /// <returns>A deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.</returns>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AttributesLocalType>(this);
                    }
                    
                    private static void BuildElementDictionary() {
                        localElementDictionary.Add(System.Xml.Linq.XName.Get("attribute", ""), typeof(AttributeLocalType));
                    }
                    
                    /// <summary>
                    /// Gets the <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.
                    /// </summary>
                    /// <returns>The <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.</returns>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return contentModel;
                    }
                    
                    /// <summary>
                    /// Casts the <see cref="System.Xml.Linq.XElement"/> instance to the <see cref="AttributesLocalType"/>.
                    /// </summary>
                    /// <param name="xe">The <see cref="System.Xml.Linq.XElement"/> instance.</param>
                    public static explicit operator AttributesLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AttributesLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    static AttributesLocalType() {
                        localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                        BuildElementDictionary();
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("attribute", ""), true)});
                    }
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="AttributesLocalType"/> class.
                    /// </summary>
                    public AttributesLocalType() {
                    }
                    
                    /// <remarks/>
                    [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("Seldavex.PowerTools.Workbook.Physical")]
                    [global::Xml.Schema.Linq.XmlSchemaMetadataAttribute("attribute")]
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "7.0.9.0")]
                    [System.Diagnostics.DebuggerStepThroughAttribute()]
                    [System.ComponentModel.DesignerCategoryAttribute("code")]
                    public class AttributeLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        
                        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _dataTypeAttributes;
                        
                        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                        
                        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                            get {
                                return System.Xml.Linq.XName.Get("attribute", "");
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
                        /// Creates and returns a deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.
                        /// </summary>
                        /// <returns>A deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.</returns>
                        public override global::Xml.Schema.Linq.XTypedElement Clone() {
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AttributeLocalType>(this);
                        }
                        
                        /// <summary>
                        /// Gets the <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.
                        /// </summary>
                        /// <returns>The <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.</returns>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                        
                        /// <summary>
                        /// Casts the <see cref="System.Xml.Linq.XElement"/> instance to the <see cref="AttributeLocalType"/>.
                        /// </summary>
                        /// <param name="xe">The <see cref="System.Xml.Linq.XElement"/> instance.</param>
                        public static explicit operator AttributeLocalType(System.Xml.Linq.XElement xe) {
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AttributeLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        
                        /// <summary>
                        /// Initializes a new instance of the <see cref="AttributeLocalType"/> class.
                        /// </summary>
                        public AttributeLocalType() {
                        }
                        
                        public string TypedValue {
                            get {
                                System.Xml.Linq.XElement en = this.Untyped;
                                if ((en == null)) {
                                    return null;
                                }
                                return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(en.Value, typeof(string))));
                            }
                            set {
                                this.SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                            }
                        }
                        
                        /// <remarks/>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DataType {
                            get {
                                if ((this._dataTypeAttributes == null)) {
                                    this._dataTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("datatype", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return this._dataTypeAttributes;
                            }
                            set {
                                if ((value == null)) {
                                    if ((this._dataTypeAttributes != null)) {
                                        this._dataTypeAttributes.Clear();
                                        this._dataTypeAttributes = null;
                                    }
                                }
                                else if ((this._dataTypeAttributes == null)) {
                                    this._dataTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("datatype", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._dataTypeAttributes, value);
                                }
                            }
                        }
                        
                        /// <remarks/>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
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
                                else if ((this._nameAttributes == null)) {
                                    this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                                }
                            }
                        }
                    }
                }
                
                /// <remarks/>
                [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("Seldavex.PowerTools.Workbook.Physical")]
                [global::Xml.Schema.Linq.XmlSchemaMetadataAttribute("caption")]
                [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "7.0.9.0")]
                [System.Diagnostics.DebuggerStepThroughAttribute()]
                [System.ComponentModel.DesignerCategoryAttribute("code")]
                public class CaptionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("caption", "");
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
                    /// Creates and returns a deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.
                    /// </summary>
                    /// <returns>A deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.</returns>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<CaptionLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Gets the <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.
                    /// </summary>
                    /// <returns>The <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.</returns>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                    
                    /// <summary>
                    /// Casts the <see cref="System.Xml.Linq.XElement"/> instance to the <see cref="CaptionLocalType"/>.
                    /// </summary>
                    /// <param name="xe">The <see cref="System.Xml.Linq.XElement"/> instance.</param>
                    public static explicit operator CaptionLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<CaptionLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="CaptionLocalType"/> class.
                    /// </summary>
                    public CaptionLocalType() {
                    }
                    
                    public string TypedValue {
                        get {
                            System.Xml.Linq.XElement en = this.Untyped;
                            if ((en == null)) {
                                return null;
                            }
                            return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(en.Value, typeof(string))));
                        }
                        set {
                            this.SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                        }
                    }
                }
                
                /// <remarks/>
                [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("Seldavex.PowerTools.Workbook.Physical")]
                [global::Xml.Schema.Linq.XmlSchemaMetadataAttribute("cast-to-local-type")]
                [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "7.0.9.0")]
                [System.Diagnostics.DebuggerStepThroughAttribute()]
                [System.ComponentModel.DesignerCategoryAttribute("code")]
                public class CastToLocalTypeLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("cast-to-local-type", "");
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
                    /// Creates and returns a deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.
                    /// </summary>
                    /// <returns>A deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.</returns>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<CastToLocalTypeLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Gets the <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.
                    /// </summary>
                    /// <returns>The <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.</returns>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                    
                    /// <summary>
                    /// Casts the <see cref="System.Xml.Linq.XElement"/> instance to the <see cref="CastToLocalTypeLocalType"/>.
                    /// </summary>
                    /// <param name="xe">The <see cref="System.Xml.Linq.XElement"/> instance.</param>
                    public static explicit operator CastToLocalTypeLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<CastToLocalTypeLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="CastToLocalTypeLocalType"/> class.
                    /// </summary>
                    public CastToLocalTypeLocalType() {
                    }
                    
                    public System.Nullable<bool> TypedValue {
                        get {
                            System.Xml.Linq.XElement en = this.Untyped;
                            if ((en == null)) {
                                return new System.Nullable<bool>();
                            }
                            if (System.String.IsNullOrEmpty(en.Value)) {
                                return new System.Nullable<bool>();
                            }
                            return ((bool)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.Boolean).Datatype.ChangeType(en.Value, typeof(bool))));
                        }
                        set {
                            this.SetValue(((object)(value)), System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.Boolean).Datatype);
                        }
                    }
                }
                
                /// <remarks/>
                [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("Seldavex.PowerTools.Workbook.Physical")]
                [global::Xml.Schema.Linq.XmlSchemaMetadataAttribute("collation")]
                [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "7.0.9.0")]
                [System.Diagnostics.DebuggerStepThroughAttribute()]
                [System.ComponentModel.DesignerCategoryAttribute("code")]
                public class CollationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<long> _flagAttributes;
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("collation", "");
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
                    /// Creates and returns a deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.
                    /// </summary>
                    /// <returns>A deep copy of the current <see cref="global::Xml.Schema.Linq.XTypedElement"/>.</returns>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<CollationLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Gets the <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.
                    /// </summary>
                    /// <returns>The <see cref="global::Xml.Schema.Linq.ContentModelEntity"/>.</returns>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                    
                    /// <summary>
                    /// Casts the <see cref="System.Xml.Linq.XElement"/> instance to the <see cref="CollationLocalType"/>.
                    /// </summary>
                    /// <param name="xe">The <see cref="System.Xml.Linq.XElement"/> instance.</param>
                    public static explicit operator CollationLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<CollationLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="CollationLocalType"/> class.
                    /// </summary>
                    public CollationLocalType() {
                    }
                    
                    /// <remarks/>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<long> Flag {
                        get {
                            if ((this._flagAttributes == null)) {
                                this._flagAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<long>(this, System.Xml.Linq.XName.Get("flag", ""), System.Xml.Schema.XmlTypeCode.Long);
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
                            else if ((this._flagAttributes == null)) {
                                this._flagAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<long>.Initialize(this, value, System.Xml.Linq.XName.Get("flag", ""), System.Xml.Schema.XmlTypeCode.Long);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._flagAttributes, value);
                            }
                        }
                    }
                    
                    /// <remarks/>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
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
                            else if ((this._nameAttributes == null)) {
                                this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                /// <remarks/>
                [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("Seldavex.PowerTools.Workbook.Physical")]
                [global::Xml.Schema.Linq.XmlSchemaMetadataAttribute("contains-null")]
                [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "7.0.9.0")]
                [System.Diagnostics.DebuggerStepThroughAttribute()]
                [System.ComponentModel.DesignerCategoryAttribute("code")]
                public partial class ContainsNullLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    /// <summary>
                    /// Casts the <see cref="System.Xml.Linq.XElement"/> instance to the <see cref="ContainsNullLocalType"/>.
                    /// </summary>
                    /// <param name="xe">The <see cref="System.Xml.Linq.XElement"/> instance.</param>
                    public static explicit operator ContainsNullLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ContainsNullLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="ContainsNullLocalType"/> class.
                    /// </summary>
                    public ContainsNullLocalType() {
                    }
                }
            }
        }
    }
}
