/*
 * Typed wrappers over parts of a workbook data-source XML tree, built on the LINQ to XSD runtime:
 * the analytic model's specifications and result fields, and the object graph. Each nested class
 * wraps one element that has no namespace. Its properties expose child elements or attributes
 * through list objects that are created on demand and bound to the wrapper. Static constructors
 * fill a per-type table of child names and a content model once for each type. Instance
 * constructors register where each child belongs, and the explicit operators turn an existing
 * XElement into its wrapper.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using System.Xml.Linq;
    using System.Xml.XPath;
    using System.Collections;
    using System.Collections.Generic;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    using System.Diagnostics;
    using global::Xml.Schema.Linq;

    public partial class WorkbookDataSources: XTypedElement, IXMetaData
    {
        public partial class DataSourceLocalType: XTypedElement, ISeldavexFileRootElement, IXMetaData
        {
            public partial class AnalyticModelLocalType: XTypedElement, IXMetaData
            {
                public partial class AnalyticModelSpecificationsLocalType: XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// Repeated number-of-desired-clusters children as a list bound to this
                    /// element. Reading never returns null: the first read creates an empty list,
                    /// and later reads reuse it.
                    /// </summary>
                    public IList<DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.NumberOfDesiredClustersLocalType> NumberOfDesiredClusters
                    {
                        get
                        {
                            // The list is built on first access and cached in the field. Every
                            // later getter call returns the same object, so changes made through
                            // an earlier reference stay visible.
                            if (_numberOfDesiredClustersElements == null)
                            {
                                _numberOfDesiredClustersElements = new XFeatureFlagTypedElementList<DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.NumberOfDesiredClustersLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("number-of-desired-clusters", ""));
                            }

                            return _numberOfDesiredClustersElements;
                        }
                        set
                        {
                            // Assigning null clears the cached list before resetting the field, so
                            // its contents are emptied through the list itself rather than just
                            // abandoned. The next read then builds a fresh empty list. If no list
                            // was ever created, the assignment does nothing.
                            if (value == null)
                            {
                                if (_numberOfDesiredClustersElements != null)
                                {
                                    _numberOfDesiredClustersElements.Clear();
                                    _numberOfDesiredClustersElements = null;
                                }
                            }
                            else
                            {
                                // With no cached list yet, Initialize builds one bound to this
                                // element and fills it from the supplied items. Otherwise SetList
                                // refills the existing list, so anyone holding the old reference
                                // sees the new items too.
                                if (_numberOfDesiredClustersElements == null)
                                {
                                    _numberOfDesiredClustersElements = XFeatureFlagTypedElementList<DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.NumberOfDesiredClustersLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("number-of-desired-clusters", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList(_numberOfDesiredClustersElements, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Repeated is-dissagregate children. The getter and setter follow the same
                    /// pattern as NumberOfDesiredClusters: lazy creation on read, clear and drop on
                    /// null, and initialize or refill on any other value.
                    /// </summary>
                    public IList<DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.IsDissagregateLocalType> IsDissagregate
                    {
                        get
                        {
                            if (_isDissagregateElements == null)
                            {
                                _isDissagregateElements = new XFeatureFlagTypedElementList<DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.IsDissagregateLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("is-dissagregate", ""));
                            }

                            return _isDissagregateElements;
                        }
                        set
                        {
                            // Null removes the children but leaves the property usable: a later
                            // read simply starts a new empty list.
                            if (value == null)
                            {
                                if (_isDissagregateElements != null)
                                {
                                    _isDissagregateElements.Clear();
                                    _isDissagregateElements = null;
                                }
                            }
                            else
                            {
                                if (_isDissagregateElements == null)
                                {
                                    _isDissagregateElements = XFeatureFlagTypedElementList<DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.IsDissagregateLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("is-dissagregate", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList(_isDissagregateElements, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Values of the class attribute, held as a list of strings. Instead of the
                    /// type manager, the list gets XmlTypeCode.String, which decides how its values
                    /// are converted to and from attribute text. Get and set follow the same
                    /// lazy-create, clear-on-null, initialize-or-refill pattern as the element
                    /// lists.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<string> Class
                    {
                        get
                        {
                            if (_classAttributes == null)
                            {
                                _classAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("class", ""), XmlTypeCode.String);
                            }

                            return _classAttributes;
                        }
                        set
                        {
                            if (value == null)
                            {
                                if (_classAttributes != null)
                                {
                                    // The cached attribute list is emptied before it is forgotten,
                                    // so its values are cleared through the list rather than left
                                    // behind.
                                    _classAttributes.Clear();
                                    _classAttributes = null;
                                }
                            }
                            else
                            {
                                if (_classAttributes == null)
                                {
                                    _classAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("class", ""), XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList(_classAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Gives the runtime the static name-to-type table that BuildElementDictionary
                    /// fills. One table is shared by every instance of this class.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                    {
                        get
                        {
                            return localElementDictionary;
                        }
                    }

                    /// <summary>
                    /// The element name this wrapper stands for, with an empty namespace, like all
                    /// the child and attribute names used in this file.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        get
                        {
                            return XName.Get("analytic-model-specifications", "");
                        }
                    }

                    /// <summary>
                    /// Marks the type as a schema fragment, that is, a locally declared element
                    /// rather than a top-level schema type.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return SchemaOrigin.Fragment;
                        }
                    }

                    /// <summary>
                    /// Every wrapper in this file resolves typed children through the one shared
                    /// LinqToXsdTypeManager instance.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }

                    /// <summary>
                    /// Returns a copy made by XTypedServices.CloneXTypedElement, typed as this
                    /// exact class. Callers therefore only need a cast from XTypedElement to get
                    /// the specific type back.
                    /// </summary>
                    public override XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement<DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType>(this);
                    }

                    /// <summary>
                    /// Registers the five child element names this type knows. Dictionary.Add
                    /// throws on a repeated key, so this may run only once per type. Each name maps
                    /// to the open generic IList&lt;&gt; rather than to a concrete wrapper type.
                    /// </summary>
                    private static void BuildElementDictionary()
                    {
                        localElementDictionary.Add(XName.Get("analysis-fields", ""), typeof(IList<>));
                        localElementDictionary.Add(XName.Get("filter-fields", ""), typeof(IList<>));
                        localElementDictionary.Add(XName.Get("lod-fields", ""), typeof(IList<>));
                        localElementDictionary.Add(XName.Get("number-of-desired-clusters", ""), typeof(IList<>));
                        localElementDictionary.Add(XName.Get("is-dissagregate", ""), typeof(IList<>));
                    }

                    /// <summary>
                    /// Returns the static content model shared by all instances of this type.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        return contentModel;
                    }
                    /// <summary>
                    /// Wrapper for one number-of-desired-clusters element whose text holds an
                    /// xs:int. It has no child elements or attributes, so it reports the default
                    /// content model.
                    /// </summary>
                    public class NumberOfDesiredClustersLocalType: XTypedElement, IXMetaData
                    {
                        /// <summary>
                        /// Wraps an existing XElement, for example one read from a file, as this
                        /// type through the type manager. The cast is explicit because not every
                        /// XElement is such an element.
                        /// </summary>
                        public static explicit operator DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.NumberOfDesiredClustersLocalType(XElement xe)
                        {
                            return XTypedServices.ToXTypedElement<DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.NumberOfDesiredClustersLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        public NumberOfDesiredClustersLocalType()
                            : base()
                        {
                        }

                        /// <summary>
                        /// Integer content of the element. A read returns 0 when no underlying
                        /// element exists, so a missing element and a stored 0 look the same.
                        /// Otherwise the text is parsed by the built-in xs:int datatype: for
                        /// example, "12" gives 12, and text that is not a valid xs:int makes the
                        /// conversion throw.
                        /// </summary>
                        public int TypedValue
                        {
                            get
                            {
                                // Untyped is the XElement this wrapper sits on; it is checked for
                                // null before its text is read.
                                XElement xe = Untyped;
                                if ((xe == null))
                                {
                                    return default(int);
                                }

                                // ChangeType returns object, so the result is unboxed to int; the
                                // requested type is always int here, so the cast matches.
                                return ((int)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Int).Datatype.ChangeType(xe.Value, typeof(int))));
                            }
                            set
                            {
                                // Writing goes through SetValue with the same xs:int datatype, so
                                // the value is stored as xs:int text that the getter can read
                                // back.
                                SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Int).Datatype);
                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            get
                            {
                                return XName.Get("number-of-desired-clusters", "");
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

                        public override XTypedElement Clone()
                        {
                            return XTypedServices.CloneXTypedElement<DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.NumberOfDesiredClustersLocalType>(this);
                        }
                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            return ContentModelEntity.Default;
                        }
                    }

                    /// <summary>
                    /// Wrapper for one is-dissagregate element holding an xs:boolean. Unlike the
                    /// integer wrapper, its value is nullable, so an absent or empty element can be
                    /// told apart from false.
                    /// </summary>
                    public class IsDissagregateLocalType: XTypedElement, IXMetaData
                    {
                        /// <summary>
                        /// Wraps an existing XElement as this type through the shared type manager.
                        /// </summary>
                        public static explicit operator DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.IsDissagregateLocalType(XElement xe)
                        {
                            return XTypedServices.ToXTypedElement<DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.IsDissagregateLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        public IsDissagregateLocalType()
                            : base()
                        {
                        }

                        /// <summary>
                        /// Reads null for a missing element or empty text. Otherwise it parses
                        /// xs:boolean text, where "true" and "1" give true, and "false" and "0"
                        /// give false.
                        /// </summary>
                        public System.Nullable<bool> TypedValue
                        {
                            get
                            {
                                XElement xe = Untyped;
                                if ((xe == null))
                                {
                                    return default(Nullable<bool>);
                                }

                                // The empty-text check must come before parsing, because an empty
                                // string is not valid xs:boolean text and ChangeType would throw
                                // on it. Whitespace-only text is not caught here and goes on to
                                // the parser.
                                if (String.IsNullOrEmpty(xe.Value))
                                {
                                    return default(Nullable<bool>);
                                }
                                else
                                {
                                    // The parsed bool comes back boxed as object and is cast to a
                                    // nullable bool, so a parsed value is never null on this path.
                                    return ((System.Nullable<bool>)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Boolean).Datatype.ChangeType(xe.Value, typeof(bool))));
                                }
                            }
                            set
                            {
                                // Writes through SetValue with the xs:boolean datatype, so the
                                // stored text is in xs:boolean form.
                                SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Boolean).Datatype);
                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            get
                            {
                                return XName.Get("is-dissagregate", "");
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

                        public override XTypedElement Clone()
                        {
                            return XTypedServices.CloneXTypedElement<DataSourceLocalType.AnalyticModelLocalType.AnalyticModelSpecificationsLocalType.IsDissagregateLocalType>(this);
                        }
                        /// <summary>
                        /// With no children or attributes of its own, this element reports the
                        /// default content model.
                        /// </summary>
                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            return ContentModelEntity.Default;
                        }
                    }
                }

                /// <summary>
                /// Wrapper for the result-fields element. Its only registered child is a repeated
                /// field element, and each field carries a name attribute.
                /// </summary>
                public class ResultFieldsLocalType: XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// Cached list behind Field. It is null until the getter first runs, and again
                    /// after null is assigned.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType.FieldLocalType> _fieldElements;

                    /// <summary>
                    /// Per-type table mapping each allowed child name to its wrapper type. The
                    /// static constructor fills it once.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, Type> localElementDictionary;

                    /// <summary>
                    /// Per-type content model, built in the static constructor and returned by
                    /// GetContentModel.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static ContentModelEntity contentModel;

                    /// <summary>
                    /// Turns an existing result-fields XElement into this wrapper through the
                    /// shared type manager.
                    /// </summary>
                    public static explicit operator DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType(XElement xe)
                    {
                        return XTypedServices.ToXTypedElement<DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Runs once per type, before first use. The table must be created before
                    /// BuildElementDictionary runs, because that method adds straight into it. The
                    /// content model is then an unordered sequence whose single item is field.
                    /// </summary>
                    static ResultFieldsLocalType()
                    {
                        localElementDictionary = new Dictionary<XName, Type>();
                        BuildElementDictionary();
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("field", ""), true)});
                    }

                    public ResultFieldsLocalType()
                        : base()
                    {
                        // Records field at position 0 among this element's children, the only
                        // position this type registers.
                        RegisterChildElementOrder(XName.Get("field", ""), 0);
                    }

                    /// <summary>
                    /// Repeated field children as typed wrappers. Reading creates an empty list on
                    /// first use. Assigning null clears and drops it, and any other value
                    /// initializes or refills it.
                    /// </summary>
                    public IList<DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType.FieldLocalType> Field
                    {
                        get
                        {
                            if (_fieldElements == null)
                            {
                                _fieldElements = new XFeatureFlagTypedElementList<DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType.FieldLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("field", ""));
                            }

                            return _fieldElements;
                        }
                        set
                        {
                            if (value == null)
                            {
                                if (_fieldElements != null)
                                {
                                    _fieldElements.Clear();
                                    _fieldElements = null;
                                }
                            }
                            else
                            {
                                if (_fieldElements == null)
                                {
                                    // The first non-null assignment builds the list from the given
                                    // items and binds it to this element under the field name.
                                    _fieldElements = XFeatureFlagTypedElementList<DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType.FieldLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("field", ""));
                                }
                                else
                                {
                                    // A later assignment keeps the same list object and only
                                    // replaces its contents.
                                    XTypedServices.SetList(_fieldElements, value);
                                }
                            }
                        }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                    {
                        get
                        {
                            return localElementDictionary;
                        }
                    }

                    /// <summary>
                    /// This wrapper's element name is result-fields, with no namespace.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        get
                        {
                            return XName.Get("result-fields", "");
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
                    /// Returns a copy as a ResultFieldsLocalType through XTypedServices.
                    /// </summary>
                    public override XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement<DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType>(this);
                    }

                    /// <summary>
                    /// This table maps field to its concrete wrapper type, FieldLocalType, so the
                    /// runtime knows which class to build for each field child.
                    /// </summary>
                    private static void BuildElementDictionary()
                    {
                        localElementDictionary.Add(XName.Get("field", ""), typeof(DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType.FieldLocalType));
                    }

                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        return contentModel;
                    }
                    /// <summary>
                    /// Wrapper for one field element. It has no child elements, only a list of name
                    /// attribute values.
                    /// </summary>
                    public class FieldLocalType: XTypedElement, IXMetaData
                    {
                        /// <summary>
                        /// Cached list behind Name, built on first read or first non-null
                        /// assignment.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<string> _nameAttributes;

                        /// <summary>
                        /// Wraps an existing field XElement as a FieldLocalType.
                        /// </summary>
                        public static explicit operator DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType.FieldLocalType(XElement xe)
                        {
                            return XTypedServices.ToXTypedElement<DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType.FieldLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        public FieldLocalType()
                            : base()
                        {
                        }

                        /// <summary>
                        /// Values of the name attribute, typed as xs:string. A null assignment
                        /// clears and drops the cached list; any other value creates or refills it.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<string> Name
                        {
                            get
                            {
                                if (_nameAttributes == null)
                                {
                                    // The list is bound to this element and the name attribute, so
                                    // reads and writes go through the attribute rather than a
                                    // private copy.
                                    _nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
                                }

                                return _nameAttributes;
                            }
                            set
                            {
                                if (value == null)
                                {
                                    if (_nameAttributes != null)
                                    {
                                        _nameAttributes.Clear();
                                        _nameAttributes = null;
                                    }
                                }
                                else
                                {
                                    if (_nameAttributes == null)
                                    {
                                        _nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                                    }
                                    else
                                    {
                                        XTypedServices.SetList(_nameAttributes, value);
                                    }
                                }
                            }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            get
                            {
                                // This wrapper's element name is field, the same name its parent
                                // registers for its children.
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
                        /// Returns a copy typed as FieldLocalType.
                        /// </summary>
                        public override XTypedElement Clone()
                        {
                            return XTypedServices.CloneXTypedElement<DataSourceLocalType.AnalyticModelLocalType.ResultFieldsLocalType.FieldLocalType>(this);
                        }
                        /// <summary>
                        /// With no child elements, this type returns the default content model
                        /// instead of a built one.
                        /// </summary>
                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            return ContentModelEntity.Default;
                        }
                    }
                }
            }

            public partial class ObjectGraphLocalType: XTypedElement, IXMetaData
            {
                /// <summary>
                /// Cached lists behind Objects, Relationships and IsLegacy. Each stays null until
                /// its property is first read or given a non-null value, and goes back to null when
                /// null is assigned.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType> _objectsElements;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType> _relationshipsElements;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<System.Nullable<bool>> _isLegacyAttributes;

                /// <summary>
                /// Per-type child table and content model, shared by all instances and set up once
                /// in the static constructor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;

                /// <summary>
                /// Turns an existing object-graph XElement into this wrapper through the shared
                /// type manager.
                /// </summary>
                public static explicit operator DataSourceLocalType.ObjectGraphLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<DataSourceLocalType.ObjectGraphLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Creates and fills the child table first, then builds an unordered sequence whose
                /// items are objects and relationships.
                /// </summary>
                static ObjectGraphLocalType()
                {
                    localElementDictionary = new Dictionary<XName, Type>();
                    BuildElementDictionary();
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("objects", ""), false),
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("relationships", ""), false)});
                }

                /// <summary>
                /// Records objects at position 0 and relationships at position 1 as the child order
                /// for this element.
                /// </summary>
                public ObjectGraphLocalType()
                    : base()
                {
                    RegisterChildElementOrder(XName.Get("objects", ""), 0);
                    RegisterChildElementOrder(XName.Get("relationships", ""), 1);
                }

                /// <summary>
                /// Repeated objects children as typed wrappers. The first read creates an empty
                /// bound list. A null assignment clears and drops it, and any other value
                /// initializes or refills it.
                /// </summary>
                public IList<DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType> Objects
                {
                    get
                    {
                        if (_objectsElements == null)
                        {
                            _objectsElements = new XFeatureFlagTypedElementList<DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("objects", ""));
                        }

                        return _objectsElements;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_objectsElements != null)
                            {
                                _objectsElements.Clear();
                                _objectsElements = null;
                            }
                        }
                        else
                        {
                            if (_objectsElements == null)
                            {
                                _objectsElements = XFeatureFlagTypedElementList<DataSourceLocalType.ObjectGraphLocalType.ObjectsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("objects", ""));
                            }
                            else
                            {
                                // Refilling in place keeps existing references to the list valid
                                // while their contents change.
                                XTypedServices.SetList(_objectsElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Repeated relationships children, with the same lazy get and clear-or-replace set
                /// as Objects.
                /// </summary>
                public IList<DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType> Relationships
                {
                    get
                    {
                        if (_relationshipsElements == null)
                        {
                            _relationshipsElements = new XFeatureFlagTypedElementList<DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("relationships", ""));
                        }

                        return _relationshipsElements;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_relationshipsElements != null)
                            {
                                _relationshipsElements.Clear();
                                _relationshipsElements = null;
                            }
                        }
                        else
                        {
                            if (_relationshipsElements == null)
                            {
                                // The first non-null assignment builds the list from the given
                                // items and binds it under the relationships name.
                                _relationshipsElements = XFeatureFlagTypedElementList<DataSourceLocalType.ObjectGraphLocalType.RelationshipsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("relationships", ""));
                            }
                            else
                            {
                                XTypedServices.SetList(_relationshipsElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Values of the is-legacy attribute as nullable bools. XmlTypeCode.Boolean drives
                /// conversion, so "true" or "1" reads as true and "false" or "0" reads as false.
                /// Get and set follow the same lazy, clear-on-null pattern as the element lists.
                /// </summary>
                public XFeatureFlagTypedAttributeList<System.Nullable<bool>> IsLegacy
                {
                    get
                    {
                        if (_isLegacyAttributes == null)
                        {
                            _isLegacyAttributes = new XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("is-legacy", ""), XmlTypeCode.Boolean);
                        }

                        return _isLegacyAttributes;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_isLegacyAttributes != null)
                            {
                                _isLegacyAttributes.Clear();
                                _isLegacyAttributes = null;
                            }
                        }
                        else
                        {
                            if (_isLegacyAttributes == null)
                            {
                                // With no list yet, Initialize builds one from the given values,
                                // bound to the is-legacy attribute of this element.
                                _isLegacyAttributes = XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("is-legacy", ""), XmlTypeCode.Boolean);
                            }
                            else
                            {
                                XTypedServices.SetList(_isLegacyAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Gives the runtime the static table filled when the type is first used.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }

                /// <summary>
                /// This wrapper's element name is object-graph, with no namespace.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("object-graph", "");
                    }
                }
            }
        }
    }
}
