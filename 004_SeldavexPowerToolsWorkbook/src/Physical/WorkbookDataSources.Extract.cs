/*
 * Typed wrappers over XML elements of the workbook data source schema: a calculated member with
 * six attributes, an extract with connection, filter and aggregation children plus seven
 * attributes, and an aggregation with a column attribute. Every property follows one lifecycle:
 * its backing field stays null until first read or assignment, then holds a list bound to the
 * owning element under a fixed XML name with an empty namespace. ExtractLocalType's static
 * constructor builds a name-to-class dictionary and a content model once, and all instances share
 * them. The IXMetaData members return the schema name, the Fragment origin and
 * LinqToXsdTypeManager.Instance.
 */
using System.Diagnostics;
using Seldavex.PowerTools;
using Seldavex.PowerTools.Workbook;
using Seldavex.PowerTools.Workbook.Physical;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using global::Xml.Schema.Linq;
using System.Xml.Schema;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class WorkbookDataSources : XTypedElement, IXMetaData
    {
        public partial class DataSourceLocalType : XTypedElement, ISeldavexFileRootElement, IXMetaData
        {
            public partial class CalculatedMembersLocalType : XTypedElement, IXMetaData
            {
                public partial class CalculatedMemberLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// The getter never returns null: on first read it creates an empty list bound
                    /// to this element under the attribute name "from", typed as
                    /// XmlTypeCode.String, and later reads return that same list object.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<string> From
                    {
                        get
                        {
                            // The list is created only here or in the setter, so an element whose
                            // attributes are never touched keeps a null field.
                            if (_fromAttributes == null)
                            {
                                _fromAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("from", ""), XmlTypeCode.String);
                            }

                            return _fromAttributes;
                        }
                        set
                        {
                            // Assigning null is the way to drop the list. A later read does not
                            // return null; it creates a new empty list, so From = null followed by
                            // reading From gives a list of count zero, not an exception.
                            if (value == null)
                            {
                                if (_fromAttributes != null)
                                {
                                    // Clear runs on the bound list before the reference is
                                    // dropped; setting the field to null alone would not touch
                                    // what the list holds.
                                    _fromAttributes.Clear();
                                    _fromAttributes = null;
                                }
                            }
                            else
                            {
                                // With no list yet, Initialize builds one from the assigned values
                                // and binds it to this element under "from". For example, the
                                // first assignment of ["a", "b"] creates the list from those two
                                // strings.
                                if (_fromAttributes == null)
                                {
                                    _fromAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(
                                        this, value, XName.Get("from", ""), XmlTypeCode.String);
                                }
                                else
                                {
                                    // With a list already present, the field is not reassigned:
                                    // SetList pushes the new values into the existing object, so
                                    // callers holding the earlier reference from the getter see
                                    // the change.
                                    XTypedServices.SetList(_fromAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Same lifecycle as From, bound to the attribute "name" with string values:
                    /// lazily created on read, cleared and dropped on null, built by Initialize or
                    /// refilled by SetList on assignment.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<string> Name
                    {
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
                            // A null assignment leaves _nameAttributes null; the next read of Name
                            // builds a fresh empty list rather than returning the cleared one.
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
                                    _nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(
                                        this, value, XName.Get("name", ""), XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList(_nameAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Bound to the attribute "parent" with XmlTypeCode.String, so values are
                    /// handled as plain text and are not resolved to any other element by this
                    /// code.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<string> Parent
                    {
                        get
                        {
                            if (_parentAttributes == null)
                            {
                                _parentAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("parent", ""), XmlTypeCode.String);
                            }

                            return _parentAttributes;
                        }
                        set
                        {
                            if (value == null)
                            {
                                if (_parentAttributes != null)
                                {
                                    _parentAttributes.Clear();
                                    _parentAttributes = null;
                                }
                            }
                            else
                            {
                                // Initialize and the constructor in the getter take the same name
                                // and type code; both must change together if the attribute name
                                // changes.
                                if (_parentAttributes == null)
                                {
                                    _parentAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(
                                        this, value, XName.Get("parent", ""), XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList(_parentAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Values are bool? and the type code is XmlTypeCode.Boolean, under the
                    /// hyphenated attribute name "scope-isolation". The name passed here must match
                    /// the XML exactly; the C# property name is not used for lookup.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<bool?> ScopeIsolation
                    {
                        get
                        {
                            if (_scopeIsolationAttributes == null)
                            {
                                _scopeIsolationAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("scope-isolation", ""), XmlTypeCode.Boolean);
                            }

                            return _scopeIsolationAttributes;
                        }
                        set
                        {
                            // Same null rule as the string attributes: clear, drop, and recreate
                            // empty on the next read.
                            if (value == null)
                            {
                                if (_scopeIsolationAttributes != null)
                                {
                                    _scopeIsolationAttributes.Clear();
                                    _scopeIsolationAttributes = null;
                                }
                            }
                            else
                            {
                                if (_scopeIsolationAttributes == null)
                                {
                                    _scopeIsolationAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(
                                        this, value, XName.Get("scope-isolation", ""), XmlTypeCode.Boolean);
                                }
                                else
                                {
                                    XTypedServices.SetList(_scopeIsolationAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Values are int? with XmlTypeCode.Int under "solve-order". The nullable
                    /// element type lets the list carry an absent value alongside numbers, for
                    /// example [3, null].
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<int?> SolveOrder
                    {
                        get
                        {
                            if (_solveOrderAttributes == null)
                            {
                                _solveOrderAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("solve-order", ""), XmlTypeCode.Int);
                            }

                            return _solveOrderAttributes;
                        }
                        set
                        {
                            if (value == null)
                            {
                                if (_solveOrderAttributes != null)
                                {
                                    _solveOrderAttributes.Clear();
                                    _solveOrderAttributes = null;
                                }
                            }
                            else
                            {
                                if (_solveOrderAttributes == null)
                                {
                                    // The generic argument int? and XmlTypeCode.Int are passed
                                    // together here and in the getter; changing one without the
                                    // other would make the list's C# type and XML type disagree.
                                    _solveOrderAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(
                                        this, value, XName.Get("solve-order", ""), XmlTypeCode.Int);
                                }
                                else
                                {
                                    XTypedServices.SetList(_solveOrderAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Bound to the attribute "type" with string values; the extract element
                    /// further down keeps its own separate _typeAttributes field for its own "type"
                    /// attribute.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<string> Type
                    {
                        get
                        {
                            if (_typeAttributes == null)
                            {
                                _typeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), XmlTypeCode.String);
                            }

                            return _typeAttributes;
                        }
                        set
                        {
                            if (value == null)
                            {
                                if (_typeAttributes != null)
                                {
                                    _typeAttributes.Clear();
                                    _typeAttributes = null;
                                }
                            }
                            else
                            {
                                if (_typeAttributes == null)
                                {
                                    _typeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(
                                        this, value, XName.Get("type", ""), XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList(_typeAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Reports the XML element name "calculated-member" in the empty namespace; the
                    /// explicit interface implementation keeps it off the public surface of the
                    /// class.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        get
                        {
                            return XName.Get("calculated-member", "");
                        }
                    }

                    /// <summary>
                    /// Reports SchemaOrigin.Fragment for this type.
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
                    /// Returns the shared LinqToXsdTypeManager.Instance, the same manager the
                    /// sibling classes pass to their conversions and element lists.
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
                    /// Delegates the copy entirely to XTypedServices.CloneXTypedElement; no field
                    /// of this class is copied by hand.
                    /// </summary>
                    public override XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement(this);
                    }

                    /// <summary>
                    /// Returns ContentModelEntity.Default because this class declares attributes
                    /// only and no child element content model of its own.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        return ContentModelEntity.Default;
                    }
                }
            }

            public partial class ExtractLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// Backing list for the "connection" children; null until Connection is read or
                /// assigned, and shared by every later read.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XFeatureFlagTypedElementList<DataConnection> _connectionElements;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XFeatureFlagTypedElementList<Filter> _filterElements;

                /// <summary>
                /// Backing list for the "aggregation" children, typed to the nested
                /// AggregationLocalType declared at the end of this class.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XFeatureFlagTypedElementList<AggregationLocalType> _aggregationElements;

                /// <summary>
                /// Holds "count" values as strings (XmlTypeCode.String), so nothing here parses or
                /// checks them as numbers.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XFeatureFlagTypedAttributeList<string> _countAttributes;

                /// <summary>
                /// Unlike the other boolean attributes in this file, which use bool?, this list
                /// uses non-nullable bool, so it cannot hold an absent entry.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XFeatureFlagTypedAttributeList<bool> _enabledAttributes;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XFeatureFlagTypedAttributeList<string> _objectIdAttributes;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XFeatureFlagTypedAttributeList<string> _typeAttributes;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XFeatureFlagTypedAttributeList<string> _unitsAttributes;

                /// <summary>
                /// Nullable bool list for "user-specific"; compare with _enabledAttributes, which
                /// is non-nullable.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XFeatureFlagTypedAttributeList<bool?> _userSpecificAttributes;

                /// <summary>
                /// Converts an existing XElement into this typed wrapper through
                /// XTypedServices.ToXTypedElement with the shared type manager, so a caller can
                /// write (ExtractLocalType)element.
                /// </summary>
                public static explicit operator ExtractLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<ExtractLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Ranks the three child names 0, 1 and 2 on each new instance: connection, then
                /// filter, then aggregation. These ranks match the order of the entries in the
                /// static content model.
                /// </summary>
                public ExtractLocalType()
                {
                    RegisterChildElementOrder(XName.Get("connection", ""), 0);
                    RegisterChildElementOrder(XName.Get("filter", ""), 1);
                    RegisterChildElementOrder(XName.Get("aggregation", ""), 2);
                }

                /// <summary>
                /// Exposes the "connection" children as DataConnection objects; the getter creates
                /// an empty bound list on first read, so the result is never null.
                /// </summary>
                public IList<DataConnection> Connection
                {
                    get
                    {
                        if (_connectionElements == null)
                        {
                            _connectionElements = new XFeatureFlagTypedElementList<DataConnection>(this, LinqToXsdTypeManager.Instance, XName.Get("connection", ""));
                        }

                        // The field's declared type is the feature-flag list, so the getter
                        // returns it through an IList<DataConnection> cast; the cast succeeds only
                        // if that list type implements IList<DataConnection>.
                        return (IList<DataConnection>)_connectionElements;
                    }
                    set
                    {
                        // Assigning null clears the bound child list and drops the field; the next
                        // read starts again from an empty list.
                        if (value == null)
                        {
                            if (_connectionElements != null)
                            {
                                _connectionElements.Clear();
                                _connectionElements = null;
                            }
                        }
                        else
                        {
                            if (_connectionElements == null)
                            {
                                // First non-null assignment builds the list from the given items
                                // through Initialize, bound to this element under "connection".
                                _connectionElements = XFeatureFlagTypedElementList<DataConnection>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("connection", ""));
                            }
                            else
                            {
                                // Later assignments keep the same list object and pass the items
                                // through SetList, so earlier references from the getter still
                                // point at the live list.
                                XTypedServices.SetList(_connectionElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Same lifecycle as Connection for the "filter" children, each wrapped as Filter.
                /// </summary>
                public IList<Filter> Filter
                {
                    get
                    {
                        if (_filterElements == null)
                        {
                            _filterElements = new XFeatureFlagTypedElementList<Filter>(this, LinqToXsdTypeManager.Instance, XName.Get("filter", ""));
                        }

                        return (IList<Filter>)_filterElements;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_filterElements != null)
                            {
                                _filterElements.Clear();
                                _filterElements = null;
                            }
                        }
                        else
                        {
                            if (_filterElements == null)
                            {
                                // Initialize receives the type manager as well as the name,
                                // matching the arguments used by the getter's constructor.
                                _filterElements = XFeatureFlagTypedElementList<Filter>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("filter", ""));
                            }
                            else
                            {
                                XTypedServices.SetList(_filterElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Same lifecycle for the "aggregation" children, each wrapped as the nested
                /// AggregationLocalType.
                /// </summary>
                public IList<AggregationLocalType> Aggregation
                {
                    get
                    {
                        if (_aggregationElements == null)
                        {
                            _aggregationElements = new XFeatureFlagTypedElementList<AggregationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("aggregation", ""));
                        }

                        return (IList<AggregationLocalType>)_aggregationElements;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_aggregationElements != null)
                            {
                                _aggregationElements.Clear();
                                _aggregationElements = null;
                            }
                        }
                        else
                        {
                            if (_aggregationElements == null)
                            {
                                _aggregationElements = XFeatureFlagTypedElementList<AggregationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("aggregation", ""));
                            }
                            else
                            {
                                XTypedServices.SetList(_aggregationElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Same attribute-list lifecycle as the calculated member's properties, bound to
                /// "count" with string values.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Count
                {
                    get
                    {
                        if (_countAttributes == null)
                        {
                            _countAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("count", ""), XmlTypeCode.String);
                        }

                        return _countAttributes;
                    }
                    set
                    {
                        // Null clears and drops the list; assigning an empty list instead keeps a
                        // bound list object with no entries.
                        if (value == null)
                        {
                            if (_countAttributes != null)
                            {
                                _countAttributes.Clear();
                                _countAttributes = null;
                            }
                        }
                        else
                        {
                            if (_countAttributes == null)
                            {
                                _countAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(
                                    this, value, XName.Get("count", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                XTypedServices.SetList(_countAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Bound to "enabled" with XmlTypeCode.Boolean and bool values; because the element
                /// type is non-nullable, every entry is true or false.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool> Enabled
                {
                    get
                    {
                        if (_enabledAttributes == null)
                        {
                            _enabledAttributes = new XFeatureFlagTypedAttributeList<bool>(this, XName.Get("enabled", ""), XmlTypeCode.Boolean);
                        }

                        return _enabledAttributes;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_enabledAttributes != null)
                            {
                                _enabledAttributes.Clear();
                                _enabledAttributes = null;
                            }
                        }
                        else
                        {
                            if (_enabledAttributes == null)
                            {
                                // Initialize takes the same bool generic argument as the field, so
                                // values given here cannot be null.
                                _enabledAttributes = XFeatureFlagTypedAttributeList<bool>.Initialize(
                                    this, value, XName.Get("enabled", ""), XmlTypeCode.Boolean);
                            }
                            else
                            {
                                XTypedServices.SetList(_enabledAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Bound to the hyphenated attribute name "object-id" as strings.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> ObjectId
                {
                    get
                    {
                        if (_objectIdAttributes == null)
                        {
                            _objectIdAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("object-id", ""), XmlTypeCode.String);
                        }

                        return _objectIdAttributes;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_objectIdAttributes != null)
                            {
                                _objectIdAttributes.Clear();
                                _objectIdAttributes = null;
                            }
                        }
                        else
                        {
                            if (_objectIdAttributes == null)
                            {
                                _objectIdAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(
                                    this, value, XName.Get("object-id", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                XTypedServices.SetList(_objectIdAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Bound to "type" with string values; this field belongs to the extract element
                /// only and is independent of the calculated member's Type.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Type
                {
                    get
                    {
                        if (_typeAttributes == null)
                        {
                            _typeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), XmlTypeCode.String);
                        }

                        return _typeAttributes;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_typeAttributes != null)
                            {
                                _typeAttributes.Clear();
                                _typeAttributes = null;
                            }
                        }
                        else
                        {
                            if (_typeAttributes == null)
                            {
                                _typeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(
                                    this, value, XName.Get("type", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                XTypedServices.SetList(_typeAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Bound to "units" with string values; nothing here checks the text against a
                /// fixed set.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Units
                {
                    get
                    {
                        if (_unitsAttributes == null)
                        {
                            _unitsAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("units", ""), XmlTypeCode.String);
                        }

                        return _unitsAttributes;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_unitsAttributes != null)
                            {
                                _unitsAttributes.Clear();
                                _unitsAttributes = null;
                            }
                        }
                        else
                        {
                            if (_unitsAttributes == null)
                            {
                                _unitsAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(
                                    this, value, XName.Get("units", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                XTypedServices.SetList(_unitsAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Bound to "user-specific" as bool?, so an entry may be true, false or null.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> UserSpecific
                {
                    get
                    {
                        if (_userSpecificAttributes == null)
                        {
                            _userSpecificAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("user-specific", ""), XmlTypeCode.Boolean);
                        }

                        return _userSpecificAttributes;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_userSpecificAttributes != null)
                            {
                                _userSpecificAttributes.Clear();
                                _userSpecificAttributes = null;
                            }
                        }
                        else
                        {
                            if (_userSpecificAttributes == null)
                            {
                                _userSpecificAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(
                                    this, value, XName.Get("user-specific", ""), XmlTypeCode.Boolean);
                            }
                            else
                            {
                                XTypedServices.SetList(_userSpecificAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Static, so one dictionary serves every ExtractLocalType instance; it is filled
                /// once by the static constructor and exposed through LocalElementsDictionary.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                static Dictionary<XName, Type> localElementDictionary;

                /// <summary>
                /// Static content model built once in the static constructor and returned by
                /// GetContentModel for every instance.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                static ContentModelEntity contentModel;

                /// <summary>
                /// Returns the shared static dictionary itself rather than a copy.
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
                /// Runs once per type before first use. The dictionary must exist before
                /// BuildElementDictionary runs, since that method calls Add on it; reversing these
                /// two lines would throw a NullReferenceException inside the type initializer.
                /// </summary>
                static ExtractLocalType()
                {
                    localElementDictionary = new Dictionary<XName, Type>();
                    BuildElementDictionary();
                    // Builds an unordered sequence of the three child names, each with a boolean
                    // flag: false for connection and true for filter and aggregation. The names
                    // and their order match the dictionary and the ranks set in the constructor.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[]
                    {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("connection", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("filter", ""), true),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("aggregation", ""), true)
                    });
                }
                /// <summary>
                /// Reports the XML element name "extract" in the empty namespace.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("extract", "");
                    }
                }

                /// <summary>
                /// Same Fragment origin as the calculated member.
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
                /// Returns the shared type manager, the same one used by the explicit conversion
                /// and by the child element lists.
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
                /// Copying is delegated to XTypedServices.CloneXTypedElement.
                /// </summary>
                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement(this);
                }

                /// <summary>
                /// Called only from the static constructor. Dictionary.Add throws ArgumentException
                /// on a duplicate key, so each child name may appear only once here, and a second
                /// call would fail on the first name.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    // Each child element name maps to the typed class used for that child.
                    localElementDictionary.Add(XName.Get("connection", ""), typeof(DataConnection));
                    // The key must match the name used by the Filter property's list and by the
                    // content model entry.
                    localElementDictionary.Add(XName.Get("filter", ""), typeof(Filter));
                    localElementDictionary.Add(XName.Get("aggregation", ""), typeof(AggregationLocalType));
                }

                /// <summary>
                /// Returns the static unordered model, in contrast to the calculated member and
                /// aggregation types, which return ContentModelEntity.Default.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return contentModel;
                }

                public partial class AggregationLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// Backing list for the "column" attribute; null until Column is read or
                    /// assigned.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XFeatureFlagTypedAttributeList<string> _columnAttributes;

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XFeatureFlagTypedAttributeList<string> _derivationAttributes;

                    /// <summary>
                    /// Converts an XElement into an AggregationLocalType through the shared type
                    /// manager, in the same way as the extract conversion.
                    /// </summary>
                    public static explicit operator AggregationLocalType(XElement xe)
                    {
                        return XTypedServices.ToXTypedElement<AggregationLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Empty because this type has no child elements, so no child order needs
                    /// registering, unlike ExtractLocalType's constructor.
                    /// </summary>
                    public AggregationLocalType()
                    {
                    }

                    /// <summary>
                    /// Exposes the "column" attribute values as strings. As with the other
                    /// attributes, the getter creates an empty bound list on first read and never
                    /// returns null.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<string> Column
                    {
                        get
                        {
                            if (_columnAttributes == null)
                            {
                                _columnAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("column", ""), XmlTypeCode.String);
                            }

                            return _columnAttributes;
                        }
                        set
                        {
                            // Null clears and drops the list; a non-null value is either turned
                            // into a new list by Initialize or pushed into the existing one by
                            // SetList.
                            if (value == null)
                            {
                                if (_columnAttributes != null)
                                {
                                    _columnAttributes.Clear();
                                    _columnAttributes = null;
                                }
                            }
                            else
                            {
                                if (_columnAttributes == null)
                                {
                                    _columnAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(
                                        this, value, XName.Get("column", ""), XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList(_columnAttributes, value);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
