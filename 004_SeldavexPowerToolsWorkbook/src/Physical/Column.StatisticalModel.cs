/*
 * Gives typed, property-based access to the XML under a column's statistical model. One part is a
 * model specification whose 'analysis-fields' element holds repeated 'column' elements, each with
 * 'name' attributes. The other is a model summary with 'clusters' and 'anova' children and a set
 * of string, boolean and integer attributes. Each wrapper type fills its static
 * element-name-to-type dictionary and content model once, in its static constructor. Each instance
 * registers the order of its child element names. Its list properties are built lazily over the
 * underlying element, keyed by XName, and share one null-clears, otherwise-replace setter pattern.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    public partial class Column : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        public partial class StatisticalModelLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            public partial class ModelSpecificationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {

                /// <summary>
                /// Reports this type to the Xml.Schema.Linq metadata interface as a schema
                /// fragment. The member is implemented explicitly, so it is reachable only through
                /// an IXMetaData reference, and the attribute hides it from debugger views.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Hands the metadata layer the one shared LinqToXsdTypeManager.Instance, so
                /// lookups from this type resolve through the same manager that the conversion
                /// operators use.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                /// <summary>
                ///Deep clone the XTypedElement
                ///</summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    // The deep clone is done entirely by XTypedServices.CloneXTypedElement, with
                    // the concrete type as the generic argument. The copy comes back as a
                    // ModelSpecificationLocalType typed as XTypedElement, and callers cast it if
                    // they need the nested members.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType>(this);
                }
                
                /// <summary>
                /// Fills the static localElementDictionary of this class, so it must run after that
                /// dictionary exists and only once. Dictionary.Add throws ArgumentException if
                /// 'analysis-fields' is already a key, so a second call would fail.
                /// </summary>
                private static void BuildElementDictionary() {
                    // Maps the unqualified child name 'analysis-fields' (empty namespace) to
                    // AnalysisFieldsLocalType. This lets the library build that wrapper when it
                    // meets such a child.
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("analysis-fields", ""), typeof(Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType));
                }

                /// <summary>
                /// Returns the type-wide contentModel field rather than building one per call, so
                /// every instance shares the same content-model object.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }
                
                /// <summary>
                ///Element 'analysis-fields'
                ///</summary>
                public class AnalysisFieldsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    /// <summary>
                    /// Cache for the Column list view. It stays null until the Column getter is
                    /// first read or a non-null list is assigned, and goes back to null when null
                    /// is assigned.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType.ColumnLocalType> _columnElements;
                    
                    /// <summary>
                    /// One dictionary shared by every AnalysisFieldsLocalType instance, mapping
                    /// child element names to the wrapper types used for them. It is exposed
                    /// through IXMetaData.LocalElementsDictionary.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                    
                    /// <summary>
                    /// Type-wide description of the allowed children, created once in the static
                    /// constructor and returned by GetContentModel.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                    /// <summary>
                    /// Lets callers write (AnalysisFieldsLocalType)someXElement. The conversion is
                    /// delegated to XTypedServices.ToXTypedElement together with the shared type
                    /// manager, so the wrapper is bound to that XElement instead of copying its
                    /// content into a new tree.
                    /// </summary>
                    public static explicit operator Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Runs once per type, before first use. It sets up the two static members that
                    /// every instance and the IXMetaData members depend on.
                    /// </summary>
                    static AnalysisFieldsLocalType() {
                        // The dictionary must exist before BuildElementDictionary runs, because
                        // that method calls Add on it; reversing the two steps would throw a
                        // NullReferenceException.
                        localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                        BuildElementDictionary();
                        // Builds an unordered-sequence content model with a single item, 'column',
                        // whose flag is passed as true.
                        contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("column", ""), true)});
                    }

                    /// <summary>
                    /// Registers the position of the one child kind this element holds, so the
                    /// order table is ready before any Column list is built.
                    /// </summary>
                    public AnalysisFieldsLocalType() {
                        // Gives 'column' order index 0; with only one registered child name there
                        // is nothing else for it to be ordered against.
                        this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("column", ""), 0);
                    }

                    /// <summary>
                    /// Live list of the 'column' children wrapped as ColumnLocalType. Reading it
                    /// never returns null: a missing cache is replaced by a new list bound to this
                    /// element and the name 'column'.
                    /// </summary>
                    public System.Collections.Generic.IList<Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType.ColumnLocalType> Column {
                        get {
                            // Lazy creation keeps elements that are never asked for their columns
                            // from allocating a list view. It also means every read after the
                            // first returns the same list object.
                            if ((this._columnElements == null)) {
                                this._columnElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType.ColumnLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("column", ""));
                            }
                            return this._columnElements;
                        }
                        set {
                            // Assigning null calls Clear on the cached list and then drops the
                            // reference, so the next read builds a fresh list. If no list was ever
                            // built, assigning null does nothing.
                            if ((value == null)) {
                                if ((this._columnElements != null)) {
                                    this._columnElements.Clear();
                                    this._columnElements = null;
                                }
                            }
                            else {
                                // With no cached list, Initialize builds one bound to this element
                                // from the supplied items. For example, assigning a two-item list
                                // to a fresh element yields a list view over those two items.
                                if ((this._columnElements == null)) {
                                    this._columnElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType.ColumnLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("column", ""));
                                }
                                else {
                                    // With a list already cached, the same list object is kept and
                                    // XTypedServices.SetList replaces its contents with the
                                    // supplied items, so earlier references to Column stay
                                    // attached to this element.
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType.ColumnLocalType>(this._columnElements, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Returns the static dictionary, so all instances report the same name-to-type
                    /// map. Changing it would affect every AnalysisFieldsLocalType.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                        get {
                            return localElementDictionary;
                        }
                    }
                    
                    /// <summary>
                    /// The element name this wrapper stands for: local name 'analysis-fields' in
                    /// the empty namespace. It matches the key that ModelSpecificationLocalType
                    /// registers for this type.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("analysis-fields", "");
                        }
                    }
                    
                    /// <summary>
                    /// Marks this nested type as a schema fragment, as the enclosing and nested
                    /// wrappers in this document also do.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Uses the same shared type manager instance as the conversion operator and
                    /// the Column list, so all of them resolve types consistently.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }

                    /// <summary>
                    ///Deep clone the XTypedElement
                    ///</summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        // Deep clone delegated to CloneXTypedElement, with AnalysisFieldsLocalType
                        // as the target type, so the copy keeps its typed wrapper.
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Called once from the static constructor, after localElementDictionary has
                    /// been created; a repeat call would make Add throw on the duplicate 'column'
                    /// key.
                    /// </summary>
                    private static void BuildElementDictionary() {
                        // Maps child 'column' to ColumnLocalType. This is the only entry, matching
                        // the single item in the content model and the single order registration.
                        localElementDictionary.Add(System.Xml.Linq.XName.Get("column", ""), typeof(Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType.ColumnLocalType));
                    }

                    /// <summary>
                    /// Returns the shared unordered-sequence model built in the static constructor.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return contentModel;
                    }
                    
                    /// <summary>
                    ///Element 'column'
                    ///</summary>
                    public class ColumnLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        
                        /// <summary>
                        /// Lazily built cache for the Name attribute list. It is null until Name is
                        /// read or assigned a non-null list, and is reset to null when Name is set
                        /// to null.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;

                        /// <summary>
                        /// Wraps an existing 'column' XElement as ColumnLocalType through
                        /// ToXTypedElement and the shared type manager.
                        /// </summary>
                        public static explicit operator Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType.ColumnLocalType(System.Xml.Linq.XElement xe) {
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType.ColumnLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        /// <summary>
                        /// Nothing is registered here, because this type declares no child
                        /// elements: it has no element dictionary, and its content model is the
                        /// library default.
                        /// </summary>
                        public ColumnLocalType() {
                        }

                        /// <summary>
                        /// Exposes the 'name' attributes as a typed list of strings, converted with
                        /// XmlTypeCode.String. The getter never returns null, and the setter
                        /// follows the same null-clears, otherwise-replace rules as the element
                        /// lists.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                            get {
                                // First access creates the list bound to this element, the
                                // attribute name 'name' in the empty namespace, and the string
                                // type code. Later reads reuse it.
                                if ((this._nameAttributes == null)) {
                                    this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return this._nameAttributes;
                            }
                            set {
                                // A null value clears the cached attribute list and forgets it; if
                                // nothing was cached, the call has no effect.
                                if ((value == null)) {
                                    if ((this._nameAttributes != null)) {
                                        this._nameAttributes.Clear();
                                        this._nameAttributes = null;
                                    }
                                }
                                else {
                                    // Without a cache, Initialize builds a list from the supplied
                                    // value with the same name and type code that the getter would
                                    // use, so lists built either way behave alike.
                                    if ((this._nameAttributes == null)) {
                                        this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else {
                                        // An existing list keeps its identity and gets its items
                                        // replaced by SetList, whose element type is
                                        // XFeatureFlagTypedAttribute<string>, the item type of
                                        // this attribute list.
                                        global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                                    }
                                }
                            }
                        }

                        /// <summary>
                        /// Element name for this wrapper: 'column' with no namespace, the same key
                        /// under which AnalysisFieldsLocalType maps it.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                            get {
                                return System.Xml.Linq.XName.Get("column", "");
                            }
                        }
                        
                        /// <summary>
                        /// Reported as a schema fragment through the explicit IXMetaData member.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                            get {
                                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                            }
                        }
                        
                        /// <summary>
                        /// Returns the shared LinqToXsdTypeManager instance used throughout these
                        /// wrappers.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                            get {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }

                        /// <summary>
                        ///Deep clone the XTypedElement
                        ///</summary>
                        public override global::Xml.Schema.Linq.XTypedElement Clone() {
                            // Deep clone via CloneXTypedElement typed as ColumnLocalType.
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Physical.Column.StatisticalModelLocalType.ModelSpecificationLocalType.AnalysisFieldsLocalType.ColumnLocalType>(this);
                        }

                        /// <summary>
                        /// No child elements are described for 'column', so the library's
                        /// ContentModelEntity.Default is returned instead of a static model field.
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                    }
                }
            }
            
            public partial class ModelSummaryLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Lazily created view over the 'clusters' children. It is null until Clusters is
                /// read or given a non-null list, and null again after Clusters is set to null.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType> _clustersElements;
                
                /// <summary>
                /// Lazily created view over the 'anova' children, managed by the Anova property
                /// under the same rules as the clusters cache.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.Column.StatisticalModelLocalType.ModelSummaryLocalType.AnovaLocalType> _anovaElements;
                
                /// <summary>
                /// Cache for the 'between-group-sum-of-squared' attribute list. Its values are kept
                /// as strings (XmlTypeCode.String), not parsed as numbers.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _betweenGroupSumOfSquaredAttributes;
                
                /// <summary>
                /// Cache for the 'estimate-nulls' attribute list, typed bool? and read with
                /// XmlTypeCode.Boolean.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _estimateNullsAttributes;
                
                /// <summary>
                /// Cache for the 'num-clusters' attribute list, typed int? with XmlTypeCode.Int.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> _numClustersAttributes;
                
                /// <summary>
                /// Cache for the 'num-cols' attribute list, typed int? with XmlTypeCode.Int.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> _numColsAttributes;
                
                /// <summary>
                /// Cache for the 'num-desired-clusters' attribute list. Its item type is int, not
                /// int? as with the other count attributes here.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> _numDesiredClustersAttributes;
                
                /// <summary>
                /// Cache for the 'num-not-clustered' attribute list, typed int? with
                /// XmlTypeCode.Int.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> _numNotClusteredAttributes;
                
                /// <summary>
                /// Cache for the 'num-outliers' attribute list, typed int? with XmlTypeCode.Int.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> _numOutliersAttributes;
                
                /// <summary>
                /// Cache for the 'num-rows' attribute list, typed int? with XmlTypeCode.Int.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> _numRowsAttributes;
                
                /// <summary>
                /// Cache for the 'scaling' attribute list, typed string.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _scalingAttributes;
                
                /// <summary>
                /// Cache for the 'total-sum-of-squares' attribute list, kept as strings.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _totalSumOfSquaresAttributes;
                
                /// <summary>
                /// Cache for the 'within-group-sum-of-squares' attribute list, kept as strings.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _withinGroupSumOfSquaresAttributes;
                
                /// <summary>
                /// Name-to-type map shared by every ModelSummaryLocalType instance. It is created
                /// in the static constructor and filled by BuildElementDictionary.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                
                /// <summary>
                /// Shared content model listing the 'clusters' and 'anova' children, built once in
                /// the static constructor.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                /// <summary>
                /// Converts an existing model-summary XElement into this wrapper through
                /// ToXTypedElement and the shared type manager.
                /// </summary>
                public static explicit operator Physical.Column.StatisticalModelLocalType.ModelSummaryLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Physical.Column.StatisticalModelLocalType.ModelSummaryLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// One-time setup for the type. The dictionary is created before
                /// BuildElementDictionary runs, because that method adds entries to it.
                /// </summary>
                static ModelSummaryLocalType() {
                    localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                    BuildElementDictionary();
                    // Builds an unordered-sequence model with two items, 'clusters' then 'anova',
                    // each with its flag passed as false, in contrast to the true used for
                    // 'column' under analysis-fields.
                    contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("clusters", ""), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("anova", ""), false)});
                }

                /// <summary>
                /// Registers the relative order of the two child kinds on each new instance, before
                /// any list view over them is created.
                /// </summary>
                public ModelSummaryLocalType() {
                    // 'clusters' gets order index 0, the lower of the two, ahead of 'anova'.
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("clusters", ""), 0);
                    // 'anova' gets order index 1, so its rank among the registered children is
                    // after 'clusters'.
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("anova", ""), 1);
                }

                /// <summary>
                /// Live typed list of the 'clusters' children. Reading it always yields a list,
                /// which is empty when no such children exist yet.
                /// </summary>
                public System.Collections.Generic.IList<Physical.Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType> Clusters {
                    get {
                        // A list view is created bound to this element and the name 'clusters'
                        // only on first access; later reads return that same object.
                        if ((this._clustersElements == null)) {
                            this._clustersElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("clusters", ""));
                        }
                        return this._clustersElements;
                    }
                    set {
                        // Null clears and discards the cached list; the next read starts over with
                        // a new list. Null on a never-read property is a no-op.
                        if ((value == null)) {
                            if ((this._clustersElements != null)) {
                                this._clustersElements.Clear();
                                this._clustersElements = null;
                            }
                        }
                        else {
                            // No cached list yet, so Initialize builds one from the given items,
                            // bound to this element under 'clusters'.
                            if ((this._clustersElements == null)) {
                                this._clustersElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("clusters", ""));
                            }
                            else {
                                // A list already exists, so SetList swaps its contents for the
                                // given items. For instance, assigning one item where three were
                                // held leaves the same list object holding only that one.
                                global::Xml.Schema.Linq.XTypedServices.SetList<Physical.Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType>(this._clustersElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Live typed list of the 'anova' children. It has the same lazy getter and
                /// null-clears, otherwise-replace setter as Clusters, keyed on the name 'anova'.
                /// </summary>
                public System.Collections.Generic.IList<Physical.Column.StatisticalModelLocalType.ModelSummaryLocalType.AnovaLocalType> Anova {
                    get {
                        if ((this._anovaElements == null)) {
                            // First read binds a new list to this element under 'anova' with the
                            // shared type manager.
                            this._anovaElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.Column.StatisticalModelLocalType.ModelSummaryLocalType.AnovaLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("anova", ""));
                        }
                        return this._anovaElements;
                    }
                    set {
                        // Null empties the cached list through Clear and resets the cache, so a
                        // later read creates a new, empty view.
                        if ((value == null)) {
                            if ((this._anovaElements != null)) {
                                this._anovaElements.Clear();
                                this._anovaElements = null;
                            }
                        }
                        else {
                            // Initialize is used only when nothing is cached; otherwise the
                            // existing list is refilled by SetList.
                            if ((this._anovaElements == null)) {
                                this._anovaElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.Column.StatisticalModelLocalType.ModelSummaryLocalType.AnovaLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("anova", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Physical.Column.StatisticalModelLocalType.ModelSummaryLocalType.AnovaLocalType>(this._anovaElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// The 'between-group-sum-of-squared' attribute values as strings. Callers that
                /// need numbers must parse the text themselves.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> BetweenGroupSumOfSquared {
                    get {
                        if ((this._betweenGroupSumOfSquaredAttributes == null)) {
                            // Lazily binds the list to the attribute name and XmlTypeCode.String
                            // on first read.
                            this._betweenGroupSumOfSquaredAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("between-group-sum-of-squared", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._betweenGroupSumOfSquaredAttributes;
                    }
                    set {
                        // A null value clears any cached list and drops it; nothing happens if
                        // none was built.
                        if ((value == null)) {
                            if ((this._betweenGroupSumOfSquaredAttributes != null)) {
                                this._betweenGroupSumOfSquaredAttributes.Clear();
                                this._betweenGroupSumOfSquaredAttributes = null;
                            }
                        }
                        else {
                            if ((this._betweenGroupSumOfSquaredAttributes == null)) {
                                // The same attribute name and type code are passed to Initialize
                                // as the getter uses, so both paths build equivalent lists.
                                this._betweenGroupSumOfSquaredAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("between-group-sum-of-squared", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                // Keeps the existing list and replaces its items with the supplied
                                // attribute items.
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._betweenGroupSumOfSquaredAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// The 'estimate-nulls' attribute values as bool?, converted with
                /// XmlTypeCode.Boolean.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> EstimateNulls {
                    get {
                        if ((this._estimateNullsAttributes == null)) {
                            // First read creates the list with the Boolean type code, which ties
                            // its values to XML boolean conversion.
                            this._estimateNullsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, System.Xml.Linq.XName.Get("estimate-nulls", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return this._estimateNullsAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._estimateNullsAttributes != null)) {
                                this._estimateNullsAttributes.Clear();
                                this._estimateNullsAttributes = null;
                            }
                        }
                        else {
                            if ((this._estimateNullsAttributes == null)) {
                                // With nothing cached, Initialize builds the list from the
                                // supplied value, using the Boolean type code.
                                this._estimateNullsAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, System.Xml.Linq.XName.Get("estimate-nulls", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._estimateNullsAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// The 'num-clusters' attribute values as int?, converted with XmlTypeCode.Int.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> NumClusters {
                    get {
                        if ((this._numClustersAttributes == null)) {
                            this._numClustersAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("num-clusters", ""), System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._numClustersAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._numClustersAttributes != null)) {
                                this._numClustersAttributes.Clear();
                                this._numClustersAttributes = null;
                            }
                        }
                        else {
                            if ((this._numClustersAttributes == null)) {
                                // Initialize is used when no list is cached; an existing list is
                                // refilled by SetList below instead.
                                this._numClustersAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("num-clusters", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<int?>>(this._numClustersAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// The 'num-cols' attribute values as int?, with XmlTypeCode.Int; same lazy and
                /// setter rules as the other attribute lists.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> NumCols {
                    get {
                        if ((this._numColsAttributes == null)) {
                            this._numColsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("num-cols", ""), System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._numColsAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._numColsAttributes != null)) {
                                this._numColsAttributes.Clear();
                                this._numColsAttributes = null;
                            }
                        }
                        else {
                            if ((this._numColsAttributes == null)) {
                                this._numColsAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("num-cols", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<int?>>(this._numColsAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// The 'num-desired-clusters' attribute values. The list and the SetList call both
                /// use non-nullable int, while the neighbouring counts use int?; the type code is
                /// still XmlTypeCode.Int.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> NumDesiredClusters {
                    get {
                        if ((this._numDesiredClustersAttributes == null)) {
                            this._numDesiredClustersAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, System.Xml.Linq.XName.Get("num-desired-clusters", ""), System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._numDesiredClustersAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._numDesiredClustersAttributes != null)) {
                                this._numDesiredClustersAttributes.Clear();
                                this._numDesiredClustersAttributes = null;
                            }
                        }
                        else {
                            if ((this._numDesiredClustersAttributes == null)) {
                                this._numDesiredClustersAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, System.Xml.Linq.XName.Get("num-desired-clusters", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                // The SetList item type is XFeatureFlagTypedAttribute<int>,
                                // matching the non-nullable item type of this list.
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<int>>(this._numDesiredClustersAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// The 'num-not-clustered' attribute values as int?, converted with
                /// XmlTypeCode.Int.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> NumNotClustered {
                    get {
                        if ((this._numNotClusteredAttributes == null)) {
                            this._numNotClusteredAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("num-not-clustered", ""), System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._numNotClusteredAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._numNotClusteredAttributes != null)) {
                                this._numNotClusteredAttributes.Clear();
                                this._numNotClusteredAttributes = null;
                            }
                        }
                        else {
                            if ((this._numNotClusteredAttributes == null)) {
                                this._numNotClusteredAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("num-not-clustered", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<int?>>(this._numNotClusteredAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// The 'num-outliers' attribute values as int?, converted with XmlTypeCode.Int.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> NumOutliers {
                    get {
                        if ((this._numOutliersAttributes == null)) {
                            this._numOutliersAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("num-outliers", ""), System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._numOutliersAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._numOutliersAttributes != null)) {
                                this._numOutliersAttributes.Clear();
                                this._numOutliersAttributes = null;
                            }
                        }
                        else {
                            if ((this._numOutliersAttributes == null)) {
                                this._numOutliersAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("num-outliers", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<int?>>(this._numOutliersAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// The 'num-rows' attribute values as int?, converted with XmlTypeCode.Int; lazily
                /// created on first read.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> NumRows {
                    get {
                        if ((this._numRowsAttributes == null)) {
                            this._numRowsAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("num-rows", ""), System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._numRowsAttributes;
                    }
                    set {
                        // Setting NumRows to null clears and forgets the cached list, so a later
                        // read binds a new list to 'num-rows'.
                        if ((value == null)) {
                            if ((this._numRowsAttributes != null)) {
                                this._numRowsAttributes.Clear();
                                this._numRowsAttributes = null;
                            }
                        }
                        else {
                            if ((this._numRowsAttributes == null)) {
                                this._numRowsAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("num-rows", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                // An existing NumRows list keeps its identity while SetList
                                // replaces its items with the new ones.
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<int?>>(this._numRowsAttributes, value);
                            }
                        }
                    }
                }
            }
        }
    }
}
