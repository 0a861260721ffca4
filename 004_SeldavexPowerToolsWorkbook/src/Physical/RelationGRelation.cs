/*
 * Maps a relation XML element and the elements nested under it onto typed C# classes built on the
 * Xml.Schema.Linq XTypedElement base, so callers read and edit the XML through lists instead of
 * raw XElement calls. Each class pairs child-element and attribute lists with static metadata: a
 * name-to-type dictionary and a content model, which its static constructor fills once and which
 * its IXMetaData members hand to the library. The lists are created lazily and cached in private
 * fields. Instances come either from a parameterless constructor, which registers an order index
 * per child name, or from an explicit cast of an existing XElement through the shared
 * LinqToXsdTypeManager.Instance. The tree recurses: a relation holds relation children directly
 * and also through the clauses of a subquery, so nesting of any depth maps onto the same classes.
 */
using System;
using System.Xml.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    
    
    /// <summary>
    ///     Required Design Pattern for the origin class is: &lt;relation type=&quot;...&quot;&gt;...&lt;/relation&gt;
    /// </summary>
    public class RelationGRelation : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
    {
        
        /// <summary>
        /// Backing store for DatabaseFilter. It stays null until the getter first runs or the
        /// setter receives a non-null list, and it returns to null when the setter receives null.
        /// The instance fields from here down to _typeAttributes follow that same lazy pattern, one
        /// field per child element name or attribute name. Each carries DebuggerBrowsable Never, so
        /// a debugger shows the public properties rather than these possibly still-null fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedElementList<DatabaseFilterLocalType> _databaseFilterElements;
        
        /// <summary>
        /// Holds the wrapper for table-filter children. Its item type is the nested
        /// TableFilterLocalType below, so each item exposes an Expression list of its own rather
        /// than raw XML.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedElementList<TableFilterLocalType> _tableFilterElements;
        
        /// <summary>
        /// The item type RelationColumnsGColumns is declared outside this class. Here it appears
        /// only as the element type of the columns list, and its shape cannot be read from this
        /// class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedElementList<RelationColumnsGColumns> _columnsElements;
        
        /// <summary>
        /// The name resolves to RelationGRelation.ClauseLocalType, the clause class declared
        /// directly inside this class. It does not resolve to the differently shaped class of the
        /// same name nested inside SubqueryLocalType, because C# name lookup from this scope
        /// reaches the outer declaration first.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedElementList<ClauseLocalType> _clauseElements;
        
        /// <summary>
        /// The item type SubqueryLocalType is nested below. Its clauses can hold relations, which
        /// is one of the two routes by which relations nest inside relations.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedElementList<SubqueryLocalType> _subqueryElements;
        
        /// <summary>
        /// Wraps actual-parameters children. Each item in turn holds column children that carry
        /// name, ordinal, parameter and value attributes.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedElementList<ActualParametersLocalType> _actualParametersElements;
        
        /// <summary>
        /// Wraps tag children. Each tag holds a name attribute and a list of value children, and
        /// each value carries only a name attribute.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedElementList<TagLocalType> _tagElements;
        
        /// <summary>
        /// Wraps groups children. Each groups element holds group children, and each group holds
        /// field children; the nesting is three levels deep before any attribute is reached.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedElementList<GroupsLocalType> _groupsElements;
        
        /// <summary>
        /// Wraps bindings children. Each bindings element holds binding children that carry an
        /// expression attribute and a name attribute.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedElementList<BindingsLocalType> _bindingsElements;
        
        /// <summary>
        /// Self-typed list: a relation holds relation children of this same class, which lets the
        /// typed tree follow nesting of any depth. Each child has its own _relationElements field,
        /// created only when that child's Relation getter runs, so walking a deep tree builds
        /// wrappers one level at a time rather than all at once.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedElementList<RelationGRelation> _relationElements;
        
        /// <summary>
        /// The item type here is bool?, while SubqueryLocalType's into list uses plain bool. Code
        /// that copies values between these lists must handle null when moving from the nullable
        /// side to the non-nullable side.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _allAttributes;
        
        /// <summary>
        /// String-typed list for the connection attribute. All string-typed attribute lists in this
        /// class pass XmlTypeCode.String to the wrapper, so no conversion beyond text is involved
        /// in the code shown here.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _connectionAttributes;
        
        /// <summary>
        /// Nullable boolean list for include-siblings. It is set up exactly like _allAttributes and
        /// _isRecursiveAttributes, each with XmlTypeCode.Boolean.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _includeSiblingsAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _isRecursiveAttributes;
        
        /// <summary>
        /// Backs the Join property for the join attribute. Like every attribute list here, it is
        /// keyed only by the unqualified attribute name.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _joinAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _pathAttributes;
        
        /// <summary>
        /// Backs StoredProc. The attribute name contains a hyphen, stored-proc, which cannot appear
        /// in a C# identifier; the property name therefore differs from the XML name, and only the
        /// XName string in the property decides which attribute is used.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _storedProcAttributes;
        
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _tableAttributes;
        
        /// <summary>
        /// Backs Type for the type attribute. The outer ClauseLocalType and the inner clause class
        /// each declare a separate _typeAttributes of their own; this one belongs to the relation
        /// element only.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
        
        /// <summary>
        /// There is one dictionary per class, shared by every instance and exposed through
        /// IXMetaData.LocalElementsDictionary. It maps each child element name to the type recorded
        /// for it. Because the field is static and mutable, anything added to it after the static
        /// constructor would change behaviour for every relation at once.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Built once, after the dictionary, and returned unchanged from GetContentModel for every
        /// instance. Instances therefore cannot carry different content models.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Used as (RelationGRelation)someXElement. It delegates to XTypedServices.ToXTypedElement
        /// with the shared type manager. The conversion is explicit, so a plain XElement never
        /// becomes this type unless the source code writes the cast.
        /// </summary>
        public static explicit operator RelationGRelation (XElement xe)
        {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<RelationGRelation>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once, before the first use of the class, and fills the two static fields that the
        /// IXMetaData members hand out. The order of steps is required. The dictionary must exist
        /// before BuildElementDictionary calls Add on it; otherwise that call would hit a null
        /// reference, the type initializer would fail, and every later use of RelationGRelation
        /// would throw TypeInitializationException.
        /// </summary>
        static RelationGRelation()
        {
            // Creates the dictionary with the default XName comparer. XName instances for the same
            // local name and namespace are the same object, so lookups by XName.Get("relation",
            // "") match the keys added below.
            localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
            // Dictionary.Add throws on a repeated key, so each child name may appear only once in
            // BuildElementDictionary. A duplicate would surface as a TypeInitializationException
            // the first time the class is touched, not at the line that added it.
            BuildElementDictionary();
            // Lists the ten child names as an unordered sequence. The boolean is true only for
            // relation. Across every class in this file, items flagged true are exactly those
            // whose dictionary entry is a concrete class, and items flagged false are those mapped
            // to the open IList<> type. Changing one side without the other breaks that pairing.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(XName.Get("database-filter", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("table-filter", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("columns", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("clause", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("subquery", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("actual-parameters", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("tag", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("groups", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("bindings", ""), false),
                        new UnorderedSequenceItemContentModelEntity(XName.Get("relation", ""), true)}) {
            };
        }

        /// <summary>
        /// Used when building a relation from scratch rather than casting an XElement. It gives
        /// each child name an order index, 0 to 9, in the same sequence as the content model items.
        /// The index table, the content model and BuildElementDictionary all describe one list of
        /// ten names and must stay in step.
        /// </summary>
        public RelationGRelation()
        {
            // Index 0. The numbers are consecutive positions, so inserting a new child name in the
            // middle means renumbering every later call to keep the indices unique and aligned
            // with the content model.
            this.RegisterChildElementOrder(XName.Get("database-filter", ""), 0);
            this.RegisterChildElementOrder(XName.Get("table-filter", ""), 1);
            this.RegisterChildElementOrder(XName.Get("columns", ""), 2);
            this.RegisterChildElementOrder(XName.Get("clause", ""), 3);
            this.RegisterChildElementOrder(XName.Get("subquery", ""), 4);
            this.RegisterChildElementOrder(XName.Get("actual-parameters", ""), 5);
            this.RegisterChildElementOrder(XName.Get("tag", ""), 6);
            this.RegisterChildElementOrder(XName.Get("groups", ""), 7);
            this.RegisterChildElementOrder(XName.Get("bindings", ""), 8);
            // relation receives the last index, 9, placing nested relations after every other kind
            // of child in this registered order.
            this.RegisterChildElementOrder(XName.Get("relation", ""), 9);
        }
        
        /// <summary>
        ///     Gets or sets the text value of this element. Note that this is equivalent to the XElement.Value property so it is empty
        ///     when nil.
        /// </summary>
        public string TypedValue
        {
            // Returns null only when there is no underlying element, that is, when Untyped is
            // null. Otherwise it reads the element's text through XElement.Value and passes it
            // through the built-in xs:string datatype conversion, asking for a string result.
            get
            {
                XElement xe = this.Untyped;
                // This guard is the only null path of the getter. An element that exists but has
                // no text yields an empty string instead, as XElement.Value does.
                if ((xe == null))
                {
                    return null;
                }
                // Example: for <relation type="x">abc</relation> the result is "abc". For an
                // element with child elements, XElement.Value concatenates all descendant text, so
                // the result also includes text from nested relations, clauses and other children.
                return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(string))));
            }
            set
            {
                // Writes through the base SetValue with the same xs:string datatype the getter
                // reads with, so both directions use one datatype.
                this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
            }
        }
        
        /// <summary>
        /// Gets or sets the list of database-filter child-elements of this element based on the schema model.
        /// </summary>
        public System.Collections.Generic.IList<DatabaseFilterLocalType> DatabaseFilter
        {
            // Creates the wrapper on first read and caches it. Repeated reads return the same list
            // object, and items added to it go into that one instance. The getter never returns
            // null, because the field is assigned before the return and a constructor cannot yield
            // null.
            get
            {
                if ((this._databaseFilterElements == null))
                {
                    // The wrapper receives this element, the shared type manager and the name
                    // database-filter in the empty namespace. XName equality includes the
                    // namespace, so only children in no namespace carry this name.
                    this._databaseFilterElements = new FeatureFlag.XFeatureFlagTypedElementList<DatabaseFilterLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("database-filter", ""));
                }
                return this._databaseFilterElements;
            }
            // Three outcomes. A null value empties and drops the current wrapper. A list with no
            // wrapper yet builds one through Initialize. A list with an existing wrapper is handed
            // to SetList, and the same wrapper object is kept.
            set
            {
                if ((value == null))
                {
                    // Setting null twice is harmless. With no wrapper there is nothing to clear,
                    // and the field stays null.
                    if ((this._databaseFilterElements != null))
                    {
                        // Clear runs while the wrapper still exists, so the emptying goes through
                        // it before the field is reset. The next read then builds a new wrapper.
                        this._databaseFilterElements.Clear();
                        this._databaseFilterElements = null;
                    }
                }
                else
                {
                    if ((this._databaseFilterElements == null))
                    {
                        // First-assignment path: Initialize receives the caller's items along with
                        // the same element, type manager and name the getter would use, so both
                        // ways of creating the wrapper target the same children.
                        this._databaseFilterElements = FeatureFlag.XFeatureFlagTypedElementList<DatabaseFilterLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("database-filter", ""));
                    }
                    else
                    {
                        // Later-assignment path. The field keeps its current wrapper, so a caller
                        // still holding the list from an earlier get keeps the same object after
                        // this assignment.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._databaseFilterElements, value);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the list of table-filter child-elements of this element based on the schema model.
        /// </summary>
        public System.Collections.Generic.IList<TableFilterLocalType> TableFilter
        {
            // Same lazy pattern as DatabaseFilter, keyed by table-filter. Each item is a
            // TableFilterLocalType whose Expression list holds the expression children of that
            // filter.
            get
            {
                if ((this._tableFilterElements == null))
                {
                    this._tableFilterElements = new FeatureFlag.XFeatureFlagTypedElementList<TableFilterLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("table-filter", ""));
                }
                return this._tableFilterElements;
            }
            // Example: on a fresh relation, TableFilter = new List<TableFilterLocalType> { f1 }
            // finds the field null and goes through Initialize. A later TableFilter = new
            // List<TableFilterLocalType> { f2 } finds a wrapper and goes to SetList. TableFilter =
            // null then clears and resets the field.
            set
            {
                if ((value == null))
                {
                    if ((this._tableFilterElements != null))
                    {
                        this._tableFilterElements.Clear();
                        this._tableFilterElements = null;
                    }
                }
                else
                {
                    if ((this._tableFilterElements == null))
                    {
                        this._tableFilterElements = FeatureFlag.XFeatureFlagTypedElementList<TableFilterLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("table-filter", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._tableFilterElements, value);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the list of columns child-elements of this element based on the schema model.
        /// </summary>
        public System.Collections.Generic.IList<RelationColumnsGColumns> Columns
        {
            // Returns the wrapper for columns children, typed as RelationColumnsGColumns. The list
            // object is created once per instance and reused on later reads.
            get
            {
                if ((this._columnsElements == null))
                {
                    this._columnsElements = new FeatureFlag.XFeatureFlagTypedElementList<RelationColumnsGColumns>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("columns", ""));
                }
                return this._columnsElements;
            }
            // A null assignment clears through the wrapper only if one was already created.
            // Assigning null before any read is a no-op, and the next read still builds a wrapper.
            set
            {
                if ((value == null))
                {
                    if ((this._columnsElements != null))
                    {
                        this._columnsElements.Clear();
                        this._columnsElements = null;
                    }
                }
                else
                {
                    if ((this._columnsElements == null))
                    {
                        // The factory path passes value as the initial items. The getter's path
                        // creates the wrapper without items; that is the only difference between
                        // the two ways the field gets set.
                        this._columnsElements = FeatureFlag.XFeatureFlagTypedElementList<RelationColumnsGColumns>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("columns", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._columnsElements, value);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the list of clause child-elements of this element based on the schema model.
        /// </summary>
        public System.Collections.Generic.IList<ClauseLocalType> Clause
        {
            // Reads clause children as the outer ClauseLocalType, which carries a type attribute
            // and a list of expression children, both shown below.
            get
            {
                if ((this._clauseElements == null))
                {
                    this._clauseElements = new FeatureFlag.XFeatureFlagTypedElementList<ClauseLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("clause", ""));
                }
                return this._clauseElements;
            }
            // The setter follows the same null, first and later branches as the other lists.
            // Whichever branch runs, the field afterwards is either null or a wrapper bound to the
            // clause name.
            set
            {
                if ((value == null))
                {
                    if ((this._clauseElements != null))
                    {
                        this._clauseElements.Clear();
                        this._clauseElements = null;
                    }
                }
                else
                {
                    if ((this._clauseElements == null))
                    {
                        this._clauseElements = FeatureFlag.XFeatureFlagTypedElementList<ClauseLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("clause", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._clauseElements, value);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the list of subquery child-elements of this element based on the schema model.
        /// </summary>
        public System.Collections.Generic.IList<SubqueryLocalType> Subquery
        {
            // Subquery children come back as SubqueryLocalType. Through their Clause lists they
            // can contain further RelationGRelation objects, so a traversal that follows Subquery
            // and Relation together can revisit this class at deeper levels.
            get
            {
                if ((this._subqueryElements == null))
                {
                    this._subqueryElements = new FeatureFlag.XFeatureFlagTypedElementList<SubqueryLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("subquery", ""));
                }
                return this._subqueryElements;
            }
            // Example: Subquery = null after a read clears the cached wrapper and sets the field
            // to null. A following read of Subquery creates a new wrapper object, so references
            // kept from before no longer match the one returned.
            set
            {
                if ((value == null))
                {
                    if ((this._subqueryElements != null))
                    {
                        this._subqueryElements.Clear();
                        this._subqueryElements = null;
                    }
                }
                else
                {
                    if ((this._subqueryElements == null))
                    {
                        this._subqueryElements = FeatureFlag.XFeatureFlagTypedElementList<SubqueryLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("subquery", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._subqueryElements, value);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the list of actual-parameters child-elements of this element based on the schema model.
        /// </summary>
        public System.Collections.Generic.IList<ActualParametersLocalType> ActualParameters
        {
            // The actual-parameters list. Each item holds a Column list, and each column holds
            // only attributes, so this branch of the tree ends two levels down.
            get
            {
                if ((this._actualParametersElements == null))
                {
                    this._actualParametersElements = new FeatureFlag.XFeatureFlagTypedElementList<ActualParametersLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("actual-parameters", ""));
                }
                return this._actualParametersElements;
            }
            // Same three-way setter: clear on null, Initialize when no wrapper exists, SetList
            // when one does. The name actual-parameters is repeated in the getter and in the
            // Initialize call, and both copies must match for the two paths to address the same
            // children.
            set
            {
                if ((value == null))
                {
                    if ((this._actualParametersElements != null))
                    {
                        this._actualParametersElements.Clear();
                        this._actualParametersElements = null;
                    }
                }
                else
                {
                    if ((this._actualParametersElements == null))
                    {
                        this._actualParametersElements = FeatureFlag.XFeatureFlagTypedElementList<ActualParametersLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("actual-parameters", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._actualParametersElements, value);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the list of tag child-elements of this element based on the schema model.
        /// </summary>
        public System.Collections.Generic.IList<TagLocalType> Tag
        {
            // The tag list. Each TagLocalType has a name attribute and value children.
            get
            {
                if ((this._tagElements == null))
                {
                    this._tagElements = new FeatureFlag.XFeatureFlagTypedElementList<TagLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("tag", ""));
                }
                return this._tagElements;
            }
            // As with the other properties, SetList is reached only after a wrapper exists, which
            // means after at least one read or one non-null assignment.
            set
            {
                if ((value == null))
                {
                    if ((this._tagElements != null))
                    {
                        this._tagElements.Clear();
                        this._tagElements = null;
                    }
                }
                else
                {
                    if ((this._tagElements == null))
                    {
                        this._tagElements = FeatureFlag.XFeatureFlagTypedElementList<TagLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("tag", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._tagElements, value);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the list of groups child-elements of this element based on the schema model.
        /// </summary>
        public System.Collections.Generic.IList<GroupsLocalType> Groups
        {
            // The groups list. Each item nests group and then field elements; see GroupsLocalType
            // below.
            get
            {
                if ((this._groupsElements == null))
                {
                    this._groupsElements = new FeatureFlag.XFeatureFlagTypedElementList<GroupsLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("groups", ""));
                }
                return this._groupsElements;
            }
            // The null branch checks the field before calling Clear, so assigning null never
            // dereferences a missing wrapper.
            set
            {
                if ((value == null))
                {
                    if ((this._groupsElements != null))
                    {
                        this._groupsElements.Clear();
                        this._groupsElements = null;
                    }
                }
                else
                {
                    if ((this._groupsElements == null))
                    {
                        this._groupsElements = FeatureFlag.XFeatureFlagTypedElementList<GroupsLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("groups", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._groupsElements, value);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the list of bindings child-elements of this element based on the schema model.
        /// </summary>
        public System.Collections.Generic.IList<BindingsLocalType> Bindings
        {
            // The bindings list. Each item is a BindingsLocalType whose binding children carry
            // expression and name attributes.
            get
            {
                if ((this._bindingsElements == null))
                {
                    this._bindingsElements = new FeatureFlag.XFeatureFlagTypedElementList<BindingsLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("bindings", ""));
                }
                return this._bindingsElements;
            }
            // Example: Bindings = new List<BindingsLocalType>() with no items on a fresh relation
            // still creates a wrapper through Initialize. From then on Bindings returns that
            // wrapper, not a new one per read.
            set
            {
                if ((value == null))
                {
                    if ((this._bindingsElements != null))
                    {
                        this._bindingsElements.Clear();
                        this._bindingsElements = null;
                    }
                }
                else
                {
                    if ((this._bindingsElements == null))
                    {
                        this._bindingsElements = FeatureFlag.XFeatureFlagTypedElementList<BindingsLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("bindings", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._bindingsElements, value);
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the list of relation child-elements of this element based on the schema model.
        /// </summary>
        public System.Collections.Generic.IList<RelationGRelation> Relation
        {
            // The recursive list: each item is another RelationGRelation with its own ten child
            // lists and ten attribute lists. The getter creates only this level's wrapper; nothing
            // below is touched until it is read.
            get
            {
                if ((this._relationElements == null))
                {
                    this._relationElements = new FeatureFlag.XFeatureFlagTypedElementList<RelationGRelation>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("relation", ""));
                }
                return this._relationElements;
            }
            // Assigning a list of relations goes through the same branches. The items are
            // RelationGRelation objects, so the same setter logic applies again at each nested
            // level when their own Relation property is set.
            set
            {
                if ((value == null))
                {
                    if ((this._relationElements != null))
                    {
                        this._relationElements.Clear();
                        this._relationElements = null;
                    }
                }
                else
                {
                    if ((this._relationElements == null))
                    {
                        // The factory call uses the same relation name as the getter and as
                        // SchemaName, so nested relations carry the element name this class
                        // reports for itself.
                        this._relationElements = FeatureFlag.XFeatureFlagTypedElementList<RelationGRelation>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("relation", ""));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._relationElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a list of the all-attributes of this element based on the schema model.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> All
        {
            // Attribute list for all. The wrapper is given XmlTypeCode.Boolean, and the lexical
            // forms xs:boolean accepts are true, false, 1 and 0. Like the element lists, the
            // getter creates the wrapper once and returns the cached one afterwards.
            get
            {
                if ((this._allAttributes == null))
                {
                    // Unlike the element lists, attribute wrappers take no type manager. Their
                    // constructor receives this element, the attribute name and a type code.
                    this._allAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("all", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._allAttributes;
            }
            // Same three-way setter as the element lists, but the Initialize overload for
            // attributes takes the items before the name and the type code.
            set
            {
                if ((value == null))
                {
                    if ((this._allAttributes != null))
                    {
                        this._allAttributes.Clear();
                        this._allAttributes = null;
                    }
                }
                else
                {
                    if ((this._allAttributes == null))
                    {
                        // The first non-null assignment goes through Initialize with the boolean
                        // type code. The type code here must match the one in the getter, or the
                        // two creation paths would set up differently typed wrappers for the same
                        // attribute.
                        this._allAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("all", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else
                    {
                        // With a wrapper already present, the new items go through SetList and the
                        // field keeps its object, as with the element lists.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._allAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a list of the connection-attributes of this element based on the schema model.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Connection
        {
            // Connection attribute, handled as xs:string. The string type code means the text is
            // kept as written, with no conversion to another type.
            get
            {
                if ((this._connectionAttributes == null))
                {
                    // Attribute names are unqualified, in the empty namespace, so a namespaced
                    // attribute with the local name connection is a different XName and does not
                    // match here.
                    this._connectionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("connection", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._connectionAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._connectionAttributes != null))
                    {
                        this._connectionAttributes.Clear();
                        this._connectionAttributes = null;
                    }
                }
                else
                {
                    if ((this._connectionAttributes == null))
                    {
                        this._connectionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("connection", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._connectionAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a list of the include-siblings-attributes of this element based on the schema model.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> IncludeSiblings
        {
            // include-siblings, as a nullable boolean. It has the same shape as All, with its own
            // cached wrapper field.
            get
            {
                if ((this._includeSiblingsAttributes == null))
                {
                    // The XML name is hyphenated while the property is IncludeSiblings; only the
                    // string passed here decides which attribute is used.
                    this._includeSiblingsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("include-siblings", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._includeSiblingsAttributes;
            }
            // Example: IncludeSiblings = null after a read clears the wrapper and resets the
            // field. Reading IncludeSiblings again yields a new, separate wrapper object.
            set
            {
                if ((value == null))
                {
                    if ((this._includeSiblingsAttributes != null))
                    {
                        this._includeSiblingsAttributes.Clear();
                        this._includeSiblingsAttributes = null;
                    }
                }
                else
                {
                    if ((this._includeSiblingsAttributes == null))
                    {
                        this._includeSiblingsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("include-siblings", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._includeSiblingsAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a list of the is-recursive-attributes of this element based on the schema model.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<bool?> IsRecursive
        {
            // is-recursive, as a nullable boolean. Values use the xs:boolean lexical forms.
            get
            {
                if ((this._isRecursiveAttributes == null))
                {
                    // The property name IsRecursive and the attribute name is-recursive differ, so
                    // searching the XML for the property name will not find the attribute.
                    this._isRecursiveAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("is-recursive", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._isRecursiveAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._isRecursiveAttributes != null))
                    {
                        this._isRecursiveAttributes.Clear();
                        this._isRecursiveAttributes = null;
                    }
                }
                else
                {
                    if ((this._isRecursiveAttributes == null))
                    {
                        this._isRecursiveAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("is-recursive", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._isRecursiveAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a list of the join-attributes of this element based on the schema model.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Join
        {
            // Join attribute, kept as a string.
            get
            {
                if ((this._joinAttributes == null))
                {
                    // Created only when first read, like every other wrapper here. An instance
                    // whose Join is never read or assigned never allocates this wrapper.
                    this._joinAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("join", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._joinAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._joinAttributes != null))
                    {
                        this._joinAttributes.Clear();
                        this._joinAttributes = null;
                    }
                }
                else
                {
                    if ((this._joinAttributes == null))
                    {
                        this._joinAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("join", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._joinAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a list of the name-attributes of this element based on the schema model.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
        {
            // Name attribute as a string. The nested classes below declare their own Name
            // properties with separate fields, so this one applies only to the relation element
            // itself.
            get
            {
                if ((this._nameAttributes == null))
                {
                    // The XName is name in the empty namespace. The same XName appears in the
                    // nested classes, but each class binds it to its own element.
                    this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._nameAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._nameAttributes != null))
                    {
                        this._nameAttributes.Clear();
                        this._nameAttributes = null;
                    }
                }
                else
                {
                    if ((this._nameAttributes == null))
                    {
                        this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a list of the path-attributes of this element based on the schema model.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Path
        {
            // Path attribute as a string, same lazy pattern and same three-way setter as the other
            // string attributes.
            get
            {
                if ((this._pathAttributes == null))
                {
                    this._pathAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("path", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._pathAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._pathAttributes != null))
                    {
                        this._pathAttributes.Clear();
                        this._pathAttributes = null;
                    }
                }
                else
                {
                    if ((this._pathAttributes == null))
                    {
                        this._pathAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("path", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._pathAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a list of the stored-proc-attributes of this element based on the schema model.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> StoredProc
        {
            // stored-proc attribute as a string. It is cached separately from Table and Path even
            // though the three share type and pattern.
            get
            {
                if ((this._storedProcAttributes == null))
                {
                    this._storedProcAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("stored-proc", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._storedProcAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._storedProcAttributes != null))
                    {
                        this._storedProcAttributes.Clear();
                        this._storedProcAttributes = null;
                    }
                }
                else
                {
                    if ((this._storedProcAttributes == null))
                    {
                        this._storedProcAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("stored-proc", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._storedProcAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a list of the table-attributes of this element based on the schema model.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Table
        {
            // Table attribute as a string. This is an attribute list, distinct from the
            // table-filter child elements exposed by TableFilter.
            get
            {
                if ((this._tableAttributes == null))
                {
                    this._tableAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("table", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._tableAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._tableAttributes != null))
                    {
                        this._tableAttributes.Clear();
                        this._tableAttributes = null;
                    }
                }
                else
                {
                    if ((this._tableAttributes == null))
                    {
                        this._tableAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("table", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._tableAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a list of the type-attributes of this element based on the schema model.
        /// </summary>
        public FeatureFlag.XFeatureFlagTypedAttributeList<string> Type
        {
            // Type attribute as a string. The outer ClauseLocalType and the inner clause class
            // each have their own Type property for their own type attribute.
            get
            {
                if ((this._typeAttributes == null))
                {
                    // Created with XmlTypeCode.String; the matching Initialize call below uses the
                    // same code, so both creation paths agree.
                    this._typeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._typeAttributes;
            }
            set
            {
                if ((value == null))
                {
                    if ((this._typeAttributes != null))
                    {
                        this._typeAttributes.Clear();
                        this._typeAttributes = null;
                    }
                }
                else
                {
                    if ((this._typeAttributes == null))
                    {
                        // The first non-null assignment path. Afterwards, assignments reuse the
                        // wrapper through SetList.
                        this._typeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._typeAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Explicit interface member, reachable only through an IXMetaData reference. It returns
        /// the static dictionary itself, as the code shows, so anything added through this
        /// reference changes it for every RelationGRelation.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
        {
            get
            {
                // Returns the field filled in the static constructor. Because the static
                // constructor runs before any instance can exist, this is never null when called
                // on an instance.
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// Reports relation in the empty namespace. This has to equal the name this class uses for
        /// relation children in its dictionary, content model and Relation list, because relations
        /// nest inside relations.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("relation", "");
            }
        }
        
        /// <summary>
        /// Every class in this file answers Fragment here.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Every type in this file reports the same LinqToXsdTypeManager.Instance, which is also
        /// the object passed to the casts and element-list wrappers.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// The copy is returned as the base XTypedElement, so callers cast it back to
        /// RelationGRelation to use the typed properties.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<RelationGRelation>(this);
        }
        
        /// <summary>
        /// Called only from the static constructor, after the dictionary exists. Nine names map to
        /// the open generic IList&lt;&gt; type, and relation alone maps to the concrete
        /// RelationGRelation; this matches the one true flag in the content model.
        /// </summary>
        private static void BuildElementDictionary()
        {
            // typeof(IList<>) is the open generic type, with no element type filled in. So the
            // entry records only that the child is list-shaped, not what its items are; the item
            // type lives in the matching property.
            localElementDictionary.Add(XName.Get("database-filter", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("table-filter", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("columns", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("clause", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("subquery", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("actual-parameters", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("tag", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("groups", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("bindings", ""), typeof(System.Collections.Generic.IList<>));
            // The one concrete entry, pointing at this class itself. If it is changed, the content
            // model flag for relation must change with it, to keep the pairing described at the
            // static constructor.
            localElementDictionary.Add(XName.Get("relation", ""), typeof(RelationGRelation));
        }
        
        /// <summary>
        /// Returns the shared static content model, so all instances report the same model.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return contentModel;
        }
        
        /// <summary>
        /// Required Design Pattern for the origin class is: &lt;database-filter&gt;...&lt;/database-filter&gt;
        /// No Attributes
        /// </summary>
        public class DatabaseFilterLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            /// Expression children of a database-filter, typed as SQLExpressionGExpression, which
            /// is declared outside this class. This field follows the same lazy, null-resettable
            /// pattern as the relation fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression> _expressionElements;
            
            /// <summary>
            /// A separate static dictionary from the one in RelationGRelation. Nested classes have
            /// their own static fields and their own type initializer, so filling the outer
            /// dictionary does not fill this one.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts an XElement to DatabaseFilterLocalType through the shared type manager, in the
            /// same way as the relation cast.
            /// </summary>
            public static explicit operator DatabaseFilterLocalType (XElement xe)
            {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DatabaseFilterLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs independently of RelationGRelation's static constructor. C# initializes each
            /// nested type on its own first use, so this runs only when DatabaseFilterLocalType is
            /// itself first used.
            /// </summary>
            static DatabaseFilterLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // A single item, expression, flagged false and mapped to IList<> in
                // BuildElementDictionary, which keeps the pairing used across this file.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("expression", ""), false)}) {
                };
            }

            /// <summary>
            /// Registers expression at index 0. It is the only child name, so there is nothing to
            /// keep in step beyond this one entry and the content model.
            /// </summary>
            public DatabaseFilterLocalType()
            {
                this.RegisterChildElementOrder(XName.Get("expression", ""), 0);
            }
            
            /// <summary>
            /// Gets or sets the list of expression child-elements of this element based on the schema model.
            /// </summary>
            public System.Collections.Generic.IList<SQLExpressionGExpression> Expression
            {
                // Lazily builds the wrapper for expression children, bound to this database-filter
                // element, and returns the cached one afterwards.
                get
                {
                    if ((this._expressionElements == null))
                    {
                        this._expressionElements = new FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("expression", ""));
                    }
                    return this._expressionElements;
                }
                // Same three-way setter: null clears and resets; the first non-null value goes
                // through Initialize; later values go through SetList on the kept wrapper.
                set
                {
                    if ((value == null))
                    {
                        if ((this._expressionElements != null))
                        {
                            this._expressionElements.Clear();
                            this._expressionElements = null;
                        }
                    }
                    else
                    {
                        if ((this._expressionElements == null))
                        {
                            this._expressionElements = FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("expression", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._expressionElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Hands out the static dictionary of this class, the one with the single expression
            /// entry, not the outer relation's dictionary.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    // Reports database-filter in the empty namespace, the same name
                    // RelationGRelation uses for these children.
                    return XName.Get("database-filter", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Returns a typed copy as XTypedElement; cast back to DatabaseFilterLocalType to reach
            /// Expression.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DatabaseFilterLocalType>(this);
            }
            
            /// <summary>
            /// One entry only. Adding a second child name would also need a content model item and
            /// an order registration in the constructor.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("expression", ""), typeof(System.Collections.Generic.IList<>));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }
        
        /// <summary>
        /// Required Design Pattern for the origin class is: &lt;table-filter&gt;...&lt;/table-filter&gt;
        /// No Attributes
        /// </summary>
        public class TableFilterLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            /// Same shape as the database-filter class: a single lazily created list of
            /// SQLExpressionGExpression children named expression.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression> _expressionElements;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Cast from XElement for table-filter elements, using the shared type manager.
            /// </summary>
            public static explicit operator TableFilterLocalType (XElement xe)
            {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<TableFilterLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Fills this class's own static dictionary before building its content model; the
            /// order matters for the same null-reference reason as in the relation's static
            /// constructor.
            /// </summary>
            static TableFilterLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("expression", ""), false)}) {
                };
            }

            /// <summary>
            /// Registers the single child name at index 0.
            /// </summary>
            public TableFilterLocalType()
            {
                this.RegisterChildElementOrder(XName.Get("expression", ""), 0);
            }
            
            /// <summary>
            /// Gets or sets the list of expression child-elements of this element based on the schema model.
            /// </summary>
            public System.Collections.Generic.IList<SQLExpressionGExpression> Expression
            {
                // Returns the cached expression wrapper, creating it on first access. The getter
                // never returns null.
                get
                {
                    if ((this._expressionElements == null))
                    {
                        this._expressionElements = new FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("expression", ""));
                    }
                    return this._expressionElements;
                }
                // Example: Expression = new List<SQLExpressionGExpression> { e } on a fresh
                // table-filter takes the Initialize path. Expression = null afterwards clears the
                // wrapper, and the next read starts over with a new one.
                set
                {
                    if ((value == null))
                    {
                        if ((this._expressionElements != null))
                        {
                            this._expressionElements.Clear();
                            this._expressionElements = null;
                        }
                    }
                    else
                    {
                        if ((this._expressionElements == null))
                        {
                            this._expressionElements = FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("expression", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._expressionElements, value);
                        }
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    // Reports table-filter, matching the name under which RelationGRelation lists
                    // these children.
                    return XName.Get("table-filter", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<TableFilterLocalType>(this);
            }
            
            /// <summary>
            /// Maps expression to the open IList&lt;&gt; type, paired with the false flag in this
            /// class's content model.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("expression", ""), typeof(System.Collections.Generic.IList<>));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }
        
        /// <summary>
        /// Required Design Pattern for the origin class is: &lt;clause type=&quot;...&quot;&gt;...&lt;/clause&gt;
        /// </summary>
        public class ClauseLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            /// Expression children of a clause placed directly under a relation. This clause class
            /// holds only expressions, unlike the inner clause of a subquery, which also holds
            /// relations and sorts.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression> _expressionElements;
            
            /// <summary>
            /// The type attribute of this clause, as a string. It is separate from the relation's
            /// own _typeAttributes.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts an XElement to this outer clause class. A clause element found under a
            /// subquery should be cast to SubqueryLocalType.ClauseLocalType instead, since the two
            /// classes expose different members.
            /// </summary>
            public static explicit operator ClauseLocalType (XElement xe)
            {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ClauseLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Static setup for this clause class only. The inner clause class of the same name has
            /// its own static constructor, dictionary and content model.
            /// </summary>
            static ClauseLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // A single item, expression, flagged false; BuildElementDictionary maps it to
                // IList<>.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("expression", ""), false)}) {
                };
            }

            /// <summary>
            /// Registers expression at index 0; the type attribute needs no order entry because
            /// only child element names are registered.
            /// </summary>
            public ClauseLocalType()
            {
                this.RegisterChildElementOrder(XName.Get("expression", ""), 0);
            }
            
            /// <summary>
            /// Gets or sets the list of expression child-elements of this element based on the schema model.
            /// </summary>
            public System.Collections.Generic.IList<SQLExpressionGExpression> Expression
            {
                // Lazily creates and caches the expression wrapper for this clause.
                get
                {
                    if ((this._expressionElements == null))
                    {
                        this._expressionElements = new FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("expression", ""));
                    }
                    return this._expressionElements;
                }
                // Null clears and resets; otherwise Initialize on the first assignment and SetList
                // on later ones.
                set
                {
                    if ((value == null))
                    {
                        if ((this._expressionElements != null))
                        {
                            this._expressionElements.Clear();
                            this._expressionElements = null;
                        }
                    }
                    else
                    {
                        if ((this._expressionElements == null))
                        {
                            this._expressionElements = FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("expression", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._expressionElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Gets or sets a list of the type-attributes of this element based on the schema model.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<string> Type
            {
                // The type attribute, as a string, created on first read.
                get
                {
                    if ((this._typeAttributes == null))
                    {
                        this._typeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._typeAttributes;
                }
                // Setting Type to null clears this clause's type list only; the relation's Type
                // list is a different field on a different object.
                set
                {
                    if ((value == null))
                    {
                        if ((this._typeAttributes != null))
                        {
                            this._typeAttributes.Clear();
                            this._typeAttributes = null;
                        }
                    }
                    else
                    {
                        if ((this._typeAttributes == null))
                        {
                            this._typeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._typeAttributes, value);
                        }
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    // Reports clause. The inner clause class reports the same name, so the element
                    // name alone does not tell which of the two classes applies; the parent does.
                    return XName.Get("clause", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ClauseLocalType>(this);
            }
            
            /// <summary>
            /// Maps expression to IList&lt;&gt;, matching the false flag in the content model.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("expression", ""), typeof(System.Collections.Generic.IList<>));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
        }
        
        /// <summary>
        /// Required Design Pattern for the origin class is: &lt;subquery&gt;...&lt;/subquery&gt;
        /// </summary>
        public class SubqueryLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            /// Inside SubqueryLocalType the name ClauseLocalType refers to the nested class
            /// declared below, because C# name lookup finds the innermost declaration first. These
            /// clauses therefore carry expression, relation and sort children, not only
            /// expressions.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private FeatureFlag.XFeatureFlagTypedElementList<ClauseLocalType> _clauseElements;
            
            /// <summary>
            /// count attribute as a string. No numeric type code is used, so no numeric parsing
            /// happens in the code shown here.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _countAttributes;
            
            /// <summary>
            /// into attribute as a non-nullable bool with XmlTypeCode.Boolean, unlike the bool?
            /// lists on the relation element.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool> _intoAttributes;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
            
            /// <summary>
            /// units attribute as a string.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _unitsAttributes;
            
            /// <summary>
            /// This dictionary maps clause to the nested ClauseLocalType type, not to the outer
            /// clause class.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts an XElement to SubqueryLocalType through the shared type manager.
            /// </summary>
            public static explicit operator SubqueryLocalType (XElement xe)
            {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<SubqueryLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Fills the dictionary first, then builds the content model, the same required order
            /// as in the other static constructors.
            /// </summary>
            static SubqueryLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // clause is flagged true here and maps to a concrete class in
                // BuildElementDictionary. The outer relation flags clause false and maps it to
                // IList<>, so the two parents record the same child name differently.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("clause", ""), true)}) {
                };
            }

            /// <summary>
            /// Registers clause at index 0, the only child name of a subquery.
            /// </summary>
            public SubqueryLocalType()
            {
                this.RegisterChildElementOrder(XName.Get("clause", ""), 0);
            }
            
            /// <summary>
            /// Gets or sets the list of clause child-elements of this element based on the schema model.
            /// </summary>
            public System.Collections.Generic.IList<ClauseLocalType> Clause
            {
                // Returns the cached list of inner clauses, created with this subquery as parent
                // on first read.
                get
                {
                    if ((this._clauseElements == null))
                    {
                        this._clauseElements = new FeatureFlag.XFeatureFlagTypedElementList<ClauseLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("clause", ""));
                    }
                    return this._clauseElements;
                }
                // Example: Clause = new List<ClauseLocalType> { c1, c2 } on a fresh subquery goes
                // through Initialize with both items. Clause = null later clears the wrapper and
                // resets the field, so the next read returns a new wrapper.
                set
                {
                    if ((value == null))
                    {
                        if ((this._clauseElements != null))
                        {
                            this._clauseElements.Clear();
                            this._clauseElements = null;
                        }
                    }
                    else
                    {
                        if ((this._clauseElements == null))
                        {
                            this._clauseElements = FeatureFlag.XFeatureFlagTypedElementList<ClauseLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("clause", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._clauseElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Gets or sets a list of the count-attributes of this element based on the schema model.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<string> Count
            {
                // count attribute, kept as text with XmlTypeCode.String.
                get
                {
                    if ((this._countAttributes == null))
                    {
                        this._countAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("count", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._countAttributes;
                }
                // Null clears an existing wrapper; a non-null value initializes or refills it
                // through SetList.
                set
                {
                    if ((value == null))
                    {
                        if ((this._countAttributes != null))
                        {
                            this._countAttributes.Clear();
                            this._countAttributes = null;
                        }
                    }
                    else
                    {
                        if ((this._countAttributes == null))
                        {
                            this._countAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("count", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._countAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Gets or sets a list of the into-attributes of this element based on the schema model.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<bool> Into
            {
                // into attribute, created with XmlTypeCode.Boolean on a non-nullable bool list.
                get
                {
                    if ((this._intoAttributes == null))
                    {
                        // The item type bool and the type code Boolean must agree; the Initialize
                        // call below repeats both.
                        this._intoAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<bool>(this, XName.Get("into", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    return this._intoAttributes;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._intoAttributes != null))
                        {
                            this._intoAttributes.Clear();
                            this._intoAttributes = null;
                        }
                    }
                    else
                    {
                        if ((this._intoAttributes == null))
                        {
                            this._intoAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<bool>.Initialize(this, value, XName.Get("into", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._intoAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Gets or sets a list of the name-attributes of this element based on the schema model.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
            {
                // Name attribute of the subquery, separate from the relation's and the clauses'
                // Name lists.
                get
                {
                    if ((this._nameAttributes == null))
                    {
                        this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._nameAttributes;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._nameAttributes != null))
                        {
                            this._nameAttributes.Clear();
                            this._nameAttributes = null;
                        }
                    }
                    else
                    {
                        if ((this._nameAttributes == null))
                        {
                            this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Gets or sets a list of the units-attributes of this element based on the schema model.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<string> Units
            {
                // units attribute as a string, same lazy pattern.
                get
                {
                    if ((this._unitsAttributes == null))
                    {
                        this._unitsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("units", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._unitsAttributes;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._unitsAttributes != null))
                        {
                            this._unitsAttributes.Clear();
                            this._unitsAttributes = null;
                        }
                    }
                    else
                    {
                        if ((this._unitsAttributes == null))
                        {
                            this._unitsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("units", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._unitsAttributes, value);
                        }
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    // Reports subquery, matching the name RelationGRelation uses in its Subquery
                    // list.
                    return XName.Get("subquery", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<SubqueryLocalType>(this);
            }
            
            /// <summary>
            /// Single entry, mapping clause to the nested class that the Clause property also uses,
            /// so the metadata and the property agree on one type.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("clause", ""), typeof(ClauseLocalType));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            
            /// <summary>
            /// Required Design Pattern for the origin class is: &lt;clause&gt;...&lt;/clause&gt;
            /// </summary>
            public class ClauseLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                
                /// <summary>
                /// Expression children of the inner clause, typed as the nested
                /// ExpressionLocalType, which carries its own attributes and nested expressions.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedElementList<ExpressionLocalType> _expressionElements;
                
                /// <summary>
                /// Relations inside a subquery clause, typed as the outer RelationGRelation. This
                /// is the second path by which relations nest: relation, then subquery, then
                /// clause, then relation.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedElementList<RelationGRelation> _relationElements;
                
                /// <summary>
                /// Sort children, typed as the nested SortLocalType, which has only direction and
                /// expression attributes.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedElementList<SortLocalType> _sortElements;
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
                
                /// <summary>
                /// The third separate dictionary keyed by clause-related names in this file; it
                /// belongs to this inner class alone.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Casts an XElement to the inner clause class; use this one for clause elements
                /// found under a subquery.
                /// </summary>
                public static explicit operator ClauseLocalType (XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ClauseLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Static setup for the inner clause. It fills its own dictionary, then its own
                /// three-item content model.
                /// </summary>
                static ClauseLocalType()
                {
                    localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                    BuildElementDictionary();
                    // expression and sort are flagged true and map to concrete nested classes;
                    // relation is flagged false and maps to IList<>, the reverse of the relation
                    // element, which flags its own relation child true.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("expression", ""), true),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("relation", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("sort", ""), true)}) {
                    };
                }

                /// <summary>
                /// Three order indices, 0 to 2, in the same sequence as the content model:
                /// expression, relation, sort.
                /// </summary>
                public ClauseLocalType()
                {
                    this.RegisterChildElementOrder(XName.Get("expression", ""), 0);
                    this.RegisterChildElementOrder(XName.Get("relation", ""), 1);
                    this.RegisterChildElementOrder(XName.Get("sort", ""), 2);
                }
                
                /// <summary>
                /// Gets or sets the list of expression child-elements of this element based on the schema model.
                /// </summary>
                public System.Collections.Generic.IList<ExpressionLocalType> Expression
                {
                    // Returns the cached list of ExpressionLocalType children of this clause,
                    // creating it on first read.
                    get
                    {
                        if ((this._expressionElements == null))
                        {
                            this._expressionElements = new FeatureFlag.XFeatureFlagTypedElementList<ExpressionLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("expression", ""));
                        }
                        return this._expressionElements;
                    }
                    // Same three-way setter; the list type here is ExpressionLocalType, so items
                    // must be of the nested class, not SQLExpressionGExpression.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._expressionElements != null))
                            {
                                this._expressionElements.Clear();
                                this._expressionElements = null;
                            }
                        }
                        else
                        {
                            if ((this._expressionElements == null))
                            {
                                this._expressionElements = FeatureFlag.XFeatureFlagTypedElementList<ExpressionLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("expression", ""));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._expressionElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets the list of relation child-elements of this element based on the schema model.
                /// </summary>
                public System.Collections.Generic.IList<RelationGRelation> Relation
                {
                    // Returns relations nested in this clause. Each is a full RelationGRelation,
                    // so the entire relation structure can repeat here.
                    get
                    {
                        if ((this._relationElements == null))
                        {
                            this._relationElements = new FeatureFlag.XFeatureFlagTypedElementList<RelationGRelation>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("relation", ""));
                        }
                        return this._relationElements;
                    }
                    // Example: Relation = new List<RelationGRelation> { r } takes the Initialize
                    // path on first assignment; r can itself hold subqueries whose clauses hold
                    // further relations.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._relationElements != null))
                            {
                                this._relationElements.Clear();
                                this._relationElements = null;
                            }
                        }
                        else
                        {
                            if ((this._relationElements == null))
                            {
                                this._relationElements = FeatureFlag.XFeatureFlagTypedElementList<RelationGRelation>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("relation", ""));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._relationElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets the list of sort child-elements of this element based on the schema model.
                /// </summary>
                public System.Collections.Generic.IList<SortLocalType> Sort
                {
                    // Returns the cached list of sort children.
                    get
                    {
                        if ((this._sortElements == null))
                        {
                            this._sortElements = new FeatureFlag.XFeatureFlagTypedElementList<SortLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("sort", ""));
                        }
                        return this._sortElements;
                    }
                    // Null clears the sort wrapper; a non-null value initializes or refills it.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._sortElements != null))
                            {
                                this._sortElements.Clear();
                                this._sortElements = null;
                            }
                        }
                        else
                        {
                            if ((this._sortElements == null))
                            {
                                this._sortElements = FeatureFlag.XFeatureFlagTypedElementList<SortLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("sort", ""));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._sortElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets a list of the type-attributes of this element based on the schema model.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<string> Type
                {
                    // The type attribute of the inner clause, as a string.
                    get
                    {
                        if ((this._typeAttributes == null))
                        {
                            this._typeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._typeAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._typeAttributes != null))
                            {
                                this._typeAttributes.Clear();
                                this._typeAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._typeAttributes == null))
                            {
                                this._typeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._typeAttributes, value);
                            }
                        }
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // Reports clause, the same name as the outer clause class; the parent
                        // element decides which class applies.
                        return XName.Get("clause", "");
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ClauseLocalType>(this);
                }
                
                /// <summary>
                /// Three entries, each added once. A repeated Add would throw during type
                /// initialization.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    // Concrete type ExpressionLocalType, paired with the true flag for expression
                    // in the content model.
                    localElementDictionary.Add(XName.Get("expression", ""), typeof(ExpressionLocalType));
                    // relation maps to IList<>, paired with its false flag. Contrast the relation
                    // element's own dictionary, which maps relation to RelationGRelation.
                    localElementDictionary.Add(XName.Get("relation", ""), typeof(System.Collections.Generic.IList<>));
                    // Concrete SortLocalType, paired with the true flag for sort.
                    localElementDictionary.Add(XName.Get("sort", ""), typeof(SortLocalType));
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                
                /// <summary>
                /// Required Design Pattern for the origin class is: &lt;expression&gt;...&lt;/expression&gt;
                /// </summary>
                public class ExpressionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    
                    /// <summary>
                    /// Nested expression children of an expression, typed as
                    /// SQLExpressionGExpression, declared outside this class.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression> _expressionElements;
                    
                    /// <summary>
                    /// Holds the expression attribute. The field and property carry a 1 because the
                    /// expression child list already uses the name Expression, and a C# class
                    /// cannot have two members with the same name.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _expression1Attributes;
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                    
                    /// <summary>
                    /// op attribute as a string.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _opAttributes;
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    
                    /// <summary>
                    /// Casts an XElement to ExpressionLocalType through the shared type manager.
                    /// </summary>
                    public static explicit operator ExpressionLocalType (XElement xe)
                    {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ExpressionLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Fills the dictionary, then the content model, in the order required so that
                    /// Add never runs on a null dictionary.
                    /// </summary>
                    static ExpressionLocalType()
                    {
                        localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                        BuildElementDictionary();
                        // expression is flagged true and maps to the concrete
                        // SQLExpressionGExpression in BuildElementDictionary, keeping the
                        // flag-to-type pairing.
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("expression", ""), true)}) {
                        };
                    }

                    /// <summary>
                    /// Registers expression at index 0; attributes need no registration.
                    /// </summary>
                    public ExpressionLocalType()
                    {
                        this.RegisterChildElementOrder(XName.Get("expression", ""), 0);
                    }
                    
                    /// <summary>
                    /// Gets or sets the list of expression child-elements of this element based on the schema model.
                    /// </summary>
                    public System.Collections.Generic.IList<SQLExpressionGExpression> Expression
                    {
                        // The child list of nested expressions, created on first read and cached.
                        get
                        {
                            if ((this._expressionElements == null))
                            {
                                this._expressionElements = new FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("expression", ""));
                            }
                            return this._expressionElements;
                        }
                        // Same three-way setter; the items are SQLExpressionGExpression objects.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._expressionElements != null))
                                {
                                    this._expressionElements.Clear();
                                    this._expressionElements = null;
                                }
                            }
                            else
                            {
                                if ((this._expressionElements == null))
                                {
                                    this._expressionElements = FeatureFlag.XFeatureFlagTypedElementList<SQLExpressionGExpression>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("expression", ""));
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._expressionElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Gets or sets a list of the expression-attributes of this element based on the schema model.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> Expression1
                    {
                        // Both this attribute list and the Expression child list use the XName
                        // expression. One addresses an attribute and the other child elements, so
                        // they do not overlap, but the property names must not be swapped.
                        get
                        {
                            if ((this._expression1Attributes == null))
                            {
                                // Created with XmlTypeCode.String; the attribute's text is treated
                                // as a string.
                                this._expression1Attributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("expression", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._expression1Attributes;
                        }
                        // Example: Expression1 = null clears only the attribute wrapper; the
                        // Expression child list and its field are untouched.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._expression1Attributes != null))
                                {
                                    this._expression1Attributes.Clear();
                                    this._expression1Attributes = null;
                                }
                            }
                            else
                            {
                                if ((this._expression1Attributes == null))
                                {
                                    this._expression1Attributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("expression", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._expression1Attributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Gets or sets a list of the name-attributes of this element based on the schema model.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                    {
                        // Name attribute of this expression, as a string.
                        get
                        {
                            if ((this._nameAttributes == null))
                            {
                                this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._nameAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._nameAttributes != null))
                                {
                                    this._nameAttributes.Clear();
                                    this._nameAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._nameAttributes == null))
                                {
                                    this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Gets or sets a list of the op-attributes of this element based on the schema model.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> Op
                    {
                        // op attribute, as a string; no value checking is visible here.
                        get
                        {
                            if ((this._opAttributes == null))
                            {
                                this._opAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("op", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._opAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._opAttributes != null))
                                {
                                    this._opAttributes.Clear();
                                    this._opAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._opAttributes == null))
                                {
                                    this._opAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("op", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._opAttributes, value);
                                }
                            }
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                    {
                        get
                        {
                            return localElementDictionary;
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            // Reports expression, the same name used for its own nested children
                            // and for the attribute held in Expression1.
                            return XName.Get("expression", "");
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ExpressionLocalType>(this);
                    }
                    
                    /// <summary>
                    /// One entry mapping expression to SQLExpressionGExpression, matching the item
                    /// type of the Expression property.
                    /// </summary>
                    private static void BuildElementDictionary()
                    {
                        localElementDictionary.Add(XName.Get("expression", ""), typeof(SQLExpressionGExpression));
                    }
                    
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        return contentModel;
                    }
                }
                
                /// <summary>
                /// Required Design Pattern for the origin class is: &lt;sort&gt;...&lt;/sort&gt;
                /// No Children
                /// </summary>
                public class SortLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    
                    /// <summary>
                    /// direction attribute of a sort element, as a string.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _directionAttributes;
                    
                    /// <summary>
                    /// The expression attribute of a sort. With no child list named Expression in
                    /// this class, the property can use the plain name, unlike Expression1 in
                    /// ExpressionLocalType.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _expressionAttributes;
                    
                    /// <summary>
                    /// Casts an XElement to SortLocalType.
                    /// </summary>
                    public static explicit operator SortLocalType (XElement xe)
                    {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<SortLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Registers nothing. A sort has no child elements, so there is no order index,
                    /// no dictionary and no static constructor.
                    /// </summary>
                    public SortLocalType()
                    {
                    }
                    
                    /// <summary>
                    /// Gets or sets a list of the direction-attributes of this element based on the schema model.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> Direction
                    {
                        // Returns the cached direction wrapper, creating it on first read.
                        get
                        {
                            if ((this._directionAttributes == null))
                            {
                                this._directionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("direction", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._directionAttributes;
                        }
                        // Null clears and resets; a first non-null value goes through Initialize;
                        // later values go through SetList.
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._directionAttributes != null))
                                {
                                    this._directionAttributes.Clear();
                                    this._directionAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._directionAttributes == null))
                                {
                                    this._directionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("direction", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._directionAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Gets or sets a list of the expression-attributes of this element based on the schema model.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> Expression
                    {
                        // The expression attribute as a string, cached in its own field.
                        get
                        {
                            if ((this._expressionAttributes == null))
                            {
                                this._expressionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("expression", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._expressionAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._expressionAttributes != null))
                                {
                                    this._expressionAttributes.Clear();
                                    this._expressionAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._expressionAttributes == null))
                                {
                                    this._expressionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("expression", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._expressionAttributes, value);
                                }
                            }
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            return XName.Get("sort", "");
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<SortLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Returns the library's ContentModelEntity.Default rather than a model of its
                    /// own, as do the other classes here that have only attributes.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }
        }
        
        /// <summary>
        /// Required Design Pattern for the origin class is: &lt;actual-parameters&gt;...&lt;/actual-parameters&gt;
        /// No Attributes
        /// </summary>
        public class ActualParametersLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            /// Column children of actual-parameters, typed as the nested ColumnLocalType.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType> _columnElements;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts an XElement to ActualParametersLocalType through the shared type manager.
            /// </summary>
            public static explicit operator ActualParametersLocalType (XElement xe)
            {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ActualParametersLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Static setup in the usual order: dictionary, entries, then content model.
            /// </summary>
            static ActualParametersLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // column is flagged true and maps to the concrete ColumnLocalType, matching the
                // pattern used throughout this file.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("column", ""), true)}) {
                };
            }

            /// <summary>
            /// Registers column at index 0.
            /// </summary>
            public ActualParametersLocalType()
            {
                this.RegisterChildElementOrder(XName.Get("column", ""), 0);
            }
            
            /// <summary>
            /// Gets or sets the list of column child-elements of this element based on the schema model.
            /// </summary>
            public System.Collections.Generic.IList<ColumnLocalType> Column
            {
                // Returns the cached column list for this actual-parameters element.
                get
                {
                    if ((this._columnElements == null))
                    {
                        this._columnElements = new FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("column", ""));
                    }
                    return this._columnElements;
                }
                // Example: Column = new List<ColumnLocalType> { c1, c2 } on a fresh element goes
                // through Initialize; Column = null later clears it and resets the field.
                set
                {
                    if ((value == null))
                    {
                        if ((this._columnElements != null))
                        {
                            this._columnElements.Clear();
                            this._columnElements = null;
                        }
                    }
                    else
                    {
                        if ((this._columnElements == null))
                        {
                            this._columnElements = FeatureFlag.XFeatureFlagTypedElementList<ColumnLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("column", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._columnElements, value);
                        }
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    return XName.Get("actual-parameters", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ActualParametersLocalType>(this);
            }
            
            /// <summary>
            /// One entry, column to ColumnLocalType, matching the item type of the Column property.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("column", ""), typeof(ColumnLocalType));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            
            /// <summary>
            /// Required Design Pattern for the origin class is: &lt;column&gt;...&lt;/column&gt;
            /// No Children
            /// </summary>
            public class ColumnLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                
                /// <summary>
                /// name attribute of a column, as a string.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                /// <summary>
                /// ordinal attribute, typed int with XmlTypeCode.Int. xs:int covers -2147483648 to
                /// 2147483647, the same range as C# int.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int> _ordinalAttributes;
                
                /// <summary>
                /// parameter attribute as a string.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _parameterAttributes;
                
                /// <summary>
                /// value attribute as a string.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;
                
                /// <summary>
                /// Casts an XElement to ColumnLocalType.
                /// </summary>
                public static explicit operator ColumnLocalType (XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ColumnLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Registers nothing, because a column has attributes only.
                /// </summary>
                public ColumnLocalType()
                {
                }
                
                /// <summary>
                /// Gets or sets a list of the name-attributes of this element based on the schema model.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                {
                    // Returns the cached name wrapper, creating it on first read.
                    get
                    {
                        if ((this._nameAttributes == null))
                        {
                            this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._nameAttributes != null))
                            {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._nameAttributes == null))
                            {
                                this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets a list of the ordinal-attributes of this element based on the schema model.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<int> Ordinal
                {
                    // Returns the ordinal list, created with the Int type code so values are
                    // handled as xs:int.
                    get
                    {
                        if ((this._ordinalAttributes == null))
                        {
                            // The item type int and XmlTypeCode.Int must agree, here and in the
                            // Initialize call below; changing one alone would mismatch the two
                            // creation paths.
                            this._ordinalAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<int>(this, XName.Get("ordinal", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._ordinalAttributes;
                    }
                    // Example: Ordinal = null after a read clears the wrapper; the next read
                    // builds a new int-typed wrapper.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._ordinalAttributes != null))
                            {
                                this._ordinalAttributes.Clear();
                                this._ordinalAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._ordinalAttributes == null))
                            {
                                this._ordinalAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<int>.Initialize(this, value, XName.Get("ordinal", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._ordinalAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets a list of the parameter-attributes of this element based on the schema model.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<string> Parameter
                {
                    // parameter attribute wrapper, lazily created.
                    get
                    {
                        if ((this._parameterAttributes == null))
                        {
                            this._parameterAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("parameter", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._parameterAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._parameterAttributes != null))
                            {
                                this._parameterAttributes.Clear();
                                this._parameterAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._parameterAttributes == null))
                            {
                                this._parameterAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("parameter", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._parameterAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets a list of the value-attributes of this element based on the schema model.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<string> Value
                {
                    // The value attribute. The property is named Value, and inside the setter the
                    // keyword value still means the assigned argument, not this property.
                    get
                    {
                        if ((this._valueAttributes == null))
                        {
                            this._valueAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("value", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._valueAttributes;
                    }
                    // Same three-way setter. The name test uses the implicit setter argument, not
                    // the Value property.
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
                        else
                        {
                            if ((this._valueAttributes == null))
                            {
                                this._valueAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._valueAttributes, value);
                            }
                        }
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // Reports column, the name used for these children by
                        // ActualParametersLocalType.
                        return XName.Get("column", "");
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ColumnLocalType>(this);
                }
                
                /// <summary>
                /// Uses the default content model because a column has no child elements.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
        
        /// <summary>
        /// Required Design Pattern for the origin class is: &lt;tag&gt;...&lt;/tag&gt;
        /// </summary>
        public class TagLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            /// Value children of a tag, typed as the nested ValueLocalType.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedElementList<ValueLocalType> _valueElements;
            
            /// <summary>
            /// name attribute of the tag, as a string.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts an XElement to TagLocalType.
            /// </summary>
            public static explicit operator TagLocalType (XElement xe)
            {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<TagLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Builds the dictionary, then a one-item content model, in the required order.
            /// </summary>
            static TagLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // value is flagged true and maps to the concrete ValueLocalType.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("value", ""), true)}) {
                };
            }

            /// <summary>
            /// Registers value at index 0.
            /// </summary>
            public TagLocalType()
            {
                this.RegisterChildElementOrder(XName.Get("value", ""), 0);
            }
            
            /// <summary>
            /// Gets or sets the list of value child-elements of this element based on the schema model.
            /// </summary>
            public System.Collections.Generic.IList<ValueLocalType> Value
            {
                // Returns the cached list of value children, created on first read.
                get
                {
                    if ((this._valueElements == null))
                    {
                        this._valueElements = new FeatureFlag.XFeatureFlagTypedElementList<ValueLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("value", ""));
                    }
                    return this._valueElements;
                }
                // Null clears and resets; otherwise Initialize or SetList, depending on whether a
                // wrapper exists.
                set
                {
                    if ((value == null))
                    {
                        if ((this._valueElements != null))
                        {
                            this._valueElements.Clear();
                            this._valueElements = null;
                        }
                    }
                    else
                    {
                        if ((this._valueElements == null))
                        {
                            this._valueElements = FeatureFlag.XFeatureFlagTypedElementList<ValueLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("value", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._valueElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Gets or sets a list of the name-attributes of this element based on the schema model.
            /// </summary>
            public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
            {
                // The tag's name attribute, separate from each value child's own name attribute.
                get
                {
                    if ((this._nameAttributes == null))
                    {
                        this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._nameAttributes;
                }
                set
                {
                    if ((value == null))
                    {
                        if ((this._nameAttributes != null))
                        {
                            this._nameAttributes.Clear();
                            this._nameAttributes = null;
                        }
                    }
                    else
                    {
                        if ((this._nameAttributes == null))
                        {
                            this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                        }
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    // Reports tag, the name RelationGRelation uses in its Tag list.
                    return XName.Get("tag", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<TagLocalType>(this);
            }
            
            /// <summary>
            /// One entry mapping value to ValueLocalType, matching the Value property's item type.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("value", ""), typeof(ValueLocalType));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            
            /// <summary>
            /// Required Design Pattern for the origin class is: &lt;value&gt;...&lt;/value&gt;
            /// No Children
            /// </summary>
            public class ValueLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                
                /// <summary>
                /// The only field of a value element: its name attribute.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                /// <summary>
                /// Casts an XElement to ValueLocalType.
                /// </summary>
                public static explicit operator ValueLocalType (XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ValueLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Registers nothing, since a value has no child elements.
                /// </summary>
                public ValueLocalType()
                {
                }
                
                /// <summary>
                /// Gets or sets a list of the name-attributes of this element based on the schema model.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                {
                    // Returns the cached name wrapper for this value element.
                    get
                    {
                        if ((this._nameAttributes == null))
                        {
                            this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._nameAttributes != null))
                            {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._nameAttributes == null))
                            {
                                this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // Reports value, matching the child name in TagLocalType's metadata.
                        return XName.Get("value", "");
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ValueLocalType>(this);
                }
                
                /// <summary>
                /// Default content model, because a value has attributes only.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
        
        /// <summary>
        /// Required Design Pattern for the origin class is: &lt;groups&gt;...&lt;/groups&gt;
        /// No Attributes
        /// </summary>
        public class GroupsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            /// group children of a groups element, typed as the nested GroupLocalType.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedElementList<GroupLocalType> _groupElements;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts an XElement to GroupsLocalType.
            /// </summary>
            public static explicit operator GroupsLocalType (XElement xe)
            {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<GroupsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Dictionary first, then content model, in the order required for Add to work.
            /// </summary>
            static GroupsLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // group is flagged true and maps to the concrete GroupLocalType.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("group", ""), true)}) {
                };
            }

            /// <summary>
            /// Registers group at index 0.
            /// </summary>
            public GroupsLocalType()
            {
                this.RegisterChildElementOrder(XName.Get("group", ""), 0);
            }
            
            /// <summary>
            /// Gets or sets the list of group child-elements of this element based on the schema model.
            /// </summary>
            public System.Collections.Generic.IList<GroupLocalType> Group
            {
                // Returns the cached list of group children.
                get
                {
                    if ((this._groupElements == null))
                    {
                        this._groupElements = new FeatureFlag.XFeatureFlagTypedElementList<GroupLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("group", ""));
                    }
                    return this._groupElements;
                }
                // Example: Group = new List<GroupLocalType> { g } goes through Initialize on a
                // fresh element; a second non-null assignment goes through SetList on the same
                // wrapper.
                set
                {
                    if ((value == null))
                    {
                        if ((this._groupElements != null))
                        {
                            this._groupElements.Clear();
                            this._groupElements = null;
                        }
                    }
                    else
                    {
                        if ((this._groupElements == null))
                        {
                            this._groupElements = FeatureFlag.XFeatureFlagTypedElementList<GroupLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("group", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._groupElements, value);
                        }
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    // Reports groups (plural), while its children report group (singular); the two
                    // names differ by one letter, so spelling matters when editing either.
                    return XName.Get("groups", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<GroupsLocalType>(this);
            }
            
            private static void BuildElementDictionary()
            {
                // One entry mapping group to GroupLocalType.
                localElementDictionary.Add(XName.Get("group", ""), typeof(GroupLocalType));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            
            /// <summary>
            /// Required Design Pattern for the origin class is: &lt;group&gt;...&lt;/group&gt;
            /// </summary>
            public class GroupLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                
                /// <summary>
                /// field children of a group, typed as the nested FieldLocalType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedElementList<FieldLocalType> _fieldElements;
                
                /// <summary>
                /// name attribute of the group, as a string.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Casts an XElement to GroupLocalType.
                /// </summary>
                public static explicit operator GroupLocalType (XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<GroupLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Static setup for the group class: dictionary, entry, then content model.
                /// </summary>
                static GroupLocalType()
                {
                    localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                    BuildElementDictionary();
                    // field is flagged true and maps to the concrete FieldLocalType.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("field", ""), true)}) {
                    };
                }

                /// <summary>
                /// Registers field at index 0.
                /// </summary>
                public GroupLocalType()
                {
                    this.RegisterChildElementOrder(XName.Get("field", ""), 0);
                }
                
                /// <summary>
                /// Gets or sets the list of field child-elements of this element based on the schema model.
                /// </summary>
                public System.Collections.Generic.IList<FieldLocalType> Field
                {
                    // Returns the cached list of field children for this group.
                    get
                    {
                        if ((this._fieldElements == null))
                        {
                            this._fieldElements = new FeatureFlag.XFeatureFlagTypedElementList<FieldLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("field", ""));
                        }
                        return this._fieldElements;
                    }
                    // Same three-way setter; the items are FieldLocalType objects.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._fieldElements != null))
                            {
                                this._fieldElements.Clear();
                                this._fieldElements = null;
                            }
                        }
                        else
                        {
                            if ((this._fieldElements == null))
                            {
                                this._fieldElements = FeatureFlag.XFeatureFlagTypedElementList<FieldLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("field", ""));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets a list of the name-attributes of this element based on the schema model.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                {
                    // The group's own name attribute, separate from the name attribute on each of
                    // its fields.
                    get
                    {
                        if ((this._nameAttributes == null))
                        {
                            this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._nameAttributes != null))
                            {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._nameAttributes == null))
                            {
                                this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // Reports group, matching the singular name used by GroupsLocalType's
                        // metadata.
                        return XName.Get("group", "");
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<GroupLocalType>(this);
                }
                
                private static void BuildElementDictionary()
                {
                    // One entry mapping field to FieldLocalType.
                    localElementDictionary.Add(XName.Get("field", ""), typeof(FieldLocalType));
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                
                /// <summary>
                /// Required Design Pattern for the origin class is: &lt;field&gt;...&lt;/field&gt;
                /// No Children
                /// </summary>
                public class FieldLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    
                    /// <summary>
                    /// The only field of a field element: its name attribute.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                    
                    /// <summary>
                    /// Casts an XElement to FieldLocalType.
                    /// </summary>
                    public static explicit operator FieldLocalType (XElement xe)
                    {
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<FieldLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// Registers nothing, because a field has no child elements.
                    /// </summary>
                    public FieldLocalType()
                    {
                    }
                    
                    /// <summary>
                    /// Gets or sets a list of the name-attributes of this element based on the schema model.
                    /// </summary>
                    public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                    {
                        // Returns the cached name wrapper, creating it on first read.
                        get
                        {
                            if ((this._nameAttributes == null))
                            {
                                this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._nameAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._nameAttributes != null))
                                {
                                    this._nameAttributes.Clear();
                                    this._nameAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._nameAttributes == null))
                                {
                                    this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                                }
                            }
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            // Reports field, matching GroupLocalType's child name.
                            return XName.Get("field", "");
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                    {
                        get
                        {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<FieldLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Default content model, as a field has attributes only.
                    /// </summary>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }
        }
        
        /// <summary>
        /// Required Design Pattern for the origin class is: &lt;bindings&gt;...&lt;/bindings&gt;
        /// No Attributes
        /// </summary>
        public class BindingsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            
            /// <summary>
            /// binding children of a bindings element, typed as the nested BindingLocalType.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private Physical.FeatureFlag.XFeatureFlagTypedElementList<BindingLocalType> _bindingElements;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts an XElement to BindingsLocalType.
            /// </summary>
            public static explicit operator BindingsLocalType (XElement xe)
            {
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<BindingsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Dictionary first, then content model, as in every static constructor here.
            /// </summary>
            static BindingsLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                // binding is flagged true and maps to the concrete BindingLocalType.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("binding", ""), true)}) {
                };
            }

            /// <summary>
            /// Registers binding at index 0.
            /// </summary>
            public BindingsLocalType()
            {
                this.RegisterChildElementOrder(XName.Get("binding", ""), 0);
            }
            
            /// <summary>
            /// Gets or sets the list of binding child-elements of this element based on the schema model.
            /// </summary>
            public System.Collections.Generic.IList<BindingLocalType> Binding
            {
                // Returns the cached list of binding children.
                get
                {
                    if ((this._bindingElements == null))
                    {
                        this._bindingElements = new FeatureFlag.XFeatureFlagTypedElementList<BindingLocalType>(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("binding", ""));
                    }
                    return this._bindingElements;
                }
                // Example: Binding = null on an element whose list was never read does nothing;
                // the next read creates an empty wrapper bound to binding.
                set
                {
                    if ((value == null))
                    {
                        if ((this._bindingElements != null))
                        {
                            this._bindingElements.Clear();
                            this._bindingElements = null;
                        }
                    }
                    else
                    {
                        if ((this._bindingElements == null))
                        {
                            this._bindingElements = FeatureFlag.XFeatureFlagTypedElementList<BindingLocalType>.Initialize(this, global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("binding", ""));
                        }
                        else
                        {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._bindingElements, value);
                        }
                    }
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            XName global::Xml.Schema.Linq.IXMetaData.SchemaName
            {
                get
                {
                    // Reports bindings (plural); its children report binding (singular).
                    return XName.Get("bindings", "");
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
            {
                get
                {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
            {
                get
                {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            public override global::Xml.Schema.Linq.XTypedElement Clone()
            {
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<BindingsLocalType>(this);
            }
            
            private static void BuildElementDictionary()
            {
                // One entry mapping binding to BindingLocalType.
                localElementDictionary.Add(XName.Get("binding", ""), typeof(BindingLocalType));
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            
            /// <summary>
            /// Required Design Pattern for the origin class is: &lt;binding&gt;...&lt;/binding&gt;
            /// No Children
            /// </summary>
            public class BindingLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                
                /// <summary>
                /// The expression attribute of a binding, as a string. There is no expression child
                /// list in this class, so the plain property name Expression is free to use.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _expressionAttributes;
                
                /// <summary>
                /// name attribute of a binding.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                /// <summary>
                /// Casts an XElement to BindingLocalType.
                /// </summary>
                public static explicit operator BindingLocalType (XElement xe)
                {
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<BindingLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Registers nothing, because a binding has attributes only.
                /// </summary>
                public BindingLocalType()
                {
                }
                
                /// <summary>
                /// Gets or sets a list of the expression-attributes of this element based on the schema model.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<string> Expression
                {
                    // Returns the cached expression-attribute wrapper.
                    get
                    {
                        if ((this._expressionAttributes == null))
                        {
                            this._expressionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("expression", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._expressionAttributes;
                    }
                    // Null clears and resets; a first non-null value goes through Initialize;
                    // later values go through SetList.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._expressionAttributes != null))
                            {
                                this._expressionAttributes.Clear();
                                this._expressionAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._expressionAttributes == null))
                            {
                                this._expressionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("expression", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._expressionAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets a list of the name-attributes of this element based on the schema model.
                /// </summary>
                public FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                {
                    // Returns the cached name wrapper for this binding.
                    get
                    {
                        if ((this._nameAttributes == null))
                        {
                            this._nameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._nameAttributes != null))
                            {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._nameAttributes == null))
                            {
                                this._nameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        // Reports binding, matching the child name used in BindingsLocalType's
                        // metadata.
                        return XName.Get("binding", "");
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<BindingLocalType>(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    // Default content model, since a binding has no child elements.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
    }
}
