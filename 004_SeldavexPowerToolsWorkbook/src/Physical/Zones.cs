/*
 * Maps a "zones" XML element and its nested "anchored-zones" and "anchoring-properties" children
 * onto typed .NET objects through the Xml.Schema.Linq (LINQ to XSD) typed-element model. Each of
 * the three classes keeps a static name-to-type dictionary and a static content model. Both are
 * filled once in the class's static constructor and handed to the library through explicit
 * IXMetaData members. Each instance constructor registers the order of its child element names.
 * Child elements and attributes are exposed as list wrappers that are created on first get and
 * cached in private fields; setters create, refill or drop that cache. Reading starts from an
 * XElement cast through the explicit operators, which bind it with the shared
 * LinqToXsdTypeManager.Instance.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    
    
    /// <summary>
    /// Typed view of a "zones" element. Its "zone" children are typed as DashboardZone and its
    /// "anchored-zones" children as the nested AnchoredZonesLocalType. The "is-pixels" and
    /// "use-insets" attributes are read with the XML Boolean type code. It inherits XTypedElement
    /// for the element binding and implements IXMetaData so the library can look up its schema
    /// name, child types and content model.
    /// </summary>
    public class Zones : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        /// <summary>
        /// Cache for the wrapper returned by Zone. It stays null until the first get or a non-null
        /// set, and goes back to null when Zone is set to null. The other three instance fields
        /// below follow the same lifecycle for their own properties.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone> _zoneElements;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnchoredZonesLocalType> _anchoredZonesElements;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _isPixelsAttributes;
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _useInsetsAttributes;

        /// <summary>
        /// Shared by every Zones instance, this maps each child element name in the empty namespace
        /// to the .NET type used for it. It is filled once by BuildElementDictionary from the
        /// static constructor. The field initializer runs before the static constructor body, so
        /// the Add calls there find an existing, empty dictionary.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
        /// <summary>
        /// Shared by all instances; assigned once in the static constructor and returned as-is by
        /// GetContentModel.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

        /// <summary>
        /// Lets callers write (Zones)element. The work goes through XTypedServices.ToXTypedElement
        /// with the same type manager the properties and metadata use, so typing is consistent
        /// across all three entry points.
        /// </summary>
        public static explicit operator Zones(global::System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Zones>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Runs once, before the first use of Zones, and fills the dictionary before the content
        /// model. If BuildElementDictionary threw, for instance because a name were added twice
        /// (Dictionary.Add rejects duplicate keys), the type would fail to initialize. Every later
        /// use of Zones would then throw TypeInitializationException.
        /// </summary>
        static Zones() {
            BuildElementDictionary();
            // Lists the two child names as items of an unordered sequence, so the model itself
            // fixes no order between them. The boolean passed is true for zone and false for
            // anchored-zones.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("zone", ""), true),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("anchored-zones", ""), false)});
        }

        /// <summary>
        /// Registers zone at position 0 and anchored-zones at position 1 on each new instance.
        /// Children added through the properties are then placed with zone elements ahead of
        /// anchored-zones elements, whatever order they were added in.
        /// </summary>
        public Zones() {
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("zone", ""), 0);
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("anchored-zones", ""), 1);
        }

        /// <summary>
        /// The first get builds a wrapper over this element's "zone" children with the shared type
        /// manager and caches it. Every later get returns that same object, so changes made through
        /// one reference are seen through any other reference obtained from this getter.
        /// </summary>
        public global::System.Collections.Generic.IList<DashboardZone> Zone {
            get {
                if ((this._zoneElements == null)) {
                    this._zoneElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("zone", ""));
                }
                return this._zoneElements;
            }
            // Three cases. Null: if a wrapper is cached it is cleared and the cache dropped, so
            // the next get builds a new one; with nothing cached, nothing happens. Non-null with
            // no cache: a wrapper is created from the value through Initialize. Non-null with a
            // cache: the cached wrapper keeps its identity and SetList copies value into it.
            // Example: get Zone (caches A), then assign a two-item list; A is kept and holds those
            // two items.
            set {
                if ((value == null)) {
                    if ((this._zoneElements != null)) {
                        this._zoneElements.Clear();
                        this._zoneElements = null;
                    }
                }
                else {
                    if ((this._zoneElements == null)) {
                        this._zoneElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("zone", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._zoneElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy-cache pattern as Zone, applied to "anchored-zones" children, each typed as the
        /// nested AnchoredZonesLocalType.
        /// </summary>
        public global::System.Collections.Generic.IList<AnchoredZonesLocalType> AnchoredZones {
            get {
                if ((this._anchoredZonesElements == null)) {
                    this._anchoredZonesElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnchoredZonesLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("anchored-zones", ""));
                }
                return this._anchoredZonesElements;
            }
            // Same three-way logic as the Zone setter. Null clears and drops any cached wrapper;
            // the first non-null value goes through Initialize; later non-null values are copied
            // into the cached wrapper by SetList.
            set {
                if ((value == null)) {
                    if ((this._anchoredZonesElements != null)) {
                        this._anchoredZonesElements.Clear();
                        this._anchoredZonesElements = null;
                    }
                }
                else {
                    if ((this._anchoredZonesElements == null)) {
                        this._anchoredZonesElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnchoredZonesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("anchored-zones", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._anchoredZonesElements, value);
                    }
                }
            }
        }

        /// <summary>
        /// Exposes the "is-pixels" attribute through an attribute list wrapper of bool?, read with
        /// XmlTypeCode.Boolean. Unlike the element lists, this wrapper is built from only this
        /// element, the attribute name and the type code, with no type manager.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> IsPixels {
            get {
                if ((this._isPixelsAttributes == null)) {
                    this._isPixelsAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, global::System.Xml.Linq.XName.Get("is-pixels", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._isPixelsAttributes;
            }
            // Null drops the cached wrapper after calling Clear on it. A non-null value either
            // seeds a new wrapper through Initialize or is copied by SetList into the cached one,
            // which stays the same object for anyone already holding it.
            set {
                if ((value == null)) {
                    if ((this._isPixelsAttributes != null)) {
                        this._isPixelsAttributes.Clear();
                        this._isPixelsAttributes = null;
                    }
                }
                else {
                    if ((this._isPixelsAttributes == null)) {
                        this._isPixelsAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("is-pixels", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._isPixelsAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors IsPixels for the "use-insets" attribute, with the same Boolean type code and the
        /// same caching and setter rules.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> UseInsets {
            get {
                if ((this._useInsetsAttributes == null)) {
                    this._useInsetsAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, global::System.Xml.Linq.XName.Get("use-insets", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._useInsetsAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._useInsetsAttributes != null)) {
                        this._useInsetsAttributes.Clear();
                        this._useInsetsAttributes = null;
                    }
                }
                else {
                    if ((this._useInsetsAttributes == null)) {
                        this._useInsetsAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("use-insets", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._useInsetsAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The IXMetaData members are implemented explicitly, so they are reachable only through an
        /// IXMetaData reference. This one hands out the static dictionary itself, not a copy, so a
        /// change made through it would affect every Zones instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }

        /// <summary>
        /// Reports "zones" in the empty namespace, the same name the class wraps.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return global::System.Xml.Linq.XName.Get("zones", "");
            }
        }

        /// <summary>
        /// Tells the library this type comes from a schema fragment (SchemaOrigin.Fragment); the
        /// two nested types report the same.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }

        /// <summary>
        /// Returns the same singleton used by the cast operator and the element list wrappers, so
        /// metadata lookups and property access resolve types the same way.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>Create a deep copy of this element.</summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            // The result is declared as XTypedElement, so callers cast it back to Zones; the type
            // argument makes the copy a Zones.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<Zones>(this);
        }

        /// <summary>
        /// Called only from the static constructor. Each name may appear once, since a repeated Add
        /// would throw during type initialization. The zone entry maps to DashboardZone itself.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("zone", ""), typeof(DashboardZone));
            // Here anchored-zones maps to its element wrapper type, as zone maps to the single element
            // type. Lookups through LocalElementsDictionary return whichever type is stored, so
            // changing either entry changes how that child is typed.
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("anchored-zones", ""), typeof(AnchoredZonesLocalType));
        }
        
        /// <summary>
        /// Returns the same static instance on every call; nothing rebuilds it per instance.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        /// Typed view of one "anchored-zones" element. Its only child name is
        /// "anchoring-properties", exposed as a list of the nested AnchoringPropertiesLocalType. It
        /// has no attributes and keeps its own static dictionary and content model, separate from
        /// those of Zones.
        /// </summary>
        public class AnchoredZonesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Cached wrapper for AnchoringProperties. It is null until the first get or a non-null
            /// set, and goes back to null when that property is set to null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnchoringPropertiesLocalType> _anchoringPropertiesElements;

            /// <summary>
            /// This nested type's own dictionary. After BuildElementDictionary runs it holds one
            /// entry: anchoring-properties mapped to AnchoringPropertiesLocalType.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

            /// <summary>
            /// Casts an "anchored-zones" XElement to this type with the same shared type manager
            /// Zones uses.
            /// </summary>
            public static explicit operator AnchoredZonesLocalType(global::System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AnchoredZonesLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            /// <summary>
            /// Builds the one-entry dictionary first, then a content model whose single item is
            /// anchoring-properties, passed true as zone is in Zones.
            /// </summary>
            static AnchoredZonesLocalType() {
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("anchoring-properties", ""), true)});
            }

            /// <summary>
            /// Registers anchoring-properties at position 0; with a single child name there is
            /// nothing else to order it against.
            /// </summary>
            public AnchoredZonesLocalType() {
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("anchoring-properties", ""), 0);
            }
            
            /// <summary>
            /// The first get wraps the "anchoring-properties" children and caches the wrapper;
            /// repeated gets return that same object.
            /// </summary>
            public global::System.Collections.Generic.IList<AnchoringPropertiesLocalType> AnchoringProperties {
                get {
                    if ((this._anchoringPropertiesElements == null)) {
                        this._anchoringPropertiesElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnchoringPropertiesLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("anchoring-properties", ""));
                    }
                    return this._anchoringPropertiesElements;
                }
                // Null clears and forgets the cached wrapper, or does nothing if none exists. A
                // non-null value seeds a new wrapper through Initialize the first time; after
                // that, SetList copies it into the cached wrapper.
                set {
                    if ((value == null)) {
                        if ((this._anchoringPropertiesElements != null)) {
                            this._anchoringPropertiesElements.Clear();
                            this._anchoringPropertiesElements = null;
                        }
                    }
                    else {
                        if ((this._anchoringPropertiesElements == null)) {
                            this._anchoringPropertiesElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnchoringPropertiesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("anchoring-properties", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._anchoringPropertiesElements, value);
                        }
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }

            /// <summary>
            /// Reports "anchored-zones", the same name Zones uses as a key in its dictionary and
            /// content model for this type.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("anchored-zones", "");
                }
            }

            /// <summary>
            /// Fragment origin, as for Zones.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }

            /// <summary>
            /// Same singleton type manager as the outer class.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            /// <summary>Create a deep copy of this element.</summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // The type argument keeps the copy typed as this nested class rather than as
                // Zones.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AnchoredZonesLocalType>(this);
            }

            /// <summary>
            /// Single Add. A second entry for the same name would throw while the type initializes.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("anchoring-properties", ""), typeof(AnchoringPropertiesLocalType));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }


            /// <summary>
            /// Typed view of one "anchoring-properties" element. Its "horizontal-rules" and
            /// "vertical-rules" children are both typed as
            /// FlexibleLayoutRootDimensionAnchoringRulesCT. The integer attributes
            /// "anchored-to-zoneid" and "zone-id" are read with XmlTypeCode.Int.
            /// </summary>
            public class AnchoringPropertiesLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Cached wrappers for the two rule lists. Both share one element type and differ
                /// only in the XML name they are bound to, so swapping the names in a getter or
                /// setter would swap horizontal and vertical rules with no type error.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlexibleLayoutRootDimensionAnchoringRulesCT> _horizontalRulesElements;
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlexibleLayoutRootDimensionAnchoringRulesCT> _verticalRulesElements;
                /// <summary>
                /// Cached wrappers for the two int attributes, with the same null-until-used and
                /// reset-on-null rules as the element caches.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> _anchoredToZoneIdAttributes;
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> _zoneIdAttributes;

                /// <summary>
                /// This type's own dictionary; after the static constructor it holds the two rule
                /// names.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                public static explicit operator AnchoringPropertiesLocalType(global::System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AnchoringPropertiesLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Builds the two-entry dictionary, then a content model listing horizontal-rules
                /// and vertical-rules as unordered items. Both are passed false, as anchored-zones
                /// is in Zones.
                /// </summary>
                static AnchoringPropertiesLocalType() {
                    BuildElementDictionary();
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("horizontal-rules", ""), false),
                                new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("vertical-rules", ""), false)});
                }

                /// <summary>
                /// Places horizontal-rules children (position 0) ahead of vertical-rules children
                /// (position 1) when they are added through the properties.
                /// </summary>
                public AnchoringPropertiesLocalType() {
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("horizontal-rules", ""), 0);
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("vertical-rules", ""), 1);
                }
                
                /// <summary>
                /// The first get wraps the "horizontal-rules" children with the shared type manager
                /// and caches the wrapper for later gets.
                /// </summary>
                public global::System.Collections.Generic.IList<FlexibleLayoutRootDimensionAnchoringRulesCT> HorizontalRules {
                    get {
                        if ((this._horizontalRulesElements == null)) {
                            this._horizontalRulesElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlexibleLayoutRootDimensionAnchoringRulesCT>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("horizontal-rules", ""));
                        }
                        return this._horizontalRulesElements;
                    }
                    // Null clears and drops the cache; a first non-null value goes through
                    // Initialize; later ones are copied into the cached wrapper by SetList.
                    set {
                        if ((value == null)) {
                            if ((this._horizontalRulesElements != null)) {
                                this._horizontalRulesElements.Clear();
                                this._horizontalRulesElements = null;
                            }
                        }
                        else {
                            if ((this._horizontalRulesElements == null)) {
                                this._horizontalRulesElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlexibleLayoutRootDimensionAnchoringRulesCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("horizontal-rules", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._horizontalRulesElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Same pattern as HorizontalRules, bound to the "vertical-rules" name instead.
                /// </summary>
                public global::System.Collections.Generic.IList<FlexibleLayoutRootDimensionAnchoringRulesCT> VerticalRules {
                    get {
                        if ((this._verticalRulesElements == null)) {
                            this._verticalRulesElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlexibleLayoutRootDimensionAnchoringRulesCT>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("vertical-rules", ""));
                        }
                        return this._verticalRulesElements;
                    }
                    // Same three-way setter logic as HorizontalRules, acting only on the
                    // vertical-rules cache.
                    set {
                        if ((value == null)) {
                            if ((this._verticalRulesElements != null)) {
                                this._verticalRulesElements.Clear();
                                this._verticalRulesElements = null;
                            }
                        }
                        else {
                            if ((this._verticalRulesElements == null)) {
                                this._verticalRulesElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FlexibleLayoutRootDimensionAnchoringRulesCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("vertical-rules", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._verticalRulesElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Exposes "anchored-to-zoneid" as int values read with XmlTypeCode.Int. The
                /// wrapper is built from this element, the attribute name and the type code,
                /// without the type manager.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> AnchoredToZoneId {
                    get {
                        if ((this._anchoredToZoneIdAttributes == null)) {
                            this._anchoredToZoneIdAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, global::System.Xml.Linq.XName.Get("anchored-to-zoneid", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._anchoredToZoneIdAttributes;
                    }
                    // The value type here is int, not a nullable type as in IsPixels and
                    // UseInsets. Null is still handled at the level of the whole list: it clears
                    // and drops the cached wrapper.
                    set {
                        if ((value == null)) {
                            if ((this._anchoredToZoneIdAttributes != null)) {
                                this._anchoredToZoneIdAttributes.Clear();
                                this._anchoredToZoneIdAttributes = null;
                            }
                        }
                        else {
                            if ((this._anchoredToZoneIdAttributes == null)) {
                                this._anchoredToZoneIdAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, global::System.Xml.Linq.XName.Get("anchored-to-zoneid", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._anchoredToZoneIdAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Same attribute wrapper pattern as AnchoredToZoneId, bound to the "zone-id" name.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> ZoneId {
                    get {
                        if ((this._zoneIdAttributes == null)) {
                            this._zoneIdAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, global::System.Xml.Linq.XName.Get("zone-id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._zoneIdAttributes;
                    }
                    // Null clears and drops the cache; otherwise Initialize seeds a new wrapper or
                    // SetList refills the cached one.
                    set {
                        if ((value == null)) {
                            if ((this._zoneIdAttributes != null)) {
                                this._zoneIdAttributes.Clear();
                                this._zoneIdAttributes = null;
                            }
                        }
                        else {
                            if ((this._zoneIdAttributes == null)) {
                                this._zoneIdAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, global::System.Xml.Linq.XName.Get("zone-id", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._zoneIdAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Hands out the static dictionary itself, shared by every instance of this type.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }

                /// <summary>
                /// Reports "anchoring-properties", matching the key AnchoredZonesLocalType stores
                /// for this type.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return global::System.Xml.Linq.XName.Get("anchoring-properties", "");
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                /// <summary>Create a deep copy of this element.</summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    // The type argument keeps the copy typed as AnchoringPropertiesLocalType.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AnchoringPropertiesLocalType>(this);
                }

                /// <summary>
                /// Both keys map to IList&lt;FlexibleLayoutRootDimensionAnchoringRulesCT&gt; rather
                /// than to the element type itself, so a lookup by either name yields that list
                /// type. The two entries carry the same type, so only the name tells horizontal
                /// from vertical rules.
                /// </summary>
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("horizontal-rules", ""), typeof(global::System.Collections.Generic.IList<FlexibleLayoutRootDimensionAnchoringRulesCT>));
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("vertical-rules", ""), typeof(global::System.Collections.Generic.IList<FlexibleLayoutRootDimensionAnchoringRulesCT>));
                }
                
                /// <summary>
                /// Returns the content model built once in this type's static constructor.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }
            }
        }
    }
}
