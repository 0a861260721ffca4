/*
 * Wraps the refresh and semistruct-schemas parts of a data connection's XML as typed objects.
 * DataConnection.RefreshLocalType holds refresh-event children, each carrying five attribute
 * lists. SemiStructSchemasLocalType holds semistruct-schema children, each with map children and a
 * table attribute, and every map carries key and value attributes. Each class extends
 * XTypedElement and answers the IXMetaData queries (element name, child-name-to-type dictionary,
 * content model, type manager) that the LINQ to XSD runtime uses to pick a wrapper class for a
 * child XElement. Properties are built on first read, bound to the owning element and a fixed XML
 * name, and replaced or cleared through their setters; casts from XElement and Clone both go
 * through LinqToXsdTypeManager.Instance.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Xml.Schema;
    using global::Xml.Schema.Linq;
    using System.Xml.Linq;
    
    
    public partial class DataConnection : XTypedElement, IXMetaData
    {
        /// <summary>
        /// There are no comments for Seldavex.PowerTools.Workbook.Physical.DataConnection+RefreshLocalType in the schema.
        /// </summary>
        public partial class RefreshLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// DebuggerBrowsableState.Never keeps this member out of debugger views. As an explicit
            /// interface member it can be reached only through IXMetaData, so the runtime can look
            /// up child wrapper types without widening the public API.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
            {
                get
                {
                    // Returns the static, class-wide dictionary that BuildElementDictionary fills,
                    // so all instances share one map; here it maps refresh-event to
                    // RefreshEventLocalType.
                    return localElementDictionary;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // The XML name this wrapper answers to. Like every name in this document it is
                    // built with an empty namespace argument.
                    return XName.Get("refresh", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    // Reports SchemaOrigin.Fragment, the same origin that all five classes here
                    // report.
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    // All five classes return this same singleton, so casts, cloning and child
                    // lookup resolve types from one registry.
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Make a deep copy of this element and its descendant elements.
            /// </summary>
            public override XTypedElement Clone()
            {
                // The declared return type is XTypedElement, so callers cast the result back to
                // RefreshLocalType to reach its typed members.
                return this.CloneXTypedElement<RefreshLocalType>();
            }
            
            private static void BuildElementDictionary()
            {
                // Registers the only child name this type maps to a class. Dictionary.Add throws
                // on a duplicate key, so this must run only once against a given dictionary.
                localElementDictionary.Add(XName.Get("refresh-event", ""), typeof(RefreshEventLocalType));
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Hands back the class-wide content model rather than a per-instance one.
                return contentModel;
            }
            
            /// <summary>
            /// There are no comments for Seldavex.PowerTools.Workbook.Physical.DataConnection+RefreshLocalType+RefreshEventLocalType in the schema.
            /// </summary>
            public class RefreshEventLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// Backing list for add-from-file-path. It stays null until the property is first
                /// read or set to a non-null list.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _addFromFilePathAttributes;
                
                /// <summary>
                /// Backing list for increment-value, created lazily like the other attribute
                /// fields.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _incrementValueAttributes;
                
                /// <summary>
                /// Backing list for refresh-type, null until first use.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _refreshTypeAttributes;
                
                /// <summary>
                /// Backing list for rows-inserted, the one integer-typed attribute on this element.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> _rowsInsertedAttributes;
                
                /// <summary>
                /// Backing list for timestamp-start, null until first use.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _timestampStartAttributes;
                
                public static explicit operator RefreshEventLocalType(XElement xe)
                {
                    // Wraps an existing XElement as RefreshEventLocalType through the shared type
                    // manager, so code can write (RefreshEventLocalType)element when reading a
                    // loaded document.
                    return xe.ToXTypedElement<RefreshEventLocalType>((ILinqToXsdTypeManager)LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// There are no comments for add-from-file-path in the schema.
                /// </summary>
                public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> AddFromFilePath
                {
                    get
                    {
                        // On the first read this builds an empty wrapper bound to this element and
                        // the add-from-file-path name. Later reads return that same object, so
                        // edits made through it persist.
                        if ((_addFromFilePathAttributes == null))
                        {
                            // XmlTypeCode.String tells the list how to convert between the
                            // attribute text and the string values it exposes.
                            _addFromFilePathAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("add-from-file-path", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _addFromFilePathAttributes;
                    }
                    set
                    {
                        // Assigning null empties and drops the list. If the list was never
                        // created, nothing happens, and the next read starts again with a fresh
                        // empty wrapper.
                        if ((value == null))
                        {
                            if ((_addFromFilePathAttributes != null))
                            {
                                // Clear runs before the field is nulled so the tracked content is
                                // emptied. Dropping the reference alone would leave that content
                                // untouched.
                                _addFromFilePathAttributes.Clear();
                                _addFromFilePathAttributes = null;
                            }
                        }
                        else
                        {
                            // With no list yet, Initialize builds one bound to this element from
                            // the given items. Otherwise SetList below refills the existing list,
                            // so the object a caller already holds stays current.
                            if ((_addFromFilePathAttributes == null))
                            {
                                _addFromFilePathAttributes = Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("add-from-file-path", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                XTypedServices.SetList<Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_addFromFilePathAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for increment-value in the schema.
                /// </summary>
                public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> IncrementValue
                {
                    get
                    {
                        // Same lazy pattern as AddFromFilePath. Reading IncrementValue twice
                        // returns the same object, and after IncrementValue = null a third read
                        // returns a new, empty one.
                        if ((_incrementValueAttributes == null))
                        {
                            // The increment-value text is handled as xs:string, so no numeric
                            // parsing happens in this list despite the name.
                            _incrementValueAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("increment-value", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _incrementValueAttributes;
                    }
                    set
                    {
                        // A null assignment is a no-op when the list was never read or set.
                        if ((value == null))
                        {
                            if ((_incrementValueAttributes != null))
                            {
                                _incrementValueAttributes.Clear();
                                _incrementValueAttributes = null;
                            }
                        }
                        else
                        {
                            if ((_incrementValueAttributes == null))
                            {
                                // The first non-null assignment creates the bound list directly
                                // from the supplied items, skipping the empty wrapper that a
                                // getter call would have made.
                                _incrementValueAttributes = Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("increment-value", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                // Replaces the existing list's items with those of value, keeping
                                // the same list instance.
                                XTypedServices.SetList<Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_incrementValueAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for refresh-type in the schema.
                /// </summary>
                public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> RefreshType
                {
                    get
                    {
                        // Lazily creates the refresh-type list on first access.
                        if ((_refreshTypeAttributes == null))
                        {
                            // Values are exposed as plain strings; this list enforces no set of
                            // allowed refresh kinds.
                            _refreshTypeAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("refresh-type", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _refreshTypeAttributes;
                    }
                    set
                    {
                        // Null clears the tracked refresh-type content and releases the wrapper.
                        if ((value == null))
                        {
                            if ((_refreshTypeAttributes != null))
                            {
                                _refreshTypeAttributes.Clear();
                                _refreshTypeAttributes = null;
                            }
                        }
                        else
                        {
                            if ((_refreshTypeAttributes == null))
                            {
                                // Builds the bound list from value when none exists yet.
                                _refreshTypeAttributes = Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("refresh-type", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                // Refills the already-bound list in place.
                                XTypedServices.SetList<Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_refreshTypeAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for rows-inserted in the schema.
                /// </summary>
                public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> RowsInserted
                {
                    get
                    {
                        // Lazily creates the rows-inserted list on first access.
                        if ((_rowsInsertedAttributes == null))
                        {
                            // XmlTypeCode.Int makes the list treat each value as xs:int, so
                            // callers read and write int rather than raw text.
                            _rowsInsertedAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, XName.Get("rows-inserted", ""), System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return _rowsInsertedAttributes;
                    }
                    set
                    {
                        // Null empties any existing rows-inserted list and drops it; a later read
                        // starts with a fresh empty one.
                        if ((value == null))
                        {
                            if ((_rowsInsertedAttributes != null))
                            {
                                _rowsInsertedAttributes.Clear();
                                _rowsInsertedAttributes = null;
                            }
                        }
                        else
                        {
                            if ((_rowsInsertedAttributes == null))
                            {
                                // The first non-null assignment builds the int-typed list from
                                // value, bound to this element.
                                _rowsInsertedAttributes = Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, XName.Get("rows-inserted", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else
                            {
                                // Replaces the items of the existing list. For example, a list
                                // holding one entry set to a list of two entries leaves the same
                                // object holding those two entries.
                                XTypedServices.SetList<Physical.FeatureFlag.XFeatureFlagTypedAttribute<int>>(_rowsInsertedAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for timestamp-start in the schema.
                /// </summary>
                public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> TimestampStart
                {
                    get
                    {
                        // Lazily creates the timestamp-start list on first access.
                        if ((_timestampStartAttributes == null))
                        {
                            // Typed as string with XmlTypeCode.String, so timestamps are kept as
                            // text and not parsed as dates by this list.
                            _timestampStartAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("timestamp-start", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _timestampStartAttributes;
                    }
                    set
                    {
                        // Null clears and releases the list, following the same rule as the other
                        // four attributes.
                        if ((value == null))
                        {
                            if ((_timestampStartAttributes != null))
                            {
                                _timestampStartAttributes.Clear();
                                _timestampStartAttributes = null;
                            }
                        }
                        else
                        {
                            if ((_timestampStartAttributes == null))
                            {
                                // Creates the bound list from value on the first non-null
                                // assignment.
                                _timestampStartAttributes = Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("timestamp-start", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                // Refills the existing list so references to it stay valid.
                                XTypedServices.SetList<Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_timestampStartAttributes, value);
                            }
                        }
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        // Answers to refresh-event, the same name RefreshLocalType registers for
                        // this class in its dictionary.
                        return XName.Get("refresh-event", "");
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        // Same Fragment origin as the enclosing refresh type.
                        return SchemaOrigin.Fragment;
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        // Shares the singleton type manager with its parent type.
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Make a deep copy of this element and its descendant elements.
                /// </summary>
                public override XTypedElement Clone()
                {
                    // Returns a new typed copy, which callers cast back to RefreshEventLocalType.
                    return this.CloneXTypedElement<RefreshEventLocalType>();
                }
                
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    // Returns ContentModelEntity.Default instead of a built model, because this
                    // type declares no child elements, only the attribute lists above.
                    return ContentModelEntity.Default;
                }
            }
        }
        
        /// <summary>
        /// There are no comments for Seldavex.PowerTools.Workbook.Physical.DataConnection+SemiStructSchemasLocalType in the schema.
        /// </summary>
        public class SemiStructSchemasLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// Backing list of semistruct-schema children, null until first read or first non-null
            /// assignment.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedElementList<SemiStructSchemasLocalType.SemiStructSchemaLocalType> _semiStructSchemaElements;
            
            /// <summary>
            /// Class-wide map from child element name to wrapper type, shared by all instances and
            /// filled once in the static constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, System.Type> localElementDictionary;
            
            /// <summary>
            /// Class-wide description of the allowed children, also built once in the static
            /// constructor.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            public static explicit operator SemiStructSchemasLocalType(XElement xe)
            {
                // Wraps an existing semistruct-schemas XElement as this typed class through the
                // shared type manager.
                return xe.ToXTypedElement<SemiStructSchemasLocalType>((ILinqToXsdTypeManager)LinqToXsdTypeManager.Instance);
            }
            
            static SemiStructSchemasLocalType()
            {
                // The dictionary must exist before BuildElementDictionary adds to it. With the
                // order reversed, Add would hit a null field and type initialization would fail,
                // making the class unusable.
                localElementDictionary = new Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // An unordered sequence whose single item is semistruct-schema, so that is the
                // only child name this model describes.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity(XName.Get("semistruct-schema", ""), false));
            }
            
            /// <summary>
            /// There are no comments for semistruct-schema in the schema.
            /// </summary>
            public IList<SemiStructSchemaLocalType> SemiStructSchema
            {
                get
                {
                    // The first read creates a typed element list bound to this element, the type
                    // manager and the semistruct-schema name. Children are then read and added
                    // through it as SemiStructSchemaLocalType objects.
                    if ((_semiStructSchemaElements == null))
                    {
                        _semiStructSchemaElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<SemiStructSchemasLocalType.SemiStructSchemaLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("semistruct-schema", ""));
                    }
                    return _semiStructSchemaElements;
                }
                set
                {
                    // Assigning null empties the child list and forgets it. Without an existing
                    // list the assignment does nothing.
                    if ((value == null))
                    {
                        if ((_semiStructSchemaElements != null))
                        {
                            _semiStructSchemaElements.Clear();
                            _semiStructSchemaElements = null;
                        }
                    }
                    else
                    {
                        if ((_semiStructSchemaElements == null))
                        {
                            // The element-list Initialize also takes the type manager, so the
                            // items it binds are resolved to SemiStructSchemaLocalType through the
                            // same registry as the getter.
                            _semiStructSchemaElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<SemiStructSchemasLocalType.SemiStructSchemaLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("semistruct-schema", ""));
                        }
                        else
                        {
                            // Refills the existing child list from value, keeping the same list
                            // object.
                            XTypedServices.SetList<SemiStructSchemasLocalType.SemiStructSchemaLocalType>(_semiStructSchemaElements, value);
                        }
                    }
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
            {
                get
                {
                    // Returns the static map built in the static constructor, with
                    // semistruct-schema as its only entry.
                    return localElementDictionary;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // The element name this class wraps.
                    return XName.Get("semistruct-schemas", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    // Same origin as every other class here.
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    // The singleton type manager shared across these wrappers.
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Make a deep copy of this element and its descendant elements.
            /// </summary>
            public override XTypedElement Clone()
            {
                // Returns a new typed copy, which callers cast back to SemiStructSchemasLocalType.
                return this.CloneXTypedElement<SemiStructSchemasLocalType>();
            }
            
            private static void BuildElementDictionary()
            {
                // Maps semistruct-schema to SemiStructSchemaLocalType, so children with that name
                // are wrapped with the nested class below.
                localElementDictionary.Add(XName.Get("semistruct-schema", ""), typeof(SemiStructSchemaLocalType));
            }
            
            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Returns the static content model built in the static constructor.
                return contentModel;
            }
            
            /// <summary>
            /// There are no comments for Seldavex.PowerTools.Workbook.Physical.DataConnection+SemiStructSchemasLocalType+SemiStructSchemaLocalType in the schema.
            /// </summary>
            public class SemiStructSchemaLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// Backing list of map children, created lazily.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedElementList<SemiStructSchemasLocalType.SemiStructSchemaLocalType.MapLocalType> _mapElements;
                
                /// <summary>
                /// Backing list for the table attribute, created lazily.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _tableAttributes;
                
                /// <summary>
                /// Class-wide child-name map, filled once in the static constructor with the single
                /// map entry.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, System.Type> localElementDictionary;
                
                /// <summary>
                /// Class-wide content model for the map children.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;
                
                public static explicit operator SemiStructSchemaLocalType(XElement xe)
                {
                    // Wraps an existing semistruct-schema XElement as this typed class.
                    return xe.ToXTypedElement<SemiStructSchemaLocalType>((ILinqToXsdTypeManager)LinqToXsdTypeManager.Instance);
                }
                
                static SemiStructSchemaLocalType()
                {
                    // As in the parent type, the dictionary is created before
                    // BuildElementDictionary runs, because that method adds to it.
                    localElementDictionary = new Dictionary<XName, System.Type>();
                    BuildElementDictionary();
                    // The one child name in this unordered sequence is map. The item is built with
                    // true as its second argument, whereas the parent passes false.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity(XName.Get("map", ""), true));
                }
                
                /// <summary>
                /// There are no comments for map in the schema.
                /// </summary>
                public IList<MapLocalType> Map
                {
                    get
                    {
                        // The first read builds a map list bound to this element and the map name.
                        // Later reads return that same list, so additions through it stay
                        // attached.
                        if ((_mapElements == null))
                        {
                            // Items are typed as MapLocalType, resolved through the shared type
                            // manager.
                            _mapElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<SemiStructSchemasLocalType.SemiStructSchemaLocalType.MapLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("map", ""));
                        }
                        return _mapElements;
                    }
                    set
                    {
                        // A null assignment clears any existing map list and drops it; a later
                        // read gives a new empty list.
                        if ((value == null))
                        {
                            if ((_mapElements != null))
                            {
                                _mapElements.Clear();
                                _mapElements = null;
                            }
                        }
                        else
                        {
                            if ((_mapElements == null))
                            {
                                // With no list yet, the first non-null assignment binds a new one
                                // to this element from value.
                                _mapElements = Physical.FeatureFlag.XFeatureFlagTypedElementList<SemiStructSchemasLocalType.SemiStructSchemaLocalType.MapLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("map", ""));
                            }
                            else
                            {
                                // Replaces the existing list's items with those of value in place.
                                XTypedServices.SetList<SemiStructSchemasLocalType.SemiStructSchemaLocalType.MapLocalType>(_mapElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// There are no comments for table in the schema.
                /// </summary>
                public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Table
                {
                    get
                    {
                        // Lazily creates the table attribute list on first access.
                        if ((_tableAttributes == null))
                        {
                            // The table value is handled as xs:string.
                            _tableAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("table", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return _tableAttributes;
                    }
                    set
                    {
                        // Null empties and releases the table list; nothing happens if it was
                        // never created.
                        if ((value == null))
                        {
                            if ((_tableAttributes != null))
                            {
                                _tableAttributes.Clear();
                                _tableAttributes = null;
                            }
                        }
                        else
                        {
                            if ((_tableAttributes == null))
                            {
                                // Builds the bound table list from value on the first non-null
                                // assignment.
                                _tableAttributes = Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("table", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                // Refills the existing table list, keeping the same instance.
                                XTypedServices.SetList<Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_tableAttributes, value);
                            }
                        }
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        // Returns the static map from map to MapLocalType.
                        return localElementDictionary;
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        // The element name this class wraps, matching the key its parent registers
                        // for it.
                        return XName.Get("semistruct-schema", "");
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        // Same Fragment origin as the other classes.
                        return SchemaOrigin.Fragment;
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        // Shared singleton type manager.
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Make a deep copy of this element and its descendant elements.
                /// </summary>
                public override XTypedElement Clone()
                {
                    // Returns a new typed copy, which callers cast back to
                    // SemiStructSchemaLocalType.
                    return this.CloneXTypedElement<SemiStructSchemaLocalType>();
                }
                
                private static void BuildElementDictionary()
                {
                    // Maps the map child name to the MapLocalType wrapper below.
                    localElementDictionary.Add(XName.Get("map", ""), typeof(MapLocalType));
                }
                
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    // Returns the static model built in the static constructor.
                    return contentModel;
                }
                
                /// <summary>
                /// There are no comments for Seldavex.PowerTools.Workbook.Physical.DataConnection+SemiStructSchemasLocalType+SemiStructSchemaLocalType+MapLocalType in the schema.
                /// </summary>
                public class MapLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// Backing list for the key attribute, null until first use.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _keyAttributes;
                    
                    /// <summary>
                    /// Backing list for the value attribute, held as booleans.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool> _valueAttributes;
                    
                    public static explicit operator MapLocalType(XElement xe)
                    {
                        // Wraps an existing map XElement as MapLocalType through the shared type
                        // manager.
                        return xe.ToXTypedElement<MapLocalType>((ILinqToXsdTypeManager)LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// There are no comments for key in the schema.
                    /// </summary>
                    public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Key
                    {
                        get
                        {
                            // The first read creates a key list bound to this element, and later
                            // reads reuse it.
                            if ((_keyAttributes == null))
                            {
                                // Keys are handled as xs:string text.
                                _keyAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("key", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return _keyAttributes;
                        }
                        set
                        {
                            // Assigning null empties and drops the key list; a later read starts
                            // with a fresh empty one.
                            if ((value == null))
                            {
                                if ((_keyAttributes != null))
                                {
                                    _keyAttributes.Clear();
                                    _keyAttributes = null;
                                }
                            }
                            else
                            {
                                if ((_keyAttributes == null))
                                {
                                    // Builds the bound key list from value on the first non-null
                                    // assignment.
                                    _keyAttributes = Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("key", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    // Replaces the existing key list's items in place.
                                    XTypedServices.SetList<Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_keyAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// There are no comments for value in the schema.
                    /// </summary>
                    public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool> Value
                    {
                        get
                        {
                            // The first read creates the bool-typed value list, and later reads
                            // reuse it.
                            if ((_valueAttributes == null))
                            {
                                // XmlTypeCode.Boolean treats the text as xs:boolean, whose lexical
                                // forms are true, false, 1 and 0, and exposes each entry as bool.
                                _valueAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return _valueAttributes;
                        }
                        set
                        {
                            // Null clears and releases the value list, following the same rule as
                            // Key.
                            if ((value == null))
                            {
                                if ((_valueAttributes != null))
                                {
                                    _valueAttributes.Clear();
                                    _valueAttributes = null;
                                }
                            }
                            else
                            {
                                if ((_valueAttributes == null))
                                {
                                    // Creates the bool-typed list from value when none exists yet.
                                    _valueAttributes = Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else
                                {
                                    // Refills the existing value list, keeping the same object.
                                    XTypedServices.SetList<Physical.FeatureFlag.XFeatureFlagTypedAttribute<bool>>(_valueAttributes, value);
                                }
                            }
                        }
                    }
                    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        get
                        {
                            // Answers to map, the key SemiStructSchemaLocalType registers for this
                            // class.
                            return XName.Get("map", "");
                        }
                    }
                    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            // Same Fragment origin as the enclosing types.
                            return SchemaOrigin.Fragment;
                        }
                    }
                    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            // Shared singleton type manager.
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Make a deep copy of this element and its descendant elements.
                    /// </summary>
                    public override XTypedElement Clone()
                    {
                        // Returns a new typed copy, which callers cast back to MapLocalType.
                        return this.CloneXTypedElement<MapLocalType>();
                    }
                    
                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        // Uses the default model because map declares only the key and value
                        // attributes and no child elements.
                        return ContentModelEntity.Default;
                    }
                }
            }
        }
    }
}
