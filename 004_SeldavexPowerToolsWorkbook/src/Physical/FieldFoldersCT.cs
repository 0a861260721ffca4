/*
 * Typed wrappers for a three-level XML fragment. The outer type, with schema name folders-common,
 * holds repeated folder elements. Each folder holds repeated folder-item elements plus layered and
 * name attributes, and each folder-item carries name and type attributes, all in the empty
 * namespace. Every wrapper derives from XTypedElement and reports its metadata through IXMetaData,
 * with LinqToXsdTypeManager.Instance as type manager and SchemaOrigin.Fragment as origin. Child
 * and attribute collections are FeatureFlag typed lists that each property creates on first use
 * and binds to the owning element and a fixed XName, while static constructors fill each parent
 * type's name-to-type map and content model once per type.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    #pragma warning disable 1591
    
    
    /// <summary>
    ///Class FieldFoldersCT.
    ///</summary>
    public class FieldFoldersCT : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Backing list for Folder; stays null until the getter or setter first needs it, and goes
        /// back to null when Folder is assigned null.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FolderLocalType> _folderElements;
        
        /// <summary>
        /// One map for all FieldFoldersCT instances, from child element name to the wrapper type
        /// used for it; filled once by the static constructor and only read afterwards.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Shared content model handed out by GetContentModel, built once in the static
        /// constructor.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        ///.ctor
        ///</summary>
        public FieldFoldersCT() {
            // Registers folder at position 0 of this type's child element order; it is the only
            // child name this type registers.
            RegisterChildElementOrder((System.Xml.Linq.XName.Get("folder", "")), 0);
        }
        
        /// <summary>
        ///Casting Explicit Operator from XElement.
        ///</summary>
        public static explicit operator FieldFoldersCT(System.Xml.Linq.XElement xe) {
            // Wraps an existing XElement through XTypedServices.ToXTypedElement with the same type
            // manager the rest of this file uses, so folder children found under it resolve to
            // FolderLocalType.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<FieldFoldersCT>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        ///<para>name: folder</para>
        ///<para>Content Model for 'uniqueSequence' is process contents in order 'lax'.</para>
        ///<para>Min. and Max. Element Item occurrences for SubChoice are committed in LocalElement properties.</para>
        ///</summary>
        /// <example>
        ///Accessing elements of type <see cref="FolderLocalType"/>, replace the 'FindXXX' predicate as required to retrieve your elements of interest.
        ///<code>
        ///FieldFoldersCT xTypedParent;
        ///System.Collections.Generic.IEnumerable&lt;Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElement&lt;FolderLocalType&gt;&gt; results = xTypedParentcxTypedParent.Folder.FindXXX(e => true);
        ///</code>
        ///</example>
        public System.Collections.Generic.IList<FolderLocalType> Folder {
            // First read creates the list, bound to this element and the name folder; later reads
            // return that same object, so a reference taken earlier stays the live list.
            get {
                if ((this._folderElements == null)) {
                    this._folderElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FolderLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("folder", ""));
                }
                return this._folderElements;
            }
            set {
                // Null clears an existing list and drops the reference; the next get then builds a
                // new list, so reading Folder never yields null.
                if ((value == null)) {
                    if ((this._folderElements != null)) {
                        // Clear must run before the field is nulled; swapped, the second line
                        // would call Clear on null and throw NullReferenceException.
                        this._folderElements.Clear();
                        this._folderElements = null;
                    }
                }
                else {
                    // No list yet: Initialize builds one from the assigned values with the same
                    // owner, type manager and name as the getter's list, e.g. assigning two
                    // FolderLocalType values to a fresh instance takes this path.
                    if ((this._folderElements == null)) {
                        this._folderElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FolderLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("folder", ""));
                    }
                    else {
                        // A list already exists, so the same object is kept and
                        // XTypedServices.SetList gives it the new values; references from earlier
                        // reads of Folder see the change.
                        global::Xml.Schema.Linq.XTypedServices.SetList<FolderLocalType>(this._folderElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gives the library the shared name-to-type map, through which the folder name leads to
        /// FolderLocalType.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// The schema name reported is folders-common in the empty namespace, which differs from
        /// the class name.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return System.Xml.Linq.XName.Get("folders-common", "");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Same instance that the cast operator and the typed lists use, so every path through this
        /// type agrees on one type manager.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        ///This method is capable of a deep copy of an <see cref= "global::Xml.Schema.Linq.XTypedElement"/>.
        ///</summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            // Deep copy through XTypedServices.CloneXTypedElement typed as FieldFoldersCT; the
            // result comes back as XTypedElement, so callers cast it back.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<FieldFoldersCT>(this);
        }
        
        /// <summary>
        /// Called only by the static constructor; a second call would throw, because Dictionary.Add
        /// rejects a key that is already present.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(System.Xml.Linq.XName.Get("folder", ""), typeof(FolderLocalType));
        }
        
        /// <summary>
        /// Returns the one static model, so every instance reports the same content model.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        /// Order matters: the dictionary is allocated before BuildElementDictionary runs, since Add
        /// on a null field would throw NullReferenceException.
        /// </summary>
        static FieldFoldersCT() {
            localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            BuildElementDictionary();
            // Unordered sequence whose single item is folder, the same name held in the dictionary
            // and registered in the instance constructor.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity((System.Xml.Linq.XName.Get("folder", "")), true)});
        }
        
        /// <summary>
        ///Class FolderLocalType.
        ///</summary>
        public class FolderLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Backing list for FolderItem, created lazily and reset to null on a null assignment,
            /// as in the outer type.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FolderItemLocalType> _folderItemElements;
            
            /// <summary>
            /// Backing list for the layered attribute, with nullable bool items and the xs:boolean
            /// type code.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _layeredAttributes;
            
            /// <summary>
            /// Backing list for this folder's name attribute, with string items.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
            
            /// <summary>
            /// Separate from the outer type's field of the same name: this map holds folder-item
            /// leading to FolderItemLocalType.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
            
            /// <summary>
            /// Content model shared by all FolderLocalType instances, set in the static constructor
            /// below.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            ///.ctor
            ///</summary>
            public FolderLocalType() {
                // Registers folder-item at position 0 of this folder's child order; it is the only
                // child name this type registers.
                RegisterChildElementOrder((System.Xml.Linq.XName.Get("folder-item", "")), 0);
            }
            
            /// <summary>
            ///Casting Explicit Operator from XElement.
            ///</summary>
            public static explicit operator FolderLocalType(System.Xml.Linq.XElement xe) {
                // Wraps a folder XElement as FolderLocalType through the shared type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<FolderLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            ///<para>name: folder-item</para>
            ///<para>Content Model for 'uniqueSequence' is process contents in order 'lax'.</para>
            ///<para>Min. and Max. Element Item occurrences for SubChoice are committed in LocalElement properties.</para>
            ///</summary>
            /// <example>
            ///Accessing elements of type <see cref="FolderItemLocalType"/>, replace the 'FindXXX' predicate as required to retrieve your elements of interest.
            ///<code>
            ///FolderLocalType xTypedParent;
            ///System.Collections.Generic.IEnumerable&lt;Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElement&lt;FolderItemLocalType&gt;&gt; results = xTypedParentcxTypedParent.FolderItem.FindXXX(e => true);
            ///</code>
            ///</example>
            public System.Collections.Generic.IList<FolderItemLocalType> FolderItem {
                // Same lazy pattern as Folder: one list per instance, bound to this folder and the
                // name folder-item.
                get {
                    if ((this._folderItemElements == null)) {
                        this._folderItemElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FolderItemLocalType>(this, LinqToXsdTypeManager.Instance, System.Xml.Linq.XName.Get("folder-item", ""));
                    }
                    return this._folderItemElements;
                }
                set {
                    // Null clears and drops an existing list; the next get creates a new one, so
                    // FolderItem never reads as null.
                    if ((value == null)) {
                        if ((this._folderItemElements != null)) {
                            // Clear has to come before nulling the field, or it would be called on
                            // null.
                            this._folderItemElements.Clear();
                            this._folderItemElements = null;
                        }
                    }
                    else {
                        if ((this._folderItemElements == null)) {
                            // First assignment builds the list from the given values through
                            // Initialize.
                            this._folderItemElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<FolderItemLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, System.Xml.Linq.XName.Get("folder-item", ""));
                        }
                        else {
                            // Later assignments keep the same list object and give it the new
                            // values through SetList.
                            global::Xml.Schema.Linq.XTypedServices.SetList<FolderItemLocalType>(this._folderItemElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///No documentation found in Xsd.
            ///</summary>
            /// <example>
            ///If the associated attribute is missing, you can add the attribute with <c>Add</c> method.
            ///<code>
            ///global::Xml.Schema.Linq.XSmartAttribute smartLayeredAttribute = xTypedParent.Layered.Add(((bool?)(false)));
            ///</code>
            ///</example>
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> Layered {
                // Created with XmlTypeCode.Boolean, so layered values use the xs:boolean type code
                // while the items are typed as bool?.
                get {
                    if ((this._layeredAttributes == null)) {
                        this._layeredAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, System.Xml.Linq.XName.Get("layered", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    return this._layeredAttributes;
                }
                set {
                    // Null clears and drops the list; any other value goes to Initialize or
                    // SetList depending on whether the list exists yet.
                    if ((value == null)) {
                        if ((this._layeredAttributes != null)) {
                            this._layeredAttributes.Clear();
                            this._layeredAttributes = null;
                        }
                    }
                    else {
                        if ((this._layeredAttributes == null)) {
                            this._layeredAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, System.Xml.Linq.XName.Get("layered", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        else {
                            // SetList is typed on XFeatureFlagTypedAttribute of bool?, the
                            // attribute wrapper that is this list's item type, not on bool? as the
                            // element lists are typed on their element type.
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<bool>>>(this._layeredAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            ///No documentation found in Xsd.
            ///</summary>
            /// <example>
            ///If the associated attribute is missing, you can add the attribute with <c>Add</c> method.
            ///<code>
            ///global::Xml.Schema.Linq.XSmartAttribute smartNameAttribute = xTypedParent.Name.Add(((string)(xsdStringStrVar)));
            ///</code>
            ///</example>
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                // Lazily created string attribute list bound to name with XmlTypeCode.String.
                get {
                    if ((this._nameAttributes == null)) {
                        this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._nameAttributes;
                }
                set {
                    // Same null handling as Layered: clear, then drop, so the next get starts a
                    // new list.
                    if ((value == null)) {
                        if ((this._nameAttributes != null)) {
                            this._nameAttributes.Clear();
                            this._nameAttributes = null;
                        }
                    }
                    else {
                        if ((this._nameAttributes == null)) {
                            // No list yet, so Initialize builds one from the assigned values under
                            // the name attribute.
                            this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            // Existing list is kept; SetList typed on the string attribute wrapper
                            // gives it the new values.
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns the folder-level map, which leads from folder-item to FolderItemLocalType.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    // Reports folder, the same name the outer type maps to this class.
                    return System.Xml.Linq.XName.Get("folder", "");
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    // Same type manager instance as the outer type and the casts.
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            ///This method is capable of a deep copy of an <see cref= "global::Xml.Schema.Linq.XTypedElement"/>.
            ///</summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Deep copy typed as FolderLocalType, returned as XTypedElement.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<FolderLocalType>(this);
            }
            
            /// <summary>
            /// Called only from the static constructor of this class, after the dictionary is
            /// allocated.
            /// </summary>
            private static void BuildElementDictionary() {
                // Its only entry; Add would throw on a second call with the same key.
                localElementDictionary.Add(System.Xml.Linq.XName.Get("folder-item", ""), typeof(FolderItemLocalType));
            }
            
            /// <summary>
            /// Hands out the static model; no per-instance state is involved.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// Same ordering rule as the outer type: allocate, then fill, then build the model.
            /// </summary>
            static FolderLocalType() {
                localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
                BuildElementDictionary();
                // Unordered sequence with folder-item as its single item, matching the dictionary
                // entry and the child order registration.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity((System.Xml.Linq.XName.Get("folder-item", "")), true)});
            }
            
            /// <summary>
            ///Class FolderItemLocalType.
            ///</summary>
            public class FolderItemLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Backing list for this item's name attribute, created on first use.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                /// <summary>
                /// Backing list for this item's type attribute, created on first use.
                /// </summary>
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
                
                /// <summary>
                ///Casting Explicit Operator from XElement.
                ///</summary>
                public static explicit operator FolderItemLocalType(System.Xml.Linq.XElement xe) {
                    // Wraps a folder-item XElement as FolderItemLocalType through the shared type
                    // manager.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<FolderItemLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                ///No documentation found in Xsd.
                ///</summary>
                /// <example>
                ///If the associated attribute is missing, you can add the attribute with <c>Add</c> method.
                ///<code>
                ///global::Xml.Schema.Linq.XSmartAttribute smartNameAttribute = xTypedParent.Name.Add(((string)(xsdStringStrVar)));
                ///</code>
                ///</example>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                    // Lazy creation bound to this item and the name attribute, read as xs:string.
                    get {
                        if ((this._nameAttributes == null)) {
                            this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    set {
                        // Null clears and drops the list; the next get makes a new one, so Name
                        // never reads as null.
                        if ((value == null)) {
                            if ((this._nameAttributes != null)) {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else {
                            if ((this._nameAttributes == null)) {
                                // First assignment builds the list from the given values through
                                // Initialize.
                                this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                // Later assignments keep the list object and apply the values
                                // through SetList.
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                ///No documentation found in Xsd.
                ///</summary>
                /// <example>
                ///If the associated attribute is missing, you can add the attribute with <c>Add</c> method.
                ///<code>
                ///global::Xml.Schema.Linq.XSmartAttribute smartTypeAttribute = xTypedParent.Type.Add(((string)(xsdStringStrVar)));
                ///</code>
                ///</example>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Type {
                    // Same lazy pattern for the type attribute, read as xs:string.
                    get {
                        if ((this._typeAttributes == null)) {
                            this._typeAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._typeAttributes;
                    }
                    set {
                        // Null clears, then drops the list; swapping the two steps would call
                        // Clear on null.
                        if ((value == null)) {
                            if ((this._typeAttributes != null)) {
                                this._typeAttributes.Clear();
                                this._typeAttributes = null;
                            }
                        }
                        else {
                            if ((this._typeAttributes == null)) {
                                // No list yet: Initialize builds it from the values under the name
                                // type.
                                this._typeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("type", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                // Existing list is kept and SetList applies the new values to it.
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._typeAttributes, value);
                            }
                        }
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        // Reports folder-item, the key under which the folder-level dictionary
                        // leads to this class.
                        return System.Xml.Linq.XName.Get("folder-item", "");
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        // Same type manager instance as the other wrappers in this file.
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                ///This method is capable of a deep copy of an <see cref= "global::Xml.Schema.Linq.XTypedElement"/>.
                ///</summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    // Deep copy typed as FolderItemLocalType, returned as XTypedElement.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<FolderItemLocalType>(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    // Returns the library's default model instead of a static field, since this
                    // type declares no child elements, only the name and type attributes.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
    }
    #pragma warning restore 1591
}
