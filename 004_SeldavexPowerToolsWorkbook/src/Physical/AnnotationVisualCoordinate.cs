/*
 * Wraps an XML element whose children are repeated "visual-coordinate" elements as typed objects.
 * Each of those holds repeated "tuple-reference", "x-coord", "y-coord", "page-reference" and
 * "projection" children plus a "class" attribute list, and each "projection" carries only "name",
 * "u" and "v" attributes. Every level pairs per-instance list fields, created lazily by their
 * property getters and bound to one child or attribute name, with per-type static metadata (an
 * element-name dictionary and a content model). The static constructor builds that metadata once,
 * and explicit IXMetaData members hand it to the library. Raw XElements become these types through
 * explicit casts, and every level reports the same shared type manager instance.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    
    
    /// <summary>
    /// Outer wrapper whose metadata reports the schema name "point", not a name matching the class.
    /// Its only child content is the list of "visual-coordinate" elements exposed through
    /// VisualCoordinate.
    /// </summary>
    public class AnnotationVisualCoordinate : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Backing list for VisualCoordinate. It is null until the getter first runs or after the
        /// property is set to null, so code in this class must read the property rather than this
        /// field.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate.VisualCoordinateLocalType> _visualCoordinateElements;
        
        /// <summary>
        /// Shared by all instances: maps each permitted child element name to the open generic
        /// IList&lt;&gt; type, matching the list-typed property for that child. The static
        /// constructor fills it once.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
        
        /// <summary>
        /// Shared content model for this type, built once in the static constructor and returned
        /// unchanged by GetContentModel.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Wraps an existing XElement as this type through XTypedServices, passing the shared type
        /// manager so nested children resolve to the classes of this namespace. Callers write
        /// (AnnotationVisualCoordinate)element.
        /// </summary>
        public static explicit operator AnnotationVisualCoordinate(global::System.Xml.Linq.XElement xe) {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AnnotationVisualCoordinate>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once per type before first use. The dictionary must be allocated before
        /// BuildElementDictionary runs, because that method calls Add on the field directly and
        /// would hit a null reference otherwise. The content model then lists the single
        /// "visual-coordinate" item.
        /// </summary>
        static AnnotationVisualCoordinate() {
            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            BuildElementDictionary();
            contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("visual-coordinate", ""), false)});
        }
        
        /// <summary>
        /// Registers index 0 for "visual-coordinate" on every new instance, matching its position
        /// in the content model and the dictionary.
        /// </summary>
        public AnnotationVisualCoordinate() {
            this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("visual-coordinate", ""), 0);
        }
        
        /// <summary>
        /// The getter never returns null: on first read it creates a list bound to this element and
        /// the "visual-coordinate" name, so an element with no such children still yields an empty
        /// list. The setter has three cases. Null clears and drops the current list, so the next
        /// read creates a fresh one. A value with no list yet builds one through Initialize. A
        /// value with an existing list has its items copied in by SetList. For example, assigning a
        /// two-item list twice in a row takes the Initialize path first and the SetList path
        /// second.
        /// </summary>
        public global::System.Collections.Generic.IList<AnnotationVisualCoordinate.VisualCoordinateLocalType> VisualCoordinate {
            get {
                if ((this._visualCoordinateElements == null)) {
                    this._visualCoordinateElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate.VisualCoordinateLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("visual-coordinate", ""));
                }
                return this._visualCoordinateElements;
            }
            set {
                if ((value == null)) {
                    if ((this._visualCoordinateElements != null)) {
                        // The existing list is emptied before the field is nulled, so a caller
                        // still holding the old list object sees it empty rather than holding
                        // stale items.
                        this._visualCoordinateElements.Clear();
                        this._visualCoordinateElements = null;
                    }
                }
                else {
                    if ((this._visualCoordinateElements == null)) {
                        // Initialize receives this element, the type manager, the caller's list
                        // and the child name, so the new backing list is bound the same way as the
                        // one the getter constructs.
                        this._visualCoordinateElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate.VisualCoordinateLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("visual-coordinate", ""));
                    }
                    else {
                        // Keeping the existing list object means any reference a caller got
                        // earlier from the getter still points at the live backing list after
                        // assignment.
                        global::Xml.Schema.Linq.XTypedServices.SetList<AnnotationVisualCoordinate.VisualCoordinateLocalType>(this._visualCoordinateElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Explicit interface members keep the metadata off the public surface; the library reaches
        /// it only through IXMetaData. This returns the shared static dictionary itself, not a
        /// copy, so changing it would affect every instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// Reports "point" with no namespace as this type's element name. It differs from both the
        /// class name and the child name "visual-coordinate".
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return global::System.Xml.Linq.XName.Get("point", "");
            }
        }
        
        /// <summary>
        /// Marks the type as coming from a schema fragment; every type in this document reports
        /// this same origin.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Returns the same singleton instance that the cast operator and the list constructors
        /// use, so lookups made through metadata and through properties agree.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Delegates to XTypedServices.CloneXTypedElement with AnnotationVisualCoordinate fixed as
        /// the type argument, so the result is typed as this class.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AnnotationVisualCoordinate>(this);
        }
        
        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so this must run only once per type, which the
        /// static constructor ensures. Each entry maps to the open IList&lt;&gt; type, matching the
        /// list-typed property for that child.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("visual-coordinate", ""), typeof(System.Collections.Generic.IList<>));
        }
        
        /// <summary>
        /// Returns the static model built in the static constructor; every instance gets the same
        /// object.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        /// Typed form of one "visual-coordinate" child. It holds five repeated child element kinds
        /// and one attribute list, each with its own lazily created backing field, plus static
        /// metadata separate from the outer class's statics.
        /// </summary>
        public class VisualCoordinateLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Backing lists for the five child properties below. Each is null until its getter
            /// first runs or after its property is set to null.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TupleReference> _tupleReferenceElements;
            
            /// <summary>
            /// XCoord and YCoord both hold VisualCoordinate items; only the bound element name,
            /// "x-coord" or "y-coord", keeps them apart.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<VisualCoordinate> _xCoordElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<VisualCoordinate> _yCoordElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<PageReference> _pageReferenceElements;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate.VisualCoordinateLocalType.ProjectionLocalType> _projectionElements;
            
            /// <summary>
            /// Backing list for the "class" attribute values, typed as strings, with the same lazy
            /// lifetime as the element lists.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _classAttributes;
            
            /// <summary>
            /// Separate from the outer class's field of the same name, because a nested class has
            /// its own statics. This dictionary holds only the five children of
            /// "visual-coordinate".
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Same conversion as the outer cast, targeting this nested type. From outside, the
            /// cast must name the type through its outer class.
            /// </summary>
            public static explicit operator AnnotationVisualCoordinate.VisualCoordinateLocalType(global::System.Xml.Linq.XElement xe) {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AnnotationVisualCoordinate.VisualCoordinateLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Builds this nested type's metadata once. The dictionary is allocated first because
            /// BuildElementDictionary adds to it. The content model then lists the five child names
            /// in the same order as the constructor's indices and the dictionary entries.
            /// </summary>
            static VisualCoordinateLocalType() {
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("tuple-reference", ""), false),
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("x-coord", ""), false),
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("y-coord", ""), false),
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("page-reference", ""), false),
                            new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("projection", ""), false)});
            }
            
            /// <summary>
            /// Registers indices in listing order: tuple-reference 0, x-coord 1, y-coord 2,
            /// page-reference 3, projection 4. Adding or reordering a child means updating this
            /// list, the content model and BuildElementDictionary together.
            /// </summary>
            public VisualCoordinateLocalType() {
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("tuple-reference", ""), 0);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("x-coord", ""), 1);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("y-coord", ""), 2);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("page-reference", ""), 3);
                this.RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("projection", ""), 4);
            }
            
            /// <summary>
            /// Same lazy getter and three-way setter as the outer VisualCoordinate property, bound
            /// to "tuple-reference". The property shares its name with its item type
            /// TupleReference.
            /// </summary>
            public global::System.Collections.Generic.IList<TupleReference> TupleReference {
                get {
                    if ((this._tupleReferenceElements == null)) {
                        this._tupleReferenceElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TupleReference>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("tuple-reference", ""));
                    }
                    return this._tupleReferenceElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._tupleReferenceElements != null)) {
                            this._tupleReferenceElements.Clear();
                            this._tupleReferenceElements = null;
                        }
                    }
                    else {
                        if ((this._tupleReferenceElements == null)) {
                            this._tupleReferenceElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<TupleReference>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("tuple-reference", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<TupleReference>(this._tupleReferenceElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Bound to "x-coord". Assigning an empty list takes the non-null path, so it keeps or
            /// creates a list object rather than dropping the field as a null assignment does.
            /// </summary>
            public global::System.Collections.Generic.IList<VisualCoordinate> XCoord {
                get {
                    if ((this._xCoordElements == null)) {
                        this._xCoordElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<VisualCoordinate>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("x-coord", ""));
                    }
                    return this._xCoordElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._xCoordElements != null)) {
                            this._xCoordElements.Clear();
                            this._xCoordElements = null;
                        }
                    }
                    else {
                        if ((this._xCoordElements == null)) {
                            this._xCoordElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<VisualCoordinate>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("x-coord", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<VisualCoordinate>(this._xCoordElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Bound to "y-coord"; otherwise identical to XCoord, including the item type.
            /// </summary>
            public global::System.Collections.Generic.IList<VisualCoordinate> YCoord {
                get {
                    if ((this._yCoordElements == null)) {
                        this._yCoordElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<VisualCoordinate>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("y-coord", ""));
                    }
                    return this._yCoordElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._yCoordElements != null)) {
                            this._yCoordElements.Clear();
                            this._yCoordElements = null;
                        }
                    }
                    else {
                        if ((this._yCoordElements == null)) {
                            this._yCoordElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<VisualCoordinate>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("y-coord", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<VisualCoordinate>(this._yCoordElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Bound to "page-reference"; its items are PageReference wrappers.
            /// </summary>
            public global::System.Collections.Generic.IList<PageReference> PageReference {
                get {
                    if ((this._pageReferenceElements == null)) {
                        this._pageReferenceElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<PageReference>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("page-reference", ""));
                    }
                    return this._pageReferenceElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._pageReferenceElements != null)) {
                            this._pageReferenceElements.Clear();
                            this._pageReferenceElements = null;
                        }
                    }
                    else {
                        if ((this._pageReferenceElements == null)) {
                            this._pageReferenceElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<PageReference>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("page-reference", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<PageReference>(this._pageReferenceElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Items are the nested ProjectionLocalType, so each "projection" child exposes its
            /// name, u and v attributes as typed lists.
            /// </summary>
            public global::System.Collections.Generic.IList<AnnotationVisualCoordinate.VisualCoordinateLocalType.ProjectionLocalType> Projection {
                get {
                    if ((this._projectionElements == null)) {
                        this._projectionElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate.VisualCoordinateLocalType.ProjectionLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("projection", ""));
                    }
                    return this._projectionElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._projectionElements != null)) {
                            this._projectionElements.Clear();
                            this._projectionElements = null;
                        }
                    }
                    else {
                        if ((this._projectionElements == null)) {
                            this._projectionElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<AnnotationVisualCoordinate.VisualCoordinateLocalType.ProjectionLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("projection", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<AnnotationVisualCoordinate.VisualCoordinateLocalType.ProjectionLocalType>(this._projectionElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Unlike the element properties, this exposes the concrete attribute list type and
            /// binds it to the "class" attribute with XmlTypeCode.String. Its Initialize call takes
            /// the value before the name and needs no type manager. On the SetList path it treats
            /// items as XFeatureFlagTypedAttribute&lt;string&gt; rather than bare strings.
            /// </summary>
            public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Class {
                get {
                    if ((this._classAttributes == null)) {
                        this._classAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("class", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._classAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._classAttributes != null)) {
                            this._classAttributes.Clear();
                            this._classAttributes = null;
                        }
                    }
                    else {
                        if ((this._classAttributes == null)) {
                            this._classAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("class", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._classAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns this nested type's own static dictionary of five entries, not the outer
            /// class's one-entry dictionary.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Reports "visual-coordinate", the same name the outer class binds its child list to.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("visual-coordinate", "");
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
                    return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Fixes the clone's type argument to VisualCoordinateLocalType, so the copy comes back
            /// as this nested type.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AnnotationVisualCoordinate.VisualCoordinateLocalType>(this);
            }
            
            /// <summary>
            /// Five Add calls in the order of the registered indices. A duplicated name here would
            /// throw inside the static constructor and surface as a TypeInitializationException on
            /// first use of the type.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("tuple-reference", ""), typeof(System.Collections.Generic.IList<>));
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("x-coord", ""), typeof(System.Collections.Generic.IList<>));
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("y-coord", ""), typeof(System.Collections.Generic.IList<>));
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("page-reference", ""), typeof(System.Collections.Generic.IList<>));
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("projection", ""), typeof(System.Collections.Generic.IList<>));
            }
            
            /// <summary>
            /// Returns the five-item model built once in the static constructor.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// Typed "projection" element with three string attribute lists and no child elements.
            /// It declares no static dictionary, no content model field and no order registrations,
            /// and GetContentModel returns the library default.
            /// </summary>
            public class ProjectionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                
                /// <summary>
                /// Backing lists for the name, u and v attributes, each null until first read or
                /// after a null assignment.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _uAttributes;
                
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _vAttributes;

                /// <summary>
                /// Same XTypedServices conversion as the enclosing types' casts, targeting the
                /// doubly nested type.
                /// </summary>
                public static explicit operator AnnotationVisualCoordinate.VisualCoordinateLocalType.ProjectionLocalType(global::System.Xml.Linq.XElement xe) {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AnnotationVisualCoordinate.VisualCoordinateLocalType.ProjectionLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Registers no child order because this type has only attributes.
                /// </summary>
                public ProjectionLocalType() {
                }
                
                /// <summary>
                /// Bound to the "name" attribute, with the same lazy getter and null-clearing
                /// setter as the other attribute lists.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                    get {
                        if ((this._nameAttributes == null)) {
                            this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._nameAttributes != null)) {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else {
                            if ((this._nameAttributes == null)) {
                                this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Bound to "u". U and V are independent lists, so setting one to null leaves the
                /// other untouched.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> U {
                    get {
                        if ((this._uAttributes == null)) {
                            this._uAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("u", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._uAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._uAttributes != null)) {
                                this._uAttributes.Clear();
                                this._uAttributes = null;
                            }
                        }
                        else {
                            if ((this._uAttributes == null)) {
                                this._uAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("u", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._uAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Bound to "v", typed as a string like U, with no numeric conversion applied here.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> V {
                    get {
                        if ((this._vAttributes == null)) {
                            this._vAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("v", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._vAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._vAttributes != null)) {
                                this._vAttributes.Clear();
                                this._vAttributes = null;
                            }
                        }
                        else {
                            if ((this._vAttributes == null)) {
                                this._vAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("v", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._vAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Reports "projection", the same name the parent's Projection list binds to.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return global::System.Xml.Linq.XName.Get("projection", "");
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
                        return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<AnnotationVisualCoordinate.VisualCoordinateLocalType.ProjectionLocalType>(this);
                }
                
                /// <summary>
                /// The type has no child elements, so it returns the library default content model
                /// instead of a built one.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
    }
}
