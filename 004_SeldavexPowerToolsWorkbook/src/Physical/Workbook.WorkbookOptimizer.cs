#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, global::System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement {
        public partial class AcceleratorDetailsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            public partial class DataMapperStateLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                public partial class TargetFieldsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    public partial class FieldsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        public partial class FieldLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                            public FieldLocalType() {
                                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("sourceFullyQualifiedFieldName", ""), 0);
                                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("targetFullyQualifiedFieldName", ""), 1);
                            }
                            
                            public global::System.Collections.Generic.IList<SourceFullyQualifiedFieldNameLocalType> SourceFullyQualifiedFieldName {
                                get {
                                    if ((_sourceFullyQualifiedFieldNameElements == null)) {
                                        _sourceFullyQualifiedFieldNameElements = new FeatureFlag.XFeatureFlagTypedElementList<Workbook.AcceleratorDetailsLocalType.DataMapperStateLocalType.TargetFieldsLocalType.FieldsLocalType.FieldLocalType.SourceFullyQualifiedFieldNameLocalType>(this, LinqToXsdTypeManager.Instance, "sourceFullyQualifiedFieldName");
                                    }
                                    return _sourceFullyQualifiedFieldNameElements;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((_sourceFullyQualifiedFieldNameElements != null)) {
                                            _sourceFullyQualifiedFieldNameElements.Clear();
                                            _sourceFullyQualifiedFieldNameElements = null;
                                        }
                                    }
                                    else {
                                        if ((_sourceFullyQualifiedFieldNameElements == null)) {
                                            _sourceFullyQualifiedFieldNameElements = FeatureFlag.XFeatureFlagTypedElementList<Workbook.AcceleratorDetailsLocalType.DataMapperStateLocalType.TargetFieldsLocalType.FieldsLocalType.FieldLocalType.SourceFullyQualifiedFieldNameLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, "sourceFullyQualifiedFieldName");
                                        }
                                        else {
                                            global::Xml.Schema.Linq.XTypedServices.SetList(_sourceFullyQualifiedFieldNameElements, value);
                                        }
                                    }
                                }
                            }
                            
                            public global::System.Collections.Generic.IList<TargetFullyQualifiedFieldNameLocalType> TargetFullyQualifiedFieldName {
                                get {
                                    if ((_targetFullyQualifiedFieldNameElements == null)) {
                                        _targetFullyQualifiedFieldNameElements = new FeatureFlag.XFeatureFlagTypedElementList<Workbook.AcceleratorDetailsLocalType.DataMapperStateLocalType.TargetFieldsLocalType.FieldsLocalType.FieldLocalType.TargetFullyQualifiedFieldNameLocalType>(this, LinqToXsdTypeManager.Instance, "targetFullyQualifiedFieldName");
                                    }
                                    return _targetFullyQualifiedFieldNameElements;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((_targetFullyQualifiedFieldNameElements != null)) {
                                            _targetFullyQualifiedFieldNameElements.Clear();
                                            _targetFullyQualifiedFieldNameElements = null;
                                        }
                                    }
                                    else {
                                        if ((_targetFullyQualifiedFieldNameElements == null)) {
                                            _targetFullyQualifiedFieldNameElements = FeatureFlag.XFeatureFlagTypedElementList<Workbook.AcceleratorDetailsLocalType.DataMapperStateLocalType.TargetFieldsLocalType.FieldsLocalType.FieldLocalType.TargetFullyQualifiedFieldNameLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, "targetFullyQualifiedFieldName");
                                        }
                                        else {
                                            global::Xml.Schema.Linq.XTypedServices.SetList(_targetFullyQualifiedFieldNameElements, value);
                                        }
                                    }
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                get {
                                    return global::System.Xml.Linq.XName.Get("field", "");
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                get {
                                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                }
                            }
                            
                            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                get {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            
                            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.AcceleratorDetailsLocalType.DataMapperStateLocalType.TargetFieldsLocalType.FieldsLocalType.FieldLocalType>(this);
                            }
                            
                            private static void BuildElementDictionary() {
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("sourceFullyQualifiedFieldName", ""), typeof(global::System.Collections.Generic.IList<>));
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("targetFullyQualifiedFieldName", ""), typeof(global::System.Collections.Generic.IList<>));
                            }
                            
                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                return contentModel;
                            }
                            
                            public class SourceFullyQualifiedFieldNameLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                                public static explicit operator SourceFullyQualifiedFieldNameLocalType(global::System.Xml.Linq.XElement xe) {
                                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.AcceleratorDetailsLocalType.DataMapperStateLocalType.TargetFieldsLocalType.FieldsLocalType.FieldLocalType.SourceFullyQualifiedFieldNameLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }
                                
                                public SourceFullyQualifiedFieldNameLocalType() {
                                }
                                
                                public string TypedValue {
                                    get {
                                        global::System.Xml.Linq.XElement tempUntyped = Untyped;
                                        if ((tempUntyped == null)) {
                                            return default(string);
                                        }
                                        return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(tempUntyped.Value, typeof(string))));
                                    }
                                    set {
                                        SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                                    }
                                }
                                
                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                    get {
                                        return global::System.Xml.Linq.XName.Get("sourceFullyQualifiedFieldName", "");
                                    }
                                }
                                
                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                    get {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }
                                
                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                    get {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }
                                
                                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.AcceleratorDetailsLocalType.DataMapperStateLocalType.TargetFieldsLocalType.FieldsLocalType.FieldLocalType.SourceFullyQualifiedFieldNameLocalType>(this);
                                }
                                
                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                                }
                            }
                            
                            public class TargetFullyQualifiedFieldNameLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                                public static explicit operator TargetFullyQualifiedFieldNameLocalType(global::System.Xml.Linq.XElement xe) {
                                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.AcceleratorDetailsLocalType.DataMapperStateLocalType.TargetFieldsLocalType.FieldsLocalType.FieldLocalType.TargetFullyQualifiedFieldNameLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }
                                
                                public TargetFullyQualifiedFieldNameLocalType() {
                                }
                                
                                public string TypedValue {
                                    get {
                                        global::System.Xml.Linq.XElement tempUntyped = Untyped;
                                        if ((tempUntyped == null)) {
                                            return default(string);
                                        }
                                        return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(tempUntyped.Value, typeof(string))));
                                    }
                                    set {
                                        SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                                    }
                                }
                                
                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                    get {
                                        return global::System.Xml.Linq.XName.Get("targetFullyQualifiedFieldName", "");
                                    }
                                }
                                
                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                    get {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                                    }
                                }
                                
                                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                    get {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }
                                
                                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.AcceleratorDetailsLocalType.DataMapperStateLocalType.TargetFieldsLocalType.FieldsLocalType.FieldLocalType.TargetFullyQualifiedFieldNameLocalType>(this);
                                }
                                
                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                                }
                            }
                        }
                    }
                }
            }
        }
        
        public class WorkbookOptimizerLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<RuleConfigLocalType> _ruleConfigElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            public static explicit operator WorkbookOptimizerLocalType(global::System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.WorkbookOptimizerLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            static WorkbookOptimizerLocalType() {
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("rule-config", ""), false) });
            }
            
            public WorkbookOptimizerLocalType() {
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("rule-config", ""), 0);
            }
            
            public global::System.Collections.Generic.IList<RuleConfigLocalType> RuleConfig {
                get {
                    if ((_ruleConfigElements == null)) {
                        _ruleConfigElements = new FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorkbookOptimizerLocalType.RuleConfigLocalType>(this, LinqToXsdTypeManager.Instance, "rule-config");
                    }
                    return _ruleConfigElements;
                }
                set {
                    if ((value == null)) {
                        if ((_ruleConfigElements != null)) {
                            _ruleConfigElements.Clear();
                            _ruleConfigElements = null;
                        }
                    }
                    else {
                        if ((_ruleConfigElements == null)) {
                            _ruleConfigElements = FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorkbookOptimizerLocalType.RuleConfigLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, "rule-config");
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(_ruleConfigElements, value);
                        }
                    }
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
                    return global::System.Xml.Linq.XName.Get("workbook-optimizer", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.WorkbookOptimizerLocalType>(this);
            }
            
            private static void BuildElementDictionary() {
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("rule-config", ""), typeof(global::System.Collections.Generic.IList<>));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            public class RuleConfigLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedElementList<RuleLocalType> _ruleElements;
                
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                public static explicit operator RuleConfigLocalType(global::System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.WorkbookOptimizerLocalType.RuleConfigLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                static RuleConfigLocalType() {
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    BuildElementDictionary();
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("rule", ""), true) });
                }
                
                public RuleConfigLocalType() {
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("rule", ""), 0);
                }
                
                public global::System.Collections.Generic.IList<RuleLocalType> Rule {
                    get {
                        if ((_ruleElements == null)) {
                            _ruleElements = new FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorkbookOptimizerLocalType.RuleConfigLocalType.RuleLocalType>(this, LinqToXsdTypeManager.Instance, "rule");
                        }
                        return _ruleElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((_ruleElements != null)) {
                                _ruleElements.Clear();
                                _ruleElements = null;
                            }
                        }
                        else {
                            if ((_ruleElements == null)) {
                                _ruleElements = FeatureFlag.XFeatureFlagTypedElementList<Workbook.WorkbookOptimizerLocalType.RuleConfigLocalType.RuleLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, "rule");
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(_ruleElements, value);
                            }
                        }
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
                        return global::System.Xml.Linq.XName.Get("rule-config", "");
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.WorkbookOptimizerLocalType.RuleConfigLocalType>(this);
                }
                
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("rule", ""), typeof(RuleLocalType));
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }
                
                public class RuleLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> _ignoredAttributes;
                    
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<int> _ruleIdAttributes;
                    
                    public static explicit operator RuleLocalType(global::System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.WorkbookOptimizerLocalType.RuleConfigLocalType.RuleLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    public RuleLocalType() {
                    }
                    
                    public FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> Ignored {
                        get {
                            if ((_ignoredAttributes == null)) {
                                _ignoredAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>(this, "ignored", global::System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return _ignoredAttributes;
                        }
                        set {
                            if ((value == null)) {
                                if ((_ignoredAttributes != null)) {
                                    _ignoredAttributes.Clear();
                                    _ignoredAttributes = null;
                                }
                            }
                            else {
                                if ((_ignoredAttributes == null)) {
                                    _ignoredAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>.Initialize(this, value, "ignored", global::System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_ignoredAttributes, value);
                                }
                            }
                        }
                    }
                    
                    public FeatureFlag.XFeatureFlagTypedAttributeList<int> RuleId {
                        get {
                            if ((_ruleIdAttributes == null)) {
                                _ruleIdAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, "ruleID", global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return _ruleIdAttributes;
                        }
                        set {
                            if ((value == null)) {
                                if ((_ruleIdAttributes != null)) {
                                    _ruleIdAttributes.Clear();
                                    _ruleIdAttributes = null;
                                }
                            }
                            else {
                                if ((_ruleIdAttributes == null)) {
                                    _ruleIdAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, "ruleID", global::System.Xml.Schema.XmlTypeCode.Int);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_ruleIdAttributes, value);
                                }
                            }
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return global::System.Xml.Linq.XName.Get("rule", "");
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.WorkbookOptimizerLocalType.RuleConfigLocalType.RuleLocalType>(this);
                    }
                    
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }
        }
    }
}

#pragma warning restore 1591
