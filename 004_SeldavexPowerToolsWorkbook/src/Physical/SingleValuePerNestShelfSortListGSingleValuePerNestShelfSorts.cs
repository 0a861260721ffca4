/*
 * Holds a repeatable list of shelf sort entries. Each child element named
 * single-value-per-nest-shelf-sort is exposed as a ShelfSortInfoShelfSortCT through the
 * SingleValuePerNestShelfSort property. The static constructor fills a one-entry name-to-type
 * dictionary and an unordered content model, which the IXMetaData members return to the shared
 * type manager. The list wrapper is created on first read and cached. Assigning null clears and
 * drops it, and assigning a list either initialises a new wrapper or refills the existing one.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    /// <summary>
    /// There are no comments for Type
    /// Tableau.PowerTools.Workbook.Physical.SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts
    /// in the schema.
    /// </summary>
    public class SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Cached wrapper over the single-value-per-nest-shelf-sort children. It is null until
        /// first read or set, and null again after a null assignment.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortInfoShelfSortCT> _singleValuePerNestShelfSortElements;
        
        /// <summary>
        /// Static map from the one child name to ShelfSortInfoShelfSortCT, shared by all instances
        /// and filled once.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
        
        /// <summary>
        /// Static model of the allowed children, built once and returned by GetContentModel.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        public static explicit operator SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts(global::System.Xml.Linq.XElement xe) {
            // Wraps a loaded XElement as this list type through the shared type manager.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts>(xe, LinqToXsdTypeManager.Instance);
        }
        
        [global::System.Diagnostics.DebuggerStepThroughAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        static SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts() {
            // Creates the dictionary before BuildElementDictionary calls Add on it.
            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts.BuildElementDictionary();
            // The single item is built with true as its second argument, like sort-filter in the
            // other file and unlike sort-filter-info.
            contentModel = new UnorderedSequenceContentModelEntity(
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("single-value-per-nest-shelf-sort", ""), true));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        public SingleValuePerNestShelfSortListGSingleValuePerNestShelfSorts() {
            // Registers the one child name at order index 0.
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("single-value-per-nest-shelf-sort", ""), 0);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        public global::System.Collections.Generic.IList<ShelfSortInfoShelfSortCT> SingleValuePerNestShelfSort {
            get {
                // First read builds and caches the wrapper; later reads reuse it.
                if ((this._singleValuePerNestShelfSortElements == null)) {
                    this._singleValuePerNestShelfSortElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortInfoShelfSortCT>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("single-value-per-nest-shelf-sort", ""));
                }
                return this._singleValuePerNestShelfSortElements;
            }
            set {
                // Null clears the cached wrapper before forgetting it, and does nothing if none
                // was created.
                if ((value == null)) {
                    if ((this._singleValuePerNestShelfSortElements != null)) {
                        this._singleValuePerNestShelfSortElements.Clear();
                        this._singleValuePerNestShelfSortElements = null;
                    }
                }
                else {
                    if ((this._singleValuePerNestShelfSortElements == null)) {
                        // Without a cached wrapper, Initialize builds one directly from the
                        // supplied items.
                        this._singleValuePerNestShelfSortElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ShelfSortInfoShelfSortCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("single-value-per-nest-shelf-sort", ""));
                    }
                    else {
                        // With a cached wrapper, SetList refills it in place, so references handed
                        // out earlier stay valid.
                        global::Xml.Schema.Linq.XTypedServices.SetList<ShelfSortInfoShelfSortCT>(this._singleValuePerNestShelfSortElements, value);
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                // Returns the shared static dictionary itself.
                return localElementDictionary;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                // Names this list element single-value-per-nest-shelf-sorts, the plural of the
                // child name it registers.
                return global::System.Xml.Linq.XName.Get("single-value-per-nest-shelf-sorts", "");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                // Same shared type manager as the item type uses.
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
        private static void BuildElementDictionary() {
            // Called only from the static constructor. This is the only place the child name is
            // tied to ShelfSortInfoShelfSortCT.
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("single-value-per-nest-shelf-sort", ""), typeof(ShelfSortInfoShelfSortCT));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml.Schema.Linq", "4.0.1.55323")]
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            // Returns the static model; no per-call allocation.
            return contentModel;
        }
    }
}
