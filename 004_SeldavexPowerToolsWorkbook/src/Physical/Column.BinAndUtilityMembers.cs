#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    /// <summary>
    ///  Represents a column or measure in a datasource
    /// </summary>
    public partial class Column : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        ///  Specifies this column is made from another column or an expression.
        /// </summary>
        public partial class CalculationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            ///  When the calculation is a bin, the members of the bin.
            /// </summary>
            public partial class BinLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                ///  A bin value.  May have multiple members. 
                /// </summary>
                public System.Collections.Generic.IList<Column.CalculationLocalType.BinLocalType.ValueLocalType> Value {
                    get {
                        if ((_valueElements == null)) {
                            _valueElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.CalculationLocalType.BinLocalType.ValueLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("value", ""));
                        }
                        return _valueElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((_valueElements != null)) {
                                _valueElements.Clear();
                                _valueElements = null;
                            }
                        }
                        else {
                            if ((_valueElements == null)) {
                                _valueElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.CalculationLocalType.BinLocalType.ValueLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("value", ""));
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(_valueElements, value);
                        }
                    }
                }
                
                /// <summary>
                ///  Indicates if the bin uses a default name. 
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> DefaultName {
                    get {
                        if ((_defaultNameAttributes == null)) {
                            _defaultNameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("default-name", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return _defaultNameAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_defaultNameAttributes != null)) {
                                _defaultNameAttributes.Clear();
                                _defaultNameAttributes = null;
                            }
                        }
                        else {
                            if ((_defaultNameAttributes == null)) {
                                _defaultNameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("default-name", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(_defaultNameAttributes, value);
                        }
                    }
                }
                
                /// <summary>
                ///  The bucket that the value is mapped onto. 
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value1 {
                    get {
                        if ((_value1Attributes == null)) {
                            _value1Attributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _value1Attributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_value1Attributes != null)) {
                                _value1Attributes.Clear();
                                _value1Attributes = null;
                            }
                        }
                        else {
                            if ((_value1Attributes == null)) {
                                _value1Attributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(_value1Attributes, value);
                        }
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return System.Xml.Linq.XName.Get("bin", "");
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
                
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("value", ""), typeof(Column.CalculationLocalType.BinLocalType.ValueLocalType));
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }
                
                /// <summary>
                ///  A bin value.  May have multiple members. 
                /// </summary>
                [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "5.0")]
                public class ValueLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("value", "");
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
                    
                    
                    public string TypedValue {
                        get {
                            System.Xml.Linq.XElement v = Untyped;
                            if ((v == null)) {
                                return null;
                            }
                            return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(v.Value, typeof(string))));
                        }
                        set {
                            SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                        }
                    }
                    
                    public static explicit operator Column.CalculationLocalType.BinLocalType.ValueLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column.CalculationLocalType.BinLocalType.ValueLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                    }
                }
            }
        }
        
        /// <summary>
        ///  For hierarchies, this identifies the default hierarchy member for a particular level
        ///             (used in Orders / East / Misc hierarchy).
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "5.0")]
        public class UtilityMembersLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            ///  For hierarchies, identifies the default hierarchy member for a particular level.
            /// </summary>
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "5.0")]
            public class UtilityMemberLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _defaultMemberAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _levelAttributes;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return System.Xml.Linq.XName.Get("utility-member", "");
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
                
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DefaultMember {
                    get {
                        if ((_defaultMemberAttributes == null)) {
                            _defaultMemberAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("default-member", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _defaultMemberAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_defaultMemberAttributes != null)) {
                                _defaultMemberAttributes.Clear();
                                _defaultMemberAttributes = null;
                            }
                        }
                        else {
                            if ((_defaultMemberAttributes == null)) {
                                _defaultMemberAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("default-member", ""), System.Xml.Schema.XmlTypeCode.String);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(_defaultMemberAttributes, value);
                        }
                    }
                }
                
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Level {
                    get {
                        if ((_levelAttributes == null)) {
                            _levelAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("level", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _levelAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_levelAttributes != null)) {
                                _levelAttributes.Clear();
                                _levelAttributes = null;
                            }
                        }
                        else {
                            if ((_levelAttributes == null)) {
                                _levelAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("level", ""), System.Xml.Schema.XmlTypeCode.String);
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(_levelAttributes, value);
                        }
                    }
                }
                
                public static explicit operator Column.UtilityMembersLocalType.UtilityMemberLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column.UtilityMembersLocalType.UtilityMemberLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.UtilityMembersLocalType.UtilityMemberLocalType> _utilityMemberElements;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            static UtilityMembersLocalType() {
                localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("utility-member", ""), false)});
            }
            
            public UtilityMembersLocalType() {
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("utility-member", ""), 0);
            }
            
            /// <summary>
            ///  For hierarchies, identifies the default hierarchy member for a particular level.
            /// </summary>
            public System.Collections.Generic.IList<Column.UtilityMembersLocalType.UtilityMemberLocalType> UtilityMember {
                get {
                    if ((_utilityMemberElements == null)) {
                        _utilityMemberElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.UtilityMembersLocalType.UtilityMemberLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("utility-member", ""));
                    }
                    return _utilityMemberElements;
                }
                set {
                    if ((value == null)) {
                        if ((_utilityMemberElements != null)) {
                            _utilityMemberElements.Clear();
                            _utilityMemberElements = null;
                        }
                    }
                    else {
                        if ((_utilityMemberElements == null)) {
                            _utilityMemberElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.UtilityMembersLocalType.UtilityMemberLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("utility-member", ""));
                            return;
                        }
                        global::Xml.Schema.Linq.XTypedServices.SetList(_utilityMemberElements, value);
                    }
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return System.Xml.Linq.XName.Get("utility-members", "");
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
            
            public static explicit operator Column.UtilityMembersLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column.UtilityMembersLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }
            
            private static void BuildElementDictionary() {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("utility-member", ""), typeof(Column.UtilityMembersLocalType.UtilityMemberLocalType));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
        }
        
        /// <summary>
        ///  Statistical fields with in a derivation, models the local type of Column/Derivation
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "5.0")]
        public partial class StatisticalModelLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            ///  The model specification of the statistical property, models the local type of Column/Derivation/StatisticalModel/Model
            /// </summary>
            [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "5.0")]
            public partial class ModelSpecificationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType> _analysisFieldsElements;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return System.Xml.Linq.XName.Get("model-specification", "");
                    }
                }
                
                static ModelSpecificationLocalType() {
                    localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                    BuildElementDictionary();
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("analysis-fields", ""), false)});
                }
                public ModelSpecificationLocalType() {
                    RegisterChildElementOrder(System.Xml.Linq.XName.Get("analysis-fields", ""), 0);
                }
                
                public System.Collections.Generic.IList<Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType> AnalysisFields {
                    get {
                        if ((_analysisFieldsElements == null)) {
                            _analysisFieldsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("analysis-fields", ""));
                        }
                        return _analysisFieldsElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((_analysisFieldsElements != null)) {
                                _analysisFieldsElements.Clear();
                                _analysisFieldsElements = null;
                            }
                        }
                        else {
                            if ((_analysisFieldsElements == null)) {
                                _analysisFieldsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("analysis-fields", ""));
                                return;
                            }
                            global::Xml.Schema.Linq.XTypedServices.SetList(_analysisFieldsElements, value);
                        }
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                public static explicit operator Column.StatisticalModelLocalType.ModelSpecificationLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column.StatisticalModelLocalType.ModelSpecificationLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSpecificationLocalType> _modelSpecificationElements;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSummaryLocalType> _modelSummaryElements;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _classAttributes;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            static StatisticalModelLocalType() {
                localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("model-specification", ""), false),
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("model-summary", ""), false)});
            }
            
            public StatisticalModelLocalType() {
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("model-specification", ""), 0);
                RegisterChildElementOrder(System.Xml.Linq.XName.Get("model-summary", ""), 1);
            }
            
            /// <summary>
            ///  The model specification of the statistical property, models the 
            ///             local type of Column/Derivation/StatisticalModel
            /// </summary>
            public System.Collections.Generic.IList<Column.StatisticalModelLocalType.ModelSpecificationLocalType> ModelSpecification {
                get {
                    if ((_modelSpecificationElements == null)) {
                        _modelSpecificationElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSpecificationLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("model-specification", ""));
                    }
                    return _modelSpecificationElements;
                }
                set {
                    if ((value == null)) {
                        if ((_modelSpecificationElements != null)) {
                            _modelSpecificationElements.Clear();
                            _modelSpecificationElements = null;
                        }
                    }
                    else {
                        if ((_modelSpecificationElements == null)) {
                            _modelSpecificationElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSpecificationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("model-specification", ""));
                            return;
                        }
                        global::Xml.Schema.Linq.XTypedServices.SetList(_modelSpecificationElements, value);
                    }
                }
            }
            
            public System.Collections.Generic.IList<Column.StatisticalModelLocalType.ModelSummaryLocalType> ModelSummary {
                get {
                    if ((_modelSummaryElements == null)) {
                        _modelSummaryElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSummaryLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("model-summary", ""));
                    }
                    return _modelSummaryElements;
                }
                set {
                    if ((value == null)) {
                        if ((_modelSummaryElements != null)) {
                            _modelSummaryElements.Clear();
                            _modelSummaryElements = null;
                        }
                    }
                    else {
                        if ((_modelSummaryElements == null)) {
                            _modelSummaryElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSummaryLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("model-summary", ""));
                            return;
                        }
                        global::Xml.Schema.Linq.XTypedServices.SetList(_modelSummaryElements, value);
                    }
                }
            }
            
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Class {
                get {
                    if ((_classAttributes == null)) {
                        _classAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("class", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return _classAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((_classAttributes != null)) {
                            _classAttributes.Clear();
                            _classAttributes = null;
                        }
                    }
                    else {
                        if ((_classAttributes == null)) {
                            _classAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("class", ""), System.Xml.Schema.XmlTypeCode.String);
                            return;
                        }
                        global::Xml.Schema.Linq.XTypedServices.SetList(_classAttributes, value);
                    }
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return System.Xml.Linq.XName.Get("statistical-model", "");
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
            
            public static explicit operator Column.StatisticalModelLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column.StatisticalModelLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }
            
            private static void BuildElementDictionary() {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("model-specification", ""), typeof(Column.StatisticalModelLocalType.ModelSpecificationLocalType));
                localElementDictionary.Add(System.Xml.Linq.XName.Get("model-summary", ""), typeof(Column.StatisticalModelLocalType.ModelSummaryLocalType));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
        }
    }
}
#pragma warning restore 1591
