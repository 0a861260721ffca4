#pragma warning disable 1591

using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{

    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
    {


        public partial class WindowsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {


            public partial class WindowLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {


                public partial class DevicePreviewLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {


                    public partial class DeviceLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                    {

                        /// <summary>
                        /// The device wrapper copies itself through
                        /// XTypedServices.CloneXTypedElement. The result is typed as the
                        /// XTypedElement base, so callers cast it back to DeviceLocalType.
                        /// </summary>
                        public override XTypedElement Clone()
                        {
                            return XTypedServices.CloneXTypedElement(this);
                        }

                        /// <summary>
                        /// Exposes the unqualified 'name' attribute as a list of strings. The
                        /// getter caches the list in _nameAttributes, so repeated reads return one
                        /// instance, and edits to that instance act on this element.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                        {
                            get
                            {
                                // First read: an empty list is bound to this element, to the
                                // attribute name "name" with the empty namespace (no namespace)
                                // and to XmlTypeCode.String for value conversion.
                                if ((this._nameAttributes == null))
                                    this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);

                                return this._nameAttributes;
                            }
                            // There are three paths: null removes the list, a first non-null value
                            // builds a list from it, and a later value is copied into the cached
                            // list.
                            set
                            {
                                // Null means drop the list. The cached list is cleared and the
                                // field is reset, so the next get starts again with a fresh empty
                                // list.
                                if ((value == null))
                                {
                                    if ((this._nameAttributes != null))
                                    {
                                        this._nameAttributes.Clear();
                                        this._nameAttributes = null;
                                    }
                                }
                                else
                                {
                                    // With no cached list yet, Initialize builds one already
                                    // filled from value. The early return skips SetList, which
                                    // copies into an existing list.
                                    if ((this._nameAttributes == null))
                                    {
                                        this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                                        return;
                                    }

                                    // A list is already cached, for example after an earlier read
                                    // of Name, so its contents are replaced from value and the
                                    // same instance stays cached.
                                    XTypedServices.SetList(this._nameAttributes, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Follows the same lazy-list pattern as Name but is bound to the 'type'
                        /// attribute. The attribute name appears in both the getter and the
                        /// Initialize call, and the two must match or reads and writes would
                        /// address different attributes.
                        /// </summary>
                        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Type
                        {
                            get
                            {
                                if ((this._typeAttributes == null))
                                    this._typeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);

                                return this._typeAttributes;
                            }
                            set
                            {
                                if ((value == null))
                                {
                                    // Clearing before nulling the field empties the list that
                                    // callers may still hold from an earlier get.
                                    if ((this._typeAttributes != null))
                                    {
                                        this._typeAttributes.Clear();
                                        this._typeAttributes = null;
                                    }
                                }
                                else
                                {
                                    if ((this._typeAttributes == null))
                                    {
                                        // Builds the 'type' list from value on first assignment,
                                        // using the same String type code as the getter so both
                                        // paths convert alike.
                                        this._typeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                                        return;
                                    }

                                    XTypedServices.SetList(this._typeAttributes, value);
                                }
                            }
                        }
                        /// <summary>
                        /// Names the XML element this wrapper stands for: "device" with no
                        /// namespace. The explicit interface form keeps these metadata members off
                        /// the class's public surface, and DebuggerBrowsable(Never) hides them in
                        /// debugger views.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                        {
                            get
                            {
                                return System.Xml.Linq.XName.Get("device", "");
                            }
                        }
                        /// <summary>
                        /// Every wrapper in this file reports SchemaOrigin.Element as its origin.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return global::Xml.Schema.Linq.SchemaOrigin.Element;
                            }
                        }
                        /// <summary>
                        /// Returns the same LinqToXsdTypeManager.Instance that the conversion
                        /// operators and element lists in this file receive, so metadata and
                        /// conversions go through one manager object.
                        /// </summary>
                        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                        {
                            get
                            {
                                return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                            }
                        }
                        /// <summary>
                        /// Device builds no content model of its own and returns the library
                        /// default. The datagraph, thumbnails and external types instead return a
                        /// static unordered-sequence model.
                        /// </summary>
                        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                        {
                            return global::Xml.Schema.Linq.ContentModelEntity.Default;
                        }
                    }
                }


                /// <summary>
                /// Wraps the 'grid' element under a window. The class is not partial and declares
                /// no element lists, so it carries only the two attributes below.
                /// </summary>
                public class GridLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {

                    /// <summary>
                    /// Cache for the grid-overlay-mode list. It is null until the first get or the
                    /// first non-null set, and null again after a null set.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<string> _gridOverlayModeAttributes;

                    /// <summary>
                    /// Element type int? here, while thumbnail Height and Width use plain int. All
                    /// three convert through XmlTypeCode.Int.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _gridSizeAttributes;

                    /// <summary>
                    /// Turns an existing XElement into a GridLocalType through the shared type
                    /// manager, e.g.
                    /// (WindowsLocalType.WindowLocalType.GridLocalType)someGridElement.
                    /// </summary>
                    public static explicit operator WindowsLocalType.WindowLocalType.GridLocalType(System.Xml.Linq.XElement xe)
                    {
                        return XTypedServices.ToXTypedElement<WindowsLocalType.WindowLocalType.GridLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Copies the grid wrapper through the library clone service. The return type
                    /// is the XTypedElement base.
                    /// </summary>
                    public override XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement(this);
                    }

                    /// <summary>
                    /// Binds to the hyphenated attribute name "grid-overlay-mode" exactly as it
                    /// appears in the XML. Only the C# property name drops the hyphens.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> GridOverlayMode
                    {
                        get
                        {
                            // Lazy creation on first read. The string type code means values pass
                            // through as text.
                            if ((this._gridOverlayModeAttributes == null))
                                this._gridOverlayModeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("grid-overlay-mode", ""), System.Xml.Schema.XmlTypeCode.String);

                            return this._gridOverlayModeAttributes;
                        }
                        set
                        {
                            // A null assignment clears the cached overlay-mode list and forgets
                            // it. When nothing is cached, nothing is done.
                            if ((value == null))
                            {
                                if ((this._gridOverlayModeAttributes != null))
                                {
                                    this._gridOverlayModeAttributes.Clear();
                                    this._gridOverlayModeAttributes = null;
                                }
                            }
                            else
                            {
                                // The first non-null assignment seeds the list with Initialize and
                                // returns, so the SetList below is never reached for a new list.
                                if ((this._gridOverlayModeAttributes == null))
                                {
                                    this._gridOverlayModeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("grid-overlay-mode", ""), System.Xml.Schema.XmlTypeCode.String);
                                    return;
                                }

                                // Later assignments keep the cached instance and replace its
                                // contents from value.
                                XTypedServices.SetList(this._gridOverlayModeAttributes, value);
                            }
                        }
                    }

                    /// <summary>
                    /// Exposes 'grid-size' as integers. For example, grid-size="10" is read through
                    /// the Int type code as 10, and writing 10 goes back through the same code.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<int?> GridSize
                    {
                        get
                        {
                            // The getter passes XmlTypeCode.Int, and the Initialize call in the
                            // setter passes the same code, so reads and first writes convert the
                            // same way.
                            if ((this._gridSizeAttributes == null))
                                this._gridSizeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, System.Xml.Linq.XName.Get("grid-size", ""), System.Xml.Schema.XmlTypeCode.Int);

                            return this._gridSizeAttributes;
                        }
                        set
                        {
                            // A null assignment clears and drops the size list, and the next get
                            // rebuilds an empty one.
                            if ((value == null))
                            {
                                if ((this._gridSizeAttributes != null))
                                {
                                    this._gridSizeAttributes.Clear();
                                    this._gridSizeAttributes = null;
                                }
                            }
                            else
                            {
                                // With no cached size list, Initialize builds one from value and
                                // the setter returns at once.
                                if ((this._gridSizeAttributes == null))
                                {
                                    this._gridSizeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, System.Xml.Linq.XName.Get("grid-size", ""), System.Xml.Schema.XmlTypeCode.Int);
                                    return;
                                }

                                // The size list already exists, so value is copied into it.
                                XTypedServices.SetList(this._gridSizeAttributes, value);
                            }
                        }
                    }

                    /// <summary>
                    /// Grid has no child elements, so unlike the container constructors no child
                    /// order is registered here.
                    /// </summary>
                    public GridLocalType()
                    {
                    }
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            // Element name "grid" in no namespace, which must match the element a
                            // cast or typed list wraps as this type.
                            return System.Xml.Linq.XName.Get("grid", "");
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
                            return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                        }
                    }
                    /// <summary>
                    /// Leaf element, so the default content model is returned instead of a static
                    /// one.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }
        }


        /// <summary>
        /// Wraps the 'datagraph' element. Its only child kind is 'graph', exposed as a list of
        /// DatagraphGraphGGraph wrappers.
        /// </summary>
        public class DatagraphLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {

            /// <summary>
            /// Per-instance cache of the typed graph list. It is created on first use and reset to
            /// null by a null set.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<DatagraphGraphGGraph> _graphElements;

            /// <summary>
            /// Static, so one dictionary is shared by every datagraph instance. It maps the child
            /// name 'graph' to DatagraphGraphGGraph and is filled once by the static constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;

            /// <summary>
            /// Static content model built once in the static constructor and handed out by
            /// GetContentModel to every instance.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

            /// <summary>
            /// Turns a 'datagraph' XElement into its typed wrapper through the shared type manager.
            /// </summary>
            public static explicit operator Workbook.DatagraphLocalType(System.Xml.Linq.XElement xe)
            {
                return XTypedServices.ToXTypedElement<Workbook.DatagraphLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }

            /// <summary>
            /// Clones through the library service. Callers cast the XTypedElement result back to
            /// DatagraphLocalType.
            /// </summary>
            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement(this);
            }

            /// <summary>
            /// Returned as IList, so callers can add, remove and index graph children directly. The
            /// list is tied to this element, to the type manager and to the child name "graph".
            /// </summary>
            public System.Collections.Generic.IList<DatagraphGraphGGraph> Graph
            {
                get
                {
                    // Unlike the attribute lists, this element list also receives the type
                    // manager, which it uses for the DatagraphGraphGGraph items.
                    if ((this._graphElements == null))
                        this._graphElements = new FeatureFlag.XFeatureFlagTypedElementList<DatagraphGraphGGraph>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("graph", ""));

                    return this._graphElements;
                }
                set
                {
                    // A null assignment clears the graph list and drops it. A later get yields a
                    // new empty list bound to the same name.
                    if ((value == null))
                    {
                        if ((this._graphElements != null))
                        {
                            this._graphElements.Clear();
                            this._graphElements = null;
                        }
                    }
                    else
                    {
                        // The first non-null assignment goes through Initialize with the type
                        // manager and the source list, then returns.
                        if ((this._graphElements == null))
                        {
                            this._graphElements = FeatureFlag.XFeatureFlagTypedElementList<DatagraphGraphGGraph>.Initialize(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("graph", ""));
                            return;
                        }

                        // Replaces the graph children in the cached list with the items of value,
                        // keeping the same list instance.
                        XTypedServices.SetList(this._graphElements, value);
                    }
                }
            }

            /// <summary>
            /// Registers 'graph' at order index 0 for every instance. It is the only child name, so
            /// that single index is the element's whole child order.
            /// </summary>
            public DatagraphLocalType()
            {
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("graph", ""), 0);
            }
            /// <summary>
            /// Returns the static dictionary itself, so any change to it affects every datagraph
            /// instance.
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
                    return System.Xml.Linq.XName.Get("datagraph", "");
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
                    return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                }
            }

            /// <summary>
            /// The static constructor runs once before first use of the type. The dictionary must
            /// be created before BuildElementDictionary adds to it, or Add would hit a null
            /// reference. The one-time run also keeps Dictionary.Add from throwing on a second
            /// 'graph' key.
            /// </summary>
            static DatagraphLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                // The model holds one unordered-sequence item for 'graph' with false as its second
                // argument. The thumbnails model passes true for its item, so the two models
                // differ in that flag and in the child name.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("graph", ""), false)});
            }

            /// <summary>
            /// Each child name added here is matched elsewhere in this class by a content-model
            /// item, a RegisterChildElementOrder call and a typed list property. Keep all four in
            /// step when adding a child.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("graph", ""), typeof(DatagraphGraphGGraph));
            }
            /// <summary>
            /// Returns the static model built in the static constructor, so all instances share one
            /// object.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }


        /// <summary>
        /// Wraps the 'thumbnails' container. Its children are 'thumbnail' elements, each with name,
        /// width and height attributes and a text value.
        /// </summary>
        public class ThumbnailsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {

            /// <summary>
            /// Cache for the typed thumbnail list, with the same lifecycle as the graph list in
            /// DatagraphLocalType.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<ThumbnailsLocalType.ThumbnailLocalType> _thumbnailElements;

            /// <summary>
            /// Shared map from the child name 'thumbnail' to ThumbnailLocalType. It is filled once
            /// by the static constructor below.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

            /// <summary>
            /// Turns a 'thumbnails' XElement into its typed wrapper through the shared type
            /// manager.
            /// </summary>
            public static explicit operator Workbook.ThumbnailsLocalType(System.Xml.Linq.XElement xe)
            {
                return XTypedServices.ToXTypedElement<Workbook.ThumbnailsLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }

            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement(this);
            }

            /// <summary>
            /// Thumbnail children as an IList of ThumbnailLocalType. Reading it for the first time
            /// builds an empty list bound to the name "thumbnail".
            /// </summary>
            public System.Collections.Generic.IList<ThumbnailsLocalType.ThumbnailLocalType> Thumbnail
            {
                get
                {
                    if ((this._thumbnailElements == null))
                        this._thumbnailElements = new FeatureFlag.XFeatureFlagTypedElementList<ThumbnailsLocalType.ThumbnailLocalType>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("thumbnail", ""));

                    return this._thumbnailElements;
                }
                set
                {
                    // A null assignment clears and discards the thumbnail list.
                    if ((value == null))
                    {
                        if ((this._thumbnailElements != null))
                        {
                            this._thumbnailElements.Clear();
                            this._thumbnailElements = null;
                        }
                    }
                    else
                    {
                        // The first non-null assignment builds the list from value with Initialize
                        // and returns early.
                        if ((this._thumbnailElements == null))
                        {
                            this._thumbnailElements = FeatureFlag.XFeatureFlagTypedElementList<ThumbnailsLocalType.ThumbnailLocalType>.Initialize(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("thumbnail", ""));
                            return;
                        }

                        // An existing list keeps its identity and takes the items of value.
                        XTypedServices.SetList(this._thumbnailElements, value);
                    }
                }
            }

            /// <summary>
            /// Registers 'thumbnail' at order index 0, its only child name, on every new instance.
            /// </summary>
            public ThumbnailsLocalType()
            {
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("thumbnail", ""), 0);
            }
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
                    return System.Xml.Linq.XName.Get("thumbnails", "");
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
                    return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                }
            }

            /// <summary>
            /// Creates the dictionary before filling it, then builds the model. The order is
            /// required because BuildElementDictionary writes into the dictionary that the line
            /// above creates.
            /// </summary>
            static ThumbnailsLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                // The single item is 'thumbnail' with true as its second argument, where the
                // datagraph and external models pass false.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("thumbnail", ""), true)});
            }

            /// <summary>
            /// The type registered here must match the item type of the Thumbnail list,
            /// ThumbnailsLocalType.ThumbnailLocalType.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("thumbnail", ""), typeof(ThumbnailsLocalType.ThumbnailLocalType));
            }
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }

            /// <summary>
            /// One thumbnail. Its text content is TypedValue, and its name, width and height
            /// attributes are typed lists with int used for the two sizes.
            /// </summary>
            public class ThumbnailLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {

                /// <summary>
                /// Cached height list. It uses plain int, unlike the int? of grid-size.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedAttributeList<int> _heightAttributes;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;

                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private FeatureFlag.XFeatureFlagTypedAttributeList<int> _widthAttributes;

                public static explicit operator ThumbnailsLocalType.ThumbnailLocalType(System.Xml.Linq.XElement xe)
                {
                    return XTypedServices.ToXTypedElement<ThumbnailsLocalType.ThumbnailLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                }

                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement(this);
                }

                /// <summary>
                /// Reads and writes the element's text through the built-in xs:string datatype. If
                /// Untyped is null, the getter returns null without converting. Otherwise the text
                /// goes through ChangeType, so text abc reads back as "abc". The setter uses the
                /// same datatype through SetValue, so both directions share one conversion.
                /// </summary>
                public string TypedValue
                {
                    get
                    {
                        System.Xml.Linq.XElement xe = this.Untyped;
                        if ((xe == null))
                            return default(string);

                        return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string))));
                    }
                    set
                    {
                        this.SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                    }
                }

                /// <summary>
                /// Exposes 'height' as integers. For example, height="120" reads as 120 through
                /// XmlTypeCode.Int.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<int> Height
                {
                    get
                    {
                        // Lazy creation with the Int type code. The setter's Initialize call
                        // passes the same code.
                        if ((this._heightAttributes == null))
                            this._heightAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, System.Xml.Linq.XName.Get("height", ""), System.Xml.Schema.XmlTypeCode.Int);

                        return this._heightAttributes;
                    }
                    set
                    {
                        // A null assignment clears the height list and drops it.
                        if ((value == null))
                        {
                            if ((this._heightAttributes != null))
                            {
                                this._heightAttributes.Clear();
                                this._heightAttributes = null;
                            }
                        }
                        else
                        {
                            // The first non-null assignment builds the list from value and
                            // returns.
                            if ((this._heightAttributes == null))
                            {
                                this._heightAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, System.Xml.Linq.XName.Get("height", ""), System.Xml.Schema.XmlTypeCode.Int);
                                return;
                            }

                            // Later assignments replace the cached list's contents.
                            XTypedServices.SetList(this._heightAttributes, value);
                        }
                    }
                }

                /// <summary>
                /// Exposes the thumbnail's 'name' attribute as strings. It is cached in
                /// _nameAttributes and follows the same null, first-set and replace paths as
                /// Height.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                {
                    get
                    {
                        if ((this._nameAttributes == null))
                            this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);

                        return this._nameAttributes;
                    }
                    set
                    {
                        // A null assignment clears and forgets the name list.
                        if ((value == null))
                        {
                            if ((this._nameAttributes != null))
                            {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else
                        {
                            // Builds the name list from value when none is cached, skipping
                            // SetList.
                            if ((this._nameAttributes == null))
                            {
                                this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                                return;
                            }

                            XTypedServices.SetList(this._nameAttributes, value);
                        }
                    }
                }

                /// <summary>
                /// Exposes 'width' as integers. For example, width="160" reads as 160 through the
                /// Int type code.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<int> Width
                {
                    get
                    {
                        if ((this._widthAttributes == null))
                            this._widthAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, System.Xml.Linq.XName.Get("width", ""), System.Xml.Schema.XmlTypeCode.Int);

                        return this._widthAttributes;
                    }
                    set
                    {
                        // A null assignment clears and discards the width list.
                        if ((value == null))
                        {
                            if ((this._widthAttributes != null))
                            {
                                this._widthAttributes.Clear();
                                this._widthAttributes = null;
                            }
                        }
                        else
                        {
                            // The first non-null assignment seeds the width list with Initialize
                            // and returns.
                            if ((this._widthAttributes == null))
                            {
                                this._widthAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, System.Xml.Linq.XName.Get("width", ""), System.Xml.Schema.XmlTypeCode.Int);
                                return;
                            }

                            // With a list already cached, value's items are copied into it.
                            XTypedServices.SetList(this._widthAttributes, value);
                        }
                    }
                }

                /// <summary>
                /// A thumbnail has no child elements, so no child order is registered.
                /// </summary>
                public ThumbnailLocalType()
                {
                }
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // Element name "thumbnail" in no namespace. It matches the key that
                        // ThumbnailsLocalType puts in its dictionary.
                        return System.Xml.Linq.XName.Get("thumbnail", "");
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
                        return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }
                /// <summary>
                /// Leaf element, so the default content model is returned.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }


        public partial class ExternalLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {

            /// <summary>
            /// Cache for the 'shapes' children, each wrapped as ExternalLocalType.ShapesLocalType.
            /// It is null until first use and after a null set.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<ExternalLocalType.ShapesLocalType> _shapesElements;

            /// <summary>
            /// Shared map from 'shapes' to ExternalLocalType.ShapesLocalType, filled once by the
            /// static constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

            /// <summary>
            /// Turns an 'external' XElement into its typed wrapper through the shared type manager.
            /// </summary>
            public static explicit operator Workbook.ExternalLocalType(System.Xml.Linq.XElement xe)
            {
                return XTypedServices.ToXTypedElement<Workbook.ExternalLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }

            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement(this);
            }

            /// <summary>
            /// Shapes children as an IList bound to the child name "shapes" and to the shared type
            /// manager.
            /// </summary>
            public System.Collections.Generic.IList<ExternalLocalType.ShapesLocalType> Shapes
            {
                get
                {
                    if ((this._shapesElements == null))
                        this._shapesElements = new FeatureFlag.XFeatureFlagTypedElementList<ExternalLocalType.ShapesLocalType>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("shapes", ""));

                    return this._shapesElements;
                }
                set
                {
                    // A null assignment clears the shapes list and resets the cache.
                    if ((value == null))
                    {
                        if ((this._shapesElements != null))
                        {
                            this._shapesElements.Clear();
                            this._shapesElements = null;
                        }
                    }
                    else
                    {
                        // The first non-null assignment builds the list with Initialize from value
                        // and returns.
                        if ((this._shapesElements == null))
                        {
                            this._shapesElements = FeatureFlag.XFeatureFlagTypedElementList<ExternalLocalType.ShapesLocalType>.Initialize(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("shapes", ""));
                            return;
                        }

                        // Later assignments copy value's items into the cached shapes list.
                        XTypedServices.SetList(this._shapesElements, value);
                    }
                }
            }

            /// <summary>
            /// Registers 'shapes' at order index 0, its only child name, for each instance.
            /// </summary>
            public ExternalLocalType()
            {
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("shapes", ""), 0);
            }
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
                    return System.Xml.Linq.XName.Get("external", "");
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
                    return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                }
            }

            /// <summary>
            /// One-time setup: the dictionary is created, then filled, then the model is built.
            /// Reversing the first two steps would make BuildElementDictionary write into a null
            /// field.
            /// </summary>
            static ExternalLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                // One unordered-sequence item for 'shapes' with false as its second argument, the
                // same as the datagraph model.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("shapes", ""), false)});
            }

            /// <summary>
            /// Adds the single 'shapes' key. The static constructor's one-time run keeps
            /// Dictionary.Add from meeting a duplicate key.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(System.Xml.Linq.XName.Get("shapes", ""), typeof(ExternalLocalType.ShapesLocalType));
            }
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }
    }

#pragma warning restore 1591
}
