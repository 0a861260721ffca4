/*
 * Typed wrappers over parts of a data-connection XML tree, built on the Xml.Schema.Linq
 * XTypedElement model. RefreshLocalType carries refresh-event children and three attribute lists.
 * The types under MetadataRecordLocalType wrap remote-name, remote-type, scale, width, and a
 * statistics container of statistic children. Each type is reached from a raw XElement through its
 * explicit cast, which passes the shared LinqToXsdTypeManager.Instance to
 * XTypedServices.ToXTypedElement. List members are built lazily and cached in private fields, and
 * setters drop, initialize or overwrite that cache. Container types set up a static element map
 * and content model once; leaf types report ContentModelEntity.Default and convert their text
 * through built-in XML Schema datatypes.
 */
#pragma warning disable 1591

using System;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    public partial class DataConnection : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
        [global::System.SerializableAttribute()]
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.ComponentModel.DesignerCategoryAttribute("code")]
        public partial class RefreshLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Cache for RefreshEvent. It stays null until the getter first runs or the setter
            /// receives a non-null value, and it goes back to null when the setter receives null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnection.RefreshLocalType.RefreshEventLocalType> _refreshEventElements;
            
            /// <summary>
            /// Cache behind AppendToLastPath, bound to the append-to-last-path attribute name. It
            /// has the same null-until-first-use lifecycle as the element list above.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _appendToLastPathAttributes;
            
            /// <summary>
            /// Cache behind IncrementKey, for the increment-key attribute, typed with
            /// XmlTypeCode.String.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _incrementKeyAttributes;
            
            /// <summary>
            /// Cache behind IncrementalUpdates. Its bool? element type matches the
            /// XmlTypeCode.Boolean code passed whenever the list is built.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _incrementalUpdatesAttributes;
            
            /// <summary>
            /// Maps child element names to the wrapper type used for them. Because it is static,
            /// every RefreshLocalType shares this one map, set up during static construction.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            /// <summary>
            /// Describes the allowed children as an unordered sequence. It is built once in the
            /// static constructor and shared by all instances.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Turns an existing XElement into a RefreshLocalType by calling
            /// XTypedServices.ToXTypedElement with the shared type manager instance. The same
            /// manager is used by every cast in this file.
            /// </summary>
            public static explicit operator RefreshLocalType(global::System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<RefreshLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs once, before the first instance or static member of RefreshLocalType is used.
            /// It prepares the shared element map and content model that instances read.
            /// </summary>
            static RefreshLocalType() {
                // The map is created first, so it already exists when BuildElementDictionary is
                // called on the next line.
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // The model holds a single item: refresh-event in no namespace, with its flag
                // argument set to true. The result is kept in the static contentModel field.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(XName.Get("refresh-event", ""), true)});
            }
            
            /// <summary>
            /// Builds an empty wrapper. All list caches stay null until their getters first run.
            /// </summary>
            public RefreshLocalType() {
            }
            
			/// <summary>
			/// Typed list of the refresh-event children, each seen as a RefreshEventLocalType.
			/// </summary>
			public global::System.Collections.Generic.IList<DataConnection.RefreshLocalType.RefreshEventLocalType> RefreshEvent
            {
                get {
                    // The first read builds a list bound to this element and the refresh-event
                    // name, then caches it. Later reads return the same list object, so changes
                    // made through one reference are visible through all of them.
                    if ((this._refreshEventElements == null)) {
					    this._refreshEventElements = new FeatureFlag.XFeatureFlagTypedElementList<DataConnection.RefreshLocalType.RefreshEventLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("refresh-event", ""));
                    }
                    return this._refreshEventElements;
                }
                set {
                    // Null means remove: an existing list is cleared and the cache reset, so the
                    // next get builds a fresh list. When nothing was cached yet, assigning null
                    // does nothing.
                    if ((value == null)) {
                        if ((this._refreshEventElements != null)) {
                            this._refreshEventElements.Clear();
                            this._refreshEventElements = null;
                        }
                        return;
                    }
                    // With no cache yet, Initialize builds a list bound to this element from the
                    // given values, and that list becomes the cache.
                    if ((this._refreshEventElements == null)) {
                        this._refreshEventElements = FeatureFlag.XFeatureFlagTypedElementList<DataConnection.RefreshLocalType.RefreshEventLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("refresh-event", ""));
                        return;
                    }
                    // A list already exists, so SetList replaces its contents with value. The
                    // cached list object is kept, so references obtained earlier from the getter
                    // stay current.
                    XTypedServices.SetList(this._refreshEventElements, value);
                    return;
                }
            }
			
			/// <summary>
			/// Typed list over this element's append-to-last-path attribute, handled as xs:string.
			/// It follows the same lazy get and three-way set as RefreshEvent.
			/// </summary>
			public FeatureFlag.XFeatureFlagTypedAttributeList<string> AppendToLastPath {
                get {
                    // Built on first access with the attribute name and the String type code, then
                    // reused by every later get.
                    if ((this._appendToLastPathAttributes == null)) {
					    this._appendToLastPathAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("append-to-last-path", ""), XmlTypeCode.String);
                    }
                    return this._appendToLastPathAttributes;
                }
                set {
                    // A null assignment clears the cached append-to-last-path list and forgets it.
                    // A following get starts over with a newly built list.
                    if ((value == null)) {
                        if ((this._appendToLastPathAttributes != null)) {
                            this._appendToLastPathAttributes.Clear();
                            this._appendToLastPathAttributes = null;
                        }
                        return;
                    }
                    if ((this._appendToLastPathAttributes == null)) {
                        // The first non-null assignment goes through Initialize, which receives
                        // this element, the values, the attribute name and the String type code.
                        this._appendToLastPathAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("append-to-last-path", ""), XmlTypeCode.String);
                        return;
                    }
                    // Later assignments overwrite the contents of the cached list rather than
                    // swapping in a new object.
                    XTypedServices.SetList(this._appendToLastPathAttributes, value);
                    return;
                }
            }
			
			/// <summary>
			/// Typed list over the increment-key attribute as xs:string. It is cached and reset
			/// exactly like AppendToLastPath.
			/// </summary>
			public FeatureFlag.XFeatureFlagTypedAttributeList<string> IncrementKey {
                get {
                    // Lazily built for increment-key. The attribute name passed here must match
                    // the one used in Initialize below, or reads and writes would target different
                    // attributes.
                    if ((this._incrementKeyAttributes == null)) {
					    this._incrementKeyAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("increment-key", ""), XmlTypeCode.String);
                    }
                    return this._incrementKeyAttributes;
                }
                set {
                    // Null clears and discards the increment-key list. Assigning null again
                    // afterwards finds no cache and returns at once.
                    if ((value == null)) {
                        if ((this._incrementKeyAttributes != null)) {
                            this._incrementKeyAttributes.Clear();
                            this._incrementKeyAttributes = null;
                        }
                        return;
                    }
                    if ((this._incrementKeyAttributes == null)) {
                        // This path runs only while the cache is null, so Initialize is reached at
                        // most once between resets.
                        this._incrementKeyAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("increment-key", ""), XmlTypeCode.String);
                        return;
                    }
                    XTypedServices.SetList(this._incrementKeyAttributes, value);
                    return;
                }
            }
			
			/// <summary>
			/// Typed list over the incremental-updates attribute. Entries are bool? and the list is
			/// created with XmlTypeCode.Boolean instead of String.
			/// </summary>
			public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> IncrementalUpdates {
                get {
                    if ((this._incrementalUpdatesAttributes == null)) {
					    // The Boolean type code is given both here and in Initialize, so lists
					    // built either way are typed alike.
					    this._incrementalUpdatesAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("incremental-updates", ""), XmlTypeCode.Boolean);
                    }
                    return this._incrementalUpdatesAttributes;
                }
                set {
                    // Null resets the incremental-updates cache, following the same rule as the
                    // other setters in this type.
                    if ((value == null)) {
                        if ((this._incrementalUpdatesAttributes != null)) {
                            this._incrementalUpdatesAttributes.Clear();
                            this._incrementalUpdatesAttributes = null;
                        }
                        return;
                    }
                    if ((this._incrementalUpdatesAttributes == null)) {
                        this._incrementalUpdatesAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("incremental-updates", ""), XmlTypeCode.Boolean);
                        return;
                    }
                    // An existing boolean list keeps its identity; only its contents are replaced
                    // from value.
                    XTypedServices.SetList(this._incrementalUpdatesAttributes, value);
                    return;
                }
            }
			
        }
        
        public partial class MetadataRecordsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            public partial class MetadataRecordLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                public partial class RemoteAliasLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    /// <summary>
                    /// Gives the Xml.Schema.Linq runtime the same LinqToXsdTypeManager.Instance
                    /// that the explicit casts use, so type lookups for this member go through one
                    /// shared manager.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Copies this wrapper through XTypedServices.CloneXTypedElement. The result is
                    /// typed as the XTypedElement base, so callers cast it back to use its own
                    /// members.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                    }
                    
                    /// <summary>
                    /// Returns the library default content model, since no child-element model is
                    /// declared for this type.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
                /// <summary>
                /// Wraps a remote-name element whose text is a plain string. With no children, it
                /// keeps no list caches and no element map.
                /// </summary>
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                [global::System.SerializableAttribute()]
                [global::System.Diagnostics.DebuggerStepThroughAttribute()]
                [global::System.ComponentModel.DesignerCategoryAttribute("code")]
                public class RemoteNameLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    /// <summary>
                    /// Casts a raw remote-name XElement to this wrapper through the shared type
                    /// manager.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public static explicit operator RemoteNameLocalType(global::System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<RemoteNameLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Builds an empty wrapper; TypedValue reads null until an element is in place.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public RemoteNameLocalType() {
                    }
                    /// <summary>
                    /// Element text read and written as xs:string.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public string TypedValue {
                        get {
                            // Untyped is the XElement behind this wrapper. When it is null, the
                            // getter returns null instead of failing on element.Value.
                            global::System.Xml.Linq.XElement element = this.Untyped;
                            if ((element == null)) {
                                return null;
                            }
                            // Converts through the built-in xs:string datatype, which returns the
                            // text as it stands; for example, "Orders" comes back as "Orders".
                            return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(element.Value, typeof(string))));
                        }
                        set {
                            // Stores value as the element content, using the xs:string datatype
                            // for the conversion.
                            SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                        }
                    }
                    
                    /// <summary>
                    /// Name this wrapper reports to the runtime: remote-name, with an empty
                    /// namespace.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return XName.Get("remote-name", "");
                        }
                    }
                    
                    /// <summary>
                    /// Reports SchemaOrigin.Fragment, the same origin given by the remote-type,
                    /// scale, width, statistic and statistics wrappers.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Shares the single LinqToXsdTypeManager.Instance with every other wrapper in
                    /// this file.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Copies through CloneXTypedElement and returns the copy as the XTypedElement
                    /// base type.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                    }
                    
                    /// <summary>
                    /// This is a text-only element, so it reports the library default content model
                    /// rather than a child list.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
                
                /// <summary>
                /// Wraps a remote-type element holding string text. Its shape is the same as the
                /// remote-name wrapper; only the reported name differs.
                /// </summary>
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                [global::System.SerializableAttribute()]
                [global::System.Diagnostics.DebuggerStepThroughAttribute()]
                [global::System.ComponentModel.DesignerCategoryAttribute("code")]
                public class RemoteTypeLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    /// <summary>
                    /// Casts a raw remote-type XElement to this wrapper through the shared type
                    /// manager.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public static explicit operator RemoteTypeLocalType(global::System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<RemoteTypeLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public RemoteTypeLocalType() {
                    }
                    /// <summary>
                    /// Element text read and written as xs:string.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public string TypedValue {
                        get {
                            // A missing underlying element yields null.
                            global::System.Xml.Linq.XElement element = this.Untyped;
                            if ((element == null)) {
                                return null;
                            }
                            // The xs:string conversion leaves the text unchanged, so an empty
                            // element reads as an empty string, not null.
                            return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(element.Value, typeof(string))));
                        }
                        set {
                            // Writes value as element content through the xs:string datatype.
                            SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            // Reports remote-type in no namespace.
                            return XName.Get("remote-type", "");
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            // The same shared manager instance used by the cast above.
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        // Returns a copy made by CloneXTypedElement.
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        // No child model of its own, so the library default is reported.
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
                
                /// <summary>
                /// Wraps a scale element whose text is an xs:int. It is exposed as int?, so a
                /// missing element or empty text reads as null.
                /// </summary>
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                [global::System.SerializableAttribute()]
                [global::System.Diagnostics.DebuggerStepThroughAttribute()]
                [global::System.ComponentModel.DesignerCategoryAttribute("code")]
                public class ScaleLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public static explicit operator ScaleLocalType(global::System.Xml.Linq.XElement xe) {
                        // Casts a raw scale XElement to this wrapper through the shared type
                        // manager.
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ScaleLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public ScaleLocalType() {
                    }
                    /// <summary>
                    /// Integer view of the element text.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public int? TypedValue {
                        get {
                            global::System.Xml.Linq.XElement element = this.Untyped;
                            // With no underlying element, there is nothing to parse, so the result
                            // is null.
                            if ((element == null)) {
                                return null;
                            }
                            // Empty text is treated as no value instead of being parsed, so
                            // <scale></scale> and <scale/> both read as null.
                            if (String.IsNullOrEmpty(element.Value)) {
                                return new System.Nullable<int>();
                            }
                            // Otherwise the text is parsed with the xs:int datatype: "12" gives
                            // 12. Non-numeric text, or text outside the xs:int range such as
                            // "3000000000", makes ChangeType throw rather than return null.
                            return ((int)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Int).Datatype.ChangeType(element.Value, typeof(int))));
                        }
                        set {
                            // Writes through the xs:int datatype, so 12 is stored as the text
                            // "12".
                            SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Int).Datatype);
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            // Reports scale in no namespace.
                            return XName.Get("scale", "");
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            // Fragment origin, as with the other single-value wrappers.
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        // Copies through CloneXTypedElement.
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        // A simple integer element, so the default content model applies.
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
                
                /// <summary>
                /// Container for repeated statistic children, each a StatisticLocalType. Unlike the
                /// leaf wrappers, it keeps a static element map and content model and exposes both
                /// through IXMetaData.
                /// </summary>
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                [global::System.SerializableAttribute()]
                [global::System.Diagnostics.DebuggerStepThroughAttribute()]
                [global::System.ComponentModel.DesignerCategoryAttribute("code")]
                public class StatisticsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    /// <summary>
                    /// A statistic element with string text, plus aggregation and datatype
                    /// attributes held as typed attribute lists.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.SerializableAttribute()]
                    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
                    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
                    public class StatisticLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                        
                        /// <summary>
                        /// Cache behind Aggregation. It is null until first used and null again
                        /// after the setter receives null.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _aggregationAttributes;
                        
                        /// <summary>
                        /// Cache behind DataType, bound to the attribute name datatype.
                        /// </summary>
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _dataTypeAttributes;
                        
                        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                        public static explicit operator StatisticLocalType(global::System.Xml.Linq.XElement xe) {
                            // Casts a raw statistic XElement to this wrapper through the shared
                            // type manager.
                            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StatisticLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        
                        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                        public StatisticLocalType() {
                        }
                        /// <summary>
                        /// Element text as xs:string. This is independent of the two attribute
                        /// lists, which live on the same element.
                        /// </summary>
                        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                        public string TypedValue {
                            get {
                                global::System.Xml.Linq.XElement element = this.Untyped;
                                // A missing underlying element reads as null.
                                if ((element == null)) {
                                    return null;
                                }
                                // The xs:string conversion returns the text unchanged.
                                return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(element.Value, typeof(string))));
                            }
                            set {
                                // Writes the content through the xs:string datatype; the
                                // attributes are left to their own properties.
                                SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                            }
                        }
                        
                        /// <summary>
                        /// Typed list over the aggregation attribute as xs:string, created lazily
                        /// and cached in _aggregationAttributes.
                        /// </summary>
                        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
						public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Aggregation {
                            get {
                                // The first read binds a new list to this element and the
                                // aggregation name; later reads reuse it.
                                if ((this._aggregationAttributes == null)) {
									this._aggregationAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("aggregation", ""), XmlTypeCode.String);
                                }
                                return this._aggregationAttributes;
                            }
                            set {
                                // Null clears and drops any cached aggregation list, so the next
                                // get builds a new one.
                                if ((value == null)) {
                                    if ((this._aggregationAttributes != null)) {
                                        this._aggregationAttributes.Clear();
                                        this._aggregationAttributes = null;
                                    }
                                    return;
                                }
                                if ((this._aggregationAttributes == null)) {
									// The first non-null assignment builds the cache from value
									// through Initialize.
									this._aggregationAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("aggregation", ""), XmlTypeCode.String);
                                    return;
                                }
                                // An existing list keeps its identity, and SetList overwrites its
                                // contents.
                                XTypedServices.SetList(this._aggregationAttributes, value);
                                return;
                            }
                        }
						
						 /// <summary>
						 /// The XML attribute is named datatype in lowercase, although the property
						 /// is DataType. Any change to the name must be made in both the getter and
						 /// Initialize.
						 /// </summary>
						 public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DataType {
                            get {
                                if ((this._dataTypeAttributes == null)) {
									// Built lazily with the datatype name and the String type
									// code.
									this._dataTypeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("datatype", ""), XmlTypeCode.String);
                                }
                                return this._dataTypeAttributes;
                            }
                            set {
                                if ((value == null)) {
                                    // Null clears and discards the datatype list.
                                    if ((this._dataTypeAttributes != null)) {
                                        this._dataTypeAttributes.Clear();
                                        this._dataTypeAttributes = null;
                                    }
                                    return;
                                }
                                if ((this._dataTypeAttributes == null)) {
									this._dataTypeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("datatype", ""), XmlTypeCode.String);
                                    return;
                                }
                                // Replaces the contents of the cached datatype list in place.
                                XTypedServices.SetList(this._dataTypeAttributes, value);
                                return;
                            }
                        }
                        
                        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                            get {
                                // Reports statistic in no namespace, the same name used as the key
                                // in the parent's element map.
                                return XName.Get("statistic", "");
                            }
                        }
                        
                        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                            get {
                                // Fragment origin, matching the parent container.
                                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                            }
                        }
                        
                        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                            get {
                                // Shared type manager, as used by the cast.
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        
                        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                        public override global::Xml.Schema.Linq.XTypedElement Clone() {
                            // Copies through CloneXTypedElement.
                            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                        }
                        
                        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                            // The statistic element declares no children, so the default content
                            // model is used.
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                    }
                    
                    /// <summary>
                    /// Cache for the Statistic list. It is null until first read or first non-null
                    /// assignment, and reset to null by a null assignment.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StatisticLocalType> _statisticElements;
                    
                    /// <summary>
                    /// Holds exactly one entry, statistic → StatisticLocalType, added by
                    /// BuildElementDictionary during static construction.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                    
                    /// <summary>
                    /// Unordered-sequence model with a single statistic item, built once and
                    /// returned by GetContentModel.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public static explicit operator StatisticsLocalType(global::System.Xml.Linq.XElement xe) {
                        // Casts a raw statistics XElement to this wrapper through the shared type
                        // manager.
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StatisticsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    static StatisticsLocalType() {
                        localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                        BuildElementDictionary();
                        // One item, statistic in no namespace, with its flag argument set to true.
                        // This mirrors the single key placed in the element map.
                        contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(XName.Get("statistic", ""), true)});
                    }
                    
                    /// <summary>
                    /// Builds an empty container; the Statistic list is created on first access.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public StatisticsLocalType() {
                    }
                    /// <summary>
                    /// Typed list of the statistic children.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
					public global::System.Collections.Generic.IList<StatisticLocalType> Statistic {
                        get {
                            // The first read binds a list to this element and the statistic name
                            // and caches it, so every later read returns that same object.
                            if ((this._statisticElements == null)) {
								this._statisticElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.StatisticsLocalType.StatisticLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("statistic", ""));
                            }
                            return this._statisticElements;
                        }
                        set {
                            // Null clears the current list and drops the cache. When no list was
                            // cached, null does nothing.
                            if ((value == null)) {
                                if ((this._statisticElements != null)) {
                                    this._statisticElements.Clear();
                                    this._statisticElements = null;
                                }
                                return;
                            }
                            if ((this._statisticElements == null)) {
								// No cache yet, so Initialize builds one from value, bound to this
								// element and the shared type manager.
								this._statisticElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType.StatisticsLocalType.StatisticLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("statistic", ""));
                                return;
                            }
                            // A cache exists, so its contents are replaced from value; callers
                            // already holding the list see the new items.
                            XTypedServices.SetList(this._statisticElements, value);
                            return;
                        }
                    }
                    
                    /// <summary>
                    /// Gives the runtime the static map, so a statistic child is recognized as
                    /// StatisticLocalType. Every instance returns the same dictionary object, so a
                    /// change made through one instance affects all of them.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                        get {
                            return localElementDictionary;
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            // Reports statistics in no namespace. Note the plural, which
                            // distinguishes this element from its statistic children.
                            return XName.Get("statistics", "");
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            // Fragment origin, as with the leaf wrappers.
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            // Shared type manager instance.
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        // Copies the container through CloneXTypedElement.
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    private static void BuildElementDictionary() {
                        localElementDictionary.Add(XName.Get("statistic", ""), typeof(StatisticLocalType));
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        // Returns the unordered-sequence model built in the static constructor,
                        // not the Default returned by the leaf wrappers.
                        return contentModel;
                    }
                }
                
                /// <summary>
                /// Wraps a width element whose text is an xs:int, exposed as int?. It behaves like
                /// the scale wrapper under a different name.
                /// </summary>
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                [global::System.SerializableAttribute()]
                [global::System.Diagnostics.DebuggerStepThroughAttribute()]
                [global::System.ComponentModel.DesignerCategoryAttribute("code")]
                public class WidthLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public static explicit operator WidthLocalType(global::System.Xml.Linq.XElement xe) {
                        // Casts a raw width XElement to this wrapper through the shared type
                        // manager.
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WidthLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public WidthLocalType() {
                    }
                    /// <summary>
                    /// Integer view of the width text.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public int? TypedValue {
                        get {
                            global::System.Xml.Linq.XElement element = this.Untyped;
                            // No underlying element means null.
                            if ((element == null)) {
                                return null;
                            }
                            // Empty text reads as null instead of reaching the parser, so <width/>
                            // gives null rather than an exception.
                            if (String.IsNullOrEmpty(element.Value)) {
                                return new System.Nullable<int>();
                            }
                            // Parses with xs:int: "80" gives 80. Text such as "80px", or a value
                            // beyond the int range, makes ChangeType throw.
                            return ((int)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Int).Datatype.ChangeType(element.Value, typeof(int))));
                        }
                        set {
                            // Stores the number through the xs:int datatype, so 80 becomes the
                            // text "80".
                            SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Int).Datatype);
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            // Reports width in no namespace.
                            return XName.Get("width", "");
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            // Fragment origin.
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        // Copies through CloneXTypedElement.
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                    }
                    
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xsd2Code.Library.Extended", "3.4.0.38968")]
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        // A simple integer element, so the default content model applies.
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }
        }
    }
}
#pragma warning restore 1591
