namespace Seldavex.PowerTools.Workbook.Physical {
    using System.Diagnostics;
    using System.Xml.Schema;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using System.Collections;
    using System.Xml;
    using System.Collections.Generic;
    using global::Xml.Schema.Linq;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq.SchemaClassGenerator", "4.0.0.0")]
    [SchemaTypeAttribute("workbook")]
    [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("GeneratedSchemaSet")]
    [XmlRootAttribute("workbook")]
    public partial class Workbook : XTypedElement, IXMetaData, System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement {
        
        [SchemaTypeAttribute("anyAttribute")]
        [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("GeneratedSchemaSet")]
        public partial class WorksheetsLocalType : XTypedElement, IXMetaData {
            
            [SchemaTypeAttribute("anyAttribute")]
            [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("GeneratedSchemaSet")]
            public partial class WorksheetLocalType : XTypedElement, IXMetaData {
                
                [SchemaTypeAttribute("anyAttribute")]
                [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("GeneratedSchemaSet")]
                public partial class TableLocalType : XTypedElement, IXMetaData, IStyleLocalTypeContainer<StylesheetStyle> {
                    
                    [SchemaTypeAttribute("anyAttribute")]
                    [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("GeneratedSchemaSet")]
                    public partial class TableCalcDensificationLocalType : XTypedElement, IXMetaData {
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName {
                            get {
                                return XName.Get("table-calc-densification", "");
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin {
                            get {
                                return SchemaOrigin.Element;
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager {
                            get {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }

                        public override XTypedElement Clone() {
                            return XTypedServices.CloneXTypedElement<WorksheetsLocalType.WorksheetLocalType.TableLocalType.TableCalcDensificationLocalType>(this);
                        }
                        
                        ContentModelEntity IXMetaData.GetContentModel() {
                            return ContentModelEntity.Default;
                        }
                    }
                    
                    [SchemaTypeAttribute("anyAttribute")]
                    [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("GeneratedSchemaSet")]
                    public partial class PagesLocalType : XTypedElement, IXMetaData {
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType> _columnElements;
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private static Dictionary<XName, System.Type> localElementDictionary;
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private static ContentModelEntity contentModel;
                        
                        public static explicit operator PagesLocalType(XElement xe) {
                            return XTypedServices.ToXTypedElement<PagesLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        
                        static PagesLocalType() {
                            localElementDictionary = new Dictionary<XName, System.Type>();
                            BuildElementDictionary();
                            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                        new UnorderedSequenceItemContentModelEntity(XName.Get("column", ""), true)});
                        }
                        
                        public PagesLocalType() {
                            this.RegisterChildElementOrder(XName.Get("column", ""), 0);
                        }
                        
                        public IList<ColumnLocalType> Column {
                            get {
                                if ((this._columnElements == null)) {
                                    this._columnElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("column", ""));
                                }
                                return this._columnElements;
                            }
                            set {
                                if ((value == null)) {
                                    if ((this._columnElements != null)) {
                                        this._columnElements.Clear();
                                        this._columnElements = null;
                                    }
                                }
                                else {
                                    if ((this._columnElements == null)) {
                                        this._columnElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("column", ""));
                                    }
                                    else {
                                        XTypedServices.SetList<ColumnLocalType>(this._columnElements, value);
                                    }
                                }
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                            get {
                                return localElementDictionary;
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName {
                            get {
                                return XName.Get("pages", "");
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin {
                            get {
                                return SchemaOrigin.Element;
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager {
                            get {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        public override XTypedElement Clone() {
                            return XTypedServices.CloneXTypedElement<WorksheetsLocalType.WorksheetLocalType.TableLocalType.PagesLocalType>(this);
                        }
                        
                        private static void BuildElementDictionary() {
                            localElementDictionary.Add(XName.Get("column", ""), typeof(ColumnLocalType));
                        }
                        
                        ContentModelEntity IXMetaData.GetContentModel() {
                            return contentModel;
                        }
                        
                        [SchemaTypeAttribute("anyAttribute")]
                        [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("GeneratedSchemaSet")]
                        public partial class ColumnLocalType : XTypedElement, IXMetaData {
                            
                            public static explicit operator ColumnLocalType(XElement xe) {
                                return XTypedServices.ToXTypedElement<ColumnLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            public ColumnLocalType() {
                            }
                            [XmlIgnoreAttribute()]
                            public string TypedValue {
                                get {
                                    XElement e = this.Untyped;
                                    if ((e == null)) {
                                        return null;
                                    }
                                    return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string))));
                                }
                                set {
                                    this.SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                                }
                            }
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            XName IXMetaData.SchemaName {
                                get {
                                    return XName.Get("column", "");
                                }
                            }
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            SchemaOrigin IXMetaData.TypeOrigin {
                                get {
                                    return SchemaOrigin.Element;
                                }
                            }
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            ILinqToXsdTypeManager IXMetaData.TypeManager {
                                get {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }

                            public override XTypedElement Clone() {
                                return XTypedServices.CloneXTypedElement<WorksheetsLocalType.WorksheetLocalType.TableLocalType.PagesLocalType.ColumnLocalType>(this);
                            }
                            
                            ContentModelEntity IXMetaData.GetContentModel() {
                                return ContentModelEntity.Default;
                            }
                        }
                    }
                    
                    [SchemaTypeAttribute("anyAttribute")]
                    [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("GeneratedSchemaSet")]
                    public partial class SubtotalsLocalType : XTypedElement, IXMetaData {
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType> _columnElements;
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private static Dictionary<XName, System.Type> localElementDictionary;
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private static ContentModelEntity contentModel;
                        
                        public static explicit operator SubtotalsLocalType(XElement xe) {
                            return XTypedServices.ToXTypedElement<SubtotalsLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        
                        static SubtotalsLocalType() {
                            localElementDictionary = new Dictionary<XName, System.Type>();
                            BuildElementDictionary();
                            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                        new UnorderedSequenceItemContentModelEntity(XName.Get("column", ""), true)});
                        }
                        
                        public SubtotalsLocalType() {
                            this.RegisterChildElementOrder(XName.Get("column", ""), 0);
                        }
                        
                        public IList<ColumnLocalType> Column {
                            get {
                                if ((this._columnElements == null)) {
                                    this._columnElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("column", ""));
                                }
                                return this._columnElements;
                            }
                            set {
                                if ((value == null)) {
                                    if ((this._columnElements != null)) {
                                        this._columnElements.Clear();
                                        this._columnElements = null;
                                    }
                                }
                                else {
                                    if ((this._columnElements == null)) {
                                        this._columnElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("column", ""));
                                    }
                                    else {
                                        XTypedServices.SetList<ColumnLocalType>(this._columnElements, value);
                                    }
                                }
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                            get {
                                return localElementDictionary;
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName {
                            get {
                                return XName.Get("subtotals", "");
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin {
                            get {
                                return SchemaOrigin.Element;
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager {
                            get {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        public override XTypedElement Clone() {
                            return XTypedServices.CloneXTypedElement<WorksheetsLocalType.WorksheetLocalType.TableLocalType.SubtotalsLocalType>(this);
                        }
                        
                        private static void BuildElementDictionary() {
                            localElementDictionary.Add(XName.Get("column", ""), typeof(ColumnLocalType));
                        }
                        
                        ContentModelEntity IXMetaData.GetContentModel() {
                            return contentModel;
                        }
                        
                        [SchemaTypeAttribute("anyAttribute")]
                        [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("GeneratedSchemaSet")]
                        public partial class ColumnLocalType : XTypedElement, IXMetaData {
                            
                            public static explicit operator ColumnLocalType(XElement xe) {
                                return XTypedServices.ToXTypedElement<ColumnLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            public ColumnLocalType() {
                            }
                            [XmlIgnoreAttribute()]
                            public string TypedValue {
                                get {
                                    XElement e = this.Untyped;
                                    if ((e == null)) {
                                        return null;
                                    }
                                    return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string))));
                                }
                                set {
                                    this.SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                                }
                            }
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            XName IXMetaData.SchemaName {
                                get {
                                    return XName.Get("column", "");
                                }
                            }
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            SchemaOrigin IXMetaData.TypeOrigin {
                                get {
                                    return SchemaOrigin.Element;
                                }
                            }
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            ILinqToXsdTypeManager IXMetaData.TypeManager {
                                get {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }

                            public override XTypedElement Clone() {
                                return XTypedServices.CloneXTypedElement<WorksheetsLocalType.WorksheetLocalType.TableLocalType.SubtotalsLocalType.ColumnLocalType>(this);
                            }
                            
                            ContentModelEntity IXMetaData.GetContentModel() {
                                return ContentModelEntity.Default;
                            }
                        }
                    }
                    
                    [SchemaTypeAttribute("anyAttribute")]
                    [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("GeneratedSchemaSet")]
                    public partial class TableCalculationsLocalType : XTypedElement, IXMetaData {
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<PartitionableMeasuresLocalType> _partitionableMeasuresElements;
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private static Dictionary<XName, System.Type> localElementDictionary;
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private static ContentModelEntity contentModel;
                        
                        public static explicit operator TableCalculationsLocalType(XElement xe) {
                            return XTypedServices.ToXTypedElement<TableCalculationsLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        
                        static TableCalculationsLocalType() {
                            localElementDictionary = new Dictionary<XName, System.Type>();
                            BuildElementDictionary();
                            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                        new UnorderedSequenceItemContentModelEntity(XName.Get("partitionable-measures", ""), true)});
                        }
                        
                        public TableCalculationsLocalType() {
                            this.RegisterChildElementOrder(XName.Get("partitionable-measures", ""), 0);
                        }
                        
                        public IList<PartitionableMeasuresLocalType> PartitionableMeasures {
                            get {
                                if ((this._partitionableMeasuresElements == null)) {
                                    this._partitionableMeasuresElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<PartitionableMeasuresLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("partitionable-measures", ""));
                                }
                                return this._partitionableMeasuresElements;
                            }
                            set {
                                if ((value == null)) {
                                    if ((this._partitionableMeasuresElements != null)) {
                                        this._partitionableMeasuresElements.Clear();
                                        this._partitionableMeasuresElements = null;
                                    }
                                }
                                else {
                                    if ((this._partitionableMeasuresElements == null)) {
                                        this._partitionableMeasuresElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<PartitionableMeasuresLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("partitionable-measures", ""));
                                    }
                                    else {
                                        XTypedServices.SetList<PartitionableMeasuresLocalType>(this._partitionableMeasuresElements, value);
                                    }
                                }
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                            get {
                                return localElementDictionary;
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName {
                            get {
                                return XName.Get("table-calculations", "");
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin {
                            get {
                                return SchemaOrigin.Element;
                            }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager {
                            get {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        public override XTypedElement Clone() {
                            return XTypedServices.CloneXTypedElement<WorksheetsLocalType.WorksheetLocalType.TableLocalType.TableCalculationsLocalType>(this);
                        }
                        
                        private static void BuildElementDictionary() {
                            localElementDictionary.Add(XName.Get("partitionable-measures", ""), typeof(PartitionableMeasuresLocalType));
                        }
                        
                        ContentModelEntity IXMetaData.GetContentModel() {
                            return contentModel;
                        }
                        
                        [SchemaTypeAttribute("anyAttribute")]
                        [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("GeneratedSchemaSet")]
                        public partial class PartitionableMeasuresLocalType : XTypedElement, IXMetaData {
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType> _columnElements;
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private static Dictionary<XName, System.Type> localElementDictionary;
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            private static ContentModelEntity contentModel;
                            
                            public static explicit operator PartitionableMeasuresLocalType(XElement xe) {
                                return XTypedServices.ToXTypedElement<PartitionableMeasuresLocalType>(xe, LinqToXsdTypeManager.Instance);
                            }
                            
                            static PartitionableMeasuresLocalType() {
                                localElementDictionary = new Dictionary<XName, System.Type>();
                                BuildElementDictionary();
                                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                            new UnorderedSequenceItemContentModelEntity(XName.Get("column", ""), true)});
                            }
                            
                            public PartitionableMeasuresLocalType() {
                                this.RegisterChildElementOrder(XName.Get("column", ""), 0);
                            }
                            
                            public IList<ColumnLocalType> Column {
                                get {
                                    if ((this._columnElements == null)) {
                                        this._columnElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("column", ""));
                                    }
                                    return this._columnElements;
                                }
                                set {
                                    if ((value == null)) {
                                        if ((this._columnElements != null)) {
                                            this._columnElements.Clear();
                                            this._columnElements = null;
                                        }
                                    }
                                    else {
                                        if ((this._columnElements == null)) {
                                            this._columnElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("column", ""));
                                        }
                                        else {
                                            XTypedServices.SetList<ColumnLocalType>(this._columnElements, value);
                                        }
                                    }
                                }
                            }
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                                get {
                                    return localElementDictionary;
                                }
                            }
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            XName IXMetaData.SchemaName {
                                get {
                                    return XName.Get("partitionable-measures", "");
                                }
                            }
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            SchemaOrigin IXMetaData.TypeOrigin {
                                get {
                                    return SchemaOrigin.Element;
                                }
                            }
                            
                            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                            ILinqToXsdTypeManager IXMetaData.TypeManager {
                                get {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            
                            public override XTypedElement Clone() {
                                return XTypedServices.CloneXTypedElement<WorksheetsLocalType.WorksheetLocalType.TableLocalType.TableCalculationsLocalType.PartitionableMeasuresLocalType>(this);
                            }
                            
                            private static void BuildElementDictionary() {
                                localElementDictionary.Add(XName.Get("column", ""), typeof(ColumnLocalType));
                            }
                            
                            ContentModelEntity IXMetaData.GetContentModel() {
                                return contentModel;
                            }
                            
                            [SchemaTypeAttribute("anyAttribute")]
                            [global::Xml.Schema.Linq.XmlSchemaProviderAttribute("GeneratedSchemaSet")]
                            public partial class ColumnLocalType : XTypedElement, IXMetaData {
                                
                                public static explicit operator ColumnLocalType(XElement xe) {
                                    return XTypedServices.ToXTypedElement<ColumnLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }
                                
                                public ColumnLocalType() {
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
