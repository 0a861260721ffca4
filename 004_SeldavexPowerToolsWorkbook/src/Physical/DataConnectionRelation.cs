/*
 * Wraps a 'relation' XML element and its nested children in typed objects built on LINQ to XML, so
 * callers read and edit the tree through lists instead of navigating raw XElement nodes. Each
 * child element and each attribute has a private field that stays null until its property is first
 * read or assigned; at that point a list bound to the owning element and the child's unqualified
 * name is built and cached. Types that declare child elements fill a static name-to-type
 * dictionary and a content model once, in their static constructor, and expose them through
 * explicit IXMetaData members together with the shared LinqToXsdTypeManager.Instance. Nested types
 * mirror the child elements down to leaf types that carry only attributes, and a 'relation' may
 * contain further 'relation' children of the same class.
 */
namespace Seldavex.PowerTools.Workbook.Physical {
    /// <summary>
    /// Typed view over one 'relation' element. Seven child-element lists and nine attribute lists
    /// hang off it, each reached through a lazily created field. The static dictionary and content
    /// model describe the element to the type manager and are shared by every instance.
    /// </summary>
    public class DataConnectionRelation : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
        /// <summary>
        /// Cache for the 'clause' child list. It is null until Clause is read or assigned a
        /// non-null list. Assigning null clears it and resets it to null, so the next read builds a
        /// new list for the same name.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.ClauseLocalType> _clauseElements;
        
        /// <summary>
        /// Cache for the 'columns' children, typed as ColumnsLocalType. It follows the same
        /// null-until-used and reset-on-null rule as the other list fields, and only the Columns
        /// property touches it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.ColumnsLocalType> _columnsElements;
        
        /// <summary>
        /// Cache for the 'database-filter' children. The C# name drops the hyphen, but the list is
        /// bound to the hyphenated XML name, so renaming the field or property does not change
        /// which elements it covers.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.DatabaseFilterLocalType> _databaseFilterElements;
        
        /// <summary>
        /// Cache for the 'groups' children, typed as GroupsLocalType. Each of those in turn holds
        /// 'group' elements, which hold 'field' elements, so this list is the entry point into a
        /// three-level nesting.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.GroupsLocalType> _groupsElements;
        
        /// <summary>
        /// Cache for nested 'relation' children. Its item type is this class itself, which lets a
        /// relation contain relations to any depth; each nested instance has its own independent
        /// set of cached fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation> _relationElements;
        
        /// <summary>
        /// Cache for 'table-filter' children. Their type exposes no child lists or attributes, so
        /// the items only wrap the elements themselves.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.TableFilterLocalType> _tableFilterElements;
        
        /// <summary>
        /// Cache for 'tag' children, typed as TagLocalType, each of which carries a name and its
        /// own list of 'value' elements.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.TagLocalType> _tagElements;
        
        /// <summary>
        /// Cache for the 'all' attribute. Its item type is bool?, and the property builds it with
        /// XmlTypeCode.Boolean; the C# type and the type code must stay in step if either is
        /// changed.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _allAttributes;
        
        /// <summary>
        /// Cache for the 'connection' attribute, typed as string with XmlTypeCode.String. Like
        /// every attribute field, it is null until the Connection property is first used.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _connectionAttributes;
        
        /// <summary>
        /// Cache for the hyphenated 'include-siblings' attribute, typed bool? and bound with the
        /// Boolean type code.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _includeSiblingsAttributes;
        
        /// <summary>
        /// Cache for the 'is-recursive' attribute, typed bool? and bound with the Boolean type
        /// code. It is independent of whether nested 'relation' children actually exist.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _isRecursiveAttributes;
        
        /// <summary>
        /// Cache for the 'join' attribute, a plain string list bound with XmlTypeCode.String.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _joinAttributes;
        
        /// <summary>
        /// Cache for the 'name' attribute of the relation element itself. Nested types that also
        /// have a 'name' attribute keep their own separate field.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
        
        /// <summary>
        /// Cache for the 'path' attribute, typed as string and bound with XmlTypeCode.String.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _pathAttributes;
        
        /// <summary>
        /// Cache for the 'table' attribute, typed as string. It is separate from the 'table-filter'
        /// child elements.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _tableAttributes;
        
        /// <summary>
        /// Cache for the 'type' attribute. ClauseLocalType has its own 'type' field, so the two
        /// never share a list.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
        
        /// <summary>
        /// Maps each child element name to the CLR type used for it. It is static, so one
        /// dictionary serves every DataConnectionRelation instance. The static constructor fills it
        /// and it is never rebuilt, and changing its contents at run time would affect all
        /// instances at once.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
        
        /// <summary>
        /// Describes the allowed children as an unordered sequence. It is built once in the static
        /// constructor after the dictionary, and every instance returns this same object from
        /// GetContentModel.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        
        /// <summary>
        /// Casts the <see cref="T:XElement"/> to <see cref="T:DataConnectionRelation"/>.
        /// Returns null, if the XElement is null.
        /// </summary>
        /// <exception cref="T:InvalidCastException">
        /// If XElement node is not null and the QName for the XElement is unknown.
        /// </exception>
        public static explicit operator DataConnectionRelation(global::System.Xml.Linq.XElement xe) {
            // Delegates to XTypedServices with the same LinqToXsdTypeManager.Instance that the
            // TypeManager member reports, so casting and later metadata lookups resolve names
            // through one manager.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataConnectionRelation>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once per type before first use, as the runtime guarantees for static constructors,
        /// so every instance sees a fully filled dictionary and content model. An exception here,
        /// such as a duplicate key in BuildElementDictionary, surfaces as a
        /// TypeInitializationException and leaves the type unusable.
        /// </summary>
        static DataConnectionRelation() {
            // The dictionary must exist before BuildElementDictionary runs, because that method
            // only calls Add on the field. Reversing these two lines would throw a
            // NullReferenceException during type initialization.
            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            BuildElementDictionary();
            // Lists the same seven element names as the dictionary. Only 'relation' is flagged
            // true, and it is also the only entry mapped to a concrete class rather than the open
            // IList<> type. Keep the flags and the dictionary entries in step when adding or
            // removing a child.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("clause", ""), false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("columns", ""), false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("database-filter", ""), false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("groups", ""), false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("relation", ""), true),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("table-filter", ""), false),
                        new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("tag", ""), false)});
        }
        
        /// <summary>
        /// Creates a new DataConnectionRelation instance.
        /// </summary>
        public DataConnectionRelation() {
        }
        
        /// <summary>
        /// The string value of the DataConnectionRelation instance.
        /// Can throw a FormatException or OverflowException.
        /// </summary>
        public string TypedValue {
            // Returns the element's text content as a string, or null when no underlying element
            // is attached.
            get {
                // Untyped is the XElement this object wraps. It is read once into a local so the
                // null check and the conversion work on the same node.
                global::System.Xml.Linq.XElement nodeToGet = this.Untyped;
                // With no backing element there is no text to read, so the getter returns
                // default(string), which is null, instead of throwing.
                if ((nodeToGet == null)) {
                    return default(string);
                }
                // XElement.Value concatenates the text of all descendant nodes. For example,
                // <relation>a<tag>b</tag></relation> yields "ab", not just "a". The xs:string
                // datatype's ChangeType then converts that string to string.
                return ((string)(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype.ChangeType(nodeToGet.Value, typeof(string))));
            }
            // Writes the value through XTypedElement.SetValue, passing the built-in xs:string
            // datatype so the write uses the same schema type the getter reads with.
            set {
                this.SetValue(value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String).Datatype);
            }
        }
        
        /// <summary>
        /// List of 'clause' child elements.
        /// </summary>
        public global::System.Collections.Generic.IList<DataConnectionRelation.ClauseLocalType> Clause {
            // The list is built on first read only and bound to this element, the shared type
            // manager and the unqualified name 'clause'. Later reads return the same object, so a
            // list a caller already holds stays the live one until the setter drops the field.
            get {
                if ((this._clauseElements == null)) {
                    this._clauseElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.ClauseLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("clause", ""));
                }
                return this._clauseElements;
            }
            // There are three cases. Null drops the cached list. A list with no cache yet goes to
            // Initialize. A list with a cache present goes to SetList. For example, the first
            // assignment with the field null builds the list through Initialize, and a second
            // assignment finds the field set and updates that same object.
            set {
                if ((value == null)) {
                    // Only a list that was already built is cleared. When nothing was cached, a
                    // null assignment changes nothing here.
                    if ((this._clauseElements != null)) {
                        // Clear empties the list through its own methods before the reference is
                        // dropped, so a caller still holding that list object sees it empty rather
                        // than stale.
                        this._clauseElements.Clear();
                        this._clauseElements = null;
                    }
                }
                else {
                    // Initialize receives the caller's list along with the owner, the type manager
                    // and the 'clause' name, and its result becomes the cached field.
                    if ((this._clauseElements == null)) {
                        this._clauseElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.ClauseLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("clause", ""));
                    }
                    else {
                        // With a list already cached, the field is not reassigned.
                        // XTypedServices.SetList moves the new items into the existing object, so
                        // references handed out by earlier reads remain the live list.
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._clauseElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of 'columns' child elements.
        /// </summary>
        public global::System.Collections.Generic.IList<DataConnectionRelation.ColumnsLocalType> Columns {
            // The 'columns' list is created on first read for this element and the unqualified
            // name 'columns'. Repeated reads return the cached object.
            get {
                if ((this._columnsElements == null)) {
                    this._columnsElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.ColumnsLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("columns", ""));
                }
                return this._columnsElements;
            }
            // Follows the same three-way rule as Clause. Null clears and forgets the cache, a
            // first non-null value builds the cache through Initialize, and later values are
            // copied into the existing list with SetList.
            set {
                if ((value == null)) {
                    if ((this._columnsElements != null)) {
                        this._columnsElements.Clear();
                        this._columnsElements = null;
                    }
                }
                else {
                    if ((this._columnsElements == null)) {
                        this._columnsElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.ColumnsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("columns", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._columnsElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of 'database-filter' child elements.
        /// </summary>
        public global::System.Collections.Generic.IList<DataConnectionRelation.DatabaseFilterLocalType> DatabaseFilter {
            // The list is bound to the hyphenated name 'database-filter'. A child written as
            // 'databaseFilter' or placed in any namespace has a different XName and is not part of
            // this list.
            get {
                if ((this._databaseFilterElements == null)) {
                    this._databaseFilterElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.DatabaseFilterLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("database-filter", ""));
                }
                return this._databaseFilterElements;
            }
            // Setting null on a DatabaseFilter that was never read leaves the field null. Setting
            // a list after a read reuses the existing object through SetList rather than replacing
            // it.
            set {
                if ((value == null)) {
                    if ((this._databaseFilterElements != null)) {
                        this._databaseFilterElements.Clear();
                        this._databaseFilterElements = null;
                    }
                }
                else {
                    if ((this._databaseFilterElements == null)) {
                        this._databaseFilterElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.DatabaseFilterLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("database-filter", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._databaseFilterElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of 'groups' child elements.
        /// </summary>
        public global::System.Collections.Generic.IList<DataConnectionRelation.GroupsLocalType> Groups {
            // Returns the 'groups' list, created once per instance. Each item exposes its own
            // Group list, so edits deep in the tree go through these cached objects.
            get {
                if ((this._groupsElements == null)) {
                    this._groupsElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.GroupsLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("groups", ""));
                }
                return this._groupsElements;
            }
            // Same null, first-assignment and later-assignment branches as the other element
            // lists, with GroupsLocalType as the item type and 'groups' as the bound name.
            set {
                if ((value == null)) {
                    if ((this._groupsElements != null)) {
                        this._groupsElements.Clear();
                        this._groupsElements = null;
                    }
                }
                else {
                    if ((this._groupsElements == null)) {
                        this._groupsElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.GroupsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("groups", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._groupsElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of 'relation' child elements.
        /// </summary>
        public global::System.Collections.Generic.IList<DataConnectionRelation> Relation {
            // The item type is DataConnectionRelation itself, so each nested relation has its own
            // Relation property and can be descended recursively. Only this level's direct
            // 'relation' children belong to this list.
            get {
                if ((this._relationElements == null)) {
                    this._relationElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("relation", ""));
                }
                return this._relationElements;
            }
            // Assigning a list of relations here does not touch the cached lists of the relation
            // objects inside it; each nested instance keeps its own lazily built fields.
            set {
                if ((value == null)) {
                    if ((this._relationElements != null)) {
                        this._relationElements.Clear();
                        this._relationElements = null;
                    }
                }
                else {
                    if ((this._relationElements == null)) {
                        this._relationElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("relation", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._relationElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of 'table-filter' child elements.
        /// </summary>
        public global::System.Collections.Generic.IList<DataConnectionRelation.TableFilterLocalType> TableFilter {
            // Returns the 'table-filter' list. Its items have no typed members of their own, so
            // they are useful mainly for counting, adding or removing whole elements.
            get {
                if ((this._tableFilterElements == null)) {
                    this._tableFilterElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.TableFilterLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("table-filter", ""));
                }
                return this._tableFilterElements;
            }
            // Null clears and forgets the cache, a first value goes through Initialize with the
            // name 'table-filter', and any later value goes through SetList on the same cached
            // object.
            set {
                if ((value == null)) {
                    if ((this._tableFilterElements != null)) {
                        this._tableFilterElements.Clear();
                        this._tableFilterElements = null;
                    }
                }
                else {
                    if ((this._tableFilterElements == null)) {
                        this._tableFilterElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.TableFilterLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("table-filter", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._tableFilterElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// List of 'tag' child elements.
        /// </summary>
        public global::System.Collections.Generic.IList<DataConnectionRelation.TagLocalType> Tag {
            // Returns the 'tag' list, bound to this element and the name 'tag'. Each TagLocalType
            // item carries a name attribute and a 'value' child list.
            get {
                if ((this._tagElements == null)) {
                    this._tagElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.TagLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("tag", ""));
                }
                return this._tagElements;
            }
            // The 'tag' setter keeps the shared pattern. Once a list exists, new assignments copy
            // into it instead of swapping the field, so references obtained earlier keep working.
            set {
                if ((value == null)) {
                    if ((this._tagElements != null)) {
                        this._tagElements.Clear();
                        this._tagElements = null;
                    }
                }
                else {
                    if ((this._tagElements == null)) {
                        this._tagElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.TagLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("tag", ""));
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._tagElements, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Optional 'all' attribute.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> All {
            // Attribute lists are built from the owner, the attribute name and an XmlTypeCode,
            // without the type manager the element lists take. Here the Boolean code pairs with
            // the bool? item type.
            get {
                if ((this._allAttributes == null)) {
                    this._allAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, global::System.Xml.Linq.XName.Get("all", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._allAttributes;
            }
            // Setting null clears and drops the cached 'all' list. A non-null value either creates
            // it through Initialize, with the same name and Boolean code as the getter, or is
            // copied in with SetList.
            set {
                if ((value == null)) {
                    if ((this._allAttributes != null)) {
                        this._allAttributes.Clear();
                        this._allAttributes = null;
                    }
                }
                else {
                    if ((this._allAttributes == null)) {
                        this._allAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("all", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._allAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Optional 'connection' attribute.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Connection {
            // The 'connection' attribute is read through a string list built with
            // XmlTypeCode.String. The getter and the Initialize call must use the same name and
            // code, or the two paths would bind different attributes.
            get {
                if ((this._connectionAttributes == null)) {
                    this._connectionAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("connection", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._connectionAttributes;
            }
            // Like the other attribute setters, null clears the existing list if there is one. A
            // value after the first read is merged into the cached object through SetList.
            set {
                if ((value == null)) {
                    if ((this._connectionAttributes != null)) {
                        this._connectionAttributes.Clear();
                        this._connectionAttributes = null;
                    }
                }
                else {
                    if ((this._connectionAttributes == null)) {
                        this._connectionAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("connection", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._connectionAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Optional 'include-siblings' attribute.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> IncludeSiblings {
            // Builds the 'include-siblings' list with the Boolean type code on first use. The
            // hyphenated name is the XML name and must not be changed to match the C# property.
            get {
                if ((this._includeSiblingsAttributes == null)) {
                    this._includeSiblingsAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, global::System.Xml.Linq.XName.Get("include-siblings", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._includeSiblingsAttributes;
            }
            // Null clears the cached 'include-siblings' list and resets the field. A non-null
            // value creates or updates it under the same name and Boolean code.
            set {
                if ((value == null)) {
                    if ((this._includeSiblingsAttributes != null)) {
                        this._includeSiblingsAttributes.Clear();
                        this._includeSiblingsAttributes = null;
                    }
                }
                else {
                    if ((this._includeSiblingsAttributes == null)) {
                        this._includeSiblingsAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("include-siblings", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._includeSiblingsAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Optional 'is-recursive' attribute.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> IsRecursive {
            // Builds the 'is-recursive' list lazily with the Boolean type code. The value is
            // stored only as an attribute, and nothing in this class consults it when building the
            // Relation list.
            get {
                if ((this._isRecursiveAttributes == null)) {
                    this._isRecursiveAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, global::System.Xml.Linq.XName.Get("is-recursive", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                }
                return this._isRecursiveAttributes;
            }
            // Clears and forgets the list on null. Otherwise it either initializes the list from
            // the assigned value or copies that value into the cached list.
            set {
                if ((value == null)) {
                    if ((this._isRecursiveAttributes != null)) {
                        this._isRecursiveAttributes.Clear();
                        this._isRecursiveAttributes = null;
                    }
                }
                else {
                    if ((this._isRecursiveAttributes == null)) {
                        this._isRecursiveAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("is-recursive", ""), global::System.Xml.Schema.XmlTypeCode.Boolean);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._isRecursiveAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Optional 'join' attribute.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Join {
            // Provides the 'join' attribute as a string list, built once and then reused for every
            // read on this instance.
            get {
                if ((this._joinAttributes == null)) {
                    this._joinAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("join", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._joinAttributes;
            }
            // Null clears the cached 'join' list. A first non-null assignment creates it through
            // Initialize, and later ones replace its contents through SetList.
            set {
                if ((value == null)) {
                    if ((this._joinAttributes != null)) {
                        this._joinAttributes.Clear();
                        this._joinAttributes = null;
                    }
                }
                else {
                    if ((this._joinAttributes == null)) {
                        this._joinAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("join", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._joinAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Optional 'name' attribute.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
            // Provides the relation's own 'name' attribute as a string list. It is bound to this
            // element only, not to the 'name' attributes on tags, groups or columns.
            get {
                if ((this._nameAttributes == null)) {
                    this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._nameAttributes;
            }
            // Same null, create and update branches as the other attribute setters, with 'name'
            // and XmlTypeCode.String passed identically in both construction paths.
            set {
                if ((value == null)) {
                    if ((this._nameAttributes != null)) {
                        this._nameAttributes.Clear();
                        this._nameAttributes = null;
                    }
                }
                else {
                    if ((this._nameAttributes == null)) {
                        this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Optional 'path' attribute.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Path {
            // Provides the 'path' attribute as a cached string list bound with XmlTypeCode.String.
            get {
                if ((this._pathAttributes == null)) {
                    this._pathAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("path", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._pathAttributes;
            }
            // Null clears the list if it was built. Otherwise it is built from, or updated with,
            // the assigned value under the name 'path'.
            set {
                if ((value == null)) {
                    if ((this._pathAttributes != null)) {
                        this._pathAttributes.Clear();
                        this._pathAttributes = null;
                    }
                }
                else {
                    if ((this._pathAttributes == null)) {
                        this._pathAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("path", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._pathAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Optional 'table' attribute.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Table {
            // Provides the 'table' attribute as a cached string list. This is unrelated to the
            // TableFilter element list despite the similar name.
            get {
                if ((this._tableAttributes == null)) {
                    this._tableAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("table", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._tableAttributes;
            }
            // Null clears and drops the cached 'table' list. A non-null value initializes it or
            // updates it in place.
            set {
                if ((value == null)) {
                    if ((this._tableAttributes != null)) {
                        this._tableAttributes.Clear();
                        this._tableAttributes = null;
                    }
                }
                else {
                    if ((this._tableAttributes == null)) {
                        this._tableAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("table", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._tableAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Optional 'type' attribute.
        /// </summary>
        public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Type {
            // Provides the 'type' attribute of this relation as a cached string list bound with
            // XmlTypeCode.String.
            get {
                if ((this._typeAttributes == null)) {
                    this._typeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                }
                return this._typeAttributes;
            }
            // Null clears the list when present. Other values go to Initialize on first use and to
            // SetList afterwards, so the field keeps its first object.
            set {
                if ((value == null)) {
                    if ((this._typeAttributes != null)) {
                        this._typeAttributes.Clear();
                        this._typeAttributes = null;
                    }
                }
                else {
                    if ((this._typeAttributes == null)) {
                        this._typeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    else {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this._typeAttributes, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Hands the type manager the static dictionary directly, not a copy, so any change through
        /// this member affects every instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// The schema name is 'relation' with an empty namespace, which is the same XName nested
        /// relations are bound to through the Relation list.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return global::System.Xml.Linq.XName.Get("relation", "");
            }
        }
        
        /// <summary>
        /// Reports this type as a fragment of the schema, the same origin every nested type here
        /// reports.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Returns the same singleton manager used by the cast operator and by every list this
        /// class builds, so all lookups share one registry.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Creates a deep copy of the current DataConnectionRelation instance.
        /// </summary>
        public override global::Xml.Schema.Linq.XTypedElement Clone() {
            // Clones through XTypedServices with this class as the type argument, so the result
            // can be cast back to DataConnectionRelation.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DataConnectionRelation>(this);
        }
        
        /// <summary>
        /// Called only from the static constructor after the dictionary is created. Dictionary.Add
        /// throws on a repeated key, so listing the same name twice would fail type initialization.
        /// </summary>
        private static void BuildElementDictionary() {
            // Names whose children are exposed as lists map to the open generic IList<> type
            // rather than to a concrete item class.
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("clause", ""), typeof(global::System.Collections.Generic.IList<>));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("columns", ""), typeof(global::System.Collections.Generic.IList<>));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("database-filter", ""), typeof(global::System.Collections.Generic.IList<>));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("groups", ""), typeof(global::System.Collections.Generic.IList<>));
            // 'relation' is the one entry mapped to a concrete class. Looking it up gives
            // typeof(DataConnectionRelation), while looking up 'clause' gives the open IList<>.
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("relation", ""), typeof(DataConnectionRelation));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("table-filter", ""), typeof(global::System.Collections.Generic.IList<>));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("tag", ""), typeof(global::System.Collections.Generic.IList<>));
        }
        
        /// <summary>
        /// Returns the static content model built in the static constructor. No instance state
        /// affects the result.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return contentModel;
        }
        
        /// <summary>
        /// Defines the 'clause' child element.
        /// </summary>
        public class ClauseLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            /// <summary>
            /// ClauseLocalType types a 'clause' child, holding a list of 'expression' elements and
            /// a 'type' attribute. This field caches that expression list and is null until
            /// Expression is read or set.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelationExpression> _expressionElements;
            
            /// <summary>
            /// Caches the clause's own 'type' attribute, which is separate from the outer
            /// relation's 'type' field.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
            
            /// <summary>
            /// Per-clause-type dictionary, static and shared by all clause instances. It has one
            /// entry, 'expression'.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            /// <summary>
            /// Content model for clause children. It is created after the dictionary in the static
            /// constructor and shared by every clause instance.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts the <see cref="T:XElement"/> to <see cref="T:ClauseLocalType"/>.
            /// Returns null, if the XElement is null.
            /// </summary>
            /// <exception cref="T:InvalidCastException">
            /// If XElement node is not null and the QName for the XElement is unknown.
            /// </exception>
            public static explicit operator DataConnectionRelation.ClauseLocalType(global::System.Xml.Linq.XElement xe) {
                // Converts an XElement into a ClauseLocalType through the shared type manager,
                // matching the manager reported by TypeManager below.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataConnectionRelation.ClauseLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs once before the first clause is used. It must create the dictionary before
            /// BuildElementDictionary adds to it.
            /// </summary>
            static ClauseLocalType() {
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // A single 'expression' item flagged false, matching its open IList<> mapping in
                // BuildElementDictionary.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("expression", ""), false)});
            }
            
            /// <summary>
            /// Creates a new clause element instance.
            /// </summary>
            public ClauseLocalType() {
            }
            
            /// <summary>
            /// List of 'expression' child elements.
            /// </summary>
            public global::System.Collections.Generic.IList<DataConnectionRelationExpression> Expression {
                // Builds the 'expression' list on first read, with
                // DataConnectionRelationExpression items bound to this clause element.
                get {
                    if ((this._expressionElements == null)) {
                        this._expressionElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelationExpression>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("expression", ""));
                    }
                    return this._expressionElements;
                }
                // Null clears and forgets the cached expression list. A first non-null value goes
                // through Initialize, and later values are copied into the same list with SetList.
                set {
                    if ((value == null)) {
                        if ((this._expressionElements != null)) {
                            this._expressionElements.Clear();
                            this._expressionElements = null;
                        }
                    }
                    else {
                        if ((this._expressionElements == null)) {
                            this._expressionElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelationExpression>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("expression", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._expressionElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Optional 'type' attribute.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Type {
                // Builds the clause's 'type' attribute list on first read with XmlTypeCode.String,
                // independently of the outer relation's Type property.
                get {
                    if ((this._typeAttributes == null)) {
                        this._typeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._typeAttributes;
                }
                // Same clear-on-null and create-or-update branches as the other attribute setters,
                // with 'type' and the String code in both paths.
                set {
                    if ((value == null)) {
                        if ((this._typeAttributes != null)) {
                            this._typeAttributes.Clear();
                            this._typeAttributes = null;
                        }
                    }
                    else {
                        if ((this._typeAttributes == null)) {
                            this._typeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("type", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._typeAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes the clause's static dictionary to the type manager without copying it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Identifies this type by the unqualified name 'clause', the same name the outer
            /// Clause list is bound to.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("clause", "");
                }
            }
            
            /// <summary>
            /// Clauses report the fragment origin, like the enclosing relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Returns the shared manager instance so clause lookups use the same registry as the
            /// enclosing relation.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Creates a deep copy of the current ClauseLocalType instance.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Clones with the nested type as the type argument, so the result is a
                // ClauseLocalType.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DataConnectionRelation.ClauseLocalType>(this);
            }
            
            /// <summary>
            /// Its single Add would throw if the name were ever repeated, which would make the
            /// clause type fail to initialize.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("expression", ""), typeof(global::System.Collections.Generic.IList<>));
            }
            
            /// <summary>
            /// Returns the static clause content model.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
        }
        
        /// <summary>
        /// Defines the 'columns' child element.
        /// </summary>
        public class ColumnsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            /// <summary>
            /// ColumnsLocalType types a 'columns' child, holding a 'column' list and six
            /// attributes. This field caches the column list of ColumnLocalType items.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.ColumnsLocalType.ColumnLocalType> _columnElements;
            
            /// <summary>
            /// Caches the hyphenated 'character-set' attribute as a string list.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _characterSetAttributes;
            
            /// <summary>
            /// Caches the 'gridOrigin' attribute. Unlike most names here it is camel case, and the
            /// XName used for binding must keep that spelling.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _gridOriginAttributes;
            
            /// <summary>
            /// Caches the 'header' attribute, using the dedicated nullable-Boolean list class
            /// instead of the generic typed attribute list.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList _headerAttributes;
            
            /// <summary>
            /// Caches the 'locale' attribute as a string list.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _localeAttributes;
            
            /// <summary>
            /// Caches the 'outcome' attribute, typed int? and bound with XmlTypeCode.Int.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> _outcomeAttributes;
            
            /// <summary>
            /// Caches the 'separator' attribute as a string list.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _separatorAttributes;
            
            /// <summary>
            /// Static dictionary shared by all columns instances. Its one entry maps 'column' to
            /// the concrete ColumnLocalType.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            /// <summary>
            /// Static content model for columns children, built once in the static constructor.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts the <see cref="T:XElement"/> to <see cref="T:ColumnsLocalType"/>.
            /// Returns null, if the XElement is null.
            /// </summary>
            /// <exception cref="T:InvalidCastException">
            /// If XElement node is not null and the QName for the XElement is unknown.
            /// </exception>
            public static explicit operator DataConnectionRelation.ColumnsLocalType(global::System.Xml.Linq.XElement xe) {
                // Casts an XElement to ColumnsLocalType through the shared type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataConnectionRelation.ColumnsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Builds the dictionary, fills it, and then builds the content model. The order
            /// matters because BuildElementDictionary assumes the dictionary already exists.
            /// </summary>
            static ColumnsLocalType() {
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // 'column' is flagged true here, and it is also mapped to a concrete class rather
                // than IList<>, which fits the pairing seen in the outer relation.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("column", ""), true)});
            }
            
            /// <summary>
            /// Creates a new columns element instance.
            /// </summary>
            public ColumnsLocalType() {
            }
            
            /// <summary>
            /// List of 'column' child elements.
            /// </summary>
            public global::System.Collections.Generic.IList<DataConnectionRelation.ColumnsLocalType.ColumnLocalType> Column {
                // Builds the 'column' list on first read with ColumnLocalType items bound to this
                // columns element.
                get {
                    if ((this._columnElements == null)) {
                        this._columnElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.ColumnsLocalType.ColumnLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("column", ""));
                    }
                    return this._columnElements;
                }
                // Null clears and drops the column list. A non-null value goes through Initialize
                // on first use and through SetList afterwards.
                set {
                    if ((value == null)) {
                        if ((this._columnElements != null)) {
                            this._columnElements.Clear();
                            this._columnElements = null;
                        }
                    }
                    else {
                        if ((this._columnElements == null)) {
                            this._columnElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.ColumnsLocalType.ColumnLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("column", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._columnElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Optional 'character-set' attribute.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> CharacterSet {
                // Creates the 'character-set' string list lazily. The hyphenated XML name differs
                // from the property name CharacterSet.
                get {
                    if ((this._characterSetAttributes == null)) {
                        this._characterSetAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("character-set", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._characterSetAttributes;
                }
                // Clears on null. Otherwise it creates or updates the list under 'character-set'
                // with the String code.
                set {
                    if ((value == null)) {
                        if ((this._characterSetAttributes != null)) {
                            this._characterSetAttributes.Clear();
                            this._characterSetAttributes = null;
                        }
                    }
                    else {
                        if ((this._characterSetAttributes == null)) {
                            this._characterSetAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("character-set", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._characterSetAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Optional 'gridOrigin' attribute.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> GridOrigin {
                // Creates the 'gridOrigin' string list lazily, bound to the camel-case attribute
                // name.
                get {
                    if ((this._gridOriginAttributes == null)) {
                        this._gridOriginAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("gridOrigin", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._gridOriginAttributes;
                }
                // Clears on null. Otherwise it initializes or updates the list, using 'gridOrigin'
                // in both the getter and Initialize so both paths bind the same attribute.
                set {
                    if ((value == null)) {
                        if ((this._gridOriginAttributes != null)) {
                            this._gridOriginAttributes.Clear();
                            this._gridOriginAttributes = null;
                        }
                    }
                    else {
                        if ((this._gridOriginAttributes == null)) {
                            this._gridOriginAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("gridOrigin", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._gridOriginAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Optional 'header' attribute.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList Header {
                // The header list takes two extra arguments, "yes" and "no", beside the Boolean
                // type code. The setter's Initialize call passes the same pair, so both
                // construction paths configure the list alike.
                get {
                    if ((this._headerAttributes == null)) {
                        this._headerAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, global::System.Xml.Linq.XName.Get("header", ""), global::System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
                    }
                    return this._headerAttributes;
                }
                // Clears and forgets the header list on null. A non-null value creates it with the
                // same "yes" and "no" arguments as the getter, or is copied into the existing
                // list.
                set {
                    if ((value == null)) {
                        if ((this._headerAttributes != null)) {
                            this._headerAttributes.Clear();
                            this._headerAttributes = null;
                        }
                    }
                    else {
                        if ((this._headerAttributes == null)) {
                            this._headerAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, global::System.Xml.Linq.XName.Get("header", ""), global::System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._headerAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Optional 'locale' attribute.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Locale {
                // Creates the 'locale' string list on first read.
                get {
                    if ((this._localeAttributes == null)) {
                        this._localeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("locale", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._localeAttributes;
                }
                // Clears on null. Otherwise it initializes from, or updates with, the assigned
                // value under the name 'locale'.
                set {
                    if ((value == null)) {
                        if ((this._localeAttributes != null)) {
                            this._localeAttributes.Clear();
                            this._localeAttributes = null;
                        }
                    }
                    else {
                        if ((this._localeAttributes == null)) {
                            this._localeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("locale", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._localeAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Optional 'outcome' attribute.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> Outcome {
                // Creates the 'outcome' list with item type int? and XmlTypeCode.Int. Changing one
                // without the other would mismatch the values read and written.
                get {
                    if ((this._outcomeAttributes == null)) {
                        this._outcomeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, global::System.Xml.Linq.XName.Get("outcome", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                    }
                    return this._outcomeAttributes;
                }
                // Null clears the outcome list. The other branches use the same name and Int code
                // as the getter.
                set {
                    if ((value == null)) {
                        if ((this._outcomeAttributes != null)) {
                            this._outcomeAttributes.Clear();
                            this._outcomeAttributes = null;
                        }
                    }
                    else {
                        if ((this._outcomeAttributes == null)) {
                            this._outcomeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("outcome", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._outcomeAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Optional 'separator' attribute.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Separator {
                // Creates the 'separator' string list on first read.
                get {
                    if ((this._separatorAttributes == null)) {
                        this._separatorAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("separator", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._separatorAttributes;
                }
                // Clears on null. Otherwise it creates or updates the list under 'separator' with
                // the String code.
                set {
                    if ((value == null)) {
                        if ((this._separatorAttributes != null)) {
                            this._separatorAttributes.Clear();
                            this._separatorAttributes = null;
                        }
                    }
                    else {
                        if ((this._separatorAttributes == null)) {
                            this._separatorAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("separator", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._separatorAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Hands the type manager the static columns dictionary.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Names this type 'columns' with no namespace, matching the outer Columns list
            /// binding.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("columns", "");
                }
            }
            
            /// <summary>
            /// Columns report the fragment origin.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Returns the shared manager singleton.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Creates a deep copy of the current ColumnsLocalType instance.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Clones as ColumnsLocalType, which includes the column children held by the
                // element.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DataConnectionRelation.ColumnsLocalType>(this);
            }
            
            /// <summary>
            /// Maps 'column' to ColumnLocalType. Adding a second entry under the same name would
            /// throw at type initialization.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("column", ""), typeof(DataConnectionRelation.ColumnsLocalType.ColumnLocalType));
            }
            
            /// <summary>
            /// Returns the static columns content model.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// Defines the 'column' child element.
            /// </summary>
            public class ColumnLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                /// <summary>
                /// ColumnLocalType is a leaf type for one 'column' element with three attributes
                /// and no children. This field caches the 'datatype' attribute, spelled in lower
                /// case in the XML although the property is DataType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _dataTypeAttributes;
                
                /// <summary>
                /// Caches the column's 'name' attribute.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                /// <summary>
                /// Caches the 'ordinal' attribute, typed int? with XmlTypeCode.Int.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> _ordinalAttributes;
                
                /// <summary>
                /// Casts the <see cref="T:XElement"/> to <see cref="T:ColumnLocalType"/>.
                /// Returns null, if the XElement is null.
                /// </summary>
                /// <exception cref="T:InvalidCastException">
                /// If XElement node is not null and the QName for the XElement is unknown.
                /// </exception>
                public static explicit operator DataConnectionRelation.ColumnsLocalType.ColumnLocalType(global::System.Xml.Linq.XElement xe) {
                    // Casts an XElement to ColumnLocalType through the shared type manager.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataConnectionRelation.ColumnsLocalType.ColumnLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Creates a new column element instance.
                /// </summary>
                public ColumnLocalType() {
                }
                
                /// <summary>
                /// Optional 'datatype' attribute.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> DataType {
                    // Builds the 'datatype' string list lazily. The XML name is lower case even
                    // though the property is DataType.
                    get {
                        if ((this._dataTypeAttributes == null)) {
                            this._dataTypeAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("datatype", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._dataTypeAttributes;
                    }
                    // Null clears and drops the list. Otherwise it is created or updated under
                    // 'datatype'.
                    set {
                        if ((value == null)) {
                            if ((this._dataTypeAttributes != null)) {
                                this._dataTypeAttributes.Clear();
                                this._dataTypeAttributes = null;
                            }
                        }
                        else {
                            if ((this._dataTypeAttributes == null)) {
                                this._dataTypeAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("datatype", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._dataTypeAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Optional 'name' attribute.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                    // Builds the column's 'name' string list on first read.
                    get {
                        if ((this._nameAttributes == null)) {
                            this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    // Same clear, create and update branches, using the name 'name' and the String
                    // code.
                    set {
                        if ((value == null)) {
                            if ((this._nameAttributes != null)) {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else {
                            if ((this._nameAttributes == null)) {
                                this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Optional 'ordinal' attribute.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?> Ordinal {
                    // Builds the 'ordinal' list with the Int type code, so its items are int?.
                    get {
                        if ((this._ordinalAttributes == null)) {
                            this._ordinalAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>(this, global::System.Xml.Linq.XName.Get("ordinal", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                        }
                        return this._ordinalAttributes;
                    }
                    // Null clears the ordinal list. A non-null value creates or updates it under
                    // 'ordinal' with the Int code.
                    set {
                        if ((value == null)) {
                            if ((this._ordinalAttributes != null)) {
                                this._ordinalAttributes.Clear();
                                this._ordinalAttributes = null;
                            }
                        }
                        else {
                            if ((this._ordinalAttributes == null)) {
                                this._ordinalAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, global::System.Xml.Linq.XName.Get("ordinal", ""), global::System.Xml.Schema.XmlTypeCode.Int);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._ordinalAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Names this type 'column', the name ColumnsLocalType binds its Column list to.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return global::System.Xml.Linq.XName.Get("column", "");
                    }
                }
                
                /// <summary>
                /// Columns report the fragment origin.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Returns the shared manager singleton.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Creates a deep copy of the current ColumnLocalType instance.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    // Clones as ColumnLocalType.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DataConnectionRelation.ColumnsLocalType.ColumnLocalType>(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    // A column declares no child elements, so it returns the library's default
                    // content model instead of a static one of its own.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
        
        /// <summary>
        /// Defines the 'database-filter' child element.
        /// </summary>
        public class DatabaseFilterLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            /// <summary>
            /// DatabaseFilterLocalType types a 'database-filter' child with only an 'expression'
            /// list. This field caches that list of DataConnectionRelationExpression items, the
            /// same item type ClauseLocalType uses.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelationExpression> _expressionElements;
            
            /// <summary>
            /// Static dictionary for database filters, with one entry mapping 'expression' to
            /// IList&lt;&gt;.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            /// <summary>
            /// Static content model for database-filter children.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts the <see cref="T:XElement"/> to <see cref="T:DatabaseFilterLocalType"/>.
            /// Returns null, if the XElement is null.
            /// </summary>
            /// <exception cref="T:InvalidCastException">
            /// If XElement node is not null and the QName for the XElement is unknown.
            /// </exception>
            public static explicit operator DataConnectionRelation.DatabaseFilterLocalType(global::System.Xml.Linq.XElement xe) {
                // Casts an XElement to DatabaseFilterLocalType through the shared type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataConnectionRelation.DatabaseFilterLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs once per type. The dictionary is created before it is filled, and the content
            /// model is built last.
            /// </summary>
            static DatabaseFilterLocalType() {
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // A single 'expression' entry flagged false, consistent with its IList<> mapping.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("expression", ""), false)});
            }
            
            /// <summary>
            /// Creates a new database-filter element instance.
            /// </summary>
            public DatabaseFilterLocalType() {
            }
            
            /// <summary>
            /// List of 'expression' child elements.
            /// </summary>
            public global::System.Collections.Generic.IList<DataConnectionRelationExpression> Expression {
                // Builds the 'expression' list lazily for this filter element. It is separate from
                // any clause's expression list.
                get {
                    if ((this._expressionElements == null)) {
                        this._expressionElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelationExpression>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("expression", ""));
                    }
                    return this._expressionElements;
                }
                // Null clears and drops the cached expression list. Non-null values go through
                // Initialize or SetList depending on whether the list already exists.
                set {
                    if ((value == null)) {
                        if ((this._expressionElements != null)) {
                            this._expressionElements.Clear();
                            this._expressionElements = null;
                        }
                    }
                    else {
                        if ((this._expressionElements == null)) {
                            this._expressionElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelationExpression>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("expression", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._expressionElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes the static filter dictionary.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Names this type 'database-filter', with the hyphen, in no namespace.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("database-filter", "");
                }
            }
            
            /// <summary>
            /// Database filters report the fragment origin.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Returns the shared manager singleton.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Creates a deep copy of the current DatabaseFilterLocalType instance.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Clones as DatabaseFilterLocalType.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DataConnectionRelation.DatabaseFilterLocalType>(this);
            }
            
            /// <summary>
            /// Its one Add registers 'expression' as a list-valued child.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("expression", ""), typeof(global::System.Collections.Generic.IList<>));
            }
            
            /// <summary>
            /// Returns the static database-filter content model.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
        }
        
        /// <summary>
        /// Defines the 'groups' child element.
        /// </summary>
        public class GroupsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            /// <summary>
            /// GroupsLocalType types a 'groups' child, holding a list of 'group' elements. This
            /// field caches that list.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.GroupsLocalType.GroupLocalType> _groupElements;
            
            /// <summary>
            /// Static dictionary for groups, mapping 'group' to IList&lt;&gt;.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            /// <summary>
            /// Static content model for groups children.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts the <see cref="T:XElement"/> to <see cref="T:GroupsLocalType"/>.
            /// Returns null, if the XElement is null.
            /// </summary>
            /// <exception cref="T:InvalidCastException">
            /// If XElement node is not null and the QName for the XElement is unknown.
            /// </exception>
            public static explicit operator DataConnectionRelation.GroupsLocalType(global::System.Xml.Linq.XElement xe) {
                // Casts an XElement to GroupsLocalType through the shared type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataConnectionRelation.GroupsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs once per type. The dictionary is created, filled, and then used alongside the
            /// content model built here.
            /// </summary>
            static GroupsLocalType() {
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // 'group' is flagged false and mapped to IList<>. It is the nested GroupLocalType
                // below, not this dictionary entry, that names a concrete child class.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("group", ""), false)});
            }
            
            /// <summary>
            /// Creates a new groups element instance.
            /// </summary>
            public GroupsLocalType() {
            }
            
            /// <summary>
            /// List of 'group' child elements.
            /// </summary>
            public global::System.Collections.Generic.IList<DataConnectionRelation.GroupsLocalType.GroupLocalType> Group {
                // Builds the 'group' list lazily with GroupLocalType items.
                get {
                    if ((this._groupElements == null)) {
                        this._groupElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.GroupsLocalType.GroupLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("group", ""));
                    }
                    return this._groupElements;
                }
                // Null clears and drops the cached group list. Non-null values initialize it or
                // update it in place.
                set {
                    if ((value == null)) {
                        if ((this._groupElements != null)) {
                            this._groupElements.Clear();
                            this._groupElements = null;
                        }
                    }
                    else {
                        if ((this._groupElements == null)) {
                            this._groupElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.GroupsLocalType.GroupLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("group", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._groupElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes the static groups dictionary.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Names this type 'groups'.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("groups", "");
                }
            }
            
            /// <summary>
            /// Groups report the fragment origin.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Returns the shared manager singleton.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Creates a deep copy of the current GroupsLocalType instance.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Clones as GroupsLocalType.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DataConnectionRelation.GroupsLocalType>(this);
            }
            
            /// <summary>
            /// Registers 'group' once. A repeated Add would throw during type initialization.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("group", ""), typeof(global::System.Collections.Generic.IList<>));
            }
            
            /// <summary>
            /// Returns the static groups content model.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// Defines the 'group' child element.
            /// </summary>
            public class GroupLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                /// <summary>
                /// GroupLocalType types one 'group' element, with a 'field' list and a 'name'
                /// attribute. This field caches the field list.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.GroupsLocalType.GroupLocalType.FieldLocalType> _fieldElements;
                
                /// <summary>
                /// Caches the group's 'name' attribute.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                /// <summary>
                /// Static dictionary for a group. Its one entry maps 'field' to the concrete
                /// FieldLocalType.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                
                /// <summary>
                /// Static content model for group children.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                
                /// <summary>
                /// Casts the <see cref="T:XElement"/> to <see cref="T:GroupLocalType"/>.
                /// Returns null, if the XElement is null.
                /// </summary>
                /// <exception cref="T:InvalidCastException">
                /// If XElement node is not null and the QName for the XElement is unknown.
                /// </exception>
                public static explicit operator DataConnectionRelation.GroupsLocalType.GroupLocalType(global::System.Xml.Linq.XElement xe) {
                    // Casts an XElement to GroupLocalType through the shared type manager.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataConnectionRelation.GroupsLocalType.GroupLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Runs once per type, creating the dictionary before filling it and then building
                /// the content model.
                /// </summary>
                static GroupLocalType() {
                    localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    BuildElementDictionary();
                    // 'field' is flagged true and mapped to a concrete class, the same pairing
                    // used for 'column' and 'value'.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("field", ""), true)});
                }
                
                /// <summary>
                /// Creates a new group element instance.
                /// </summary>
                public GroupLocalType() {
                }
                
                /// <summary>
                /// List of 'field' child elements.
                /// </summary>
                public global::System.Collections.Generic.IList<DataConnectionRelation.GroupsLocalType.GroupLocalType.FieldLocalType> Field {
                    // Builds the 'field' list lazily with FieldLocalType items bound to this group
                    // element.
                    get {
                        if ((this._fieldElements == null)) {
                            this._fieldElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.GroupsLocalType.GroupLocalType.FieldLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("field", ""));
                        }
                        return this._fieldElements;
                    }
                    // Null clears and forgets the field list. Otherwise it is created through
                    // Initialize or updated through SetList.
                    set {
                        if ((value == null)) {
                            if ((this._fieldElements != null)) {
                                this._fieldElements.Clear();
                                this._fieldElements = null;
                            }
                        }
                        else {
                            if ((this._fieldElements == null)) {
                                this._fieldElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.GroupsLocalType.GroupLocalType.FieldLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("field", ""));
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._fieldElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Optional 'name' attribute.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                    // Builds the group's 'name' string list on first read.
                    get {
                        if ((this._nameAttributes == null)) {
                            this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    // Same clear, create and update branches, with 'name' and the String code in
                    // both paths.
                    set {
                        if ((value == null)) {
                            if ((this._nameAttributes != null)) {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else {
                            if ((this._nameAttributes == null)) {
                                this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Exposes the static group dictionary.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                    get {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Names this type 'group'.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return global::System.Xml.Linq.XName.Get("group", "");
                    }
                }
                
                /// <summary>
                /// Groups report the fragment origin.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Returns the shared manager singleton.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Creates a deep copy of the current GroupLocalType instance.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    // Clones as GroupLocalType.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DataConnectionRelation.GroupsLocalType.GroupLocalType>(this);
                }
                
                /// <summary>
                /// Registers 'field' with its concrete type. The static constructor calls this
                /// exactly once.
                /// </summary>
                private static void BuildElementDictionary() {
                    localElementDictionary.Add(global::System.Xml.Linq.XName.Get("field", ""), typeof(DataConnectionRelation.GroupsLocalType.GroupLocalType.FieldLocalType));
                }
                
                /// <summary>
                /// Returns the static group content model.
                /// </summary>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    return contentModel;
                }
                
                /// <summary>
                /// Defines the 'field' child element.
                /// </summary>
                public class FieldLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                    /// <summary>
                    /// FieldLocalType is a leaf type for one 'field' element carrying only a 'name'
                    /// attribute. This field caches that attribute list.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                    
                    /// <summary>
                    /// Casts the <see cref="T:XElement"/> to <see cref="T:FieldLocalType"/>.
                    /// Returns null, if the XElement is null.
                    /// </summary>
                    /// <exception cref="T:InvalidCastException">
                    /// If XElement node is not null and the QName for the XElement is unknown.
                    /// </exception>
                    public static explicit operator DataConnectionRelation.GroupsLocalType.GroupLocalType.FieldLocalType(global::System.Xml.Linq.XElement xe) {
                        // Casts an XElement to FieldLocalType through the shared type manager.
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataConnectionRelation.GroupsLocalType.GroupLocalType.FieldLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Creates a new field element instance.
                    /// </summary>
                    public FieldLocalType() {
                    }
                    
                    /// <summary>
                    /// Optional 'name' attribute.
                    /// </summary>
                    public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                        // Builds the field's 'name' string list on first read.
                        get {
                            if ((this._nameAttributes == null)) {
                                this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._nameAttributes;
                        }
                        // Null clears and drops the list. Other values initialize it or copy into
                        // it under 'name'.
                        set {
                            if ((value == null)) {
                                if ((this._nameAttributes != null)) {
                                    this._nameAttributes.Clear();
                                    this._nameAttributes = null;
                                }
                            }
                            else {
                                if ((this._nameAttributes == null)) {
                                    this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                                }
                                else {
                                    global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Names this type 'field'.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                        get {
                            return global::System.Xml.Linq.XName.Get("field", "");
                        }
                    }
                    
                    /// <summary>
                    /// Fields report the fragment origin.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                        get {
                            return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                        }
                    }
                    
                    /// <summary>
                    /// Returns the shared manager singleton.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                        get {
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Creates a deep copy of the current FieldLocalType instance.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone() {
                        // Clones as FieldLocalType.
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DataConnectionRelation.GroupsLocalType.GroupLocalType.FieldLocalType>(this);
                    }
                    
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                        // A field has no child elements, so it returns the default content model.
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
            }
        }
        
        /// <summary>
        /// Defines the 'table-filter' child element.
        /// </summary>
        public class TableFilterLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            /// <summary>
            /// Casts the <see cref="T:XElement"/> to <see cref="T:TableFilterLocalType"/>.
            /// Returns null, if the XElement is null.
            /// </summary>
            /// <exception cref="T:InvalidCastException">
            /// If XElement node is not null and the QName for the XElement is unknown.
            /// </exception>
            public static explicit operator DataConnectionRelation.TableFilterLocalType(global::System.Xml.Linq.XElement xe) {
                // Casts an XElement to TableFilterLocalType through the shared type manager. The
                // type declares no fields or lists of its own, so the result only wraps the
                // element.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataConnectionRelation.TableFilterLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Creates a new table-filter element instance.
            /// </summary>
            public TableFilterLocalType() {
            }
            
            /// <summary>
            /// Names this type 'table-filter', the name the outer TableFilter list is bound to.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("table-filter", "");
                }
            }
            
            /// <summary>
            /// Table filters report the fragment origin.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Returns the shared manager singleton.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Creates a deep copy of the current TableFilterLocalType instance.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Clones as TableFilterLocalType.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DataConnectionRelation.TableFilterLocalType>(this);
            }
            
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                // With no declared children, it returns the default content model.
                return global::Xml.Schema.Linq.ContentModelEntity.Default;
            }
        }
        
        /// <summary>
        /// Defines the 'tag' child element.
        /// </summary>
        public class TagLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
            /// <summary>
            /// TagLocalType types one 'tag' element, with a 'value' list and a 'name' attribute.
            /// This field caches the list of ValueLocalType items.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.TagLocalType.ValueLocalType> _valueElements;
            
            /// <summary>
            /// Caches the tag's 'name' attribute.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
            
            /// <summary>
            /// Static dictionary for tags. Its one entry maps 'value' to ValueLocalType.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
            
            /// <summary>
            /// Static content model for tag children.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
            
            /// <summary>
            /// Casts the <see cref="T:XElement"/> to <see cref="T:TagLocalType"/>.
            /// Returns null, if the XElement is null.
            /// </summary>
            /// <exception cref="T:InvalidCastException">
            /// If XElement node is not null and the QName for the XElement is unknown.
            /// </exception>
            public static explicit operator DataConnectionRelation.TagLocalType(global::System.Xml.Linq.XElement xe) {
                // Casts an XElement to TagLocalType through the shared type manager.
                return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataConnectionRelation.TagLocalType>(xe, LinqToXsdTypeManager.Instance);
            }
            
            /// <summary>
            /// Runs once per type. The dictionary must exist before BuildElementDictionary adds to
            /// it.
            /// </summary>
            static TagLocalType() {
                localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                BuildElementDictionary();
                // 'value' is flagged true and mapped to a concrete class, matching the pattern of
                // the other single-class children.
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(global::System.Xml.Linq.XName.Get("value", ""), true)});
            }
            
            /// <summary>
            /// Creates a new tag element instance.
            /// </summary>
            public TagLocalType() {
            }
            
            /// <summary>
            /// List of 'value' child elements.
            /// </summary>
            public global::System.Collections.Generic.IList<DataConnectionRelation.TagLocalType.ValueLocalType> Value {
                // Builds the 'value' list lazily with ValueLocalType items. The XML name is
                // 'value', unrelated to the C# setter keyword used below.
                get {
                    if ((this._valueElements == null)) {
                        this._valueElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.TagLocalType.ValueLocalType>(this, LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("value", ""));
                    }
                    return this._valueElements;
                }
                // Inside this setter the keyword value is the assigned list, not the 'value'
                // elements. Null clears the cache, and other lists initialize or update it.
                set {
                    if ((value == null)) {
                        if ((this._valueElements != null)) {
                            this._valueElements.Clear();
                            this._valueElements = null;
                        }
                    }
                    else {
                        if ((this._valueElements == null)) {
                            this._valueElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation.TagLocalType.ValueLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("value", ""));
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._valueElements, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Optional 'name' attribute.
            /// </summary>
            public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                // Builds the tag's 'name' string list on first read.
                get {
                    if ((this._nameAttributes == null)) {
                        this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                    }
                    return this._nameAttributes;
                }
                // Same clear, create and update branches, under 'name' with the String code.
                set {
                    if ((value == null)) {
                        if ((this._nameAttributes != null)) {
                            this._nameAttributes.Clear();
                            this._nameAttributes = null;
                        }
                    }
                    else {
                        if ((this._nameAttributes == null)) {
                            this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        else {
                            global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                        }
                    }
                }
            }
            
            /// <summary>
            /// Exposes the static tag dictionary.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
                get {
                    return localElementDictionary;
                }
            }
            
            /// <summary>
            /// Names this type 'tag'.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                get {
                    return global::System.Xml.Linq.XName.Get("tag", "");
                }
            }
            
            /// <summary>
            /// Tags report the fragment origin.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                get {
                    return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                }
            }
            
            /// <summary>
            /// Returns the shared manager singleton.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                get {
                    return LinqToXsdTypeManager.Instance;
                }
            }
            
            /// <summary>
            /// Creates a deep copy of the current TagLocalType instance.
            /// </summary>
            public override global::Xml.Schema.Linq.XTypedElement Clone() {
                // Clones as TagLocalType.
                return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DataConnectionRelation.TagLocalType>(this);
            }
            
            /// <summary>
            /// Registers 'value' with its concrete type once, during type initialization.
            /// </summary>
            private static void BuildElementDictionary() {
                localElementDictionary.Add(global::System.Xml.Linq.XName.Get("value", ""), typeof(DataConnectionRelation.TagLocalType.ValueLocalType));
            }
            
            /// <summary>
            /// Returns the static tag content model.
            /// </summary>
            global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                return contentModel;
            }
            
            /// <summary>
            /// Defines the 'value' child element.
            /// </summary>
            public class ValueLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData {
                /// <summary>
                /// ValueLocalType is a leaf type for one 'value' element inside a tag, carrying
                /// only a 'name' attribute. This field caches that list.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                /// <summary>
                /// Casts the <see cref="T:XElement"/> to <see cref="T:ValueLocalType"/>.
                /// Returns null, if the XElement is null.
                /// </summary>
                /// <exception cref="T:InvalidCastException">
                /// If XElement node is not null and the QName for the XElement is unknown.
                /// </exception>
                public static explicit operator DataConnectionRelation.TagLocalType.ValueLocalType(global::System.Xml.Linq.XElement xe) {
                    // Casts an XElement to ValueLocalType through the shared type manager.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<DataConnectionRelation.TagLocalType.ValueLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Creates a new value element instance.
                /// </summary>
                public ValueLocalType() {
                }
                
                /// <summary>
                /// Optional 'name' attribute.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name {
                    // Builds the value's 'name' string list on first read.
                    get {
                        if ((this._nameAttributes == null)) {
                            this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    // Null clears and drops the list. Otherwise it is initialized or updated under
                    // 'name'.
                    set {
                        if ((value == null)) {
                            if ((this._nameAttributes != null)) {
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else {
                            if ((this._nameAttributes == null)) {
                                this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, global::System.Xml.Linq.XName.Get("name", ""), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else {
                                global::Xml.Schema.Linq.XTypedServices.SetList(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Names this type 'value'.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName {
                    get {
                        return global::System.Xml.Linq.XName.Get("value", "");
                    }
                }
                
                /// <summary>
                /// Values report the fragment origin.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin {
                    get {
                        return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
                    }
                }
                
                /// <summary>
                /// Returns the shared manager singleton.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager {
                    get {
                        return LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Creates a deep copy of the current ValueLocalType instance.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone() {
                    // Clones as ValueLocalType.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<DataConnectionRelation.TagLocalType.ValueLocalType>(this);
                }
                
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel() {
                    // A value declares no child elements, so it returns the default content model.
                    return global::Xml.Schema.Linq.ContentModelEntity.Default;
                }
            }
        }
    }
}
