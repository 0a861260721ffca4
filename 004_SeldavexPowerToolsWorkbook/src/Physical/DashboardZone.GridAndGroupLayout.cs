/*
 * Typed XML wrappers for parts of a dashboard zone: grid children that hold proportions and nested
 * zone elements, group layouts that hold group-child-properties entries, and the fields of a zone
 * style. Each wrapper derives from XTypedElement and implements IXMetaData, reporting its element
 * name, origin, type manager and content model to the LinqToXsd services. Child element and
 * attribute values are reached through lists that are created lazily and bound to the owning
 * element. Each property setter builds, refills or drops its list, depending on whether a value
 * and a cached list exist. Per-type statics are filled once in the static constructors, the
 * dictionary before the content model, and explicit XElement casts and Clone both go through
 * XTypedServices with the same type manager.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    
    
    /// <summary>
    ///A class representing anonymous element with anonymous type derived from global::Xml.Schema.Linq.XTypedElement and implements global::Xml.Schema.Linq.IXMetaData.
    ///</summary>
    public partial class DashboardZone : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        
        public partial class GridLayoutLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            public partial class GridChildLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Caches the list that wraps proportions children of this element. It stays null
                /// until Proportions is first read or set to a non-null value, and it returns to
                /// null when Proportions is set to null.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.GridLayoutLocalType.GridChildLocalType.ProportionsLocalType> _proportionsElements;
                
                /// <summary>
                /// Caches the list for zone children and follows the same lazy rule as
                /// _proportionsElements. Its items are typed as DashboardZone, which is the outer
                /// class that all these nested wrappers live in.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone> _zoneElements;
                
                /// <summary>
                /// Shared by every GridChildLocalType instance. It maps each child element name to
                /// the wrapper type for that child and is handed out through
                /// IXMetaData.LocalElementsDictionary. It is filled exactly once by the static
                /// constructor.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                
                /// <summary>
                /// Shared description of the allowed children, returned by
                /// IXMetaData.GetContentModel. It is assigned in the static constructor after the
                /// dictionary has been filled.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Wraps an existing XElement as a GridChildLocalType through
                /// XTypedServices.ToXTypedElement. It passes the same LinqToXsdTypeManager.Instance
                /// that IXMetaData.TypeManager reports, so the cast and the metadata resolve types
                /// through one manager.
                /// </summary>
                public static explicit operator DashboardZone.GridLayoutLocalType.GridChildLocalType(global::System.Xml.Linq.XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DashboardZone.GridLayoutLocalType.GridChildLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Runs once per type, before the first instance is created or a static member is
                /// used. The dictionary must be allocated before BuildElementDictionary adds to it;
                /// otherwise the first Add hits a null reference, the type initializer fails and
                /// the class becomes unusable for the rest of the process.
                /// </summary>
                static GridChildLocalType()
                {
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    BuildElementDictionary();
                    // Builds an unordered sequence with two items, proportions and zone, each
                    // constructed with false as its second argument. These names must match the
                    // dictionary keys and the names used by the list properties, so that lookups,
                    // content rules and lists all refer to the same children.
                    contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("proportions", ""), false),
                                new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("zone", ""), false)});
                }
                
                /// <summary>
                /// The instance constructor registers a child order through
                /// RegisterChildElementOrder: proportions at index 0 and zone at index 1. The same
                /// order is used for the items in contentModel.
                /// </summary>
                public GridChildLocalType()
                    : 
                        base()
                {
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("proportions", ""), 0);
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("zone", ""), 1);
                }
                
                /// <summary>
                /// Live list of proportions children. On first access the getter creates the list,
                /// bound to this element, the shared type manager and the name proportions, and it
                /// returns that same object on later reads.
                /// </summary>
                public global::System.Collections.Generic.IList<DashboardZone.GridLayoutLocalType.GridChildLocalType.ProportionsLocalType> Proportions
                {
                    get
                    {
                        if ((this._proportionsElements == null))
                        {
                            this._proportionsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.GridLayoutLocalType.GridChildLocalType.ProportionsLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("proportions", ""));
                        }
                        return this._proportionsElements;
                    }
                    // The setter has four cases. A null value with no cached list does nothing. A
                    // null value with a cached list calls Clear and then drops the reference, so
                    // the next get builds a fresh list. A non-null value with no cached list
                    // builds one through Initialize. A non-null value with a cached list refills
                    // that same object.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._proportionsElements != null))
                            {
                                // Clear runs before the field is set to null. Dropping the
                                // reference alone would leave the list's contents untouched.
                                this._proportionsElements.Clear();
                                this._proportionsElements = null;
                            }
                        }
                        else
                        {
                            if ((this._proportionsElements == null))
                            {
                                // Initialize receives the owner, the type manager, value and the
                                // element name together, so the new list starts from the given
                                // items instead of starting empty.
                                this._proportionsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.GridLayoutLocalType.GridChildLocalType.ProportionsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("proportions", ""));
                            }
                            else
                            {
                                // The cached list object is kept and only its contents are
                                // replaced from value. A caller that already holds the list from
                                // the getter therefore sees the new items.
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._proportionsElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Live list of zone children, using the same lazy pattern as Proportions. Each
                /// item is a DashboardZone, so one grid child can carry several whole zones as its
                /// children.
                /// </summary>
                public global::System.Collections.Generic.IList<DashboardZone> Zone
                {
                    get
                    {
                        if ((this._zoneElements == null))
                        {
                            this._zoneElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("zone", ""));
                        }
                        return this._zoneElements;
                    }
                    // Mirrors the Proportions setter case for case. For example, if _zoneElements
                    // already exists and a list of two zones is assigned, the existing list object
                    // is kept and its contents become those two zones through SetList.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._zoneElements != null))
                            {
                                this._zoneElements.Clear();
                                this._zoneElements = null;
                            }
                        }
                        else
                        {
                            if ((this._zoneElements == null))
                            {
                                this._zoneElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("zone", ""));
                            }
                            else
                            {
                                // The explicit type argument DashboardZone matches the list's item
                                // type. The Proportions setter leaves the argument to inference
                                // instead; both forms call the same generic method.
                                global::Xml.Schema.Linq.XTypedServices.SetList<DashboardZone>(this._zoneElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Returns the shared static dictionary itself rather than a copy. Any change made
                /// through this property would therefore affect every GridChildLocalType instance.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Reports grid-child as the element name of this type. The dictionary keys and the
                /// content items, by contrast, name its children.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        return global::System.Xml.Linq.XName.Get("grid-child", "");
                    }
                }
                
                /// <summary>
                /// Reports the Fragment origin, the same value returned by every wrapper in this
                /// document.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Returns the singleton manager that is also used by the cast operator and by the
                /// list constructors, so all type resolution for this class goes through one
                /// instance.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Copies this element through XTypedServices.CloneXTypedElement with
                /// GridChildLocalType as the generic argument, matching the type used by the
                /// explicit cast.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DashboardZone.GridLayoutLocalType.GridChildLocalType>(this);
                }
                
                /// <summary>
                /// This is called only from the static constructor, and only once, because
                /// Dictionary.Add throws on a duplicate key. Each entry maps the named child to the
                /// typed class that wraps it.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    // Maps the name proportions to the nested ProportionsLocalType, the same item
                    // type that the Proportions list uses.
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("proportions", ""), typeof(DashboardZone.GridLayoutLocalType.GridChildLocalType.ProportionsLocalType));
                    // Maps the name zone to DashboardZone, the same item type that the Zone list
                    // uses. If the key and the list type disagreed, the two would describe the
                    // same child differently.
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("zone", ""), typeof(DashboardZone));
                }

                /// <summary>
                /// Returns the model built in the static constructor. Once the type has been
                /// initialized, that assignment has always happened, so the result is not null.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                
                public partial class ProportionsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    
                    /// <summary>
                    /// Caches the bottom attribute list, typed decimal, and Bottom creates it
                    /// lazily. The left, right and top caches below follow the same rule, each with
                    /// its own attribute name.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> _bottomAttributes;
                    
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> _leftAttributes;
                    
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> _rightAttributes;
                    
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> _topAttributes;
                    
                    /// <summary>
                    /// Wraps an XElement as ProportionsLocalType through
                    /// XTypedServices.ToXTypedElement, using the same shared type manager as the
                    /// outer class.
                    /// </summary>
                    public static explicit operator DashboardZone.GridLayoutLocalType.GridChildLocalType.ProportionsLocalType(global::System.Xml.Linq.XElement xe)
                    {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DashboardZone.GridLayoutLocalType.GridChildLocalType.ProportionsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// The constructor registers no child order. Every member shown for this type
                    /// is an attribute list, which matches the default content model returned
                    /// below.
                    /// </summary>
                    public ProportionsLocalType()
                        : 
                            base()
                    {
                    }
                    
                    /// <summary>
                    /// Attribute list for bottom. On first access the getter builds it with the
                    /// owner, the attribute name and XmlTypeCode.Decimal, which matches the decimal
                    /// item type. Unlike the element lists, this property exposes the concrete list
                    /// type rather than IList.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> Bottom
                    {
                        get
                        {
                            if ((this._bottomAttributes == null))
                            {
                                this._bottomAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>(this, global::System.Xml.Linq.XName.Get("bottom", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                            }
                            return this._bottomAttributes;
                        }
                        // Follows the same four cases as the element list setters. Here Initialize
                        // takes no type manager, and SetList is typed on
                        // XFeatureFlagTypedAttribute<decimal>, the item type of this list.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._bottomAttributes != null))
                                {
                                    // Clears the existing bottom values before the cache is
                                    // dropped. The next read of Bottom then builds a new,
                                    // empty-bound list for the same attribute name.
                                    this._bottomAttributes.Clear();
                                    this._bottomAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._bottomAttributes == null))
                                {
                                    this._bottomAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>.Initialize(this, value, global::System.Xml.Linq.XName.Get("bottom", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<decimal>>(this._bottomAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Attribute list for left, following the Bottom pattern with its own cache and
                    /// attribute name.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> Left
                    {
                        get
                        {
                            if ((this._leftAttributes == null))
                            {
                                this._leftAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>(this, global::System.Xml.Linq.XName.Get("left", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                            }
                            return this._leftAttributes;
                        }
                        // Setting Left to null clears and drops only the left list. Bottom, right
                        // and top keep their cached lists.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._leftAttributes != null))
                                {
                                    this._leftAttributes.Clear();
                                    this._leftAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._leftAttributes == null))
                                {
                                    this._leftAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>.Initialize(this, value, global::System.Xml.Linq.XName.Get("left", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<decimal>>(this._leftAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Attribute list for right, again following the Bottom pattern with
                    /// XmlTypeCode.Decimal.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> Right
                    {
                        get
                        {
                            if ((this._rightAttributes == null))
                            {
                                this._rightAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>(this, global::System.Xml.Linq.XName.Get("right", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                            }
                            return this._rightAttributes;
                        }
                        // A non-null value replaces the right values in place when a list already
                        // exists, or builds the list from value when none exists yet.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._rightAttributes != null))
                                {
                                    this._rightAttributes.Clear();
                                    this._rightAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._rightAttributes == null))
                                {
                                    this._rightAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>.Initialize(this, value, global::System.Xml.Linq.XName.Get("right", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<decimal>>(this._rightAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Attribute list for top. Because the four sides are kept as separate lists,
                    /// each side can be set, refilled or cleared on its own.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> Top
                    {
                        get
                        {
                            if ((this._topAttributes == null))
                            {
                                this._topAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>(this, global::System.Xml.Linq.XName.Get("top", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                            }
                            return this._topAttributes;
                        }
                        // Mirrors the setters of the other three sides. The name top must match
                        // the name used in the getter, or the getter and setter would bind to
                        // different attributes.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._topAttributes != null))
                                {
                                    this._topAttributes.Clear();
                                    this._topAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._topAttributes == null))
                                {
                                    this._topAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>.Initialize(this, value, global::System.Xml.Linq.XName.Get("top", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<decimal>>(this._topAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Reports proportions, the same name the grid child uses as both the
                    /// dictionary key and the content item for this type.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            return global::System.Xml.Linq.XName.Get("proportions", "");
                        }
                    }
                    
                    /// <summary>
                    /// Reports the Fragment origin, as the outer grid child does.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Returns the shared type manager, the same one used by the explicit cast
                    /// above.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Copies this element with ProportionsLocalType as the generic argument of
                    /// CloneXTypedElement.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DashboardZone.GridLayoutLocalType.GridChildLocalType.ProportionsLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Returns ContentModelEntity.Default instead of a built model. The constructor
                    /// registers no child elements for this type.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }
        }
        
        public partial class GroupLayoutLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            /// Caches the list of group-child-properties children. It is created lazily by
            /// GroupChildProperties and reset to null when that property is set to null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.GroupLayoutLocalType.GroupChildPropertiesLocalType> _groupChildPropertiesElements;
            
            /// <summary>
            /// Per-type map from child element name to wrapper type, filled once in the static
            /// constructor. Static fields belong to each class separately, so this map is not
            /// shared with the grid child's map.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;

            /// <summary>
            /// Content model for group layouts, assigned in the static constructor after the
            /// dictionary has been filled.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Wraps an XElement as GroupLayoutLocalType through XTypedServices.ToXTypedElement,
            /// using the shared type manager.
            /// </summary>
            public static explicit operator DashboardZone.GroupLayoutLocalType(global::System.Xml.Linq.XElement xe)
            {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DashboardZone.GroupLayoutLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Uses the same order as GridChildLocalType: allocate the dictionary, fill it, then
            /// build the model. Reversing the first two steps would make the initializer fail with
            /// a null reference.
            /// </summary>
            static GroupLayoutLocalType()
            {
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // The model holds a single unordered item, group-child-properties, constructed
                // with true as its second argument, whereas the grid-child items use false.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("group-child-properties", ""), true)});
            }
            
            /// <summary>
            /// Registers group-child-properties at index 0, which is the only child order this type
            /// records.
            /// </summary>
            public GroupLayoutLocalType()
                : 
                    base()
            {
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("group-child-properties", ""), 0);
            }
            
            /// <summary>
            /// Live list of group-child-properties children. The first read creates it, bound to
            /// this element, the type manager and the element name, and later reads return that
            /// same object.
            /// </summary>
            public global::System.Collections.Generic.IList<DashboardZone.GroupLayoutLocalType.GroupChildPropertiesLocalType> GroupChildProperties
            {
                get
                {
                    if ((this._groupChildPropertiesElements == null))
                    {
                        this._groupChildPropertiesElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.GroupLayoutLocalType.GroupChildPropertiesLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("group-child-properties", ""));
                    }
                    return this._groupChildPropertiesElements;
                }
                // Uses the same four cases as the grid child setters. For example, assigning null
                // when no list is cached does nothing, while assigning null when a list is cached
                // clears it and sets the field back to null.
                set
                {
                    if ((value == null))
                    {
                        if ((this._groupChildPropertiesElements != null))
                        {
                            this._groupChildPropertiesElements.Clear();
                            this._groupChildPropertiesElements = null;
                        }
                    }
                    else
                    {
                        if ((this._groupChildPropertiesElements == null))
                        {
                            this._groupChildPropertiesElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.GroupLayoutLocalType.GroupChildPropertiesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("group-child-properties", ""));
                        }
                        else
                        {
                            // Refills the existing list in place, so references obtained earlier
                            // from the getter stay current.
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._groupChildPropertiesElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns the shared static dictionary itself, not a copy.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Reports group-layout as this element's name. Its only child is named
            /// group-child-properties.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    return global::System.Xml.Linq.XName.Get("group-layout", "");
                }
            }
            
            /// <summary>
            /// Reports the Fragment origin, the same value as the other wrappers.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Returns the shared singleton type manager.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Copies this element with GroupLayoutLocalType as the generic argument of
            /// CloneXTypedElement.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DashboardZone.GroupLayoutLocalType>(this);
            }
            
            /// <summary>
            /// Adds one entry, group-child-properties mapped to GroupChildPropertiesLocalType. It
            /// depends on the static constructor having already allocated the dictionary, and a
            /// second call would throw because the key would already be present.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("group-child-properties", ""), typeof(DashboardZone.GroupLayoutLocalType.GroupChildPropertiesLocalType));
            }
            
            /// <summary>
            /// Returns the single-item model built in the static constructor.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            
            public partial class GroupChildPropertiesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                
                /// <summary>
                /// Caches the bottom attribute list, typed decimal and created lazily by Bottom.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> _bottomAttributes;
                
                /// <summary>
                /// Caches the child-id attribute list. It is the only list in this file typed int
                /// rather than decimal.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> _childIdAttributes;
                
                /// <summary>
                /// Caches the left attribute list, typed decimal.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> _leftAttributes;
                
                /// <summary>
                /// Caches the right attribute list, typed decimal.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> _rightAttributes;
                
                /// <summary>
                /// Caches the top attribute list, typed decimal.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> _topAttributes;
                
                /// <summary>
                /// Wraps an XElement as GroupChildPropertiesLocalType through the shared type
                /// manager.
                /// </summary>
                public static explicit operator DashboardZone.GroupLayoutLocalType.GroupChildPropertiesLocalType(global::System.Xml.Linq.XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DashboardZone.GroupLayoutLocalType.GroupChildPropertiesLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Registers no child order, since every member shown for this type is an attribute
                /// list.
                /// </summary>
                public GroupChildPropertiesLocalType()
                    : 
                        base()
                {
                }
                
                /// <summary>
                /// Attribute list for bottom, built lazily with XmlTypeCode.Decimal in the same way
                /// as the proportions sides in the grid child.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> Bottom
                {
                    get
                    {
                        if ((this._bottomAttributes == null))
                        {
                            this._bottomAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>(this, global::System.Xml.Linq.XName.Get("bottom", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                        }
                        return this._bottomAttributes;
                    }
                    // Same four-case setter as ProportionsLocalType.Bottom, applied to this
                    // element's own bottom attribute.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._bottomAttributes != null))
                            {
                                this._bottomAttributes.Clear();
                                this._bottomAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._bottomAttributes == null))
                            {
                                this._bottomAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>.Initialize(this, value, global::System.Xml.Linq.XName.Get("bottom", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<decimal>>(this._bottomAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Attribute list for child-id, built with XmlTypeCode.Int to match the int item
                /// type. If one of the two changes, the other must change with it.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> ChildId
                {
                    get
                    {
                        if ((this._childIdAttributes == null))
                        {
                            this._childIdAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, global::System.Xml.Linq.XName.Get("child-id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._childIdAttributes;
                    }
                    // The setter follows the same four cases. Here both Initialize and the SetList
                    // type argument XFeatureFlagTypedAttribute<int> use int, so the type code, the
                    // list type and the item type all agree.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._childIdAttributes != null))
                            {
                                this._childIdAttributes.Clear();
                                this._childIdAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._childIdAttributes == null))
                            {
                                this._childIdAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, global::System.Xml.Linq.XName.Get("child-id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<int>>(this._childIdAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Attribute list for left, typed decimal, following the Bottom pattern.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> Left
                {
                    get
                    {
                        if ((this._leftAttributes == null))
                        {
                            this._leftAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>(this, global::System.Xml.Linq.XName.Get("left", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                        }
                        return this._leftAttributes;
                    }
                    // Setting Left to null clears and drops only the left list. The other
                    // attribute lists keep their caches.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._leftAttributes != null))
                            {
                                this._leftAttributes.Clear();
                                this._leftAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._leftAttributes == null))
                            {
                                this._leftAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>.Initialize(this, value, global::System.Xml.Linq.XName.Get("left", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<decimal>>(this._leftAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Attribute list for right, typed decimal, following the Bottom pattern.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> Right
                {
                    get
                    {
                        if ((this._rightAttributes == null))
                        {
                            this._rightAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>(this, global::System.Xml.Linq.XName.Get("right", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                        }
                        return this._rightAttributes;
                    }
                    // A non-null value builds the right list from value when none is cached, and
                    // otherwise replaces its contents through SetList.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._rightAttributes != null))
                            {
                                this._rightAttributes.Clear();
                                this._rightAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._rightAttributes == null))
                            {
                                this._rightAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>.Initialize(this, value, global::System.Xml.Linq.XName.Get("right", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<decimal>>(this._rightAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Attribute list for top, typed decimal, following the Bottom pattern.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal> Top
                {
                    get
                    {
                        if ((this._topAttributes == null))
                        {
                            this._topAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>(this, global::System.Xml.Linq.XName.Get("top", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                        }
                        return this._topAttributes;
                    }
                    // Mirrors the other side setters. The attribute name top must match the name
                    // used in the getter.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._topAttributes != null))
                            {
                                this._topAttributes.Clear();
                                this._topAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._topAttributes == null))
                            {
                                this._topAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<decimal>.Initialize(this, value, global::System.Xml.Linq.XName.Get("top", ""), global::System.Xml.Schema.XmlTypeCode.Decimal);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<decimal>>(this._topAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Reports group-child-properties, which matches the key and the content item
                /// registered by GroupLayoutLocalType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        return global::System.Xml.Linq.XName.Get("group-child-properties", "");
                    }
                }
                
                /// <summary>
                /// Reports the Fragment origin, as the other wrappers do.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Returns the shared singleton type manager.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Copies this element with GroupChildPropertiesLocalType as the generic argument
                /// of CloneXTypedElement.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DashboardZone.GroupLayoutLocalType.GroupChildPropertiesLocalType>(this);
                }
                
                /// <summary>
                /// Returns ContentModelEntity.Default. No child element is registered for this type
                /// in its constructor.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
        
        
        public partial class ZoneStyleLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            /// Caches the list of format children, wrapped as FormatLocalType, for the zone style.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone.ZoneStyleLocalType.FormatLocalType> _formatElements;
            
            /// <summary>
            /// Per-type name-to-wrapper map for the zone style, separate from the maps of the grid
            /// child and the group layout.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            /// <summary>
            /// Per-type content model for the zone style, declared alongside its dictionary in the
            /// same way as in the other wrappers.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        }
    }
}
