using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;
using System.Linq;
using System.Xml.XPath;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// There are no comments for WorkbookDataSources in the schema.
    /// </summary>
    public partial class WorkbookDataSources : XTypedElement, IXMetaData
    {
        /// <summary>
        /// There are no comments for WorkbookDataSources.DataSourceLocalType in the schema.
        /// </summary>
        public partial class DataSourceLocalType : XTypedElement, ISeldavexFileRootElement, IXMetaData
        {
            /// <summary>
            /// There are no comments for this type in the schema.
            /// </summary>
            public partial class DrillPathsLocalType : XTypedElement, IXMetaData
            {
            	/// <summary>
                /// There are no comments for this type in the schema.
                /// </summary>
                public partial class DrillPathLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// Gets or sets the desc property, representing the 'desc' XML child element.

                    /// </summary>
                    /// <remarks>
                    /// There are no comments for WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.DescLocalType in the schema.
                    /// </remarks>
                    public IList<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.DescLocalType> Desc
                    {
                        // The list is built on first read and cached, so repeated reads return the
                        // same live list bound to this element's 'desc' children.
                        get
                        {
                            if (_descElements == null)
                            {
                                _descElements = new XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.DescLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("desc", ""));
                            }
                            return _descElements;
                        }
                        set
                        {
                            // A null assignment clears the cached list and drops it, so the next
                            // read builds a fresh, empty list.
                            if (value == null)
                            {
                                if (_descElements != null)
                                {
                                    _descElements.Clear();
                                    _descElements = null;
                                }
                            }
                            else if (_descElements == null)
                            {
                                // With no cached list yet, the assigned items seed a new list
                                // bound to the 'desc' name, and it becomes the cache.
                                _descElements = XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.DescLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("desc", ""));
                            }
                            else
                            {
                                // With a cached list, its contents are replaced in place, so
                                // references already handed out by the getter see the new items.
                                XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.DescLocalType>(_descElements, value);
                            }
                        }
                    }

                    /// <summary>
                    /// Gets or sets the layered property, representing the 'layered' XML attribute.

                    /// </summary>
                    /// <remarks>
                    /// There are no comments for layered in the schema.
                    /// </remarks>
                    public XFeatureFlagTypedAttributeList<bool?> Layered
                    {
                        // The attribute list is created on first read and then reused; the name
                        // has an empty namespace, matching the other names in this file.
                        get
                        {
                            if (_layeredAttributes == null)
                            {
                                // XmlTypeCode.Boolean makes values convert as xs:boolean, and
                                // bool? lets an entry have no value.
                                _layeredAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("layered", ""), XmlTypeCode.Boolean);
                            }
                            return _layeredAttributes;
                        }
                        set
                        {
                            // A null assignment clears the cached attribute list and drops it, so
                            // a later read starts from a new, empty list.
                            if (value == null)
                            {
                                if (_layeredAttributes != null)
                                {
                                    _layeredAttributes.Clear();
                                    _layeredAttributes = null;
                                }
                            }
                            else if (_layeredAttributes == null)
                            {
                                // With no cached list yet, the assigned entries seed a new list
                                // typed as xs:boolean for 'layered'.
                                _layeredAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("layered", ""), XmlTypeCode.Boolean);
                            }
                            else
                            {
                                // With a cached list, its entries are replaced in place rather
                                // than swapping the instance.
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<bool?>>(_layeredAttributes, value);
                            }
                        }
                    }

                    /// <summary>
                    /// Gets or sets the name property, representing the 'name' XML attribute.

                    /// </summary>
                    /// <remarks>
                    /// There are no comments for name in the schema.
                    /// </remarks>
                    public XFeatureFlagTypedAttributeList<string> Name
                    {
                        // Created lazily on first read and cached, so every read returns the same
                        // list for the 'name' attribute.
                        get
                        {
                            if (_nameAttributes == null)
                            {
                                _nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
                            }
                            return _nameAttributes;
                        }
                        set
                        {
                            // A null assignment clears and drops the cache; assigning an empty
                            // list instead keeps a cached, empty list.
                            if (value == null)
                            {
                                if (_nameAttributes != null)
                                {
                                    _nameAttributes.Clear();
                                    _nameAttributes = null;
                                }
                            }
                            else if (_nameAttributes == null)
                            {
                                // With no cached list yet, the assigned entries become a new list
                                // typed as xs:string.
                                _nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                // With a cached list, its entries are replaced in place, so
                                // earlier references stay valid.
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_nameAttributes, value);
                            }
                        }
                    }

                    /// <summary>
                    /// Gets or sets the serverId property, representing the 'server-id' XML attribute.
                    /// </summary>
                    /// <remarks>
                    /// There are no comments for server-id in the schema.
                    /// </remarks>
                    public XFeatureFlagTypedAttributeList<string> ServerId
                    {
                        // The attribute name is 'server-id' with a hyphen; the CLR name ServerId
                        // differs only by its casing.
                        get
                        {
                            if (_serverIdAttributes == null)
                            {
                                _serverIdAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("server-id", ""), XmlTypeCode.String);
                            }
                            return _serverIdAttributes;
                        }
                        set
                        {
                            // A null assignment clears the cached list and drops it.
                            if (value == null)
                            {
                                if (_serverIdAttributes != null)
                                {
                                    _serverIdAttributes.Clear();
                                    _serverIdAttributes = null;
                                }
                            }
                            else if (_serverIdAttributes == null)
                            {
                                // With no cached list yet, the assigned entries seed a new list
                                // bound to 'server-id'.
                                _serverIdAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("server-id", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                // With a cached list, its entries are replaced in place.
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_serverIdAttributes, value);
                            }
                        }
                    }

                    /// <summary>
                    /// Gets the local elements dictionary.
                    /// </summary>
                    /// <remarks>This dictionary is used to map local element names to CLR type names during deserialization.</remarks>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                    {
                        get
                        {
                            return localElementDictionary;
                        }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        get
                        {
                            // The element name is 'drill-path' in the empty namespace; it must
                            // match the XML exactly or the element is not recognised.
                            return XName.Get("drill-path", "");
                        }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return SchemaOrigin.Fragment;
                        }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }

                    /// <summary>
                    /// Creates a new instance of the object that this method is called on and then copies all XML contents and attributes from the current instance into it.
                    /// </summary>
                    /// <returns>The Cloned XTypedElement.</returns>
                    public override XTypedElement Clone()
                    {
                        // The copy has the same concrete type, so it keeps this type's lists and
                        // metadata.
                        return XTypedServices.CloneXTypedElement<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType>(this);
                    }

                    /// <summary>
                    /// There are no comments for this type in the schema.
                    /// </summary>
                    public class FieldLocalType : XTypedElement, IXMetaData
                    {
                        /// <summary>
                        /// Casts the XElement to WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.FieldLocalType.
                        /// </summary>
                        /// <param name="xe">The XElement.</param>
                        /// <returns>Returns the strongly typed XTypedElement.</returns>
                        public static explicit operator WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.FieldLocalType(XElement xe)
                        {
                            // Wraps an existing XElement through the shared type manager instead
                            // of copying it.
                            return XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.FieldLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        /// <summary>
                        /// Initializes a new instance of the <see cref="FieldLocalType"/> class.
                        /// </summary>
                        public FieldLocalType()
                        {
                        }

                        /// <summary>
                        /// Gets or sets the typedValue property, representing the value of the element represented by the current instance.
                        /// </summary>
                        public System.String TypedValue
                        {
                            // A missing underlying element reads as null rather than as an empty
                            // string.
                            get
                            {
                                XElement untyped = Untyped;
                                if (untyped == null) return null;
                                // The text is converted through the built-in xs:string datatype,
                                // so any rules of that type apply on read.
                                return (System.String)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(untyped.Value, typeof(System.String));
                            }
                            set
                            {
                                // The same xs:string datatype is used on write as on read, so a
                                // value written and read back stays a string.
                                SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            get
                            {
                                // The element name is 'field', with no namespace.
                                return XName.Get("field", "");
                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return SchemaOrigin.Fragment;
                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }

                        /// <summary>
                        /// Creates a new instance of the object that this method is called on and then copies all XML contents and attributes from the current instance into it.
                        /// </summary>
                        /// <returns>The Cloned XTypedElement.</returns>
                        public override XTypedElement Clone()
                        {
                            return XTypedServices.CloneXTypedElement<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.FieldLocalType>(this);
                        }

                        /// <summary>
                        /// Gets the content model.
                        /// </summary>
                        /// <remarks>This is static in all types, since the information is compiled into the assembly and does not need to be generated at runtime.</remarks>
                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            // The default content model means 'field' declares no child elements;
                            // only its text value is typed.
                            return ContentModelEntity.Default;
                        }
                    }

                    /// <summary>
                    /// Builds the element dictionary.
                    /// </summary>
                    private static void BuildElementDictionary()
                    {
                        // Maps a 'field' child to its typed wrapper when a drill path's children
                        // are read.
                        localElementDictionary.Add(XName.Get("field", ""), typeof(WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.FieldLocalType));
                        // A 'desc' child maps to the open generic IList<> rather than to
                        // DescLocalType.
                        localElementDictionary.Add(XName.Get("desc", ""), typeof(System.Collections.Generic.IList<>));
                    }

                    /// <summary>
                    /// Gets the content model.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        // The content model is built once per type and shared by every instance.
                        return contentModel;
                    }

                    /// <summary>
                    /// There are no comments for WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.DescLocalType in the schema.
                    /// </summary>
                    public class DescLocalType : XTypedElement, IXMetaData
                    {
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;

                    	/// <summary>
                    	/// Gets or sets the formattedText property, representing the 'formatted-text' XML child element.
                    	/// </summary>
                        public IList<FormattedText> FormattedText
                        {
                            get
                            {
                                if (_formattedTextElements == null)
                                {
                                    // Created lazily on first read and cached, bound to the
                                    // 'formatted-text' children of this desc.
                                    _formattedTextElements = new XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, XName.Get("formatted-text", ""));
                                }
                                return _formattedTextElements;
                            }
                            set
                            {
                                // A null assignment clears the cached list and drops it, so the
                                // next read starts with an empty list.
                                if (value == null)
                                {
                                    if (_formattedTextElements != null)
                                    {
                                        _formattedTextElements.Clear();
                                        _formattedTextElements = null;
                                    }
                                }
                                else if (_formattedTextElements == null)
                                {
                                    // With no cached list yet, the assigned items seed a new list
                                    // bound to 'formatted-text'.
                                    _formattedTextElements = XFeatureFlagTypedElementList<FormattedText>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("formatted-text", ""));
                                }
                                else
                                {
                                    // With a cached list, its contents are replaced in place, so
                                    // references already handed out see the change.
                                    XTypedServices.SetList<FormattedText>(_formattedTextElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Gets the local elements dictionary.
                        /// </summary>
                        /// <remarks>This dictionary is used to map local element names to CLR type names during deserialization.</remarks>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                        {
                            get
                            {
                                return localElementDictionary;
                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            get
                            {
                                // The element name is 'desc', with no namespace.
                                return XName.Get("desc", "");
                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return SchemaOrigin.Fragment;
                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        /// <summary>
                        /// Initializes a new instance of the <see cref="DescLocalType"/> class.
                        /// </summary>
                        public DescLocalType()
                        {
                            // 'formatted-text' is the only child, so it takes order position 0;
                            // new children are written in this registered order.
                            RegisterChildElementOrder(XName.Get("formatted-text", ""), 0);
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private static Dictionary<XName, Type> localElementDictionary;

                        /// <summary>
                        /// Casts the XElement to WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.DescLocalType.
                        /// </summary>
                        /// <param name="xe">The XElement.</param>
                        /// <returns>Returns the strongly typed XTypedElement.</returns>
                        public static explicit operator WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.DescLocalType(XElement xe)
                        {
                            return XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.DescLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private static ContentModelEntity contentModel;

                        /// <summary>
                        /// Static constructor to initialize the content model objects.
                        /// </summary>
                        static DescLocalType()
                        {
                            // The dictionary must exist before BuildElementDictionary adds to it,
                            // or the Add call would fail on a null field.
                            localElementDictionary = new Dictionary<XName, Type>();
                            // This runs once per type, before any instance or static member is
                            // used, so the dictionary is filled exactly once.
                            BuildElementDictionary();
                            // The one unordered-sequence item is 'formatted-text', passed with
                            // false where 'hierarchy' and 'action' pass true.
                            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(XName.Get("formatted-text", ""), false) });
                        }

                        /// <summary>
                        /// Creates a new instance of the object that this method is called on and then copies all XML contents and attributes from the current instance into it.
                        /// </summary>
                        /// <returns>The Cloned XTypedElement.</returns>
                        public override XTypedElement Clone()
                        {
                            // The copy keeps the DescLocalType type, including its child order
                            // registration from the constructor.
                            return XTypedServices.CloneXTypedElement<WorkbookDataSources.DataSourceLocalType.DrillPathsLocalType.DrillPathLocalType.DescLocalType>(this);
                        }

                        /// <summary>
                        /// Builds the element dictionary.
                        /// </summary>
                        private static void BuildElementDictionary()
                        {
                            // A 'formatted-text' child maps to its element class, FormattedText.
                            localElementDictionary.Add(XName.Get("formatted-text", ""), typeof(FormattedText));
                        }

                        /// <summary>
                        /// Gets the content model.
                        /// </summary>
                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            // The same static content model is returned to every instance.
                            return contentModel;
                        }
                    }
                }
            }

            /// <summary>
            /// There are no comments for this type in the schema.
            /// </summary>
            public class UnlinkedServerHierarchiesLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// There are no comments for this type in the schema.
                /// </summary>
                public class HierarchyLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// Stays null until ServerId is first read or assigned.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<string> _serverIdAttributes;

                    /// <summary>
                    /// Casts the XElement to WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType.HierarchyLocalType.
                    /// </summary>
                    /// <param name="xe">The XElement.</param>
                    /// <returns>Returns the strongly typed XTypedElement.</returns>
                    public static explicit operator WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType.HierarchyLocalType(XElement xe)
                    {
                        // Wraps the given XElement as a 'hierarchy' through the shared type
                        // manager.
                        return XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType.HierarchyLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Initializes a new instance of the <see cref="HierarchyLocalType"/> class.
                    /// </summary>
                    public HierarchyLocalType()
                    {
                    }

                    /// <summary>
                    /// Gets or sets the serverId property, representing the 'server-id' XML attribute.

                    /// </summary>
                    /// <remarks>
                    /// There are no comments for server-id in the schema.
                    /// </remarks>
                    public XFeatureFlagTypedAttributeList<string> ServerId
                    {
                        get
                        {
                            // Built on first read and cached, so reads return the same 'server-id'
                            // list.
                            if (_serverIdAttributes == null)
                            {
                                _serverIdAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("server-id", ""), XmlTypeCode.String);
                            }
                            return _serverIdAttributes;
                        }
                        set
                        {
                            if (value == null)
                            {
                                // A null assignment clears the cached list and drops it.
                                if (_serverIdAttributes != null)
                                {
                                    _serverIdAttributes.Clear();
                                    _serverIdAttributes = null;
                                }
                            }
                            else if (_serverIdAttributes == null)
                            {
                                // With no cached list yet, the assigned entries seed a new
                                // xs:string list bound to 'server-id'.
                                _serverIdAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("server-id", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                // With a cached list, its entries are replaced in place.
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_serverIdAttributes, value);
                            }
                        }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        get
                        {
                            // The element name is 'hierarchy', with no namespace.
                            return XName.Get("hierarchy", "");
                        }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return SchemaOrigin.Fragment;
                        }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }

                    /// <summary>
                    /// Creates a new instance of the object that this method is called on and then copies all XML contents and attributes from the current instance into it.
                    /// </summary>
                    /// <returns>The Cloned XTypedElement.</returns>
                    public override XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement<WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType.HierarchyLocalType>(this);
                    }

                    /// <summary>
                    /// Gets the content model.
                    /// </summary>
                    /// <remarks>This is static in all types, since the information is compiled into the assembly and does not need to be generated at runtime.</remarks>
                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        // The default content model means a hierarchy has no declared child
                        // elements, only attributes.
                        return ContentModelEntity.Default;
                    }
                }

                /// <summary>
                /// Shared by all instances and filled once in the static constructor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;
                /// <summary>
                /// Stays null until Hierarchy is first read or assigned.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<HierarchyLocalType> _hierarchyElements;

                /// <summary>
                /// Casts the XElement to WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType.
                /// </summary>
                /// <param name="xe">The XElement.</param>
                /// <returns>Returns the strongly typed XTypedElement.</returns>
                public static explicit operator WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType(XElement xe)
                {
                    // Wraps the given XElement as 'unlinked-server-hierarchies' through the shared
                    // type manager.
                    return XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Static constructor to initialize the content model objects.
                /// </summary>
                static UnlinkedServerHierarchiesLocalType()
                {
                    // Created before BuildElementDictionary fills it; reversing these two lines
                    // would add to a null dictionary.
                    localElementDictionary = new Dictionary<XName, Type>();
                    BuildElementDictionary();
                    // 'hierarchy' is the only item of the unordered sequence and is passed with
                    // true.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(XName.Get("hierarchy", ""), true) });
                }

                /// <summary>
                /// Initializes a new instance of the <see cref="UnlinkedServerHierarchiesLocalType"/> class.
                /// </summary>
                public UnlinkedServerHierarchiesLocalType()
                {
                    // 'hierarchy' is the only child and takes order position 0.
                    RegisterChildElementOrder(XName.Get("hierarchy", ""), 0);
                }

                /// <summary>
                /// Gets or sets the hierarchy property, representing the 'hierarchy' XSD child element.

                /// </summary>
                /// <remarks>
                /// There are no comments for WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType in the schema.
                /// </remarks>
                public IList<WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType.HierarchyLocalType> Hierarchy
                {
                    get
                    {
                        // Built on first read and cached, bound to the 'hierarchy' children.
                        if (_hierarchyElements == null)
                        {
                            _hierarchyElements = new XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType.HierarchyLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("hierarchy", ""));
                        }
                        return _hierarchyElements;
                    }
                    set
                    {
                        // A null assignment clears the cached list and drops it, so a later read
                        // starts empty.
                        if (value == null)
                        {
                            if (_hierarchyElements != null)
                            {
                                _hierarchyElements.Clear();
                                _hierarchyElements = null;
                            }
                        }
                        else if (_hierarchyElements == null)
                        {
                            // With no cached list yet, the assigned items seed a new list bound to
                            // 'hierarchy'.
                            _hierarchyElements = XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType.HierarchyLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("hierarchy", ""));
                        }
                        else
                        {
                            // With a cached list, its contents are replaced in place, so earlier
                            // references stay valid.
                            XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType.HierarchyLocalType>(_hierarchyElements, value);
                        }
                    }
                }

                /// <summary>
                /// Gets the local elements dictionary.
                /// </summary>
                /// <remarks>This dictionary is used to map local element names to CLR type names during deserialization.</remarks>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        // The element name is 'unlinked-server-hierarchies' in the empty namespace
                        // and must match the XML exactly.
                        return XName.Get("unlinked-server-hierarchies", "");
                    }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        return SchemaOrigin.Fragment;
                    }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                /// <summary>
                /// Creates a new instance of the object that this method is called on and then copies all XML contents and attributes from the current instance into it.
                /// </summary>
                /// <returns>The Cloned XTypedElement.</returns>
                public override XTypedElement Clone()
                {
                    // The copy keeps this type, with its 'hierarchy' children.
                    return XTypedServices.CloneXTypedElement<WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType>(this);
                }

                /// <summary>
                /// Builds the element dictionary.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    // Maps a 'hierarchy' child to HierarchyLocalType when children are read.
                    localElementDictionary.Add(XName.Get("hierarchy", ""), typeof(WorkbookDataSources.DataSourceLocalType.UnlinkedServerHierarchiesLocalType.HierarchyLocalType));
                }

                /// <summary>
                /// Gets the content model.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
            }

            /// <summary>
            /// There are no comments for this type in the schema.
            /// </summary>
            public partial class ActionsLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// Stays null until Action is first read or assigned.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ActionsLocalType.ActionLocalType> _actionElements;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;

                /// <summary>
                /// Casts the XElement to WorkbookDataSources.DataSourceLocalType.ActionsLocalType.
                /// </summary>
                /// <param name="xe">The XElement.</param>
                /// <returns>Returns the strongly typed XTypedElement.</returns>
                public static explicit operator WorkbookDataSources.DataSourceLocalType.ActionsLocalType(XElement xe)
                {
                    // Wraps the given XElement as 'actions' through the shared type manager.
                    return XTypedServices.ToXTypedElement<WorkbookDataSources.DataSourceLocalType.ActionsLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Static constructor to initialize the content model objects.
                /// </summary>
                static ActionsLocalType()
                {
                    // Created before BuildElementDictionary fills it, since the Add there needs an
                    // existing dictionary.
                    localElementDictionary = new Dictionary<XName, Type>();
                    BuildElementDictionary();
                    // 'action' is the only item of the unordered sequence and is passed with true,
                    // as for 'hierarchy'.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(XName.Get("action", ""), true) });
                }

                /// <summary>
                /// Initializes a new instance of the <see cref="ActionsLocalType"/> class.
                /// </summary>
                public ActionsLocalType()
                {
                    // 'action' is the only child and takes order position 0.
                    RegisterChildElementOrder(XName.Get("action", ""), 0);
                }

                /// <summary>
                /// Gets or sets the action property, representing the 'action' XSD child element.

                /// </summary>
                /// <remarks>
                /// There are no comments for WorkbookDataSources.DataSourceLocalType.ActionsLocalType in the schema.
                /// </remarks>
                public IList<WorkbookDataSources.DataSourceLocalType.ActionsLocalType.ActionLocalType> Action
                {
                    get
                    {
                        // Built on first read and cached, bound to the 'action' children.
                        if (_actionElements == null)
                        {
                            _actionElements = new XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ActionsLocalType.ActionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("action", ""));
                        }
                        return _actionElements;
                    }
                    set
                    {
                        // A null assignment clears the cached list and drops it.
                        if (value == null)
                        {
                            if (_actionElements != null)
                            {
                                _actionElements.Clear();
                                _actionElements = null;
                            }
                        }
                        else if (_actionElements == null)
                        {
                            // With no cached list yet, the assigned items seed a new list bound to
                            // 'action'.
                            _actionElements = XFeatureFlagTypedElementList<WorkbookDataSources.DataSourceLocalType.ActionsLocalType.ActionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("action", ""));
                        }
                        else
                        {
                            // With a cached list, its contents are replaced in place.
                            XTypedServices.SetList<WorkbookDataSources.DataSourceLocalType.ActionsLocalType.ActionLocalType>(_actionElements, value);
                        }
                    }
                }

                /// <summary>
                /// Gets the local elements dictionary.
                /// </summary>
                /// <remarks>This dictionary is used to map local element names to CLR type names during deserialization.</remarks>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        // The element name is 'actions', with no namespace.
                        return XName.Get("actions", "");
                    }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        return SchemaOrigin.Fragment;
                    }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                /// <summary>
                /// Creates a new instance of the object that this method is called on and then copies all XML contents and attributes from the current instance into it.
                /// </summary>
                /// <returns>The Cloned XTypedElement.</returns>
                public override XTypedElement Clone()
                {
                    // The copy keeps the ActionsLocalType type, with its 'action' children.
                    return XTypedServices.CloneXTypedElement<WorkbookDataSources.DataSourceLocalType.ActionsLocalType>(this);
                }

                /// <summary>
                /// Builds the element dictionary.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    // Maps an 'action' child to ActionLocalType when children are read.
                    localElementDictionary.Add(XName.Get("action", ""), typeof(WorkbookDataSources.DataSourceLocalType.ActionsLocalType.ActionLocalType));
                }
                /// <summary>
                /// Returns the static content model built once in the static constructor.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
            }
        }
    }
}
