/*
 * Presents a three-level XML fragment as typed objects built on Xml.Schema.Linq. The outer element
 * carries five attribute lists and a list of sort-filter-info children. Each of those children
 * holds sort-filter children, and each sort-filter carries level-name and member-value attributes.
 * Each level that has child elements fills a static name-to-type dictionary and a content model
 * once, in its static constructor, and its IXMetaData members return them to the shared type
 * manager. Every list property builds its wrapper on first read and caches it in a private field,
 * and the setter then resets, creates or refills that cached wrapper.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    /// <summary>
    /// There are no comments for Type Tableau.PowerTools.Workbook.Physical.ShelfSortInfoShelfSortCT in the schema.
    /// </summary>
    public class ShelfSortInfoShelfSortCT : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Cached wrapper over the sort-filter-info children. It stays null until SortFilterInfo is
        /// first read or set, and it is set back to null when SortFilterInfo is assigned null.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortInfoShelfSortCT.SortFilterInfoLocalType> _sortFilterInfoElements;
        
        /// <summary>
        /// Cached list for the dimension-to-sort attribute. Like the other attribute fields below
        /// it, it starts null, is created by its property on first access and is dropped again when
        /// that property is set to null.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _dimensionToSortAttributes;
        
        /// <summary>
        /// Cached list for the direction attribute, managed only through the Direction property.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _directionAttributes;
        
        /// <summary>
        /// Holds bool? items because the property pairs this list with XmlTypeCode.Boolean, while
        /// every other attribute list on this type uses string and XmlTypeCode.String.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _isOnInnermostDimensionAttributes;
        
        /// <summary>
        /// Cached list for the measure-to-sort-by attribute, managed only through MeasureToSortBy.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _measureToSortByAttributes;
        
        /// <summary>
        /// Cached list for the shelf attribute, managed only through Shelf.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _shelfAttributes;
        
        /// <summary>
        /// Shared by all instances of this type. It maps each local child element name to the class
        /// that wraps it, is filled once by the static constructor and is handed out through
        /// IXMetaData.LocalElementsDictionary.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
        
        /// <summary>
        /// Static description of the allowed children, built once in the static constructor and
        /// returned unchanged by GetContentModel.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        public static explicit operator ShelfSortInfoShelfSortCT(global::System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ShelfSortInfoShelfSortCT>(xe, LinqToXsdTypeManager.Instance);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        static ShelfSortInfoShelfSortCT() {
            // The dictionary has to exist before BuildElementDictionary runs, because that method
            // calls Add on this field and would fail on null.
            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            ShelfSortInfoShelfSortCT.BuildElementDictionary();
            // The model names sort-filter-info as the single item of an unordered sequence. The
            // item's second argument is false here, while the nested level passes true for
            // sort-filter.
            contentModel = new UnorderedSequenceContentModelEntity(
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("sort-filter-info", ""), false));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        public ShelfSortInfoShelfSortCT() {
            // Registers sort-filter-info at order index 0. It is the only child name this type
            // declares, so it takes the first slot.
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("sort-filter-info", ""), 0);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        public global::System.Collections.Generic.IList<ShelfSortInfoShelfSortCT.SortFilterInfoLocalType> SortFilterInfo {
            get {
                // First read builds the wrapper; every later read returns the same cached instance
                // until a null assignment resets it.
                if ((this._sortFilterInfoElements == null)) {
                    this._sortFilterInfoElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortInfoShelfSortCT.SortFilterInfoLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("sort-filter-info", ""));
                }
                return this._sortFilterInfoElements;
            }
            set {
                // Assigning null empties the cached wrapper through Clear before dropping the
                // reference, so the next read starts with a new, empty wrapper.
                if ((value == null)) {
                    // If no wrapper has been cached yet, a null assignment changes nothing.
                    if ((this._sortFilterInfoElements != null)) {
                        this._sortFilterInfoElements.Clear();
                        this._sortFilterInfoElements = null;
                    }
                }
                else {
                    if ((this._sortFilterInfoElements == null)) {
                        // With no cached wrapper, Initialize builds one from the supplied items in
                        // one call and binds it to this element and the sort-filter-info name.
                        this._sortFilterInfoElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortInfoShelfSortCT.SortFilterInfoLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("sort-filter-info", ""));
                    }
                    else {
                        // A wrapper already exists, so SetList refills it from the supplied items.
                        // The field keeps pointing at the same instance, which earlier callers may
                        // still hold.
                        global::Xml.Schema.Linq.XTypedServices.SetList<ShelfSortInfoShelfSortCT.SortFilterInfoLocalType>(this._sortFilterInfoElements, value);
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DimensionToSort {
            get {
                if ((this._dimensionToSortAttributes == null)) {
                    // Binds the new list to the dimension-to-sort attribute name and to
                    // XmlTypeCode.String, which fixes how its values are typed.
                    this._dimensionToSortAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("dimension-to-sort", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._dimensionToSortAttributes;
            }
            set {
                // Null clears and forgets the cached list, so a following read creates a fresh one
                // for dimension-to-sort.
                if ((value == null)) {
                    if ((this._dimensionToSortAttributes != null)) {
                        this._dimensionToSortAttributes.Clear();
                        this._dimensionToSortAttributes = null;
                    }
                }
                else {
                    if ((this._dimensionToSortAttributes == null)) {
                        // First non-null assignment: Initialize creates the list from the given
                        // one with the same name and type code that the getter uses.
                        this._dimensionToSortAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("dimension-to-sort", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        // SetList receives XFeatureFlagTypedAttribute<string> as its item type, so
                        // the list's items are attribute wrappers rather than plain strings.
                        global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string> >(this._dimensionToSortAttributes, value);
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Direction {
            get {
                if ((this._directionAttributes == null)) {
                    this._directionAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("direction", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._directionAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._directionAttributes != null)) {
                        this._directionAttributes.Clear();
                        this._directionAttributes = null;
                    }
                }
                else {
                    if ((this._directionAttributes == null)) {
                        this._directionAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("direction", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        // Refills the existing direction list in place, leaving the cached
                        // reference unchanged.
                        global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string> >(this._directionAttributes, value);
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> IsOnInnermostDimension {
            get {
                if ((this._isOnInnermostDimensionAttributes == null)) {
                    this._isOnInnermostDimensionAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, global::System.Xml.Linq.XName.Get("is-on-innermost-dimension", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._isOnInnermostDimensionAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._isOnInnermostDimensionAttributes != null)) {
                        this._isOnInnermostDimensionAttributes.Clear();
                        this._isOnInnermostDimensionAttributes = null;
                    }
                }
                else {
                    if ((this._isOnInnermostDimensionAttributes == null)) {
                        // Initialize gets XmlTypeCode.Boolean as well, so a list set before any
                        // read is typed the same way as one created by the getter.
                        this._isOnInnermostDimensionAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, global::System.Xml.Linq.XName.Get("is-on-innermost-dimension", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        // The item type passed here is XFeatureFlagTypedAttribute<bool?>, matching
                        // the field's generic argument.
                        global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>> >(this._isOnInnermostDimensionAttributes, value);
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> MeasureToSortBy {
            get {
                if ((this._measureToSortByAttributes == null)) {
                    this._measureToSortByAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("measure-to-sort-by", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._measureToSortByAttributes;
            }
            set {
                if ((value == null)) {
                    if ((this._measureToSortByAttributes != null)) {
                        this._measureToSortByAttributes.Clear();
                        this._measureToSortByAttributes = null;
                    }
                }
                else {
                    if ((this._measureToSortByAttributes == null)) {
                        this._measureToSortByAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("measure-to-sort-by", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        // An existing measure-to-sort-by list is refilled in place rather than
                        // replaced.
                        global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string> >(this._measureToSortByAttributes, value);
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Shelf {
            get {
                if ((this._shelfAttributes == null)) {
                    this._shelfAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("shelf", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._shelfAttributes;
            }
            set {
                // Null clears the shelf list and drops it, and this path does nothing if the list
                // was never created.
                if ((value == null)) {
                    if ((this._shelfAttributes != null)) {
                        this._shelfAttributes.Clear();
                        this._shelfAttributes = null;
                    }
                }
                else {
                    if ((this._shelfAttributes == null)) {
                        this._shelfAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("shelf", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        // Refills the existing shelf list in place, keeping the reference that
                        // earlier reads returned.
                        global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string> >(this._shelfAttributes, value);
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                // Reports shelf-sort-v2 as this type's name. The list in
                // SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts stores instances of
                // this class under the child name single-value-per-nest-shelf-sort instead.
                return global::System.Xml.Linq.XName.Get("shelf-sort-v2", "");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                // Each level that implements TypeOrigin reports SchemaOrigin.Fragment.
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                // Returns the same LinqToXsdTypeManager.Instance that the cast operator and the
                // element lists are given.
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            // Delegates to XTypedServices.CloneXTypedElement. The result is typed as the base
            // XTypedElement, so callers cast it back to this class.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        private static void BuildElementDictionary() {
            // Maps sort-filter-info to SortFilterInfoLocalType, the same name used by the content
            // model, the constructor's order registration and the SortFilterInfo list.
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("sort-filter-info", ""), typeof(ShelfSortInfoShelfSortCT.SortFilterInfoLocalType));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            // Hands back the static model built in the static constructor; no new model is created
            // per call.
            return contentModel;
        }
        
        /// <summary>
        /// There are no comments for ShelfSortInfoShelfSortCT.SortFilterInfoLocalType in the schema.
        /// </summary>
        public class SortFilterInfoLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Cached wrapper over this element's sort-filter children. It follows the same
            /// lazy-create and null-reset rules as the outer type's fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortInfoShelfSortCT.SortFilterInfoLocalType.SortFilterLocalType> _sortFilterElements;
            
            /// <summary>
            /// This nested type has its own static dictionary and model, separate from the outer
            /// fields that share these names.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
            public static explicit operator ShelfSortInfoShelfSortCT.SortFilterInfoLocalType(global::System.Xml.Linq.XElement xe) {
                // Same cast mechanism as the outer type, producing SortFilterInfoLocalType through
                // the shared type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ShelfSortInfoShelfSortCT.SortFilterInfoLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            [global::System.Diagnostics.DebuggerStepThroughAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
            static SortFilterInfoLocalType() {
                // The dictionary is created before it is filled, for the same reason as in the
                // outer static constructor.
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                ShelfSortInfoShelfSortCT.SortFilterInfoLocalType.BuildElementDictionary();
                // The sort-filter item is built with true as its second argument, unlike the false
                // used for sort-filter-info one level up.
                contentModel = new UnorderedSequenceContentModelEntity(
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("sort-filter", ""), true));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
            public SortFilterInfoLocalType() {
                // Registers sort-filter at index 0, the only child name this level declares.
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("sort-filter", ""), 0);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
            public global::System.Collections.Generic.IList<ShelfSortInfoShelfSortCT.SortFilterInfoLocalType.SortFilterLocalType> SortFilter {
                get {
                    if ((this._sortFilterElements == null)) {
                        this._sortFilterElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortInfoShelfSortCT.SortFilterInfoLocalType.SortFilterLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("sort-filter", ""));
                    }
                    return this._sortFilterElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._sortFilterElements != null)) {
                            this._sortFilterElements.Clear();
                            this._sortFilterElements = null;
                        }
                    }
                    else {
                        if ((this._sortFilterElements == null)) {
                            // First assignment before any read builds the wrapper from the
                            // supplied items.
                            this._sortFilterElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortInfoShelfSortCT.SortFilterInfoLocalType.SortFilterLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("sort-filter", ""));
                        }
                        else {
                            // Later assignments refill the cached wrapper in place.
                            global::Xml.Schema.Linq.XTypedServices.SetList<ShelfSortInfoShelfSortCT.SortFilterInfoLocalType.SortFilterLocalType>(this._sortFilterElements, value);
                        }
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    // Returns this level's own static dictionary, which holds only the sort-filter
                    // entry.
                    return localElementDictionary;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    // sort-filter-info matches the child name the outer type registers for this
                    // class, so at this level the element name and the schema name agree.
                    return global::System.Xml.Linq.XName.Get("sort-filter-info", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    // Reports the same origin value as the outer type.
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    // Uses the same shared type manager instance as the other levels.
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Clone again goes through XTypedServices.CloneXTypedElement and returns the base
                // type.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
            private static void BuildElementDictionary() {
                // Maps sort-filter to SortFilterLocalType; this is the dictionary's only entry.
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("sort-filter", ""), typeof(ShelfSortInfoShelfSortCT.SortFilterInfoLocalType.SortFilterLocalType));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                // Returns the model built once in this level's static constructor.
                return contentModel;
            }
            
            /// <summary>
            /// There are no comments for ShelfSortInfoShelfSortCT.SortFilterInfoLocalType.SortFilterLocalType
            /// in the schema.
            /// </summary>
            public class SortFilterLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Cached list for the level-name attribute. Together with the member-value list it
                /// forms the whole state of this innermost type, which declares no child elements.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _levelNameAttributes;
                
                /// <summary>
                /// Cached list for the member-value attribute, following the same lazy-create and
                /// reset rules.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _memberValueAttributes;
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
                public static explicit operator ShelfSortInfoShelfSortCT.SortFilterInfoLocalType.SortFilterLocalType(global::System.Xml.Linq.XElement xe) {
                    // Casts an XElement to the innermost type through
                    // XTypedServices.ToXTypedElement.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ShelfSortInfoShelfSortCT.SortFilterInfoLocalType.SortFilterLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
                public SortFilterLocalType() {
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> LevelName {
                    get {
                        if ((this._levelNameAttributes == null)) {
                            this._levelNameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("level-name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._levelNameAttributes;
                    }
                    set {
                        // Null clears and forgets the level-name list; a never-created list stays
                        // absent.
                        if ((value == null)) {
                            if ((this._levelNameAttributes != null)) {
                                this._levelNameAttributes.Clear();
                                this._levelNameAttributes = null;
                            }
                        }
                        else {
                            if ((this._levelNameAttributes == null)) {
                                this._levelNameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("level-name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                // An existing level-name list is refilled in place.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string> >(this._levelNameAttributes, value);
                            }
                        }
                    }
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> MemberValue {
                    get {
                        if ((this._memberValueAttributes == null)) {
                            this._memberValueAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("member-value", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._memberValueAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._memberValueAttributes != null)) {
                                this._memberValueAttributes.Clear();
                                this._memberValueAttributes = null;
                            }
                        }
                        else {
                            if ((this._memberValueAttributes == null)) {
                                // First non-null assignment builds the member-value list through
                                // Initialize, using the same name and type code as the getter.
                                this._memberValueAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("member-value", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                // Later assignments refill the cached member-value list without
                                // replacing the reference.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string> >(this._memberValueAttributes, value);
                            }
                        }
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        // Reports sort-filter, the same name the middle level maps to this class.
                        return global::System.Xml.Linq.XName.Get("sort-filter", "");
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        // Same Fragment origin as the other levels.
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        // Same shared type manager instance as the rest of the hierarchy.
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    // Clones through XTypedServices and returns the base XTypedElement type.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
                }
                
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    // With no child elements, this level returns ContentModelEntity.Default
                    // instead of a stored model.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
    }
}
