/*
 * Maps a graph XML element and everything under it onto typed LINQ to XSD classes, so callers can
 * read and edit the tree through properties instead of raw XElement queries. DatagraphGraphGGraph
 * wraps graph. Its nested classes wrap properties, node-execution-subgraphs with pairs, nodes with
 * four node kinds, and edges, while graph-node embeds another DatagraphGraphGGraph, so graphs can
 * nest. Each class fills static metadata once in its static constructor: first the element
 * dictionary, then the content model. Instance constructors register child positions, properties
 * build list wrappers lazily, and explicit operators convert XElements through the shared
 * LinqToXsdTypeManager.Instance.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System.Linq;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System;
    using System.Diagnostics;
    using global::Xml.Schema.Linq;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

    /// <summary>
    ///	<para>A model for derived XML schema type Graph.</para>
    /// </summary>
    public class DatagraphGraphGGraph : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Wraps the graph-level properties element, whose only child is
        /// default-execution-subgraph-guid. Its static fields belong to this nested class alone.
        /// They are separate from those of GraphNodeLocalType.PropertiesLocalType, which wraps a
        /// different properties element with name and description children, even though both report
        /// the schema name properties.
        /// </summary>
        public class PropertiesLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// Name-to-type map shared by every instance of this class. The IXMetaData getter below
            /// returns this same object, not a copy, so an entry added through it is seen by all
            /// instances. The field initializer runs before the static constructor body, which is
            /// why BuildElementDictionary can add to it there.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
            /// <summary>
            /// Has no initializer and stays null until the static constructor assigns it. The
            /// runtime runs that constructor before any instance is created, so GetContentModel
            /// never returns null for a live instance.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;

            /// <summary>
            /// This static constructor fills the element dictionary first and then builds a
            /// one-item content model for default-execution-subgraph-guid. That item is flagged
            /// isMultiple: false, in line with its IList&lt;&gt; dictionary entry.
            /// </summary>
            static PropertiesLocalType()
            {
                // Runs before the content model is built. If the dictionary ever received the same
                // name twice, Dictionary.Add would throw inside the static constructor. The
                // runtime would then raise TypeInitializationException on every later use of this
                // class.
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                    new UnorderedSequenceItemContentModelEntity(XName.Get("default-execution-subgraph-guid"), isMultiple: false),
                });
            }
            /// <summary>
            /// Runs for every new instance after the base XTypedElement constructor, so each object
            /// records the child order on its own, apart from the static metadata.
            /// </summary>
            public PropertiesLocalType()
            {
                // Registers default-execution-subgraph-guid at position 0, matching its place as
                // the first and only item of the content model. Any child added later should take
                // the next index, in the same order as that list.
                RegisterChildElementOrder(XName.Get("default-execution-subgraph-guid"), 0);
            }

            /// <summary>
            /// Wraps a default-execution-subgraph-guid element. It carries its data only in a value
            /// attribute and has no child elements, so it needs no element dictionary or child
            /// order of its own.
            /// </summary>
            public class DefaultExecutionSubgraphGuidLocalType : XTypedElement, IXMetaData
            {

                /// <summary>
                /// Stays null until Value is first read or set to a non-null list. The Value setter
                /// can set it back to null.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _valueAttributes;
                /// <summary>
                /// Exposes the value attribute as a string attribute list bound to this element.
                /// Reading it never yields null: the first read builds an empty list, and later
                /// reads return that same object. A caller may therefore keep the reference and see
                /// later changes made through it.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Value
                {
                    get
                    {
                        // The check and assignment are not guarded by a lock, so an instance
                        // should be used from one thread at a time. Two racing first reads could
                        // each build a list.
                        if ((this._valueAttributes == null))
                        {
                            // Binds the new list to this element, to the attribute name value (no
                            // namespace) and to XmlTypeCode.String, which matches the string type
                            // argument. The type argument and the type code have to be changed
                            // together.
                            this._valueAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("value"), XmlTypeCode.String);
                        }
                        return this._valueAttributes;
                    }
                    set
                    {
                        // Setting null is a reset. If a list exists it is emptied and the field
                        // dropped; if none exists nothing happens. For example, after setting
                        // null, the next read builds a fresh empty list rather than returning
                        // null.
                        if ((value == null))
                        {
                            if ((this._valueAttributes != null))
                            {
                                // Clear runs before the reference is dropped, so the list is
                                // emptied rather than merely forgotten while it is still tied to
                                // this element.
                                this._valueAttributes.Clear();
                                this._valueAttributes = null;
                            }
                        }
                        else if ((this._valueAttributes == null))
                        {
                            // First non-null assignment. Initialize builds this class's own list
                            // from the supplied values instead of storing the caller's list, so
                            // the caller's collection is not the object held in the field.
                            this._valueAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value"), XmlTypeCode.String);
                        }
                        else
                        {
                            // Later non-null assignments keep the same list object and pass it,
                            // with the new values, to XTypedServices.SetList. For example, setting
                            // a two-item list and then a three-item list calls Initialize once and
                            // SetList once. A reference taken after the first set still points at
                            // the list held in the field.
                            XTypedServices.SetList(this._valueAttributes, value);
                        }
                    }
                }
                /// <summary>
                /// Reports default-execution-subgraph-guid as the schema name, the same name the
                /// parent uses for this child in its content model and list.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("default-execution-subgraph-guid");
                    }
                }
                /// <summary>
                /// Returns SchemaOrigin.Fragment, as every class here does, the outer graph class
                /// included.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        return SchemaOrigin.Fragment;
                    }
                }
                /// <summary>
                /// Every class here returns the single shared LinqToXsdTypeManager.Instance. The
                /// conversion operators and element-list constructors receive the same manager, so
                /// typed lookups go through one manager.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                /// <summary>
                /// Hands the copy to XTypedServices.CloneXTypedElement. The result is typed as
                /// XTypedElement, so the caller must cast it back to this class.
                /// </summary>
                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement(this);
                }

                /// <summary>
                /// Turns an XElement into this typed wrapper through XTypedServices.ToXTypedElement
                /// with the shared type manager. Because the operator is explicit, the call site
                /// needs a cast.
                /// </summary>
                public static explicit operator DefaultExecutionSubgraphGuidLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<DefaultExecutionSubgraphGuidLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Returns ContentModelEntity.Default because this element defines no child
                /// elements, only an attribute. The classes that do have children return their
                /// static contentModel instead.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return ContentModelEntity.Default;
                }
            }
    
            /// <summary>
            /// Backing list for the default-execution-subgraph-guid children. It is null until the
            /// property below is first read or given a non-null list.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<DefaultExecutionSubgraphGuidLocalType> _defaultExecutionSubgraphGuidElements;
            /// <summary>
            /// Exposed as IList even though the content model lists this child once, so the list
            /// may hold zero, one or more wrappers and callers that want one should check Count.
            /// The getter and setter follow the attribute lists' lazy-create, clear-on-null,
            /// Initialize-then-SetList pattern, but also pass the type manager so children can be
            /// typed.
            /// </summary>
            public IList<DefaultExecutionSubgraphGuidLocalType> DefaultExecutionSubgraphGuid
            {
                get
                {
                    if ((this._defaultExecutionSubgraphGuidElements == null))
                    {
                        // Ties the list to this element, the shared type manager and the child
                        // name default-execution-subgraph-guid. That name must match the spelling
                        // in the content model, the dictionary and RegisterChildElementOrder,
                        // which each write it out separately.
                        this._defaultExecutionSubgraphGuidElements = new XFeatureFlagTypedElementList<DefaultExecutionSubgraphGuidLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("default-execution-subgraph-guid"));
                    }
                    return this._defaultExecutionSubgraphGuidElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._defaultExecutionSubgraphGuidElements != null))
                        {
                            this._defaultExecutionSubgraphGuidElements.Clear();
                            this._defaultExecutionSubgraphGuidElements = null;
                        }
                    }
                    else if ((this._defaultExecutionSubgraphGuidElements == null))
                    {
                        this._defaultExecutionSubgraphGuidElements = XFeatureFlagTypedElementList<DefaultExecutionSubgraphGuidLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("default-execution-subgraph-guid"));
                    }
                    else
                    {
                        XTypedServices.SetList(this._defaultExecutionSubgraphGuidElements, value);
                    }
                }
            }
            /// <summary>
            /// Returns the static dictionary filled by BuildElementDictionary. For this class it
            /// holds exactly one entry.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            /// <summary>
            /// Reports properties, the same schema name that GraphNodeLocalType.PropertiesLocalType
            /// reports. The two are told apart by the class that holds them, not by name.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    return XName.Get("properties");
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    return SchemaOrigin.Fragment;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
    
            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement(this);
            }
    
            /// <summary>
            /// Called exactly once, from the static constructor. Its only key is
            /// default-execution-subgraph-guid, the same string that the content model, the
            /// instance constructor and the DefaultExecutionSubgraphGuid list each spell out
            /// separately.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("default-execution-subgraph-guid"), typeof(IList<>));
            }

            /// <summary>
            /// Converts an XElement to the graph-level PropertiesLocalType. Inside
            /// GraphNodeLocalType the name PropertiesLocalType means the other class, so code there
            /// that wants this one must qualify it as DatagraphGraphGGraph.PropertiesLocalType.
            /// </summary>
            public static explicit operator PropertiesLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<PropertiesLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            /// <summary>
            /// Returns the one-item unordered-sequence model built in the static constructor. Every
            /// caller gets the same instance.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }
        /// <summary>
        /// Wraps node-execution-subgraphs, a container of pair elements. Each pair holds a
        /// node-guid and an execution-subgraph-guid as attributes.
        /// </summary>
        public class NodeExecutionSubgraphsLocalType : XTypedElement, IXMetaData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;

            /// <summary>
            /// Like the other element classes, fills the dictionary first and then builds the
            /// content model. Both are static, so they are built once for this class no matter how
            /// many instances exist.
            /// </summary>
            static NodeExecutionSubgraphsLocalType()
            {
                BuildElementDictionary();
                // pair is flagged isMultiple: true and is mapped to PairLocalType in the dictionary,
                // which is the concrete-type pattern.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                    new UnorderedSequenceItemContentModelEntity(XName.Get("pair"), isMultiple: true),
                });
            }
            /// <summary>
            /// Registers pair at position 0. It is the only child kind, so the index has nothing to
            /// be ordered against.
            /// </summary>
            public NodeExecutionSubgraphsLocalType()
            {
                RegisterChildElementOrder(XName.Get("pair"), 0);
            }

            /// <summary>
            /// Wraps one pair element. Both of its values are string attributes and it has no child
            /// elements, so its content model is the default one.
            /// </summary>
            public class PairLocalType : XTypedElement, IXMetaData
            {

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _executionSubgraphGuidAttributes;
                /// <summary>
                /// Lazily exposes the execution-subgraph-guid attribute list. The values are typed
                /// as string with XmlTypeCode.String, not as System.Guid, so the property's type
                /// imposes no GUID format.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> ExecutionSubgraphGuid
                {
                    get
                    {
                        if ((this._executionSubgraphGuidAttributes == null))
                        {
                            this._executionSubgraphGuidAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("execution-subgraph-guid"), XmlTypeCode.String);
                        }
                        return this._executionSubgraphGuidAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._executionSubgraphGuidAttributes != null))
                            {
                                this._executionSubgraphGuidAttributes.Clear();
                                this._executionSubgraphGuidAttributes = null;
                            }
                        }
                        else if ((this._executionSubgraphGuidAttributes == null))
                        {
                            this._executionSubgraphGuidAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("execution-subgraph-guid"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._executionSubgraphGuidAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _nodeGuidAttributes;
                /// <summary>
                /// Lazily exposes the node-guid attribute list of this pair. The attribute name is
                /// the same as for NodeGuid on the node classes in NodesLocalType.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> NodeGuid
                {
                    get
                    {
                        if ((this._nodeGuidAttributes == null))
                        {
                            this._nodeGuidAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("node-guid"), XmlTypeCode.String);
                        }
                        return this._nodeGuidAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._nodeGuidAttributes != null))
                            {
                                this._nodeGuidAttributes.Clear();
                                this._nodeGuidAttributes = null;
                            }
                        }
                        else if ((this._nodeGuidAttributes == null))
                        {
                            this._nodeGuidAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("node-guid"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._nodeGuidAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("pair");
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        return SchemaOrigin.Fragment;
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
    
                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement(this);
                }

                public static explicit operator PairLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<PairLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
    
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return ContentModelEntity.Default;
                }
            }
    
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<PairLocalType> _pairElements;
            /// <summary>
            /// Lists the pair children. Nothing in this class checks that a pair's node-guid or
            /// execution-subgraph-guid names a node or subgraph present in the graph.
            /// </summary>
            public IList<PairLocalType> Pair
            {
                get
                {
                    if ((this._pairElements == null))
                    {
                        // Builds the wrapper list on first read, so reading Pair never returns
                        // null, even when the element has no pair children.
                        this._pairElements = new XFeatureFlagTypedElementList<PairLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("pair"));
                    }
                    return this._pairElements;
                }
                set
                {
                    // Setting null empties and drops an existing list. A later read builds a new,
                    // empty one.
                    if ((value == null))
                    {
                        if ((this._pairElements != null))
                        {
                            this._pairElements.Clear();
                            this._pairElements = null;
                        }
                    }
                    else if ((this._pairElements == null))
                    {
                        this._pairElements = XFeatureFlagTypedElementList<PairLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("pair"));
                    }
                    else
                    {
                        XTypedServices.SetList(this._pairElements, value);
                    }
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    return XName.Get("node-execution-subgraphs");
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    return SchemaOrigin.Fragment;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
    
            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement(this);
            }
    
            private static void BuildElementDictionary()
            {
                // Called once, from the static constructor. A second call on the same dictionary
                // would throw, because pair is already a key.
                localElementDictionary.Add(XName.Get("pair"), typeof(PairLocalType));
            }

            public static explicit operator NodeExecutionSubgraphsLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<NodeExecutionSubgraphsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }
        /// <summary>
        /// Wraps nodes, which holds four kinds of node element side by side: graph-node,
        /// single-value-field-node, dashboard-zone-visibility-node and axis-title-node. Each kind
        /// has its own nested class and its own list property, so nodes of different kinds never
        /// share one list.
        /// </summary>
        public class NodesLocalType : XTypedElement, IXMetaData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;

            /// <summary>
            /// Fills the four-entry dictionary, then the four-item unordered-sequence model. The
            /// model lists graph-node, single-value-field-node, dashboard-zone-visibility-node and
            /// axis-title-node in that order, and the instance constructor follows it.
            /// </summary>
            static NodesLocalType()
            {
                BuildElementDictionary();
                // Adding a fifth node kind takes five changes: an item here, an entry in
                // BuildElementDictionary, a RegisterChildElementOrder call with index 4, a nested
                // class and a list property. Leaving any of them out would make these parts
                // disagree about the children.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                    new UnorderedSequenceItemContentModelEntity(XName.Get("graph-node"), isMultiple: true),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("single-value-field-node"), isMultiple: true),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("dashboard-zone-visibility-node"), isMultiple: true),
                    new UnorderedSequenceItemContentModelEntity(XName.Get("axis-title-node"), isMultiple: true),
                });
            }
            /// <summary>
            /// Each new instance registers the four child names with indexes 0 to 3.
            /// </summary>
            public NodesLocalType()
            {
                // graph-node gets 0, single-value-field-node 1, dashboard-zone-visibility-node 2
                // and axis-title-node 3, the same order as the content model items. A renumbered
                // or repeated index would no longer match that list.
                RegisterChildElementOrder(XName.Get("graph-node"), 0);
                RegisterChildElementOrder(XName.Get("single-value-field-node"), 1);
                RegisterChildElementOrder(XName.Get("dashboard-zone-visibility-node"), 2);
                RegisterChildElementOrder(XName.Get("axis-title-node"), 3);
            }

            /// <summary>
            /// Wraps graph-node, the one node kind with child elements: an embedded graph,
            /// properties, inputs and outputs, plus a guid attribute. Its graph child is typed as
            /// the outer DatagraphGraphGGraph, so a graph can hold nodes that hold graphs, to
            /// whatever depth the XML has.
            /// </summary>
            public class GraphNodeLocalType : XTypedElement, IXMetaData
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;

                /// <summary>
                /// Fills this class's own four-entry dictionary, then its content model. These
                /// statics are separate from the outer graph's, even though both classes have a
                /// properties child.
                /// </summary>
                static GraphNodeLocalType()
                {
                    BuildElementDictionary();
                    // All four children of graph-node are flagged isMultiple: false, in line with their
                    // IList<> dictionary entries further down.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("graph"), isMultiple: false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("properties"), isMultiple: false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("inputs"), isMultiple: false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("outputs"), isMultiple: false),
                    });
                }
                /// <summary>
                /// Registers graph, properties, inputs and outputs at positions 0 to 3 for each new
                /// instance, in the same order as the content model.
                /// </summary>
                public GraphNodeLocalType()
                {
                    RegisterChildElementOrder(XName.Get("graph"), 0);
                    RegisterChildElementOrder(XName.Get("properties"), 1);
                    RegisterChildElementOrder(XName.Get("inputs"), 2);
                    RegisterChildElementOrder(XName.Get("outputs"), 3);
                }

                /// <summary>
                /// Nested inside GraphNodeLocalType, so within that class the unqualified name
                /// PropertiesLocalType finds this class first under C# name lookup, not the
                /// graph-level class of the same name.
                /// </summary>
                public class PropertiesLocalType : XTypedElement, IXMetaData
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static ContentModelEntity contentModel;

                    /// <summary>
                    /// Runs once for this nested class. Its dictionary and model are independent of
                    /// the graph-level PropertiesLocalType's, which has a different child.
                    /// </summary>
                    static PropertiesLocalType()
                    {
                        BuildElementDictionary();
                        // name and description are the two children of a graph-node's properties
                        // element. Both are flagged isMultiple: false.
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("name"), isMultiple: false),
                            new UnorderedSequenceItemContentModelEntity(XName.Get("description"), isMultiple: false),
                        });
                    }
                    /// <summary>
                    /// Registers name at 0 and description at 1, the same order as the content
                    /// model.
                    /// </summary>
                    public PropertiesLocalType()
                    {
                        RegisterChildElementOrder(XName.Get("name"), 0);
                        RegisterChildElementOrder(XName.Get("description"), 1);
                    }

                    /// <summary>
                    /// Wraps the name element, which holds its text in a value attribute and has no
                    /// child elements.
                    /// </summary>
                    public class NameLocalType : XTypedElement, IXMetaData
                    {

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<string> _valueAttributes;
                        /// <summary>
                        /// Lazily exposes the value attribute as a string list.
                        /// DescriptionLocalType and DefaultExecutionSubgraphGuidLocalType use the
                        /// same attribute name value, but each list is bound to its own element
                        /// instance.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<string> Value
                        {
                            get
                            {
                                if ((this._valueAttributes == null))
                                {
                                    this._valueAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("value"), XmlTypeCode.String);
                                }
                                return this._valueAttributes;
                            }
                            set
                            {
                                // Null resets the list: an existing one is cleared before the
                                // field is dropped, and a missing one is left alone.
                                if ((value == null))
                                {
                                    if ((this._valueAttributes != null))
                                    {
                                        this._valueAttributes.Clear();
                                        this._valueAttributes = null;
                                    }
                                }
                                else if ((this._valueAttributes == null))
                                {
                                    // Initialize builds a new list from the supplied values. Later
                                    // non-null assignments go through SetList on that same object
                                    // instead.
                                    this._valueAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value"), XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList(this._valueAttributes, value);
                                }
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            get
                            {
                                return XName.Get("name");
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return SchemaOrigin.Fragment;
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
        
                        /// <summary>
                        /// Returns a copy typed as XTypedElement. Cast it to NameLocalType to reach
                        /// Value.
                        /// </summary>
                        public override XTypedElement Clone()
                        {
                            return XTypedServices.CloneXTypedElement(this);
                        }

                        public static explicit operator NameLocalType(XElement xe)
                        {
                            return XTypedServices.ToXTypedElement<NameLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
        
                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            return ContentModelEntity.Default;
                        }
                    }
                    /// <summary>
                    /// Wraps the description element. Like NameLocalType it carries only a value
                    /// attribute, so the two classes differ only in schema name and conversion
                    /// operator.
                    /// </summary>
                    public class DescriptionLocalType : XTypedElement, IXMetaData
                    {

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<string> _valueAttributes;
                        /// <summary>
                        /// The same lazy value-attribute list as NameLocalType.Value, but bound to
                        /// the description element rather than to name.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<string> Value
                        {
                            get
                            {
                                if ((this._valueAttributes == null))
                                {
                                    this._valueAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("value"), XmlTypeCode.String);
                                }
                                return this._valueAttributes;
                            }
                            set
                            {
                                if ((value == null))
                                {
                                    if ((this._valueAttributes != null))
                                    {
                                        this._valueAttributes.Clear();
                                        this._valueAttributes = null;
                                    }
                                }
                                else if ((this._valueAttributes == null))
                                {
                                    this._valueAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value"), XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList(this._valueAttributes, value);
                                }
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            get
                            {
                                return XName.Get("description");
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return SchemaOrigin.Fragment;
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
        
                        public override XTypedElement Clone()
                        {
                            return XTypedServices.CloneXTypedElement(this);
                        }

                        public static explicit operator DescriptionLocalType(XElement xe)
                        {
                            return XTypedServices.ToXTypedElement<DescriptionLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
        
                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            return ContentModelEntity.Default;
                        }
                    }
    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<NameLocalType> _nameElements;
                    /// <summary>
                    /// Name is an IList, so a graph-node's properties can hold any number of name
                    /// wrappers. Code that wants one name has to pick an item, such as index 0, and
                    /// allow for Count being 0.
                    /// </summary>
                    public IList<NameLocalType> Name
                    {
                        get
                        {
                            if ((this._nameElements == null))
                            {
                                // Binds the list to this properties element and the child name
                                // name. That name must match the dictionary key and the
                                // RegisterChildElementOrder call.
                                this._nameElements = new XFeatureFlagTypedElementList<NameLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("name"));
                            }
                            return this._nameElements;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._nameElements != null))
                                {
                                    this._nameElements.Clear();
                                    this._nameElements = null;
                                }
                            }
                            else if ((this._nameElements == null))
                            {
                                this._nameElements = XFeatureFlagTypedElementList<NameLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("name"));
                            }
                            else
                            {
                                XTypedServices.SetList(this._nameElements, value);
                            }
                        }
                    }
    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<DescriptionLocalType> _descriptionElements;
                    /// <summary>
                    /// Lists the description children. On first read it is empty, not null, when
                    /// the element has none.
                    /// </summary>
                    public IList<DescriptionLocalType> Description
                    {
                        get
                        {
                            if ((this._descriptionElements == null))
                            {
                                this._descriptionElements = new XFeatureFlagTypedElementList<DescriptionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("description"));
                            }
                            return this._descriptionElements;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._descriptionElements != null))
                                {
                                    this._descriptionElements.Clear();
                                    this._descriptionElements = null;
                                }
                            }
                            else if ((this._descriptionElements == null))
                            {
                                // The first non-null assignment builds the list through Initialize
                                // with the shared type manager. Later assignments reuse it through
                                // SetList.
                                this._descriptionElements = XFeatureFlagTypedElementList<DescriptionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("description"));
                            }
                            else
                            {
                                XTypedServices.SetList(this._descriptionElements, value);
                            }
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                    {
                        get
                        {
                            return localElementDictionary;
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        get
                        {
                            return XName.Get("properties");
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return SchemaOrigin.Fragment;
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
        
                    public override XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement(this);
                    }
        
                    private static void BuildElementDictionary()
                    {
                        // Both entries map to IList<>, following the isMultiple: false pattern.
                        localElementDictionary.Add(XName.Get("name"), typeof(IList<>));
                        localElementDictionary.Add(XName.Get("description"), typeof(IList<>));
                    }

                    /// <summary>
                    /// Converts to GraphNodeLocalType.PropertiesLocalType. A properties XElement
                    /// taken from the graph level should go through the graph-level operator
                    /// instead, because the two classes expect different children.
                    /// </summary>
                    public static explicit operator PropertiesLocalType(XElement xe)
                    {
                        return XTypedServices.ToXTypedElement<PropertiesLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        return contentModel;
                    }
                }
                /// <summary>
                /// Wraps inputs, a container of input elements, each identified by an id attribute.
                /// </summary>
                public class InputsLocalType : XTypedElement, IXMetaData
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static ContentModelEntity contentModel;

                    /// <summary>
                    /// Fills the one-entry dictionary, then the content model, once for this class.
                    /// </summary>
                    static InputsLocalType()
                    {
                        BuildElementDictionary();
                        // input is flagged isMultiple: true and maps to InputLocalType, which is the
                        // concrete-type pattern.
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("input"), isMultiple: true),
                        });
                    }
                    /// <summary>
                    /// Registers input at position 0 for each instance.
                    /// </summary>
                    public InputsLocalType()
                    {
                        RegisterChildElementOrder(XName.Get("input"), 0);
                    }

                    /// <summary>
                    /// Wraps one input element. Its only data is the id attribute.
                    /// </summary>
                    public class InputLocalType : XTypedElement, IXMetaData
                    {

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<string> _idAttributes;
                        /// <summary>
                        /// Lazily exposes the id attribute as a string list. OutputLocalType uses
                        /// the same attribute name id. Nothing in these classes ties an input id to
                        /// an output id or to an edge.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<string> Id
                        {
                            get
                            {
                                if ((this._idAttributes == null))
                                {
                                    this._idAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("id"), XmlTypeCode.String);
                                }
                                return this._idAttributes;
                            }
                            set
                            {
                                if ((value == null))
                                {
                                    if ((this._idAttributes != null))
                                    {
                                        this._idAttributes.Clear();
                                        this._idAttributes = null;
                                    }
                                }
                                else if ((this._idAttributes == null))
                                {
                                    this._idAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("id"), XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList(this._idAttributes, value);
                                }
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            get
                            {
                                return XName.Get("input");
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return SchemaOrigin.Fragment;
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
        
                        public override XTypedElement Clone()
                        {
                            return XTypedServices.CloneXTypedElement(this);
                        }

                        public static explicit operator InputLocalType(XElement xe)
                        {
                            return XTypedServices.ToXTypedElement<InputLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
        
                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            return ContentModelEntity.Default;
                        }
                    }
    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<InputLocalType> _inputElements;
                    /// <summary>
                    /// Lists the input children. Reading it creates an empty list when there are
                    /// none, so Count is 0 rather than the list being a null reference.
                    /// </summary>
                    public IList<InputLocalType> Input
                    {
                        get
                        {
                            if ((this._inputElements == null))
                            {
                                this._inputElements = new XFeatureFlagTypedElementList<InputLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("input"));
                            }
                            return this._inputElements;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._inputElements != null))
                                {
                                    this._inputElements.Clear();
                                    this._inputElements = null;
                                }
                            }
                            else if ((this._inputElements == null))
                            {
                                this._inputElements = XFeatureFlagTypedElementList<InputLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("input"));
                            }
                            else
                            {
                                XTypedServices.SetList(this._inputElements, value);
                            }
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                    {
                        get
                        {
                            return localElementDictionary;
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        get
                        {
                            return XName.Get("inputs");
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return SchemaOrigin.Fragment;
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
        
                    public override XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement(this);
                    }
        
                    private static void BuildElementDictionary()
                    {
                        // This entry maps to the concrete InputLocalType, paired with the isMultiple:
                        // true flag above.
                        localElementDictionary.Add(XName.Get("input"), typeof(InputLocalType));
                    }

                    public static explicit operator InputsLocalType(XElement xe)
                    {
                        return XTypedServices.ToXTypedElement<InputsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        return contentModel;
                    }
                }
                /// <summary>
                /// Wraps outputs. It has the same shape as InputsLocalType, with output children
                /// that each carry an id attribute.
                /// </summary>
                public class OutputsLocalType : XTypedElement, IXMetaData
                {
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static ContentModelEntity contentModel;

                    static OutputsLocalType()
                    {
                        BuildElementDictionary();
                        // output is flagged isMultiple: true and maps to OutputLocalType, mirroring
                        // inputs.
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("output"), isMultiple: true),
                        });
                    }
                    /// <summary>
                    /// Registers output at position 0 for each instance.
                    /// </summary>
                    public OutputsLocalType()
                    {
                        RegisterChildElementOrder(XName.Get("output"), 0);
                    }

                    /// <summary>
                    /// Wraps one output element, with a single id attribute and no children.
                    /// </summary>
                    public class OutputLocalType : XTypedElement, IXMetaData
                    {

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<string> _idAttributes;
                        /// <summary>
                        /// The same lazy id list as InputLocalType.Id, but bound to this output
                        /// element.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<string> Id
                        {
                            get
                            {
                                if ((this._idAttributes == null))
                                {
                                    this._idAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("id"), XmlTypeCode.String);
                                }
                                return this._idAttributes;
                            }
                            set
                            {
                                if ((value == null))
                                {
                                    if ((this._idAttributes != null))
                                    {
                                        this._idAttributes.Clear();
                                        this._idAttributes = null;
                                    }
                                }
                                else if ((this._idAttributes == null))
                                {
                                    this._idAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("id"), XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList(this._idAttributes, value);
                                }
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            get
                            {
                                return XName.Get("output");
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin
                        {
                            get
                            {
                                return SchemaOrigin.Fragment;
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager
                        {
                            get
                            {
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
        
                        public override XTypedElement Clone()
                        {
                            return XTypedServices.CloneXTypedElement(this);
                        }

                        public static explicit operator OutputLocalType(XElement xe)
                        {
                            return XTypedServices.ToXTypedElement<OutputLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
        
                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            return ContentModelEntity.Default;
                        }
                    }
    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<OutputLocalType> _outputElements;
                    /// <summary>
                    /// Lists the output children. The setter's null, first-set and later-set
                    /// branches behave as they do in Input.
                    /// </summary>
                    public IList<OutputLocalType> Output
                    {
                        get
                        {
                            if ((this._outputElements == null))
                            {
                                this._outputElements = new XFeatureFlagTypedElementList<OutputLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("output"));
                            }
                            return this._outputElements;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._outputElements != null))
                                {
                                    this._outputElements.Clear();
                                    this._outputElements = null;
                                }
                            }
                            else if ((this._outputElements == null))
                            {
                                this._outputElements = XFeatureFlagTypedElementList<OutputLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("output"));
                            }
                            else
                            {
                                XTypedServices.SetList(this._outputElements, value);
                            }
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                    {
                        get
                        {
                            return localElementDictionary;
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        get
                        {
                            return XName.Get("outputs");
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return SchemaOrigin.Fragment;
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
        
                    public override XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement(this);
                    }
        
                    private static void BuildElementDictionary()
                    {
                        // output maps to its concrete class, paired with the isMultiple: true flag.
                        localElementDictionary.Add(XName.Get("output"), typeof(OutputLocalType));
                    }

                    public static explicit operator OutputsLocalType(XElement xe)
                    {
                        return XTypedServices.ToXTypedElement<OutputsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        return contentModel;
                    }
                }

                /// <summary>
                /// Backing list for the embedded graph. Its element type is the outermost class
                /// here, not a nested one.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<DatagraphGraphGGraph> _graphElements;
                /// <summary>
                /// Returns nested graphs as full DatagraphGraphGGraph objects, each with its own
                /// properties, nodes, edges and further graph-nodes. For example,
                /// Graph[0].Nodes[0].GraphNode[0].Graph goes two levels down. The depth is limited
                /// only by the XML.
                /// </summary>
                public IList<DatagraphGraphGGraph> Graph
                {
                    get
                    {
                        if ((this._graphElements == null))
                        {
                            this._graphElements = new XFeatureFlagTypedElementList<DatagraphGraphGGraph>(this, LinqToXsdTypeManager.Instance, XName.Get("graph"));
                        }
                        return this._graphElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._graphElements != null))
                            {
                                this._graphElements.Clear();
                                this._graphElements = null;
                            }
                        }
                        else if ((this._graphElements == null))
                        {
                            this._graphElements = XFeatureFlagTypedElementList<DatagraphGraphGGraph>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("graph"));
                        }
                        else
                        {
                            XTypedServices.SetList(this._graphElements, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<PropertiesLocalType> _propertiesElements;
                /// <summary>
                /// Here PropertiesLocalType resolves to GraphNodeLocalType.PropertiesLocalType, the
                /// name-and-description class, not the graph-level one with
                /// default-execution-subgraph-guid.
                /// </summary>
                public IList<PropertiesLocalType> Properties
                {
                    get
                    {
                        if ((this._propertiesElements == null))
                        {
                            this._propertiesElements = new XFeatureFlagTypedElementList<PropertiesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("properties"));
                        }
                        return this._propertiesElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._propertiesElements != null))
                            {
                                this._propertiesElements.Clear();
                                this._propertiesElements = null;
                            }
                        }
                        else if ((this._propertiesElements == null))
                        {
                            this._propertiesElements = XFeatureFlagTypedElementList<PropertiesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("properties"));
                        }
                        else
                        {
                            XTypedServices.SetList(this._propertiesElements, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<InputsLocalType> _inputsElements;
                /// <summary>
                /// Lists the inputs containers. Each container holds its own list of input
                /// elements, so reaching one id takes Inputs[i].Input[j].Id.
                /// </summary>
                public IList<InputsLocalType> Inputs
                {
                    get
                    {
                        if ((this._inputsElements == null))
                        {
                            this._inputsElements = new XFeatureFlagTypedElementList<InputsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("inputs"));
                        }
                        return this._inputsElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._inputsElements != null))
                            {
                                this._inputsElements.Clear();
                                this._inputsElements = null;
                            }
                        }
                        else if ((this._inputsElements == null))
                        {
                            this._inputsElements = XFeatureFlagTypedElementList<InputsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("inputs"));
                        }
                        else
                        {
                            XTypedServices.SetList(this._inputsElements, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<OutputsLocalType> _outputsElements;
                /// <summary>
                /// Lists the outputs containers, mirroring Inputs: Outputs[i].Output[j].Id reaches
                /// one output id.
                /// </summary>
                public IList<OutputsLocalType> Outputs
                {
                    get
                    {
                        if ((this._outputsElements == null))
                        {
                            this._outputsElements = new XFeatureFlagTypedElementList<OutputsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("outputs"));
                        }
                        return this._outputsElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._outputsElements != null))
                            {
                                this._outputsElements.Clear();
                                this._outputsElements = null;
                            }
                        }
                        else if ((this._outputsElements == null))
                        {
                            this._outputsElements = XFeatureFlagTypedElementList<OutputsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("outputs"));
                        }
                        else
                        {
                            XTypedServices.SetList(this._outputsElements, value);
                        }
                    }
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _guidAttributes;
                /// <summary>
                /// Lazily exposes the graph-node's guid attribute as a string list. The other node
                /// kinds expose node-guid instead, and graph-node has no node-guid attribute, so
                /// code reading a node's identifier must pick the property that matches its kind.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Guid
                {
                    get
                    {
                        if ((this._guidAttributes == null))
                        {
                            this._guidAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("guid"), XmlTypeCode.String);
                        }
                        return this._guidAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._guidAttributes != null))
                            {
                                this._guidAttributes.Clear();
                                this._guidAttributes = null;
                            }
                        }
                        else if ((this._guidAttributes == null))
                        {
                            this._guidAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("guid"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._guidAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("graph-node");
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        return SchemaOrigin.Fragment;
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
    
                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement(this);
                }
    
                /// <summary>
                /// Called once, from the static constructor. A typo in one of these names would
                /// make the dictionary disagree with the content model, RegisterChildElementOrder
                /// and the property lists, which each spell the names separately.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    // All four graph-node children map to IList<>, in line with their isMultiple: false
                    // flags.
                    localElementDictionary.Add(XName.Get("graph"), typeof(IList<>));
                    localElementDictionary.Add(XName.Get("properties"), typeof(IList<>));
                    localElementDictionary.Add(XName.Get("inputs"), typeof(IList<>));
                    localElementDictionary.Add(XName.Get("outputs"), typeof(IList<>));
                }

                /// <summary>
                /// Converts an XElement into a GraphNodeLocalType through the shared type manager.
                /// </summary>
                public static explicit operator GraphNodeLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<GraphNodeLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Returns the four-item model built once in the static constructor.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
            }
            /// <summary>
            /// Wraps single-value-field-node, which has four string attributes and no child
            /// elements: fieldname, fieldname-input-guid, node-guid and value-output-guid.
            /// </summary>
            public class SingleValueFieldNodeLocalType : XTypedElement, IXMetaData
            {

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _fieldnameAttributes;
                /// <summary>
                /// Lazily exposes the fieldname attribute. AxisTitleNodeLocalType has an attribute
                /// with the same name, but each list is bound to its own element.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Fieldname
                {
                    get
                    {
                        if ((this._fieldnameAttributes == null))
                        {
                            this._fieldnameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("fieldname"), XmlTypeCode.String);
                        }
                        return this._fieldnameAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._fieldnameAttributes != null))
                            {
                                this._fieldnameAttributes.Clear();
                                this._fieldnameAttributes = null;
                            }
                        }
                        else if ((this._fieldnameAttributes == null))
                        {
                            this._fieldnameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("fieldname"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._fieldnameAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _fieldnameInputGuidAttributes;
                /// <summary>
                /// Lazily exposes fieldname-input-guid as a string list, typed as text rather than
                /// System.Guid.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> FieldnameInputGuid
                {
                    get
                    {
                        if ((this._fieldnameInputGuidAttributes == null))
                        {
                            this._fieldnameInputGuidAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("fieldname-input-guid"), XmlTypeCode.String);
                        }
                        return this._fieldnameInputGuidAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._fieldnameInputGuidAttributes != null))
                            {
                                this._fieldnameInputGuidAttributes.Clear();
                                this._fieldnameInputGuidAttributes = null;
                            }
                        }
                        else if ((this._fieldnameInputGuidAttributes == null))
                        {
                            this._fieldnameInputGuidAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("fieldname-input-guid"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._fieldnameInputGuidAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _nodeGuidAttributes;
                /// <summary>
                /// Lazily exposes node-guid. The same attribute name appears on
                /// dashboard-zone-visibility-node, axis-title-node and pair.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> NodeGuid
                {
                    get
                    {
                        if ((this._nodeGuidAttributes == null))
                        {
                            this._nodeGuidAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("node-guid"), XmlTypeCode.String);
                        }
                        return this._nodeGuidAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._nodeGuidAttributes != null))
                            {
                                this._nodeGuidAttributes.Clear();
                                this._nodeGuidAttributes = null;
                            }
                        }
                        else if ((this._nodeGuidAttributes == null))
                        {
                            this._nodeGuidAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("node-guid"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._nodeGuidAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _valueOutputGuidAttributes;
                /// <summary>
                /// Lazily exposes value-output-guid, following the same null, first-set and
                /// later-set rules as the other attribute lists in this class.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> ValueOutputGuid
                {
                    get
                    {
                        if ((this._valueOutputGuidAttributes == null))
                        {
                            this._valueOutputGuidAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("value-output-guid"), XmlTypeCode.String);
                        }
                        return this._valueOutputGuidAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._valueOutputGuidAttributes != null))
                            {
                                this._valueOutputGuidAttributes.Clear();
                                this._valueOutputGuidAttributes = null;
                            }
                        }
                        else if ((this._valueOutputGuidAttributes == null))
                        {
                            this._valueOutputGuidAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value-output-guid"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._valueOutputGuidAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("single-value-field-node");
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        return SchemaOrigin.Fragment;
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement(this);
                }

                public static explicit operator SingleValueFieldNodeLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<SingleValueFieldNodeLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return ContentModelEntity.Default;
                }
            }
            /// <summary>
            /// Wraps dashboard-zone-visibility-node, a node with four attributes and no children.
            /// zone-id is the only one of them read as a number.
            /// </summary>
            public class DashboardZoneVisibilityNodeLocalType : XTypedElement, IXMetaData
            {

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _dashboardIdentifierAttributes;
                /// <summary>
                /// Lazily exposes dashboard-identifier as a string list.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> DashboardIdentifier
                {
                    get
                    {
                        if ((this._dashboardIdentifierAttributes == null))
                        {
                            this._dashboardIdentifierAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("dashboard-identifier"), XmlTypeCode.String);
                        }
                        return this._dashboardIdentifierAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._dashboardIdentifierAttributes != null))
                            {
                                this._dashboardIdentifierAttributes.Clear();
                                this._dashboardIdentifierAttributes = null;
                            }
                        }
                        else if ((this._dashboardIdentifierAttributes == null))
                        {
                            this._dashboardIdentifierAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("dashboard-identifier"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._dashboardIdentifierAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _nodeGuidAttributes;
                public XFeatureFlagTypedAttributeList<string> NodeGuid
                {
                    get
                    {
                        if ((this._nodeGuidAttributes == null))
                        {
                            this._nodeGuidAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("node-guid"), XmlTypeCode.String);
                        }
                        return this._nodeGuidAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._nodeGuidAttributes != null))
                            {
                                this._nodeGuidAttributes.Clear();
                                this._nodeGuidAttributes = null;
                            }
                        }
                        else if ((this._nodeGuidAttributes == null))
                        {
                            this._nodeGuidAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("node-guid"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._nodeGuidAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _visibilityInputGuidAttributes;
                /// <summary>
                /// Lazily exposes visibility-input-guid as a string list.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> VisibilityInputGuid
                {
                    get
                    {
                        if ((this._visibilityInputGuidAttributes == null))
                        {
                            this._visibilityInputGuidAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("visibility-input-guid"), XmlTypeCode.String);
                        }
                        return this._visibilityInputGuidAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._visibilityInputGuidAttributes != null))
                            {
                                this._visibilityInputGuidAttributes.Clear();
                                this._visibilityInputGuidAttributes = null;
                            }
                        }
                        else if ((this._visibilityInputGuidAttributes == null))
                        {
                            this._visibilityInputGuidAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("visibility-input-guid"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._visibilityInputGuidAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<int?> _zoneIdAttributes;
                /// <summary>
                /// Typed as int? with XmlTypeCode.Int rather than string, so values come back as
                /// nullable integers. The generic argument and the type code must change together.
                /// </summary>
                public XFeatureFlagTypedAttributeList<int?> ZoneId
                {
                    get
                    {
                        if ((this._zoneIdAttributes == null))
                        {
                            this._zoneIdAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("zone-id"), XmlTypeCode.Int);
                        }
                        return this._zoneIdAttributes;
                    }
                    set
                    {
                        // As with the string lists, a null assignment clears and drops an existing
                        // list rather than setting each item to null.
                        if ((value == null))
                        {
                            if ((this._zoneIdAttributes != null))
                            {
                                this._zoneIdAttributes.Clear();
                                this._zoneIdAttributes = null;
                            }
                        }
                        else if ((this._zoneIdAttributes == null))
                        {
                            this._zoneIdAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("zone-id"), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(this._zoneIdAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("dashboard-zone-visibility-node");
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        return SchemaOrigin.Fragment;
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement(this);
                }

                public static explicit operator DashboardZoneVisibilityNodeLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<DashboardZoneVisibilityNodeLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return ContentModelEntity.Default;
                }
            }
            /// <summary>
            /// Wraps axis-title-node, which has six attributes and no children. duplicate-index is
            /// integer-typed and the other five are strings.
            /// </summary>
            public class AxisTitleNodeLocalType : XTypedElement, IXMetaData
            {

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<int?> _duplicateIndexAttributes;
                /// <summary>
                /// Uses int? and XmlTypeCode.Int like ZoneId, so the duplicate-index attribute is
                /// read as a nullable integer.
                /// </summary>
                public XFeatureFlagTypedAttributeList<int?> DuplicateIndex
                {
                    get
                    {
                        if ((this._duplicateIndexAttributes == null))
                        {
                            this._duplicateIndexAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("duplicate-index"), XmlTypeCode.Int);
                        }
                        return this._duplicateIndexAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._duplicateIndexAttributes != null))
                            {
                                this._duplicateIndexAttributes.Clear();
                                this._duplicateIndexAttributes = null;
                            }
                        }
                        else if ((this._duplicateIndexAttributes == null))
                        {
                            this._duplicateIndexAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("duplicate-index"), XmlTypeCode.Int);
                        }
                        else
                        {
                            XTypedServices.SetList(this._duplicateIndexAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _fieldnameAttributes;
                /// <summary>
                /// Lazily exposes fieldname for this axis title node, bound to this element and no
                /// other.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Fieldname
                {
                    get
                    {
                        if ((this._fieldnameAttributes == null))
                        {
                            this._fieldnameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("fieldname"), XmlTypeCode.String);
                        }
                        return this._fieldnameAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._fieldnameAttributes != null))
                            {
                                this._fieldnameAttributes.Clear();
                                this._fieldnameAttributes = null;
                            }
                        }
                        else if ((this._fieldnameAttributes == null))
                        {
                            this._fieldnameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("fieldname"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._fieldnameAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _nodeGuidAttributes;
                public XFeatureFlagTypedAttributeList<string> NodeGuid
                {
                    get
                    {
                        if ((this._nodeGuidAttributes == null))
                        {
                            this._nodeGuidAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("node-guid"), XmlTypeCode.String);
                        }
                        return this._nodeGuidAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._nodeGuidAttributes != null))
                            {
                                this._nodeGuidAttributes.Clear();
                                this._nodeGuidAttributes = null;
                            }
                        }
                        else if ((this._nodeGuidAttributes == null))
                        {
                            this._nodeGuidAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("node-guid"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._nodeGuidAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _orientationAttributes;
                /// <summary>
                /// Lazily exposes orientation as text. Its string type enforces no set of allowed
                /// values.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Orientation
                {
                    get
                    {
                        if ((this._orientationAttributes == null))
                        {
                            this._orientationAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("orientation"), XmlTypeCode.String);
                        }
                        return this._orientationAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._orientationAttributes != null))
                            {
                                this._orientationAttributes.Clear();
                                this._orientationAttributes = null;
                            }
                        }
                        else if ((this._orientationAttributes == null))
                        {
                            this._orientationAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("orientation"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._orientationAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _sheetIdentifierAttributes;
                /// <summary>
                /// Lazily exposes sheet-identifier as a string list.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> SheetIdentifier
                {
                    get
                    {
                        if ((this._sheetIdentifierAttributes == null))
                        {
                            this._sheetIdentifierAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("sheet-identifier"), XmlTypeCode.String);
                        }
                        return this._sheetIdentifierAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._sheetIdentifierAttributes != null))
                            {
                                this._sheetIdentifierAttributes.Clear();
                                this._sheetIdentifierAttributes = null;
                            }
                        }
                        else if ((this._sheetIdentifierAttributes == null))
                        {
                            this._sheetIdentifierAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("sheet-identifier"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._sheetIdentifierAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _titleInputGuidAttributes;
                /// <summary>
                /// Lazily exposes title-input-guid as a string list, with the same setter rules as
                /// the other attributes here.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> TitleInputGuid
                {
                    get
                    {
                        if ((this._titleInputGuidAttributes == null))
                        {
                            this._titleInputGuidAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("title-input-guid"), XmlTypeCode.String);
                        }
                        return this._titleInputGuidAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._titleInputGuidAttributes != null))
                            {
                                this._titleInputGuidAttributes.Clear();
                                this._titleInputGuidAttributes = null;
                            }
                        }
                        else if ((this._titleInputGuidAttributes == null))
                        {
                            this._titleInputGuidAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("title-input-guid"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._titleInputGuidAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("axis-title-node");
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        return SchemaOrigin.Fragment;
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement(this);
                }

                public static explicit operator AxisTitleNodeLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<AxisTitleNodeLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return ContentModelEntity.Default;
                }
            }
    
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<GraphNodeLocalType> _graphNodeElements;
            /// <summary>
            /// Lists the graph-node children of nodes. On an element with none, reading it yields
            /// an empty list.
            /// </summary>
            public IList<GraphNodeLocalType> GraphNode
            {
                get
                {
                    if ((this._graphNodeElements == null))
                    {
                        this._graphNodeElements = new XFeatureFlagTypedElementList<GraphNodeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("graph-node"));
                    }
                    return this._graphNodeElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._graphNodeElements != null))
                        {
                            this._graphNodeElements.Clear();
                            this._graphNodeElements = null;
                        }
                    }
                    else if ((this._graphNodeElements == null))
                    {
                        this._graphNodeElements = XFeatureFlagTypedElementList<GraphNodeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("graph-node"));
                    }
                    else
                    {
                        XTypedServices.SetList(this._graphNodeElements, value);
                    }
                }
            }
    
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<SingleValueFieldNodeLocalType> _singleValueFieldNodeElements;
            /// <summary>
            /// Lists the single-value-field-node children, built lazily like the other three node
            /// lists.
            /// </summary>
            public IList<SingleValueFieldNodeLocalType> SingleValueFieldNode
            {
                get
                {
                    if ((this._singleValueFieldNodeElements == null))
                    {
                        this._singleValueFieldNodeElements = new XFeatureFlagTypedElementList<SingleValueFieldNodeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("single-value-field-node"));
                    }
                    return this._singleValueFieldNodeElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._singleValueFieldNodeElements != null))
                        {
                            this._singleValueFieldNodeElements.Clear();
                            this._singleValueFieldNodeElements = null;
                        }
                    }
                    else if ((this._singleValueFieldNodeElements == null))
                    {
                        this._singleValueFieldNodeElements = XFeatureFlagTypedElementList<SingleValueFieldNodeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("single-value-field-node"));
                    }
                    else
                    {
                        XTypedServices.SetList(this._singleValueFieldNodeElements, value);
                    }
                }
            }
    
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<DashboardZoneVisibilityNodeLocalType> _dashboardZoneVisibilityNodeElements;
            /// <summary>
            /// Lists the dashboard-zone-visibility-node children.
            /// </summary>
            public IList<DashboardZoneVisibilityNodeLocalType> DashboardZoneVisibilityNode
            {
                get
                {
                    if ((this._dashboardZoneVisibilityNodeElements == null))
                    {
                        this._dashboardZoneVisibilityNodeElements = new XFeatureFlagTypedElementList<DashboardZoneVisibilityNodeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("dashboard-zone-visibility-node"));
                    }
                    return this._dashboardZoneVisibilityNodeElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._dashboardZoneVisibilityNodeElements != null))
                        {
                            this._dashboardZoneVisibilityNodeElements.Clear();
                            this._dashboardZoneVisibilityNodeElements = null;
                        }
                    }
                    else if ((this._dashboardZoneVisibilityNodeElements == null))
                    {
                        this._dashboardZoneVisibilityNodeElements = XFeatureFlagTypedElementList<DashboardZoneVisibilityNodeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("dashboard-zone-visibility-node"));
                    }
                    else
                    {
                        XTypedServices.SetList(this._dashboardZoneVisibilityNodeElements, value);
                    }
                }
            }
    
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<AxisTitleNodeLocalType> _axisTitleNodeElements;
            /// <summary>
            /// Lists the axis-title-node children. Like the other three node lists it is built
            /// lazily and shares no state with them.
            /// </summary>
            public IList<AxisTitleNodeLocalType> AxisTitleNode
            {
                get
                {
                    if ((this._axisTitleNodeElements == null))
                    {
                        this._axisTitleNodeElements = new XFeatureFlagTypedElementList<AxisTitleNodeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("axis-title-node"));
                    }
                    return this._axisTitleNodeElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._axisTitleNodeElements != null))
                        {
                            this._axisTitleNodeElements.Clear();
                            this._axisTitleNodeElements = null;
                        }
                    }
                    else if ((this._axisTitleNodeElements == null))
                    {
                        this._axisTitleNodeElements = XFeatureFlagTypedElementList<AxisTitleNodeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("axis-title-node"));
                    }
                    else
                    {
                        XTypedServices.SetList(this._axisTitleNodeElements, value);
                    }
                }
            }
            /// <summary>
            /// Returns the four-entry static dictionary filled when the type is initialized.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            /// <summary>
            /// Reports nodes as the schema name.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    return XName.Get("nodes");
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    return SchemaOrigin.Fragment;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement(this);
            }

            private static void BuildElementDictionary()
            {
                // These four entries map each node element name to its concrete wrapper class.
                // This is unlike the graph-level children, which map to IList<>. All four are
                // flagged isMultiple: true in the content model above, and all four must appear here
                // and in the content model.
                localElementDictionary.Add(XName.Get("graph-node"), typeof(GraphNodeLocalType));
                localElementDictionary.Add(XName.Get("single-value-field-node"), typeof(SingleValueFieldNodeLocalType));
                localElementDictionary.Add(XName.Get("dashboard-zone-visibility-node"), typeof(DashboardZoneVisibilityNodeLocalType));
                localElementDictionary.Add(XName.Get("axis-title-node"), typeof(AxisTitleNodeLocalType));
            }

            /// <summary>
            /// Converts an XElement to NodesLocalType through the shared type manager.
            /// </summary>
            public static explicit operator NodesLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<NodesLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }
        /// <summary>
        /// Wraps edges, a container of edge elements, each naming its two ends through from and to
        /// attributes.
        /// </summary>
        public class EdgesLocalType : XTypedElement, IXMetaData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;

            /// <summary>
            /// Fills the one-entry dictionary, then the one-item content model, once for this
            /// class.
            /// </summary>
            static EdgesLocalType()
            {
                BuildElementDictionary();
                // edge is flagged isMultiple: true and maps to EdgeLocalType, which is the
                // concrete-type pattern.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                    new UnorderedSequenceItemContentModelEntity(XName.Get("edge"), isMultiple: true),
                });
            }
            /// <summary>
            /// Registers edge at position 0 for every instance.
            /// </summary>
            public EdgesLocalType()
            {
                RegisterChildElementOrder(XName.Get("edge"), 0);
            }

            /// <summary>
            /// Wraps one edge. Its two string attributes, from and to, hold the endpoints, and it
            /// has no child elements.
            /// </summary>
            public class EdgeLocalType : XTypedElement, IXMetaData
            {

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _fromAttributes;
                /// <summary>
                /// Lazily exposes the from attribute as a string list. Nothing in this class checks
                /// that the value matches a node guid, input id or output id elsewhere in the
                /// graph.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> From
                {
                    get
                    {
                        if ((this._fromAttributes == null))
                        {
                            this._fromAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("from"), XmlTypeCode.String);
                        }
                        return this._fromAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._fromAttributes != null))
                            {
                                this._fromAttributes.Clear();
                                this._fromAttributes = null;
                            }
                        }
                        else if ((this._fromAttributes == null))
                        {
                            this._fromAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("from"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._fromAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _toAttributes;
                /// <summary>
                /// Lazily exposes the to attribute, with the same getter and setter rules as From.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> To
                {
                    get
                    {
                        if ((this._toAttributes == null))
                        {
                            this._toAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("to"), XmlTypeCode.String);
                        }
                        return this._toAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._toAttributes != null))
                            {
                                this._toAttributes.Clear();
                                this._toAttributes = null;
                            }
                        }
                        else if ((this._toAttributes == null))
                        {
                            this._toAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("to"), XmlTypeCode.String);
                        }
                        else
                        {
                            XTypedServices.SetList(this._toAttributes, value);
                        }
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("edge");
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        return SchemaOrigin.Fragment;
                    }
                }
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }

                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement(this);
                }

                public static explicit operator EdgeLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<EdgeLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return ContentModelEntity.Default;
                }
            }
    
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<EdgeLocalType> _edgeElements;
            /// <summary>
            /// Lists the edge children. The list is built on first read and stays in the field
            /// until the setter is given null.
            /// </summary>
            public IList<EdgeLocalType> Edge
            {
                get
                {
                    if ((this._edgeElements == null))
                    {
                        this._edgeElements = new XFeatureFlagTypedElementList<EdgeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("edge"));
                    }
                    return this._edgeElements;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._edgeElements != null))
                        {
                            this._edgeElements.Clear();
                            this._edgeElements = null;
                        }
                    }
                    else if ((this._edgeElements == null))
                    {
                        this._edgeElements = XFeatureFlagTypedElementList<EdgeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("edge"));
                    }
                    else
                    {
                        XTypedServices.SetList(this._edgeElements, value);
                    }
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    return XName.Get("edges");
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get
                {
                    return SchemaOrigin.Fragment;
                }
            }
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }

            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement(this);
            }

            /// <summary>
            /// Called once, from the static constructor of EdgesLocalType.
            /// </summary>
            private static void BuildElementDictionary()
            {
                // edge maps to EdgeLocalType, paired with its isMultiple: true flag.
                localElementDictionary.Add(XName.Get("edge"), typeof(EdgeLocalType));
            }

            /// <summary>
            /// Converts an XElement to EdgesLocalType through the shared type manager.
            /// </summary>
            public static explicit operator EdgesLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<EdgesLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }
        /// <summary>
        /// Static map for the outer graph class, separate from the maps of every nested class. That
        /// includes GraphNodeLocalType's, even though graph-node's graph child uses this class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
        /// <summary>
        /// Null until the static constructor below assigns it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;

        /// <summary>
        /// Runs once, before the first DatagraphGraphGGraph is created or its statics are used.
        /// Nested classes have their own static constructors, and running this one does not run
        /// theirs.
        /// </summary>
        static DatagraphGraphGGraph()
        {
            // Must run before the content model is built, the same order every nested class uses.
            BuildElementDictionary();
            // Five child names make up the graph: properties, node-execution-subgraphs, nodes,
            // edges and pin-values. All are flagged isMultiple: false, in line with their IList<>
            // entries in the element dictionary. In the nested types, children flagged isMultiple: true
            // are paired with a concrete type instead. This list, the dictionary and the
            // RegisterChildElementOrder calls name the same five children and must be kept in step
            // when one is added or renamed.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                new UnorderedSequenceItemContentModelEntity(XName.Get("properties"), isMultiple: false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("node-execution-subgraphs"), isMultiple: false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("nodes"), isMultiple: false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("edges"), isMultiple: false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("pin-values"), isMultiple: false),
            });
        }
        /// <summary>
        /// Each new graph registers its five children at positions 0 to 4.
        /// </summary>
        public DatagraphGraphGGraph()
        {
            // properties gets 0, node-execution-subgraphs 1, nodes 2, edges 3 and pin-values 4,
            // the same order as the items in the static content model.
            RegisterChildElementOrder(XName.Get("properties"), 0);
            RegisterChildElementOrder(XName.Get("node-execution-subgraphs"), 1);
            RegisterChildElementOrder(XName.Get("nodes"), 2);
            RegisterChildElementOrder(XName.Get("edges"), 3);
            RegisterChildElementOrder(XName.Get("pin-values"), 4);
        }
    
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<PropertiesLocalType> _propertiesElements;
        /// <summary>
        /// At graph level, PropertiesLocalType means DatagraphGraphGGraph.PropertiesLocalType, the
        /// default-execution-subgraph-guid class. The class of that name nested inside
        /// GraphNodeLocalType is not in scope here.
        /// </summary>
        public IList<PropertiesLocalType> Properties
        {
            get
            {
                if ((this._propertiesElements == null))
                {
                    // Creates the wrapper list on first read, tied to this graph and the name
                    // properties.
                    this._propertiesElements = new XFeatureFlagTypedElementList<PropertiesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("properties"));
                }
                return this._propertiesElements;
            }
            set
            {
                // Null clears and drops the list. A later read starts a new, empty one.
                if ((value == null))
                {
                    if ((this._propertiesElements != null))
                    {
                        this._propertiesElements.Clear();
                        this._propertiesElements = null;
                    }
                }
                else if ((this._propertiesElements == null))
                {
                    this._propertiesElements = XFeatureFlagTypedElementList<PropertiesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("properties"));
                }
                else
                {
                    XTypedServices.SetList(this._propertiesElements, value);
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<NodeExecutionSubgraphsLocalType> _nodeExecutionSubgraphsElements;
        /// <summary>
        /// Lists the node-execution-subgraphs containers. Each holds pair entries, so one pair is
        /// reached as NodeExecutionSubgraphs[i].Pair[j].
        /// </summary>
        public IList<NodeExecutionSubgraphsLocalType> NodeExecutionSubgraphs
        {
            get
            {
                if ((this._nodeExecutionSubgraphsElements == null))
                {
                    this._nodeExecutionSubgraphsElements = new XFeatureFlagTypedElementList<NodeExecutionSubgraphsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("node-execution-subgraphs"));
                }
                return this._nodeExecutionSubgraphsElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._nodeExecutionSubgraphsElements != null))
                    {
                        this._nodeExecutionSubgraphsElements.Clear();
                        this._nodeExecutionSubgraphsElements = null;
                    }
                }
                else if ((this._nodeExecutionSubgraphsElements == null))
                {
                    this._nodeExecutionSubgraphsElements = XFeatureFlagTypedElementList<NodeExecutionSubgraphsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("node-execution-subgraphs"));
                }
                else
                {
                    XTypedServices.SetList(this._nodeExecutionSubgraphsElements, value);
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<NodesLocalType> _nodesElements;
        /// <summary>
        /// Lists the nodes containers. Each splits its nodes into four kind-specific lists, so the
        /// graph nodes of the first container are Nodes[0].GraphNode.
        /// </summary>
        public IList<NodesLocalType> Nodes
        {
            get
            {
                if ((this._nodesElements == null))
                {
                    this._nodesElements = new XFeatureFlagTypedElementList<NodesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("nodes"));
                }
                return this._nodesElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._nodesElements != null))
                    {
                        this._nodesElements.Clear();
                        this._nodesElements = null;
                    }
                }
                else if ((this._nodesElements == null))
                {
                    this._nodesElements = XFeatureFlagTypedElementList<NodesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("nodes"));
                }
                else
                {
                    XTypedServices.SetList(this._nodesElements, value);
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<EdgesLocalType> _edgesElements;
        /// <summary>
        /// Lists the edges containers. The edges themselves sit one level down, in Edges[i].Edge.
        /// </summary>
        public IList<EdgesLocalType> Edges
        {
            get
            {
                if ((this._edgesElements == null))
                {
                    this._edgesElements = new XFeatureFlagTypedElementList<EdgesLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("edges"));
                }
                return this._edgesElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._edgesElements != null))
                    {
                        this._edgesElements.Clear();
                        this._edgesElements = null;
                    }
                }
                else if ((this._edgesElements == null))
                {
                    this._edgesElements = XFeatureFlagTypedElementList<EdgesLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("edges"));
                }
                else
                {
                    XTypedServices.SetList(this._edgesElements, value);
                }
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<DatagraphGraphPinValuesGPinValues> _pinValuesElements;
        /// <summary>
        /// Lists the pin-values children, typed as DatagraphGraphPinValuesGPinValues. It is the one
        /// child of graph whose class is not nested here.
        /// </summary>
        public IList<DatagraphGraphPinValuesGPinValues> PinValues
        {
            get
            {
                if ((this._pinValuesElements == null))
                {
                    this._pinValuesElements = new XFeatureFlagTypedElementList<DatagraphGraphPinValuesGPinValues>(this, LinqToXsdTypeManager.Instance, XName.Get("pin-values"));
                }
                return this._pinValuesElements;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._pinValuesElements != null))
                    {
                        this._pinValuesElements.Clear();
                        this._pinValuesElements = null;
                    }
                }
                else if ((this._pinValuesElements == null))
                {
                    this._pinValuesElements = XFeatureFlagTypedElementList<DatagraphGraphPinValuesGPinValues>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("pin-values"));
                }
                else
                {
                    XTypedServices.SetList(this._pinValuesElements, value);
                }
            }
        }
        /// <summary>
        /// Returns the static five-entry dictionary filled by BuildElementDictionary.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }
        /// <summary>
        /// Reports graph. GraphNodeLocalType's Graph list uses the same name graph for the embedded
        /// graphs it wraps in this class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("graph");
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Fragment;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Copies the whole graph through XTypedServices.CloneXTypedElement. The copy comes back as
        /// XTypedElement and needs a cast to DatagraphGraphGGraph.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement(this);
        }

        /// <summary>
        /// Every child of graph is mapped to the open generic typeof(IList&lt;&gt;), not to the
        /// class that wraps it. The same holds for graph-node's children and for both properties
        /// types. Where a nested type maps its children to a concrete class (pair, input, output,
        /// edge and the four node kinds), the content model flags them isMultiple: true. A new child
        /// should follow whichever pattern matches its flag.
        /// </summary>
        private static void BuildElementDictionary()
        {
            // Each Add uses a distinct name. Repeating one would throw ArgumentException inside
            // the static constructor and leave the class unusable.
            localElementDictionary.Add(XName.Get("properties"), typeof(IList<>));
            localElementDictionary.Add(XName.Get("node-execution-subgraphs"), typeof(IList<>));
            localElementDictionary.Add(XName.Get("nodes"), typeof(IList<>));
            localElementDictionary.Add(XName.Get("edges"), typeof(IList<>));
            localElementDictionary.Add(XName.Get("pin-values"), typeof(IList<>));
        }

        /// <summary>
        /// The entry point from raw XML: cast an XElement holding a graph to DatagraphGraphGGraph,
        /// then navigate the typed properties from there.
        /// </summary>
        public static explicit operator DatagraphGraphGGraph(XElement xe)
        {
            return XTypedServices.ToXTypedElement<DatagraphGraphGGraph>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Returns the five-item model shared by every graph instance.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
    }
}
