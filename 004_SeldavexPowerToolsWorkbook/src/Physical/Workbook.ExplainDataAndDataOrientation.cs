/*
 * Wraps two XML element trees, explain-data and data-orientation, in typed classes nested inside
 * Workbook, so callers read and edit child elements and attributes as lists and properties instead
 * of raw XElement nodes. A class with a static constructor fills a shared map from child element
 * name to wrapper type and builds a content model of its allowed children. The instance
 * constructors of those container classes register a position for each child name. Every list
 * property creates its wrapper on first read and binds it to this element and one child or
 * attribute name, so edits go through that wrapper. All names use the empty namespace, and every
 * class reports its name, origin and the one LinqToXsdTypeManager.Instance through explicit
 * IXMetaData members.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    using System.Collections.Generic;
    using System.Xml.Linq;
    using LSPLinq = global::Xml.Schema.Linq;

    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {

        #region Local Elements

        public partial class ExplainDataLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {

            /// <summary>
            /// Gives the element name explain-data with an empty namespace; this is the name the
            /// class reports through its metadata.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return System.Xml.Linq.XName.Get("explain-data", "");
                }
            }
            
            /// <summary>
            /// Marks the wrapper as describing an element declaration; every class in this file
            /// returns the same origin.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                }
            }
            
            /// <summary>
            /// Every class here returns the same LinqToXsdTypeManager.Instance, so type lookups for
            /// all of these wrappers go through one shared manager.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Passes the exact nested type to CloneXTypedElement, so the result's runtime type is
            /// ExplainDataLocalType even though callers receive it as XTypedElement and must cast
            /// it back.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.ExplainDataLocalType>(this);
            }
            
            /// <summary>
            /// Maps explanation-types to ExplanationTypesLocalType. Dictionary.Add throws
            /// ArgumentException on a repeated key, so this must run only once for the shared
            /// static map.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("explanation-types", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.Workbook.ExplainDataLocalType.ExplanationTypesLocalType));
            }
            
            /// <summary>
            /// Returns the content model held in the static field of this partial class.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return ExplainDataLocalType.contentModel;
            }
            
            /// <summary>
            /// Wraps explanation-types. Its only child element kind is explanation-type, which
            /// callers reach through the ExplanationType list.
            /// </summary>
            [LSPLinq::XSchema(Namespace="", XmlName="explanation-types")]
            public class ExplanationTypesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                /// <summary>
                /// Caches the ExplanationType list wrapper. It stays null until the first read and
                /// goes back to null when the property is set to null.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.ExplainDataLocalType.ExplanationTypesLocalType.ExplanationTypeLocalType> _explanationTypeElements;

                /// <summary>
                /// Maps child element names to wrapper types. Because it is static, all instances
                /// share one map, which the static constructor fills once.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;

                /// <summary>
                /// Describes the allowed children. The static constructor builds it once, and
                /// GetContentModel returns it.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Lets callers write (ExplanationTypesLocalType)xe to view a parsed XElement as
                /// this wrapper, resolving the type through the shared type manager.
                /// </summary>
                public static explicit operator Workbook.ExplainDataLocalType.ExplanationTypesLocalType(XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.ExplainDataLocalType.ExplanationTypesLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                static ExplanationTypesLocalType() {
                    // The dictionary must exist before BuildElementDictionary runs, because that
                    // method calls Add on it. With these two lines swapped, type initialization
                    // would throw, and the class could not be used at all.
                    localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                    BuildElementDictionary();
                    // The model has a single entry, explanation-type. It uses the same name as the
                    // dictionary entry and the instance constructor's order registration, so those
                    // three places stay in step.
                    contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("explanation-type", ""), true)});
                }
                
                public ExplanationTypesLocalType() {
                    // Registers explanation-type at position 0. This is the only order slot and
                    // matches its index in the content model.
                    RegisterChildElementOrder(XName.Get("explanation-type", ""), 0);
                }
                
                /// <summary>
                /// Exposes the explanation-type children as a list bound to this element. The
                /// getter never returns null.
                /// </summary>
                public IList<ExplainDataLocalType.ExplanationTypesLocalType.ExplanationTypeLocalType> ExplanationType {
                    get {
                        // Creates the wrapper on the first read and binds it to this element and
                        // the child name explanation-type. Every later read returns that same
                        // instance until the property is set to null.
                        if (this._explanationTypeElements == null) {
                            this._explanationTypeElements = new FeatureFlag.XFeatureFlagTypedElementList<ExplainDataLocalType.ExplanationTypesLocalType.ExplanationTypeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("explanation-type", ""));
                        }
                        return this._explanationTypeElements;
                    }
                    set {
                        // Setting null clears the cached list and drops the reference, so the next
                        // read builds a new wrapper. If no wrapper was ever created, assigning
                        // null does nothing here.
                        if (value == null)
                        {
                            if (this._explanationTypeElements != null) {
                                this._explanationTypeElements.Clear();
                                this._explanationTypeElements = null;
                            }
                        }
                        else
                        {
                            // With no cached wrapper, Initialize builds one from the assigned
                            // items. With a wrapper already cached, SetList receives the existing
                            // instance and the new items, and the field is not reassigned. For
                            // example, assigning a two-item list after a read goes through
                            // SetList, while assigning it before any read goes through Initialize.
                            if ((this._explanationTypeElements == null)) {
                                this._explanationTypeElements = FeatureFlag.XFeatureFlagTypedElementList<ExplainDataLocalType.ExplanationTypesLocalType.ExplanationTypeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("explanation-type", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._explanationTypeElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Returns the static map itself, so every instance exposes the same dictionary
                /// object. A change made through one instance is seen by all of them.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return ExplainDataLocalType.ExplanationTypesLocalType.localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Returns explanation-types in the empty namespace, matching the XmlName in the
                /// XSchema attribute on this class.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return System.Xml.Linq.XName.Get("explanation-types", "");
                    }
                }
                
                /// <summary>
                /// Reports an element origin, the same as the enclosing explain-data wrapper.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }
                
                /// <summary>
                /// Returns the shared type manager, the same one the explicit cast operator above
                /// passes to ToXTypedElement.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Names the concrete nested type, so the copy comes back as
                /// ExplanationTypesLocalType behind the XTypedElement return type.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.ExplainDataLocalType.ExplanationTypesLocalType>(this);
                }
                
                /// <summary>
                /// Maps explanation-type to ExplanationTypeLocalType. Its one caller is the static
                /// constructor, which runs it after the dictionary is created.
                /// </summary>
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(XName.Get("explanation-type", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.Workbook.ExplainDataLocalType.ExplanationTypesLocalType.ExplanationTypeLocalType));
                }
                
                /// <summary>
                /// Returns the single-entry model that the static constructor built.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return ExplanationTypesLocalType.contentModel;
                }
                
                /// <summary>
                /// Wraps one explanation-type element, which carries its data only in the enabled
                /// and type attributes. It has no child elements and no element map, and it uses
                /// the default content model.
                /// </summary>
                [LSPLinq::XSchema(Namespace="", XmlName="explanation-type")]
                public class ExplanationTypeLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    /// <summary>
                    /// Caches the enabled attribute wrapper, created with XmlTypeCode.Boolean. It
                    /// stays null until the first read.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<bool> _enabledAttributes;

                    /// <summary>
                    /// Caches the type attribute wrapper, created with XmlTypeCode.String. It stays
                    /// null until the first read.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;

                    /// <summary>
                    /// Lets callers write (ExplanationTypeLocalType)xe, for example on a child
                    /// taken from the parent's XElement, and resolves the wrapper through the
                    /// shared type manager.
                    /// </summary>
                    public static explicit operator Workbook.ExplainDataLocalType.ExplanationTypesLocalType.ExplanationTypeLocalType(XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.ExplainDataLocalType.ExplanationTypesLocalType.ExplanationTypeLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Nothing is registered here, because this element declares no child elements
                    /// whose order would need recording.
                    /// </summary>
                    public ExplanationTypeLocalType() {
                    }
                    
                    /// <summary>
                    /// Unlike the element list properties, this returns the concrete attribute list
                    /// type rather than IList. The list is bound to the attribute name enabled and
                    /// gets XmlTypeCode.Boolean as its schema type.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<bool> Enabled {
                        get {
                            // Created on the first read, so an element that is never asked for
                            // enabled never allocates this wrapper.
                            if ((this._enabledAttributes == null)) {
                                this._enabledAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, XName.Get("enabled", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._enabledAttributes;
                        }
                        set {
                            // Null clears the cached wrapper and forgets it, and a later read
                            // creates a fresh one. When nothing was cached, null is ignored.
                            if (value == null)
                            {
                                if (this._enabledAttributes != null) {
                                    this._enabledAttributes.Clear();
                                    this._enabledAttributes = null;
                                }
                            }
                            else
                            {
                                // The first non-null assignment creates the wrapper through
                                // Initialize with the attribute name and boolean type code. Later
                                // assignments pass the existing wrapper to SetList and keep that
                                // instance.
                                if ((this._enabledAttributes == null)) {
                                    this._enabledAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, XName.Get("enabled", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._enabledAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Follows the same lazy pattern as Enabled, bound to the attribute named type
                    /// with XmlTypeCode.String.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> Type {
                        get {
                            // Built on the first read, bound to this element and the attribute
                            // name type.
                            if ((this._typeAttributes == null)) {
                                this._typeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._typeAttributes;
                        }
                        set {
                            // Null clears and drops the cached wrapper, as Enabled does. If no
                            // wrapper exists yet, nothing happens.
                            if (value == null)
                            {
                                if (this._typeAttributes != null) {
                                    this._typeAttributes.Clear();
                                    this._typeAttributes = null;
                                }
                            }
                            else
                            {
                                // Initialize runs only when no wrapper is cached. Otherwise
                                // SetList updates the cached one, so callers holding the earlier
                                // list still hold the live instance.
                                if ((this._typeAttributes == null)) {
                                    this._typeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._typeAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Returns explanation-type in the empty namespace, the same key the parent's
                    /// dictionary uses for this type.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("explanation-type", "");
                        }
                    }
                    
                    /// <summary>
                    /// Reports an element origin, the same as its two enclosing wrappers.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                        }
                    }
                    
                    /// <summary>
                    /// Returns the same singleton manager used by the explicit cast operator.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Returns an ExplanationTypeLocalType copy, typed as XTypedElement.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.ExplainDataLocalType.ExplanationTypesLocalType.ExplanationTypeLocalType>(this);
                    }
                    
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        // Returns the library's default model, since this element declares no
                        // child elements of its own.
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                    #pragma warning restore 169
                }
            }
        }
        
        /// <summary>
        /// Wraps data-orientation, a container whose only child kind is data-orientation-item. It
        /// follows the same pattern as ExplanationTypesLocalType: a static map, a single-entry
        /// content model and one lazily created list.
        /// </summary>
        [LSPLinq::XSchema(Namespace="", XmlName="data-orientation")]
        public class DataOrientationLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            /// <summary>
            /// Caches the DataOrientationItem list wrapper. It stays null until the first read and
            /// goes back to null when the property is set to null.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType.DataOrientationItemLocalType> _dataOrientationItemElements;

            /// <summary>
            /// Holds the static name-to-type map shared by all instances, with one entry added by
            /// BuildElementDictionary.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;

            /// <summary>
            /// Holds the content model, built once in the static constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Lets callers write (DataOrientationLocalType)xe to view an existing data-orientation
            /// XElement through this wrapper.
            /// </summary>
            public static explicit operator Workbook.DataOrientationLocalType(XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.DataOrientationLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            static DataOrientationLocalType() {
                // The map must be created first, because BuildElementDictionary adds to it.
                // Reordering these lines would make type initialization fail.
                localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                // The content model has one item, data-orientation-item, under the same name that
                // the dictionary and the constructor use.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("data-orientation-item", ""), true)});
            }
            
            public DataOrientationLocalType() {
                // Puts data-orientation-item at position 0, the only slot, matching its place in
                // the content model.
                RegisterChildElementOrder(XName.Get("data-orientation-item", ""), 0);
            }
            
            public IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType.DataOrientationItemLocalType> DataOrientationItem {
                get {
                    // Created on first access and bound to the child name data-orientation-item.
                    // Repeated reads return the same wrapper.
                    if (this._dataOrientationItemElements == null) {
                        this._dataOrientationItemElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType.DataOrientationItemLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("data-orientation-item", ""));
                    }
                    return this._dataOrientationItemElements;
                }
                set {
                    // Null clears the cached list and drops the reference, and the next read
                    // creates a new wrapper. With nothing cached, null has no effect.
                    if (value == null)
                    {
                        if (this._dataOrientationItemElements != null) {
                            this._dataOrientationItemElements.Clear();
                            this._dataOrientationItemElements = null;
                        }
                    }
                    else
                    {
                        // The first non-null assignment goes through Initialize. Later ones hand
                        // the cached wrapper to SetList, so the field keeps the same instance.
                        if ((this._dataOrientationItemElements == null)) {
                            this._dataOrientationItemElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType.DataOrientationItemLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("data-orientation-item", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._dataOrientationItemElements, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the one static map, so all instances share it.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return DataOrientationLocalType.localElementDictionary;
                }
            }
            
            /// <summary>
            /// Returns data-orientation in the empty namespace, matching the XSchema attribute on
            /// the class.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return System.Xml.Linq.XName.Get("data-orientation", "");
                }
            }
            
            /// <summary>
            /// Reports an element origin, as every wrapper in this file does.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                }
            }
            
            /// <summary>
            /// Returns the same shared manager that the cast operator and the list wrappers
            /// receive.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Names DataOrientationLocalType explicitly, so the copy's runtime type matches this
            /// class.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType>(this);
            }
            
            /// <summary>
            /// Adds the single mapping from data-orientation-item to its wrapper. Running this
            /// twice would throw on the repeated key.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("data-orientation-item", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType.DataOrientationItemLocalType));
            }
            
            /// <summary>
            /// Returns the single-item model built in the static constructor.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return DataOrientationLocalType.contentModel;
            }
            
            /// <summary>
            /// Wraps one data-orientation-item with four child kinds, simple-id, desc, video-link
            /// and additional-resource. Each kind has its own lazily created list.
            /// </summary>
            [LSPLinq::XSchema(Namespace="", XmlName="data-orientation-item")]
            public class DataOrientationItemLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                /// <summary>
                /// Caches the simple-id list wrapper. It stays null until the first read.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedElementList<SimpleIdentifierGSimpleId> _simpleIdElements;

                /// <summary>
                /// Caches the desc list wrapper, whose items are DescLocalType text elements.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType.DataOrientationItemLocalType.DescLocalType> _descElements;

                /// <summary>
                /// Caches the video-link list wrapper. It has the same element type as
                /// additionalResource, so the two lists are kept apart only by the child name each
                /// wrapper is bound to.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedElementList<DataOrientationLinkCT> _videoLinkElements;

                /// <summary>
                /// Caches the additional-resource list wrapper, which holds DataOrientationLinkCT
                /// items like the video-link list.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedElementList<DataOrientationLinkCT> _additionalResourceElements;

                /// <summary>
                /// Holds the static map of four child names, shared by all instances.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;

                /// <summary>
                /// Holds the four-item content model, built once.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Lets callers write (DataOrientationItemLocalType)xe on an existing
                /// data-orientation-item XElement.
                /// </summary>
                public static explicit operator Workbook.DataOrientationLocalType.DataOrientationItemLocalType(XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.DataOrientationLocalType.DataOrientationItemLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                static DataOrientationItemLocalType() {
                    // Created before BuildElementDictionary adds to it. Otherwise the first Add
                    // would fail during type initialization.
                    localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                    BuildElementDictionary();
                    // Lists the four children in the order simple-id, desc, video-link,
                    // additional-resource. Only the last item is passed true, and the first three
                    // are passed false.
                    contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("simple-id", ""), false), 
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("desc", ""), false), 
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("video-link", ""), false), 
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("additional-resource", ""), true)});
                }
                
                public DataOrientationItemLocalType() {
                    // Positions 0 to 3 follow the order of the content model items, so desc gets
                    // position 1 and video-link gets position 2. A new child name would need
                    // matching entries here, in the content model and in BuildElementDictionary.
                    RegisterChildElementOrder(XName.Get("simple-id", ""), 0);
                    RegisterChildElementOrder(XName.Get("desc", ""), 1);
                    RegisterChildElementOrder(XName.Get("video-link", ""), 2);
                    RegisterChildElementOrder(XName.Get("additional-resource", ""), 3);
                }
                
                public IList<SimpleIdentifierGSimpleId> SimpleId {
                    get {
                        // Created on the first read and bound to the child name simple-id. Later
                        // reads return this same wrapper.
                        if (this._simpleIdElements == null) {
                            this._simpleIdElements = new FeatureFlag.XFeatureFlagTypedElementList<SimpleIdentifierGSimpleId>(this, LinqToXsdTypeManager.Instance, XName.Get("simple-id", ""));
                        }
                        return this._simpleIdElements;
                    }
                    set {
                        // Null clears and forgets the cached list, and a later read builds a new
                        // one. If nothing is cached, null is ignored.
                        if (value == null)
                        {
                            if (this._simpleIdElements != null) {
                                this._simpleIdElements.Clear();
                                this._simpleIdElements = null;
                            }
                        }
                        else
                        {
                            // Initialize runs only when no wrapper exists. Otherwise SetList
                            // receives the cached wrapper and the new items, and the field keeps
                            // its instance.
                            if ((this._simpleIdElements == null)) {
                                this._simpleIdElements = FeatureFlag.XFeatureFlagTypedElementList<SimpleIdentifierGSimpleId>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("simple-id", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._simpleIdElements, value);
                            }
                        }
                    }
                }
                
                public IList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType.DataOrientationItemLocalType.DescLocalType> Desc {
                    get {
                        // Bound to the child name desc. Each item is a DescLocalType whose text is
                        // reached through TypedValue.
                        if (this._descElements == null) {
                            this._descElements = new FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType.DataOrientationItemLocalType.DescLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("desc", ""));
                        }
                        return this._descElements;
                    }
                    set {
                        // Null follows the same path as the other lists: clear, then drop the
                        // cache.
                        if (value == null)
                        {
                            if (this._descElements != null) {
                                this._descElements.Clear();
                                this._descElements = null;
                            }
                        }
                        else
                        {
                            // The first assignment builds the wrapper with Initialize, and later
                            // ones reuse it through SetList.
                            if ((this._descElements == null)) {
                                this._descElements = FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType.DataOrientationItemLocalType.DescLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("desc", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._descElements, value);
                            }
                        }
                    }
                }
                
                public IList<DataOrientationLinkCT> VideoLink {
                    get {
                        // Bound to video-link. Items of the same type that sit under
                        // additional-resource are not part of this list's name binding.
                        if (this._videoLinkElements == null) {
                            this._videoLinkElements = new FeatureFlag.XFeatureFlagTypedElementList<DataOrientationLinkCT>(this, LinqToXsdTypeManager.Instance, XName.Get("video-link", ""));
                        }
                        return this._videoLinkElements;
                    }
                    set {
                        // Null clears the video-link list and drops the cache. With nothing
                        // cached, it does nothing.
                        if (value == null)
                        {
                            if (this._videoLinkElements != null) {
                                this._videoLinkElements.Clear();
                                this._videoLinkElements = null;
                            }
                        }
                        else
                        {
                            // Uses Initialize when no wrapper exists, and otherwise uses SetList
                            // on the cached one.
                            if ((this._videoLinkElements == null)) {
                                this._videoLinkElements = FeatureFlag.XFeatureFlagTypedElementList<DataOrientationLinkCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("video-link", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._videoLinkElements, value);
                            }
                        }
                    }
                }
                
                public IList<DataOrientationLinkCT> AdditionalResource {
                    get {
                        // Bound to additional-resource. It shares its item type with VideoLink,
                        // but it is tied to a different child name.
                        if (this._additionalResourceElements == null) {
                            this._additionalResourceElements = new FeatureFlag.XFeatureFlagTypedElementList<DataOrientationLinkCT>(this, LinqToXsdTypeManager.Instance, XName.Get("additional-resource", ""));
                        }
                        return this._additionalResourceElements;
                    }
                    set {
                        // Null clears and forgets the cached additional-resource list. A later
                        // read creates a new wrapper.
                        if (value == null)
                        {
                            if (this._additionalResourceElements != null) {
                                this._additionalResourceElements.Clear();
                                this._additionalResourceElements = null;
                            }
                        }
                        else
                        {
                            // The first assignment creates the wrapper, and later ones pass it to
                            // SetList so the same instance stays cached.
                            if ((this._additionalResourceElements == null)) {
                                this._additionalResourceElements = FeatureFlag.XFeatureFlagTypedElementList<DataOrientationLinkCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("additional-resource", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._additionalResourceElements, value);
                            }
                        }
                    }
                }

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        // Returns the shared static map holding the four child names.
                        return DataOrientationItemLocalType.localElementDictionary;
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        // Returns data-orientation-item in the empty namespace, the key the
                        // parent's dictionary uses for this type.
                        return System.Xml.Linq.XName.Get("data-orientation-item", "");
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        // Reports an element origin.
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        // Returns the same singleton manager passed to each of this class's list
                        // wrappers.
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    // Names the exact nested type, so the copy is a DataOrientationItemLocalType
                    // behind the base return type.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType.DataOrientationItemLocalType>(this);
                }
                
                private static void BuildElementDictionary() {
                    // Four names map to three types, because video-link and additional-resource
                    // both map to DataOrientationLinkCT. The keys are still distinct, so none of
                    // these Add calls collide.
                    localElementDictionary.Add(XName.Get("simple-id", ""), typeof(SimpleIdentifierGSimpleId));
                    localElementDictionary.Add(XName.Get("desc", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType.DataOrientationItemLocalType.DescLocalType));
                    localElementDictionary.Add(XName.Get("video-link", ""), typeof(DataOrientationLinkCT));
                    localElementDictionary.Add(XName.Get("additional-resource", ""), typeof(DataOrientationLinkCT));
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    // Returns the four-item model built in the static constructor.
                    return DataOrientationItemLocalType.contentModel;
                }
                
                /// <summary>
                /// Wraps desc, an element read and written as a single string through TypedValue.
                /// </summary>
                [LSPLinq::XSchema(Namespace="", XmlName="desc")]
                public class DescLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    /// <summary>
                    /// Lets callers write (DescLocalType)xe to view an existing desc XElement
                    /// through this wrapper.
                    /// </summary>
                    public static explicit operator Workbook.DataOrientationLocalType.DataOrientationItemLocalType.DescLocalType(XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Workbook.DataOrientationLocalType.DataOrientationItemLocalType.DescLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Nothing is registered, because desc declares no child elements here.
                    /// </summary>
                    public DescLocalType() {
                    }
                    
                    public string TypedValue {
                        get {
                            // Untyped is the XElement behind this wrapper. When it is null, the
                            // getter returns null instead of reading Value.
                            System.Xml.Linq.XElement underlyingXmlElement = Untyped;
                            if ((underlyingXmlElement == null)) {
                                return null;
                            }
                            // XElement.Value joins all text inside the element, so <desc>Intro
                            // <b>one</b></desc> gives Intro one. ChangeType with the built-in
                            // xs:string datatype then returns that text as a string.
                            return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(underlyingXmlElement.Value, typeof(string))));
                        }
                        set {
                            // Writes through SetValue with the same built-in xs:string datatype
                            // the getter reads with, so reads and writes use one type.
                            this.SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                        }
                    }
                    
                    /// <summary>
                    /// Returns desc in the empty namespace, matching the XSchema attribute on the
                    /// class and the parent's dictionary key.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("desc", "");
                        }
                    }
                    
                    /// <summary>
                    /// Reports an element origin, like every other wrapper in this file.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                        }
                    }
                    
                    /// <summary>
                    /// Returns the same shared manager that the cast operator uses.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Names DescLocalType explicitly, so the copy keeps this runtime type.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<global::Seldavex.PowerTools.Workbook.Physical.Workbook.DataOrientationLocalType.DataOrientationItemLocalType.DescLocalType>(this);
                    }
                    
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        // Returns the default model, since desc declares only text content and no
                        // child elements.
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                    #pragma warning restore 169
                }
            }
        }
        #endregion
    }
}
#pragma warning restore 1591
