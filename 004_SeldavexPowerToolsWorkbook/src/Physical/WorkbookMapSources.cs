/*
 * Gives typed, list-based read and write access to an XML element named mapsources and the tree
 * below it, using the LINQ to XSD base classes XTypedElement and IXMetaData. WorkbookMapSources
 * holds repeated mapsource children. Each MapSourceLocalType holds eight kinds of repeated child
 * elements and four attributes, and four nested classes type the languages, layers, map-styles and
 * mapsource-defaults containers. Every class follows one pattern: a private field per child or
 * attribute, filled lazily by its getter with a list wrapper bound to this element, and a setter
 * that clears, creates or refills that wrapper. Static metadata (an element dictionary and a
 * content model) is built once in each static constructor and handed to the library through
 * explicit IXMetaData members. Instance constructors register child order positions, and explicit
 * casts turn an XElement into the matching class through the shared LinqToXsdTypeManager.Instance.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// Typed class for the mapsources element. Its only content is a repeatable mapsource child,
    /// reached through MapSource. The IXMetaData members below are implemented explicitly, so they
    /// are visible only to code that treats the object as IXMetaData, such as the library itself,
    /// and not as ordinary public members.
    /// </summary>
    public class WorkbookMapSources : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        /// <summary>
        /// Backing store for MapSource. It stays null until the getter first runs or the setter
        /// receives a non-null list, and the setter's null path returns it to null.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType> _mapSourceElements;
        /// <summary>
        /// Shared by every instance of this class. It maps the child name mapsource to
        /// MapSourceLocalType, is filled by the static constructor and is returned by
        /// LocalElementsDictionary. Nothing in this class adds to it after that.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
        /// <summary>
        /// Content model shared by all instances, built once in the static constructor.
        /// GetContentModel hands back this same object on each call instead of building a new one.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

        #region Collection properties for local child elements.
        /// <summary>Represents child element &lt;mapsource&gt;.</summary>
        public global::System.Collections.Generic.IList<WorkbookMapSources.MapSourceLocalType /* WorkbookMapSources.MapSourceLocalType */ > MapSource
        {
            // Builds the wrapper on first access, so an element whose mapsource children are never
            // touched never allocates one. Later reads return the cached wrapper until the setter
            // is given null.
            get
            {
                if ((this._mapSourceElements == null))
                {
                    // The wrapper is tied to this element, to the shared type manager and to the
                    // unqualified name mapsource in the empty namespace. A different name string
                    // here would bind the list to other children than the ones MapSource
                    // documents.
                    this._mapSourceElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("mapsource", ""));
                }
                // Repeated reads return the same object, so a caller can hold the list and see
                // later changes made through the property.
                return this._mapSourceElements;
            }

            // Four cases, traced. If value is null and no wrapper exists, nothing happens. If
            // value is null and a wrapper exists, it is cleared and dropped. If value is non-null
            // and no wrapper exists, one is built from value by Initialize. If value is non-null
            // and a wrapper exists, its contents are replaced by SetList.
            set
            {
                if ((value == null))
                {
                    if ((this._mapSourceElements != null))
                    {
                        // Clear runs before the field is reset, so the wrapper's contents are
                        // emptied instead of just being forgotten. A later read of MapSource then
                        // creates a fresh, empty wrapper through the getter.
                        this._mapSourceElements.Clear();
                        this._mapSourceElements = null;
                    }
                    // Returning here keeps a null value from reaching Initialize or SetList below.
                    return;
                }
                if ((this._mapSourceElements == null))
                {
                    // Initialize gets the same owner, type manager and name as the getter's
                    // constructor call, plus the caller's items. A wrapper made here therefore
                    // matches one made lazily, except that it starts filled from value.
                    this._mapSourceElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("mapsource", ""));
                    // This return is needed. Without it, control would fall through and hand the
                    // freshly built wrapper and the same value to SetList a second time.
                    return;
                }
                // The field keeps pointing at the same wrapper object, and only its contents are
                // replaced from value. A list reference that a caller took earlier from the getter
                // therefore stays the one in use.
                global::Xml.Schema.Linq.XTypedServices.SetList(this._mapSourceElements, value);
            }
        }
        #endregion

        #region Element and Schema infromational properties for internal use.
        /// <summary>
        /// Explicit interface member that exposes the static name-to-type map. All instances share
        /// one dictionary, so a change made through this property would be seen by every
        /// WorkbookMapSources.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
        {
            get
            {
                return WorkbookMapSources.localElementDictionary;
            }
        }

        /// <summary>
        /// Reports the element name this class stands for: mapsources, with no namespace.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                // XName.Get returns one atomized XName for equal name and namespace strings, so
                // this value is reference-equal to every other XName.Get("mapsources", "") call.
                return global::System.Xml.Linq.XName.Get("mapsources", "");
            }
        }

        /// <summary>
        /// Reports SchemaOrigin.Fragment. Each class in this file returns that same value.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }

        /// <summary>
        /// Returns the same LinqToXsdTypeManager.Instance that the MapSource wrapper and the
        /// explicit cast use, so all three resolve types against one manager.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Called only from the static constructor, after the dictionary exists. A second call
        /// would throw ArgumentException from Dictionary.Add, because the mapsource key would
        /// already be present.
        /// </summary>
        private static void BuildElementDictionary()
        {
            // The value is MapSourceLocalType, the nested class that the MapSource list is typed
            // with, so the name and the list's item type agree.
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("mapsource", ""), typeof(WorkbookMapSources.MapSourceLocalType));
        }

        /// <summary>
        /// This is an instance member, so the static constructor has finished before any call can
        /// reach it, and contentModel is already set.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return contentModel;
        }
        #endregion

        #region XTypedElement overrides.
        /// <summary>
        /// Overrides the base Clone and passes WorkbookMapSources as the type argument, so the
        /// helper is asked for this concrete class rather than the base XTypedElement.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<WorkbookMapSources>(this);
        }
        #endregion

        #region Constructors, cast operators, and static initializers.
        /// <summary>
        /// Runs once, before the first instance is created or a static member is used. Order
        /// matters: localElementDictionary must be created before BuildElementDictionary calls Add
        /// on it. Otherwise type initialization fails with a NullReferenceException wrapped in
        /// TypeInitializationException.
        /// </summary>
        static WorkbookMapSources()
        {
            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            BuildElementDictionary();
            // Lists a single item, mapsource, with its flag set to true. The same one-item form
            // with true appears in the languages, layers and map-styles containers, while
            // MapSourceLocalType and MapSourceDefaultsLocalType pass false.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                    new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("mapsource", ""), true)});
        }

        /// <summary>Initializes a new instance of the WorkbookMapSources class.</summary>
        public WorkbookMapSources()
        {
            // Registers mapsource at position 0, the only position this element has. Each nested
            // class numbers its own children the same way, starting from 0.
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("mapsource", ""), 0);
        }

        /// <summary>Casts the element to a new instance.</summary>
        public static explicit operator WorkbookMapSources(global::System.Xml.Linq.XElement xe)
        {
            // A cast such as (WorkbookMapSources)someXElement hands the element and the shared
            // type manager to ToXTypedElement and returns the result as this class.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookMapSources>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
        }
        #endregion

        #region Local type: WorkbookMapSources.MapSourceLocalType
        /// <summary>
        /// Typed class for each mapsource child. Its static dictionary, its content model and its
        /// constructor's order registrations all name the same eight children in the same order:
        /// connection, languages, layers, properties, map-styles, mapsource-defaults,
        /// map-attribution and map-attribution2. It also has four attribute lists. Keeping those
        /// three places in step matters when a child is added or renamed.
        /// </summary>
        public class MapSourceLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Backing store for Connection. The items are MapProviderConnection elements. It stays
            /// null until the first read or a non-null assignment.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapProviderConnection> _connectionElements;
            /// <summary>
            /// Backing store for Languages. The items are the nested LanguagesLocalType, which in
            /// turn holds language entries.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.LanguagesLocalType> _languagesElements;
            /// <summary>
            /// Backing store for Layers. The items are the nested LayersLocalType containers, each
            /// of which lists Layer elements.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.LayersLocalType> _layersElements;
            /// <summary>
            /// Backing store for Properties. The items are UserAttributesProperties, a class
            /// outside this nesting.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<UserAttributesProperties> _propertiesElements;
            /// <summary>
            /// Backing store for MapStyles. The items are MapStylesLocalType containers of MapStyle
            /// entries.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.MapStylesLocalType> _mapStylesElements;
            /// <summary>
            /// Backing store for MapSourceDefaults. The items are MapSourceDefaultsLocalType, which
            /// carries style children and two attributes of its own.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.MapSourceDefaultsLocalType> _mapSourceDefaultsElements;
            /// <summary>
            /// Backing store for MapAttribution. Its items are typed MapAttribution, the same word
            /// as the property name.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapAttribution> _mapAttributionElements;
            /// <summary>
            /// Backing store for MapAttribution2. The items are MapAttribution2GMapAttribution2
            /// elements under the name map-attribution2.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapAttribution2GMapAttribution2> _mapAttribution2Elements;
            /// <summary>
            /// Attribute list for inline. Its item type is Nullable&lt;bool&gt;, unlike the three
            /// string attribute lists declared after it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> _inlineAttributes;
            /// <summary>
            /// Attribute list for name, with string items.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
            /// <summary>
            /// Attribute list for source-platform, with string items.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _sourcePlatformAttributes;
            /// <summary>
            /// Attribute list for version, with string items.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _versionAttributes;
            /// <summary>
            /// Name-to-type map shared by all MapSourceLocalType instances. Its eight entries are
            /// added by this class's own BuildElementDictionary, not by the outer class's method of
            /// the same name.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            /// <summary>
            /// Shared content model with eight entries, built once in this class's static
            /// constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

            #region Collection properties for local child elements.
            /// <summary>Represents child element &lt;connection&gt;.</summary>
            public global::System.Collections.Generic.IList<MapProviderConnection /* Tableau.PowerTools.Workbook.Physical.MapProviderConnection */ > Connection
            {
                // Lazily creates the connection wrapper. If the property is never read or
                // assigned, no wrapper exists for this element.
                get
                {
                    if ((this._connectionElements == null))
                    {
                        // Element lists receive the type manager as well as the owner and the
                        // name. The attribute lists further down receive an XmlTypeCode instead.
                        this._connectionElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapProviderConnection>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("connection", ""));
                    }
                    return this._connectionElements;
                }

                // Same three-way setter as MapSource. Null clears and drops the wrapper, the first
                // non-null assignment builds one through Initialize, and later assignments replace
                // contents through SetList.
                set
                {
                    if ((value == null))
                    {
                        if ((this._connectionElements != null))
                        {
                            // Emptied before the reference is dropped. After this, the getter
                            // starts again with a new empty wrapper.
                            this._connectionElements.Clear();
                            this._connectionElements = null;
                        }
                        return;
                    }
                    if ((this._connectionElements == null))
                    {
                        // This is reached only when no wrapper exists yet, for example when
                        // Connection is assigned before it has ever been read.
                        this._connectionElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapProviderConnection>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("connection", ""));
                        return;
                    }
                    // The existing wrapper object is kept, so earlier references to the Connection
                    // list still point at the live one.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._connectionElements, value);
                }
            }

            /// <summary>Represents child element &lt;languages&gt;.</summary>
            public global::System.Collections.Generic.IList<WorkbookMapSources.MapSourceLocalType.LanguagesLocalType /* WorkbookMapSources.MapSourceLocalType.LanguagesLocalType */ > Languages
            {
                // Lazy creation of the languages wrapper, keyed by the name languages. The same
                // string appears in LanguagesLocalType.SchemaName.
                get
                {
                    if ((this._languagesElements == null))
                    {
                        // The items are LanguagesLocalType, so each item is a container with its
                        // own Language list rather than a single language.
                        this._languagesElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.LanguagesLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("languages", ""));
                    }
                    return this._languagesElements;
                }

                // Assigning null here removes the cached wrapper. The next read of Languages
                // builds a new empty one instead of returning the old object.
                set
                {
                    if ((value == null))
                    {
                        if ((this._languagesElements != null))
                        {
                            this._languagesElements.Clear();
                            this._languagesElements = null;
                        }
                        return;
                    }
                    if ((this._languagesElements == null))
                    {
                        // Built from value on the first non-null assignment, with the same owner,
                        // manager and name as the lazy path.
                        this._languagesElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.LanguagesLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("languages", ""));
                        return;
                    }
                    // Later non-null assignments reuse the wrapper and replace only its contents.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._languagesElements, value);
                }
            }

            /// <summary>Represents child element &lt;layers&gt;.</summary>
            public global::System.Collections.Generic.IList<WorkbookMapSources.MapSourceLocalType.LayersLocalType /* WorkbookMapSources.MapSourceLocalType.LayersLocalType */ > Layers
            {
                // Lazy creation of the layers wrapper. Each item is a LayersLocalType container,
                // not a Layer itself.
                get
                {
                    if ((this._layersElements == null))
                    {
                        // The name layers matches LayersLocalType.SchemaName, so the container
                        // type and the child name agree.
                        this._layersElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.LayersLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("layers", ""));
                    }
                    return this._layersElements;
                }

                // Null clears and forgets the wrapper. Non-null either initializes a new wrapper
                // or refills the current one, depending on whether the field is still null.
                set
                {
                    if ((value == null))
                    {
                        if ((this._layersElements != null))
                        {
                            this._layersElements.Clear();
                            this._layersElements = null;
                        }
                        return;
                    }
                    if ((this._layersElements == null))
                    {
                        // First non-null assignment: the wrapper is created already holding the
                        // caller's items.
                        this._layersElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.LayersLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("layers", ""));
                        return;
                    }
                    // Refill path: the field is not reassigned, so the wrapper identity is
                    // preserved.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._layersElements, value);
                }
            }

            /// <summary>Represents child element &lt;properties&gt;.</summary>
            public global::System.Collections.Generic.IList<UserAttributesProperties /* Tableau.PowerTools.Workbook.Physical.UserAttributesProperties */ > Properties
            {
                // Lazy creation of the properties wrapper, typed with UserAttributesProperties.
                get
                {
                    if ((this._propertiesElements == null))
                    {
                        // Bound to the child name properties in the empty namespace. Its position
                        // in the constructor's order registration is 3.
                        this._propertiesElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<UserAttributesProperties>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("properties", ""));
                    }
                    return this._propertiesElements;
                }

                // Setter follows the same null, initialize and refill cases as the other element
                // lists in this class.
                set
                {
                    if ((value == null))
                    {
                        if ((this._propertiesElements != null))
                        {
                            this._propertiesElements.Clear();
                            this._propertiesElements = null;
                        }
                        return;
                    }
                    if ((this._propertiesElements == null))
                    {
                        // Initialize is used only while the field is null, so a wrapper is never
                        // built twice for one element without a null assignment in between.
                        this._propertiesElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<UserAttributesProperties>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("properties", ""));
                        return;
                    }
                    // Replaces the contents of the existing wrapper from value.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._propertiesElements, value);
                }
            }

            /// <summary>Represents child element &lt;map-styles&gt;.</summary>
            public global::System.Collections.Generic.IList<WorkbookMapSources.MapSourceLocalType.MapStylesLocalType /* WorkbookMapSources.MapSourceLocalType.MapStylesLocalType */ > MapStyles
            {
                // Lazy creation of the map-styles wrapper.
                get
                {
                    if ((this._mapStylesElements == null))
                    {
                        // The XName keeps the hyphen (map-styles) while the property name drops
                        // it. Passing "MapStyles" here would bind the list to a different element
                        // name.
                        this._mapStylesElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.MapStylesLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("map-styles", ""));
                    }
                    return this._mapStylesElements;
                }

                // Null, initialize and refill cases as above. Null also lets the next read start
                // with an empty wrapper.
                set
                {
                    if ((value == null))
                    {
                        if ((this._mapStylesElements != null))
                        {
                            this._mapStylesElements.Clear();
                            this._mapStylesElements = null;
                        }
                        return;
                    }
                    if ((this._mapStylesElements == null))
                    {
                        // Hyphenated name passed again, so a wrapper built here and one built by
                        // the getter point at the same children.
                        this._mapStylesElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.MapStylesLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("map-styles", ""));
                        return;
                    }
                    // The existing wrapper is kept and its items replaced.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._mapStylesElements, value);
                }
            }

            /// <summary>Represents child element &lt;mapsource-defaults&gt;.</summary>
            public global::System.Collections.Generic.IList<WorkbookMapSources.MapSourceLocalType.MapSourceDefaultsLocalType /* WorkbookMapSources.MapSourceLocalType.MapSourceDefaultsLocalType */ > MapSourceDefaults
            {
                // Lazy creation of the mapsource-defaults wrapper.
                get
                {
                    if ((this._mapSourceDefaultsElements == null))
                    {
                        // The name mapsource-defaults matches
                        // MapSourceDefaultsLocalType.SchemaName, and its order position is 5.
                        this._mapSourceDefaultsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.MapSourceDefaultsLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("mapsource-defaults", ""));
                    }
                    return this._mapSourceDefaultsElements;
                }

                // Same setter cases. Clearing here does not touch the attribute lists of this
                // element, which have their own fields.
                set
                {
                    if ((value == null))
                    {
                        if ((this._mapSourceDefaultsElements != null))
                        {
                            this._mapSourceDefaultsElements.Clear();
                            this._mapSourceDefaultsElements = null;
                        }
                        return;
                    }
                    if ((this._mapSourceDefaultsElements == null))
                    {
                        // First non-null assignment builds the wrapper from value.
                        this._mapSourceDefaultsElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.MapSourceDefaultsLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("mapsource-defaults", ""));
                        return;
                    }
                    // Later assignments refill the existing wrapper.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._mapSourceDefaultsElements, value);
                }
            }

            /// <summary>Represents child element &lt;map-attribution&gt;.</summary>
            public global::System.Collections.Generic.IList<MapAttribution /* Tableau.PowerTools.Workbook.Physical.MapAttribution */ > MapAttribution
            {
                // Lazy creation of the map-attribution wrapper.
                get
                {
                    if ((this._mapAttributionElements == null))
                    {
                        // Items are typed MapAttribution and bound to the hyphenated name
                        // map-attribution, which has order position 6.
                        this._mapAttributionElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapAttribution>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("map-attribution", ""));
                    }
                    return this._mapAttributionElements;
                }

                // Null, initialize and refill cases as in the other element lists.
                set
                {
                    if ((value == null))
                    {
                        if ((this._mapAttributionElements != null))
                        {
                            this._mapAttributionElements.Clear();
                            this._mapAttributionElements = null;
                        }
                        return;
                    }
                    if ((this._mapAttributionElements == null))
                    {
                        // Used only while no wrapper exists, for example when the property is
                        // assigned before it is read.
                        this._mapAttributionElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapAttribution>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("map-attribution", ""));
                        return;
                    }
                    // Refill keeps the same wrapper object.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._mapAttributionElements, value);
                }
            }

            /// <summary>Represents child element &lt;map-attribution2&gt;.</summary>
            public global::System.Collections.Generic.IList<MapAttribution2GMapAttribution2 /* Tableau.PowerTools.Workbook.Physical.MapAttribution2GMapAttribution2 */ > MapAttribution2
            {
                // Lazy creation of the map-attribution2 wrapper, the last child position (7).
                get
                {
                    if ((this._mapAttribution2Elements == null))
                    {
                        // The name map-attribution2 differs from map-attribution only by the
                        // trailing 2, so each of the two lists binds only its own name.
                        this._mapAttribution2Elements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapAttribution2GMapAttribution2>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("map-attribution2", ""));
                    }
                    return this._mapAttribution2Elements;
                }

                // Setter follows the shared three-way pattern.
                set
                {
                    if ((value == null))
                    {
                        if ((this._mapAttribution2Elements != null))
                        {
                            this._mapAttribution2Elements.Clear();
                            this._mapAttribution2Elements = null;
                        }
                        return;
                    }
                    if ((this._mapAttribution2Elements == null))
                    {
                        // Built from value when the field is still null.
                        this._mapAttribution2Elements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapAttribution2GMapAttribution2>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("map-attribution2", ""));
                        return;
                    }
                    // Otherwise only the contents are replaced.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._mapAttribution2Elements, value);
                }
            }
            #endregion

            #region Collection properties for attributes.
            /// <summary>Represents attribute inline.</summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool> /* System.Nullable<bool> */ > Inline
            {
                // Lazily creates the inline attribute list. Attribute lists are also wrapped as
                // lists, so this property returns the wrapper type itself rather than an IList.
                get
                {
                    if ((this._inlineAttributes == null))
                    {
                        // The type code is Boolean, matching the Nullable<bool> item type. The
                        // name, source-platform, version and iso lists pass String. Attribute
                        // lists get no type manager.
                        this._inlineAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>(this, global::System.Xml.Linq.XName.Get("inline", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    return this._inlineAttributes;
                }

                // Same null, initialize and refill structure as the element setters, applied to
                // the attribute wrapper.
                set
                {
                    if ((value == null))
                    {
                        if ((this._inlineAttributes != null))
                        {
                            // Clears the attribute wrapper before the field is dropped, so a later
                            // read starts from a new wrapper.
                            this._inlineAttributes.Clear();
                            this._inlineAttributes = null;
                        }
                        return;
                    }
                    if ((this._inlineAttributes == null))
                    {
                        // Initialize for attributes takes the value before the name and type code,
                        // an argument order that differs from the element lists' Initialize.
                        this._inlineAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("inline", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                        return;
                    }
                    // The same SetList helper used for element lists is applied to this attribute
                    // wrapper.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._inlineAttributes, value);
                }
            }

            /// <summary>Represents attribute name.</summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string /* System.String */ > Name
            {
                // Lazily creates the list for the name attribute.
                get
                {
                    if ((this._nameAttributes == null))
                    {
                        // The XName is name in the empty namespace, with type code String.
                        this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._nameAttributes;
                }

                // Null clears and drops the wrapper. Non-null initializes a new wrapper or refills
                // the existing one.
                set
                {
                    if ((value == null))
                    {
                        if ((this._nameAttributes != null))
                        {
                            this._nameAttributes.Clear();
                            this._nameAttributes = null;
                        }
                        return;
                    }
                    if ((this._nameAttributes == null))
                    {
                        // First non-null assignment, with the same name and type code as the
                        // getter.
                        this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Later assignments keep the wrapper and replace its contents.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                }
            }

            /// <summary>Represents attribute source-platform.</summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string /* System.String */ > SourcePlatform
            {
                // Lazily creates the list for source-platform. MapSourceDefaultsLocalType declares
                // an attribute list with the same name in its own field.
                get
                {
                    if ((this._sourcePlatformAttributes == null))
                    {
                        // The hyphenated XName source-platform must stay as it is; the property
                        // name SourcePlatform is not what gets matched.
                        this._sourcePlatformAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("source-platform", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._sourcePlatformAttributes;
                }

                // Setter follows the same three cases as the other attribute lists.
                set
                {
                    if ((value == null))
                    {
                        if ((this._sourcePlatformAttributes != null))
                        {
                            this._sourcePlatformAttributes.Clear();
                            this._sourcePlatformAttributes = null;
                        }
                        return;
                    }
                    if ((this._sourcePlatformAttributes == null))
                    {
                        // Built from value while the field is still null.
                        this._sourcePlatformAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("source-platform", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Refill path for an existing wrapper.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._sourcePlatformAttributes, value);
                }
            }

            /// <summary>Represents attribute version.</summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string /* System.String */ > Version
            {
                // Lazily creates the list for the version attribute, typed as string.
                get
                {
                    if ((this._versionAttributes == null))
                    {
                        // Uses String as the type code, so this list handles version as a plain
                        // string, not as a number.
                        this._versionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("version", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._versionAttributes;
                }

                // Null, initialize and refill cases as above.
                set
                {
                    if ((value == null))
                    {
                        if ((this._versionAttributes != null))
                        {
                            this._versionAttributes.Clear();
                            this._versionAttributes = null;
                        }
                        return;
                    }
                    if ((this._versionAttributes == null))
                    {
                        // First non-null assignment builds the wrapper already filled.
                        this._versionAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("version", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        return;
                    }
                    // Later assignments reuse the wrapper.
                    global::Xml.Schema.Linq.XTypedServices.SetList(this._versionAttributes, value);
                }
            }
            #endregion

            #region Element and Schema infromational properties for internal use.
            /// <summary>
            /// Exposes this class's eight-entry map. It is a separate static field from the outer
            /// WorkbookMapSources dictionary, even though both have the same name.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                // Reports mapsource, the same name under which WorkbookMapSources registers this
                // class and builds its MapSource list.
                get
                {
                    return global::System.Xml.Linq.XName.Get("mapsource", "");
                }
            }

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }

            /// <summary>
            /// Same shared type manager as the outer class, so nested and outer lists resolve
            /// through one instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                }
            }

            /// <summary>
            /// Adds the eight child names in content-model order. Adding any name twice would make
            /// Dictionary.Add throw and leave the type unusable, because the exception escapes the
            /// static constructor.
            /// </summary>
            private static void BuildElementDictionary()
            {
                // Each of these entries stores typeof(IList<>) as its value, while the three
                // container classes further down store the element class.
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("connection", ""), typeof(global::System.Collections.Generic.IList<>));
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("languages", ""), typeof(global::System.Collections.Generic.IList<>));
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("layers", ""), typeof(global::System.Collections.Generic.IList<>));
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("properties", ""), typeof(global::System.Collections.Generic.IList<>));
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("map-styles", ""), typeof(global::System.Collections.Generic.IList<>));
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("mapsource-defaults", ""), typeof(global::System.Collections.Generic.IList<>));
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("map-attribution", ""), typeof(global::System.Collections.Generic.IList<>));
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("map-attribution2", ""), typeof(global::System.Collections.Generic.IList<>));
            }

            /// <summary>
            /// Returns the eight-entry model. It is set before any instance exists, because the
            /// static constructor runs first.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            #endregion

            #region XTypedElement overrides.
            /// <summary>
            /// Asks the clone helper for a MapSourceLocalType specifically, so the copy is not
            /// typed as the outer class or the base class.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<WorkbookMapSources.MapSourceLocalType>(this);
            }
            #endregion

            #region Constructors, cast operators, and static initializers.
            /// <summary>
            /// The dictionary is created, then filled, then the content model is built. Calling
            /// BuildElementDictionary before the first step would fail on a null dictionary.
            /// </summary>
            static MapSourceLocalType()
            {
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // Eight entries, each with its flag false, in the same order as
                // BuildElementDictionary and the constructor's position numbers.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("connection", ""), false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("languages", ""), false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("layers", ""), false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("properties", ""), false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("map-styles", ""), false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("mapsource-defaults", ""), false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("map-attribution", ""), false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("map-attribution2", ""), false)});
            }

            /// <summary>Initializes a new instance of the MapSourceLocalType class.</summary>
            public MapSourceLocalType()
            {
                // Positions 0 to 7 follow the same order as the content model. For example,
                // connection is 0 and map-attribution2 is 7; reordering these calls without the
                // other two lists would leave them out of step.
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("connection", ""), 0);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("languages", ""), 1);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("layers", ""), 2);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("properties", ""), 3);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("map-styles", ""), 4);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("mapsource-defaults", ""), 5);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("map-attribution", ""), 6);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("map-attribution2", ""), 7);
            }

            /// <summary>Casts the element to a new instance.</summary>
            public static explicit operator WorkbookMapSources.MapSourceLocalType(global::System.Xml.Linq.XElement xe)
            {
                // Converts an XElement, typically a mapsource element, into this nested class
                // through the shared type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookMapSources.MapSourceLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }
            #endregion

            #region Local type: WorkbookMapSources.MapSourceLocalType.LanguagesLocalType
            /// <summary>
            /// Typed container for the languages child of a mapsource. Its only content is a
            /// repeatable language entry, typed by the class nested inside it.
            /// </summary>
            public class LanguagesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Backing store for Language. It stays null until the first read or a non-null
                /// assignment.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.LanguagesLocalType.LanguageLocalType> _languageElements;
                /// <summary>
                /// One-entry static map for the language child, filled once in the static
                /// constructor.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                /// <summary>
                /// One-item content model, built once and shared by all LanguagesLocalType
                /// instances.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                #region Collection properties for local child elements.
                /// <summary>Represents child element &lt;language&gt;.</summary>
                public global::System.Collections.Generic.IList<WorkbookMapSources.MapSourceLocalType.LanguagesLocalType.LanguageLocalType /* WorkbookMapSources.MapSourceLocalType.LanguagesLocalType.LanguageLocalType */ > Language
                {
                    // Creates the language wrapper on first read and returns the cached one
                    // afterwards.
                    get
                    {
                        if ((this._languageElements == null))
                        {
                            // Bound to the name language with the shared type manager. Each item
                            // is a LanguageLocalType.
                            this._languageElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.LanguagesLocalType.LanguageLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("language", ""));
                        }
                        return this._languageElements;
                    }

                    // Null clears and drops the wrapper. Non-null values initialize a new wrapper
                    // or refill the existing one.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._languageElements != null))
                            {
                                this._languageElements.Clear();
                                this._languageElements = null;
                            }
                            return;
                        }
                        if ((this._languageElements == null))
                        {
                            // Used only when no wrapper exists yet.
                            this._languageElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<WorkbookMapSources.MapSourceLocalType.LanguagesLocalType.LanguageLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("language", ""));
                            return;
                        }
                        // The existing wrapper is kept, and only its items change.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._languageElements, value);
                    }
                }
                #endregion

                #region Element and Schema infromational properties for internal use.
                /// <summary>
                /// Exposes the one-entry map that links language to LanguageLocalType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // Reports languages, the same name that MapSourceLocalType uses for its
                        // Languages list.
                        return global::System.Xml.Linq.XName.Get("languages", "");
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }

                private static void BuildElementDictionary()
                {
                    // The value is the nested LanguageLocalType class, matching the item type of
                    // the Language list.
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("language", ""), typeof(WorkbookMapSources.MapSourceLocalType.LanguagesLocalType.LanguageLocalType));
                }

                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                #endregion

                #region XTypedElement overrides.
                /// <summary>
                /// Clone typed to this container class.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<WorkbookMapSources.MapSourceLocalType.LanguagesLocalType>(this);
                }
                #endregion

                #region Constructors, cast operators, and static initializers.
                /// <summary>
                /// Dictionary first, then its single entry, then the content model. The same order
                /// is kept in every static constructor in this file.
                /// </summary>
                static LanguagesLocalType()
                {
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    BuildElementDictionary();
                    // Single entry with the flag true, like the outer mapsources model.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("language", ""), true)});
                }

                /// <summary>Initializes a new instance of the LanguagesLocalType class.</summary>
                public LanguagesLocalType()
                {
                    // Only one child kind, so its position is 0.
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("language", ""), 0);
                }

                /// <summary>Casts the element to a new instance.</summary>
                public static explicit operator WorkbookMapSources.MapSourceLocalType.LanguagesLocalType(global::System.Xml.Linq.XElement xe)
                {
                    // Converts an XElement into this container through the shared manager.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookMapSources.MapSourceLocalType.LanguagesLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                }
                #endregion

                #region Local type: WorkbookMapSources.MapSourceLocalType.LanguagesLocalType.LanguageLocalType
                /// <summary>
                /// Typed class for a single language entry. It carries only the iso attribute and
                /// no child elements, so it has no static constructor and no element dictionary,
                /// and its constructor registers no order positions.
                /// </summary>
                public class LanguageLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    /// <summary>
                    /// Attribute list for iso, with string items. It stays null until first read or
                    /// a non-null assignment.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _isoAttributes;

                    #region Collection properties for attributes.
                    /// <summary>Represents attribute iso.</summary>
                    public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string /* System.String */ > Iso
                    {
                        // Lazily creates the iso attribute list on first read.
                        get
                        {
                            if ((this._isoAttributes == null))
                            {
                                // The name is iso in the empty namespace, with type code String.
                                this._isoAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("iso", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._isoAttributes;
                        }

                        // Null clears and drops the list. Non-null initializes a new list or
                        // refills the existing one.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._isoAttributes != null))
                                {
                                    this._isoAttributes.Clear();
                                    this._isoAttributes = null;
                                }
                                return;
                            }
                            if ((this._isoAttributes == null))
                            {
                                // Built from value while no wrapper exists.
                                this._isoAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("iso", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                return;
                            }
                            // The existing wrapper is kept, and its contents are replaced.
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._isoAttributes, value);
                        }
                    }
                    #endregion

                    #region Element and Schema infromational properties for internal use.
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            // Reports language, matching the name that LanguagesLocalType
                            // registers for its children.
                            return global::System.Xml.Linq.XName.Get("language", "");
                        }
                    }

                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }

                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                    {
                        get
                        {
                            return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                        }
                    }

                    /// <summary>
                    /// There is no static content model here. ContentModelEntity.Default is
                    /// returned, which fits an element with no child elements.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                    #endregion

                    #region XTypedElement overrides.
                    /// <summary>
                    /// Clone typed to LanguageLocalType.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<WorkbookMapSources.MapSourceLocalType.LanguagesLocalType.LanguageLocalType>(this);
                    }
                    #endregion

                    #region Constructors, cast operators, and static initializers.
                    /// <summary>Initializes a new instance of the LanguageLocalType class.</summary>
                    public LanguageLocalType()
                    {
                    }

                    /// <summary>Casts the element to a new instance.</summary>
                    public static explicit operator WorkbookMapSources.MapSourceLocalType.LanguagesLocalType.LanguageLocalType(global::System.Xml.Linq.XElement xe)
                    {
                        // Converts an XElement into a language entry through the shared manager.
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookMapSources.MapSourceLocalType.LanguagesLocalType.LanguageLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                    }
                    #endregion
                }
                #endregion
            }
            #endregion

            #region Local type: WorkbookMapSources.MapSourceLocalType.LayersLocalType
            /// <summary>
            /// Typed container for the layers child of a mapsource. Its only content is a
            /// repeatable layer element, typed as Layer.
            /// </summary>
            public class LayersLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Backing store for the Layer list. It stays null until first read or a non-null
                /// assignment.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Layer> _layerElements;
                /// <summary>
                /// One-entry static map that links layer to Layer.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                /// <summary>
                /// Shared one-item content model for layers.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                #region Collection properties for local child elements.
                /// <summary>Represents child element &lt;layer&gt;.</summary>
                public global::System.Collections.Generic.IList<Layer /* Tableau.PowerTools.Workbook.Physical.Layer */ > Layer
                {
                    // Lazily creates the layer wrapper on first read.
                    get
                    {
                        if ((this._layerElements == null))
                        {
                            // Bound to the name layer. The property name equals the item type name
                            // Layer, but the list is still typed with the Layer class.
                            this._layerElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Layer>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("layer", ""));
                        }
                        return this._layerElements;
                    }

                    // Setter with the same null, initialize and refill cases.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._layerElements != null))
                            {
                                this._layerElements.Clear();
                                this._layerElements = null;
                            }
                            return;
                        }
                        if ((this._layerElements == null))
                        {
                            // Initialize is used only when the field is null.
                            this._layerElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Layer>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("layer", ""));
                            return;
                        }
                        // Refill keeps the same wrapper.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._layerElements, value);
                    }
                }
                #endregion

                #region Element and Schema infromational properties for internal use.
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // Reports layers, the name that MapSourceLocalType uses for its Layers
                        // list.
                        return global::System.Xml.Linq.XName.Get("layers", "");
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }

                private static void BuildElementDictionary()
                {
                    // The value is the Layer class, matching the wrapper's item type.
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("layer", ""), typeof(Layer));
                }

                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                #endregion

                #region XTypedElement overrides.
                /// <summary>
                /// Clone typed to LayersLocalType.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<WorkbookMapSources.MapSourceLocalType.LayersLocalType>(this);
                }
                #endregion

                #region Constructors, cast operators, and static initializers.
                /// <summary>
                /// Creates the dictionary, adds the layer entry, then builds the one-item model.
                /// Reversing the first two steps would fail on a null dictionary.
                /// </summary>
                static LayersLocalType()
                {
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    BuildElementDictionary();
                    // Single entry with the flag true.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("layer", ""), true)});
                }

                /// <summary>Initializes a new instance of the LayersLocalType class.</summary>
                public LayersLocalType()
                {
                    // Layer is the only child, so its position is 0.
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("layer", ""), 0);
                }

                /// <summary>Casts the element to a new instance.</summary>
                public static explicit operator WorkbookMapSources.MapSourceLocalType.LayersLocalType(global::System.Xml.Linq.XElement xe)
                {
                    // Converts an XElement into this container through the shared manager.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookMapSources.MapSourceLocalType.LayersLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                }
                #endregion
            }
            #endregion

            #region Local type: WorkbookMapSources.MapSourceLocalType.MapStylesLocalType
            /// <summary>
            /// Typed container for the map-styles child of a mapsource. Its only content is a
            /// repeatable map-style element, typed as MapStyle.
            /// </summary>
            public class MapStylesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Backing store for the MapStyle list. It stays null until first read or a
                /// non-null assignment.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapStyle> _mapStyleElements;
                /// <summary>
                /// One-entry static map that links map-style to MapStyle.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                /// <summary>
                /// Shared one-item content model for map-styles.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                #region Collection properties for local child elements.
                /// <summary>Represents child element &lt;map-style&gt;.</summary>
                public global::System.Collections.Generic.IList<MapStyle /* Tableau.PowerTools.Workbook.Physical.MapStyle */ > MapStyle
                {
                    // Lazily creates the map-style wrapper on first read.
                    get
                    {
                        if ((this._mapStyleElements == null))
                        {
                            // The name keeps its hyphen (map-style), singular, while the container
                            // itself is map-styles.
                            this._mapStyleElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapStyle>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("map-style", ""));
                        }
                        return this._mapStyleElements;
                    }

                    // Null clears and drops the wrapper. Non-null initializes a new wrapper or
                    // refills the existing one.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._mapStyleElements != null))
                            {
                                this._mapStyleElements.Clear();
                                this._mapStyleElements = null;
                            }
                            return;
                        }
                        if ((this._mapStyleElements == null))
                        {
                            // Built from value when no wrapper exists yet.
                            this._mapStyleElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<MapStyle>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("map-style", ""));
                            return;
                        }
                        // Refill path that keeps the wrapper object.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._mapStyleElements, value);
                    }
                }
                #endregion

                #region Element and Schema infromational properties for internal use.
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // Reports map-styles, matching MapSourceLocalType's MapStyles list name.
                        return global::System.Xml.Linq.XName.Get("map-styles", "");
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }

                private static void BuildElementDictionary()
                {
                    // The value is the MapStyle class, matching the wrapper's item type.
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("map-style", ""), typeof(MapStyle));
                }

                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                #endregion

                #region XTypedElement overrides.
                /// <summary>
                /// Clone typed to MapStylesLocalType.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<WorkbookMapSources.MapSourceLocalType.MapStylesLocalType>(this);
                }
                #endregion

                #region Constructors, cast operators, and static initializers.
                /// <summary>
                /// Same three-step static setup as the other containers: create, fill, then model.
                /// </summary>
                static MapStylesLocalType()
                {
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    BuildElementDictionary();
                    // Single entry with the flag true.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("map-style", ""), true)});
                }

                /// <summary>Initializes a new instance of the MapStylesLocalType class.</summary>
                public MapStylesLocalType()
                {
                    // Map-style is the only child, at position 0.
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("map-style", ""), 0);
                }

                /// <summary>Casts the element to a new instance.</summary>
                public static explicit operator WorkbookMapSources.MapSourceLocalType.MapStylesLocalType(global::System.Xml.Linq.XElement xe)
                {
                    // Converts an XElement into this container through the shared manager.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookMapSources.MapSourceLocalType.MapStylesLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                }
                #endregion
            }
            #endregion

            #region Local type: WorkbookMapSources.MapSourceLocalType.MapSourceDefaultsLocalType
            /// <summary>
            /// Typed class for the mapsource-defaults child. It holds repeatable style elements
            /// typed as StylesheetStyle, plus source-platform and version attributes of its own,
            /// separate from the mapsource attributes with the same names.
            /// </summary>
            public class MapSourceDefaultsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Backing store for the Style list. It stays null until first read or a non-null
                /// assignment.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle> _styleElements;
                /// <summary>
                /// Attribute list for this element's own source-platform, with string items.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _sourcePlatformAttributes;
                /// <summary>
                /// Attribute list for this element's own version, with string items.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _versionAttributes;
                /// <summary>
                /// One-entry static map for the style child.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                /// <summary>
                /// Shared one-item content model for mapsource-defaults.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                #region Collection properties for local child elements.
                /// <summary>Represents child element &lt;style&gt;.</summary>
                public global::System.Collections.Generic.IList<StylesheetStyle /* Tableau.PowerTools.Workbook.Physical.StylesheetStyle */ > Style
                {
                    // Lazily creates the style wrapper on first read.
                    get
                    {
                        if ((this._styleElements == null))
                        {
                            // Bound to the name style. The items are StylesheetStyle, a class
                            // outside this nesting.
                            this._styleElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("style", ""));
                        }
                        return this._styleElements;
                    }

                    // Null clears and drops the wrapper. Non-null initializes a new wrapper or
                    // refills the existing one.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._styleElements != null))
                            {
                                this._styleElements.Clear();
                                this._styleElements = null;
                            }
                            return;
                        }
                        if ((this._styleElements == null))
                        {
                            // Built from value while the field is null.
                            this._styleElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StylesheetStyle>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("style", ""));
                            return;
                        }
                        // Refill keeps the wrapper object.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._styleElements, value);
                    }
                }
                #endregion

                #region Collection properties for attributes.
                /// <summary>Represents attribute source-platform.</summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string /* System.String */ > SourcePlatform
                {
                    // Lazily creates the source-platform list for this element.
                    get
                    {
                        if ((this._sourcePlatformAttributes == null))
                        {
                            // Uses the hyphenated name source-platform with type code String, the
                            // same pairing as the MapSourceLocalType attribute list.
                            this._sourcePlatformAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("source-platform", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._sourcePlatformAttributes;
                    }

                    // Same null, initialize and refill cases as the other attribute lists.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._sourcePlatformAttributes != null))
                            {
                                this._sourcePlatformAttributes.Clear();
                                this._sourcePlatformAttributes = null;
                            }
                            return;
                        }
                        if ((this._sourcePlatformAttributes == null))
                        {
                            // Built from value while no wrapper exists.
                            this._sourcePlatformAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("source-platform", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            return;
                        }
                        // Refill keeps the wrapper.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._sourcePlatformAttributes, value);
                    }
                }

                /// <summary>Represents attribute version.</summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string /* System.String */ > Version
                {
                    // Lazily creates the version list for this element.
                    get
                    {
                        if ((this._versionAttributes == null))
                        {
                            // The name is version in the empty namespace, with type code String.
                            this._versionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("version", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._versionAttributes;
                    }

                    // Null clears and drops the list. Non-null initializes a new list or refills
                    // the existing one.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._versionAttributes != null))
                            {
                                this._versionAttributes.Clear();
                                this._versionAttributes = null;
                            }
                            return;
                        }
                        if ((this._versionAttributes == null))
                        {
                            // First non-null assignment builds a filled wrapper.
                            this._versionAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("version", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            return;
                        }
                        // Later assignments replace its contents.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._versionAttributes, value);
                    }
                }
                #endregion

                #region Element and Schema infromational properties for internal use.
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // Reports mapsource-defaults, the name MapSourceLocalType uses for its
                        // MapSourceDefaults list.
                        return global::System.Xml.Linq.XName.Get("mapsource-defaults", "");
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }

                private static void BuildElementDictionary()
                {
                    // Registers the style name. The value stored is typeof(IList<>), as in
                    // MapSourceLocalType's map.
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("style", ""), typeof(global::System.Collections.Generic.IList<>));
                }

                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                #endregion

                #region XTypedElement overrides.
                /// <summary>
                /// Clone typed to MapSourceDefaultsLocalType.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<WorkbookMapSources.MapSourceLocalType.MapSourceDefaultsLocalType>(this);
                }
                #endregion

                #region Constructors, cast operators, and static initializers.
                /// <summary>
                /// The dictionary is created, then filled, then the model is built, in the same
                /// order as every other static constructor here.
                /// </summary>
                static MapSourceDefaultsLocalType()
                {
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    BuildElementDictionary();
                    // Single entry with the flag false, unlike the three one-child containers
                    // above, which pass true.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("style", ""), false)});
                }

                /// <summary>Initializes a new instance of the MapSourceDefaultsLocalType class.</summary>
                public MapSourceDefaultsLocalType()
                {
                    // Style is the only child, at position 0. The attributes take no order
                    // positions.
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("style", ""), 0);
                }

                /// <summary>Casts the element to a new instance.</summary>
                public static explicit operator WorkbookMapSources.MapSourceLocalType.MapSourceDefaultsLocalType(global::System.Xml.Linq.XElement xe)
                {
                    // Converts an XElement into this class through the shared manager.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<WorkbookMapSources.MapSourceLocalType.MapSourceDefaultsLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                }
                #endregion
            }
            #endregion
        }
        #endregion
    }
}
