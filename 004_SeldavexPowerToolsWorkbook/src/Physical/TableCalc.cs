namespace Seldavex.PowerTools.Workbook.Physical
{
    
    
    /// <summary>
    /// There are no comments for table-calc in the schema.
    /// </summary>
    public class TableCalc : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc.OrderLocalType> _orderElements;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc.SortLocalType> _sortElements;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc.AddressLocalType> _addressElements;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _aggregationAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _diffOptionsAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _fieldAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _fromAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _levelAddressAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _levelBreakAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _orderingFieldAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _orderingTypeAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _pcttotalOptionsAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _rankOptionsAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _tcOptionsAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _toAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _windowOptionsAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        public static explicit operator TableCalc(global::System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<TableCalc>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Static constructor that initializes dictionary of local elements.
        /// </summary>
        static TableCalc() {
                    BuildElementDictionary();
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("order", ""), true), 
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("sort", ""), false), 
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("address", ""), false)});
        }
        
        /// <summary>
        /// Default constructor. For internal use by LINQ to XSD. For initializing elements use one of the 
        /// initializing constructors.
        /// </summary>
        public TableCalc() {
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("order", ""), 0);
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("sort", ""), 1);
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("address", ""), 2);
        }
        
        /// <summary>
        /// There are no comments for order in the schema.
        /// </summary>
        public global::System.Collections.Generic.IList<TableCalc.OrderLocalType> Order {
            get {
                if ((this._orderElements == null)) {
                    this._orderElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc.OrderLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("order", ""));
                }
                return this._orderElements;
            }
            set {
                if ((value == null)) {
                    if ((this._orderElements != null)) {
                        this._orderElements.Clear();
                        this._orderElements = null;
                    }
                }
                else {
                    if ((this._orderElements == null)) {
                        this._orderElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc.OrderLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("order", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._orderElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for sort in the schema.
        /// </summary>
        public global::System.Collections.Generic.IList<TableCalc.SortLocalType> Sort {
            get {
                if ((this._sortElements == null)) {
                    this._sortElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc.SortLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("sort", ""));
                }
                return this._sortElements;
            }
            set {
                if ((value == null)) {
                    if ((this._sortElements != null)) {
                        this._sortElements.Clear();
                        this._sortElements = null;
                    }
                }
                else {
                    if ((this._sortElements == null)) {
                        this._sortElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc.SortLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("sort", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._sortElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for address in the schema.
        /// </summary>
        public global::System.Collections.Generic.IList<TableCalc.AddressLocalType> Address {
            get {
                if ((this._addressElements == null)) {
                    this._addressElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc.AddressLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("address", ""));
                }
                return this._addressElements;
            }
            set {
                if ((value == null)) {
                    if ((this._addressElements != null)) {
                        this._addressElements.Clear();
                        this._addressElements = null;
                    }
                }
                else {
                    if ((this._addressElements == null)) {
                        this._addressElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc.AddressLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("address", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._addressElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for aggregation in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Aggregation {
            get {
                if ((this._aggregationAttributes == null)) {
                    this._aggregationAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("aggregation", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._aggregationAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._aggregationAttributes != null)) {
                        this._aggregationAttributes.Clear();
                        this._aggregationAttributes = null;
                    }
                }
                else {
                    if ((this._aggregationAttributes == null)) {
                        this._aggregationAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("aggregation", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._aggregationAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for diff-options in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DiffOptions {
            get {
                if ((this._diffOptionsAttributes == null)) {
                    this._diffOptionsAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("diff-options", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._diffOptionsAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._diffOptionsAttributes != null)) {
                        this._diffOptionsAttributes.Clear();
                        this._diffOptionsAttributes = null;
                    }
                }
                else {
                    if ((this._diffOptionsAttributes == null)) {
                        this._diffOptionsAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("diff-options", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._diffOptionsAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for field in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Field {
            get {
                if ((this._fieldAttributes == null)) {
                    this._fieldAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("field", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._fieldAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._fieldAttributes != null)) {
                        this._fieldAttributes.Clear();
                        this._fieldAttributes = null;
                    }
                }
                else {
                    if ((this._fieldAttributes == null)) {
                        this._fieldAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("field", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for from in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> From {
            get {
                if ((this._fromAttributes == null)) {
                    this._fromAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("from", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._fromAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._fromAttributes != null)) {
                        this._fromAttributes.Clear();
                        this._fromAttributes = null;
                    }
                }
                else {
                    if ((this._fromAttributes == null)) {
                        this._fromAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("from", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._fromAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for level-address in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> LevelAddress {
            get {
                if ((this._levelAddressAttributes == null)) {
                    this._levelAddressAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("level-address", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._levelAddressAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._levelAddressAttributes != null)) {
                        this._levelAddressAttributes.Clear();
                        this._levelAddressAttributes = null;
                    }
                }
                else {
                    if ((this._levelAddressAttributes == null)) {
                        this._levelAddressAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("level-address", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._levelAddressAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for level-break in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> LevelBreak {
            get {
                if ((this._levelBreakAttributes == null)) {
                    this._levelBreakAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("level-break", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._levelBreakAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._levelBreakAttributes != null)) {
                        this._levelBreakAttributes.Clear();
                        this._levelBreakAttributes = null;
                    }
                }
                else {
                    if ((this._levelBreakAttributes == null)) {
                        this._levelBreakAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("level-break", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._levelBreakAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for ordering-field in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> OrderingField {
            get {
                if ((this._orderingFieldAttributes == null)) {
                    this._orderingFieldAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("ordering-field", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._orderingFieldAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._orderingFieldAttributes != null)) {
                        this._orderingFieldAttributes.Clear();
                        this._orderingFieldAttributes = null;
                    }
                }
                else {
                    if ((this._orderingFieldAttributes == null)) {
                        this._orderingFieldAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("ordering-field", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._orderingFieldAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for ordering-type in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> OrderingType {
            get {
                if ((this._orderingTypeAttributes == null)) {
                    this._orderingTypeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("ordering-type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._orderingTypeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._orderingTypeAttributes != null)) {
                        this._orderingTypeAttributes.Clear();
                        this._orderingTypeAttributes = null;
                    }
                }
                else {
                    if ((this._orderingTypeAttributes == null)) {
                        this._orderingTypeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("ordering-type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._orderingTypeAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for pcttotal-options in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> PcttotalOptions {
            get {
                if ((this._pcttotalOptionsAttributes == null)) {
                    this._pcttotalOptionsAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("pcttotal-options", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._pcttotalOptionsAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._pcttotalOptionsAttributes != null)) {
                        this._pcttotalOptionsAttributes.Clear();
                        this._pcttotalOptionsAttributes = null;
                    }
                }
                else {
                    if ((this._pcttotalOptionsAttributes == null)) {
                        this._pcttotalOptionsAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("pcttotal-options", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._pcttotalOptionsAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for rank-options in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> RankOptions {
            get {
                if ((this._rankOptionsAttributes == null)) {
                    this._rankOptionsAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("rank-options", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._rankOptionsAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._rankOptionsAttributes != null)) {
                        this._rankOptionsAttributes.Clear();
                        this._rankOptionsAttributes = null;
                    }
                }
                else {
                    if ((this._rankOptionsAttributes == null)) {
                        this._rankOptionsAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("rank-options", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._rankOptionsAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for tc-options in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> TcOptions {
            get {
                if ((this._tcOptionsAttributes == null)) {
                    this._tcOptionsAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("tc-options", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._tcOptionsAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._tcOptionsAttributes != null)) {
                        this._tcOptionsAttributes.Clear();
                        this._tcOptionsAttributes = null;
                    }
                }
                else {
                    if ((this._tcOptionsAttributes == null)) {
                        this._tcOptionsAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("tc-options", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._tcOptionsAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for to in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> To {
            get {
                if ((this._toAttributes == null)) {
                    this._toAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("to", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._toAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._toAttributes != null)) {
                        this._toAttributes.Clear();
                        this._toAttributes = null;
                    }
                }
                else {
                    if ((this._toAttributes == null)) {
                        this._toAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("to", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._toAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for type in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Type {
            get {
                if ((this._typeAttributes == null)) {
                    this._typeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._typeAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._typeAttributes != null)) {
                        this._typeAttributes.Clear();
                        this._typeAttributes = null;
                    }
                }
                else {
                    if ((this._typeAttributes == null)) {
                        this._typeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._typeAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// There are no comments for window-options in the schema.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> WindowOptions {
            get {
                if ((this._windowOptionsAttributes == null)) {
                    this._windowOptionsAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("window-options", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._windowOptionsAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._windowOptionsAttributes != null)) {
                        this._windowOptionsAttributes.Clear();
                        this._windowOptionsAttributes = null;
                    }
                }
                else {
                    if ((this._windowOptionsAttributes == null)) {
                        this._windowOptionsAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("window-options", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._windowOptionsAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets a local element name to type mapping. Used during instantiation of XTypedElement to decern the type of 
        /// the local element.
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
                return global::System.Xml.Linq.XName.Get("table-calc", "");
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

        /// <summary>
        /// Implementation of XTypedElement.Clone() method.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<TableCalc>(this);
        }

        private static void BuildElementDictionary() {
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("order", ""), typeof(TableCalc.OrderLocalType));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("sort", ""), typeof(TableCalc.SortLocalType));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("address", ""), typeof(TableCalc.AddressLocalType));
        }
        
        /// <summary>
        /// Gets a *readonly* content model for the current element. Content models are usually used
        /// to answer questions like what elements does element X may contain or which element local names
        /// are known to be instantiated during loading of the XML.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        /// There are no comments for TableCalc+OrderLocalType in the schema.
        /// </summary>
        public class OrderLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _fieldAttributes;
            
            public static explicit operator OrderLocalType(global::System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<TableCalc.OrderLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            /// <summary>
            /// Default constructor. For internal use by LINQ to XSD. For initializing elements use one of the 
            /// initializing constructors.
            /// </summary>
            public OrderLocalType() {
            }

            /// <summary>
            /// There are no comments for field in the schema.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Field {
                get {
                    if ((this._fieldAttributes == null)) {
                        this._fieldAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("field", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._fieldAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._fieldAttributes != null)) {
                            this._fieldAttributes.Clear();
                            this._fieldAttributes = null;
                        }
                    }
                    else {
                        if ((this._fieldAttributes == null)) {
                            this._fieldAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("field", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldAttributes, value);
                        }
                    }
                }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("order", "");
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

            /// <summary>
            /// Implementation of XTypedElement.Clone() method.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<TableCalc.OrderLocalType>(this);
            }
            
            /// <summary>
            /// Gets a *readonly* content model for the current element. Content models are usually used
            /// to answer questions like what elements does element X may contain or which element local names
            /// are known to be instantiated during loading of the XML.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
        
        /// <summary>
        /// There are no comments for TableCalc+SortLocalType in the schema.
        /// </summary>
        public class SortLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _directionAttributes;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _usingAttributes;
            
            public static explicit operator SortLocalType(global::System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<TableCalc.SortLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            /// <summary>
            /// Default constructor. For internal use by LINQ to XSD. For initializing elements use one of the 
            /// initializing constructors.
            /// </summary>
            public SortLocalType() {
            }

            /// <summary>
            /// There are no comments for direction in the schema.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Direction {
                get {
                    if ((this._directionAttributes == null)) {
                        this._directionAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("direction", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._directionAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._directionAttributes != null)) {
                            this._directionAttributes.Clear();
                            this._directionAttributes = null;
                        }
                    }
                    else {
                        if ((this._directionAttributes == null)) {
                            this._directionAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("direction", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._directionAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// There are no comments for using in the schema.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Using {
                get {
                    if ((this._usingAttributes == null)) {
                        this._usingAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("using", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._usingAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._usingAttributes != null)) {
                            this._usingAttributes.Clear();
                            this._usingAttributes = null;
                        }
                    }
                    else {
                        if ((this._usingAttributes == null)) {
                            this._usingAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("using", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._usingAttributes, value);
                        }
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("sort", "");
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

            /// <summary>
            /// Implementation of XTypedElement.Clone() method.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<TableCalc.SortLocalType>(this);
            }
            
            /// <summary>
            /// Gets a *readonly* content model for the current element. Content models are usually used
            /// to answer questions like what elements does element X may contain or which element local names
            /// are known to be instantiated during loading of the XML.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
        
        /// <summary>
        /// There are no comments for TableCalc+AddressLocalType in the schema.
        /// </summary>
        public class AddressLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc.AddressLocalType.ValueLocalType> _valueElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            public static explicit operator AddressLocalType(global::System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<TableCalc.AddressLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Static constructor that initializes dictionary of local elements.
            /// </summary>
            static AddressLocalType() {
                        BuildElementDictionary();
                        contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(
                                       new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                               new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("value", ""), true)});
            }

            /// <summary>
            /// Default constructor. For internal use by LINQ to XSD. For initializing elements use one of the 
            /// initializing constructors.
            /// </summary>
            public AddressLocalType() {
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("value", ""), 0);
            }

            /// <summary>
            /// There are no comments for value in the schema.
            /// </summary>
            public global::System.Collections.Generic.IList<TableCalc.AddressLocalType.ValueLocalType> Value {
                get {
                    if ((this._valueElements == null)) {
                        this._valueElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc.AddressLocalType.ValueLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("value", ""));
                    }
                    return this._valueElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._valueElements != null)) {
                            this._valueElements.Clear();
                            this._valueElements = null;
                        }
                    }
                    else {
                        if ((this._valueElements == null)) {
                            this._valueElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TableCalc.AddressLocalType.ValueLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("value", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._valueElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Gets a local element name to type mapping. Used during instantiation of XTypedElement to decern the type of 
            /// the local element.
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
                    return global::System.Xml.Linq.XName.Get("address", "");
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

            /// <summary>
            /// Implementation of XTypedElement.Clone() method.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<TableCalc.AddressLocalType>(this);
            }

            private static void BuildElementDictionary() {
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("value", ""), typeof(TableCalc.AddressLocalType.ValueLocalType));
            }
            
            /// <summary>
            /// Gets a *readonly* content model for the current element. Content models are usually used
            /// to answer questions like what elements does element X may contain or which element local names
            /// are known to be instantiated during loading of the XML.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// There are no comments for TableCalc+AddressLocalType+ValueLocalType in the schema.
            /// </summary>
            public class ValueLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                
                public static explicit operator ValueLocalType(global::System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<TableCalc.AddressLocalType.ValueLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Default constructor. For internal use by LINQ to XSD. For initializing elements use one of the 
                /// initializing constructors.
                /// </summary>
                public ValueLocalType() {
                }

                /// <summary>
                /// Gets a typed value of the element.
                /// </summary> 
                public string TypedValue {
                    get {
                        global::System.Xml.Linq.XElement element = this.Untyped;
                        if ((element == null)) {
                            return null;
                        }
                        return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(element.Value, typeof(string))));
                    }
                    set {
                        this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return global::System.Xml.Linq.XName.Get("value", "");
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

                /// <summary>
                /// Implementation of XTypedElement.Clone() method.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<TableCalc.AddressLocalType.ValueLocalType>(this);
                }
                
                /// <summary>
                /// Gets a *readonly* content model for the current element. Content models are usually used
                /// to answer questions like what elements does element X may contain or which element local names
                /// are known to be instantiated during loading of the XML.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
    }
}
