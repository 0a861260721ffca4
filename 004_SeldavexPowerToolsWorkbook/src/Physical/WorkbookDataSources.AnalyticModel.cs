#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    /// <summary>
    /// There are no comments for WorkbookDataSources in the schema.
    /// </summary>
    public partial class WorkbookDataSources : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        public partial class DataSourceLocalType : global::Xml.Schema.Linq.XTypedElement, ISeldavexFileRootElement, global::Xml.Schema.Linq.IXMetaData {
            public partial class ExplainabilityLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                public partial class ExplainabilityFieldLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return global::System.Xml.Linq.XName.Get("explainability-field", "");
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                        }
                    }

                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<WorkbookDataSources.DataSourceLocalType.ExplainabilityLocalType.ExplainabilityFieldLocalType>(this);
                    }

                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }

            public partial class AnalyticModelLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType> _nameElements;
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType> _analyticModelSpecificationsElements;
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType> _resultFieldsElements;
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                public static explicit operator WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType(global::System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                }
                
                static AnalyticModelLocalType() {
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    BuildElementDictionary();
                    contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("name", ""), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("analytic-model-specifications", ""), true),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("result-fields", ""), false)});
                }
                
                /// <summary>
                /// Default constructor. Initializes a new instance of <see cref="AnalyticModelLocalType"/> and exposes all attributes and child elements.
                /// </summary>
                public AnalyticModelLocalType() {
                    RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("name", ""), 0);
                    RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("analytic-model-specifications", ""), 1);
                    RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("result-fields", ""), 2);
                }
                
                /// <summary>
                /// Gets or sets the list of <see cref="AnalyticModelLocalType.NameLocalType"/> children.
                /// </summary>
                public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType> Name {
                    get {
                        if ((this._nameElements == null)) {
                            this._nameElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("name", ""));
                        }
                        return this._nameElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._nameElements != null)) {
                                this._nameElements.Clear();
                                this._nameElements = null;
                            }
                        }
                        else {
                            if ((this._nameElements == null)) {
                                this._nameElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("name", ""));
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType>(this._nameElements, value);
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets the list of <see cref="AnalyticModelLocalType.AnalyticModelSpecificationsLocalType"/> children.
                /// </summary>
                public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType> AnalyticModelSpecifications {
                    get {
                        if ((this._analyticModelSpecificationsElements == null)) {
                            this._analyticModelSpecificationsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("analytic-model-specifications", ""));
                        }
                        return this._analyticModelSpecificationsElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._analyticModelSpecificationsElements != null)) {
                                this._analyticModelSpecificationsElements.Clear();
                                this._analyticModelSpecificationsElements = null;
                            }
                        }
                        else {
                            if ((this._analyticModelSpecificationsElements == null)) {
                                this._analyticModelSpecificationsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("analytic-model-specifications", ""));
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType>(this._analyticModelSpecificationsElements, value);
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets the list of <see cref="AnalyticModelLocalType.ResultFieldsLocalType"/> children.
                /// </summary>
                public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType> ResultFields {
                    get {
                        if ((this._resultFieldsElements == null)) {
                            this._resultFieldsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("result-fields", ""));
                        }
                        return this._resultFieldsElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._resultFieldsElements != null)) {
                                this._resultFieldsElements.Clear();
                                this._resultFieldsElements = null;
                            }
                        }
                        else {
                            if ((this._resultFieldsElements == null)) {
                                this._resultFieldsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("result-fields", ""));
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType>(this._resultFieldsElements, value);
                        }
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return global::System.Xml.Linq.XName.Get("analytic-model", "");
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Overrides the base clone method.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType>(this);
                }
                
                /// <summary>
                /// Adds a local element's name and runtime type to the dictionary.
                /// </summary>
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("name", ""), typeof(global::System.Collections.Generic.IList<>));
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("analytic-model-specifications", ""), typeof(WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType));
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("result-fields", ""), typeof(global::System.Collections.Generic.IList<>));
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }

                public partial class NameLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType.FieldLocalType> _fieldElements;
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    
                    public static explicit operator WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType(global::System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                    }
                    
                    static NameLocalType() {
                        localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                        BuildElementDictionary();
                        contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("field", ""), false)});
                    }
                    
                    /// <summary>
                    /// Default constructor. Initializes a new instance of <see cref="NameLocalType"/> and exposes all attributes and child elements.
                    /// </summary>
                    public NameLocalType() {
                        RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("field", ""), 0);
                    }
                    
                    /// <summary>
                    /// Gets or sets the list of <see cref="NameLocalType.FieldLocalType"/> children.
                    /// </summary>
                    public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType.FieldLocalType> Field {
                        get {
                            if ((this._fieldElements == null)) {
                                this._fieldElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType.FieldLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("field", ""));
                            }
                            return this._fieldElements;
                        }
                        set {
                            if ((value == null)) {
                                if ((this._fieldElements != null)) {
                                    this._fieldElements.Clear();
                                    this._fieldElements = null;
                                }
                            }
                            else {
                                if ((this._fieldElements == null)) {
                                    this._fieldElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType.FieldLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("field", ""));
                                    return;
                                }
                                global::Xml.Schema.Linq.XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType.FieldLocalType>(this._fieldElements, value);
                            }
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                        get {
                            return localElementDictionary;
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return global::System.Xml.Linq.XName.Get("name", "");
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Overrides the base clone method.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Adds a local element's name and runtime type to the dictionary.
                    /// </summary>
                    private static void BuildElementDictionary() {
                        localElementDictionary.Add(global::System.Xml.Linq.XName.Get("field", ""), typeof(global::System.Collections.Generic.IList<>));
                    }
                    
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return contentModel;
                    }
                    
                    public partial class FieldLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                        
                        public static explicit operator WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType.FieldLocalType(global::System.Xml.Linq.XElement xe) {
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType.FieldLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                        }
                        
                        /// <summary>
                        /// Default constructor. Initializes a new instance of <see cref="FieldLocalType"/> and exposes all attributes and child elements.
                        /// </summary>
                        public FieldLocalType() {
                        }
                        
                        /// <summary>
                        /// Gets or sets the list of <see cref="string"/> attributes.
                        /// </summary>
                        /// <remarks>
                        /// There are no comments for Name in the schema.
                        /// </remarks>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                            get {
                                if ((this._nameAttributes == null)) {
                                    this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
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
                                        this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                        return;
                                    }
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                                }
                            }
                        }
                        
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                            get {
                                return global::System.Xml.Linq.XName.Get("field", "");
                            }
                        }
                        
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                            get {
                                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                            }
                        }
                        
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                            get {
                                return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                            }
                        }

                        public override global::Xml.Schema.Linq.XTypedElement Clone() {
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.NameLocalType.FieldLocalType>(this);
                        }

                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                    }
                }
                
                public partial class AnalyticModelSpecificationsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnalyticModelOptionalFieldsCT> _analysisFieldsElements;
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnalyticModelOptionalFieldsCT> _filterFieldsElements;
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnalyticModelOptionalFieldsCT> _lodFieldsElements;
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.NumberOfDesiredClustersLocalType> _numberOfDesiredClustersElements;
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.IsDissagregateLocalType> _isDissagregateElements;
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _classAttributes;
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    
                    public static explicit operator WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType(global::System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                    }
                    
                    static AnalyticModelSpecificationsLocalType() {
                        localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                        BuildElementDictionary();
                        contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("analysis-fields", ""), false),
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("filter-fields", ""), false),
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("lod-fields", ""), false),
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("number-of-desired-clusters", ""), false),
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("is-dissagregate", ""), false)});
                    }
                    
                    /// <summary>
                    /// Default constructor. Initializes a new instance of <see cref="AnalyticModelSpecificationsLocalType"/> and exposes all attributes and child elements.
                    /// </summary>
                    public AnalyticModelSpecificationsLocalType() {
                        RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("analysis-fields", ""), 0);
                        RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("filter-fields", ""), 1);
                        RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("lod-fields", ""), 2);
                        RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("number-of-desired-clusters", ""), 3);
                        RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("is-dissagregate", ""), 4);
                    }
                    
                    /// <summary>
                    /// Gets or sets the list of <see cref="AnalyticModelOptionalFieldsCT"/> children.
                    /// </summary>
                    public global::System.Collections.Generic.IList<AnalyticModelOptionalFieldsCT> AnalysisFields {
                        get {
                            if ((this._analysisFieldsElements == null)) {
                                this._analysisFieldsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnalyticModelOptionalFieldsCT>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("analysis-fields", ""));
                            }
                            return this._analysisFieldsElements;
                        }
                        set {
                            if ((value == null)) {
                                if ((this._analysisFieldsElements != null)) {
                                    this._analysisFieldsElements.Clear();
                                    this._analysisFieldsElements = null;
                                }
                            }
                            else {
                                if ((this._analysisFieldsElements == null)) {
                                    this._analysisFieldsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnalyticModelOptionalFieldsCT>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("analysis-fields", ""));
                                    return;
                                }
                                global::Xml.Schema.Linq.XTypedServices.SetList<AnalyticModelOptionalFieldsCT>(this._analysisFieldsElements, value);
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Gets or sets the list of <see cref="AnalyticModelOptionalFieldsCT"/> children.
                    /// </summary>
                    public global::System.Collections.Generic.IList<AnalyticModelOptionalFieldsCT> FilterFields {
                        get {
                            if ((this._filterFieldsElements == null)) {
                                this._filterFieldsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnalyticModelOptionalFieldsCT>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("filter-fields", ""));
                            }
                            return this._filterFieldsElements;
                        }
                        set {
                            if ((value == null)) {
                                if ((this._filterFieldsElements != null)) {
                                    this._filterFieldsElements.Clear();
                                    this._filterFieldsElements = null;
                                }
                            }
                            else {
                                if ((this._filterFieldsElements == null)) {
                                    this._filterFieldsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnalyticModelOptionalFieldsCT>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("filter-fields", ""));
                                    return;
                                }
                                global::Xml.Schema.Linq.XTypedServices.SetList<AnalyticModelOptionalFieldsCT>(this._filterFieldsElements, value);
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Gets or sets the list of <see cref="AnalyticModelOptionalFieldsCT"/> children.
                    /// </summary>
                    public global::System.Collections.Generic.IList<AnalyticModelOptionalFieldsCT> LodFields {
                        get {
                            if ((this._lodFieldsElements == null)) {
                                this._lodFieldsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnalyticModelOptionalFieldsCT>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("lod-fields", ""));
                            }
                            return this._lodFieldsElements;
                        }
                        set {
                            if ((value == null)) {
                                if ((this._lodFieldsElements != null)) {
                                    this._lodFieldsElements.Clear();
                                    this._lodFieldsElements = null;
                                }
                            }
                            else {
                                if ((this._lodFieldsElements == null)) {
                                    this._lodFieldsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnalyticModelOptionalFieldsCT>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("lod-fields", ""));
                                    return;
                                }
                                global::Xml.Schema.Linq.XTypedServices.SetList<AnalyticModelOptionalFieldsCT>(this._lodFieldsElements, value);
                            }
                        }
                    }
                }
            }
        }
    }
}
#pragma warning restore 1591
