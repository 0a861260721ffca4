/*
 * Gives typed, list-based read and write access to a selection-collection XML element and to the
 * nested elements beneath it. Its children are six kinds of selection element, and each kind has
 * its own nested class that wraps deeper content: node and page references, tuple references,
 * field references with position and shelf attributes, multibuckets, reference lines and trendline
 * integers. Classes with child elements build a static map from child name to CLR type and a
 * static content model once, in their static constructor, and report them through explicit
 * IXMetaData members. Those members also report the element's own schema name and the shared
 * LinqToXsdTypeManager instance. Property getters lazily create a feature-flag list wrapper bound
 * to the element and to one child or attribute name, and setters drop, create or refill that
 * wrapper. Leaf elements read and write their text through XSD built-in datatypes.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    using System;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using global::Xml.Schema.Linq;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    using System.Collections;
    using System.Diagnostics;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a schema complex type
    /// with complex content.
    /// </summary>
    public class SelectionCollection : XTypedElement, IXMetaData {
        
        /// <summary>
        /// Backing wrapper for NodeSelection. It stays null until the getter or a non-null
        /// assignment creates it, and assigning null resets it to null. The same lifecycle applies
        /// to the other five child-list fields below. DebuggerBrowsable(Never) hides it from
        /// debugger variable windows.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<NodeSelectionLocalType> _nodeSelectionElements;
        
        /// <summary>
        /// Backing wrapper for TupleSelection. It is created on first read or first non-null
        /// assignment and reset to null when null is assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SelectionCollection.TupleSelectionLocalType> _tupleSelectionElements;
        
        /// <summary>
        /// Backing wrapper for FieldSelection. It follows the same null-until-first-use lifecycle
        /// as the fields above.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SelectionCollection.FieldSelectionLocalType> _fieldSelectionElements;
        
        /// <summary>
        /// Backing wrapper for BucketSelection. Its element type is the nested
        /// BucketSelectionLocalType, not the BucketList type found one level further down.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SelectionCollection.BucketSelectionLocalType> _bucketSelectionElements;
        
        /// <summary>
        /// Backing wrapper for ReferenceLineSelection. It is bound to the reference-line-selection
        /// child name when created.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SelectionCollection.ReferenceLineSelectionLocalType> _referenceLineSelectionElements;
        
        /// <summary>
        /// Backing wrapper for TrendlineSelection. It is bound to the trendline-selection child
        /// name when created.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<SelectionCollection.TrendlineSelectionLocalType> _trendlineSelectionElements;
        
        /// <summary>
        /// Static map from child element name to the CLR class that wraps it, shared by all
        /// instances. The field initializer runs before the static constructor body, so
        /// BuildElementDictionary adds into a live dictionary. Dictionary.Add throws
        /// ArgumentException on a repeated key, so each child name may appear only once.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
        
        /// <summary>
        /// Assigned only in the static constructor and returned unchanged by GetContentModel. The
        /// static constructor completes before any instance exists, so instance code never observes
        /// it as null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        /// <summary>
        /// Lets callers write (SelectionCollection)someXElement. The conversion goes through
        /// ToXTypedElement with the same LinqToXsdTypeManager instance that the list wrappers and
        /// TypeManager use, so a single manager resolves the type.
        /// </summary>
        public static explicit operator SelectionCollection(XElement xe) {
            return XTypedServices.ToXTypedElement<SelectionCollection>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs at most once per type, before the first instance or static member access. It fills
        /// the name-to-type map first, then builds the content model. Neither step reads the
        /// other's result.
        /// </summary>
        static SelectionCollection() {
            BuildElementDictionary();
            // Lists the six child names in the same order as the indexes 0 to 5 in the instance
            // constructor. It passes true as the second argument for every item.
            contentModel = new UnorderedSequenceContentModelEntity(
                new UnorderedSequenceItemContentModelEntity(XName.Get("node-selection", ""), true),
                new UnorderedSequenceItemContentModelEntity(XName.Get("tuple-selection", ""), true),
                new UnorderedSequenceItemContentModelEntity(XName.Get("field-selection", ""), true),
                new UnorderedSequenceItemContentModelEntity(XName.Get("bucket-selection", ""), true),
                new UnorderedSequenceItemContentModelEntity(XName.Get("reference-line-selection", ""), true),
                new UnorderedSequenceItemContentModelEntity(XName.Get("trendline-selection", ""), true));
        }
        
        /// <summary>
        /// Registers a fixed index for each child name on every new instance: node-selection 0,
        /// tuple-selection 1, field-selection 2, bucket-selection 3, reference-line-selection 4 and
        /// trendline-selection 5. A new child kind needs an entry here with the next free index, 6,
        /// as well as entries in the content model, in BuildElementDictionary and in a property.
        /// </summary>
        public SelectionCollection() {
            RegisterChildElementOrder(XName.Get("node-selection", ""), 0);
            RegisterChildElementOrder(XName.Get("tuple-selection", ""), 1);
            RegisterChildElementOrder(XName.Get("field-selection", ""), 2);
            RegisterChildElementOrder(XName.Get("bucket-selection", ""), 3);
            RegisterChildElementOrder(XName.Get("reference-line-selection", ""), 4);
            RegisterChildElementOrder(XName.Get("trendline-selection", ""), 5);
        }
        
        /// <summary>
        /// Getter never returns null. The first read builds a wrapper bound to this element and the
        /// node-selection name, and later reads return that same object. So a list obtained earlier
        /// still reflects changes made through this property, until null is assigned.
        /// </summary>
        public IList<NodeSelectionLocalType> NodeSelection {
            get {
                if ((this._nodeSelectionElements == null)) {
                    this._nodeSelectionElements = new XFeatureFlagTypedElementList<NodeSelectionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("node-selection", ""));
                }
                return this._nodeSelectionElements;
            }
            // Setter cases. Null with no wrapper does nothing, so no wrapper is created only to be
            // cleared. Null with a wrapper clears it and drops it. A non-null value with no
            // wrapper builds one through Initialize. A non-null value with a wrapper refills the
            // existing one.
            set {
                if ((value == null)) {
                    if ((this._nodeSelectionElements != null)) {
                        // Clearing before dropping means a caller still holding the old list sees
                        // it emptied, rather than holding items the property no longer reports.
                        this._nodeSelectionElements.Clear();
                        // With the field null again, the next get constructs a new wrapper, which
                        // is a different object from any list handed out before.
                        this._nodeSelectionElements = null;
                    }
                }
                else {
                    if ((this._nodeSelectionElements == null)) {
                        // Initialize receives the owner, the type manager, the incoming items and
                        // the child name, so the new wrapper starts populated from value, not
                        // empty.
                        this._nodeSelectionElements = XFeatureFlagTypedElementList<NodeSelectionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("node-selection", ""));
                    }
                    else {
                        // Keeps the existing wrapper instance and hands value to
                        // XTypedServices.SetList. The field is not reassigned, so references
                        // returned by earlier gets stay current.
                        XTypedServices.SetList(this._nodeSelectionElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lazy pattern as NodeSelection, for tuple-selection children. Example: reading twice
        /// gives the same object r. Assigning a list {a, b} then goes through SetList on r, because
        /// the field is already set. Assigning null afterwards empties r, and the next read returns
        /// a new object.
        /// </summary>
        public IList<SelectionCollection.TupleSelectionLocalType> TupleSelection {
            get {
                if ((this._tupleSelectionElements == null)) {
                    this._tupleSelectionElements = new XFeatureFlagTypedElementList<SelectionCollection.TupleSelectionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("tuple-selection", ""));
                }
                return this._tupleSelectionElements;
            }
            set {
                // A null assignment is how a caller discards all tuple selections and the cached
                // wrapper in one step.
                if ((value == null)) {
                    if ((this._tupleSelectionElements != null)) {
                        this._tupleSelectionElements.Clear();
                        this._tupleSelectionElements = null;
                    }
                }
                else {
                    // This Initialize branch runs only when the getter has not been called yet and
                    // no earlier non-null assignment happened.
                    if ((this._tupleSelectionElements == null)) {
                        this._tupleSelectionElements = XFeatureFlagTypedElementList<SelectionCollection.TupleSelectionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("tuple-selection", ""));
                    }
                    else {
                        XTypedServices.SetList(this._tupleSelectionElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Exposes field-selection children as FieldSelectionLocalType items through the shared
        /// lazy wrapper pattern.
        /// </summary>
        public IList<SelectionCollection.FieldSelectionLocalType> FieldSelection {
            get {
                if ((this._fieldSelectionElements == null)) {
                    this._fieldSelectionElements = new XFeatureFlagTypedElementList<SelectionCollection.FieldSelectionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("field-selection", ""));
                }
                return this._fieldSelectionElements;
            }
            set {
                // Same three-way setter as NodeSelection: null clears and drops, a first non-null
                // value initializes, and a later one refills in place.
                if ((value == null)) {
                    if ((this._fieldSelectionElements != null)) {
                        this._fieldSelectionElements.Clear();
                        this._fieldSelectionElements = null;
                    }
                }
                else {
                    if ((this._fieldSelectionElements == null)) {
                        this._fieldSelectionElements = XFeatureFlagTypedElementList<SelectionCollection.FieldSelectionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("field-selection", ""));
                    }
                    else {
                        XTypedServices.SetList(this._fieldSelectionElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Exposes bucket-selection children. The name passed here must match the key in
        /// BuildElementDictionary and the entry in the content model.
        /// </summary>
        public IList<SelectionCollection.BucketSelectionLocalType> BucketSelection {
            get {
                if ((this._bucketSelectionElements == null)) {
                    this._bucketSelectionElements = new XFeatureFlagTypedElementList<SelectionCollection.BucketSelectionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("bucket-selection", ""));
                }
                return this._bucketSelectionElements;
            }
            set {
                // Assigning null when the wrapper was never created leaves the field null and does
                // not touch the element.
                if ((value == null)) {
                    if ((this._bucketSelectionElements != null)) {
                        this._bucketSelectionElements.Clear();
                        this._bucketSelectionElements = null;
                    }
                }
                else {
                    if ((this._bucketSelectionElements == null)) {
                        this._bucketSelectionElements = XFeatureFlagTypedElementList<SelectionCollection.BucketSelectionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("bucket-selection", ""));
                    }
                    else {
                        XTypedServices.SetList(this._bucketSelectionElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Exposes reference-line-selection children through the same lazily created wrapper.
        /// </summary>
        public IList<SelectionCollection.ReferenceLineSelectionLocalType> ReferenceLineSelection {
            get {
                if ((this._referenceLineSelectionElements == null)) {
                    this._referenceLineSelectionElements = new XFeatureFlagTypedElementList<SelectionCollection.ReferenceLineSelectionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("reference-line-selection", ""));
                }
                return this._referenceLineSelectionElements;
            }
            set {
                // Null resets the cache after clearing it, so a later get starts from a new
                // wrapper.
                if ((value == null)) {
                    if ((this._referenceLineSelectionElements != null)) {
                        this._referenceLineSelectionElements.Clear();
                        this._referenceLineSelectionElements = null;
                    }
                }
                else {
                    if ((this._referenceLineSelectionElements == null)) {
                        this._referenceLineSelectionElements = XFeatureFlagTypedElementList<SelectionCollection.ReferenceLineSelectionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("reference-line-selection", ""));
                    }
                    else {
                        XTypedServices.SetList(this._referenceLineSelectionElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Exposes trendline-selection children. It is the last of the six child lists and matches
        /// index 5 in the constructor.
        /// </summary>
        public IList<SelectionCollection.TrendlineSelectionLocalType> TrendlineSelection {
            get {
                if ((this._trendlineSelectionElements == null)) {
                    this._trendlineSelectionElements = new XFeatureFlagTypedElementList<SelectionCollection.TrendlineSelectionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("trendline-selection", ""));
                }
                return this._trendlineSelectionElements;
            }
            set {
                // Handles null, first assignment and reassignment exactly as the other five list
                // setters do.
                if ((value == null)) {
                    if ((this._trendlineSelectionElements != null)) {
                        this._trendlineSelectionElements.Clear();
                        this._trendlineSelectionElements = null;
                    }
                }
                else {
                    if ((this._trendlineSelectionElements == null)) {
                        this._trendlineSelectionElements = XFeatureFlagTypedElementList<SelectionCollection.TrendlineSelectionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("trendline-selection", ""));
                    }
                    else {
                        XTypedServices.SetList(this._trendlineSelectionElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the shared static dictionary itself, not a copy, so any addition made through
        /// this member would affect every SelectionCollection instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// Names the element this class wraps, which is distinct from the six child names in the
        /// map.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("selection-collection", "");
            }
        }
        
        /// <summary>
        /// Fragment is the origin value that every class in this hierarchy reports.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// The same singleton manager is used in the explicit operator and in every wrapper
        /// construction, which keeps type resolution consistent.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// The return type is XTypedElement, so callers must cast the result back to
        /// SelectionCollection to reach the typed properties.
        /// </summary>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        /// Called only from the static constructor. A second call would throw on the first Add,
        /// because the keys would already exist. The value types are the nested classes, so a child
        /// element maps to its local type, not to a global one.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(XName.Get("node-selection", ""), typeof(NodeSelectionLocalType));
            localElementDictionary.Add(XName.Get("tuple-selection", ""), typeof(TupleSelectionLocalType));
            localElementDictionary.Add(XName.Get("field-selection", ""), typeof(FieldSelectionLocalType));
            localElementDictionary.Add(XName.Get("bucket-selection", ""), typeof(BucketSelectionLocalType));
            localElementDictionary.Add(XName.Get("reference-line-selection", ""), typeof(ReferenceLineSelectionLocalType));
            localElementDictionary.Add(XName.Get("trendline-selection", ""), typeof(TrendlineSelectionLocalType));
        }

        /// <summary>
        /// Hands back the model built once in the static constructor. Every instance shares it.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        /// Wraps one node-selection element: a list of oriented-node-reference children plus a
        /// select-tuples attribute that holds nullable booleans.
        /// </summary>
        public class NodeSelectionLocalType : XTypedElement, IXMetaData {
            
            /// <summary>
            /// Null until OrientedNodeReference is read or assigned a non-null list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<SelectionCollection.NodeSelectionLocalType.OrientedNodeReferenceLocalType> _orientedNodeReferenceElements;
            
            /// <summary>
            /// Lazily created attribute wrapper for select-tuples. It is reset to null when null is
            /// assigned to SelectTuples.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<Nullable<bool>> _selectTuplesAttributes;
            
            /// <summary>
            /// Per-class static map, separate from the outer class's map. It holds only the
            /// oriented-node-reference entry.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            /// <summary>
            /// Converts a raw node-selection XElement into this typed wrapper through the shared
            /// type manager.
            /// </summary>
            public static explicit operator NodeSelectionLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<NodeSelectionLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Builds the one-entry map and a single-item content model, once per type.
            /// </summary>
            static NodeSelectionLocalType() {
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(
                    new UnorderedSequenceItemContentModelEntity(XName.Get("oriented-node-reference", ""), true));
            }
            
            /// <summary>
            /// Registers oriented-node-reference at index 0, the only child this element has.
            /// </summary>
            public NodeSelectionLocalType() {
                RegisterChildElementOrder(XName.Get("oriented-node-reference", ""), 0);
            }
            
            /// <summary>
            /// Getter never returns null. The first read binds a wrapper to the
            /// oriented-node-reference name, and later reads reuse it.
            /// </summary>
            public IList<NodeSelectionLocalType.OrientedNodeReferenceLocalType> OrientedNodeReference {
                get {
                    if ((this._orientedNodeReferenceElements == null)) {
                        this._orientedNodeReferenceElements = new XFeatureFlagTypedElementList<NodeSelectionLocalType.OrientedNodeReferenceLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("oriented-node-reference", ""));
                    }
                    return this._orientedNodeReferenceElements;
                }
                set {
                    // Null clears and drops the wrapper. A non-null value either initializes a new
                    // wrapper or refills the existing one through SetList.
                    if ((value == null)) {
                        if ((this._orientedNodeReferenceElements != null)) {
                            this._orientedNodeReferenceElements.Clear();
                            this._orientedNodeReferenceElements = null;
                        }
                    }
                    else {
                        if ((this._orientedNodeReferenceElements == null)) {
                            this._orientedNodeReferenceElements = XFeatureFlagTypedElementList<NodeSelectionLocalType.OrientedNodeReferenceLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("oriented-node-reference", ""));
                        }
                        else {
                            XTypedServices.SetList(this._orientedNodeReferenceElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// The property type is the concrete XFeatureFlagTypedAttributeList of bool?, not
            /// IList, and values are typed with XmlTypeCode.Boolean. Unlike the element lists, its
            /// construction and Initialize calls take no type manager.
            /// </summary>
            public XFeatureFlagTypedAttributeList<Nullable<bool>> SelectTuples {
                get {
                    if ((this._selectTuplesAttributes == null)) {
                        this._selectTuplesAttributes = new XFeatureFlagTypedAttributeList<Nullable<bool>>(this, XName.Get("select-tuples", ""), XmlTypeCode.Boolean);
                    }
                    return this._selectTuplesAttributes;
                }
                set {
                    // Same three cases as the element-list setters: null with a wrapper clears and
                    // drops it, and null without one does nothing.
                    if ((value == null)) {
                        if ((this._selectTuplesAttributes != null)) {
                            this._selectTuplesAttributes.Clear();
                            this._selectTuplesAttributes = null;
                        }
                    }
                    else {
                        if ((this._selectTuplesAttributes == null)) {
                            // The first non-null assignment builds the wrapper from value, with
                            // the select-tuples name and the Boolean type code.
                            this._selectTuplesAttributes = XFeatureFlagTypedAttributeList<Nullable<bool>>.Initialize(this, value, XName.Get("select-tuples", ""), XmlTypeCode.Boolean);
                        }
                        else {
                            // Later assignments keep the existing attribute wrapper and pass value
                            // to SetList.
                            XTypedServices.SetList(this._selectTuplesAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Returns this nested class's own static map, which resolves oriented-node-reference
            /// to its local type.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Reports node-selection, the same name the outer class registers and maps for this
            /// child.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("node-selection", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Returns XTypedElement; cast back to NodeSelectionLocalType to use the typed members.
            /// </summary>
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement(this);
            }
            
            /// <summary>
            /// Maps oriented-node-reference to the nested OrientedNodeReferenceLocalType. It is
            /// called once from the static constructor.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("oriented-node-reference", ""), typeof(OrientedNodeReferenceLocalType));
            }

            ContentModelEntity IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// Wraps one oriented-node-reference element: lists of node-reference and
            /// page-reference children plus an orientation attribute held as strings.
            /// </summary>
            public class OrientedNodeReferenceLocalType : XTypedElement, IXMetaData {
                
                /// <summary>
                /// Lazily created wrapper over node-reference children, typed as the NodeReference
                /// class.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<NodeReference> _nodeReferenceElements;
                
                /// <summary>
                /// Lazily created wrapper over page-reference children, typed as the PageReference
                /// class.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<PageReference> _pageReferenceElements;
                
                /// <summary>
                /// Attribute wrapper for orientation, typed with XmlTypeCode.String.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _orientationAttributes;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;
                
                public static explicit operator OrientedNodeReferenceLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<OrientedNodeReferenceLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// This content model passes false as the second argument for both items, while
                /// every other content model in this file passes true.
                /// </summary>
                static OrientedNodeReferenceLocalType() {
                    BuildElementDictionary();
                    contentModel = new UnorderedSequenceContentModelEntity(
                        new UnorderedSequenceItemContentModelEntity(XName.Get("node-reference", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("page-reference", ""), false));
                }
                
                /// <summary>
                /// node-reference gets index 0 and page-reference index 1, matching their order in
                /// the content model.
                /// </summary>
                public OrientedNodeReferenceLocalType() {
                    RegisterChildElementOrder(XName.Get("node-reference", ""), 0);
                    RegisterChildElementOrder(XName.Get("page-reference", ""), 1);
                }
                
                /// <summary>
                /// Lazy wrapper over node-reference children. Null assignment clears and drops it,
                /// and non-null assignment initializes or refills it.
                /// </summary>
                public IList<NodeReference> NodeReference {
                    get {
                        if ((this._nodeReferenceElements == null)) {
                            this._nodeReferenceElements = new XFeatureFlagTypedElementList<NodeReference>(this, LinqToXsdTypeManager.Instance, XName.Get("node-reference", ""));
                        }
                        return this._nodeReferenceElements;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._nodeReferenceElements != null)) {
                                this._nodeReferenceElements.Clear();
                                this._nodeReferenceElements = null;
                            }
                        }
                        else {
                            if ((this._nodeReferenceElements == null)) {
                                // The first non-null assignment creates the wrapper directly from
                                // value.
                                this._nodeReferenceElements = XFeatureFlagTypedElementList<NodeReference>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("node-reference", ""));
                            }
                            else {
                                XTypedServices.SetList(this._nodeReferenceElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Same pattern for page-reference children, bound to index 1 in the constructor.
                /// </summary>
                public IList<PageReference> PageReference {
                    get {
                        if ((this._pageReferenceElements == null)) {
                            this._pageReferenceElements = new XFeatureFlagTypedElementList<PageReference>(this, LinqToXsdTypeManager.Instance, XName.Get("page-reference", ""));
                        }
                        return this._pageReferenceElements;
                    }
                    set {
                        if ((value == null)) {
                            // Clearing first empties any list a caller still holds before the
                            // field is reset.
                            if ((this._pageReferenceElements != null)) {
                                this._pageReferenceElements.Clear();
                                this._pageReferenceElements = null;
                            }
                        }
                        else {
                            if ((this._pageReferenceElements == null)) {
                                this._pageReferenceElements = XFeatureFlagTypedElementList<PageReference>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("page-reference", ""));
                            }
                            else {
                                XTypedServices.SetList(this._pageReferenceElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Exposes the orientation attribute as a string-typed attribute list, built on
                /// first read.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Orientation {
                    get {
                        if ((this._orientationAttributes == null)) {
                            this._orientationAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("orientation", ""), XmlTypeCode.String);
                        }
                        return this._orientationAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._orientationAttributes != null)) {
                                this._orientationAttributes.Clear();
                                this._orientationAttributes = null;
                            }
                        }
                        else {
                            if ((this._orientationAttributes == null)) {
                                // The first non-null assignment creates the wrapper with the
                                // orientation name and the String type code.
                                this._orientationAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("orientation", ""), XmlTypeCode.String);
                            }
                            else {
                                XTypedServices.SetList(this._orientationAttributes, value);
                            }
                        }
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName {
                    get {
                        return XName.Get("oriented-node-reference", "");
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin {
                    get {
                        return SchemaOrigin.Fragment;
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement(this);
                }
                
                /// <summary>
                /// Registers the two child names against the NodeReference and PageReference types,
                /// which come from outside this class.
                /// </summary>
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(XName.Get("node-reference", ""), typeof(NodeReference));
                    localElementDictionary.Add(XName.Get("page-reference", ""), typeof(PageReference));
                }

                ContentModelEntity IXMetaData.GetContentModel() {
                    return contentModel;
                }
            }
        }
        
        /// <summary>
        /// Wraps one tuple-selection element, whose only children are tuple-reference elements
        /// typed as TupleReference.
        /// </summary>
        public class TupleSelectionLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<TupleReference> _tupleReferenceElements;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            public static explicit operator TupleSelectionLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<TupleSelectionLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// One-entry map and content model for tuple-reference, built once per type.
            /// </summary>
            static TupleSelectionLocalType() {
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(
                    new UnorderedSequenceItemContentModelEntity(XName.Get("tuple-reference", ""), true));
            }
            
            /// <summary>
            /// tuple-reference takes index 0, the only child index for this element.
            /// </summary>
            public TupleSelectionLocalType() {
                RegisterChildElementOrder(XName.Get("tuple-reference", ""), 0);
            }
            
            /// <summary>
            /// Lazy wrapper over tuple-reference children. It never returns null, and its setter
            /// follows the shared three-way pattern.
            /// </summary>
            public IList<TupleReference> TupleReference {
                get {
                    if ((this._tupleReferenceElements == null)) {
                        this._tupleReferenceElements = new XFeatureFlagTypedElementList<TupleReference>(this, LinqToXsdTypeManager.Instance, XName.Get("tuple-reference", ""));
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
                            // Builds the wrapper from value when nothing has been cached yet.
                            this._tupleReferenceElements = XFeatureFlagTypedElementList<TupleReference>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("tuple-reference", ""));
                        }
                        else {
                            XTypedServices.SetList(this._tupleReferenceElements, value);
                        }
                    }
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("tuple-selection", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement(this);
            }
            
            /// <summary>
            /// Maps tuple-reference to the TupleReference type, which is shared with other code,
            /// not nested here.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("tuple-reference", ""), typeof(TupleReference));
            }

            ContentModelEntity IXMetaData.GetContentModel() {
                return contentModel;
            }
        }
        
        /// <summary>
        /// Wraps one field-selection element, whose children are field-reference elements with
        /// local type FieldReferenceLocalType.
        /// </summary>
        public class FieldSelectionLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<SelectionCollection.FieldSelectionLocalType.FieldReferenceLocalType> _fieldReferenceElements;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            public static explicit operator FieldSelectionLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<FieldSelectionLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Builds the map and the single-item content model for field-reference.
            /// </summary>
            static FieldSelectionLocalType() {
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(
                    new UnorderedSequenceItemContentModelEntity(XName.Get("field-reference", ""), true));
            }
            
            public FieldSelectionLocalType() {
                RegisterChildElementOrder(XName.Get("field-reference", ""), 0);
            }
            
            /// <summary>
            /// Lazy list of field-reference children. Null assignment clears and drops it, and
            /// non-null assignment initializes or refills it.
            /// </summary>
            public IList<SelectionCollection.FieldSelectionLocalType.FieldReferenceLocalType> FieldReference {
                get {
                    if ((this._fieldReferenceElements == null)) {
                        this._fieldReferenceElements = new XFeatureFlagTypedElementList<SelectionCollection.FieldSelectionLocalType.FieldReferenceLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("field-reference", ""));
                    }
                    return this._fieldReferenceElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._fieldReferenceElements != null)) {
                            this._fieldReferenceElements.Clear();
                            this._fieldReferenceElements = null;
                        }
                    }
                    else {
                        if ((this._fieldReferenceElements == null)) {
                            // The first non-null assignment builds the wrapper from value under
                            // the field-reference name.
                            this._fieldReferenceElements = XFeatureFlagTypedElementList<SelectionCollection.FieldSelectionLocalType.FieldReferenceLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("field-reference", ""));
                        }
                        else {
                            XTypedServices.SetList(this._fieldReferenceElements, value);
                        }
                    }
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("field-selection", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement(this);
            }
            
            /// <summary>
            /// The key field-reference resolves to the nested FieldReferenceLocalType, not to any
            /// outer type of the same purpose.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("field-reference", ""), typeof(SelectionCollection.FieldSelectionLocalType.FieldReferenceLocalType));
            }

            ContentModelEntity IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// Wraps one field-reference element that has string text content plus position and
            /// shelf attributes. Its constructor registers no children, and GetContentModel returns
            /// ContentModelEntity.Default.
            /// </summary>
            public class FieldReferenceLocalType : XTypedElement, IXMetaData {
                
                /// <summary>
                /// Attribute wrapper for position, typed as non-nullable int with XmlTypeCode.Int,
                /// unlike select-tuples, which uses bool?.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<int> _positionAttributes;
                
                /// <summary>
                /// Attribute wrapper for shelf, typed as string.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _shelfAttributes;
                
                public static explicit operator FieldReferenceLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<FieldReferenceLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                public FieldReferenceLocalType() {
                }
                
                /// <summary>
                /// Get returns null when there is no underlying element. Otherwise it converts the
                /// element's text through the xs:string datatype; for example, text Sales yields
                /// the string Sales. Set writes value back through the same datatype.
                /// </summary>
                public string TypedValue {
                    get {
                        XElement e = this.Untyped;
                        if ((e == null)) {
                            return null;
                        }
                        return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string))));
                    }
                    set {
                        this.SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                    }
                }
                
                public XFeatureFlagTypedAttributeList<int> Position {
                    get {
                        if ((this._positionAttributes == null)) {
                            // Built on first read and bound to the position attribute name and the
                            // Int type code.
                            this._positionAttributes = new XFeatureFlagTypedAttributeList<int>(this, XName.Get("position", ""), XmlTypeCode.Int);
                        }
                        return this._positionAttributes;
                    }
                    set {
                        // Null clears and drops the wrapper; a non-null value initializes it or
                        // refills it through SetList.
                        if ((value == null)) {
                            if ((this._positionAttributes != null)) {
                                this._positionAttributes.Clear();
                                this._positionAttributes = null;
                            }
                        }
                        else {
                            if ((this._positionAttributes == null)) {
                                this._positionAttributes = XFeatureFlagTypedAttributeList<int>.Initialize(this, value, XName.Get("position", ""), XmlTypeCode.Int);
                            }
                            else {
                                XTypedServices.SetList(this._positionAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Exposes the shelf attribute as a lazily created string-typed attribute list.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Shelf {
                    get {
                        if ((this._shelfAttributes == null)) {
                            this._shelfAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("shelf", ""), XmlTypeCode.String);
                        }
                        return this._shelfAttributes;
                    }
                    set {
                        if ((value == null)) {
                            if ((this._shelfAttributes != null)) {
                                this._shelfAttributes.Clear();
                                this._shelfAttributes = null;
                            }
                        }
                        else {
                            if ((this._shelfAttributes == null)) {
                                // The first non-null assignment builds the shelf wrapper from
                                // value.
                                this._shelfAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("shelf", ""), XmlTypeCode.String);
                            }
                            else {
                                XTypedServices.SetList(this._shelfAttributes, value);
                            }
                        }
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName {
                    get {
                        return XName.Get("field-reference", "");
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin {
                    get {
                        return SchemaOrigin.Fragment;
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement(this);
                }

                /// <summary>
                /// The element has text and attributes but no child elements, so it reports the
                /// default model and keeps no name-to-type map.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel() {
                    return ContentModelEntity.Default;
                }
            }
        }
        
        /// <summary>
        /// Wraps one bucket-selection element. Its multibucket children are typed as BucketList, so
        /// the XML name and the CLR type name differ.
        /// </summary>
        public class BucketSelectionLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<BucketList> _multibucketElements;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            public static explicit operator BucketSelectionLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<BucketSelectionLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Builds the one-entry map and content model for multibucket.
            /// </summary>
            static BucketSelectionLocalType() {
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(
                    new UnorderedSequenceItemContentModelEntity(XName.Get("multibucket", ""), true));
            }
            
            public BucketSelectionLocalType() {
                RegisterChildElementOrder(XName.Get("multibucket", ""), 0);
            }
            
            /// <summary>
            /// Lazy list of multibucket children as BucketList items, using the same getter and
            /// setter pattern as the other child lists.
            /// </summary>
            public IList<BucketList> Multibucket {
                get {
                    if ((this._multibucketElements == null)) {
                        this._multibucketElements = new XFeatureFlagTypedElementList<BucketList>(this, LinqToXsdTypeManager.Instance, XName.Get("multibucket", ""));
                    }
                    return this._multibucketElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._multibucketElements != null)) {
                            this._multibucketElements.Clear();
                            this._multibucketElements = null;
                        }
                    }
                    else {
                        if ((this._multibucketElements == null)) {
                            // The first non-null assignment builds the wrapper from value under
                            // the multibucket name.
                            this._multibucketElements = XFeatureFlagTypedElementList<BucketList>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("multibucket", ""));
                        }
                        else {
                            XTypedServices.SetList(this._multibucketElements, value);
                        }
                    }
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("bucket-selection", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement(this);
            }
            
            /// <summary>
            /// The multibucket key must match the name used in the property, the constructor and
            /// the content model.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("multibucket", ""), typeof(BucketList));
            }

            ContentModelEntity IXMetaData.GetContentModel() {
                return contentModel;
            }
        }
        
        /// <summary>
        /// Wraps one reference-line-selection element, whose children are reference-line elements
        /// with local type ReferenceLineLocalType.
        /// </summary>
        public class ReferenceLineSelectionLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<SelectionCollection.ReferenceLineSelectionLocalType.ReferenceLineLocalType> _referenceLineElements;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            public static explicit operator ReferenceLineSelectionLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<ReferenceLineSelectionLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Builds the map and the single-item content model for reference-line.
            /// </summary>
            static ReferenceLineSelectionLocalType() {
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(
                    new UnorderedSequenceItemContentModelEntity(XName.Get("reference-line", ""), true));
            }
            
            public ReferenceLineSelectionLocalType() {
                RegisterChildElementOrder(XName.Get("reference-line", ""), 0);
            }
            
            /// <summary>
            /// Lazy list of reference-line children. It never returns null, and null assignment
            /// resets it.
            /// </summary>
            public IList<SelectionCollection.ReferenceLineSelectionLocalType.ReferenceLineLocalType> ReferenceLine {
                get {
                    if ((this._referenceLineElements == null)) {
                        this._referenceLineElements = new XFeatureFlagTypedElementList<SelectionCollection.ReferenceLineSelectionLocalType.ReferenceLineLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("reference-line", ""));
                    }
                    return this._referenceLineElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._referenceLineElements != null)) {
                            this._referenceLineElements.Clear();
                            this._referenceLineElements = null;
                        }
                    }
                    else {
                        if ((this._referenceLineElements == null)) {
                            // The first non-null assignment builds the wrapper from value.
                            this._referenceLineElements = XFeatureFlagTypedElementList<SelectionCollection.ReferenceLineSelectionLocalType.ReferenceLineLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("reference-line", ""));
                        }
                        else {
                            XTypedServices.SetList(this._referenceLineElements, value);
                        }
                    }
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("reference-line-selection", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement(this);
            }
            
            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("reference-line", ""), typeof(SelectionCollection.ReferenceLineSelectionLocalType.ReferenceLineLocalType));
            }

            ContentModelEntity IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// Wraps one reference-line element whose only content is text. It has no attributes or
            /// child lists, and its model is the default.
            /// </summary>
            public class ReferenceLineLocalType : XTypedElement, IXMetaData {
                
                public static explicit operator ReferenceLineLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<ReferenceLineLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                public ReferenceLineLocalType() {
                }
                
                /// <summary>
                /// Returns null when there is no underlying element; otherwise it converts the text
                /// through the xs:string datatype. Set writes through the same datatype.
                /// </summary>
                public string TypedValue {
                    get {
                        XElement e = this.Untyped;
                        if ((e == null)) {
                            return null;
                        }
                        return ((string)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(e.Value, typeof(string))));
                    }
                    set {
                        this.SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName {
                    get {
                        return XName.Get("reference-line", "");
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin {
                    get {
                        return SchemaOrigin.Fragment;
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement(this);
                }

                /// <summary>
                /// The default model reflects that this element has text only.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel() {
                    return ContentModelEntity.Default;
                }
            }
        }
        
        /// <summary>
        /// Wraps one trendline-selection element, whose children are trendline elements carrying
        /// integer text.
        /// </summary>
        public class TrendlineSelectionLocalType : XTypedElement, IXMetaData {
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<SelectionCollection.TrendlineSelectionLocalType.TrendlineLocalType> _trendlineElements;
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            
            public static explicit operator TrendlineSelectionLocalType(XElement xe) {
                return XTypedServices.ToXTypedElement<TrendlineSelectionLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Builds the map and the single-item content model for trendline.
            /// </summary>
            static TrendlineSelectionLocalType() {
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(
                    new UnorderedSequenceItemContentModelEntity(XName.Get("trendline", ""), true));
            }
            
            public TrendlineSelectionLocalType() {
                RegisterChildElementOrder(XName.Get("trendline", ""), 0);
            }
            
            /// <summary>
            /// Lazy list of trendline children. Null assignment clears and drops the wrapper, and
            /// non-null assignment initializes or refills it.
            /// </summary>
            public IList<SelectionCollection.TrendlineSelectionLocalType.TrendlineLocalType> Trendline {
                get {
                    if ((this._trendlineElements == null)) {
                        this._trendlineElements = new XFeatureFlagTypedElementList<SelectionCollection.TrendlineSelectionLocalType.TrendlineLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("trendline", ""));
                    }
                    return this._trendlineElements;
                }
                set {
                    if ((value == null)) {
                        if ((this._trendlineElements != null)) {
                            this._trendlineElements.Clear();
                            this._trendlineElements = null;
                        }
                    }
                    else {
                        if ((this._trendlineElements == null)) {
                            // The first non-null assignment builds the wrapper from value under
                            // the trendline name.
                            this._trendlineElements = XFeatureFlagTypedElementList<SelectionCollection.TrendlineSelectionLocalType.TrendlineLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("trendline", ""));
                        }
                        else {
                            XTypedServices.SetList(this._trendlineElements, value);
                        }
                    }
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName {
                get {
                    return XName.Get("trendline-selection", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin {
                get {
                    return SchemaOrigin.Fragment;
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override XTypedElement Clone() {
                return XTypedServices.CloneXTypedElement(this);
            }
            
            /// <summary>
            /// Maps trendline to the nested TrendlineLocalType. It is called once from the static
            /// constructor.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(XName.Get("trendline", ""), typeof(SelectionCollection.TrendlineSelectionLocalType.TrendlineLocalType));
            }

            ContentModelEntity IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// Wraps one trendline element whose text is read as a nullable int. Its model is the
            /// default.
            /// </summary>
            public class TrendlineLocalType : XTypedElement, IXMetaData {
                
                public static explicit operator TrendlineLocalType(XElement xe) {
                    return XTypedServices.ToXTypedElement<TrendlineLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                public TrendlineLocalType() {
                }
                
                /// <summary>
                /// Two cases yield null: there is no underlying element, or the text is empty.
                /// Otherwise the text goes through the xs:int datatype. For example, text 3 yields
                /// 3, empty text yields null, and text that is not an int makes the conversion fail
                /// instead of yielding null.
                /// </summary>
                public Nullable<int> TypedValue {
                    get {
                        XElement e = this.Untyped;
                        if ((e == null)) {
                            return new Nullable<int>();
                        }
                        // Checked before conversion so that an element with empty text reads as no
                        // value and does not reach the int conversion.
                        if (string.IsNullOrEmpty(e.Value)) {
                            return new Nullable<int>();
                        }
                        // ChangeType returns object, so the result is unboxed to int and then
                        // widened to int?.
                        return ((int)(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Int).Datatype.ChangeType(e.Value, typeof(int))));
                    }
                    set {
                        // Writes value back through the same xs:int datatype that the getter reads
                        // with.
                        this.SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Int).Datatype);
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName {
                    get {
                        return XName.Get("trendline", "");
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin {
                    get {
                        return SchemaOrigin.Fragment;
                    }
                }
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override XTypedElement Clone() {
                    return XTypedServices.CloneXTypedElement(this);
                }

                ContentModelEntity IXMetaData.GetContentModel() {
                    return ContentModelEntity.Default;
                }
            }
        }
    }
}
