/*
 * Typed wrappers for part of a data connection's XML: a map element with a list-valued value
 * attribute, a metadata-records container of repeated metadata-record children, and the record
 * itself, which holds many child-element lists and a class attribute. Each list property caches a
 * feature-flag list in a private field. The field is created on first read and bound to the owning
 * element and a fixed name; the setter resets, seeds or refills it. Static constructors build,
 * once per type, a name-to-type dictionary and an unordered content model, which the IXMetaData
 * members hand to LinqToXsd with the shared type manager.
 */
#region Using directives
using System;
using System.Xml.Linq;
using System.Diagnostics;
using System.Xml.Schema;
using System.Collections.Generic;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

using XmlSchema = System.Xml.Schema.XmlSchema;
#endregion

namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// There are no comments for datasource.connection in the schema.
    /// </summary>
    public partial class DataConnection : XTypedElement, IXMetaData {
        
        /// <summary>
        /// There are no comments for datasource.connection.column-instances.column-instance
        /// in the schema.
        /// </summary>
        public partial class ColsLocalType : XTypedElement, IXMetaData {
            
            /// <summary>
            /// There are no comments for datasource.connection.column-instances.column-instance.map
            ///  in the schema.
            /// </summary>
            public partial class MapLocalType : XTypedElement, IXMetaData {
                
                /// <summary>
                /// There are no comments for attribute value in schema.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Value {
                    // Built on first read and cached in _valueAttributes, so every later read
                    // returns that same list object. It is bound to this element, the attribute
                    // name value and XmlTypeCode.String, so its items are handled as xs:string
                    // values.
                    get {
                        if ((this._valueAttributes == null)) {
                            this._valueAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._valueAttributes;
                    }
                    set {
                        // Assigning null is the reset path: the cached list is cleared and then
                        // dropped, and the next read builds a new list. If the property was never
                        // read or set, the field is already null and nothing happens.
                        if ((value == null)) {
                            if ((this._valueAttributes != null)) {
                                this._valueAttributes.Clear();
                                this._valueAttributes = null;
                            }
                        }
                        else {
                            // The first non-null assignment goes through Initialize, which creates
                            // the list already seeded from value. It uses the same owner, name and
                            // type code as the getter.
                            if ((this._valueAttributes == null)) {
                                this._valueAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                // Once a list is cached, new values are handed to SetList on that
                                // existing list rather than swapping in another object. The field
                                // keeps its identity across assignments.
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._valueAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// SchemaName reports map as the element name this type stands for.
                /// DebuggerBrowsable Never keeps these explicit interface members out of debugger
                /// variable views.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName {
                    get {
                        return XName.Get("map", "");
                    }
                }
                
                /// <summary>
                /// Reports SchemaOrigin.Fragment, the same origin that each nested type in this
                /// file reports.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin {
                    get {
                        return SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Returns the shared LinqToXsdTypeManager singleton, the same instance the other
                /// types here pass to their lists and casts.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Cloning goes through CloneXTypedElement with this concrete type, so the copy
                /// comes back typed as MapLocalType.
                /// </summary>
                public override XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement<DataConnection.ColsLocalType.MapLocalType>(this);
                }
                
                /// <summary>
                /// Returns ContentModelEntity.Default instead of a built model. This type declares
                /// no child elements; its data sits in the value attribute.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel() {
                    return ContentModelEntity.Default;
                }
            }
        }
        
        /// <summary>
        /// There are no comments for datasource.connection.metadata-records in the schema.
        /// </summary>
        public partial class MetadataRecordsLocalType : XTypedElement, IXMetaData {
            
            /// <summary>
            /// Backing list for MetadataRecord. It is null until the first read or first non-null
            /// assignment, and returns to null when null is assigned.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<MetadataRecordLocalType> _metadataRecordElements;
            
            /// <summary>
            /// Shared by every instance: it maps each child element name to the CLR type that
            /// LinqToXsd should create for it. It is filled once in the static constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary;
            
            /// <summary>
            /// Built once in the static constructor and returned to every instance by
            /// GetContentModel.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            /// <summary>
            /// Cast the given <see cref="T:System.Xml.Linq.XNode"/> to <see cref="T:Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType"/>.
            /// </summary>
            /// <param name="xe">The <see cref="T:System.Xml.Linq.XElement"/> that is being cast.</param>
            /// <returns>The result of the cast.</returns>
            public static explicit operator DataConnection.MetadataRecordsLocalType(XElement xe) {
                // Wraps the XElement as this type through ToXTypedElement, using the same type
                // manager that TypeManager reports. Cast and metadata therefore agree on one
                // manager.
                return XTypedServices.ToXTypedElement<DataConnection.MetadataRecordsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Initializes static members of the <see cref="T:MetadataRecordsLocalType"/> class.
            /// </summary>
            static MetadataRecordsLocalType() {
                // The dictionary must exist before BuildElementDictionary adds to it. If these two
                // lines were swapped, Add would run on a null field, the type initializer would
                // fail, and every later use of the type would throw TypeInitializationException.
                localElementDictionary = new Dictionary<XName, Type>();
                BuildElementDictionary();
                // The model has a single item, metadata-record, passed true, while every item in
                // the record type's model is passed false. This name must stay identical to the
                // one registered in BuildElementDictionary and the one used by MetadataRecord.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("metadata-record", ""), true)});
            }
            
            /// <summary>
            /// Initializes a new instance of the <see cref="T:MetadataRecordsLocalType"/> class.
            /// </summary>
            public MetadataRecordsLocalType() {
            }
            
            /// <summary>
            /// There are no comments for metadata-record in the schema.
            /// </summary>
            public IList<MetadataRecordLocalType> MetadataRecord {
                // Built lazily against this element, the shared type manager and the
                // metadata-record name. Repeated reads share one list whose items are typed as
                // MetadataRecordLocalType.
                get {
                    if ((this._metadataRecordElements == null)) {
                        this._metadataRecordElements = new XFeatureFlagTypedElementList<MetadataRecordLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("metadata-record", ""));
                    }
                    return this._metadataRecordElements;
                }
                set {
                    // Null clears the cached list before the field is forgotten. Assigning null to
                    // a property that was never touched is a no-op.
                    if ((value == null)) {
                        if ((this._metadataRecordElements != null)) {
                            this._metadataRecordElements.Clear();
                            this._metadataRecordElements = null;
                        }
                    }
                    else {
                        // The first assignment seeds a new list through Initialize. Later
                        // assignments keep the existing list and pass the values to SetList.
                        if ((this._metadataRecordElements == null)) {
                            this._metadataRecordElements = XFeatureFlagTypedElementList<MetadataRecordLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("metadata-record", ""));
                        }
                        else {
                            XTypedServices.SetList<MetadataRecordLocalType>(this._metadataRecordElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Gets the local element dictionary.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                // Exposes the static dictionary built by the type initializer. Its single entry
                // maps metadata-record to MetadataRecordLocalType.
                get {
                    return localElementDictionary;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    // The plural metadata-records names this container, distinct from the singular
                    // metadata-record its children and its MetadataRecord list use.
                    return XName.Get("metadata-records", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Copies through CloneXTypedElement typed as this container, so the clone can be cast
            /// back to MetadataRecordsLocalType.
            /// </summary>
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement<DataConnection.MetadataRecordsLocalType>(this);
            }
            
            /// <summary>
            /// Called only from the static constructor, after localElementDictionary has been
            /// created. A second call would throw, because Dictionary.Add rejects the duplicate
            /// metadata-record key.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("metadata-record", ""), typeof(MetadataRecordLocalType));
            }
            
            /// <summary>
            /// Get the content model entity information for datasource.connection.metadata-records.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel() {
                // Returns the static model, so all instances share one content-model object.
                return contentModel;
            }
            
            /// <summary>
            /// There are no comments for datasource.connection.metadata-records.metadata-record in
            /// the schema.
            /// </summary>
            public partial class MetadataRecordLocalType : XTypedElement, IXMetaData {
                
                /// <summary>
                /// Each private list field below backs one child-element property. A field stays
                /// null until its property is first read or assigned a non-null value, and goes
                /// back to null when null is assigned.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<AggregationLocalType> _aggregationElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<ApproxCountLocalType> _approxCountElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<AttributesLocalType> _attributesElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<CaptionLocalType> _captionElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<CastToLocalTypeLocalType> _castToLocalTypeElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<CollationLocalType> _collationElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<ContainsNullLocalType> _containsNullElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<DefaultLocalType> _defaultElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<FamilyLocalType> _familyElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<LayeredLocalType> _layeredElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<LocalNameLocalType> _localNameElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<LocalTypeLocalType> _localTypeElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<ObjectIdLocalType> _objectIdElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<OrdinalLocalType> _ordinalElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<PaddedSemanticsLocalType> _paddedSemanticsElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<ParentNameLocalType> _parentNameElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<PrecisionLocalType> _precisionElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<RemoteAliasLocalType> _remoteAliasElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<RemoteNameLocalType> _remoteNameElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<RemoteTypeLocalType> _remoteTypeElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<ScaleLocalType> _scaleElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<StatisticsLocalType> _statisticsElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<WidthLocalType> _widthElements;
                
                /// <summary>
                /// Backs the class attribute as a list-valued attribute with string items,
                /// alongside the element lists above.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _classAttributes;
                
                /// <summary>
                /// Per-type map from child element name to CLR type. It is created in the static
                /// constructor just before BuildElementDictionary fills it.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary;
                
                /// <summary>
                /// Built once with all the record's child names and shared by every instance.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;
                
                /// <summary>
                /// Cast the given <see cref="T:System.Xml.Linq.XNode"/> to <see cref="T:Seldavex.PowerTools.Workbook.Physical.DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType"/>.
                /// </summary>
                /// <param name="xe">The <see cref="T:System.Xml.Linq.XElement"/> that is being cast.</param>
                /// <returns>The result of the cast.</returns>
                public static explicit operator DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType(XElement xe) {
                    // Same cast pattern as the container: the element is wrapped through
                    // ToXTypedElement with the shared type manager.
                    return XTypedServices.ToXTypedElement<DataConnection.MetadataRecordsLocalType.MetadataRecordLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Initializes static members of the <see cref="T:MetadataRecordLocalType"/> class.
                /// </summary>
                static MetadataRecordLocalType() {
                    // Same ordering rule as the container: the dictionary is created first, then
                    // filled, then the content model is built.
                    localElementDictionary = new Dictionary<XName, Type>();
                    BuildElementDictionary();
                    // Lists the record's child names, each passed false. Each name here must match
                    // the name its property passes to its list; for example Caption uses caption
                    // in both places, so renaming one side alone would break that pairing.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("aggregation", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("approx-count", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("attributes", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("caption", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("cast-to-local-type", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("collation", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("contains-null", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("default", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("family", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("layered", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("local-name", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("local-type", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("object-id", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("ordinal", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("padded-semantics", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("parent-name", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("precision", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("remote-alias", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("remote-name", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("remote-type", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("scale", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("statistics", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(XName.Get("width", ""), false)});
                }
                
                /// <summary>
                /// Initializes a new instance of the <see cref="T:MetadataRecordLocalType"/> class.
                /// </summary>
                public MetadataRecordLocalType() {
                }
                
                /// <summary>
                /// There are no comments for aggregation in the schema.
                /// </summary>
                public IList<AggregationLocalType> Aggregation {
                    // Example: reading Aggregation twice on a new record builds the list on the
                    // first read and returns that same object on the second. The list is tied to
                    // this record and to the aggregation name.
                    get {
                        if ((this._aggregationElements == null)) {
                            this._aggregationElements = new XFeatureFlagTypedElementList<AggregationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("aggregation", ""));
                        }
                        return this._aggregationElements;
                    }
                    set {
                        // Null after a read clears the list and sets the field back to null. A
                        // third read then builds a fresh list object rather than returning the old
                        // one.
                        if ((value == null)) {
                            if ((this._aggregationElements != null)) {
                                this._aggregationElements.Clear();
                                this._aggregationElements = null;
                            }
                        }
                        else {
                            // If Aggregation was never read, assigning a two-item list creates the
                            // field through Initialize seeded with those two items. If it was read
                            // first, the existing list receives them through SetList.
                            if ((this._aggregationElements == null)) {
                                this._aggregationElements = XFeatureFlagTypedElementList<AggregationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("aggregation", ""));
                            }
                            else {
                                XTypedServices.SetList<AggregationLocalType>(this._aggregationElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for approx-count in the schema.
                /// </summary>
                public IList<ApproxCountLocalType> ApproxCount {
                    // Same lazy pattern for approx-count: one cached list per record, created here
                    // on demand.
                    get {
                        if ((this._approxCountElements == null)) {
                            this._approxCountElements = new XFeatureFlagTypedElementList<ApproxCountLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("approx-count", ""));
                        }
                        return this._approxCountElements;
                    }
                    set {
                        // Null resets approx-count's cache; a later read creates a new list.
                        if ((value == null)) {
                            if ((this._approxCountElements != null)) {
                                this._approxCountElements.Clear();
                                this._approxCountElements = null;
                            }
                        }
                        else {
                            // Initialize covers the first assignment and SetList covers refills,
                            // so the field never holds two different lists for one assignment.
                            if ((this._approxCountElements == null)) {
                                this._approxCountElements = XFeatureFlagTypedElementList<ApproxCountLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("approx-count", ""));
                            }
                            else {
                                XTypedServices.SetList<ApproxCountLocalType>(this._approxCountElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for attributes in the schema.
                /// </summary>
                public IList<AttributesLocalType> Attributes {
                    // The attributes child list is separate from the class attribute list, which
                    // is kept in _classAttributes.
                    get {
                        if ((this._attributesElements == null)) {
                            this._attributesElements = new XFeatureFlagTypedElementList<AttributesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("attributes", ""));
                        }
                        return this._attributesElements;
                    }
                    set {
                        // Resetting attributes does not touch _classAttributes; each field is
                        // cleared only through its own property.
                        if ((value == null)) {
                            if ((this._attributesElements != null)) {
                                this._attributesElements.Clear();
                                this._attributesElements = null;
                            }
                        }
                        else {
                            if ((this._attributesElements == null)) {
                                this._attributesElements = XFeatureFlagTypedElementList<AttributesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("attributes", ""));
                            }
                            else {
                                XTypedServices.SetList<AttributesLocalType>(this._attributesElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for caption in the schema.
                /// </summary>
                public IList<CaptionLocalType> Caption {
                    // The caption name used here must equal the caption entry in the static
                    // content model.
                    get {
                        if ((this._captionElements == null)) {
                            this._captionElements = new XFeatureFlagTypedElementList<CaptionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("caption", ""));
                        }
                        return this._captionElements;
                    }
                    set {
                        // Clearing caption through null follows the same clear-then-forget order
                        // as every other list setter in this file.
                        if ((value == null)) {
                            if ((this._captionElements != null)) {
                                this._captionElements.Clear();
                                this._captionElements = null;
                            }
                        }
                        else {
                            if ((this._captionElements == null)) {
                                this._captionElements = XFeatureFlagTypedElementList<CaptionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("caption", ""));
                            }
                            else {
                                XTypedServices.SetList<CaptionLocalType>(this._captionElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for cast-to-local-type in the schema.
                /// </summary>
                public IList<CastToLocalTypeLocalType> CastToLocalType {
                    // cast-to-local-type and local-type are different children with separate
                    // fields, so changing one list leaves the other as it was.
                    get {
                        if ((this._castToLocalTypeElements == null)) {
                            this._castToLocalTypeElements = new XFeatureFlagTypedElementList<CastToLocalTypeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("cast-to-local-type", ""));
                        }
                        return this._castToLocalTypeElements;
                    }
                    set {
                        // Null resets only cast-to-local-type's cache.
                        if ((value == null)) {
                            if ((this._castToLocalTypeElements != null)) {
                                this._castToLocalTypeElements.Clear();
                                this._castToLocalTypeElements = null;
                            }
                        }
                        else {
                            if ((this._castToLocalTypeElements == null)) {
                                this._castToLocalTypeElements = XFeatureFlagTypedElementList<CastToLocalTypeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("cast-to-local-type", ""));
                            }
                            else {
                                XTypedServices.SetList<CastToLocalTypeLocalType>(this._castToLocalTypeElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for collation in the schema.
                /// </summary>
                public IList<CollationLocalType> Collation {
                    // The collation list is created lazily with the shared type manager, like its
                    // siblings.
                    get {
                        if ((this._collationElements == null)) {
                            this._collationElements = new XFeatureFlagTypedElementList<CollationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("collation", ""));
                        }
                        return this._collationElements;
                    }
                    set {
                        // Null clears and drops collation's cached list.
                        if ((value == null)) {
                            if ((this._collationElements != null)) {
                                this._collationElements.Clear();
                                this._collationElements = null;
                            }
                        }
                        else {
                            if ((this._collationElements == null)) {
                                this._collationElements = XFeatureFlagTypedElementList<CollationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("collation", ""));
                            }
                            else {
                                XTypedServices.SetList<CollationLocalType>(this._collationElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for contains-null in the schema.
                /// </summary>
                public IList<ContainsNullLocalType> ContainsNull {
                    // The contains-null list is cached on first read under the contains-null name.
                    get {
                        if ((this._containsNullElements == null)) {
                            this._containsNullElements = new XFeatureFlagTypedElementList<ContainsNullLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("contains-null", ""));
                        }
                        return this._containsNullElements;
                    }
                    set {
                        // Null resets contains-null; a never-read property stays null and nothing
                        // is cleared.
                        if ((value == null)) {
                            if ((this._containsNullElements != null)) {
                                this._containsNullElements.Clear();
                                this._containsNullElements = null;
                            }
                        }
                        else {
                            // The first assignment seeds contains-null through Initialize; later
                            // assignments reuse the list through SetList.
                            if ((this._containsNullElements == null)) {
                                this._containsNullElements = XFeatureFlagTypedElementList<ContainsNullLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("contains-null", ""));
                            }
                            else {
                                XTypedServices.SetList<ContainsNullLocalType>(this._containsNullElements, value);
                            }
                        }
                    }
                }
            }
        }
    }
}
