/*
 * Maps a workbook root XML element onto a typed object in which each known child element name gets
 * its own typed list and each attribute its own typed attribute list. Every list field starts null
 * and is built on first use, bound to this element and one fixed unqualified name, so reads and
 * writes through a property act on the matching children of the underlying XElement. The
 * constructor gives each of the 23 child names a rank from 0 to 22 and hooks the element's Changed
 * event. The content model and the element dictionary, filled once by the static constructor, are
 * static and shared by all instances. An existing XElement becomes an instance through the
 * explicit conversion, which goes through the shared type manager.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Xml.Linq;
    using global::Xml.Schema.Linq;
    using System.Runtime.Caching;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

    public partial class Workbook : XTypedElement, IXMetaData, IDisposable, IStyleLocalTypeContainer<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle>, ISeldavexFileRootElement
    {


        /// <summary>
        /// Backing list for DocumentFormatChangeManifest. It stays null until the getter creates it
        /// or the setter initializes it, and it goes back to null when the property is assigned
        /// null. Every element list field down to _workbookOptimizerElements follows this same
        /// lifecycle for its own child name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.DocumentManifest> _documentFormatChangeManifestElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.RepositoryLocation> _repositoryLocationElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<PreferencesLocalType> _preferencesElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<StyleThemeLocalType> _styleThemeElements;

        /// <summary>
        /// Its element type is StylesheetStyle, the same type argument the class passes to the
        /// style container interface it implements, so the Style property and that interface deal
        /// in the same element type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle> _styleElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<LocalDataLocalType> _localDataElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<LocalDataTypedLocalType> _localDataTypedElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources> _dataSourcesElements;

        /// <summary>
        /// The element type is nested inside Workbook, unlike DocumentManifest or
        /// WorkbookDataSources, which sit directly in the namespace; the field and the property
        /// name it by its full path to reach it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.Workbook.DataSourceRelationshipsLocalType> _dataSourceRelationshipsElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookMapSources> _mapSourcesElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SharedViewsLocalType> _sharedViewsElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ActionsLocalType> _actionsElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<WorksheetsLocalType> _worksheetsElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<DashboardsLocalType> _dashboardsElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<WindowsLocalType> _windowsElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<DatagraphLocalType> _datagraphElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ThumbnailsLocalType> _thumbnailsElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ExternalLocalType> _externalElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ReferencedExtensionsLocalType> _referencedExtensionsElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ExplainDataLocalType> _explainDataElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<DataOrientationLocalType> _dataOrientationElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<AcceleratorDetailsLocalType> _acceleratorDetailsElements;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<WorkbookOptimizerLocalType> _workbookOptimizerElements;

        /// <summary>
        /// The attribute lists begin here. The type argument is the value type each attribute is
        /// read and written as: string for most, and bool? for the two flag-like ones.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _baseAttributes;

        /// <summary>
        /// Nullable bool rather than bool, so a read can yield null as well as true or false, which
        /// an optional attribute that is absent from the element needs.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<bool?> _includePhoneLayoutsAttributes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _localeAttributes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _originalVersionAttributes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _sourceBuildAttributes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _sourcePlatformAttributes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<bool?> _upgradeExtractsAttributes;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _versionAttributes;

        /// <summary>
        /// Wraps an existing XElement as a Workbook instead of building a new tree, so XML loaded
        /// elsewhere can be used through the typed properties. The cast is explicit because the
        /// element may not be a workbook at all.
        /// </summary>
        public static explicit operator Workbook(XElement xe)
        {
            // The shared type manager instance decides which typed class wraps the element. Every
            // list property also passes this same instance, so conversions and list items resolve
            // types in one consistent way.
            return XTypedServices.ToXTypedElement<Workbook>(xe, LinqToXsdTypeManager.Instance);
        }

         /// <summary>
         /// Each Workbook gets its own cache, created only when Value is first read; an instance
         /// that never touches it allocates none. The default Lazy constructor is thread-safe, so
         /// concurrent first reads still run the factory once.
         /// </summary>
         private readonly Lazy<MemoryCache> _cache = new Lazy<MemoryCache>(() => {
            // The cache name is the type's full name, so every instance's cache has the same name;
            // the name does not identify the instance it belongs to.
            return new MemoryCache(typeof(Seldavex.PowerTools.Workbook.Physical.Workbook).FullName);
        });

        
        /// <summary>
        /// Sets up per-instance child ordering and change tracking. The base constructor runs first
        /// and provides the Untyped element that the last step hooks into.
        /// </summary>
        public Workbook() : 
                base()
        {
            // Each call pairs a child name with a rank, where a lower rank means an earlier
            // position among the children. document-format-change-manifest has rank 0, so it comes
            // before every other registered name.
            this.RegisterChildElementOrder(XName.Get("document-format-change-manifest", ""), 0);
            this.RegisterChildElementOrder(XName.Get("repository-location", ""), 1);
            this.RegisterChildElementOrder(XName.Get("preferences", ""), 2);
            this.RegisterChildElementOrder(XName.Get("style-theme", ""), 3);
            // style gets rank 4, just after style-theme at 3 and before local-data at 5. A new
            // child name needs its own rank slotted in here, or its place among its siblings is
            // left unset.
            this.RegisterChildElementOrder(XName.Get("style", ""), 4);
            this.RegisterChildElementOrder(XName.Get("local-data", ""), 5);
            this.RegisterChildElementOrder(XName.Get("local-data-typed", ""), 6);
            // datasources gets rank 7, so it comes after the two local-data names and before
            // datasource-relationships at 8, the order the property declarations also follow.
            this.RegisterChildElementOrder(XName.Get("datasources", ""), 7);
            this.RegisterChildElementOrder(XName.Get("datasource-relationships", ""), 8);
            this.RegisterChildElementOrder(XName.Get("mapsources", ""), 9);
            this.RegisterChildElementOrder(XName.Get("shared-views", ""), 10);
            this.RegisterChildElementOrder(XName.Get("actions", ""), 11);
            // worksheets gets rank 12 and dashboards 13, so worksheets stay ahead of dashboards
            // whenever both are present.
            this.RegisterChildElementOrder(XName.Get("worksheets", ""), 12);
            this.RegisterChildElementOrder(XName.Get("dashboards", ""), 13);
            this.RegisterChildElementOrder(XName.Get("windows", ""), 14);
            this.RegisterChildElementOrder(XName.Get("datagraph", ""), 15);
            this.RegisterChildElementOrder(XName.Get("thumbnails", ""), 16);
            this.RegisterChildElementOrder(XName.Get("external", ""), 17);
            this.RegisterChildElementOrder(XName.Get("referenced-extensions", ""), 18);
            this.RegisterChildElementOrder(XName.Get("explain-data", ""), 19);
            this.RegisterChildElementOrder(XName.Get("data-orientation", ""), 20);
            this.RegisterChildElementOrder(XName.Get("accelerator-details", ""), 21);
            // The last rank, 22, makes 23 names in all. That is the same count and order as the
            // static content model and the 23 element list fields, and the three must be kept in
            // step when a child name is added or removed.
            this.RegisterChildElementOrder(XName.Get("workbook-optimizer", ""), 22);
            // The handler is attached only after every rank is registered, so the order table is
            // already complete when any change to the tree can first fire it. XObject.Changed is
            // raised for changes to this element and to its descendants, so edits deep in the tree
            // also reach the handler.
            Untyped.Changed += OnChanged_SortDescendantElements;
        }

        /// <summary>
        /// One dictionary from child XName to CLR Type is shared by every instance. It is static,
        /// so it is filled once per process by the static constructor, not once per object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();

        /// <summary>
        /// The runtime runs this once, before the first instance is created or any static member is
        /// used, so localElementDictionary is already populated when any instance needs it.
        /// </summary>
        static Workbook()
        {
            // Runs after the static field initializers, so localElementDictionary already holds an
            // empty dictionary when this call begins.
            BuildElementDictionary();
        }

        /// <summary>
        /// The getter never returns null. It creates an empty list bound to this element on first
        /// read and then returns that same list object, so items added to the returned list are
        /// added through the list to this element's document-format-change-manifest children. The
        /// setter has three cases: null clears and drops the list, a value with no list yet builds
        /// one from it, and a value with an existing list copies the items across.
        /// </summary>
        public IList<DocumentManifest> DocumentFormatChangeManifest
        {
            get
            {
                // Lazy creation: a workbook whose manifest children are never touched never
                // allocates this list.
                if ((this._documentFormatChangeManifestElements == null))
                {
                    // The list is tied to this element, the shared type manager and the
                    // unqualified name, so it only sees children with exactly that local name and
                    // no namespace.
                    this._documentFormatChangeManifestElements = new XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.DocumentManifest>(this, LinqToXsdTypeManager.Instance, XName.Get("document-format-change-manifest", ""));
                }
                return this._documentFormatChangeManifestElements;
            }
            set
            {
                // Assigning null means remove all, not leave unchanged: the existing list is
                // cleared first and then discarded.
                if ((value == null))
                {
                    if ((this._documentFormatChangeManifestElements != null))
                    {
                        // Clear runs before the field is set to null; dropping the reference alone
                        // would leave whatever the list still holds in place.
                        this._documentFormatChangeManifestElements.Clear();
                        // After this the next get builds a fresh empty list. For example, setting
                        // the property to null and then reading Count gives 0 through a new list
                        // object, not the old one.
                        this._documentFormatChangeManifestElements = null;
                    }
                }
                else
                {
                    // No list exists yet, so the values go straight into a new list. For example,
                    // assigning a two-item list on a new workbook builds the backing list from
                    // those two items in one step.
                    if ((this._documentFormatChangeManifestElements == null))
                    {
                        // Initialize is a static factory on the list type that takes the caller's
                        // values along with the owner, type manager and name; the caller's list
                        // object itself is not stored as the field.
                        this._documentFormatChangeManifestElements = XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.DocumentManifest>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("document-format-change-manifest", ""));
                    }
                    else
                    {
                        // A list already exists, so SetList replaces its contents with the new
                        // values instead of swapping the field. References callers took from
                        // earlier reads stay valid and show the new items.
                        XTypedServices.SetList(this._documentFormatChangeManifestElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy-get and three-way-set pattern as DocumentFormatChangeManifest, applied to
        /// repository-location children. The property and the element type share the name
        /// RepositoryLocation, so the field declaration and the constructor calls name the type by
        /// its full namespace.
        /// </summary>
        public IList<RepositoryLocation> RepositoryLocation
        {
            get
            {
                if ((this._repositoryLocationElements == null))
                {
                    this._repositoryLocationElements = new XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.RepositoryLocation>(this, LinqToXsdTypeManager.Instance, XName.Get("repository-location", ""));
                }
                return this._repositoryLocationElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._repositoryLocationElements != null))
                    {
                        this._repositoryLocationElements.Clear();
                        this._repositoryLocationElements = null;
                    }
                }
                else
                {
                    if ((this._repositoryLocationElements == null))
                    {
                        this._repositoryLocationElements = XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.RepositoryLocation>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("repository-location", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._repositoryLocationElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for preferences children. Each item is the nested PreferencesLocalType, so
        /// values assigned here must be instances of that nested type.
        /// </summary>
        public IList<Seldavex.PowerTools.Workbook.Physical.Workbook.PreferencesLocalType> Preferences
        {
            get
            {
                if ((this._preferencesElements == null))
                {
                    this._preferencesElements = new XFeatureFlagTypedElementList<PreferencesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("preferences", ""));
                }
                return this._preferencesElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._preferencesElements != null))
                    {
                        this._preferencesElements.Clear();
                        this._preferencesElements = null;
                    }
                }
                else
                {
                    if ((this._preferencesElements == null))
                    {
                        this._preferencesElements = XFeatureFlagTypedElementList<PreferencesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("preferences", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._preferencesElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for style-theme children, whose rank of 3 places them just before the style
        /// children exposed by the next property.
        /// </summary>
        public IList<Seldavex.PowerTools.Workbook.Physical.Workbook.StyleThemeLocalType> StyleTheme
        {
            get
            {
                if ((this._styleThemeElements == null))
                {
                    this._styleThemeElements = new XFeatureFlagTypedElementList<StyleThemeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("style-theme", ""));
                }
                return this._styleThemeElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._styleThemeElements != null))
                    {
                        this._styleThemeElements.Clear();
                        this._styleThemeElements = null;
                    }
                }
                else
                {
                    if ((this._styleThemeElements == null))
                    {
                        this._styleThemeElements = XFeatureFlagTypedElementList<StyleThemeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("style-theme", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._styleThemeElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for style children. The element type is StylesheetStyle, which is also the
        /// type argument of the style container interface the class implements, so this list holds
        /// the same item type that interface works with.
        /// </summary>
        public IList<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle> Style
        {
            get
            {
                // As with every list here, the first read creates the list, so two reads in a row
                // return the same object and a count taken through one reference matches the
                // other.
                if ((this._styleElements == null))
                {
                    this._styleElements = new XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle>(this, LinqToXsdTypeManager.Instance, XName.Get("style", ""));
                }
                return this._styleElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._styleElements != null))
                    {
                        this._styleElements.Clear();
                        this._styleElements = null;
                    }
                }
                else
                {
                    if ((this._styleElements == null))
                    {
                        this._styleElements = XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.StylesheetStyle>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("style", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._styleElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for local-data children. These are kept apart from local-data-typed because
        /// the two names and their nested item types differ, even though the names share a prefix.
        /// </summary>
        public IList<Seldavex.PowerTools.Workbook.Physical.Workbook.LocalDataLocalType> LocalData
        {
            get
            {
                if ((this._localDataElements == null))
                {
                    this._localDataElements = new XFeatureFlagTypedElementList<LocalDataLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("local-data", ""));
                }
                return this._localDataElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._localDataElements != null))
                    {
                        this._localDataElements.Clear();
                        this._localDataElements = null;
                    }
                }
                else
                {
                    if ((this._localDataElements == null))
                    {
                        this._localDataElements = XFeatureFlagTypedElementList<LocalDataLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("local-data", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._localDataElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for local-data-typed children. The XName must match the registered name
        /// exactly; a name of local-data would bind this list to the other property's children.
        /// </summary>
        public IList<Seldavex.PowerTools.Workbook.Physical.Workbook.LocalDataTypedLocalType> LocalDataTyped
        {
            get
            {
                if ((this._localDataTypedElements == null))
                {
                    this._localDataTypedElements = new XFeatureFlagTypedElementList<LocalDataTypedLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("local-data-typed", ""));
                }
                return this._localDataTypedElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._localDataTypedElements != null))
                    {
                        this._localDataTypedElements.Clear();
                        this._localDataTypedElements = null;
                    }
                }
                else
                {
                    if ((this._localDataTypedElements == null))
                    {
                        this._localDataTypedElements = XFeatureFlagTypedElementList<LocalDataTypedLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("local-data-typed", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._localDataTypedElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for datasources children. Here the getter and setter use the short name
        /// WorkbookDataSources, which resolves to the same namespace type the field declares, so
        /// the created list still matches the field's type.
        /// </summary>
        public IList<Seldavex.PowerTools.Workbook.Physical.WorkbookDataSources> DataSources
        {
            get
            {
                if ((this._dataSourcesElements == null))
                {
                    this._dataSourcesElements = new XFeatureFlagTypedElementList<WorkbookDataSources>(this, LinqToXsdTypeManager.Instance, XName.Get("datasources", ""));
                }
                return this._dataSourcesElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._dataSourcesElements != null))
                    {
                        this._dataSourcesElements.Clear();
                        this._dataSourcesElements = null;
                    }
                }
                else
                {
                    if ((this._dataSourcesElements == null))
                    {
                        this._dataSourcesElements = XFeatureFlagTypedElementList<WorkbookDataSources>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("datasources", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._dataSourcesElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for datasource-relationships children, typed as a type nested in Workbook.
        /// The XName datasource-relationships differs in spelling from the property name, so a
        /// search by property name will not find the XML name.
        /// </summary>
        public IList<Seldavex.PowerTools.Workbook.Physical.Workbook.DataSourceRelationshipsLocalType> DataSourceRelationships
        {
            get
            {
                if ((this._dataSourceRelationshipsElements == null))
                {
                    this._dataSourceRelationshipsElements = new XFeatureFlagTypedElementList<DataSourceRelationshipsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("datasource-relationships", ""));
                }
                return this._dataSourceRelationshipsElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._dataSourceRelationshipsElements != null))
                    {
                        this._dataSourceRelationshipsElements.Clear();
                        this._dataSourceRelationshipsElements = null;
                    }
                }
                else
                {
                    if ((this._dataSourceRelationshipsElements == null))
                    {
                        this._dataSourceRelationshipsElements = XFeatureFlagTypedElementList<DataSourceRelationshipsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("datasource-relationships", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._dataSourceRelationshipsElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for mapsources children. The XName is mapsources with no hyphen, while the
        /// data source relationships name uses one; each string must match the names registered in
        /// the constructor and in the content model.
        /// </summary>
        public IList<Seldavex.PowerTools.Workbook.Physical.WorkbookMapSources> MapSources
        {
            get
            {
                if ((this._mapSourcesElements == null))
                {
                    this._mapSourcesElements = new XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookMapSources>(this, LinqToXsdTypeManager.Instance, XName.Get("mapsources", ""));
                }
                return this._mapSourcesElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._mapSourcesElements != null))
                    {
                        this._mapSourcesElements.Clear();
                        this._mapSourcesElements = null;
                    }
                }
                else
                {
                    if ((this._mapSourcesElements == null))
                    {
                        this._mapSourcesElements = XFeatureFlagTypedElementList<Seldavex.PowerTools.Workbook.Physical.WorkbookMapSources>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("mapsources", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._mapSourcesElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for shared-views children, which have rank 10 and so fall between
        /// mapsources and actions.
        /// </summary>
        public IList<Seldavex.PowerTools.Workbook.Physical.Workbook.SharedViewsLocalType> SharedViews
        {
            get
            {
                if ((this._sharedViewsElements == null))
                {
                    this._sharedViewsElements = new XFeatureFlagTypedElementList<SharedViewsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("shared-views", ""));
                }
                return this._sharedViewsElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._sharedViewsElements != null))
                    {
                        this._sharedViewsElements.Clear();
                        this._sharedViewsElements = null;
                    }
                }
                else
                {
                    if ((this._sharedViewsElements == null))
                    {
                        this._sharedViewsElements = XFeatureFlagTypedElementList<SharedViewsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("shared-views", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._sharedViewsElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern for actions children, the last list with a property declared here. Its rank
        /// of 11 places it ahead of worksheets at 12.
        /// </summary>
        public IList<Seldavex.PowerTools.Workbook.Physical.Workbook.ActionsLocalType> Actions
        {
            get
            {
                if ((this._actionsElements == null))
                {
                    this._actionsElements = new XFeatureFlagTypedElementList<ActionsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("actions", ""));
                }
                return this._actionsElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._actionsElements != null))
                    {
                        this._actionsElements.Clear();
                        this._actionsElements = null;
                    }
                }
                else
                {
                    // Only the first assignment goes through Initialize. Later assignments reach
                    // the SetList branch, so the list object created here stays in use until the
                    // property is assigned null.
                    if ((this._actionsElements == null))
                    {
                        this._actionsElements = XFeatureFlagTypedElementList<ActionsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("actions", ""));
                    }
                    else
                    {
                        XTypedServices.SetList(this._actionsElements, value);
                    }
                }
            }
        }


        /// <summary>
        /// The content model is static and shared by every instance. It lists the same 23 child
        /// names in the same order as the ranks registered in the constructor, each with the flag
        /// set to false. Adding a child name here without a matching rank, field and property, or
        /// the other way round, leaves them out of step.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                    new UnorderedSequenceItemContentModelEntity(XName.Get("document-format-change-manifest", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("repository-location", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("preferences", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("style-theme", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("style", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("local-data", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("local-data-typed", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("datasources", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("datasource-relationships", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("mapsources", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("shared-views", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("actions", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("worksheets", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("dashboards", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("windows", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("datagraph", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("thumbnails", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("external", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("referenced-extensions", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("explain-data", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("data-orientation", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("accelerator-details", ""), false),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("workbook-optimizer", ""), false)});

        /// <summary>
        /// Per-instance flag beside the IDisposable the class implements. It is false when an
        /// instance is created, because a bool field defaults to false.
        /// </summary>
        private bool _disposed;
    }
}
