/*
 * Typed wrappers for XML elements nested under a column: a derivedcolumn element inside an ANOVA
 * block, a semantic-values element with semantic-value children, and a desc element with
 * formatted-text children. Each wrapper reads and writes its attributes and child elements through
 * FeatureFlag list objects, each tied to the wrapper and to one XML name and created on first use.
 * Types with child elements build a static name-to-type dictionary first and a content model
 * second, once per type, and hand both to the LINQ to XSD runtime through IXMetaData.
 * Attribute-only types report the default content model instead. Casts from XElement and Clone go
 * through XTypedServices with the shared LinqToXsdTypeManager instance.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    using System.Diagnostics;
    using System.Xml.Schema;
    using System.Xml.Linq;
    using global::Xml.Schema.Linq;
    using System.Collections.Generic;
    
    
    public partial class Column : XTypedElement, IXMetaData {
        
        public partial class StatisticalModelLocalType : XTypedElement, IXMetaData {
            public partial class ModelSummaryLocalType : XTypedElement, IXMetaData {
                public partial class AnovaLocalType : XTypedElement, IXMetaData {
                    
                    /// <summary>
                    /// Delegates the copy to XTypedServices.CloneXTypedElement and returns it as
                    /// the base XTypedElement, so a caller that needs the ANOVA members must cast
                    /// the result back.
                    /// </summary>
                    public override XTypedElement Clone() {
                        return XTypedServices.CloneXTypedElement(this);
                    }
                    /// <summary>
                    /// Attribute-only wrapper for a derivedcolumn element inside the ANOVA block,
                    /// with no child-element dictionary or registered child order. It exposes eight
                    /// attributes. cluster-df and error-df are typed Int32 with XmlTypeCode.Int,
                    /// and the other six are strings with XmlTypeCode.String, so their
                    /// numeric-looking text is never parsed here.
                    /// </summary>
                    public class DerivedcolumnLocalType : XTypedElement, IXMetaData {
                        /// <summary>
                        /// Backing list for ClusterDf. It stays null until the getter runs or a
                        /// non-null value is set, and setting ClusterDf to null puts it back to
                        /// null.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<System.Int32> _clusterDfAttributes;
                        /// <summary>
                        /// Backing list for ClusterMs. It follows the same lifecycle as the other
                        /// attribute fields: created lazily, replaced in place on later sets, and
                        /// dropped on a null set.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _clusterMsAttributes;
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _clusterSsAttributes;
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<System.Int32> _errorDfAttributes;
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _errorMsAttributes;
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _errorSsAttributes;
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _fStatisticAttributes;
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _pValueAttributes;
                        
                        /// <summary>
                        /// Converts an untyped XElement into this wrapper through
                        /// XTypedServices.ToXTypedElement, using the shared type manager so the
                        /// result uses the same type mapping as every other wrapper here.
                        /// </summary>
                        public static explicit operator DerivedcolumnLocalType(XElement xe) {
                            return XTypedServices.ToXTypedElement<DerivedcolumnLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName {
                            // Reports derivedcolumn as the element name this wrapper binds to,
                            // matching the key that BuildElementDictionary registers for it in the
                            // ANOVA type.
                            get { return XName.Get("derivedcolumn", ""); }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin {
                            // Marks the type as a schema fragment (a local type nested inside
                            // another), not a top-level global element.
                            get { return SchemaOrigin.Fragment; }
                        }
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager {
                            get { return LinqToXsdTypeManager.Instance; }
                        }
                        
                        /// <summary>
                        /// Same cloning route as the ANOVA Clone; the copy comes back as
                        /// XTypedElement and must be cast to DerivedcolumnLocalType.
                        /// </summary>
                        public override XTypedElement Clone() {
                            return XTypedServices.CloneXTypedElement(this);
                        }
                        
                        /// <summary>
                        /// Registers no child element order, unlike SemanticValuesLocalType and
                        /// DescLocalType, because this type only carries attributes.
                        /// </summary>
                        public DerivedcolumnLocalType() {
                        }
                        
                        /// <summary>
                        /// Every attribute property here uses the same three-way setter. Example:
                        /// the first set with a list of two ints finds the field null and builds it
                        /// with Initialize. A second set with three ints finds the field present
                        /// and calls SetList on it, so the field keeps the same object. Setting
                        /// null clears that object and nulls the field, and the next get builds a
                        /// new empty list.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<System.Int32> ClusterDf {
                            get {
                                // Lazy creation means the getter never returns null, so callers
                                // can add to ClusterDf without checking or assigning it first.
                                if ((_clusterDfAttributes == null)) {
                                    // The list is bound to this element, the cluster-df name and
                                    // XmlTypeCode.Int. This ties the attribute name to the Int32
                                    // element type the property exposes.
                                    _clusterDfAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.Int32>(this, XName.Get("cluster-df", ""), XmlTypeCode.Int);
                                }
                                return _clusterDfAttributes;
                            }
                            set {
                                // A null assignment is how a caller removes the attribute list.
                                // When nothing was ever created, there is nothing to clear and the
                                // setter just returns.
                                if ((value == null)) {
                                    if ((_clusterDfAttributes != null)) {
                                        // The list is emptied before the reference is dropped.
                                        // Nulling the field alone would leave the old list's
                                        // contents as they were.
                                        _clusterDfAttributes.Clear();
                                        _clusterDfAttributes = null;
                                        return;
                                    }
                                    return;
                                }
                                else {
                                    // On the first non-null set there is no list to update, so
                                    // Initialize builds one directly from the assigned values and
                                    // binds it to this element and name.
                                    if ((_clusterDfAttributes == null)) {
                                        _clusterDfAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.Int32>.Initialize(this, value, XName.Get("cluster-df", ""), XmlTypeCode.Int);
                                        return;
                                    }
                                    // Once a list exists, SetList replaces its contents rather
                                    // than the field. A reference a caller got earlier from the
                                    // getter is therefore still the object this property uses.
                                    XTypedServices.SetList(_clusterDfAttributes, value);
                                }
                            }
                        }
                        
                        /// <summary>
                        /// String-typed counterpart of ClusterDf for the cluster-ms attribute. The
                        /// getter, null-clear and Initialize-then-SetList order are identical, only
                        /// the name and XmlTypeCode.String differ.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<System.String> ClusterMs {
                            get {
                                if ((_clusterMsAttributes == null)) {
                                    _clusterMsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("cluster-ms", ""), XmlTypeCode.String);
                                }
                                return _clusterMsAttributes;
                            }
                            set {
                                if ((value == null)) {
                                    if ((_clusterMsAttributes != null)) {
                                        _clusterMsAttributes.Clear();
                                        _clusterMsAttributes = null;
                                        return;
                                    }
                                    return;
                                }
                                else {
                                    if ((_clusterMsAttributes == null)) {
                                        _clusterMsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("cluster-ms", ""), XmlTypeCode.String);
                                        return;
                                    }
                                    XTypedServices.SetList(_clusterMsAttributes, value);
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Same pattern for cluster-ss, also stored as strings.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<System.String> ClusterSs {
                            get {
                                if ((_clusterSsAttributes == null)) {
                                    _clusterSsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("cluster-ss", ""), XmlTypeCode.String);
                                }
                                return _clusterSsAttributes;
                            }
                            set {
                                if ((value == null)) {
                                    if ((_clusterSsAttributes != null)) {
                                        _clusterSsAttributes.Clear();
                                        _clusterSsAttributes = null;
                                        return;
                                    }
                                    return;
                                }
                                else {
                                    if ((_clusterSsAttributes == null)) {
                                        _clusterSsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("cluster-ss", ""), XmlTypeCode.String);
                                        return;
                                    }
                                    XTypedServices.SetList(_clusterSsAttributes, value);
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Second Int32 attribute, error-df, built with XmlTypeCode.Int exactly
                        /// like ClusterDf; a null set clears and drops it.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<System.Int32> ErrorDf {
                            get {
                                if ((_errorDfAttributes == null)) {
                                    _errorDfAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.Int32>(this, XName.Get("error-df", ""), XmlTypeCode.Int);
                                }
                                return _errorDfAttributes;
                            }
                            set {
                                if ((value == null)) {
                                    if ((_errorDfAttributes != null)) {
                                        _errorDfAttributes.Clear();
                                        _errorDfAttributes = null;
                                        return;
                                    }
                                    return;
                                }
                                else {
                                    if ((_errorDfAttributes == null)) {
                                        _errorDfAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.Int32>.Initialize(this, value, XName.Get("error-df", ""), XmlTypeCode.Int);
                                        return;
                                    }
                                    XTypedServices.SetList(_errorDfAttributes, value);
                                }
                            }
                        }
                        
                        /// <summary>
                        /// String list for error-ms; same lazy getter and three-way setter as the
                        /// other attributes.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<System.String> ErrorMs {
                            get {
                                if ((_errorMsAttributes == null)) {
                                    _errorMsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("error-ms", ""), XmlTypeCode.String);
                                }
                                return _errorMsAttributes;
                            }
                            set {
                                if ((value == null)) {
                                    if ((_errorMsAttributes != null)) {
                                        _errorMsAttributes.Clear();
                                        _errorMsAttributes = null;
                                        return;
                                    }
                                    return;
                                }
                                else {
                                    if ((_errorMsAttributes == null)) {
                                        _errorMsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("error-ms", ""), XmlTypeCode.String);
                                        return;
                                    }
                                    XTypedServices.SetList(_errorMsAttributes, value);
                                }
                            }
                        }
                        
                        /// <summary>
                        /// String list for error-ss; same lazy getter and three-way setter as the
                        /// other attributes.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<System.String> ErrorSs {
                            get {
                                if ((_errorSsAttributes == null)) {
                                    _errorSsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("error-ss", ""), XmlTypeCode.String);
                                }
                                return _errorSsAttributes;
                            }
                            set {
                                if ((value == null)) {
                                    if ((_errorSsAttributes != null)) {
                                        _errorSsAttributes.Clear();
                                        _errorSsAttributes = null;
                                        return;
                                    }
                                    return;
                                }
                                else {
                                    if ((_errorSsAttributes == null)) {
                                        _errorSsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("error-ss", ""), XmlTypeCode.String);
                                        return;
                                    }
                                    XTypedServices.SetList(_errorSsAttributes, value);
                                }
                            }
                        }
                        
                        /// <summary>
                        /// String list for the f-statistic attribute. Assigning an empty list still
                        /// creates or keeps a list object; only null removes it.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<System.String> FStatistic {
                            get {
                                if ((_fStatisticAttributes == null)) {
                                    _fStatisticAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("f-statistic", ""), XmlTypeCode.String);
                                }
                                return _fStatisticAttributes;
                            }
                            set {
                                if ((value == null)) {
                                    if ((_fStatisticAttributes != null)) {
                                        _fStatisticAttributes.Clear();
                                        _fStatisticAttributes = null;
                                        return;
                                    }
                                    return;
                                }
                                else {
                                    if ((_fStatisticAttributes == null)) {
                                        _fStatisticAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("f-statistic", ""), XmlTypeCode.String);
                                        return;
                                    }
                                    XTypedServices.SetList(_fStatisticAttributes, value);
                                }
                            }
                        }
                        
                        /// <summary>
                        /// String list for the p-value attribute, following the same creation,
                        /// replacement and clearing rules.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<System.String> PValue {
                            get {
                                if ((_pValueAttributes == null)) {
                                    _pValueAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("p-value", ""), XmlTypeCode.String);
                                }
                                return _pValueAttributes;
                            }
                            set {
                                if ((value == null)) {
                                    if ((_pValueAttributes != null)) {
                                        _pValueAttributes.Clear();
                                        _pValueAttributes = null;
                                        return;
                                    }
                                    return;
                                }
                                else {
                                    if ((_pValueAttributes == null)) {
                                        _pValueAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("p-value", ""), XmlTypeCode.String);
                                        return;
                                    }
                                    XTypedServices.SetList(_pValueAttributes, value);
                                }
                            }
                        }
                        /// <summary>
                        /// Returns ContentModelEntity.Default because this type declares no child
                        /// elements and so has no sequence to describe.
                        /// </summary>
                        ContentModelEntity IXMetaData.GetContentModel() {
                            return ContentModelEntity.Default;
                        }
                    }

                    /// <summary>
                    /// Maps the derivedcolumn name to DerivedcolumnLocalType in the ANOVA type's
                    /// static dictionary so the runtime can build the typed child. Dictionary.Add
                    /// throws on a duplicate key, so this must run once, after the dictionary has
                    /// been created.
                    /// </summary>
                    private static void BuildElementDictionary() {
                        localElementDictionary.Add(XName.Get("derivedcolumn", ""), typeof(DerivedcolumnLocalType));
                    }
                    
                    /// <summary>
                    /// Hands back the ANOVA type's shared static content model rather than building
                    /// one per instance.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel() {
                        return contentModel;
                    }
                }
            }
        }
        /// <summary>
        /// Wrapper for a semantic-values element. It holds repeated semantic-value children, typed
        /// as the nested SemanticValueLocalType, and a semantic-role attribute. Its static
        /// constructor prepares the element dictionary and content model that the IXMetaData
        /// members return.
        /// </summary>
        public class SemanticValuesLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<Column.SemanticValuesLocalType.SemanticValueLocalType> _semanticValueElements;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _semanticRoleAttributes;

            /// <summary>
            /// One dictionary is shared by all instances and filled once in the static constructor.
            /// It maps semantic-value to SemanticValueLocalType.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            /// <summary>
            /// Also built once in the static constructor; GetContentModel returns this same object
            /// for every instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            public static explicit operator SemanticValuesLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<SemanticValuesLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// The order is required. The dictionary must exist before BuildElementDictionary adds
            /// to it, or Add would hit a null field. Because the static constructor runs only once,
            /// the duplicate-key failure of Add cannot occur here.
            /// </summary>
            static SemanticValuesLocalType() {
                localElementDictionary = new Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // Describes the children as an unordered sequence with a single item,
                // semantic-value. Unlike DescLocalType's formatted-text item, this item is created
                // with true as its second argument.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("semantic-value", ""), true)});
            }
            
            public SemanticValuesLocalType() {
                // Registers semantic-value at position 0, the only child this element declares.
                this.RegisterChildElementOrder(XName.Get("semantic-value", ""), 0);
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                get {
                    // Exposes the shared static dictionary itself, so anything that modified it
                    // would affect every instance.
                    return localElementDictionary;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                // Binds the wrapper to the semantic-values element name, the parent of the
                // semantic-value entries.
                get { return XName.Get("semantic-values", ""); }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get { return SchemaOrigin.Fragment; }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get { return LinqToXsdTypeManager.Instance; }
            }
            
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement(this);
            }
            
            /// <summary>
            /// Typed list of semantic-value children, exposed as IList. Example: assigning a list
            /// of two entries when nothing exists goes through Initialize. A later assignment of
            /// one entry goes through SetList on the same list object. Assigning null clears and
            /// drops it, and the next get starts a new empty list.
            /// </summary>
            public IList<Column.SemanticValuesLocalType.SemanticValueLocalType> SemanticValue {
                get {
                    if ((_semanticValueElements == null)) {
                        // Element lists also take the type manager, unlike the attribute lists, so
                        // they can resolve each child to SemanticValueLocalType.
                        _semanticValueElements = new FeatureFlag.XFeatureFlagTypedElementList<SemanticValueLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("semantic-value", ""));
                    }
                    return _semanticValueElements;
                }
                set {
                    if ((value == null)) {
                        if ((_semanticValueElements != null)) {
                            // Clearing first empties the existing child list before the field is
                            // released.
                            _semanticValueElements.Clear();
                            _semanticValueElements = null;
                            return;
                        }
                        return;
                    }
                    else {
                        if ((_semanticValueElements == null)) {
                            // The first non-null assignment builds the list from the caller's
                            // values in one step instead of constructing an empty list and then
                            // replacing its contents.
                            _semanticValueElements = FeatureFlag.XFeatureFlagTypedElementList<SemanticValueLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("semantic-value", ""));
                            return;
                        }
                        XTypedServices.SetList(_semanticValueElements, value);
                    }
                }
            }
            
            /// <summary>
            /// semantic-role attribute on the semantic-values element, held as strings. It has the
            /// same lazy getter and null, first-set and later-set branches as every other attribute
            /// property here.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<System.String> SemanticRole {
                get {
                    if ((_semanticRoleAttributes == null)) {
                        _semanticRoleAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("semantic-role", ""), XmlTypeCode.String);
                    }
                    return _semanticRoleAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((_semanticRoleAttributes != null)) {
                            _semanticRoleAttributes.Clear();
                            _semanticRoleAttributes = null;
                            return;
                        }
                        return;
                    }
                    else {
                        if ((_semanticRoleAttributes == null)) {
                            _semanticRoleAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("semantic-role", ""), XmlTypeCode.String);
                            return;
                        }
                        XTypedServices.SetList(_semanticRoleAttributes, value);
                    }
                }
            }
            
            private static void BuildElementDictionary() {
                // Must run after the dictionary is created in the static constructor. A second
                // call would throw on the duplicate semantic-value key.
                localElementDictionary.Add(XName.Get("semantic-value", ""), typeof(SemanticValueLocalType));
            }
            
            /// <summary>
            /// Returns the single unordered-sequence model built in the static constructor.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() {
                return contentModel;
            }
            /// <summary>
            /// Attribute-only wrapper for one semantic-value entry, holding a key attribute and a
            /// value attribute, both strings. It has no child elements, so it reports the default
            /// content model and registers no child order.
            /// </summary>
            public class SemanticValueLocalType : XTypedElement, IXMetaData {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _keyAttributes;
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedAttributeList<System.String> _valueAttributes;
                
                /// <summary>
                /// Converts an XElement to this entry type through the shared type manager, the
                /// same route as the other explicit casts.
                /// </summary>
                public static explicit operator SemanticValueLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<SemanticValueLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName {
                    // Must equal the semantic-value key in the parent's element dictionary and
                    // content model so the parent's children resolve to this type.
                    get { return XName.Get("semantic-value", ""); }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin {
                    get { return SchemaOrigin.Fragment; }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get { return LinqToXsdTypeManager.Instance; }
                }
                
                public override XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement(this);
                }
                
                /// <summary>
                /// Registers no child element order, since the entry has only the key and value
                /// attributes.
                /// </summary>
                public SemanticValueLocalType() {
                }
                
                /// <summary>
                /// String list for the key attribute. A null assignment removes it, the first
                /// non-null assignment initializes it, and later assignments replace its contents
                /// in place.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<System.String> Key {
                    get {
                        if ((_keyAttributes == null)) {
                            _keyAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("key", ""), XmlTypeCode.String);
                        }
                        return _keyAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_keyAttributes != null)) {
                                _keyAttributes.Clear();
                                _keyAttributes = null;
                                return;
                            }
                            return;
                        }
                        else {
                            if ((_keyAttributes == null)) {
                                _keyAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("key", ""), XmlTypeCode.String);
                                return;
                            }
                            XTypedServices.SetList(_keyAttributes, value);
                        }
                    }
                }
                
                /// <summary>
                /// Inside this setter, value is the implicit setter parameter, not the Value
                /// property. The null test and the Initialize and SetList calls therefore act on
                /// the assigned list.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<System.String> Value {
                    get {
                        if ((_valueAttributes == null)) {
                            _valueAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("value", ""), XmlTypeCode.String);
                        }
                        return _valueAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((_valueAttributes != null)) {
                                _valueAttributes.Clear();
                                _valueAttributes = null;
                                return;
                            }
                            return;
                        }
                        else {
                            if ((_valueAttributes == null)) {
                                _valueAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.String);
                                return;
                            }
                            XTypedServices.SetList(_valueAttributes, value);
                        }
                    }
                }
                /// <summary>
                /// Default content model, since the entry declares no child elements.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel() {
                    return ContentModelEntity.Default;
                }
            }
        }
        public partial class DescLocalType : XTypedElement, IXMetaData {
            
            /// <summary>
            /// Backing list for the formatted-text children of a desc element; null until
            /// FormattedText is read or assigned a non-null list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;

            /// <summary>
            /// Static dictionary shared by all desc instances, filled once by
            /// BuildElementDictionary from the static constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;

            /// <summary>
            /// Static unordered-sequence model built once in the static constructor, after the
            /// dictionary is ready.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            public static explicit operator DescLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<DescLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Creates the dictionary before BuildElementDictionary adds to it and builds the
            /// content model last. Reversing the first two steps would fail with a null dictionary.
            /// </summary>
            static DescLocalType() {
                localElementDictionary = new Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // A single unordered item, formatted-text, created with false as its second
                // argument where SemanticValuesLocalType passes true.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("formatted-text", ""), false)});
            }
            
            public DescLocalType() {
                // Registers formatted-text at position 0, the only child declared for desc.
                this.RegisterChildElementOrder(XName.Get("formatted-text", ""), 0);
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                // Binds the wrapper to the desc element name.
                get { return XName.Get("desc", ""); }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                // Local fragment type, like every wrapper here, not a top-level schema element.
                get { return SchemaOrigin.Fragment; }
            }
            
            /// <summary>
            /// Typed list of formatted-text children. The getter creates an empty list bound to
            /// this element on first read, so callers can add to it directly. The setter clears and
            /// drops the list on null, builds it with Initialize on the first non-null set, and
            /// replaces its contents with SetList after that.
            /// </summary>
            public IList<FormattedText> FormattedText {
                get {
                    if ((_formattedTextElements == null)) {
                        _formattedTextElements = new FeatureFlag.XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, XName.Get("formatted-text", ""));
                    }
                    return _formattedTextElements;
                }
                set {
                    if ((value == null)) {
                        if ((_formattedTextElements != null)) {
                            _formattedTextElements.Clear();
                            _formattedTextElements = null;
                            return;
                        }
                        return;
                    }
                    else {
                        if ((_formattedTextElements == null)) {
                            // The first assignment builds the list from the caller's values
                            // together with the type manager, so each child is handled as a
                            // FormattedText.
                            _formattedTextElements = FeatureFlag.XFeatureFlagTypedElementList<FormattedText>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("formatted-text", ""));
                            return;
                        }
                        // Later assignments keep the existing list object and swap its contents,
                        // so earlier references from the getter still point at the list this
                        // property uses.
                        XTypedServices.SetList(_formattedTextElements, value);
                    }
                }
            }
        }
    }
}
