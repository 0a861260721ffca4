/*
 * Wraps the XML layout elements of a dashboard zone in typed classes. These are grid-layout with
 * its grid-child list, the children of stack-layout (direction and stack-child), and the four
 * child kinds of stack-child (automatic, fixed-size, proportional-ratio and zone). Each class can
 * be made from an existing XElement by an explicit cast. Its list properties create element or
 * attribute lists bound to that element the first time they are read. Container classes build one
 * static name-to-type dictionary and one content model the first time the class is used. Every
 * class reports the same LinqToXsdTypeManager.Instance through IXMetaData, so casting, list
 * creation and metadata lookups resolve types through one manager.
 */
#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// Strongly-typed representation of the element type named 'zone'.
    /// </summary>
    public partial class DashboardZone : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Strongly-typed representation of the local type of the element named 'grid-layout'.
        /// </summary>
        public partial class GridLayoutLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Cached list for the grid-child children. It stays null until GridChild is read or
            /// given a non-null value, and setting GridChild to null returns it to null.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<GridChildLocalType> _gridChildElements;
            
            /// <summary>
            /// Shared by every GridLayoutLocalType instance. It maps each allowed child XName to
            /// the wrapper type for that child, is filled once by the static constructor, and is
            /// handed out as-is through IXMetaData.LocalElementsDictionary.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            
            /// <summary>
            /// Built once in the static constructor and returned unchanged by every call to
            /// IXMetaData.GetContentModel on any instance.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Lets callers write (GridLayoutLocalType)someXElement. XTypedServices does the
            /// conversion, using the same type manager that the IXMetaData.TypeManager property
            /// reports.
            /// </summary>
            public static explicit operator GridLayoutLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<GridLayoutLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs once per AppDomain before the first use of the class. The steps must stay in
            /// this order: the dictionary is created, then filled, then the content model is built.
            /// </summary>
            static GridLayoutLocalType() {
                // The dictionary must exist before BuildElementDictionary runs, because that
                // method calls Add on it. Dictionary.Add throws on a repeated key, so each child
                // name can be listed only once.
                localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                // The model has a single item, grid-child, built with the flag set to true. The
                // four stack-child items below all pass false for the same flag.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("grid-child", ""), true)});
            }
            
            /// <summary>
            /// Registers grid-child at position 0. It is the only child name this type knows, and
            /// it uses the same XName as the dictionary entry and the content model item.
            /// </summary>
            public GridLayoutLocalType() {
                this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("grid-child", ""), 0); //grid-child
            }
            
            /// <summary>
            /// The returned list works on the grid-child children of this element. Callers add,
            /// remove or read GridChildLocalType items through it instead of handling XElements
            /// directly.
            /// </summary>
            public System.Collections.Generic.IList<GridChildLocalType> GridChild {
                get {
                    // The list is made the first time GridChild is read. Later reads return that
                    // same object, so a reference a caller keeps stays valid until the setter
                    // replaces the cache or clears it.
                    if ((this._gridChildElements == null)) {
                        this._gridChildElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<GridChildLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("grid-child", ""));
                    }
                    return this._gridChildElements;
                }
                // The setter has three cases: null clears and drops the cache, the first non-null
                // value builds the cache, and any later non-null value refills the existing cache.
                set {
                    // Assigning null calls Clear on the cached list and then forgets it, so the
                    // next read creates a new list object. If no list was ever made, assigning
                    // null does nothing.
                    if ((value == null)) {
                        if ((this._gridChildElements != null)) {
                            this._gridChildElements.Clear();
                            this._gridChildElements = null;
                        }
                    }
                    else {
                        // With no cached list yet, Initialize builds one from the assigned items,
                        // bound to this element and to the name grid-child.
                        if ((this._gridChildElements == null)) {
                            this._gridChildElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<GridChildLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("grid-child", ""));
                        }
                        else {
                            // When a list is already cached, SetList refills that same list object
                            // with the assigned items instead of swapping in a new one, so earlier
                            // references to GridChild still point at the live list.
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._gridChildElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns the static dictionary itself, not a copy, so every instance shares it. A
            /// change made through one instance would be seen by all of them.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// The name has an empty namespace, like every child name registered in this class, so
            /// grid-layout and grid-child are matched as unqualified XML names.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return System.Xml.Linq.XName.Get("grid-layout", "");
                }
            }
            
            /// <summary>
            /// Every class here reports SchemaOrigin.Fragment.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Returns the same singleton that the explicit operator and the GridChild list are
            /// given, so every type lookup for this element goes through one manager.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Returns the copy as the base XTypedElement type, so callers need to cast it back to
            /// GridLayoutLocalType to reach GridChild.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<GridLayoutLocalType>(this);
            }
            
            private static void BuildElementDictionary() {
                // Here grid-child maps to the element type itself, as StackChildLocalType does for
                // its children. Keep each entry as it is, because the content model
                // and the order registration use the same names.
                localElementDictionary.Add(System.Xml.Linq.XName.Get("grid-child", ""), typeof(GridChildLocalType));
            }
            
            /// <summary>
            /// Returns the model built once in the static constructor. Every instance therefore
            /// shares one GridLayout content model object.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
        }
        
        /// <summary>
        /// Represents the type AnonymousType
        /// </summary>
        public partial class StackLayoutLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Fills the static localElementDictionary of StackLayoutLocalType with one entry per
            /// child name. It runs against a dictionary that must already exist, and repeating a
            /// name would throw from Dictionary.Add.
            /// </summary>
            private static void BuildElementDictionary() {
                // The stack-layout children are direction and stack-child. Each is mapped to its
                // element type.
                localElementDictionary.Add(System.Xml.Linq.XName.Get("direction", ""), typeof(DirectionLocalType));
                // The stack-child entry points at the nested StackChildLocalType declared below.
                // That class in turn maps its own four child names.
                localElementDictionary.Add(System.Xml.Linq.XName.Get("stack-child", ""), typeof(StackChildLocalType));
            }
            
            /// <summary>
            /// Returns the static contentModel field of StackLayoutLocalType, the same object for
            /// every instance.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// Represents the type AnonymousType
            /// </summary>
            public partial class DirectionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cached list for the value attribute of direction. It is null until Value is read
                /// or set, and is reset to null when Value is set to null.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;
                
                /// <summary>
                /// Converts an XElement into a DirectionLocalType through XTypedServices and the
                /// shared type manager.
                /// </summary>
                public static explicit operator DirectionLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DirectionLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Registers no child order, because direction models no child elements. Its
                /// content model is ContentModelEntity.Default and its only data is the value
                /// attribute.
                /// </summary>
                public DirectionLocalType() {
                }
                
                /// <summary>
                /// The returned list holds the values of the value attribute as strings. It is
                /// created with XmlTypeCode.String, so values are read and written as xs:string.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value {
                    get {
                        // The first read builds the list, bound to this element and to the
                        // attribute name value. Later reads return the same object.
                        if ((this._valueAttributes == null)) {
                            this._valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._valueAttributes;
                    }
                    set {
                        // Assigning null clears the cached attribute list and drops it, so the
                        // next read creates a new one. If nothing was cached, it does nothing.
                        if ((value == null)) {
                            if ((this._valueAttributes != null)) {
                                this._valueAttributes.Clear();
                                this._valueAttributes = null;
                            }
                        }
                        else {
                            // With no cache, Initialize builds the list from the assigned strings,
                            // using the same attribute name and type code as the getter.
                            if ((this._valueAttributes == null)) {
                                this._valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                // With a cache, SetList refills the existing list object, so
                                // references taken earlier from Value remain the live list.
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._valueAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// The direction name has an empty namespace, the same as the direction entry added
                /// to the stack-layout dictionary.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return System.Xml.Linq.XName.Get("direction", "");
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Returns a new DirectionLocalType built by XTypedServices, typed as the base
                /// XTypedElement.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DirectionLocalType>(this);
                }
                
                /// <summary>
                /// ContentModelEntity.Default is returned because direction models no child
                /// elements, unlike the container classes, which return their static contentModel.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
            
            /// <summary>
            /// Represents the type AnonymousType
            /// </summary>
            public partial class StackChildLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cached list for automatic children. All four list fields of this class follow
                /// the same rule: null until first read or set, and null again after their property
                /// is set to null.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AutomaticLocalType> _automaticElements;
                
                /// <summary>
                /// Cached list for fixed-size children, bound to the name fixed-size when it is
                /// created.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FixedSizeLocalType> _fixedSizeElements;
                
                /// <summary>
                /// Cached list for proportional-ratio children, bound to the name
                /// proportional-ratio.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ProportionalRatioLocalType> _proportionalRatioElements;
                
                /// <summary>
                /// Cached list for nested zone children. Because its element type is DashboardZone,
                /// a stack-child can hold whole zones, and those zones can hold further layouts.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone> _zoneElements;
                
                /// <summary>
                /// Static name-to-type map for the four child kinds, shared by every
                /// StackChildLocalType. It is filled once by the static constructor.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                
                /// <summary>
                /// Static content model for stack-child, built once after the dictionary is filled
                /// and returned by GetContentModel.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Converts an XElement into a StackChildLocalType through XTypedServices and the
                /// shared type manager.
                /// </summary>
                public static explicit operator StackChildLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StackChildLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Runs once before first use. It creates the dictionary, fills it, then builds the
                /// model, in that order.
                /// </summary>
                static StackChildLocalType() {
                    // Must come before BuildElementDictionary, which only Adds into this field and
                    // would fail on a null dictionary.
                    localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                    BuildElementDictionary();
                    // Lists the four child names, each with the flag set to false, in the same
                    // order as the indexes registered by the instance constructor.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("automatic", ""), false),
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("fixed-size", ""), false),
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("proportional-ratio", ""), false),
                                new UnorderedSequenceItemContentModelEntity(System.Xml.Linq.XName.Get("zone", ""), false)});
                }
                
                /// <summary>
                /// Registers the four child names at indexes 0 to 3 in the same order as the
                /// content model: automatic is 0, fixed-size 1, proportional-ratio 2 and zone 3.
                /// </summary>
                public StackChildLocalType() {
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("automatic", ""), 0); //automatic
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("fixed-size", ""), 1); //fixed-size
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("proportional-ratio", ""), 2); //proportional-ratio
                    this.RegisterChildElementOrder(System.Xml.Linq.XName.Get("zone", ""), 3); //zone
                }
                
                /// <summary>
                /// Gives typed access to the automatic children. It follows the same lazy get and
                /// three-way set as GridChild above.
                /// </summary>
                public System.Collections.Generic.IList<AutomaticLocalType> Automatic {
                    get {
                        // The first read binds a new list to this element and the name automatic.
                        // Every later read returns that object.
                        if ((this._automaticElements == null)) {
                            this._automaticElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AutomaticLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("automatic", ""));
                        }
                        return this._automaticElements;
                    }
                    set {
                        // Assigning null clears the cached automatic list and forgets it. If
                        // nothing was cached, it does nothing.
                        if ((value == null)) {
                            if ((this._automaticElements != null)) {
                                this._automaticElements.Clear();
                                this._automaticElements = null;
                            }
                        }
                        else {
                            // The first non-null assignment builds the cache through Initialize.
                            // Any later one refills the cache through SetList, keeping the same
                            // list object.
                            if ((this._automaticElements == null)) {
                                this._automaticElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AutomaticLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("automatic", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._automaticElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gives typed access to the fixed-size children, each of which carries an
                /// int-typed value attribute.
                /// </summary>
                public System.Collections.Generic.IList<FixedSizeLocalType> FixedSize {
                    get {
                        // Built on first read for the name fixed-size and reused afterwards.
                        if ((this._fixedSizeElements == null)) {
                            this._fixedSizeElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FixedSizeLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("fixed-size", ""));
                        }
                        return this._fixedSizeElements;
                    }
                    set {
                        // Assigning null clears the cached fixed-size list and drops it. A
                        // non-null value either builds the cache or refills it in place.
                        if ((value == null)) {
                            if ((this._fixedSizeElements != null)) {
                                this._fixedSizeElements.Clear();
                                this._fixedSizeElements = null;
                            }
                        }
                        else {
                            if ((this._fixedSizeElements == null)) {
                                this._fixedSizeElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FixedSizeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("fixed-size", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._fixedSizeElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gives typed access to the proportional-ratio children, whose value attribute is
                /// typed as string rather than a number.
                /// </summary>
                public System.Collections.Generic.IList<ProportionalRatioLocalType> ProportionalRatio {
                    get {
                        // Built on first read for the name proportional-ratio and reused
                        // afterwards.
                        if ((this._proportionalRatioElements == null)) {
                            this._proportionalRatioElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ProportionalRatioLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("proportional-ratio", ""));
                        }
                        return this._proportionalRatioElements;
                    }
                    set {
                        // Assigning null clears and drops the cache. Otherwise Initialize builds
                        // it the first time and SetList refills it after that.
                        if ((value == null)) {
                            if ((this._proportionalRatioElements != null)) {
                                this._proportionalRatioElements.Clear();
                                this._proportionalRatioElements = null;
                            }
                        }
                        else {
                            if ((this._proportionalRatioElements == null)) {
                                this._proportionalRatioElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ProportionalRatioLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("proportional-ratio", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._proportionalRatioElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gives access to DashboardZone children, so layouts nest: a zone holds a
                /// stack-layout, whose stack-child holds zones again, with no depth limit set here.
                /// </summary>
                public System.Collections.Generic.IList<DashboardZone> Zone {
                    get {
                        // Built on first read for the name zone, the same XName as the dictionary
                        // entry that maps zone to DashboardZone.
                        if ((this._zoneElements == null)) {
                            this._zoneElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("zone", ""));
                        }
                        return this._zoneElements;
                    }
                    set {
                        // Assigning null clears the cached zone list and forgets it. A non-null
                        // value builds the cache or refills it in place.
                        if ((value == null)) {
                            if ((this._zoneElements != null)) {
                                this._zoneElements.Clear();
                                this._zoneElements = null;
                            }
                        }
                        else {
                            if ((this._zoneElements == null)) {
                                this._zoneElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DashboardZone>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("zone", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._zoneElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Returns the shared static dictionary, not a copy. Its four entries are the only
                /// child names mapped for stack-child.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// The stack-child name has an empty namespace, like the four child names and the
                /// stack-child entry in the stack-layout dictionary.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return System.Xml.Linq.XName.Get("stack-child", "");
                    }
                }
                
                /// <summary>
                /// Reports SchemaOrigin.Fragment, as every class in this group does.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Returns the same type manager singleton that the explicit operator and the four
                /// list constructors use.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Returns a new StackChildLocalType built by XTypedServices, typed as the base
                /// XTypedElement.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<StackChildLocalType>(this);
                }
                
                /// <summary>
                /// Called only from the static constructor, after the dictionary field has been
                /// created. Each name is added once, because a repeated key would make
                /// Dictionary.Add throw.
                /// </summary>
                private static void BuildElementDictionary() {
                    // Each entry maps a child name to the element type held by the list-valued
                    // properties above. The names must stay the same as the ones registered in the
                    // constructor and the content model.
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("automatic", ""), typeof(AutomaticLocalType));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("fixed-size", ""), typeof(FixedSizeLocalType));
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("proportional-ratio", ""), typeof(ProportionalRatioLocalType));
                    // Maps zone back to the outer DashboardZone type, which makes the zone type
                    // recursive through stack-child.
                    localElementDictionary.Add(System.Xml.Linq.XName.Get("zone", ""), typeof(DashboardZone));
                }
                
                /// <summary>
                /// Returns the static model built in the static constructor, shared by every
                /// stack-child instance.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }
                
                /// <summary>
                /// Represents the type AnonymousType
                /// </summary>
                public partial class AutomaticLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    /// <summary>
                    /// Converts an XElement into an AutomaticLocalType through XTypedServices and
                    /// the shared type manager.
                    /// </summary>
                    public static explicit operator AutomaticLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AutomaticLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Registers no child order, because automatic has only text content and uses
                    /// the Default content model.
                    /// </summary>
                    public AutomaticLocalType() {
                    }
                    
                    /// <summary>
                    /// Reads and writes the element's text as an xs:string, through the built-in
                    /// String schema type.
                    /// </summary>
                    public string TypedValue {
                        get {
                            // Untyped is the XElement that this wrapper works on.
                            System.Xml.Linq.XElement untypedElement = this.Untyped;
                            // Without an underlying element there is no text to read, so the
                            // getter returns null instead of failing.
                            if ((untypedElement == null)) {
                                return null;
                            }
                            // Runs the element text through the xs:string datatype's ChangeType to
                            // a CLR string. For the text auto the result is the string auto.
                            return ((string)(System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(untypedElement.Value, typeof(string))));
                        }
                        // Writes the value through SetValue using the same xs:string datatype that
                        // the getter reads with, so a value written here reads back through
                        // TypedValue.
                        set {
                            this.SetValue(value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.String).Datatype);
                        }
                    }
                    
                    /// <summary>
                    /// The automatic name has an empty namespace, the same as the automatic entry
                    /// in the stack-child dictionary.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("automatic", "");
                        }
                    }
                    
                    /// <summary>
                    /// Reports SchemaOrigin.Fragment, as every class in this group does.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Returns the same type manager singleton that the explicit operator uses.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Returns a new AutomaticLocalType built by XTypedServices, typed as the base
                    /// XTypedElement.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AutomaticLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Returns ContentModelEntity.Default because automatic models no child
                    /// elements.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
                
                /// <summary>
                /// Represents the type AnonymousType
                /// </summary>
                public partial class FixedSizeLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    /// <summary>
                    /// Cached int-typed list for the value attribute. It is null until first read
                    /// or set, and null again after Value is set to null.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> _valueAttributes;
                    
                    /// <summary>
                    /// Converts an XElement into a FixedSizeLocalType through XTypedServices and
                    /// the shared type manager.
                    /// </summary>
                    public static explicit operator FixedSizeLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<FixedSizeLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Registers no child order, because fixed-size's only modeled data is its
                    /// value attribute.
                    /// </summary>
                    public FixedSizeLocalType() {
                    }
                    
                    /// <summary>
                    /// Holds the value attribute as ints. This is the only numeric value attribute
                    /// in this group; direction and proportional-ratio use strings.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> Value {
                        get {
                            if ((this._valueAttributes == null)) {
                                // The list is created with XmlTypeCode.Int, the xs:int type, whose
                                // range matches a 32-bit int, for example 240.
                                this._valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Int);
                            }
                            return this._valueAttributes;
                        }
                        set {
                            // Assigning null clears the cached attribute list and drops it, so the
                            // next read creates a new one.
                            if ((value == null)) {
                                if ((this._valueAttributes != null)) {
                                    this._valueAttributes.Clear();
                                    this._valueAttributes = null;
                                }
                            }
                            else {
                                // With no cache, Initialize builds the list from the assigned
                                // ints, using the same attribute name and XmlTypeCode.Int as the
                                // getter.
                                if ((this._valueAttributes == null)) {
                                    this._valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.Int);
                                }
                                else {
                                    // With a cache, SetList refills the existing list object in
                                    // place.
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._valueAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// The fixed-size name has an empty namespace, the same as its entry in the
                    /// stack-child dictionary.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("fixed-size", "");
                        }
                    }
                    
                    /// <summary>
                    /// Reports SchemaOrigin.Fragment, as every class in this group does.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Returns the same type manager singleton that the explicit operator uses.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Returns a new FixedSizeLocalType built by XTypedServices, typed as the base
                    /// XTypedElement.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<FixedSizeLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Returns ContentModelEntity.Default because fixed-size models no child
                    /// elements.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
                
                /// <summary>
                /// Represents the type AnonymousType
                /// </summary>
                public partial class ProportionalRatioLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    
                    /// <summary>
                    /// Cached string-typed list for the value attribute of proportional-ratio. It
                    /// has the same lifetime rules as the other _valueAttributes fields.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;
                    
                    /// <summary>
                    /// Converts an XElement into a ProportionalRatioLocalType through
                    /// XTypedServices and the shared type manager.
                    /// </summary>
                    public static explicit operator ProportionalRatioLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ProportionalRatioLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Registers no child order, because proportional-ratio models no child
                    /// elements.
                    /// </summary>
                    public ProportionalRatioLocalType() {
                    }
                    
                    /// <summary>
                    /// Holds the value attribute as plain strings. Any numeric reading of a ratio
                    /// is left to callers, since no parsing happens here.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value {
                        get {
                            if ((this._valueAttributes == null)) {
                                // The list is created with XmlTypeCode.String, so a value such as
                                // 2:1 is stored and returned unchanged as text.
                                this._valueAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._valueAttributes;
                        }
                        set {
                            // Assigning null clears and drops the cache. Otherwise Initialize
                            // builds it the first time and SetList refills it after that.
                            if ((value == null)) {
                                if ((this._valueAttributes != null)) {
                                    this._valueAttributes.Clear();
                                    this._valueAttributes = null;
                                }
                            }
                            else {
                                if ((this._valueAttributes == null)) {
                                    this._valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("value", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._valueAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// The proportional-ratio name has an empty namespace, the same as its entry in
                    /// the stack-child dictionary.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return System.Xml.Linq.XName.Get("proportional-ratio", "");
                        }
                    }
                    
                    /// <summary>
                    /// Reports SchemaOrigin.Fragment, as every class in this group does.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Returns the same type manager singleton that the explicit operator uses.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Returns a new ProportionalRatioLocalType built by XTypedServices, typed as
                    /// the base XTypedElement.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ProportionalRatioLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Returns ContentModelEntity.Default because proportional-ratio models no
                    /// child elements.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }
        }
    }
}

#pragma warning restore 1591
