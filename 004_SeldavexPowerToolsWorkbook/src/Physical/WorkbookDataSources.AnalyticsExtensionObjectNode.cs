#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    public partial class WorkbookDataSources : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        public partial class DataSourceLocalType : global::Xml.Schema.Linq.XTypedElement, ISeldavexFileRootElement, global::Xml.Schema.Linq.IXMetaData {

            public partial class ObjectGraphLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                public partial class RelationshipsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    public partial class RelationshipLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        /// <summary>
                        /// Cached list of SQLExpressionGExpression wrappers for this relationship
                        /// element. The attribute hides it from debugger variable windows, so an
                        /// inspected instance shows its public members rather than this backing
                        /// store.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression> _expressionElements;
                        
                        /// <summary>
                        /// Cached list of FirstEndPointLocalType wrappers. Like the other list
                        /// fields here, it is hidden from the debugger and holds a per-instance
                        /// list object.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType.RelationshipLocalType.FirstEndPointLocalType> _firstEndPointElements;
                        
                        /// <summary>
                        /// Cached list of SecondEndPointLocalType wrappers. It is kept apart from
                        /// the first-endpoint list, so each endpoint type has its own typed
                        /// collection.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType.RelationshipLocalType.SecondEndPointLocalType> _secondEndPointElements;
                        
                        /// <summary>
                        /// Static map from child element name to CLR type, shared by every
                        /// RelationshipLocalType instance rather than rebuilt per object.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                        
                        /// <summary>
                        /// Static content model shared by every RelationshipLocalType instance; the
                        /// library reads it through the IXMetaData interface.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                        
                        /// <summary>
                        /// Turns a raw XElement into a RelationshipLocalType by passing it to
                        /// XTypedServices.ToXTypedElement together with the singleton type manager,
                        /// so the element's name is resolved through the same manager the rest of
                        /// the file uses.
                        /// </summary>
                        public static explicit operator WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType.RelationshipLocalType(global::System.Xml.Linq.XElement xe) {
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType.RelationshipLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                    }
                    
                    /// <summary>
                    /// Backing store for the Relationship property. It stays null until the getter
                    /// first runs or the setter assigns a non-null list, and it goes back to null
                    /// when null is assigned.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType.RelationshipLocalType> _relationshipElements;
                    
                    /// <summary>
                    /// Name-to-type map for the children of "relationships". The static constructor
                    /// creates it and fills it through BuildElementDictionary.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                    
                    /// <summary>
                    /// Content model describing the allowed "relationship" children. The static
                    /// constructor assigns it and GetContentModel returns it.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    
                    /// <summary>
                    /// Wraps an XElement as a RelationshipsLocalType via XTypedServices and the
                    /// singleton type manager, the same path used by the other explicit operators
                    /// in this file.
                    /// </summary>
                    public static explicit operator WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType(global::System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Runs once per type, before first use. The dictionary must be created before
                    /// BuildElementDictionary adds to it; swapping those two steps would make Add
                    /// run on a null field and throw NullReferenceException.
                    /// </summary>
                    static RelationshipsLocalType() {
                        // Starts empty; its only entry is added by the next call.
                        localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                        BuildElementDictionary();
                        // Content model with a single unordered-sequence item for "relationship",
                        // passed true as its flag, unlike the Input and Output types below, which
                        // pass false for "relation".
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("relationship", ""), true)});
                    }
                    
                    /// <summary>
                    /// Registers "relationship" at order index 0 so the base element knows where
                    /// that child belongs among its children; it is the only child name this type
                    /// registers.
                    /// </summary>
                    public RelationshipsLocalType() {
                        RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("relationship", ""), 0);
                    }
                    
                    /// <summary>
                    /// Typed list view over this element's "relationship" children. The getter
                    /// builds it on demand, and the setter either drops, initializes or overwrites
                    /// it depending on the value given and the cached state.
                    /// </summary>
                    public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType.RelationshipLocalType> Relationship {
                        get {
                            // The first read creates the list. Later reads return the same object,
                            // so callers can keep a reference and keep working with it.
                            if ((_relationshipElements == null)) {
                                // The list is bound to this element, the singleton type manager
                                // and the child name "relationship"; the name ties it to those
                                // children and no others.
                                _relationshipElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType.RelationshipLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("relationship", ""));
                            }
                            return _relationshipElements;
                        }
                        set {
                            // Assigning null releases the list. If nothing was cached yet, the
                            // call does nothing.
                            if ((value == null)) {
                                if ((_relationshipElements != null)) {
                                    // Clear runs before the reference is dropped, so the existing
                                    // list is emptied first. Nulling first would leave no way to
                                    // reach it.
                                    _relationshipElements.Clear();
                                    // Resetting to null lets the next getter call build a fresh
                                    // list, as on first use.
                                    _relationshipElements = null;
                                }
                            }
                            else {
                                // With no cached list, the static Initialize builds one already
                                // holding the caller's items instead of creating an empty list and
                                // copying afterwards.
                                if ((_relationshipElements == null)) {
                                    // Initialize gets the same owner, type manager and
                                    // "relationship" name as the getter, plus the supplied items.
                                    _relationshipElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType.RelationshipLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("relationship", ""));
                                }
                                else {
                                    // A list already exists, so SetList replaces its contents with
                                    // the supplied items and keeps the same list object for
                                    // holders of the old reference.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(_relationshipElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Lets the library look up the CLR type for a child name through the static
                    /// dictionary; the attribute keeps it out of debugger views.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                        get {
                            return localElementDictionary;
                        }
                    }
                    
                    /// <summary>
                    /// Reports this type's element name as "relationships" with an empty namespace.
                    /// It is the plural of the child name "relationship" that the list property
                    /// uses.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return global::System.Xml.Linq.XName.Get("relationships", "");
                        }
                    }
                    
                    /// <summary>
                    /// Marks the type as coming from a schema fragment, the same origin each type
                    /// in this file reports.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Returns the singleton type manager, the same instance passed to the casts
                    /// and list constructors above, so every lookup goes through one manager.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Copies this element through XTypedServices.CloneXTypedElement and returns it
                    /// as the base XTypedElement type.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<RelationshipsLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Fills the child map. For example, a child named "relationship" with no
                    /// namespace maps to RelationshipLocalType. It is private and only the static
                    /// constructor calls it in this code, so the Add never meets a duplicate key,
                    /// which Dictionary.Add would reject with an exception.
                    /// </summary>
                    private static void BuildElementDictionary() {
                        localElementDictionary.Add(global::System.Xml.Linq.XName.Get("relationship", ""), typeof(WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType.RelationshipLocalType));
                    }
                    
                    /// <summary>
                    /// Hands the library the static content model built in the static constructor.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return contentModel;
                    }
                }
            public partial class ObjectsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                public partial class ObjectLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    public partial class PropertiesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        public partial class AnalyticsExtensionObjectNodeLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                            
                            /// <summary>
                            /// Typed list over "script-code" children, built on first read and
                            /// handled by the same null, initialize and replace rules as the
                            /// Relationship property above.
                            /// </summary>
                            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.ScriptCodeLocalType> ScriptCode {
                                get {
                                    if ((_scriptCodeElements == null)) {
                                        // Bound to this element and the child name "script-code",
                                        // so only those children belong to this list.
                                        _scriptCodeElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.ScriptCodeLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("script-code", ""));
                                    }
                                    return _scriptCodeElements;
                                }
                                set {
                                    // Null drops the script-code list after clearing it; when no
                                    // list exists, nothing happens.
                                    if ((value == null)) {
                                        if ((_scriptCodeElements != null)) {
                                            _scriptCodeElements.Clear();
                                            _scriptCodeElements = null;
                                        }
                                    }
                                    else {
                                        // With no list yet, Initialize creates one preloaded with
                                        // the supplied items under "script-code".
                                        if ((_scriptCodeElements == null)) {
                                            _scriptCodeElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.ScriptCodeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("script-code", ""));
                                        }
                                        else {
                                            // SetList overwrites the existing list's contents and
                                            // keeps the same list object.
                                            global::Xml.Schema.Linq.XTypedServices.SetList(_scriptCodeElements, value);
                                        }
                                    }
                                }
                            }
                            
                            /// <summary>
                            /// Typed list over "input" children. Each item is an InputLocalType,
                            /// which in turn holds "relation" children.
                            /// </summary>
                            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.InputLocalType> Input {
                                get {
                                    if ((_inputElements == null)) {
                                        // Created lazily on the first get and tied to the child
                                        // name "input".
                                        _inputElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.InputLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("input", ""));
                                    }
                                    return _inputElements;
                                }
                                set {
                                    // Null clears the input list before dropping it, so the next
                                    // read starts a new one.
                                    if ((value == null)) {
                                        if ((_inputElements != null)) {
                                            _inputElements.Clear();
                                            _inputElements = null;
                                        }
                                    }
                                    else {
                                        // Fresh list preloaded with the supplied items when none
                                        // is cached.
                                        if ((_inputElements == null)) {
                                            _inputElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.InputLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("input", ""));
                                        }
                                        else {
                                            // Replaces the contents of the cached input list and
                                            // keeps its identity.
                                            global::Xml.Schema.Linq.XTypedServices.SetList(_inputElements, value);
                                        }
                                    }
                                }
                            }
                            
                            /// <summary>
                            /// Typed list over "output" children. It has the same shape as Input,
                            /// with OutputLocalType items.
                            /// </summary>
                            public global::System.Collections.Generic.IList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.OutputLocalType> Output {
                                get {
                                    if ((_outputElements == null)) {
                                        // Created lazily on the first get and tied to the child
                                        // name "output".
                                        _outputElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.OutputLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("output", ""));
                                    }
                                    return _outputElements;
                                }
                                set {
                                    // Null clears, then forgets, the output list; a later get
                                    // rebuilds it empty.
                                    if ((value == null)) {
                                        if ((_outputElements != null)) {
                                            _outputElements.Clear();
                                            _outputElements = null;
                                        }
                                    }
                                    else {
                                        // When no output list exists yet, Initialize builds one
                                        // from the supplied items.
                                        if ((_outputElements == null)) {
                                            _outputElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.OutputLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("output", ""));
                                        }
                                        else {
                                            // Otherwise SetList swaps in the new items and keeps
                                            // the same list object.
                                            global::Xml.Schema.Linq.XTypedServices.SetList(_outputElements, value);
                                        }
                                    }
                                }
                            }
                            
                            /// <summary>
                            /// Gives the library this type's child name map, which
                            /// BuildElementDictionary below fills with three entries.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                                get {
                                    return localElementDictionary;
                                }
                            }
                            
                            /// <summary>
                            /// Element name "analytics-extension-object-node" in no namespace.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                get {
                                    return global::System.Xml.Linq.XName.Get("analytics-extension-object-node", "");
                                }
                            }
                            
                            /// <summary>
                            /// Origin reported as a schema fragment.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                get {
                                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                                }
                            }
                            
                            /// <summary>
                            /// Same singleton type manager as everywhere else in the file.
                            /// </summary>
                            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                get {
                                    return LinqToXsdTypeManager.Instance;
                                }
                            }
                            
                            /// <summary>
                            /// Deep copy through XTypedServices, returned as the base
                            /// XTypedElement.
                            /// </summary>
                            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AnalyticsExtensionObjectNodeLocalType>(this);
                            }
                            
                            /// <summary>
                            /// Adds three entries in order: "script-code", "input", "output". Each
                            /// is entered with the open generic IList&lt;&gt; as its type instead
                            /// of one of the nested element classes.
                            /// </summary>
                            private static void BuildElementDictionary() {
                                // Key "script-code" with no namespace.
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("script-code", ""), typeof(global::System.Collections.Generic.IList<>));
                                // Key "input" with no namespace.
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("input", ""), typeof(global::System.Collections.Generic.IList<>));
                                // Key "output" with no namespace.
                                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("output", ""), typeof(global::System.Collections.Generic.IList<>));
                            }
                            
                            /// <summary>
                            /// Returns the static content model used for this node's three child
                            /// kinds.
                            /// </summary>
                            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                return contentModel;
                            }
                            /// <summary>
                            /// Wraps a "script-code" element whose content is a plain string; it
                            /// has no child list, name map or per-type content model.
                            /// </summary>
                            public class ScriptCodeLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                                
                                /// <summary>
                                /// Casts an XElement to ScriptCodeLocalType through XTypedServices
                                /// and the singleton type manager.
                                /// </summary>
                                public static explicit operator WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.ScriptCodeLocalType(global::System.Xml.Linq.XElement xe) {
                                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.ScriptCodeLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }
                                
                                /// <summary>
                                /// Registers no child order, since this type has no child elements
                                /// to place.
                                /// </summary>
                                public ScriptCodeLocalType() {
                                }
                                
                                /// <summary>
                                /// String content of the element, read and written through the
                                /// built-in XML Schema string datatype.
                                /// </summary>
                                public string TypedValue {
                                    get {
                                        // Untyped is the underlying XElement that holds the text.
                                        global::System.Xml.Linq.XElement value = Untyped;
                                        // No underlying element means no value, so null is
                                        // returned instead of an empty string.
                                        if (value == null) {
                                            return null;
                                        }
                                        // Converts the element's text with the xs:string
                                        // datatype's ChangeType to string. For example, an element
                                        // with text abc yields "abc".
                                        return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(value.Value, typeof(string))));
                                    }
                                    set {
                                        // Stores the value through SetValue using the same
                                        // xs:string datatype the getter reads with, so a written
                                        // string reads back through the same conversion.
                                        SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
                                    }
                                }
                                
                                /// <summary>
                                /// Element name "script-code" in no namespace, matching the key
                                /// used by the parent's list and dictionary.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                    get {
                                        return global::System.Xml.Linq.XName.Get("script-code", "");
                                    }
                                }
                                
                                /// <summary>
                                /// Origin reported as a schema fragment.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                    get {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                                    }
                                }
                                
                                /// <summary>
                                /// Singleton type manager shared with the rest of the file.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                    get {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }
                                
                                /// <summary>
                                /// Copies this script-code element through XTypedServices.
                                /// </summary>
                                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ScriptCodeLocalType>(this);
                                }
                                
                                /// <summary>
                                /// Returns the library's default content model instead of a static
                                /// field, as this text-only type keeps no model of its own.
                                /// </summary>
                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                                }
                            }
                            /// <summary>
                            /// Wraps an "input" element whose content is a list of "relation"
                            /// children typed as RelationGRelation.
                            /// </summary>
                            public class InputLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                                /// <summary>
                                /// Backing list for Relation; null until first read or non-null
                                /// assignment.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<RelationGRelation> _relationElements;
                                
                                /// <summary>
                                /// Static child name map, filled once in the static constructor.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                                
                                /// <summary>
                                /// Static content model for the "relation" children.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                                
                                /// <summary>
                                /// Casts an XElement to InputLocalType through XTypedServices and
                                /// the singleton type manager.
                                /// </summary>
                                public static explicit operator WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.InputLocalType(global::System.Xml.Linq.XElement xe) {
                                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.InputLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }
                                
                                /// <summary>
                                /// Creates the dictionary before filling it, then builds the
                                /// content model. The same order is required as in
                                /// RelationshipsLocalType, or Add runs on null.
                                /// </summary>
                                static InputLocalType() {
                                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                                    BuildElementDictionary();
                                    // A single unordered-sequence item for "relation", passed
                                    // false as its flag, unlike the true used for "relationship".
                                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                                new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("relation", ""), false)});
                                }
                                
                                /// <summary>
                                /// Places "relation" at order index 0, its only registered child.
                                /// </summary>
                                public InputLocalType() {
                                    RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("relation", ""), 0);
                                }
                                
                                /// <summary>
                                /// Typed list over "relation" children, with the same lazy get and
                                /// null, initialize and replace set rules as the other lists.
                                /// </summary>
                                public global::System.Collections.Generic.IList<RelationGRelation> Relation {
                                    get {
                                        // Built once on the first read, then the cached object is
                                        // returned.
                                        if ((_relationElements == null)) {
                                            _relationElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<RelationGRelation>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("relation", ""));
                                        }
                                        return _relationElements;
                                    }
                                    set {
                                        // Null clears the relation list, then drops it; with no
                                        // list, nothing happens.
                                        if ((value == null)) {
                                            if ((_relationElements != null)) {
                                                // Emptied before the reference is released, so no
                                                // list is left holding items.
                                                _relationElements.Clear();
                                                _relationElements = null;
                                            }
                                        }
                                        else {
                                            // No list yet, so Initialize builds one preloaded with
                                            // the supplied relations.
                                            if ((_relationElements == null)) {
                                                _relationElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<RelationGRelation>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("relation", ""));
                                            }
                                            else {
                                                // Existing list kept, contents replaced by SetList.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(_relationElements, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Exposes the static name map to the library.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                                    get {
                                        return localElementDictionary;
                                    }
                                }
                                
                                /// <summary>
                                /// Element name "input" in no namespace, matching the parent's
                                /// "input" list.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                    get {
                                        return global::System.Xml.Linq.XName.Get("input", "");
                                    }
                                }
                                
                                /// <summary>
                                /// Origin reported as a schema fragment.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                    get {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                                    }
                                }
                                
                                /// <summary>
                                /// Singleton type manager.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                    get {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }
                                
                                /// <summary>
                                /// Copies this input element through XTypedServices.
                                /// </summary>
                                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<InputLocalType>(this);
                                }
                                
                                /// <summary>
                                /// One entry: "relation" mapped to the open generic IList&lt;&gt;.
                                /// </summary>
                                private static void BuildElementDictionary() {
                                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("relation", ""), typeof(global::System.Collections.Generic.IList<>));
                                }
                                
                                /// <summary>
                                /// Returns the content model built in the static constructor.
                                /// </summary>
                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                    return contentModel;
                                }
                            }
                            /// <summary>
                            /// Wraps an "output" element and holds "relation" children as
                            /// RelationGRelation, with the same structure as InputLocalType.
                            /// </summary>
                            public class OutputLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                                /// <summary>
                                /// Backing list for Relation, separate from the one in
                                /// InputLocalType.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<RelationGRelation> _relationElements;
                                
                                /// <summary>
                                /// Static child name map for this type alone.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                                
                                /// <summary>
                                /// Static content model for this type alone.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                                
                                /// <summary>
                                /// Casts an XElement to OutputLocalType through XTypedServices and
                                /// the singleton type manager.
                                /// </summary>
                                public static explicit operator WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.OutputLocalType(global::System.Xml.Linq.XElement xe) {
                                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType.ObjectLocalType.PropertiesLocalType.AnalyticsExtensionObjectNodeLocalType.OutputLocalType>(xe, LinqToXsdTypeManager.Instance);
                                }
                                
                                /// <summary>
                                /// Builds the dictionary, fills it, then sets the content model, in
                                /// the order the Add call needs.
                                /// </summary>
                                static OutputLocalType() {
                                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                                    BuildElementDictionary();
                                    // A single "relation" item passed false as its flag, the same
                                    // as InputLocalType.
                                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                                new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("relation", ""), false)});
                                }
                                
                                /// <summary>
                                /// Registers "relation" at order index 0.
                                /// </summary>
                                public OutputLocalType() {
                                    RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("relation", ""), 0);
                                }
                                
                                /// <summary>
                                /// Typed list over "relation" children of an output element.
                                /// </summary>
                                public global::System.Collections.Generic.IList<RelationGRelation> Relation {
                                    get {
                                        // Created on the first read and reused afterwards.
                                        if ((_relationElements == null)) {
                                            _relationElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<RelationGRelation>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("relation", ""));
                                        }
                                        return _relationElements;
                                    }
                                    set {
                                        // Null clears and forgets the list.
                                        if ((value == null)) {
                                            if ((_relationElements != null)) {
                                                // Cleared first, so the old list is emptied before
                                                // it becomes unreachable.
                                                _relationElements.Clear();
                                                _relationElements = null;
                                            }
                                        }
                                        else {
                                            // Initialize builds a preloaded list when none is
                                            // cached.
                                            if ((_relationElements == null)) {
                                                _relationElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<RelationGRelation>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("relation", ""));
                                            }
                                            else {
                                                // SetList overwrites the cached list's contents.
                                                global::Xml.Schema.Linq.XTypedServices.SetList(_relationElements, value);
                                            }
                                        }
                                    }
                                }
                                
                                /// <summary>
                                /// Exposes the static name map to the library.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                                    get {
                                        return localElementDictionary;
                                    }
                                }
                                
                                /// <summary>
                                /// Element name "output" in no namespace, matching the parent's
                                /// "output" list.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                                    get {
                                        return global::System.Xml.Linq.XName.Get("output", "");
                                    }
                                }
                                
                                /// <summary>
                                /// Origin reported as a schema fragment.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                                    get {
                                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                                    }
                                }
                                
                                /// <summary>
                                /// Singleton type manager.
                                /// </summary>
                                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                                    get {
                                        return LinqToXsdTypeManager.Instance;
                                    }
                                }
                                
                                /// <summary>
                                /// Copies this output element through XTypedServices.
                                /// </summary>
                                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<OutputLocalType>(this);
                                }
                                
                                /// <summary>
                                /// One entry: "relation" mapped to the open generic IList&lt;&gt;.
                                /// </summary>
                                private static void BuildElementDictionary() {
                                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("relation", ""), typeof(global::System.Collections.Generic.IList<>));
                                }
                                
                                /// <summary>
                                /// Returns the content model built in the static constructor.
                                /// </summary>
                                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                                    return contentModel;
                                }
                            }
                        }
                    }
                }
            }
            }
        }
    }
}
#pragma warning restore 1591
