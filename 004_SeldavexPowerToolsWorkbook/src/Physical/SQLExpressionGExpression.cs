/*
 * Provides typed wrappers over two XML element shapes. The first is an "expression" element that
 * carries "op" attribute values and can nest further "expression" elements. The second is a
 * "columns" element holding "column" children, each with "datatype", "name" and "ordinal"
 * attribute values. Each list property builds its wrapper on first read, bound to the owning
 * element. Assigning null clears and drops that wrapper; assigning a list builds the wrapper or
 * replaces its contents. Each static constructor fills a per-type map of child names to CLR types
 * and a content model, which the IXMetaData members hand to LinqToXsdTypeManager.Instance.
 */
#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Diagnostics;
    using System.Collections.Generic;
    using  global::Xml.Schema.Linq;
    
    
    /// <summary>
    /// Recursive typed element: its Expression children are of this same type, so a parsed tree can
    /// nest expressions to any depth, each level with its own op values.
    /// </summary>
    public class SQLExpressionGExpression : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Backing list for the nested "expression" children; it stays null until Expression is
        /// read or assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression> _expressionElements;
        /// <summary>
        /// Backing list for the "op" attribute values, created lazily by the Op getter and reset to
        /// null by assigning null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        FeatureFlag.XFeatureFlagTypedAttributeList<string> _opAttributes;
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Op {
            get {
                // Lazy creation means a freshly constructed element holds no list objects until a
                // caller touches the property.
                if ((this._opAttributes == null)) {
                    this._opAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("op", ""), XmlTypeCode.String);
                }
                return this._opAttributes;
            }
            set {
                // Clearing before dropping the reference empties the bound list first; the next
                // read then starts over with a fresh, empty wrapper.
                if ((value == null)) {
                    if ((this._opAttributes != null)) {
                        this._opAttributes.Clear();
                        _opAttributes = null;
                    }
                    return;
                }
                // With no wrapper yet, Initialize builds one from the supplied values. The return
                // skips SetList, which needs an existing list.
                if ((this._opAttributes == null)) {
                    this._opAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("op", ""), XmlTypeCode.String);
                    return;
                }
                // An existing wrapper is reused and its contents replaced with the incoming
                // values, so the field keeps the same list object.
                XTypedServices.SetList(this._opAttributes, value);
            }
        }

        /// <summary>
        /// Exposed as IList, so callers can add or remove child expressions directly on the
        /// returned list instead of assigning a new one.
        /// </summary>
        public IList<SQLExpressionGExpression> Expression {
            get {
                if ((this._expressionElements == null)) {
                    this._expressionElements = new FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression>(this, LinqToXsdTypeManager.Instance, XName.Get("expression", ""));
                }
                return this._expressionElements;
            }
            set {
                // Same null rule as Op: an existing list is cleared and forgotten, and assigning
                // null when nothing was built does nothing.
                if ((value == null)) {
                    if ((this._expressionElements != null)) {
                        this._expressionElements.Clear();
                        this._expressionElements = null;
                    }
                    return;
                }
                if ((this._expressionElements == null)) {
                    // Unlike Op, this setter reaches SetList through an else branch rather than an
                    // early return; both paths leave exactly one of the two calls run.
                    this._expressionElements =  FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("expression", ""));
                }
                else {
                    XTypedServices.SetList(this._expressionElements, value);
                }
            }
        }

        /// <summary>
        /// Converts a raw XElement with an explicit cast, for example
        /// (SQLExpressionGExpression)element, by handing it and the shared type manager to
        /// XTypedServices.ToXTypedElement.
        /// </summary>
        public static explicit operator SQLExpressionGExpression(XElement xe)
        {
             return XTypedServices.ToXTypedElement<SQLExpressionGExpression>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Shared by all instances; it maps the local child name "expression" to this class so
        /// child elements are typed recursively.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        static Dictionary<XName,Type> localElementDictionary;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        static ContentModelEntity contentModel;

        /// <summary>
        /// Order matters here: the dictionary must exist before BuildElementDictionary adds to it,
        /// or the Add call would throw a NullReferenceException.
        /// </summary>
        static SQLExpressionGExpression()
        {
            localElementDictionary = new Dictionary<XName,Type>();
            BuildElementDictionary();
            // Content model with a single unordered item, "expression", returned unchanged by
            // GetContentModel for every instance.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                    new UnorderedSequenceItemContentModelEntity(XName.Get("expression", ""), true)});
        }

        public SQLExpressionGExpression() : 
                base()
        {
            // Gives "expression" children position 0 in this element's child order; it is the only
            // child name registered.
            this.RegisterChildElementOrder(XName.Get("expression", ""), 0);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName,Type> IXMetaData.LocalElementsDictionary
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
                // Matches the child name used by the Expression list, so nested expressions and
                // their parent report the same schema name.
                return XName.Get("expression", "");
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
        /// Delegates the copy to XTypedServices.CloneXTypedElement, typed to this class so the
        /// result has the same wrapper type.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<SQLExpressionGExpression>(this);
        }

        private static void BuildElementDictionary()
        {
            // Dictionary.Add throws on a duplicate key. It is only called from the static
            // constructor, which runs once per type, so the single entry is added once.
            localElementDictionary.Add(XName.Get("expression", ""), typeof(SQLExpressionGExpression));
        }

        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
    }
    
    /// <summary>
    /// Wrapper for a "columns" element whose only registered child is "column", typed through the
    /// nested ColumnLocalType class.
    /// </summary>
    public class RelationColumnsGColumns : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Leaf element type: it has three attribute lists but no child elements, and it reports
        /// ContentModelEntity.Default instead of a built content model.
        /// </summary>
        public class ColumnLocalType : XTypedElement, IXMetaData
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            FeatureFlag.XFeatureFlagTypedAttributeList<string> _dataTypeAttributes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            FeatureFlag.XFeatureFlagTypedAttributeList<int?> _ordinalAttributes;
            /// <summary>
            /// String-typed "datatype" values, built lazily on first read like the other attribute
            /// lists in this file.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<string> DataType {
                get {
                    if ((this._dataTypeAttributes == null)) {
                        this._dataTypeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("datatype", ""), XmlTypeCode.String);
                    }
                    return this._dataTypeAttributes;
                }
                set {
                    // Assigning null clears and drops the datatype list, so a later read creates a
                    // new empty one.
                    if ((value == null)) {
                        if ((this._dataTypeAttributes != null)) {
                            this._dataTypeAttributes.Clear();
                            _dataTypeAttributes = null;
                        }
                        return;
                    }
                    if ((this._dataTypeAttributes == null)) {
                        this._dataTypeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("datatype", ""), XmlTypeCode.String);
                        return;
                    }
                    XTypedServices.SetList(this._dataTypeAttributes, value);
                }
            }

            /// <summary>
            /// String-typed "name" values; the getter and setter follow the same lazy and null
            /// rules as DataType.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                get {
                    if ((this._nameAttributes == null)) {
                        this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
                    }
                    return this._nameAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._nameAttributes != null)) {
                            this._nameAttributes.Clear();
                            _nameAttributes = null;
                        }
                        return;
                    }
                    if ((this._nameAttributes == null)) {
                        this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                        return;
                    }
                    XTypedServices.SetList(this._nameAttributes, value);
                }
            }

            /// <summary>
            /// Unlike the other attribute lists, these values use int? and are registered with
            /// XmlTypeCode.Int rather than XmlTypeCode.String.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<int?> Ordinal {
                get {
                    if ((this._ordinalAttributes == null)) {
                        this._ordinalAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, XName.Get("ordinal", ""), XmlTypeCode.Int);
                    }
                    return this._ordinalAttributes;
                }
                set {
                    if ((value == null)) {
                        if ((this._ordinalAttributes != null)) {
                            this._ordinalAttributes.Clear();
                            _ordinalAttributes = null;
                        }
                        return;
                    }
                    if ((this._ordinalAttributes == null)) {
                        // Initialize receives XmlTypeCode.Int here too, so the newly built list
                        // uses the same type code as one created by the getter.
                        this._ordinalAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("ordinal", ""), XmlTypeCode.Int);
                        return;
                    }
                    XTypedServices.SetList(this._ordinalAttributes, value);
                }
            }

            /// <summary>
            /// Explicit cast from an XElement to a typed column, using the same shared type manager
            /// as every other conversion in this file.
            /// </summary>
            public static explicit operator ColumnLocalType(XElement xe)
            {
                 return XTypedServices.ToXTypedElement<ColumnLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            XName IXMetaData.SchemaName
            {
                get
                {
                    // Reports "column", the same name the parent's Column list and element
                    // dictionary use for this type.
                    return XName.Get("column", "");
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
                return XTypedServices.CloneXTypedElement<ColumnLocalType>(this);
            }

            ContentModelEntity IXMetaData.GetContentModel()
            {
                // Returns the library's default model because this type has no child elements of
                // its own.
                return ContentModelEntity.Default;
            }
        }
        /// <summary>
        /// Backing list for the "column" children, null until Column is first read or assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        FeatureFlag.XFeatureFlagTypedElementList<RelationColumnsGColumns.ColumnLocalType> _columnElements;

        public IList<RelationColumnsGColumns.ColumnLocalType> Column {
            get {
                if ((this._columnElements == null)) {
                    // The wrapper is bound to this element and the "column" name, so the list it
                    // returns shows that element's "column" children.
                    this._columnElements = new FeatureFlag.XFeatureFlagTypedElementList<RelationColumnsGColumns.ColumnLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("column", ""));
                }
                return this._columnElements;
            }
            set {
                // A null assignment clears the existing column list before dropping it; later
                // reads start from an empty list.
                if ((value == null)) {
                    if ((this._columnElements != null)) {
                        this._columnElements.Clear();
                        this._columnElements = null;
                    }
                    return;
                }
                if ((this._columnElements == null)) {
                    this._columnElements =  FeatureFlag.XFeatureFlagTypedElementList<RelationColumnsGColumns.ColumnLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("column", ""));
                }
                else {
                    XTypedServices.SetList(this._columnElements, value);
                }
            }
        }

        public static explicit operator RelationColumnsGColumns(XElement xe)
        {
             return XTypedServices.ToXTypedElement<RelationColumnsGColumns>(xe, LinqToXsdTypeManager.Instance);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        static Dictionary<XName,Type> localElementDictionary;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        static ContentModelEntity contentModel;

        /// <summary>
        /// As in the expression class, the dictionary is created before it is filled, and the
        /// content model lists "column" as its single unordered item.
        /// </summary>
        static RelationColumnsGColumns()
        {
            localElementDictionary = new Dictionary<XName,Type>();
            BuildElementDictionary();
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                    new UnorderedSequenceItemContentModelEntity(XName.Get("column", ""), true)});
        }

        public RelationColumnsGColumns() : 
                base()
        {
            // Registers "column" at position 0, the only child order this element defines.
            this.RegisterChildElementOrder(XName.Get("column", ""), 0);
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName,Type> IXMetaData.LocalElementsDictionary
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
                // The container reports "columns", while each child reports "column" through
                // ColumnLocalType.
                return XName.Get("columns", "");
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
        /// Copies through XTypedServices.CloneXTypedElement, typed so the copy is again a
        /// RelationColumnsGColumns.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<RelationColumnsGColumns>(this);
        }

        private static void BuildElementDictionary()
        {
            // Maps "column" to the nested ColumnLocalType, so children of a "columns" element come
            // back as typed columns.
            localElementDictionary.Add(XName.Get("column", ""), typeof(RelationColumnsGColumns.ColumnLocalType));
        }

        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
    }
}
#pragma warning restore 1591
