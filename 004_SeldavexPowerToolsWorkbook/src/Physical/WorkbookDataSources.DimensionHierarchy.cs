/*
 * Typed wrappers over the dimension, hierarchy, default-member and overridable-settings elements
 * nested inside a workbook data source, each exposing XML attributes and child elements as list
 * objects bound to the owning element. Reading a list property builds its wrapper on first use,
 * assigning null clears and drops it, and assigning a list either seeds a new wrapper or refills
 * the existing one. Each nested type's static constructor builds a shared map from child names to
 * types and an unordered content model, which the IXMetaData members hand back to the LINQ to XSD
 * runtime. Instance constructors register each child name's position, explicit operators turn an
 * XElement into a typed wrapper, and Clone copies through XTypedServices.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Xml;
    using System.Collections;
    using System.Xml.Linq;
    using System.Diagnostics;
    using global::Xml.Schema.Linq;
    
    
    public partial class WorkbookDataSources : XTypedElement, IXMetaData
    {
        
        public partial class DataSourceLocalType : XTypedElement, ISeldavexFileRootElement, IXMetaData
        {
            
            public partial class DimensionLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// Exposes the pivot attribute of the dimension element as a string list wrapper
                /// tied to this element; the backing field stays null until this getter or a
                /// non-null assignment first needs it.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Pivot
                {
                    get
                    {
                        // Lazy creation: the wrapper is built only on first read, so a dimension
                        // whose pivot is never touched carries no wrapper object at all.
                        if ((this._pivotAttributes == null))
                        {
                            // The wrapper receives the owning element, the attribute name and the
                            // String type code; together these tell it which element to work on,
                            // which attribute, and how to treat values.
                            this._pivotAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("pivot", ""), System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._pivotAttributes;
                    }
                    set
                    {
                        // Null means drop: an existing wrapper is cleared and then forgotten, so
                        // the next read builds a fresh empty one; if no wrapper exists yet,
                        // assigning null does nothing.
                        if ((value == null))
                        {
                            if ((this._pivotAttributes != null))
                            {
                                // Clear must run while the field still references the wrapper;
                                // swapping these two lines would call Clear on null and throw a
                                // NullReferenceException.
                                this._pivotAttributes.Clear();
                                this._pivotAttributes = null;
                            }
                        }
                        else
                        {
                            // With no wrapper yet, Initialize builds one already filled from
                            // value, instead of creating an empty wrapper and then copying into
                            // it.
                            if ((this._pivotAttributes == null))
                            {
                                this._pivotAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("pivot", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                // An existing wrapper is kept and refilled from value through
                                // XTypedServices.SetList, so a reference a caller obtained earlier
                                // from the getter still points at the list this element uses.
                                XTypedServices.SetList(this._pivotAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Exposes shared-members as a Boolean attribute list; unlike the
                /// Nullable&lt;bool&gt; lists for hidden and layered in HierarchyLocalType, this
                /// wrapper also receives the literals "yes" and "no" together with the Boolean type
                /// code.
                /// </summary>
                public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagBooleanAttributeList SharedMembers
                {
                    get
                    {
                        if ((this._sharedMembersAttributes == null))
                        {
                            // The same two literals are passed here and in Initialize below, so a
                            // wrapper built by either path gets identical settings; change both
                            // calls together.
                            this._sharedMembersAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagBooleanAttributeList(this, XName.Get("shared-members", ""), System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
                        }
                        return this._sharedMembersAttributes;
                    }
                    set
                    {
                        // Worked case: assigning null after one read clears the wrapper and nulls
                        // the field; a second null assignment finds the field already null and
                        // skips both steps.
                        if ((value == null))
                        {
                            if ((this._sharedMembersAttributes != null))
                            {
                                this._sharedMembersAttributes.Clear();
                                this._sharedMembersAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._sharedMembersAttributes == null))
                            {
                                // Initialize takes the value right after the owner, then the name,
                                // type code and the two literals, in the same order as the
                                // constructor after the value.
                                this._sharedMembersAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagBooleanAttributeList.Initialize(this, value, XName.Get("shared-members", ""), System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
                            }
                            else
                            {
                                // Refilling keeps the wrapper instance; only its contents change
                                // to match value.
                                XTypedServices.SetList(this._sharedMembersAttributes, value);
                            }
                        }
                    }
                }
                /// <summary>
                /// Explicit IXMetaData member, hidden from the debugger, handing the runtime the
                /// static name-to-type map that BuildElementDictionary fills.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
                {
                    get
                    {
                        return localElementDictionary;
                    }
                }
                /// <summary>
                /// Reports dimension as the schema name this type answers to.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                XName IXMetaData.SchemaName
                {
                    get
                    {
                        return XName.Get("dimension", "");
                    }
                }
                /// <summary>
                /// Returns SchemaOrigin.Fragment, as HierarchyLocalType and DefaultMemberLocalType
                /// also do.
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
                /// Returns the shared LinqToXsdTypeManager.Instance, the same manager the typed
                /// lists and explicit operators in this file are given.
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
                /// Copying is delegated to XTypedServices.CloneXTypedElement; the result is typed
                /// as the base XTypedElement, so callers cast it back to DimensionLocalType.
                /// </summary>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement(this);
                }
                
                /// <summary>
                /// Maps the hierarchy child name to the concrete HierarchyLocalType; it adds to the
                /// static dictionary, so the dictionary must be assigned before this runs.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    localElementDictionary.Add(XName.Get("hierarchy", ""), typeof(HierarchyLocalType));
                }
                
                /// <summary>
                /// Returns the cached static content model instead of building one per call, so
                /// every dimension instance shares the same object.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                
                /// <summary>
                /// Typed view of a hierarchy element: five attributes as list wrappers plus
                /// repeated default-member children, each created lazily in the same way as on the
                /// dimension.
                /// </summary>
                public class HierarchyLocalType : XTypedElement, IXMetaData
                {
                    
                    /// <summary>
                    /// Null until DefaultMember is read or assigned a non-null list; assigning null
                    /// returns it to this state.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DefaultMemberLocalType> _defaultMemberElements;
                    
                    /// <summary>
                    /// The attribute backing fields follow the same rule: each is created on first
                    /// access and reset to null when its property is assigned null.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _captionAttributes;
                    
                    /// <summary>
                    /// hidden and layered hold Nullable&lt;bool&gt; items, so code reading them
                    /// must handle null entries as well as true and false.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _hiddenAttributes;
                    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> _layeredAttributes;
                    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _pivotAttributes;
                    
                    /// <summary>
                    /// Static, so one name-to-type map is shared by every hierarchy instance and
                    /// built once by the static constructor.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, System.Type> localElementDictionary;
                    
                    /// <summary>
                    /// Shared content model, built once in the static constructor and returned by
                    /// GetContentModel.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static ContentModelEntity contentModel;
                    /// <summary>
                    /// Converts an untyped XElement into this wrapper through
                    /// XTypedServices.ToXTypedElement with the shared type manager; being explicit,
                    /// it needs a cast such as (HierarchyLocalType)element.
                    /// </summary>
                    public static explicit operator HierarchyLocalType(XElement xe)
                    {
                        return XTypedServices.ToXTypedElement<HierarchyLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    /// <summary>
                    /// Order matters here: the dictionary is created before BuildElementDictionary
                    /// adds to it, otherwise the Add call would throw a NullReferenceException
                    /// inside the type initializer.
                    /// </summary>
                    static HierarchyLocalType()
                    {
                        localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                        // This unqualified call binds to HierarchyLocalType's own
                        // BuildElementDictionary, not the dimension's, because C# name lookup
                        // searches the innermost enclosing class first.
                        BuildElementDictionary();
                        // The content model is an unordered sequence with a single item,
                        // default-member, matching the one entry put in the dictionary.
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("default-member", ""), false)});
                    }
                    
                    /// <summary>
                    /// Each new instance registers default-member at position 0, its only child
                    /// element.
                    /// </summary>
                    public HierarchyLocalType()
                    {
                        this.RegisterChildElementOrder(XName.Get("default-member", ""), 0);
                    }
                    /// <summary>
                    /// Repeated default-member children as a typed element list; unlike the
                    /// attribute lists it is also given LinqToXsdTypeManager.Instance alongside the
                    /// child element name.
                    /// </summary>
                    public IList<DefaultMemberLocalType> DefaultMember
                    {
                        get
                        {
                            if ((this._defaultMemberElements == null))
                            {
                                this._defaultMemberElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DefaultMemberLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("default-member", ""));
                            }
                            return this._defaultMemberElements;
                        }
                        set
                        {
                            // Example: after DefaultMember has been read once, assigning null
                            // clears the wrapper and resets the field, and the next read returns a
                            // newly built wrapper.
                            if ((value == null))
                            {
                                if ((this._defaultMemberElements != null))
                                {
                                    this._defaultMemberElements.Clear();
                                    this._defaultMemberElements = null;
                                }
                            }
                            else
                            {
                                if ((this._defaultMemberElements == null))
                                {
                                    // Element-list Initialize takes the type manager before value,
                                    // unlike attribute-list Initialize, which takes value right
                                    // after the owner.
                                    this._defaultMemberElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DefaultMemberLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("default-member", ""));
                                }
                                else
                                {
                                    // Keeps the existing element wrapper and replaces its contents
                                    // with the items of value.
                                    XTypedServices.SetList(this._defaultMemberElements, value);
                                }
                            }
                        }
                    }
                    /// <summary>
                    /// Caption is a String-typed attribute list with the same lazy get and
                    /// null-clearing set as Pivot.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Caption
                    {
                        get
                        {
                            if ((this._captionAttributes == null))
                            {
                                // The caption attribute name and String type code here must match
                                // those given to Initialize in the setter, or the two paths would
                                // bind different attributes.
                                this._captionAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("caption", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._captionAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._captionAttributes != null))
                                {
                                    this._captionAttributes.Clear();
                                    this._captionAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._captionAttributes == null))
                                {
                                    this._captionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("caption", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList(this._captionAttributes, value);
                                }
                            }
                        }
                    }
                    /// <summary>
                    /// Hidden is a Boolean-typed attribute list whose items are
                    /// Nullable&lt;bool&gt;; no yes or no literals are passed, unlike SharedMembers
                    /// on the dimension.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> Hidden
                    {
                        get
                        {
                            if ((this._hiddenAttributes == null))
                            {
                                this._hiddenAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("hidden", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._hiddenAttributes;
                        }
                        set
                        {
                            // Assigning null to Hidden only acts when a wrapper exists: it clears
                            // it and then forgets it.
                            if ((value == null))
                            {
                                if ((this._hiddenAttributes != null))
                                {
                                    this._hiddenAttributes.Clear();
                                    this._hiddenAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._hiddenAttributes == null))
                                {
                                    this._hiddenAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("hidden", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else
                                {
                                    XTypedServices.SetList(this._hiddenAttributes, value);
                                }
                            }
                        }
                    }
                    /// <summary>
                    /// Layered is built exactly like Hidden and differs only in the attribute name;
                    /// keep the two in step when changing either one.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>> Layered
                    {
                        get
                        {
                            if ((this._layeredAttributes == null))
                            {
                                this._layeredAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>(this, XName.Get("layered", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._layeredAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._layeredAttributes != null))
                                {
                                    this._layeredAttributes.Clear();
                                    this._layeredAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._layeredAttributes == null))
                                {
                                    this._layeredAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<bool>>.Initialize(this, value, XName.Get("layered", ""), System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else
                                {
                                    XTypedServices.SetList(this._layeredAttributes, value);
                                }
                            }
                        }
                    }
                    /// <summary>
                    /// Name is a String-typed attribute list on the hierarchy, created lazily like
                    /// Caption.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                    {
                        get
                        {
                            if ((this._nameAttributes == null))
                            {
                                this._nameAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._nameAttributes;
                        }
                        set
                        {
                            // A null assignment clears the current wrapper before the field is
                            // reset; a later read starts over with an empty wrapper.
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
                                    this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList(this._nameAttributes, value);
                                }
                            }
                        }
                    }
                    /// <summary>
                    /// The hierarchy has its own pivot list and backing field, separate from the
                    /// dimension's Pivot; each wrapper is constructed with its own element as
                    /// owner.
                    /// </summary>
                    public Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Pivot
                    {
                        get
                        {
                            if ((this._pivotAttributes == null))
                            {
                                this._pivotAttributes = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("pivot", ""), System.Xml.Schema.XmlTypeCode.String);
                            }
                            return this._pivotAttributes;
                        }
                        set
                        {
                            if ((value == null))
                            {
                                if ((this._pivotAttributes != null))
                                {
                                    this._pivotAttributes.Clear();
                                    this._pivotAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._pivotAttributes == null))
                                {
                                    // As with the other attribute lists, Initialize is used only
                                    // when no wrapper exists yet; otherwise the existing one is
                                    // refilled below.
                                    this._pivotAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("pivot", ""), System.Xml.Schema.XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList(this._pivotAttributes, value);
                                }
                            }
                        }
                    }
                    /// <summary>
                    /// Hands the runtime the hierarchy's own static map, not the dimension's,
                    /// because this class declares its own localElementDictionary.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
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
                            // Reports hierarchy as this type's schema name, matching the child
                            // name the dimension maps to HierarchyLocalType.
                            return XName.Get("hierarchy", "");
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            // Same fragment origin as the dimension and default-member types.
                            return SchemaOrigin.Fragment;
                        }
                    }
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            // Same shared type manager used by the operator and the DefaultMember
                            // list.
                            return LinqToXsdTypeManager.Instance;
                        }
                    }
                    /// <summary>
                    /// Copies through XTypedServices.CloneXTypedElement and returns the base type;
                    /// cast back to HierarchyLocalType to use the typed properties.
                    /// </summary>
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement(this);
                    }
                    
                    /// <summary>
                    /// Registers default-member against the open generic IList&lt;&gt; type,
                    /// whereas the dimension registers hierarchy against a concrete class.
                    /// </summary>
                    private static void BuildElementDictionary()
                    {
                        localElementDictionary.Add(XName.Get("default-member", ""), typeof(IList<>));
                    }
                    
                    /// <summary>
                    /// Returns the single-item content model built in the static constructor.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        return contentModel;
                    }
                    
                    /// <summary>
                    /// Typed view of a default-member element holding repeated tuple children, the
                    /// innermost level of this nesting.
                    /// </summary>
                    public class DefaultMemberLocalType : XTypedElement, IXMetaData
                    {
                        
                        /// <summary>
                        /// Backing list for tuple children; null until first read or a non-null
                        /// assignment.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple> _tupleElements;
                        
                        /// <summary>
                        /// Per-class static map, separate from those of the hierarchy and the
                        /// dimension even though the field names are the same.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private static Dictionary<XName, System.Type> localElementDictionary;
                        
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private static ContentModelEntity contentModel;
                        /// <summary>
                        /// Cast an XElement to DefaultMemberLocalType to get a typed wrapper built
                        /// by XTypedServices.ToXTypedElement with the shared type manager.
                        /// </summary>
                        public static explicit operator DefaultMemberLocalType(XElement xe)
                        {
                            return XTypedServices.ToXTypedElement<DefaultMemberLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }
                        /// <summary>
                        /// As in the hierarchy, the dictionary must exist before
                        /// BuildElementDictionary runs, and the call binds to this class's own
                        /// method.
                        /// </summary>
                        static DefaultMemberLocalType()
                        {
                            localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                            BuildElementDictionary();
                            // One unordered-sequence item, tuple, the only child this type models.
                            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                        new UnorderedSequenceItemContentModelEntity(XName.Get("tuple", ""), false)});
                        }
                        
                        /// <summary>
                        /// Registers tuple at position 0 for every new instance.
                        /// </summary>
                        public DefaultMemberLocalType()
                        {
                            this.RegisterChildElementOrder(XName.Get("tuple", ""), 0);
                        }
                        /// <summary>
                        /// Exposes tuple children as a typed element list built on demand with the
                        /// shared type manager and the tuple name.
                        /// </summary>
                        public IList<Tuple> Tuple
                        {
                            get
                            {
                                if ((this._tupleElements == null))
                                {
                                    this._tupleElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple>(this, LinqToXsdTypeManager.Instance, XName.Get("tuple", ""));
                                }
                                return this._tupleElements;
                            }
                            set
                            {
                                // Null clears and forgets any existing wrapper; with no wrapper,
                                // the assignment has no effect.
                                if ((value == null))
                                {
                                    if ((this._tupleElements != null))
                                    {
                                        this._tupleElements.Clear();
                                        this._tupleElements = null;
                                    }
                                }
                                else
                                {
                                    if ((this._tupleElements == null))
                                    {
                                        // Builds a wrapper already filled from value when none
                                        // exists yet.
                                        this._tupleElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Tuple>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("tuple", ""));
                                    }
                                    else
                                    {
                                        // Refills the existing wrapper from value, keeping the
                                        // same instance.
                                        XTypedServices.SetList(this._tupleElements, value);
                                    }
                                }
                            }
                        }
                        /// <summary>
                        /// Returns this class's static map with its single tuple entry.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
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
                                // Reports default-member as the schema name, the same name the
                                // hierarchy registers for its child list.
                                return XName.Get("default-member", "");
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin
                        {
                            get
                            {
                                // Fragment origin, as for the enclosing hierarchy and dimension
                                // types.
                                return SchemaOrigin.Fragment;
                            }
                        }
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager
                        {
                            get
                            {
                                // Shared type manager, the same one given to the Tuple list and
                                // the explicit operator.
                                return LinqToXsdTypeManager.Instance;
                            }
                        }
                        public override global::Xml.Schema.Linq.XTypedElement Clone()
                        {
                            // Copy through XTypedServices; the result must be cast back to
                            // DefaultMemberLocalType.
                            return XTypedServices.CloneXTypedElement(this);
                        }
                        
                        private static void BuildElementDictionary()
                        {
                            // Like the hierarchy's entry, tuple is mapped to the open generic
                            // IList<>.
                            localElementDictionary.Add(XName.Get("tuple", ""), typeof(IList<>));
                        }
                        
                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            // Returns the single-item content model built once in the static
                            // constructor.
                            return contentModel;
                        }
                    }
                }
            }
            
            public partial class OverridableSettingsLocalType : XTypedElement, IXMetaData
            {
                
                /// <summary>
                /// One of three child lists, one for each child element the content model below
                /// names; all start null and are created on first use.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DateOptions> _dateOptionsElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DefaultDateFormatLocalType> _defaultDateFormatElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DefaultCalendarTypeLocalType> _defaultCalendarTypeElements;
                
                /// <summary>
                /// Static name-to-type map for this settings type, assigned in the static
                /// constructor before BuildElementDictionary fills it.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, System.Type> localElementDictionary;
                
                /// <summary>
                /// Shared content model listing the three child elements.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;
                public static explicit operator OverridableSettingsLocalType(XElement xe)
                {
                    // Cast from XElement to get a typed settings wrapper through
                    // XTypedServices.ToXTypedElement.
                    return XTypedServices.ToXTypedElement<OverridableSettingsLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                static OverridableSettingsLocalType()
                {
                    // The dictionary is created first so the following BuildElementDictionary call
                    // has a map to add to.
                    localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                    BuildElementDictionary();
                    // All three children are items of one unordered sequence.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("date-options", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("default-date-format", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("default-calendar-type", ""), false)});
                }
                
                /// <summary>
                /// Registers positions 0, 1 and 2 in the order the content model lists the
                /// children; a fourth child added to both would take position 3.
                /// </summary>
                public OverridableSettingsLocalType()
                {
                    this.RegisterChildElementOrder(XName.Get("date-options", ""), 0);
                    this.RegisterChildElementOrder(XName.Get("default-date-format", ""), 1);
                    this.RegisterChildElementOrder(XName.Get("default-calendar-type", ""), 2);
                }
                /// <summary>
                /// Repeated date-options children as a typed list, built on first read with the
                /// shared type manager.
                /// </summary>
                public IList<DateOptions> DateOptions
                {
                    get
                    {
                        if ((this._dateOptionsElements == null))
                        {
                            this._dateOptionsElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DateOptions>(this, LinqToXsdTypeManager.Instance, XName.Get("date-options", ""));
                        }
                        return this._dateOptionsElements;
                    }
                    set
                    {
                        // Null clears and drops the existing date-options wrapper; a later read
                        // builds an empty one.
                        if ((value == null))
                        {
                            if ((this._dateOptionsElements != null))
                            {
                                this._dateOptionsElements.Clear();
                                this._dateOptionsElements = null;
                            }
                        }
                        else
                        {
                            if ((this._dateOptionsElements == null))
                            {
                                this._dateOptionsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DateOptions>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("date-options", ""));
                            }
                            else
                            {
                                // Refills the existing wrapper from value through
                                // XTypedServices.SetList rather than replacing it.
                                XTypedServices.SetList(this._dateOptionsElements, value);
                            }
                        }
                    }
                }
                /// <summary>
                /// Repeated default-date-format children, handled with the same lazy get and
                /// three-way set as DateOptions.
                /// </summary>
                public IList<DefaultDateFormatLocalType> DefaultDateFormat
                {
                    get
                    {
                        if ((this._defaultDateFormatElements == null))
                        {
                            this._defaultDateFormatElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DefaultDateFormatLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("default-date-format", ""));
                        }
                        return this._defaultDateFormatElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._defaultDateFormatElements != null))
                            {
                                this._defaultDateFormatElements.Clear();
                                this._defaultDateFormatElements = null;
                            }
                        }
                        else
                        {
                            if ((this._defaultDateFormatElements == null))
                            {
                                // No wrapper yet, so Initialize builds one filled from value with
                                // the shared type manager.
                                this._defaultDateFormatElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DefaultDateFormatLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("default-date-format", ""));
                            }
                            else
                            {
                                XTypedServices.SetList(this._defaultDateFormatElements, value);
                            }
                        }
                    }
                }
                /// <summary>
                /// Repeated default-calendar-type children, the child at position 2, handled like
                /// the other two lists.
                /// </summary>
                public IList<DefaultCalendarTypeLocalType> DefaultCalendarType
                {
                    get
                    {
                        if ((this._defaultCalendarTypeElements == null))
                        {
                            this._defaultCalendarTypeElements = new Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DefaultCalendarTypeLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("default-calendar-type", ""));
                        }
                        return this._defaultCalendarTypeElements;
                    }
                    set
                    {
                        // Example: assigning null after a read clears the wrapper and resets the
                        // field; assigning a list afterwards goes through Initialize, because the
                        // field is null again.
                        if ((value == null))
                        {
                            if ((this._defaultCalendarTypeElements != null))
                            {
                                this._defaultCalendarTypeElements.Clear();
                                this._defaultCalendarTypeElements = null;
                            }
                        }
                        else
                        {
                            if ((this._defaultCalendarTypeElements == null))
                            {
                                this._defaultCalendarTypeElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<DefaultCalendarTypeLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("default-calendar-type", ""));
                            }
                            else
                            {
                                // An existing wrapper keeps its identity and takes value's items.
                                XTypedServices.SetList(this._defaultCalendarTypeElements, value);
                            }
                        }
                    }
                }
            }
        }
    }
}
