namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class WorkbookDataSources : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
            public partial class DataSourceLocalType : global::Xml.Schema.Linq.XTypedElement, ISeldavexFileRootElement, global::Xml.Schema.Linq.IXMetaData
            {
        
                public partial class ExtractLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
            
                    public partial class AggregationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {
                        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Derivation
                        {
                            get
                            {
                                if ((this._derivationAttributes == null))
                                {
                                    this._derivationAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("derivation", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return this._derivationAttributes;
                            }
                            set
                            {
                                if ((value == null))
                                {
                                    if ((this._derivationAttributes != null))
                                    {
                                        this._derivationAttributes.Clear();
                                        this._derivationAttributes = null;
                                    }
                                    return;
                                }
                                if ((this._derivationAttributes == null))
                                {
                                    this._derivationAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("derivation", ""), System.Xml.Schema.XmlTypeCode.String);
                                    return;
                                }
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._derivationAttributes, value);
                            }
                        }
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get
                            {
                                return System.Xml.Linq.XName.Get("aggregation", "");
                            }
                        }
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                            }
                        }
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }

                        public override global::Xml.Schema.Linq.XTypedElement Clone()
                        {
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                        }

                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                        {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                    }
                }
        
                public class LayoutLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _autoHideNewColumnsAttributes;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _commonPercentageAttributes;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _dimOrderingAttributes;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _dimPercentageV2Attributes;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _groupPercentageAttributes;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _measureOrderingAttributes;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _measurePercentageV2Attributes;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _parameterPercentageAttributes;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _rowDisplayCountAttributes;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showAliasedFieldsAttributes;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _showHiddenFieldsAttributes;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _showStructureAttributes;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _userSetLayoutV2Attributes;
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public static explicit operator LayoutLocalType(System.Xml.Linq.XElement xe)
                    {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<LayoutLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                
                    public LayoutLocalType()
                    {
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> AutoHideNewColumns
                    {
                        get
                        {
                            if ((this._autoHideNewColumnsAttributes == null))
                            {
                                this._autoHideNewColumnsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("auto-hide-new-columns", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._autoHideNewColumnsAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._autoHideNewColumnsAttributes != null))
                                {
                                    this._autoHideNewColumnsAttributes.Clear();
                                    this._autoHideNewColumnsAttributes = null;
                                }
                                return;
                            }
                            if ((this._autoHideNewColumnsAttributes == null))
                            {
                                this._autoHideNewColumnsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("auto-hide-new-columns", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._autoHideNewColumnsAttributes, value);
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> CommonPercentage
                    {
                        get
                        {
                            if ((this._commonPercentageAttributes == null))
                            {
                                this._commonPercentageAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("common-percentage", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._commonPercentageAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._commonPercentageAttributes != null))
                                {
                                    this._commonPercentageAttributes.Clear();
                                    this._commonPercentageAttributes = null;
                                }
                                return;
                            }
                            if ((this._commonPercentageAttributes == null))
                            {
                                this._commonPercentageAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("common-percentage", ""), System.Xml.Schema.XmlTypeCode.String);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._commonPercentageAttributes, value);
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> DimOrdering
                    {
                        get
                        {
                            if ((this._dimOrderingAttributes == null))
                            {
                                this._dimOrderingAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("dim-ordering", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._dimOrderingAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._dimOrderingAttributes != null))
                                {
                                    this._dimOrderingAttributes.Clear();
                                    this._dimOrderingAttributes = null;
                                }
                                return;
                            }
                            if ((this._dimOrderingAttributes == null))
                            {
                                this._dimOrderingAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("dim-ordering", ""), System.Xml.Schema.XmlTypeCode.String);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._dimOrderingAttributes, value);
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> DimPercentageV2
                    {
                        get
                        {
                            if ((this._dimPercentageV2Attributes == null))
                            {
                                this._dimPercentageV2Attributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("dim-percentage-v2", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._dimPercentageV2Attributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._dimPercentageV2Attributes != null))
                                {
                                    this._dimPercentageV2Attributes.Clear();
                                    this._dimPercentageV2Attributes = null;
                                }
                                return;
                            }
                            if ((this._dimPercentageV2Attributes == null))
                            {
                                this._dimPercentageV2Attributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("dim-percentage-v2", ""), System.Xml.Schema.XmlTypeCode.String);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._dimPercentageV2Attributes, value);
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> GroupPercentage
                    {
                        get
                        {
                            if ((this._groupPercentageAttributes == null))
                            {
                                this._groupPercentageAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("group-percentage", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._groupPercentageAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._groupPercentageAttributes != null))
                                {
                                    this._groupPercentageAttributes.Clear();
                                    this._groupPercentageAttributes = null;
                                }
                                return;
                            }
                            if ((this._groupPercentageAttributes == null))
                            {
                                this._groupPercentageAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("group-percentage", ""), System.Xml.Schema.XmlTypeCode.String);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._groupPercentageAttributes, value);
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> MeasureOrdering
                    {
                        get
                        {
                            if ((this._measureOrderingAttributes == null))
                            {
                                this._measureOrderingAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("measure-ordering", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._measureOrderingAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._measureOrderingAttributes != null))
                                {
                                    this._measureOrderingAttributes.Clear();
                                    this._measureOrderingAttributes = null;
                                }
                                return;
                            }
                            if ((this._measureOrderingAttributes == null))
                            {
                                this._measureOrderingAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("measure-ordering", ""), System.Xml.Schema.XmlTypeCode.String);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._measureOrderingAttributes, value);
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> MeasurePercentageV2
                    {
                        get
                        {
                            if ((this._measurePercentageV2Attributes == null))
                            {
                                this._measurePercentageV2Attributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("measure-percentage-v2", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._measurePercentageV2Attributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._measurePercentageV2Attributes != null))
                                {
                                    this._measurePercentageV2Attributes.Clear();
                                    this._measurePercentageV2Attributes = null;
                                }
                                return;
                            }
                            if ((this._measurePercentageV2Attributes == null))
                            {
                                this._measurePercentageV2Attributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("measure-percentage-v2", ""), System.Xml.Schema.XmlTypeCode.String);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._measurePercentageV2Attributes, value);
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> ParameterPercentage
                    {
                        get
                        {
                            if ((this._parameterPercentageAttributes == null))
                            {
                                this._parameterPercentageAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("parameter-percentage", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._parameterPercentageAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._parameterPercentageAttributes != null))
                                {
                                    this._parameterPercentageAttributes.Clear();
                                    this._parameterPercentageAttributes = null;
                                }
                                return;
                            }
                            if ((this._parameterPercentageAttributes == null))
                            {
                                this._parameterPercentageAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("parameter-percentage", ""), System.Xml.Schema.XmlTypeCode.String);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._parameterPercentageAttributes, value);
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<int?> RowDisplayCount
                    {
                        get
                        {
                            if ((this._rowDisplayCountAttributes == null))
                            {
                                this._rowDisplayCountAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("rowDisplayCount", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return this._rowDisplayCountAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._rowDisplayCountAttributes != null))
                                {
                                    this._rowDisplayCountAttributes.Clear();
                                    this._rowDisplayCountAttributes = null;
                                }
                                return;
                            }
                            if ((this._rowDisplayCountAttributes == null))
                            {
                                this._rowDisplayCountAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("rowDisplayCount", ""), System.Xml.Schema.XmlTypeCode.Int);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._rowDisplayCountAttributes, value);
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowAliasedFields
                    {
                        get
                        {
                            if ((this._showAliasedFieldsAttributes == null))
                            {
                                this._showAliasedFieldsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("show-aliased-fields", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._showAliasedFieldsAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._showAliasedFieldsAttributes != null))
                                {
                                    this._showAliasedFieldsAttributes.Clear();
                                    this._showAliasedFieldsAttributes = null;
                                }
                                return;
                            }
                            if ((this._showAliasedFieldsAttributes == null))
                            {
                                this._showAliasedFieldsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("show-aliased-fields", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._showAliasedFieldsAttributes, value);
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> ShowHiddenFields
                    {
                        get
                        {
                            if ((this._showHiddenFieldsAttributes == null))
                            {
                                this._showHiddenFieldsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("show-hidden-fields", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._showHiddenFieldsAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._showHiddenFieldsAttributes != null))
                                {
                                    this._showHiddenFieldsAttributes.Clear();
                                    this._showHiddenFieldsAttributes = null;
                                }
                                return;
                            }
                            if ((this._showHiddenFieldsAttributes == null))
                            {
                                this._showHiddenFieldsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("show-hidden-fields", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._showHiddenFieldsAttributes, value);
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<bool> ShowStructure
                    {
                        get
                        {
                            if ((this._showStructureAttributes == null))
                            {
                                this._showStructureAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, System.Xml.Linq.XName.Get("show-structure", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._showStructureAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._showStructureAttributes != null))
                                {
                                    this._showStructureAttributes.Clear();
                                    this._showStructureAttributes = null;
                                }
                                return;
                            }
                            if ((this._showStructureAttributes == null))
                            {
                                this._showStructureAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, System.Xml.Linq.XName.Get("show-structure", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._showStructureAttributes, value);
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> UserSetLayoutV2
                    {
                        get
                        {
                            if ((this._userSetLayoutV2Attributes == null))
                            {
                                this._userSetLayoutV2Attributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("user-set-layout-v2", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._userSetLayoutV2Attributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._userSetLayoutV2Attributes != null))
                                {
                                    this._userSetLayoutV2Attributes.Clear();
                                    this._userSetLayoutV2Attributes = null;
                                }
                                return;
                            }
                            if ((this._userSetLayoutV2Attributes == null))
                            {
                                this._userSetLayoutV2Attributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("user-set-layout-v2", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._userSetLayoutV2Attributes, value);
                        }
                    }
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            return System.Xml.Linq.XName.Get("layout", "");
                        }
                    }
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                    }

                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
        
                public partial class SemanticValuesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedElementList<SemanticValueLocalType> _semanticValueElements;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public static explicit operator SemanticValuesLocalType(System.Xml.Linq.XElement xe)
                    {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<SemanticValuesLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                
                    static SemanticValuesLocalType()
                    {
                        localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                        BuildElementDictionary();
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("semantic-value", ""), true)});
                    }
                
                    public SemanticValuesLocalType()
                    {
                        this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("semantic-value", ""), 0);
                    }
                
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.0.0")]
                    public System.Collections.Generic.IList<SemanticValueLocalType> SemanticValue
                    {
                        get
                        {
                            if ((this._semanticValueElements == null))
                            {
                                this._semanticValueElements = new FeatureFlag.XFeatureFlagTypedElementList<SemanticValueLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("semantic-value", ""));
                            }
                            return this._semanticValueElements;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._semanticValueElements != null))
                                {
                                    this._semanticValueElements.Clear();
                                    this._semanticValueElements = null;
                                }
                                return;
                            }
                            if ((this._semanticValueElements == null))
                            {
                                this._semanticValueElements = FeatureFlag.XFeatureFlagTypedElementList<SemanticValueLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("semantic-value", ""));
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._semanticValueElements, value);
                        }
                    }
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                    {
                        get
                        {
                            return localElementDictionary;
                        }
                    }
                
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            return System.Xml.Linq.XName.Get("semantic-values", "");
                        }
                    }
                }
            }
    }
}
