/*
 * Wraps two child elements of a dashboard zone, a layout cache and a flipboard, in typed LINQ to
 * XSD classes. The flipboard nests a story-points element that holds story-point elements, and
 * each story-point holds currentDeltas and capturedDeltas child lists. Every attribute or child
 * collection is a property whose backing list is built on first get, bound to the owning element
 * and one XML name, and is cleared and dropped when null is assigned. The flipboard, story-points
 * and story-point types build a name-to-type dictionary and an unordered-sequence content model
 * once in their static constructors, and register child positions in their instance constructors.
 * XElement conversion and the metadata TypeManager lookups use the shared LinqToXsdTypeManager
 * instance.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{


    public partial class DashboardZone : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        public partial class LayoutCacheLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Exposes the non-cell-size-h attribute as a list of nullable ints tagged with
            /// XmlTypeCode.Int. The getter never returns null, and callers that keep the returned
            /// list see later assignments because the field keeps the same instance unless null is
            /// assigned.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> NonCellSizeH {
                get {
                    // Lazy creation: on a fresh element the field is null, so the first get builds
                    // the list and a second get returns that same object rather than building
                    // another.
                    if ((this._nonCellSizeHAttributes == null)) {
                        // The list is handed this element, the attribute name and the XML type
                        // code, so reads and writes through it target non-cell-size-h on this
                        // element only.
                        this._nonCellSizeHAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, "non-cell-size-h", System.Xml.Schema.XmlTypeCode.Int);
                    }
                    return this._nonCellSizeHAttributes;
                }
                // Three cases: null clears and forgets the list, a value with no list yet builds
                // one from it through Initialize, and a value with an existing list goes through
                // SetList on that list.
                set {
                    if ((value == null)) {
                        // Assigning null when no list was ever built does nothing; it does not
                        // create a list just to clear it.
                        if ((this._nonCellSizeHAttributes != null)) {
                            // Clear runs before the field is nulled so the old list is emptied
                            // while this element still holds it; after this, the next get builds a
                            // new list for the same name and type code.
                            this._nonCellSizeHAttributes.Clear();
                            this._nonCellSizeHAttributes = null;
                        }
                    }
                    else {
                        // Initialize takes the same element, name and type code as the getter's
                        // constructor plus the supplied values, so a list made by assignment is
                        // bound the same way as one made by a get.
                        if ((this._nonCellSizeHAttributes == null)) {
                            this._nonCellSizeHAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, "non-cell-size-h", System.Xml.Schema.XmlTypeCode.Int);
                        }
                        else {
                            // The existing instance is kept and given the new values through
                            // SetList, so any reference obtained from an earlier get is still the
                            // list held in the field.
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(this._nonCellSizeHAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Same lazy get and three-way set as NonCellSizeH, but bound to non-cell-size-w; the
            /// two properties have separate fields, so clearing one leaves the other untouched.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> NonCellSizeW {
                get {
                    if ((this._nonCellSizeWAttributes == null)) {
                        this._nonCellSizeWAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, "non-cell-size-w", System.Xml.Schema.XmlTypeCode.Int);
                    }
                    return this._nonCellSizeWAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._nonCellSizeWAttributes != null)) {
                            this._nonCellSizeWAttributes.Clear();
                            this._nonCellSizeWAttributes = null;
                        }
                    }
                    else {
                        if ((this._nonCellSizeWAttributes == null)) {
                            this._nonCellSizeWAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, "non-cell-size-w", System.Xml.Schema.XmlTypeCode.Int);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(this._nonCellSizeWAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// String-typed counterpart for type-h, tagged with XmlTypeCode.String; get creates on
            /// demand, null assignment clears and drops the list, and other assignments either
            /// initialize or go through SetList.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> TypeH {
                get {
                    if ((this._typeHAttributes == null)) {
                        this._typeHAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, "type-h", System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._typeHAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._typeHAttributes != null)) {
                            this._typeHAttributes.Clear();
                            this._typeHAttributes = null;
                        }
                    }
                    else {
                        if ((this._typeHAttributes == null)) {
                            this._typeHAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, "type-h", System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._typeHAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// String-typed list for type-w, kept in its own field apart from type-h; the get and
            /// set rules match the other attribute properties of this class.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> TypeW {
                get {
                    if ((this._typeWAttributes == null)) {
                        this._typeWAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, "type-w", System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._typeWAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._typeWAttributes != null)) {
                            this._typeWAttributes.Clear();
                            this._typeWAttributes = null;
                        }
                    }
                    else {
                        if ((this._typeWAttributes == null)) {
                            this._typeWAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, "type-w", System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._typeWAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Explicit IXMetaData member, reachable only through the interface; it reports the
            /// element name layout-cache, with the namespace argument to XName.Get left empty.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("layout-cache", "");
                }
            }
            
            /// <summary>
            /// Reports SchemaOrigin.Fragment for this nested type; the flipboard, story-points and
            /// story-point types return the same value.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Returns the shared LinqToXsdTypeManager.Instance, the same manager the explicit
            /// XElement conversions in this class's siblings use.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Clone delegates to XTypedServices.CloneXTypedElement with the nested layout-cache
            /// type as the type argument, so the result is typed as that class.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DashboardZone.LayoutCacheLocalType>(this);
            }
            
            /// <summary>
            /// Unlike the other three types, this one keeps no static content model and returns
            /// ContentModelEntity.Default, so it declares no child element order of its own.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
        
        public partial class FlipboardLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// Backing list for the story-points children; null until the StoryPoints getter or
            /// setter creates it.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StoryPointsLocalType> _storyPointsElements;
            
            /// <summary>
            /// Backing list for active-id, typed as nullable int with XmlTypeCode.Int.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> _activeIdAttributes;
            
            /// <summary>
            /// Backing list for nav-type, typed as string.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _navTypeAttributes;
            
            /// <summary>
            /// Backing list for show-nav-arrows, typed as bool with XmlTypeCode.Boolean.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool> _showNavArrowsAttributes;
            
            /// <summary>
            /// Static, so one dictionary is shared by every flipboard instance; it maps each child
            /// element name to its wrapper type and is filled once by the static constructor.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            
            /// <summary>
            /// Static content model shared by all instances, built once and returned by
            /// GetContentModel.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

            /// <summary>
            /// Converts a raw XElement to the flipboard wrapper through
            /// XTypedServices.ToXTypedElement, passing the shared type manager instance.
            /// </summary>
            public static explicit operator FlipboardLocalType(System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<FlipboardLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs once per type before first use, so the dictionary and content model exist
            /// before any instance or interface member reads them.
            /// </summary>
            static FlipboardLocalType() {
                // The dictionary must be created before BuildElementDictionary runs, since that
                // method calls Add on the field and would fail on a null reference otherwise.
                localElementDictionary = new global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                // Called exactly once here; a second call would hit Dictionary.Add with an
                // existing key and throw.
                BuildElementDictionary();
                // The content model lists one unordered-sequence item, story-points, created with
                // the flag false; story-points uses true for its story-point item, so the two
                // differ.
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                    new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("story-points", ""), false)});
            }
            
            /// <summary>
            /// Registers story-points at position 0, the only child position this type declares.
            /// </summary>
            public FlipboardLocalType() {
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("story-points", ""), 0);
            }
            
            /// <summary>
            /// Typed view of the story-points children, keyed by the name story-points and created
            /// through the shared type manager; like the attribute properties, it is created on
            /// first get and always returned non-null.
            /// </summary>
            public global::System.Collections.Generic.IList<StoryPointsLocalType> StoryPoints {
                get {
                    // First get builds an element list bound to this flipboard, the type manager
                    // and the story-points name; later gets return that same list.
                    if ((this._storyPointsElements == null)) {
                        this._storyPointsElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StoryPointsLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("story-points", ""));
                    }
                    return this._storyPointsElements;
                }
                set {
                    // Null assignment clears the existing list and drops the field; if no list
                    // exists, nothing happens.
                    if ((value == null)) {
                        if ((this._storyPointsElements != null)) {
                            this._storyPointsElements.Clear();
                            this._storyPointsElements = null;
                        }
                    }
                    else {
                        // With no list yet, Initialize builds one bound the same way as the
                        // getter's and seeded from the supplied values.
                        if ((this._storyPointsElements == null)) {
                            this._storyPointsElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StoryPointsLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("story-points", ""));
                        }
                        else {
                            // With a list already in the field, SetList is given that instance and
                            // the new values, so the field keeps pointing at the same object.
                            global::Xml.Schema.Linq.XTypedServices.SetList<StoryPointsLocalType>(this._storyPointsElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes active-id as nullable int values; get and set follow the same lazy-create,
            /// clear-on-null and Initialize-or-SetList rules as the layout-cache attributes.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> ActiveId {
                get {
                    if ((this._activeIdAttributes == null)) {
                        this._activeIdAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, "active-id", System.Xml.Schema.XmlTypeCode.Int);
                    }
                    return this._activeIdAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._activeIdAttributes != null)) {
                            this._activeIdAttributes.Clear();
                            this._activeIdAttributes = null;
                        }
                    }
                    else {
                        if ((this._activeIdAttributes == null)) {
                            this._activeIdAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, "active-id", System.Xml.Schema.XmlTypeCode.Int);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(this._activeIdAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes nav-type as strings, with the same get and set rules as the other attribute
            /// properties.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> NavType {
                get {
                    if ((this._navTypeAttributes == null)) {
                        this._navTypeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, "nav-type", System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._navTypeAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._navTypeAttributes != null)) {
                            this._navTypeAttributes.Clear();
                            this._navTypeAttributes = null;
                        }
                    }
                    else {
                        if ((this._navTypeAttributes == null)) {
                            this._navTypeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, "nav-type", System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._navTypeAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes show-nav-arrows as bool values, the only bool attribute list in this file;
            /// get and set follow the shared pattern.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool> ShowNavArrows {
                get {
                    if ((this._showNavArrowsAttributes == null)) {
                        // Uses XmlTypeCode.Boolean so the attribute is handled as an XML boolean
                        // rather than a string.
                        this._showNavArrowsAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, "show-nav-arrows", System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    return this._showNavArrowsAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._showNavArrowsAttributes != null)) {
                            this._showNavArrowsAttributes.Clear();
                            this._showNavArrowsAttributes = null;
                        }
                    }
                    else {
                        if ((this._showNavArrowsAttributes == null)) {
                            this._showNavArrowsAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, "show-nav-arrows", System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<bool>>(this._showNavArrowsAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Hands out the static dictionary itself, so every flipboard instance returns the same
            /// map filled by BuildElementDictionary.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Reports the element name flipboard for schema lookups.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("flipboard", "");
                }
            }
            
            /// <summary>
            /// Fragment origin, the same value as the other nested types in this file.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Returns the shared type manager, the same instance passed to the explicit conversion
            /// and to the story-points element list.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Clones through CloneXTypedElement typed as the flipboard class.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<FlipboardLocalType>(this);
            }
            
            /// <summary>
            /// Maps the story-points name to the element type held by StoryPoints. It is called
            /// only from the static constructor, after the dictionary is created.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("story-points", ""), typeof(StoryPointsLocalType));
            }
            
            /// <summary>
            /// Returns the static model built once in the static constructor, so all flipboard
            /// instances share one content model object.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }

            public partial class StoryPointsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                
                /// <summary>
                /// Backing list for the story-point children of a story-points element; null until
                /// first used.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StoryPointLocalType> _storyPointElements;
                
                /// <summary>
                /// Static per type and separate from the flipboard dictionary of the same name;
                /// each nested class has its own field.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                
                /// <summary>
                /// Static content model for story-points, built once and shared by all instances.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                /// <summary>
                /// Converts an XElement to the story-points wrapper with the shared type manager,
                /// matching the flipboard conversion.
                /// </summary>
                public static explicit operator StoryPointsLocalType(System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StoryPointsLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Same once-only order as the flipboard: create the dictionary, fill it, then
                /// build the content model.
                /// </summary>
                static StoryPointsLocalType() {
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                    BuildElementDictionary();
                    // A single unordered item, story-point, created with the flag true, the only
                    // item in this file created with true.
                    contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("story-point", ""), true)});
                }
                
                /// <summary>
                /// Registers story-point at position 0, the sole child this type orders.
                /// </summary>
                public StoryPointsLocalType() {
                    this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("story-point", ""), 0);
                }
                
                /// <summary>
                /// Typed list of story-point children under the name story-point; created lazily
                /// and never returned as null.
                /// </summary>
                public global::System.Collections.Generic.IList<StoryPointLocalType> StoryPoint {
                    get {
                        if ((this._storyPointElements == null)) {
                            this._storyPointElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StoryPointLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("story-point", ""));
                        }
                        return this._storyPointElements;
                    }
                    // Null clears and drops the list; a non-null value either builds the list
                    // through Initialize or goes through SetList on the existing one.
                    set {
                        if ((value == null)) {
                            if ((this._storyPointElements != null)) {
                                this._storyPointElements.Clear();
                                this._storyPointElements = null;
                            }
                        }
                        else {
                            // Initialize receives this element, the shared type manager, the
                            // supplied values and the story-point name, matching the getter's
                            // binding.
                            if ((this._storyPointElements == null)) {
                                this._storyPointElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<StoryPointLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("story-point", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<StoryPointLocalType>(this._storyPointElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Returns this class's own static dictionary, which holds the single story-point
                /// entry.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Reports the element name story-points, the same name the flipboard maps in its
                /// dictionary and uses for its StoryPoints list.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return global::System.Xml.Linq.XName.Get("story-points", "");
                    }
                }
                
                /// <summary>
                /// Fragment origin, consistent with the enclosing types.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Returns the shared type manager instance.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Clones through CloneXTypedElement typed as the story-points class.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<StoryPointsLocalType>(this);
                }
                
                /// <summary>
                /// Maps story-point to the element type itself, as the flipboard dictionary does
                /// for story-points.
                /// </summary>
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("story-point", ""), typeof(StoryPointLocalType));
                }
                
                /// <summary>
                /// Returns the static model from the static constructor.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }

                public partial class StoryPointLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    
                    /// <summary>
                    /// Backing list for currentDeltas children of one story-point.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CurrentDeltasLocalType> _currentDeltasElements;
                    
                    /// <summary>
                    /// Backing list for capturedDeltas children, kept apart from currentDeltas.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CapturedDeltasLocalType> _capturedDeltasElements;
                    
                    /// <summary>
                    /// Backing list for the caption attribute, typed as string.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _captionAttributes;
                    
                    /// <summary>
                    /// String-typed attribute list field, one of two string sheet lists on this
                    /// type.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _capturedSheetAttributes;
                    
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _currentSheetAttributes;
                    
                    /// <summary>
                    /// Typed as a non-nullable int list, unlike the nullable int list used for the
                    /// flipboard's active-id.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> _idAttributes;
                    
                    /// <summary>
                    /// Static dictionary for this type's two child element names.
                    /// </summary>
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
                    
                    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;

                    /// <summary>
                    /// Converts an XElement to the story-point wrapper with the shared type
                    /// manager.
                    /// </summary>
                    public static explicit operator StoryPointLocalType(System.Xml.Linq.XElement xe) {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<StoryPointLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Once-only setup in the same order as the other static constructors;
                    /// BuildElementDictionary for this type is called here before the content model
                    /// is built.
                    /// </summary>
                    static StoryPointLocalType() {
                        localElementDictionary = new global::System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                        BuildElementDictionary();
                        // Two unordered items, currentDeltas and capturedDeltas, both created with
                        // the flag false, the same flag as the flipboard's story-points item.
                        contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("currentDeltas", ""), false), 
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("capturedDeltas", ""), false)});
                    }
                    
                    /// <summary>
                    /// Registers the two child names with positions 0 and 1, so currentDeltas is
                    /// given the lower position and capturedDeltas the higher.
                    /// </summary>
                    public StoryPointLocalType() {
                        // Position 0 goes to currentDeltas; swapping these indexes would swap the
                        // positions the two names are registered with.
                        this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("currentDeltas", ""), 0);
                        this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("capturedDeltas", ""), 1);
                    }
                    
                    /// <summary>
                    /// Typed list of currentDeltas children, bound to this story-point and the
                    /// shared type manager; created on first get and always returned non-null.
                    /// </summary>
                    public global::System.Collections.Generic.IList<CurrentDeltasLocalType> CurrentDeltas {
                        get {
                            if ((this._currentDeltasElements == null)) {
                                this._currentDeltasElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CurrentDeltasLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("currentDeltas", ""));
                            }
                            return this._currentDeltasElements;
                        }
                        set {
                            // Null clears and drops the list only if one exists; otherwise the
                            // assignment is a no-op.
                            if ((value == null)) {
                                if ((this._currentDeltasElements != null)) {
                                    this._currentDeltasElements.Clear();
                                    this._currentDeltasElements = null;
                                }
                            }
                            else {
                                if ((this._currentDeltasElements == null)) {
                                    this._currentDeltasElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CurrentDeltasLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("currentDeltas", ""));
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<CurrentDeltasLocalType>(this._currentDeltasElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Typed list of capturedDeltas children with the same lazy get and three-way
                    /// set as CurrentDeltas, but its own field and element name.
                    /// </summary>
                    public global::System.Collections.Generic.IList<CapturedDeltasLocalType> CapturedDeltas {
                        get {
                            if ((this._capturedDeltasElements == null)) {
                                this._capturedDeltasElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CapturedDeltasLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("capturedDeltas", ""));
                            }
                            return this._capturedDeltasElements;
                        }
                        set {
                            if ((value == null)) {
                                if ((this._capturedDeltasElements != null)) {
                                    this._capturedDeltasElements.Clear();
                                    this._capturedDeltasElements = null;
                                }
                            }
                            else {
                                if ((this._capturedDeltasElements == null)) {
                                    this._capturedDeltasElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<CapturedDeltasLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("capturedDeltas", ""));
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<CapturedDeltasLocalType>(this._capturedDeltasElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Exposes caption as strings; get creates the list on demand and set follows
                    /// the shared null, Initialize and SetList cases.
                    /// </summary>
                    public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Caption {
                        get {
                            if ((this._captionAttributes == null)) {
                                this._captionAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, "caption", System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._captionAttributes;
                        }
                        set {
                            // Assigning null empties the existing caption list before dropping it,
                            // so the next get builds a new list bound to caption.
                            if ((value == null)) {
                                if ((this._captionAttributes != null)) {
                                    this._captionAttributes.Clear();
                                    this._captionAttributes = null;
                                }
                            }
                            else {
                                // With no list yet, Initialize binds a new one to this element,
                                // the caption name and XmlTypeCode.String, seeded from the value.
                                if ((this._captionAttributes == null)) {
                                    this._captionAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, "caption", System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    // With an existing list, SetList receives that instance and
                                    // the new values, and the field keeps the same object.
                                    global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._captionAttributes, value);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
