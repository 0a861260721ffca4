namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    /// <summary>
    ///Represents a top-level visual field for a viz.
    ///            Displays the following in the GUI:
    ///  
    ///            Shelf->Columns/Rows: (normal column)
    ///            A field whose values are rendered as columns in a view.
    ///  
    ///            Shelf->Filters: (not hidden)
    ///            A filter entry on the details page.
    ///  
    ///            Data pane:
    ///            All columns whether they are used or not.
    ///            </summary>
    public partial class Column : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        ///Placeholder for undocumented "statistical-model".
        ///            </summary>
        public partial class StatisticalModelLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            ///Placeholder for undocumented "model-summary".
            ///            </summary>
            public partial class ModelSummaryLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Exposes the scaling attribute of the model-summary element as a string-typed
                /// attribute list. The getter never returns null. It builds the wrapper on the
                /// first read and then reuses it, so two reads give back the same object until the
                /// setter is given null.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Scaling {
                    get {
                        // On the first read, the wrapper is bound to this element, to the
                        // attribute name scaling with no namespace, and to XmlTypeCode.String.
                        // Values are therefore carried as text, and a caller that expects a number
                        // must parse it.
                        if ((this._scalingAttributes == null)) {
                            this._scalingAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("scaling", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._scalingAttributes;
                    }
                    // The setter has three cases. Null with a cached wrapper clears that wrapper
                    // and drops it, while null with no wrapper does nothing at all. A non-null
                    // value with no wrapper goes through Initialize, which builds a wrapper from
                    // the value. If a wrapper already exists, that same object is kept and handed
                    // to SetList together with the new values.
                    set {
                        if ((value == null)) {
                            if ((this._scalingAttributes != null)) {
                                // The old wrapper is cleared, not just forgotten, because the next
                                // get binds a fresh wrapper to this same element and the same
                                // attribute name.
                                this._scalingAttributes.Clear();
                                this._scalingAttributes = null;
                            }
                        }
                        else {
                            if ((this._scalingAttributes == null)) {
                                // Initialize repeats the attribute name and type code given in the
                                // getter. Both places must change together, or reads and writes
                                // would reach different attributes.
                                this._scalingAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("scaling", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                // Keeping the existing wrapper means the object a caller got from
                                // an earlier get is the one SetList now receives. For example,
                                // read Scaling into s and then assign a new list: s and Scaling
                                // still refer to one object.
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._scalingAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Uses the same lazy wrapper and three-case setter as Scaling, here for the
                /// total-sum-of-squares attribute. That attribute is also kept as a string rather
                /// than parsed as a number.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> TotalSumOfSquares {
                    get {
                        if ((this._totalSumOfSquaresAttributes == null)) {
                            this._totalSumOfSquaresAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("total-sum-of-squares", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._totalSumOfSquaresAttributes;
                    }
                    // Assigning null before any read is a no-op, since there is no wrapper yet to
                    // clear and the field simply stays null.
                    set {
                        if ((value == null)) {
                            if ((this._totalSumOfSquaresAttributes != null)) {
                                this._totalSumOfSquaresAttributes.Clear();
                                this._totalSumOfSquaresAttributes = null;
                            }
                        }
                        else {
                            if ((this._totalSumOfSquaresAttributes == null)) {
                                // The name total-sum-of-squares is written here and again in the
                                // getter. Renaming it in only one place would split reads from
                                // writes.
                                this._totalSumOfSquaresAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("total-sum-of-squares", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._totalSumOfSquaresAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Counterpart of TotalSumOfSquares for the within-group-sum-of-squares attribute,
                /// with the same string typing and the same get and set rules.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> WithinGroupSumOfSquares {
                    get {
                        if ((this._withinGroupSumOfSquaresAttributes == null)) {
                            this._withinGroupSumOfSquaresAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("within-group-sum-of-squares", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._withinGroupSumOfSquaresAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._withinGroupSumOfSquaresAttributes != null)) {
                                this._withinGroupSumOfSquaresAttributes.Clear();
                                this._withinGroupSumOfSquaresAttributes = null;
                            }
                        }
                        else {
                            if ((this._withinGroupSumOfSquaresAttributes == null)) {
                                this._withinGroupSumOfSquaresAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("within-group-sum-of-squares", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                // Once a wrapper exists, later assignments never replace the
                                // field. Only the contents passed to SetList change, so the
                                // wrapper's identity lasts until null is assigned.
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._withinGroupSumOfSquaresAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Implemented explicitly, so it is reachable only through an IXMetaData reference.
                /// It returns the map from element name to class that BuildElementDictionary fills.
                /// DebuggerBrowsable Never keeps it out of the debugger's variable views.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Gives the element name this class stands for: model-summary, with an empty
                /// namespace. It has to agree with the element name written in the XML.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return System.Xml.Linq.XName.Get("model-summary", "");
                    }
                }
                
                /// <summary>
                /// Reports a schema fragment as the origin. Every nested class in this file returns
                /// this same value.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Every class in this file returns the single LinqToXsdTypeManager.Instance. The
                /// element lists and explicit conversions are handed this same manager, so all type
                /// lookups here go through one shared object.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// The type argument names this exact nested class, and the copy is produced as
                /// that type. Keep the argument in step if the class is moved or renamed.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Column.StatisticalModelLocalType.ModelSummaryLocalType>(this);
                }
                
                /// <summary>
                /// "clusters" and "anova" are both registered here with their typed classes as child
                /// entries of the model summary.
                /// </summary>
                private static void BuildElementDictionary() {
                    // Dictionary.Add throws ArgumentException on a repeated key. Each child name
                    // can therefore be registered only once, and this method may run only once per
                    // type.
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("clusters", ""), typeof(Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType));
                    // The anova entry points to AnovaLocalType. Its derivedcolumn children use a
                    // class of their own, separate from the derivedcolumn class nested under
                    // cluster.
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("anova", ""), typeof(Column.StatisticalModelLocalType.ModelSummaryLocalType.AnovaLocalType));
                }
                
                /// <summary>
                /// Returns the shared content model instead of building one per call, so all
                /// instances describe their children with a single object.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }
                
                /// <summary>
                ///Placeholder for undocumented "clusters".
                ///                    </summary>
                public class ClustersLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    /// <summary>
                    /// Backing field for Cluster. It stays null until the first read or a non-null
                    /// assignment, and it goes back to null when null is assigned.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType> _clusterElements;
                    
                    /// <summary>
                    /// Static, so one map is shared by every ClustersLocalType instance. The static
                    /// constructor fills it once.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                    
                    /// <summary>
                    /// Also static and assigned once in the static constructor. GetContentModel
                    /// returns it unchanged to every instance.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    
                    /// <summary>
                    /// Turns a plain XElement into this typed class through
                    /// XTypedServices.ToXTypedElement, using the shared type manager. Because the
                    /// operator is explicit, callers must write the cast themselves.
                    /// </summary>
                    public static explicit operator Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// The runtime runs a static constructor once, before the type is first used.
                    /// The order inside matters: the dictionary is allocated first because
                    /// BuildElementDictionary calls Add on it, which would fail on a null field.
                    /// </summary>
                    static ClustersLocalType() {
                        localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                        BuildElementDictionary();
                        // The content model is an unordered sequence with a single item, cluster.
                        // The one dictionary entry, the one registered child order and this one
                        // item must all use that same name.
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("cluster", ""), true)});
                    }
                    
                    /// <summary>
                    /// Each new instance registers cluster at position 0. Cluster is the only child
                    /// name this element has, so no other positions are needed.
                    /// </summary>
                    public ClustersLocalType() {
                        this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("cluster", ""), 0);
                    }
                    
                    /// <summary>
                    /// Typed view of the cluster child elements. Like the attribute properties, it
                    /// builds its list on the first read. Unlike them, the list also receives the
                    /// type manager rather than an XmlTypeCode, since each entry is an element of
                    /// type ClusterLocalType.
                    /// </summary>
                    public System.Collections.Generic.IList<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType> Cluster {
                        get {
                            if ((this._clusterElements == null)) {
                                this._clusterElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("cluster", ""));
                            }
                            return this._clusterElements;
                        }
                        // Same three-way setter: null clears and drops an existing list, a first
                        // non-null value goes through Initialize, and later values reuse the
                        // existing list through SetList.
                        set {
                            if ((value == null)) {
                                if ((this._clusterElements != null)) {
                                    this._clusterElements.Clear();
                                    this._clusterElements = null;
                                }
                            }
                            else {
                                if ((this._clusterElements == null)) {
                                    // Initialize receives the type manager as well as the value
                                    // and the name, matching the arguments the getter's
                                    // constructor gets.
                                    this._clusterElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType>.Initialize(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("cluster", ""));
                                }
                                else {
                                    // The list keeps its identity across assignments. A caller
                                    // holding an earlier Cluster reference still has the very
                                    // object SetList fills here.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._clusterElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Exposes the static map, which holds one entry from cluster to
                    /// ClusterLocalType and is filled in the static constructor.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                        get {
                            return localElementDictionary;
                        }
                    }
                    
                    /// <summary>
                    /// The element name is the plural clusters, with an empty namespace. It differs
                    /// from the singular cluster used for each child, and the two must not be
                    /// swapped.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("clusters", "");
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Returns the same shared manager as the explicit conversion and the Cluster
                    /// list, so all three resolve types in one place.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Copies are produced as ClustersLocalType, so the type argument must keep
                    /// naming this class.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Called only from the static constructor, and so only once. A second call
                    /// would throw, because cluster would already be a key.
                    /// </summary>
                    private static void BuildElementDictionary() {
                        localElementDictionary.Add(System.Xml.Linq.XName.Get("cluster", ""), typeof(Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType));
                    }
                    
                    /// <summary>
                    /// Returns the unordered-sequence model with the single cluster item built in
                    /// the static constructor.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return contentModel;
                    }
                    
                    /// <summary>
                    ///Placeholder for undocumented "cluster".
                    ///                        </summary>
                    public class ClusterLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        /// <summary>
                        /// Backing field for Derivedcolumn. Its element type is the derivedcolumn
                        /// class nested in ClusterLocalType, not the one nested in AnovaLocalType.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType.DerivedcolumnLocalType> _derivedcolumnElements;
                        
                        /// <summary>
                        /// Cache for the outlier-cutoff wrapper. It is created on demand by the
                        /// getter and set back to null when null is assigned.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _outlierCutoffAttributes;
                        
                        /// <summary>
                        /// Cache for the size wrapper. It is the one attribute list in this file
                        /// typed as int instead of string.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> _sizeAttributes;
                        
                        /// <summary>
                        /// Shared by every cluster instance. It holds the single derivedcolumn
                        /// entry added by this class's BuildElementDictionary.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                        
                        /// <summary>
                        /// Set once by the static constructor to an unordered sequence whose only
                        /// item is derivedcolumn.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                        
                        /// <summary>
                        /// Converts an XElement named cluster into this class through the shared
                        /// type manager. The cast must be written explicitly.
                        /// </summary>
                        public static explicit operator Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType(System.Xml.Linq.XElement xe) {
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                        }
                        
                        /// <summary>
                        /// Follows the same startup order as ClustersLocalType: allocate the map,
                        /// fill it, then build the content model. Filling before allocation would
                        /// fail on a null dictionary.
                        /// </summary>
                        static ClusterLocalType() {
                            localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                            BuildElementDictionary();
                            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                        new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("derivedcolumn", ""), true)});
                        }
                        
                        /// <summary>
                        /// Registers derivedcolumn at position 0, matching the single item in this
                        /// class's content model.
                        /// </summary>
                        public ClusterLocalType() {
                            this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("derivedcolumn", ""), 0);
                        }
                        
                        /// <summary>
                        /// Each cluster carries a list of derivedcolumn children, and each of those
                        /// has mean and std-dev attributes. The list is built on the first read and
                        /// is never returned as null.
                        /// </summary>
                        public System.Collections.Generic.IList<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType.DerivedcolumnLocalType> Derivedcolumn {
                            get {
                                if ((this._derivedcolumnElements == null)) {
                                    this._derivedcolumnElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType.DerivedcolumnLocalType>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("derivedcolumn", ""));
                                }
                                return this._derivedcolumnElements;
                            }
                            set {
                                if ((value == null)) {
                                    if ((this._derivedcolumnElements != null)) {
                                        this._derivedcolumnElements.Clear();
                                        this._derivedcolumnElements = null;
                                    }
                                }
                                else {
                                    // The first non-null assignment builds the list from the
                                    // value. Later assignments keep the list and go through
                                    // SetList.
                                    if ((this._derivedcolumnElements == null)) {
                                        this._derivedcolumnElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType.DerivedcolumnLocalType>.Initialize(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("derivedcolumn", ""));
                                    }
                                    else {
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._derivedcolumnElements, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// The outlier cutoff is stored as text under outlier-cutoff. No numeric
                        /// check is made here, so any string value is accepted.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> OutlierCutoff {
                            get {
                                if ((this._outlierCutoffAttributes == null)) {
                                    this._outlierCutoffAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("outlier-cutoff", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                return this._outlierCutoffAttributes;
                            }
                            // Null clears and releases an existing wrapper. A value either
                            // initializes a new wrapper or refills the current one, following the
                            // same rules as the other attributes.
                            set {
                                if ((value == null)) {
                                    if ((this._outlierCutoffAttributes != null)) {
                                        this._outlierCutoffAttributes.Clear();
                                        this._outlierCutoffAttributes = null;
                                    }
                                }
                                else {
                                    if ((this._outlierCutoffAttributes == null)) {
                                        this._outlierCutoffAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("outlier-cutoff", ""), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    else {
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._outlierCutoffAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// The only int-typed attribute in this file. It is bound with
                        /// XmlTypeCode.Int, so values are ints and limited to the int range, while
                        /// the sibling statistics stay strings.
                        /// </summary>
                        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> Size {
                            get {
                                if ((this._sizeAttributes == null)) {
                                    this._sizeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, System.Xml.Linq.XName.Get("size", ""), System.Xml.Schema.XmlTypeCode.Int);
                                }
                                return this._sizeAttributes;
                            }
                            // Assigning null before size has ever been read does nothing, because
                            // the wrapper has not been created yet.
                            set {
                                if ((value == null)) {
                                    if ((this._sizeAttributes != null)) {
                                        this._sizeAttributes.Clear();
                                        this._sizeAttributes = null;
                                    }
                                }
                                else {
                                    if ((this._sizeAttributes == null)) {
                                        // The Int type code here must match the one in the getter.
                                        // If they differed, a wrapper created by a write would
                                        // type the attribute differently from one created by a
                                        // read.
                                        this._sizeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, System.Xml.Linq.XName.Get("size", ""), System.Xml.Schema.XmlTypeCode.Int);
                                    }
                                    else {
                                        global::Xml.Schema.Linq.XTypedServices.SetList(this._sizeAttributes, value);
                                    }
                                }
                            }
                        }
                        
                        /// <summary>
                        /// Returns the static map from derivedcolumn to this class's nested
                        /// DerivedcolumnLocalType.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                            get {
                                return localElementDictionary;
                            }
                        }
                        
                        /// <summary>
                        /// The name cluster matches the name ClustersLocalType registers in its
                        /// dictionary, its child order and its content model. All four places must
                        /// stay aligned.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                            get {
                                return System.Xml.Linq.XName.Get("cluster", "");
                            }
                        }
                        
                        /// <summary>
                        /// Reports a fragment origin, the same as every other nested class here.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                            get {
                                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                            }
                        }
                        
                        /// <summary>
                        /// Returns the shared manager that this class's conversion and
                        /// Derivedcolumn list also use.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                            get {
                                return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        /// <summary>
                        /// Copies are produced as ClusterLocalType, so the type argument must keep
                        /// naming this class.
                        /// </summary>
                        public override global::Xml.Schema.Linq.XTypedElement Clone() {
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType>(this);
                        }
                        
                        /// <summary>
                        /// Runs once from the static constructor. A repeated derivedcolumn key
                        /// would make Dictionary.Add throw.
                        /// </summary>
                        private static void BuildElementDictionary() {
                            localElementDictionary.Add(System.Xml.Linq.XName.Get("derivedcolumn", ""), typeof(Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType.DerivedcolumnLocalType));
                        }
                        
                        /// <summary>
                        /// Returns the static model whose one item is derivedcolumn.
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                            return contentModel;
                        }
                        
                        /// <summary>
                        ///Placeholder for undocumented "derivedcolumn".
                        ///                            </summary>
                        public class DerivedcolumnLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                            /// <summary>
                            /// Backing field for the mean attribute wrapper. The value is kept as
                            /// text, not parsed.
                            /// </summary>
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _meanAttributes;
                            
                            /// <summary>
                            /// Backing field for the std-dev attribute wrapper, also string-typed.
                            /// </summary>
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _stdDevAttributes;
                            
                            /// <summary>
                            /// Converts an XElement named derivedcolumn into the cluster-side
                            /// class. The AnovaLocalType variant has a separate conversion of its
                            /// own.
                            /// </summary>
                            public static explicit operator Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType.DerivedcolumnLocalType(System.Xml.Linq.XElement xe) {
                                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType.DerivedcolumnLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                            }
                            
                            /// <summary>
                            /// The constructor is empty and registers no child order, because this
                            /// element declares no child elements, only the two attributes.
                            /// </summary>
                            public DerivedcolumnLocalType() {
                            }
                            
                            /// <summary>
                            /// The mean attribute as a string list. The wrapper is created on the
                            /// first read and reused on later reads.
                            /// </summary>
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Mean {
                                get {
                                    if ((this._meanAttributes == null)) {
                                        this._meanAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("mean", ""), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return this._meanAttributes;
                                }
                                // A first value goes through Initialize and a later one through
                                // SetList. Null clears and drops the wrapper only if one exists.
                                set {
                                    if ((value == null)) {
                                        if ((this._meanAttributes != null)) {
                                            this._meanAttributes.Clear();
                                            this._meanAttributes = null;
                                        }
                                    }
                                    else {
                                        if ((this._meanAttributes == null)) {
                                            this._meanAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("mean", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        else {
                                            global::Xml.Schema.Linq.XTypedServices.SetList(this._meanAttributes, value);
                                        }
                                    }
                                }
                            }
                            
                            /// <summary>
                            /// The property StdDev maps to the hyphenated attribute name std-dev.
                            /// The name is written twice, once in the getter and once in
                            /// Initialize.
                            /// </summary>
                            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> StdDev {
                                get {
                                    if ((this._stdDevAttributes == null)) {
                                        this._stdDevAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("std-dev", ""), System.Xml.Schema.XmlTypeCode.String);
                                    }
                                    return this._stdDevAttributes;
                                }
                                // Setting null before any read leaves nothing to clear. Setting a
                                // value keeps the existing wrapper if there is one.
                                set {
                                    if ((value == null)) {
                                        if ((this._stdDevAttributes != null)) {
                                            this._stdDevAttributes.Clear();
                                            this._stdDevAttributes = null;
                                        }
                                    }
                                    else {
                                        if ((this._stdDevAttributes == null)) {
                                            this._stdDevAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("std-dev", ""), System.Xml.Schema.XmlTypeCode.String);
                                        }
                                        else {
                                            global::Xml.Schema.Linq.XTypedServices.SetList(this._stdDevAttributes, value);
                                        }
                                    }
                                }
                            }
                            
                            /// <summary>
                            /// The name derivedcolumn matches the entry ClusterLocalType puts in
                            /// its dictionary, child order and content model.
                            /// </summary>
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                get {
                                    return System.Xml.Linq.XName.Get("derivedcolumn", "");
                                }
                            }
                            
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                get {
                                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                                }
                            }
                            
                            /// <summary>
                            /// Uses the same shared manager as the conversion operator above.
                            /// </summary>
                            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                get {
                                    return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                                }
                            }
                            
                            /// <summary>
                            /// Copies are produced as this cluster-side DerivedcolumnLocalType.
                            /// </summary>
                            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Column.StatisticalModelLocalType.ModelSummaryLocalType.ClustersLocalType.ClusterLocalType.DerivedcolumnLocalType>(this);
                            }
                            
                            /// <summary>
                            /// Returns ContentModelEntity.Default rather than a static model of its
                            /// own. This fits the empty constructor: no child elements are
                            /// described for this element.
                            /// </summary>
                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                return global::Xml.Schema.Linq.ContentModelEntity.Default;
                            }
                        }
                    }
                }
                
                /// <summary>
                ///Placeholder for undocumented "anova".
                ///                    </summary>
                public partial class AnovaLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    /// <summary>
                    /// Backing field for the anova derivedcolumn list. Its entries are
                    /// AnovaLocalType.DerivedcolumnLocalType, not the class used under cluster.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSummaryLocalType.AnovaLocalType.DerivedcolumnLocalType> _derivedcolumnElements;
                    
                    /// <summary>
                    /// Static and shared by all anova instances. It is allocated in the static
                    /// constructor before BuildElementDictionary fills it.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                    
                    /// <summary>
                    /// Assigned once by the static constructor and then used unchanged by every
                    /// anova instance.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    
                    /// <summary>
                    /// Converts an XElement named anova into this class through the shared type
                    /// manager. The cast must be explicit.
                    /// </summary>
                    public static explicit operator Column.StatisticalModelLocalType.ModelSummaryLocalType.AnovaLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Column.StatisticalModelLocalType.ModelSummaryLocalType.AnovaLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Uses the same once-only order as the other classes: allocate the dictionary,
                    /// let this class's own BuildElementDictionary fill it, then build the model.
                    /// </summary>
                    static AnovaLocalType() {
                        localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                        BuildElementDictionary();
                        // An unordered sequence with the single item derivedcolumn, matching the
                        // child order registered in the constructor.
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("derivedcolumn", ""), true)});
                    }
                    
                    /// <summary>
                    /// Registers derivedcolumn at position 0, the only child name of anova.
                    /// </summary>
                    public AnovaLocalType() {
                        this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("derivedcolumn", ""), 0);
                    }
                    
                    /// <summary>
                    /// The list is typed as AnovaLocalType.DerivedcolumnLocalType. Under cluster,
                    /// the same element name derivedcolumn maps to a different class.
                    /// </summary>
                    public System.Collections.Generic.IList<Column.StatisticalModelLocalType.ModelSummaryLocalType.AnovaLocalType.DerivedcolumnLocalType> Derivedcolumn {
                        get {
                            if ((this._derivedcolumnElements == null)) {
                                this._derivedcolumnElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSummaryLocalType.AnovaLocalType.DerivedcolumnLocalType>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("derivedcolumn", ""));
                            }
                            return this._derivedcolumnElements;
                        }
                        // Null clears and releases the list, a first value goes through
                        // Initialize, and a later value refills the kept list through SetList.
                        set {
                            if ((value == null)) {
                                if ((this._derivedcolumnElements != null)) {
                                    this._derivedcolumnElements.Clear();
                                    this._derivedcolumnElements = null;
                                }
                            }
                            else {
                                if ((this._derivedcolumnElements == null)) {
                                    this._derivedcolumnElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Column.StatisticalModelLocalType.ModelSummaryLocalType.AnovaLocalType.DerivedcolumnLocalType>.Initialize(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("derivedcolumn", ""));
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._derivedcolumnElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Returns the static map shared by all anova instances.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                        get {
                            return localElementDictionary;
                        }
                    }
                    
                    /// <summary>
                    /// Gives the element name anova with an empty namespace. It matches the key
                    /// ModelSummaryLocalType registers for AnovaLocalType.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("anova", "");
                        }
                    }
                    
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Returns the same single manager that this class's conversion operator and
                    /// Derivedcolumn list use.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                        }
                    }
                }
            }
        }
    }
}
