/*
 * Maps an unqualified "columns" XML element holding repeated "column" children onto typed objects
 * through the LINQ to XSD runtime. The outer class exposes those children as one lazily built list
 * of ColumnLocalType wrappers, bound to this element and the name column. Each column wrapper
 * exposes its delta-type and field attributes as string attribute lists and its index attribute as
 * a nullable-int attribute list. All these lists follow the same create-on-read, clear-on-null,
 * replace-in-place pattern. The static constructor sets up the shared name-to-type dictionary and
 * content model, and each instance constructor registers the child order.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    public class FlipboardTableColumns : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        
        /// <summary>
        /// Backing list for the column children. It stays null until Column is read or given a
        /// non-null value, and it goes back to null when null is assigned.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.FlipboardTableColumns.ColumnLocalType> _columnElements;

        /// <summary>
        /// Static dictionary shared by all instances, filled once in the static constructor with
        /// the single column entry.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
        
        /// <summary>
        /// Shared content model that GetContentModel returns for every instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Explicit cast from a XElement XML node to a FlipboardTableColumns instance.
        /// </summary>
        /// <param name="xe">The element to be cast into a FlipboardTableColumns instance.</param>
        public static explicit operator FlipboardTableColumns(global::System.Xml.Linq.XElement xe) {
            // Wraps the given element through XTypedServices with the same type manager that the
            // TypeManager members return.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<FlipboardTableColumns>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
        }
        
        static FlipboardTableColumns() {
            // The dictionary must be created before BuildElementDictionary calls Add on it.
            // Reversing these steps would make the static constructor throw and leave the type
            // unusable.
            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            BuildElementDictionary();
            // Column is the only item, and it is passed true as the second argument, unlike the
            // false entries in FlipboardFilterSettings.
            contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity[] {
                        new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("column", ""), true)});
        }
        
        public FlipboardTableColumns() {
            // Registers column at position 0 on each new instance. Because it is the only child,
            // this is the only order position in use.
            RegisterChildElementOrder(global::System.Xml.Linq.XName.Get("column", ""), 0);
        }
        
        /// <summary>
        /// Returns a list bound to this element and the unqualified name column. The same instance
        /// is returned on every read until null is assigned.
        /// </summary>
        public global::System.Collections.Generic.IList<global::Seldavex.PowerTools.Workbook.Physical.FlipboardTableColumns.ColumnLocalType> Column {
            get {
                // The list is built on first read, so an element with no column children yields an
                // empty list rather than null.
                if ((this._columnElements == null)) {
                    this._columnElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.FlipboardTableColumns.ColumnLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("column", ""));
                }
                return this._columnElements;
            }
            set {
                // Null clears the existing list and drops the reference, so the next read starts
                // with a fresh empty list. If no list has been built yet, assigning null changes
                // nothing.
                if ((value == null)) {
                    if ((this._columnElements != null)) {
                        this._columnElements.Clear();
                        this._columnElements = null;
                    }
                }
                else {
                    // With no list yet, Initialize seeds a new one from the given items. Otherwise
                    // SetList replaces the contents of the existing instance, so earlier
                    // references see the new items.
                    if ((this._columnElements == null)) {
                        this._columnElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<global::Seldavex.PowerTools.Workbook.Physical.FlipboardTableColumns.ColumnLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("column", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._columnElements, value);
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                // Returns the static dictionary, so all instances share one lookup.
                return localElementDictionary;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                // The schema name is columns, so this type stands for an unqualified element named
                // columns.
                return global::System.Xml.Linq.XName.Get("columns", "");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                // Reports a schema fragment origin, like the other types in this namespace.
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                // This is the same singleton used by the cast operator and the element list.
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            // Delegates to the runtime cloner, and a clone shares the type's static metadata.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
        }
        
        private static void BuildElementDictionary() {
            // The single entry. Its name must match the content model item and the name the Column
            // list binds to, so that all three refer to the same child.
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("column", ""), typeof(global::Seldavex.PowerTools.Workbook.Physical.FlipboardTableColumns.ColumnLocalType));
        }
        
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            // Returns the static model built once in the static constructor.
            return FlipboardTableColumns.contentModel;
        }
        
        /// <summary>
        /// Wraps one column element, whose data is held entirely in three attributes. It has no
        /// child elements, which is why its content model is the runtime default.
        /// </summary>
        public class ColumnLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            
            /// <summary>
            /// Backing list for the delta-type attribute, null until first use and reset to null
            /// when null is assigned.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String> _deltaTypeAttributes;

            /// <summary>
            /// Backing list for the field attribute, with the same lifecycle as the delta-type
            /// list.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String> _fieldAttributes;

            /// <summary>
            /// Backing list for the index attribute, holding nullable ints rather than strings.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<global::System.Int32>> _indexAttributes;
            
            /// <summary>
            /// Explicit cast from a XElement XML node to a FlipboardTableColumns.ColumnLocalType instance.
            /// </summary>
            /// <param name="xe">The element to be cast into a FlipboardTableColumns.ColumnLocalType instance.</param>
            public static explicit operator Seldavex.PowerTools.Workbook.Physical.FlipboardTableColumns.ColumnLocalType(global::System.Xml.Linq.XElement xe) {
                // Wraps the element through XTypedServices with the shared type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<Seldavex.PowerTools.Workbook.Physical.FlipboardTableColumns.ColumnLocalType>(xe, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
            }
            
            public ColumnLocalType() {
            }
            
            /// <summary>
            /// Exposes the hyphenated delta-type attribute as a string attribute list that is built
            /// on first read.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> DeltaType {
                get {
                    if ((this._deltaTypeAttributes == null)) {
                        this._deltaTypeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("delta-type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._deltaTypeAttributes;
                }
                set {
                    // Null clears and discards the list. A non-null value either seeds a new list
                    // through Initialize or replaces the existing entries through SetList.
                    if ((value == null)) {
                        if ((this._deltaTypeAttributes != null)) {
                            this._deltaTypeAttributes.Clear();
                            this._deltaTypeAttributes = null;
                        }
                    }
                    else {
                        if ((this._deltaTypeAttributes == null)) {
                            this._deltaTypeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(
                                    this, value, global::System.Xml.Linq.XName.Get("delta-type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.String>>(this._deltaTypeAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Bound to the field attribute, with the same string typing and lifecycle as
            /// DeltaType.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.String> Field {
                get {
                    if ((this._fieldAttributes == null)) {
                        this._fieldAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String>(this, global::System.Xml.Linq.XName.Get("field", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._fieldAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._fieldAttributes != null)) {
                            this._fieldAttributes.Clear();
                            this._fieldAttributes = null;
                        }
                    }
                    else {
                        if ((this._fieldAttributes == null)) {
                            this._fieldAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<global::System.String>.Initialize(
                                    this, value, global::System.Xml.Linq.XName.Get("field", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.String>>(this._fieldAttributes, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Typed as nullable int with XmlTypeCode.Int, so values go through the xs:int
            /// conversion rather than staying strings. The lifecycle matches the string attribute
            /// lists.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<System.Int32>> Index {
                get {
                    if ((this._indexAttributes == null)) {
                        this._indexAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<global::System.Int32>>(this, global::System.Xml.Linq.XName.Get("index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                    }
                    return this._indexAttributes;
                }
                set {
                    // Null clears and drops the list, and the next read builds a fresh one.
                    if ((value == null)) {
                        if ((this._indexAttributes != null)) {
                            this._indexAttributes.Clear();
                            this._indexAttributes = null;
                        }
                    }
                    else {
                        // With no list yet, Initialize seeds it. Otherwise SetList replaces the
                        // entries of the existing instance.
                        if ((this._indexAttributes == null)) {
                            this._indexAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<global::System.Int32>>.Initialize(
                                    this, value, global::System.Xml.Linq.XName.Get("index", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.Nullable<global::System.Int32>>>(this._indexAttributes, value);
                        }
                    }
                }
            }

            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    // The unqualified name column matches the key registered in the parent's
                    // element dictionary.
                    return global::System.Xml.Linq.XName.Get("column", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    // Reports the same fragment origin as the outer class.
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    // Returns the same shared type manager as every other type here.
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Delegates to the runtime cloner.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement(this);
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                // Uses the runtime default content model because this element carries only
                // attributes.
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
    }
}
