/*
 * Gives a workbook's dashboard element typed access to its child elements and attributes, and
 * defines the nested devicelayouts container that holds devicelayout children. Each list property
 * builds its backing list only on first read, binding it to this element and one XML name in the
 * empty namespace. Setters do one of three things: drop the list, create it from the given values,
 * or push the values into the list that already exists. The IXMetaData members, the static
 * name-to-type dictionaries and the content model let the LinqToXsd runtime map child names to CLR
 * types and know the allowed child structure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
namespace Seldavex.PowerTools.Workbook.Physical {
    public partial class Workbook {
        
        public partial class DashboardsLocalType : XTypedElement, IXMetaData {
            
            public partial class DashboardLocalType {
                
                /// <summary>
                /// Reading never returns null: the first get builds an empty list tied to this
                /// element and the layout-options name, and every later get returns that same
                /// instance, so callers can add or remove items on the returned list directly.
                /// </summary>
                public IList<VizLayoutOptions> LayoutOptions {
                    get {
                        if ((this._layoutOptionsElements == null)) {
                            this._layoutOptionsElements = new XFeatureFlagTypedElementList<VizLayoutOptions>(this, LinqToXsdTypeManager.Instance, XName.Get("layout-options", ""));
                        }
                        return this._layoutOptionsElements;
                    }
                    // The setter has three cases. A null value clears and drops the list, so the
                    // next get starts a new one. A value while no list exists creates one through
                    // Initialize. A value while a list exists is passed to SetList.
                    set {
                        if ((value == null)) {
                            if ((this._layoutOptionsElements != null)) {
                                // Clearing before nulling matters because a caller may still hold
                                // the list from an earlier get; without Clear that held list would
                                // keep its items after the property was reset. A null assignment
                                // when the field is already null does nothing.
                                this._layoutOptionsElements.Clear();
                                this._layoutOptionsElements = null;
                            }
                        }
                        else {
                            if ((this._layoutOptionsElements == null)) {
                                // Initialize builds the list from the given values in one step,
                                // binding it to this element, the shared type manager and the
                                // layout-options name, the same three inputs the getter uses.
                                this._layoutOptionsElements = XFeatureFlagTypedElementList<VizLayoutOptions>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("layout-options", ""));
                            }
                            else {
                                // The field is not reassigned here, so the list object handed out
                                // by earlier gets is the one that receives the new values.
                                XTypedServices.SetList(this._layoutOptionsElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Same lazy list pattern as LayoutOptions, keyed on repository-location. XName.Get
                /// with an empty namespace matches only an unqualified repository-location; the
                /// same local name in any other namespace is not picked up.
                /// </summary>
                public IList<RepositoryLocation> RepositoryLocation {
                    get {
                        if ((this._repositoryLocationElements == null)) {
                            this._repositoryLocationElements = new XFeatureFlagTypedElementList<RepositoryLocation>(this, LinqToXsdTypeManager.Instance, XName.Get("repository-location", ""));
                        }
                        return this._repositoryLocationElements;
                    }
                    set {
                        // Example: if RepositoryLocation = null runs and RepositoryLocation is
                        // then read, the setter clears and nulls the field, and the getter builds
                        // a new list. The second read therefore returns a different object from
                        // the one held before the reset.
                        if ((value == null)) {
                            if ((this._repositoryLocationElements != null)) {
                                this._repositoryLocationElements.Clear();
                                this._repositoryLocationElements = null;
                            }
                        }
                        else {
                            if ((this._repositoryLocationElements == null)) {
                                this._repositoryLocationElements = XFeatureFlagTypedElementList<RepositoryLocation>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("repository-location", ""));
                            }
                            else {
                                XTypedServices.SetList(this._repositoryLocationElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Typed as StylesheetStyle but bound to the plain style element name. The string
                /// passed to XName.Get, not the property or type name, decides which children
                /// belong to this list.
                /// </summary>
                public IList<StylesheetStyle> Style {
                    get {
                        if ((this._styleElements == null)) {
                            this._styleElements = new XFeatureFlagTypedElementList<StylesheetStyle>(this, LinqToXsdTypeManager.Instance, XName.Get("style", ""));
                        }
                        return this._styleElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._styleElements != null)) {
                                this._styleElements.Clear();
                                this._styleElements = null;
                            }
                        }
                        else {
                            if ((this._styleElements == null)) {
                                this._styleElements = XFeatureFlagTypedElementList<StylesheetStyle>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("style", ""));
                            }
                            else {
                                XTypedServices.SetList(this._styleElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Follows the same get and set rules as the other lists. A list created here is
                /// cached in _sizeElements until a null assignment discards it.
                /// </summary>
                public IList<DashboardSize> Size {
                    get {
                        if ((this._sizeElements == null)) {
                            this._sizeElements = new XFeatureFlagTypedElementList<DashboardSize>(this, LinqToXsdTypeManager.Instance, XName.Get("size", ""));
                        }
                        return this._sizeElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._sizeElements != null)) {
                                this._sizeElements.Clear();
                                this._sizeElements = null;
                            }
                        }
                        else {
                            // Initialize is used only when no list exists yet. Once one exists,
                            // assignments go through SetList below, so the field keeps pointing at
                            // the first list created.
                            if ((this._sizeElements == null)) {
                                this._sizeElements = XFeatureFlagTypedElementList<DashboardSize>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("size", ""));
                            }
                            else {
                                XTypedServices.SetList(this._sizeElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// The XML name is datasources with no hyphen, though the property is DataSources.
                /// Renaming the property leaves matching unchanged, but editing this string changes
                /// which children the list sees.
                /// </summary>
                public IList<DataSources> DataSources {
                    get {
                        if ((this._dataSourcesElements == null)) {
                            this._dataSourcesElements = new XFeatureFlagTypedElementList<DataSources>(this, LinqToXsdTypeManager.Instance, XName.Get("datasources", ""));
                        }
                        return this._dataSourcesElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._dataSourcesElements != null)) {
                                this._dataSourcesElements.Clear();
                                this._dataSourcesElements = null;
                            }
                        }
                        else {
                            if ((this._dataSourcesElements == null)) {
                                this._dataSourcesElements = XFeatureFlagTypedElementList<DataSources>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("datasources", ""));
                            }
                            else {
                                XTypedServices.SetList(this._dataSourcesElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Bound to datasource-dependencies, a different name from the datasources list
                /// above, so the two lists never share items even though both concern data sources.
                /// </summary>
                public IList<DataSourceDependencies> DataSourceDependencies {
                    get {
                        if ((this._dataSourceDependenciesElements == null)) {
                            this._dataSourceDependenciesElements = new XFeatureFlagTypedElementList<DataSourceDependencies>(this, LinqToXsdTypeManager.Instance, XName.Get("datasource-dependencies", ""));
                        }
                        return this._dataSourceDependenciesElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._dataSourceDependenciesElements != null)) {
                                this._dataSourceDependenciesElements.Clear();
                                this._dataSourceDependenciesElements = null;
                            }
                        }
                        else {
                            if ((this._dataSourceDependenciesElements == null)) {
                                this._dataSourceDependenciesElements = XFeatureFlagTypedElementList<DataSourceDependencies>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("datasource-dependencies", ""));
                            }
                            else {
                                XTypedServices.SetList(this._dataSourceDependenciesElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Holds the dashboard's zones children through the same lazily created list. The
                /// getter and the Initialize call in the setter must use the same zones name, or a
                /// list created by the setter would target different children than one created by
                /// the getter.
                /// </summary>
                public IList<Zones> Zones {
                    get {
                        if ((this._zonesElements == null)) {
                            this._zonesElements = new XFeatureFlagTypedElementList<Zones>(this, LinqToXsdTypeManager.Instance, XName.Get("zones", ""));
                        }
                        return this._zonesElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._zonesElements != null)) {
                                this._zonesElements.Clear();
                                this._zonesElements = null;
                            }
                        }
                        else {
                            if ((this._zonesElements == null)) {
                                this._zonesElements = XFeatureFlagTypedElementList<Zones>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("zones", ""));
                            }
                            else {
                                XTypedServices.SetList(this._zonesElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Each item is a DeviceLayoutsLocalType, the devicelayouts wrapper defined below,
                /// which in turn holds devicelayout children. Reaching one device layout therefore
                /// takes two levels: DeviceLayouts[i].DeviceLayout[j].
                /// </summary>
                public IList<DeviceLayoutsLocalType> DeviceLayouts {
                    get {
                        if ((this._deviceLayoutsElements == null)) {
                            this._deviceLayoutsElements = new XFeatureFlagTypedElementList<DeviceLayoutsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("devicelayouts", ""));
                        }
                        return this._deviceLayoutsElements;
                    }
                    set {
                        // As in the other setters, assigning null when no list has been created
                        // yet leaves the field null and touches nothing.
                        if ((value == null)) {
                            if ((this._deviceLayoutsElements != null)) {
                                this._deviceLayoutsElements.Clear();
                                this._deviceLayoutsElements = null;
                            }
                        }
                        else {
                            if ((this._deviceLayoutsElements == null)) {
                                this._deviceLayoutsElements = XFeatureFlagTypedElementList<DeviceLayoutsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("devicelayouts", ""));
                            }
                            else {
                                XTypedServices.SetList(this._deviceLayoutsElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Same pattern for simple-id children, typed as SimpleIdentifierGSimpleId. Like
                /// every list here, it is cached per instance and rebuilt only after a null
                /// assignment.
                /// </summary>
                public IList<SimpleIdentifierGSimpleId> SimpleId {
                    get {
                        if ((this._simpleIdElements == null)) {
                            this._simpleIdElements = new XFeatureFlagTypedElementList<SimpleIdentifierGSimpleId>(this, LinqToXsdTypeManager.Instance, XName.Get("simple-id", ""));
                        }
                        return this._simpleIdElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._simpleIdElements != null)) {
                                this._simpleIdElements.Clear();
                                this._simpleIdElements = null;
                            }
                        }
                        else {
                            if ((this._simpleIdElements == null)) {
                                this._simpleIdElements = XFeatureFlagTypedElementList<SimpleIdentifierGSimpleId>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("simple-id", ""));
                            }
                            else {
                                XTypedServices.SetList(this._simpleIdElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Attribute lists follow the element lists' null, create and replace rules, but
                /// return the concrete XFeatureFlagTypedAttributeList type rather than IList.
                /// XmlTypeCode.Boolean is passed to both the constructor and Initialize so values
                /// on this list are handled as XML booleans and surface as bool?.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> EnableFlexibleLayout {
                    get {
                        if ((this._enableFlexibleLayoutAttributes == null)) {
                            this._enableFlexibleLayoutAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("enable-flexible-layout", ""), XmlTypeCode.Boolean);
                        }
                        return this._enableFlexibleLayoutAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._enableFlexibleLayoutAttributes != null)) {
                                this._enableFlexibleLayoutAttributes.Clear();
                                this._enableFlexibleLayoutAttributes = null;
                            }
                        }
                        else {
                            if ((this._enableFlexibleLayoutAttributes == null)) {
                                this._enableFlexibleLayoutAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("enable-flexible-layout", ""), XmlTypeCode.Boolean);
                            }
                            else {
                                // SetList is called with its type argument written out as
                                // XFeatureFlagTypedAttribute<bool?>, which is the list's item
                                // type, unlike the element setters where the argument is inferred.
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<bool?>>(this._enableFlexibleLayoutAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Same bool? attribute list as EnableFlexibleLayout, bound to
                /// enable-sort-zone-taborder. The name string must be identical in the getter and
                /// the Initialize call.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> EnableSortZoneTaborder {
                    get {
                        if ((this._enableSortZoneTaborderAttributes == null)) {
                            this._enableSortZoneTaborderAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("enable-sort-zone-taborder", ""), XmlTypeCode.Boolean);
                        }
                        return this._enableSortZoneTaborderAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._enableSortZoneTaborderAttributes != null)) {
                                this._enableSortZoneTaborderAttributes.Clear();
                                this._enableSortZoneTaborderAttributes = null;
                            }
                        }
                        else {
                            if ((this._enableSortZoneTaborderAttributes == null)) {
                                this._enableSortZoneTaborderAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("enable-sort-zone-taborder", ""), XmlTypeCode.Boolean);
                            }
                            else {
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<bool?>>(this._enableSortZoneTaborderAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Boolean attribute list for lock-quick-filters; cached in its own field, so
                /// resetting it does not affect the other boolean attribute lists.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> LockQuickFilters {
                    get {
                        if ((this._lockQuickFiltersAttributes == null)) {
                            this._lockQuickFiltersAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("lock-quick-filters", ""), XmlTypeCode.Boolean);
                        }
                        return this._lockQuickFiltersAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._lockQuickFiltersAttributes != null)) {
                                this._lockQuickFiltersAttributes.Clear();
                                this._lockQuickFiltersAttributes = null;
                            }
                        }
                        else {
                            if ((this._lockQuickFiltersAttributes == null)) {
                                this._lockQuickFiltersAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("lock-quick-filters", ""), XmlTypeCode.Boolean);
                            }
                            else {
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<bool?>>(this._lockQuickFiltersAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Boolean attribute list for lock-updates, with the same lazy creation and
                /// three-way setter as the attributes above.
                /// </summary>
                public XFeatureFlagTypedAttributeList<bool?> LockUpdates {
                    get {
                        if ((this._lockUpdatesAttributes == null)) {
                            this._lockUpdatesAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("lock-updates", ""), XmlTypeCode.Boolean);
                        }
                        return this._lockUpdatesAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._lockUpdatesAttributes != null)) {
                                this._lockUpdatesAttributes.Clear();
                                this._lockUpdatesAttributes = null;
                            }
                        }
                        else {
                            if ((this._lockUpdatesAttributes == null)) {
                                this._lockUpdatesAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("lock-updates", ""), XmlTypeCode.Boolean);
                            }
                            else {
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<bool?>>(this._lockUpdatesAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// String-valued attribute list for name, created with XmlTypeCode.String, so
                /// values pass through as string rather than being converted as the bool? lists
                /// are.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Name {
                    get {
                        if ((this._nameAttributes == null)) {
                            this._nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._nameAttributes != null)) {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else {
                            if ((this._nameAttributes == null)) {
                                this._nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                            }
                            else {
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// A property named Type means that, inside this class, the bare word Type resolves
                /// to this member. That is why the metadata members below must spell out
                /// System.Type.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Type {
                    get {
                        if ((this._typeAttributes == null)) {
                            this._typeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), XmlTypeCode.String);
                        }
                        return this._typeAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._typeAttributes != null)) {
                                this._typeAttributes.Clear();
                                this._typeAttributes = null;
                            }
                        }
                        else {
                            if ((this._typeAttributes == null)) {
                                this._typeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), XmlTypeCode.String);
                            }
                            else {
                                XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(this._typeAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Returns the static dictionary, so every DashboardLocalType instance shares one
                /// name-to-type map; changing it through this property would affect all instances.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                    get {
                        return DashboardLocalType.localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Reports dashboard in the empty namespace as the element name this class stands
                /// for.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName {
                    get {
                        return XName.Get("dashboard", "");
                    }
                }
                
                /// <summary>
                /// Marks this type as coming from an element declaration, matching how it is nested
                /// as a local type of DashboardsLocalType.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin {
                    get {
                        return SchemaOrigin.Element;
                    }
                }
                
                /// <summary>
                /// Returns the same LinqToXsdTypeManager.Instance singleton that every list above
                /// is built with, so type lookups for children and for this element agree.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Delegates to LinqToXsd's CloneXTypedElement with this class as the type
                /// argument, so the copy comes back as a DashboardLocalType rather than a bare
                /// XElement.
                /// </summary>
                public override XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement<DashboardLocalType>(this);
                }
                
                /// <summary>
                /// Dictionary.Add throws on a duplicate key, so this must run only once against a
                /// given dictionary. Each name registered here must match, character for character,
                /// the name used by the matching property; for example datasources, not
                /// data-sources.
                /// </summary>
                private static void BuildElementDictionary() {
                    DashboardLocalType.localElementDictionary.Add(XName.Get("layout-options", ""), typeof(IList<>));
                    DashboardLocalType.localElementDictionary.Add(XName.Get("repository-location", ""), typeof(IList<>));
                    DashboardLocalType.localElementDictionary.Add(XName.Get("style", ""), typeof(IList<>));
                    DashboardLocalType.localElementDictionary.Add(XName.Get("size", ""), typeof(IList<>));
                    DashboardLocalType.localElementDictionary.Add(XName.Get("datasources", ""), typeof(IList<>));
                    DashboardLocalType.localElementDictionary.Add(XName.Get("datasource-dependencies", ""), typeof(DataSourceDependencies));
                    DashboardLocalType.localElementDictionary.Add(XName.Get("zones", ""), typeof(IList<>));
                    DashboardLocalType.localElementDictionary.Add(XName.Get("devicelayouts", ""), typeof(IList<>));
                    DashboardLocalType.localElementDictionary.Add(XName.Get("simple-id", ""), typeof(IList<>));
                }
                
                /// <summary>
                /// Returns the shared static content model; no per-instance state is involved.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel() {
                    return DashboardLocalType.contentModel;
                }
        
                public partial class DeviceLayoutsLocalType : XTypedElement, IXMetaData {
                    
                    /// <summary>
                    /// Backing list for DeviceLayout. It stays null until the first get or a
                    /// non-null set, and returns to null after a null assignment.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<DeviceLayoutsLocalType.DeviceLayoutLocalType> _deviceLayoutElements;
                    
                    /// <summary>
                    /// Shared by all instances and filled once by the static constructor; the
                    /// LocalElementsDictionary property hands it to the runtime.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, System.Type> localElementDictionary;

                    /// <summary>
                    /// Built once in the static constructor and returned by GetContentModel; it
                    /// describes the allowed children for every instance.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static ContentModelEntity contentModel;

                    /// <summary>Initializes a new instance of the DeviceLayoutsLocalType class.</summary>
                    public DeviceLayoutsLocalType() {
                        // Registers devicelayout with order index 0 on each new instance before
                        // any child exists. Since it is the only child name, index 0 is its
                        // position among this element's child names.
                        this.RegisterChildElementOrder(XName.Get("devicelayout", ""), 0);
                    }
                    
                    /// <summary>
                    /// Lets code write (DeviceLayoutsLocalType)someXElement. The conversion goes
                    /// through ToXTypedElement with the shared type manager, which uses this type's
                    /// metadata to produce the typed view.
                    /// </summary>
                    public static explicit operator DashboardsLocalType.DashboardLocalType.DeviceLayoutsLocalType(XElement xe) {
                        return XTypedServices.ToXTypedElement<DashboardsLocalType.DashboardLocalType.DeviceLayoutsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Order matters: the dictionary must be created before BuildElementDictionary
                    /// adds to it, or Add would throw NullReferenceException. Because a static
                    /// constructor runs once per type, the Add inside cannot hit a duplicate key.
                    /// </summary>
                    static DeviceLayoutsLocalType() {
                        DeviceLayoutsLocalType.localElementDictionary = new Dictionary<XName, System.Type>();
                        DeviceLayoutsLocalType.BuildElementDictionary();
                        // The content model is an unordered sequence with a single item,
                        // devicelayout, matching the one entry in the element dictionary and the
                        // one name registered in the constructor.
                        DeviceLayoutsLocalType.contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("devicelayout", ""), true)});
                    }
                    
                    /// <summary>
                    /// Same lazy list behaviour as the dashboard's lists: a non-null list on every
                    /// get, created from the devicelayout name, with items typed as the nested
                    /// DeviceLayoutLocalType.
                    /// </summary>
                    public IList<DeviceLayoutsLocalType.DeviceLayoutLocalType> DeviceLayout {
                        get {
                            if ((this._deviceLayoutElements == null)) {
                                this._deviceLayoutElements = new XFeatureFlagTypedElementList<DeviceLayoutsLocalType.DeviceLayoutLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("devicelayout", ""));
                            }
                            return this._deviceLayoutElements;
                        }
                        set {
                            // A null assignment clears any existing list before dropping it, so a
                            // list obtained earlier by a caller ends up empty rather than keeping
                            // stale layouts.
                            if ((value == null)) {
                                if ((this._deviceLayoutElements != null)) {
                                    this._deviceLayoutElements.Clear();
                                    this._deviceLayoutElements = null;
                                }
                            }
                            else {
                                if ((this._deviceLayoutElements == null)) {
                                    this._deviceLayoutElements = XFeatureFlagTypedElementList<DeviceLayoutsLocalType.DeviceLayoutLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("devicelayout", ""));
                                }
                                else {
                                    // Reuses the existing list object, so a reference from an
                                    // earlier DeviceLayout get is the same list that receives the
                                    // assigned values.
                                    XTypedServices.SetList(this._deviceLayoutElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Exposes the shared static map that pairs devicelayout with its nested type;
                    /// all instances see the same dictionary.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
                        get {
                            return DeviceLayoutsLocalType.localElementDictionary;
                        }
                    }
                    
                    /// <summary>
                    /// The element name is plural devicelayouts, the same name the dashboard's
                    /// DeviceLayouts list uses for its items, while the children inside are
                    /// singular devicelayout.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName {
                        get {
                            return XName.Get("devicelayouts", "");
                        }
                    }
                    
                    /// <summary>
                    /// Like the dashboard type, this reports an element origin.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin {
                        get {
                            return SchemaOrigin.Element;
                        }
                    }
                    
                    /// <summary>
                    /// Uses the same type manager singleton as the explicit conversion and the
                    /// DeviceLayout list, keeping all three on one set of type mappings.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Returns a copy typed as DeviceLayoutsLocalType through LinqToXsd's clone
                    /// helper.
                    /// </summary>
                    public override XTypedElement Clone() {
                        return XTypedServices.CloneXTypedElement<DashboardsLocalType.DashboardLocalType.DeviceLayoutsLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Maps the single child name devicelayout to the nested DeviceLayoutLocalType.
                    /// Called only from the static constructor, which guarantees the single run
                    /// that Dictionary.Add needs.
                    /// </summary>
                    private static void BuildElementDictionary() {
                        DeviceLayoutsLocalType.localElementDictionary.Add(XName.Get("devicelayout", ""), typeof(DashboardsLocalType.DashboardLocalType.DeviceLayoutsLocalType.DeviceLayoutLocalType));
                    }
                    
                    /// <summary>
                    /// Hands the runtime the one-item unordered sequence built in the static
                    /// constructor.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel() {
                        return DeviceLayoutsLocalType.contentModel;
                    }
                }
            }
        }
    }
}
