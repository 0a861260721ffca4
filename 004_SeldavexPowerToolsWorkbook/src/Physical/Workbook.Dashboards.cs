/*
 * Typed wrappers over the XML of a workbook's dashboards section: a "dashboards" element holding
 * "dashboard" children, and the "clear-option" and "params" elements nested under an
 * edit-parameter action. Each wrapper exposes child elements and attributes as list views bound to
 * the underlying element. These views are created lazily on first read and rebuilt or cleared
 * through the property setters. Static constructors build a name-to-type map and a content model
 * shared by all instances, and instance constructors register the order of the child elements.
 * Dashboard helpers gather the sheet names a dashboard's zones and story points refer to. They
 * then climb the untyped parent chain to the workbook to find matching worksheets, dashboards and
 * windows by case-sensitive name.
 */
using System.Linq;
using Seldavex.PowerTools.Collections.Generic;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
    {
        public partial class ActionsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            public partial class EditParameterActionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                public partial class ClearOptionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    /// <summary>
                    /// List view over this element's unqualified "type" attributes, read and
                    /// written as strings.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Type
                    {
                        get
                        {
                            // The getter never returns null: on first read it builds a view bound
                            // to this element, and later reads return that same view.
                            if ((_typeAttributes == null))
                            {
                                _typeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return _typeAttributes;
                        }
                        set
                        {
                            // Assigning null clears the existing view and drops it, so the next
                            // read builds a fresh, empty view rather than reusing the old one.
                            if ((value == null))
                            {
                                if ((_typeAttributes != null))
                                {
                                    _typeAttributes.Clear();
                                    _typeAttributes = null;
                                }
                            }
                            else
                            {
                                // With no view yet, Initialize builds one from the supplied values
                                // in a single step; an existing view is instead refilled in place
                                // by SetList, so earlier references to it stay valid.
                                if ((_typeAttributes == null))
                                {
                                    _typeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_typeAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Same lazy view and null-clears rule as Type, but bound to the unqualified
                    /// "value" attribute.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value
                    {
                        get
                        {
                            if ((_valueAttributes == null))
                            {
                                _valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return _valueAttributes;
                        }
                        set
                        {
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
                                    _valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(_valueAttributes, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Name the typed layer uses to identify this wrapper's element: "clear-option"
                    /// with no namespace.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            return System.Xml.Linq.XName.Get("clear-option", "");
                        }
                    }

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                        }
                    }

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }

                    /// <summary>
                    /// Produces a copy typed as ClearOptionLocalType through the library's clone
                    /// helper rather than a plain element copy.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ClearOptionLocalType>(this);
                    }

                    /// <summary>
                    /// Returns the library's default content model, since this type registers no
                    /// child elements and builds no content model of its own.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }

                /// <summary>
                /// Wrapper for a "params" element whose only child kind is "param", exposed as a
                /// typed list through Param.
                /// </summary>
                public class ParamsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    /// <summary>
                    /// Stays null until Param is first read or assigned, and is set back to null
                    /// when Param is assigned null.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.ActionListActionParamsGParam> _paramElements;
                    /// <summary>
                    /// Static and shared by every instance. It maps each child element name to the
                    /// wrapper type used when typing that child.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                    /// <summary>
                    /// Wraps an existing XElement as this type using the shared type manager; the
                    /// element is not copied by this call.
                    /// </summary>
                    public static explicit operator ParamsLocalType(System.Xml.Linq.XElement xe)
                    {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ParamsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// The order matters: the dictionary must exist before BuildElementDictionary
                    /// adds to it, or the Add would hit a null reference.
                    /// </summary>
                    static ParamsLocalType()
                    {
                        localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                        BuildElementDictionary();
                        // An unordered sequence with one item, "param", so the content model
                        // carries no ordering between different child names.
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("param", ""), true)});
                    }

                    /// <summary>
                    /// Gives "param" the order slot 0, the only child name this type registers.
                    /// </summary>
                    public ParamsLocalType()
                    {
                        this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("param", ""), 0);
                    }

                    /// <summary>
                    /// Typed list of "param" children. Reading it never yields null, and assigning
                    /// null empties the list and drops the cached view.
                    /// </summary>
                    public System.Collections.Generic.IList<Seldavex.PowerTools.Workbook.Physical.ActionListActionParamsGParam> Param
                    {
                        get
                        {
                            if ((_paramElements == null))
                            {
                                _paramElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionParamsGParam>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("param", ""));
                            }
                            return _paramElements;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((_paramElements != null))
                                {
                                    _paramElements.Clear();
                                    _paramElements = null;
                                }
                            }
                            else
                            {
                                if ((_paramElements == null))
                                {
                                    _paramElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionParamsGParam>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("param", ""));
                                }
                                else
                                {
                                    // Replaces the contents of the view already bound to this
                                    // element instead of creating a second view over the same
                                    // children.
                                    global::Xml.Schema.Linq.XTypedServices.SetList<ActionListActionParamsGParam>(_paramElements, value);
                                }
                            }
                        }
                    }

                    /// <summary>
                    /// Returns the static map filled by BuildElementDictionary, shared by all
                    /// instances.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                    {
                        get
                        {
                            return localElementDictionary;
                        }
                    }

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            return System.Xml.Linq.XName.Get("params", "");
                        }
                    }

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                        }
                    }

                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }

                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ParamsLocalType>(this);
                    }

                    /// <summary>
                    /// Runs once, from the static constructor. Dictionary.Add throws on a repeated
                    /// name, so each child name may be registered only once.
                    /// </summary>
                    private static void BuildElementDictionary()
                    {
                        localElementDictionary.Add(System.Xml.Linq.XName.Get("param", ""), typeof(ActionListActionParamsGParam));
                    }

                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        return contentModel;
                    }
                }
            }
        }

        public partial class DashboardsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Backing view for Dashboard, null until first read or assignment and reset to null
            /// when Dashboard is assigned null.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType.DashboardLocalType> _dashboardElements;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

            /// <summary>
            /// Finds dashboards whose Name attribute contains the given value, compared
            /// case-sensitively. The query is produced through the element's cache under a key made
            /// from the name, so repeated lookups for the same name go through the cache.
            /// </summary>
            public System.Collections.Generic.IEnumerable<Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType.DashboardLocalType> FindAllByName(string dashboardName)
            {
                if ((this.Dashboard == null))
                {
                    return null;
                }

                // Key example: a name of Sales gives "Dashboards.FindByName|Sales". A name
                // differing only in case gives a different key, matching the case-sensitive
                // comparison below.
                string cacheKey = "Dashboards.FindByName|" + dashboardName;
                // The factory returns a deferred Where query. Whatever the cache holds is that
                // query, not a snapshot, so each enumeration scans the Dashboard list as it is at
                // that moment.
                return this.GetCache().GetOrAdd(cacheKey, this, () => this.Dashboard.Where(d => d.Name.ContainsValue(dashboardName, SeldavexConstants.CaseSensitiveStringComparer)));
            }

            /// <summary>
            /// Wraps an existing "dashboards" XElement as this type with the shared type manager.
            /// GetWorksheets and GetChildDashboards rely on this conversion to reach this type from
            /// a dashboard's parent.
            /// </summary>
            public static explicit operator DashboardsLocalType(System.Xml.Linq.XElement xe)
            {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DashboardsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            /// <summary>
            /// Creates the name-to-type map before BuildElementDictionary fills it, then builds the
            /// single-item content model for "dashboard".
            /// </summary>
            static DashboardsLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("dashboard", ""), true)});
            }

            /// <summary>
            /// Gives "dashboard" order slot 0, the only child name of this element.
            /// </summary>
            public DashboardsLocalType()
            {
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("dashboard", ""), 0);
            }

            /// <summary>
            /// Typed list of "dashboard" children. The getter lazily binds a view and never returns
            /// null, and FindAllByName queries it.
            /// </summary>
            public System.Collections.Generic.IList<Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType.DashboardLocalType> Dashboard
            {
                get
                {
                    if ((_dashboardElements == null))
                    {
                        _dashboardElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType.DashboardLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("dashboard", ""));
                    }
                    return _dashboardElements;
                }
                // A null value clears the children and drops the view; a non-null value either
                // initializes a new view from it or refills the existing one with SetList.
                set
                {
                    if ((value == null))
                    {
                        if ((_dashboardElements != null))
                        {
                            _dashboardElements.Clear();
                            _dashboardElements = null;
                        }
                    }
                    else
                    {
                        if ((_dashboardElements == null))
                        {
                            _dashboardElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType.DashboardLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("dashboard", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType.DashboardLocalType>(_dashboardElements, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Static map, shared by all instances, from "dashboard" to DashboardLocalType, used
            /// when typing child elements.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }

            /// <summary>
            /// Name the typed layer uses for this element: "dashboards" with no namespace.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    return System.Xml.Linq.XName.Get("dashboards", "");
                }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Element;
                }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            /// <summary>
            /// Copies this wrapper as a DashboardsLocalType through the library's typed clone
            /// helper.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DashboardsLocalType>(this);
            }

            /// <summary>
            /// Called once from the static constructor; a second Add of the same name would throw.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("dashboard", ""), typeof(Seldavex.PowerTools.Workbook.Physical.Workbook.DashboardsLocalType.DashboardLocalType));
            }

            /// <summary>
            /// Returns the content model built once in the static constructor rather than a new one
            /// per call.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }

            public partial class DashboardLocalType : global::Xml.Schema.Linq.XTypedElement, Seldavex.PowerTools.Workbook.Physical.IDashboardLayoutCommonDefinition, IStyleLocalTypeContainer<StylesheetStyle>, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Each element and attribute view below starts as null and is bound to this
                /// element only when first needed.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.VizLayoutOptions> _layoutOptionsElements;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.RepositoryLocation> _repositoryLocationElements;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle> _styleElements;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.DashboardSize> _sizeElements;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.DataSources> _dataSourcesElements;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.DataSourceDependencies> _dataSourceDependenciesElements;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Zones> _zonesElements;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DeviceLayoutsLocalType> _deviceLayoutsElements;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.SimpleIdentifierGSimpleId> _simpleIdElements;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _enableFlexibleLayoutAttributes;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _enableSortZoneTaborderAttributes;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _lockQuickFiltersAttributes;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _lockUpdatesAttributes;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
                /// <summary>
                /// Static name-to-type map for the nine child element names, filled once by
                /// BuildElementDictionary.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                /// <summary>
                /// True when any "type" attribute value is exactly "storyboard". The comparer is
                /// case-sensitive, so "Storyboard" returns false.
                /// </summary>
                public bool IsStoryboard
                {
                    get
                    {
                        return this.Type.ContainsValue("storyboard", SeldavexConstants.CaseSensitiveStringComparer);
                    }
                }

                /// <summary>
                /// Delegates to the shared extension over the layout interface this class
                /// implements, so zone walking is the same for every implementer.
                /// </summary>
                public System.Collections.Generic.IEnumerable<Seldavex.PowerTools.Workbook.Physical.DashboardZone> GetAllZones()
                {
                    return IDashboardLayoutCommonDefinitionExtensions.GetAllZones(this);
                }

                /// <summary>
                /// Collects the names of sheets this dashboard refers to, from plain zones and from
                /// story points, as a set without duplicates.
                /// </summary>
                public System.Collections.Generic.ISet<string> GetSheetNames()
                {
                    // Materialized once because the zone list is enumerated by two separate
                    // queries below.
                    var allZones = this.GetAllZones().ToList();

                    // Only zones with a non-empty Name and an empty Type count. A zone carrying
                    // any type value is skipped even if it has a name.
                    var zoneNames = allZones.Where(z => !z.Name.IsNullOrEmpty() && z.Type.IsNullOrEmpty())
                        .SelectMany(z => z.Name.NonEmptyAttributeValues());

                    // Walks zone to flipboard to story-points to story-point to captured sheet,
                    // dropping nulls at each level, so a missing branch yields nothing instead of
                    // failing.
                    var storyPoints = allZones.ExceptNulls()
                        .SelectMany(z => z.Flipboard).ExceptNulls()
                        .SelectMany(f => f.StoryPoints).ExceptNulls()
                        .SelectMany(sps => sps.StoryPoint).ExceptNulls()
                        .Where(sp => !sp.CapturedSheet.IsNullOrEmpty())
                        .SelectMany(sp => sp.CapturedSheet.NonEmptyAttributeValues());

                    // Zone names come first, then captured sheets; both stay deferred until the
                    // HashSet below reads them.
                    var allNames = System.Linq.Enumerable.Concat(zoneNames, storyPoints);

                    // Deduplicates case-sensitively: a zone named Sales and a story point
                    // capturing Sales give one entry, while "sales" would be kept as a second.
                    return new System.Collections.Generic.HashSet<string>(allNames, SeldavexConstants.CaseSensitiveStringComparer);
                }

                /// <summary>
                /// Resolves this dashboard's sheet names to worksheet wrappers by climbing from
                /// this element to "dashboards" and then to the workbook root.
                /// </summary>
                public System.Collections.Generic.IEnumerable<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType> GetWorksheets()
                {
                    // Converts the parent XElement through DashboardsLocalType's explicit
                    // operator.
                    var dashboards = (DashboardsLocalType)this.Untyped.Parent;

                    if (dashboards != null)
                    {
                        // The workbook is the parent of the "dashboards" element, two levels above
                        // this dashboard.
                        var workbook = (Physical.Workbook)dashboards.Untyped.Parent;

                        // Without a workbook or a Worksheets collection, control falls through to
                        // the empty result below instead of throwing.
                        if (workbook != null && workbook.Worksheets != null)
                        {
                            // For each sheet name, every worksheets container is searched with
                            // FindAllByName and the hits are flattened. The result is deferred, so
                            // the lookups run only when the caller enumerates it.
                            return GetSheetNames()
                                .SelectMany(worksheetName => workbook.Worksheets.SelectMany(wss => wss.FindAllByName(worksheetName)))
                                .ExceptNulls();
                        }
                    }

                    // An empty sequence rather than null, so callers can enumerate the result
                    // without a null check.
                    return Enumerable.Empty<Seldavex.PowerTools.Workbook.Physical.Workbook.WorksheetsLocalType.WorksheetLocalType>();
                }

                /// <summary>
                /// Finds dashboards among this dashboard's sheet names, searching the sibling
                /// dashboards through the parent's cached FindAllByName.
                /// </summary>
                internal System.Collections.Generic.IEnumerable<DashboardsLocalType.DashboardLocalType> GetChildDashboards()
                {
                    // Same parent climb as GetWorksheets; a detached dashboard has no parent to
                    // search and gets an empty result.
                    var dashboards = (DashboardsLocalType)this.Untyped.Parent;

                    if (dashboards != null)
                    {
                        var workbook = (Physical.Workbook)dashboards.Untyped.Parent;
                        // Each sheet name is looked up among sibling dashboards, so only names
                        // that match a dashboard appear here; names that match only worksheets are
                        // left out.
                        return this.GetSheetNames().SelectMany(sheetName => dashboards.FindAllByName(sheetName)).ExceptNulls();
                    }
                    else
                    {
                        return Enumerable.Empty<DashboardsLocalType.DashboardLocalType>();
                    }
                }

                /// <summary>
                /// Iterator yielding the workbook windows whose names match this dashboard. Nothing
                /// runs until the caller enumerates it.
                /// </summary>
                internal System.Collections.Generic.IEnumerable<Seldavex.PowerTools.Workbook.Physical.Workbook.WindowsLocalType.WindowLocalType> FindWindows()
                {
                    // Finds the root workbook; a null result or a missing Windows collection
                    // yields an empty sequence.
                    var workbook = this.FindParentWorkbook();

                    if (workbook != null && workbook.Windows != null)
                    {
                        foreach (var wins in workbook.Windows)
                        {
                            if (wins.Window != null)
                            {
                                foreach (var win in wins.Window)
                                {
                                    // A window is yielded once if its Name contains any non-empty
                                    // name of this dashboard, case-sensitively; Any stops at the
                                    // first match, so no window is yielded twice.
                                    if (this.Name.NonEmptyAttributeValues().Any(dn => win.Name.ContainsValue(dn, SeldavexConstants.CaseSensitiveStringComparer)))
                                    {
                                        yield return win;
                                    }
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Wraps an existing "dashboard" XElement as this type using the shared type
                /// manager.
                /// </summary>
                public static explicit operator DashboardLocalType(System.Xml.Linq.XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DashboardLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Builds the name-to-type map first, because BuildElementDictionary writes into
                /// it, then the content model.
                /// </summary>
                static DashboardLocalType()
                {
                    localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                    BuildElementDictionary();
                    // Nine child names in an unordered sequence. Only datasource-dependencies
                    // passes true as the second argument; the other eight pass false.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("layout-options", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("repository-location", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("style", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("size", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("datasources", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("datasource-dependencies", ""), true), 
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("zones", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("devicelayouts", ""), false), 
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("simple-id", ""), false)});
                }

                /// <summary>
                /// Order slots 0 to 8 follow the same sequence as the content model above; keep
                /// both in step when adding or moving a child name.
                /// </summary>
                public DashboardLocalType()
                {
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("layout-options", ""), 0);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("repository-location", ""), 1);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("style", ""), 2);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("size", ""), 3);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("datasources", ""), 4);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("datasource-dependencies", ""), 5);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("zones", ""), 6);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("devicelayouts", ""), 7);
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("simple-id", ""), 8);
                }
            }
        }
    }
}
