/*
 * Wraps XML elements nested under Workbook.ActionsLocalType as typed LINQ to XSD objects:
 * nav-action with its params child, and edit-group-action with its single-select and
 * add-or-remove-marks children. Child elements and attributes are reached through properties. Each
 * property lazily builds a typed list from the FeatureFlag list types, bound to the owning element
 * and a fixed XML name, and its setter clears, builds or refills that list. ParamsLocalType and
 * EditGroupActionLocalType each fill a name-to-type dictionary and a content model once, in a
 * static constructor, and the IXMetaData members hand these to the library along with the schema
 * name and the shared LinqToXsdTypeManager.Instance. Instances come from an explicit cast of an
 * existing XElement or from the default constructors; in ParamsLocalType and
 * EditGroupActionLocalType those constructors register the order of child elements.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// There are no comments for Workbook in the schema.
    /// </summary>
    public partial class Workbook : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData, global::System.IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
    {
        /// <summary>
        /// There are no comments for ActionsLocalType in the schema.
        /// </summary>
        public partial class ActionsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
        {
            /// <summary>
            /// There are no comments for NavActionLocalType in the schema.
            /// </summary>
            public partial class NavActionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// There are no comments for Name in the schema.
                /// </summary>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                {
                    // Reading Name never returns null. The first read creates the attribute list
                    // for "name" with a String type code, bound to this element, and caches it in
                    // _nameAttributes, so later reads return that same list object.
                    get
                    {
                        if ((this._nameAttributes == null))
                        {
                            this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("name", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    // There are three cases. Null drops the list, a value with no list yet builds
                    // one from it, and a value with an existing list refills that list in place.
                    // Assigning null twice is harmless: the second time the field is already null
                    // and nothing runs.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._nameAttributes != null))
                            {
                                // The list is emptied through its own Clear before the reference
                                // is dropped. Nulling the field alone would leave that list
                                // object's contents as they were, and the next get would then
                                // create a fresh list for the same name.
                                this._nameAttributes.Clear();
                                this._nameAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._nameAttributes == null))
                            {
                                // Initialize builds the list from value in one call, so the field
                                // goes from null straight to a populated list rather than to an
                                // empty one that is filled afterwards.
                                this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("name", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                // The existing list object is kept and passed to SetList with the
                                // new values. A reference obtained earlier from the getter is
                                // therefore still the one this element uses.
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets the dictionary that maps local element infoset qualified names to the concrete type that represents the local element defintion.
                /// </summary>
                /// <value>The local elements dictionary.</value>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    // Returns the static dictionary shared by every NavActionLocalType instance.
                    // It exists once per type, not per object, so any change made to it through
                    // one instance is seen by all of them.
                    get
                    {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Reports nav-action as the XML element name for this class. XName.Get runs on
                /// each read, but XName values are atomized, so every call yields the same object
                /// and the results compare equal.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        return ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("nav-action", "")));
                    }
                }
                
                /// <summary>
                /// NavActionLocalType, ParamsLocalType, EditGroupActionLocalType and
                /// SingleSelectLocalType all report Element here, since each wraps a named element.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }
                
                /// <summary>
                /// Returns the shared LinqToXsdTypeManager.Instance. The explicit casts and the
                /// element lists in this file are given the same manager, so the metadata and the
                /// wrapping code work against one manager object.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Creates a deep clone of the element.
                /// </summary>
                /// <returns>A clone of the element.</returns>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    // The type argument names this exact nested class, so the copy comes back as a
                    // NavActionLocalType. The declared return type is the base XTypedElement, so
                    // callers cast the result.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ActionsLocalType.NavActionLocalType>(this);
                }
                
                /// <summary>
                /// Adds the three child element names of nav-action: activation, source and params.
                /// Nothing guards against repeats, so calling it a second time on the same
                /// dictionary would make Dictionary.Add throw on the first duplicate key.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    localElementDictionary.Add(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("activation", ""))), typeof(global::System.Collections.Generic.IList<>));
                    localElementDictionary.Add(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("source", ""))), typeof(global::System.Collections.Generic.IList<>));
                    localElementDictionary.Add(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("params", ""))), typeof(global::System.Collections.Generic.IList<>));
                }
                
                /// <summary>
                /// Gets the content model that describes an instance of the type corresponding to the current instance.
                /// </summary>
                /// <returns>The content model for the current instance.</returns>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    // Hands back the static content model rather than building one, so every
                    // instance reports the same object.
                    return contentModel;
                }
                
                /// <summary>
                /// There are no comments for ParamsLocalType in the schema.
                /// </summary>
                public partial class ParamsLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    /// <summary>
                    /// Backing store for Param. It stays null until the getter or setter first
                    /// needs it, so a params element that is never touched allocates no list.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionParamsGParam> _paramElements;
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="ParamsLocalType"/> class from an existing <see cref="global::System.Xml.Linq.XElement"/> instance.
                    /// </summary>
                    /// <param name="xe">The XElement instance for which to create the wrapper.</param>
                    public static explicit operator ParamsLocalType(global::System.Xml.Linq.XElement xe)
                    {
                        // Lets existing XML be viewed as this class, for example
                        // (ParamsLocalType)xe, by passing xe and the shared type manager to
                        // ToXTypedElement. The cast wraps parsed input, while the constructor
                        // builds new content.
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<ParamsLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="ParamsLocalType"/> class.
                    /// </summary>
                    public ParamsLocalType() : 
                            base()
                    {
                        // Registers param at rank 0, the only child name of this element. The name
                        // must match the one used by the Param list, the dictionary entry and the
                        // content model item in the static constructor, or these four would
                        // describe different children.
                        this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("param", ""))), 0);
                    }
                    
                    /// <summary>
                    /// Gets or sets the list of Param elements.
                    /// </summary>
                    /// <value>The list of Param elements.</value>
                    public global::System.Collections.Generic.IList<ActionListActionParamsGParam> Param
                    {
                        // The first read binds a typed element list to this element, the shared
                        // type manager and the child name param, then caches it. Reading Param on
                        // an empty params element therefore gives an empty list, not null.
                        get
                        {
                            if ((this._paramElements == null))
                            {
                                this._paramElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionParamsGParam>(this, LinqToXsdTypeManager.Instance, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("param", ""))));
                            }
                            return this._paramElements;
                        }
                        // Follows the same three-way rule as the other list setters. Null clears
                        // and forgets the list. A first non-null value builds a list through
                        // Initialize. A later value refills the existing list through SetList, so
                        // the list object stays the same.
                        set
                        {
                            if ((value == null))
                            {
                                // Clearing happens only when a list exists. Assigning null to a
                                // Param that was never read leaves _paramElements null and does
                                // nothing else.
                                if ((this._paramElements != null))
                                {
                                    this._paramElements.Clear();
                                    this._paramElements = null;
                                }
                            }
                            else
                            {
                                if ((this._paramElements == null))
                                {
                                    // Initialize receives the same owner, manager and child name
                                    // as the getter's constructor, plus the starting values, so
                                    // both paths produce a list bound the same way.
                                    this._paramElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionParamsGParam>.Initialize(this, LinqToXsdTypeManager.Instance, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("param", ""))));
                                }
                                else
                                {
                                    // SetList is typed on the item class
                                    // ActionListActionParamsGParam, the same type the Param
                                    // property exposes, so value can be passed without conversion.
                                    global::Xml.Schema.Linq.XTypedServices.SetList<ActionListActionParamsGParam>(this._paramElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Gets the dictionary that maps local element infoset qualified names to the concrete type that represents the local element defintion.
                    /// </summary>
                    /// <value>The local elements dictionary.</value>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                    {
                        // Exposes the static map from child name to wrapper type. For params it
                        // holds a single entry, mapping param to ActionListActionParamsGParam.
                        get
                        {
                            return localElementDictionary;
                        }
                    }
                    
                    /// <summary>
                    /// Static and filled once. The static constructor assigns it before any
                    /// instance can read it through LocalElementsDictionary.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                    
                    /// <summary>
                    /// Reports params as this element's name, which matches the params key that
                    /// NavActionLocalType.BuildElementDictionary adds for its child.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            return ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("params", "")));
                        }
                    }
                    
                    /// <summary>
                    /// Element, as for the enclosing NavActionLocalType.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                        }
                    }
                    
                    /// <summary>
                    /// The same shared manager that the explicit cast above passes to
                    /// ToXTypedElement.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                    {
                        get
                        {
                            return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Creates a deep clone of the element.
                    /// </summary>
                    /// <returns>A clone of the element.</returns>
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        // The type argument is the fully nested
                        // NavActionLocalType.ParamsLocalType. This keeps it apart from
                        // EditGroupActionLocalType.ParamsLocalType, a separate class that the
                        // Params property further down uses.
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ActionsLocalType.NavActionLocalType.ParamsLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Called from the static constructor after the dictionary exists. It adds one
                    /// entry, so a second call would make Dictionary.Add throw for the repeated key
                    /// param.
                    /// </summary>
                    private static void BuildElementDictionary()
                    {
                        // Maps param to ActionListActionParamsGParam, the item type of the Param
                        // list, so the name lookup and the list agree on one class.
                        localElementDictionary.Add(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("param", ""))), typeof(ActionListActionParamsGParam));
                    }
                    
                    /// <summary>
                    /// Gets the content model that describes an instance of the type corresponding to the current instance.
                    /// </summary>
                    /// <returns>The content model for the current instance.</returns>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        // Returns the model built once in the static constructor. It holds a
                        // single param item and is shared by all instances.
                        return contentModel;
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                    /// <summary>
                    /// Runs once, before the first instance or static member of ParamsLocalType is
                    /// used. If BuildElementDictionary threw here, every later use of the type
                    /// would fail with a TypeInitializationException.
                    /// </summary>
                    static ParamsLocalType()
                    {
                        // The dictionary must exist before BuildElementDictionary runs, because
                        // that method calls Add on it. Swapping these two lines would throw a
                        // NullReferenceException while the type is being initialized.
                        localElementDictionary = new System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                        BuildElementDictionary();
                        // The model lists one unordered-sequence item, param, with the flag true.
                        // EditGroupActionLocalType passes false for each of its five items, so the
                        // two types differ on that flag.
                        contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("param", ""))), true));
                    }
                }
            }
            
            /// <summary>
            /// There are no comments for EditGroupActionLocalType in the schema.
            /// </summary>
            public partial class EditGroupActionLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
            {
                /// <summary>
                /// Backing lists for the five child elements, each null until its property first
                /// needs it. Their order matches the ranks 0 to 4 registered in the constructor.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionActivationGActivation> _activationElements;
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionSourceGSource> _sourceElements;
                
                /// <summary>
                /// The item types for single-select and add-or-remove-marks are classes nested in
                /// this class. Activation and source use the ActionListAction item types instead.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionsLocalType.EditGroupActionLocalType.SingleSelectLocalType> _singleSelectElements;
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionsLocalType.EditGroupActionLocalType.AddOrRemoveMarksLocalType> _addOrRemoveMarksElements;
                
                /// <summary>
                /// Refers to EditGroupActionLocalType.ParamsLocalType, not to the params class
                /// nested in NavActionLocalType above. The two are different types even though they
                /// share a short name.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionsLocalType.EditGroupActionLocalType.ParamsLocalType> _paramsElements;
                
                /// <summary>
                /// Backing lists for the three attributes: caption and name hold strings, and
                /// enabled holds Nullable&lt;bool&gt;. Like the element lists, they start null.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _captionAttributes;
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> _enabledAttributes;
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                /// <summary>
                /// Initializes a new instance of the <see cref="EditGroupActionLocalType"/> class from an existing <see cref="global::System.Xml.Linq.XElement"/> instance.
                /// </summary>
                /// <param name="xe">The XElement instance for which to create the wrapper.</param>
                public static explicit operator EditGroupActionLocalType(global::System.Xml.Linq.XElement xe)
                {
                    // Wraps existing XML through ToXTypedElement with the shared type manager, for
                    // example (EditGroupActionLocalType)xe for an edit-group-action element
                    // already loaded into an XElement.
                    return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<EditGroupActionLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// Initializes a new instance of the <see cref="EditGroupActionLocalType"/> class.
                /// </summary>
                public EditGroupActionLocalType() : 
                        base()
                {
                    // The five names get ranks 0 to 4 in the same order as the backing fields, the
                    // dictionary entries and the content model items; activation has rank 0 and
                    // params rank 4. A new child needs a rank here and matching entries in those
                    // other places.
                    this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("activation", ""))), 0);
                    this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("source", ""))), 1);
                    this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("single-select", ""))), 2);
                    this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("add-or-remove-marks", ""))), 3);
                    this.RegisterChildElementOrder(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("params", ""))), 4);
                }
                
                /// <summary>
                /// Gets or sets the list of Activation elements.
                /// </summary>
                /// <value>The list of Activation elements.</value>
                public global::System.Collections.Generic.IList<ActionListActionActivationGActivation> Activation
                {
                    // The first read creates and caches the activation list, bound to this
                    // element, the type manager and the name activation, so Activation is never
                    // null when read.
                    get
                    {
                        if ((this._activationElements == null))
                        {
                            this._activationElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionActivationGActivation>(this, LinqToXsdTypeManager.Instance, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("activation", ""))));
                        }
                        return this._activationElements;
                    }
                    // Null clears and then forgets the list. A first value builds the list with
                    // Initialize. Later values go through SetList on the kept list, so earlier
                    // references stay valid.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._activationElements != null))
                            {
                                this._activationElements.Clear();
                                this._activationElements = null;
                            }
                        }
                        else
                        {
                            if ((this._activationElements == null))
                            {
                                // Builds the list already holding value's items, bound to the
                                // activation name exactly as the getter would bind it.
                                this._activationElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionActivationGActivation>.Initialize(this, LinqToXsdTypeManager.Instance, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("activation", ""))));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<ActionListActionActivationGActivation>(this._activationElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets the list of Source elements.
                /// </summary>
                /// <value>The list of Source elements.</value>
                public global::System.Collections.Generic.IList<ActionListActionSourceGSource> Source
                {
                    // Source follows the same lazy pattern under the child name source, with
                    // ActionListActionSourceGSource items.
                    get
                    {
                        if ((this._sourceElements == null))
                        {
                            this._sourceElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionSourceGSource>(this, LinqToXsdTypeManager.Instance, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("source", ""))));
                        }
                        return this._sourceElements;
                    }
                    // Assigning null after Source has been read empties the existing list through
                    // Clear before dropping it. Assigning null before any read only leaves the
                    // field null.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._sourceElements != null))
                            {
                                this._sourceElements.Clear();
                                this._sourceElements = null;
                            }
                        }
                        else
                        {
                            if ((this._sourceElements == null))
                            {
                                this._sourceElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionSourceGSource>.Initialize(this, LinqToXsdTypeManager.Instance, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("source", ""))));
                            }
                            else
                            {
                                // Refills the list in place, so the object returned by an earlier
                                // Source read keeps being the one in use.
                                global::Xml.Schema.Linq.XTypedServices.SetList<ActionListActionSourceGSource>(this._sourceElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets the list of SingleSelect elements.
                /// </summary>
                /// <value>The list of SingleSelect elements.</value>
                public global::System.Collections.Generic.IList<ActionsLocalType.EditGroupActionLocalType.SingleSelectLocalType> SingleSelect
                {
                    // Items are SingleSelectLocalType wrappers for single-select children, each
                    // carrying its own boolean-typed value attribute list.
                    get
                    {
                        if ((this._singleSelectElements == null))
                        {
                            this._singleSelectElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionsLocalType.EditGroupActionLocalType.SingleSelectLocalType>(this, LinqToXsdTypeManager.Instance, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("single-select", ""))));
                        }
                        return this._singleSelectElements;
                    }
                    // The same three-way rule applies, with SingleSelectLocalType as the item type
                    // for Initialize and SetList.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._singleSelectElements != null))
                            {
                                this._singleSelectElements.Clear();
                                this._singleSelectElements = null;
                            }
                        }
                        else
                        {
                            if ((this._singleSelectElements == null))
                            {
                                this._singleSelectElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionsLocalType.EditGroupActionLocalType.SingleSelectLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("single-select", ""))));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<ActionsLocalType.EditGroupActionLocalType.SingleSelectLocalType>(this._singleSelectElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets the list of AddOrRemoveMarks elements.
                /// </summary>
                /// <value>The list of AddOrRemoveMarks elements.</value>
                public global::System.Collections.Generic.IList<ActionsLocalType.EditGroupActionLocalType.AddOrRemoveMarksLocalType> AddOrRemoveMarks
                {
                    // Lazily builds the add-or-remove-marks list holding AddOrRemoveMarksLocalType
                    // items, under the name registered at rank 3.
                    get
                    {
                        if ((this._addOrRemoveMarksElements == null))
                        {
                            this._addOrRemoveMarksElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionsLocalType.EditGroupActionLocalType.AddOrRemoveMarksLocalType>(this, LinqToXsdTypeManager.Instance, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("add-or-remove-marks", ""))));
                        }
                        return this._addOrRemoveMarksElements;
                    }
                    // Null clears an existing list and resets the field. Otherwise the list is
                    // created with Initialize or refilled with SetList, depending on whether it
                    // already exists.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._addOrRemoveMarksElements != null))
                            {
                                this._addOrRemoveMarksElements.Clear();
                                this._addOrRemoveMarksElements = null;
                            }
                        }
                        else
                        {
                            if ((this._addOrRemoveMarksElements == null))
                            {
                                this._addOrRemoveMarksElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionsLocalType.EditGroupActionLocalType.AddOrRemoveMarksLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("add-or-remove-marks", ""))));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<ActionsLocalType.EditGroupActionLocalType.AddOrRemoveMarksLocalType>(this._addOrRemoveMarksElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets the list of Params elements.
                /// </summary>
                /// <value>The list of Params elements.</value>
                public global::System.Collections.Generic.IList<ActionsLocalType.EditGroupActionLocalType.ParamsLocalType> Params
                {
                    // Holds EditGroupActionLocalType.ParamsLocalType items under the child name
                    // params, registered at rank 4, the last of the five.
                    get
                    {
                        if ((this._paramsElements == null))
                        {
                            this._paramsElements = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionsLocalType.EditGroupActionLocalType.ParamsLocalType>(this, LinqToXsdTypeManager.Instance, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("params", ""))));
                        }
                        return this._paramsElements;
                    }
                    // A later non-null value is copied into the kept list through SetList, while
                    // the very first one creates the list through Initialize.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._paramsElements != null))
                            {
                                this._paramsElements.Clear();
                                this._paramsElements = null;
                            }
                        }
                        else
                        {
                            if ((this._paramsElements == null))
                            {
                                this._paramsElements = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionsLocalType.EditGroupActionLocalType.ParamsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("params", ""))));
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<ActionsLocalType.EditGroupActionLocalType.ParamsLocalType>(this._paramsElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets the list of Caption attributes.
                /// </summary>
                /// <value>The list of Caption attributes.</value>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Caption
                {
                    // The first read builds the caption attribute list with the String type code
                    // and caches it. Later reads return the cached list.
                    get
                    {
                        if ((this._captionAttributes == null))
                        {
                            this._captionAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("caption", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._captionAttributes;
                    }
                    // Attribute setters differ from element setters: Initialize and the
                    // constructor take a type code instead of a type manager. SetList's type
                    // argument is the attribute wrapper XFeatureFlagTypedAttribute<string>, not
                    // string.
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
                                // The new list is created from value with the caption name and
                                // String type code, the same pair the getter uses.
                                this._captionAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("caption", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._captionAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets the list of Enabled attributes.
                /// </summary>
                /// <value>The list of Enabled attributes.</value>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> Enabled
                {
                    // Enabled pairs Nullable<bool> items with XmlTypeCode.Boolean. Caption and
                    // Name pair string items with XmlTypeCode.String.
                    get
                    {
                        if ((this._enabledAttributes == null))
                        {
                            this._enabledAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("enabled", ""))), global::System.Xml.Schema.XmlTypeCode.Boolean);
                        }
                        return this._enabledAttributes;
                    }
                    // Null clears and forgets the enabled list. A first value builds it through
                    // Initialize. A later value refills the existing list through SetList, typed
                    // on XFeatureFlagTypedAttribute<Nullable<bool>>.
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._enabledAttributes != null))
                            {
                                this._enabledAttributes.Clear();
                                this._enabledAttributes = null;
                            }
                        }
                        else
                        {
                            if ((this._enabledAttributes == null))
                            {
                                this._enabledAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("enabled", ""))), global::System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.Nullable<bool>>>(this._enabledAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets or sets the list of Name attributes.
                /// </summary>
                /// <value>The list of Name attributes.</value>
                public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                {
                    // Built the same way as NavActionLocalType.Name, with the same name, type code
                    // and item type, but each class caches its list in its own field.
                    get
                    {
                        if ((this._nameAttributes == null))
                        {
                            this._nameAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("name", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                        }
                        return this._nameAttributes;
                    }
                    // Follows the same clear, initialize or refill rule as Caption. The only
                    // differences are the field and the attribute name.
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
                                this._nameAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("name", ""))), global::System.Xml.Schema.XmlTypeCode.String);
                            }
                            else
                            {
                                global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Gets the dictionary that maps local element infoset qualified names to the concrete type that represents the local element defintion.
                /// </summary>
                /// <value>The local elements dictionary.</value>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
                {
                    // Returns the static dictionary that maps the five child names of
                    // edit-group-action; the same object is shared by all instances.
                    get
                    {
                        return localElementDictionary;
                    }
                }
                
                /// <summary>
                /// Assigned and filled in the static constructor before any instance exists.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
                
                /// <summary>
                /// Reports edit-group-action as the element name; the atomized XName makes repeated
                /// reads yield the same object.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                {
                    get
                    {
                        return ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("edit-group-action", "")));
                    }
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                {
                    get
                    {
                        return global::Xml.Schema.Linq.SchemaOrigin.Element;
                    }
                }
                
                /// <summary>
                /// The shared manager, also passed to each element list created in this class.
                /// </summary>
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                {
                    get
                    {
                        return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Creates a deep clone of the element.
                /// </summary>
                /// <returns>A clone of the element.</returns>
                public override global::Xml.Schema.Linq.XTypedElement Clone()
                {
                    // Copies this element as an EditGroupActionLocalType. The result is typed as
                    // the base XTypedElement and needs a cast.
                    return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ActionsLocalType.EditGroupActionLocalType>(this);
                }
                
                /// <summary>
                /// Adds the five child names in rank order. Each name may appear only once, since a
                /// repeat would make Dictionary.Add throw during type initialization.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    localElementDictionary.Add(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("activation", ""))), typeof(global::System.Collections.Generic.IList<>));
                    localElementDictionary.Add(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("source", ""))), typeof(global::System.Collections.Generic.IList<>));
                    localElementDictionary.Add(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("single-select", ""))), typeof(global::System.Collections.Generic.IList<>));
                    localElementDictionary.Add(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("add-or-remove-marks", ""))), typeof(global::System.Collections.Generic.IList<>));
                    localElementDictionary.Add(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("params", ""))), typeof(global::System.Collections.Generic.IList<>));
                }
                
                /// <summary>
                /// Gets the content model that describes an instance of the type corresponding to the current instance.
                /// </summary>
                /// <returns>The content model for the current instance.</returns>
                global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                {
                    // Returns the static model with five items, shared by all instances.
                    return contentModel;
                }
                
                [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
                /// <summary>
                /// Runs once per type, before first use. A failure here would surface as a
                /// TypeInitializationException on every later use of EditGroupActionLocalType.
                /// </summary>
                static EditGroupActionLocalType()
                {
                    // Must precede BuildElementDictionary, which adds to this dictionary and would
                    // otherwise hit a null reference.
                    localElementDictionary = new System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
                    BuildElementDictionary();
                    // Five unordered-sequence items, each with the flag false, in the same order
                    // as the constructor's ranks: activation, source, single-select,
                    // add-or-remove-marks, params.
                    contentModel = new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceContentModelEntity(new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("activation", ""))), false), new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("source", ""))), false), new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("single-select", ""))), false), new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("add-or-remove-marks", ""))), false), new global::Seldavex.PowerTools.Workbook.Physical.UnorderedSequenceItemContentModelEntity(((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("params", ""))), false));
                }
                /// <summary>
                /// There are no comments for SingleSelectLocalType in the schema.
                /// </summary>
                public partial class SingleSelectLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    /// <summary>
                    /// Backing store for the value attribute of single-select, typed as
                    /// Nullable&lt;bool&gt;. It stays null until Value is read or set.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> _valueAttributes;
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="SingleSelectLocalType"/> class from an existing <see cref="global::System.Xml.Linq.XElement"/> instance.
                    /// </summary>
                    /// <param name="xe">The XElement instance for which to create the wrapper.</param>
                    public static explicit operator SingleSelectLocalType(global::System.Xml.Linq.XElement xe)
                    {
                        // Wraps an existing single-select XElement through ToXTypedElement with
                        // the shared type manager.
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<SingleSelectLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="SingleSelectLocalType"/> class.
                    /// </summary>
                    public SingleSelectLocalType() : 
                            base()
                    {
                    }
                    
                    /// <summary>
                    /// Gets or sets the list of Value attributes.
                    /// </summary>
                    /// <value>The list of Value attributes.</value>
                    public global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>> Value
                    {
                        // The first read creates the value list with XmlTypeCode.Boolean and
                        // caches it, so Value is never null when read.
                        get
                        {
                            if ((this._valueAttributes == null))
                            {
                                this._valueAttributes = new global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>(this, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("value", ""))), global::System.Xml.Schema.XmlTypeCode.Boolean);
                            }
                            return this._valueAttributes;
                        }
                        // Null clears an existing list and drops it. A non-null value either
                        // builds the list through Initialize or refills the kept list through
                        // SetList.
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
                                    this._valueAttributes = global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<global::System.Nullable<bool>>.Initialize(this, value, ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("value", ""))), global::System.Xml.Schema.XmlTypeCode.Boolean);
                                }
                                else
                                {
                                    global::Xml.Schema.Linq.XTypedServices.SetList<global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<global::System.Nullable<bool>>>(this._valueAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Reports single-select, the same name that EditGroupActionLocalType registers
                    /// at rank 2.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
                    {
                        get
                        {
                            return ((global::System.Xml.Linq.XName)(global::System.Xml.Linq.XName.Get("single-select", "")));
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return global::Xml.Schema.Linq.SchemaOrigin.Element;
                        }
                    }
                    
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
                    {
                        get
                        {
                            return global::Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Creates a deep clone of the element.
                    /// </summary>
                    /// <returns>A clone of the element.</returns>
                    public override global::Xml.Schema.Linq.XTypedElement Clone()
                    {
                        // Returns a copy typed as the base XTypedElement, built for this nested
                        // class.
                        return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<ActionsLocalType.EditGroupActionLocalType.SingleSelectLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Gets the content model that describes an instance of the type corresponding to the current instance.
                    /// </summary>
                    /// <returns>The content model for the current instance.</returns>
                    global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
                    {
                        // Returns the library default model instead of a static one. This class
                        // registers no child names in its constructor and keeps no local element
                        // dictionary.
                        return global::Xml.Schema.Linq.ContentModelEntity.Default;
                    }
                }
                /// <summary>
                /// There are no comments for AddOrRemoveMarksLocalType in the schema.
                /// </summary>
                public partial class AddOrRemoveMarksLocalType : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
                {
                    /// <summary>
                    /// Backing store for the value attribute of add-or-remove-marks, typed as
                    /// string. SingleSelectLocalType types its value list as Nullable&lt;bool&gt;.
                    /// </summary>
                    [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    private global::Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="AddOrRemoveMarksLocalType"/> class from an existing <see cref="global::System.Xml.Linq.XElement"/> instance.
                    /// </summary>
                    /// <param name="xe">The XElement instance for which to create the wrapper.</param>
                    public static explicit operator AddOrRemoveMarksLocalType(global::System.Xml.Linq.XElement xe)
                    {
                        // Wraps an existing add-or-remove-marks XElement through ToXTypedElement
                        // with the shared type manager.
                        return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<AddOrRemoveMarksLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Initializes a new instance of the <see cref="AddOrRemoveMarksLocalType"/> class.
                    /// </summary>
                    public AddOrRemoveMarksLocalType() : 
                            base()
                    {
                    }
                }
            }
        }
    }
}
