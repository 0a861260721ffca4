/*
 * Typed wrappers over the XML of an edit-parameter action, and over two child elements of an
 * edit-group action, all nested inside the workbook's actions type. Each class extends
 * XTypedElement and exposes its child elements and attributes as lists bound to that element: a
 * list is built on first read, emptied and dropped when set to null, created through Initialize on
 * the first non-null set, and refilled in place through XTypedServices.SetList after that. Classes
 * with child elements build a static name-to-type dictionary and a content model once per type,
 * and each instance registers a fixed order for those child names in its constructor. The
 * IXMetaData members, the explicit casts from XElement and Clone all go through the single
 * LinqToXsdTypeManager.Instance, so parsing, cloning and type lookup use the same type manager.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Xml.XPath;
    using global::Xml.Schema.Linq;
    
    
    /// <summary>
    /// Class corresponding to element "workbook" in XML schema "http://tableau.com/api/workbook-xml"
    ///     Contains the global element of type "workbook".
    /// </summary>
    public partial class Workbook : XTypedElement, IXMetaData, IDisposable, IStyleLocalTypeContainer<StylesheetStyle>, ISeldavexFileRootElement
    {
        /// <summary>
        /// Class corresponding to anonymous type "http://tableau.com/api/workbook-xml:workbook:actions".
        /// </summary>
        public partial class ActionsLocalType : XTypedElement, IXMetaData
        {
            
            /// <summary>
            /// Class corresponding to anonymous type "http://tableau.com/api/workbook-xml:workbook:actions:edit-group-action".
            /// </summary>
            public partial class EditGroupActionLocalType : XTypedElement, IXMetaData
            {
                
                /// <summary>
                /// Class corresponding to anonymous type "http://tableau.com/api/workbook-xml:workbook:actions:edit-group-action:add-or-remove-marks".
                /// </summary>
                public partial class AddOrRemoveMarksLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// Hidden from the debugger's variable view, like every IXMetaData member here.
                    /// Because it is an explicit interface implementation, it is reachable only
                    /// through an IXMetaData reference, not as a public member of the class.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        get
                        {
                            // The name is in no namespace (the namespace argument is ""), so it
                            // matches an unqualified "add-or-remove-marks" element, not one
                            // qualified with the schema namespace given in the class summary.
                            return XName.Get("add-or-remove-marks", "");
                        }
                    }
                    
                    /// <summary>
                    /// Exposes every "value" attribute of this element as one list. The getter
                    /// never returns null: it creates the list on demand. The setter's three
                    /// branches decide whether the list is cleared, created or refilled.
                    /// </summary>
                    public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Value
                    {
                        get
                        {
                            // Lazy creation: the list object exists only after the first read or
                            // the first non-null assignment, so an untouched instance keeps no
                            // attribute wrapper.
                            if ((this._valueAttributes == null))
                            {
                                // Binds the new list to this element, to the unqualified attribute
                                // name "value" and to XmlTypeCode.String, the schema type code
                                // that matches the string item type.
                                this._valueAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("value", ""), XmlTypeCode.String);
                            }
                            return this._valueAttributes;
                        }
                        // Assigning null removes the attributes; assigning a list either builds
                        // the backing list from it or copies its items into the list that already
                        // exists.
                        set
                        {
                            // If null is assigned before the list was ever created, nothing is
                            // done, because there is nothing bound to the element to clear.
                            if ((value == null))
                            {
                                if ((this._valueAttributes != null))
                                {
                                    // Clear runs before the reference is dropped, so the items are
                                    // removed through the list that is bound to this element, not
                                    // just forgotten by the wrapper.
                                    this._valueAttributes.Clear();
                                    // After this, the next read of Value builds a fresh empty
                                    // list, so callers always get a non-null result.
                                    this._valueAttributes = null;
                                }
                            }
                            else
                            {
                                if ((this._valueAttributes == null))
                                {
                                    // First non-null assignment: the static Initialize builds the
                                    // bound list from the given items in one step, using the same
                                    // name and type code as the getter.
                                    this._valueAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.String);
                                }
                                else
                                {
                                    // Later assignments keep the same list object and replace its
                                    // contents with the items of value, so a reference obtained
                                    // earlier from the getter stays valid.
                                    XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._valueAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Reports that this type comes from a schema element declaration, which is the
                    /// same answer every class in this document gives.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            // SchemaOrigin.Element marks the origin as an element, not a type
                            // definition.
                            return SchemaOrigin.Element;
                        }
                    }
                    
                    /// <summary>
                    /// Returns the shared type manager that the LinqToXsd services use to map
                    /// element names to these typed classes.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            // The same singleton is passed to every cast and every element list in
                            // this document; a different manager here would make type lookups
                            // disagree with parsing.
                            return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Returns a new typed wrapper of the same class through
                    /// XTypedServices.CloneXTypedElement, so the copy can be changed without
                    /// affecting this instance.
                    /// </summary>
                    public override XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement<Workbook.ActionsLocalType.EditGroupActionLocalType.AddOrRemoveMarksLocalType>(this);
                    }
                    
                    /// <summary>
                    /// ContentModelEntity.Default is returned because this type declares no child
                    /// elements in this class, only the "value" attribute.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        return ContentModelEntity.Default;
                    }
                }
                
                /// <summary>
                /// Class corresponding to anonymous type "http://tableau.com/api/workbook-xml:workbook:actions:edit-group-action:params".
                /// </summary>
                public class ParamsLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// Backing list for the "param" children. It stays null until Param is first
                    /// read or assigned a non-null list, and is reset to null when Param is set to
                    /// null.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.ActionListActionParamsGParam> _paramElements;
                    
                    /// <summary>
                    /// Static, so one dictionary from child element name to typed class is shared
                    /// by all ParamsLocalType instances; it is filled once in the static
                    /// constructor.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, Type> localElementDictionary;
                    
                    /// <summary>
                    /// Content model shared by all instances. It is built once in the static
                    /// constructor and returned unchanged by GetContentModel.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static ContentModelEntity contentModel;
                    
                    /// <summary>
                    /// Gives the LinqToXsd services the name-to-type map, so a "param" child is
                    /// wrapped as ActionListActionParamsGParam.
                    /// </summary>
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
                            // The unqualified name "params", the same name the edit-parameter
                            // action's dictionary uses for its ParamsLocalType child.
                            return XName.Get("params", "");
                        }
                    }
                    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return SchemaOrigin.Element;
                        }
                    }
                    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Runs once before first use of the type. The dictionary must be created
                    /// before BuildElementDictionary runs: Add on a null field would throw
                    /// NullReferenceException and leave the type unusable.
                    /// </summary>
                    static ParamsLocalType()
                    {
                        localElementDictionary = new Dictionary<XName, Type>();
                        // Fills the dictionary with its single entry, "param" mapped to
                        // ActionListActionParamsGParam.
                        BuildElementDictionary();
                        // The model has one item, "param", built with the flag true; the five
                        // items of the edit-parameter action's model are all built with false.
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                    new UnorderedSequenceItemContentModelEntity(XName.Get("param", ""), true)});
                    }
                    
                    /// <summary>
                    /// Allows a plain XElement to be cast to this type, as in (ParamsLocalType)xe.
                    /// The XElement is wrapped through the shared type manager.
                    /// </summary>
                    public static explicit operator ActionsLocalType.EditGroupActionLocalType.ParamsLocalType(XElement xe)
                    {
                        return XTypedServices.ToXTypedElement<Workbook.ActionsLocalType.EditGroupActionLocalType.ParamsLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Each instance records the position of its only child name, so the order is
                    /// set before any "param" list is created.
                    /// </summary>
                    public ParamsLocalType()
                    {
                        // Position 0 for "param". With only one child name, this fixes a single
                        // slot.
                        this.RegisterChildElementOrder(XName.Get("param", ""), 0);
                    }
                    
                    /// <summary>
                    /// Property corresponding to content element with QName "param" and expected type "http://tableau.com/api/workbook-xml:actionListActionParamsGParam".
                    /// </summary>
                    public IList<ActionListActionParamsGParam> Param
                    {
                        // Never returns null. On first read it creates the list bound to this
                        // element for unqualified "param" children, so callers can add items
                        // directly.
                        get
                        {
                            if ((this._paramElements == null))
                            {
                                // The list is given this element, the shared type manager and the
                                // child name, which lets it create and find the
                                // ActionListActionParamsGParam children.
                                this._paramElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionParamsGParam>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("param", ""));
                            }
                            return this._paramElements;
                        }
                        // Same rules as the other list setters: null clears the existing list and
                        // drops it, the first non-null value builds the list through Initialize,
                        // and later values are copied into the existing list.
                        set
                        {
                            if ((value == null))
                            {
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
                                    // The explicit (XTypedElement) cast selects the Initialize
                                    // overload that takes the parent element, the type manager,
                                    // the source items and the child name.
                                    this._paramElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionParamsGParam>.Initialize((XTypedElement)(this), Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("param", ""));
                                }
                                else
                                {
                                    // Keeps the existing list object and replaces its items with
                                    // those of value, so earlier references to Param see the new
                                    // contents.
                                    XTypedServices.SetList<ActionListActionParamsGParam>(this._paramElements, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Returns a separate ParamsLocalType through
                    /// XTypedServices.CloneXTypedElement, so edits to the clone do not change this
                    /// instance.
                    /// </summary>
                    public override XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement<Workbook.ActionsLocalType.EditGroupActionLocalType.ParamsLocalType>(this);
                    }
                    
                    /// <summary>
                    /// Called only from the static constructor, after the dictionary has been
                    /// created. A second call would throw, because Dictionary.Add rejects a
                    /// duplicate key.
                    /// </summary>
                    private static void BuildElementDictionary()
                    {
                        localElementDictionary.Add(XName.Get("param", ""), typeof(ActionListActionParamsGParam));
                    }
                    
                    /// <summary>
                    /// Returns the static model built in the static constructor, so every instance
                    /// reports the same single-item model.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        return contentModel;
                    }
                }
            }
            
            /// <summary>
            /// Class corresponding to anonymous type "http://tableau.com/api/workbook-xml:workbook:actions:edit-parameter-action".
            /// </summary>
            public partial class EditParameterActionLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// Backing list for the "activation" children. Like the four element lists below,
                /// it is null until its property is first read or given a non-null list.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.ActionListActionActivationGActivation> _activationElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedElementList<Physical.ActionListActionSourceGSource> _sourceElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.EditParameterActionLocalType.AggTypeLocalType> _aggTypeElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.EditParameterActionLocalType.ClearOptionLocalType> _clearOptionElements;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.EditParameterActionLocalType.ParamsLocalType> _paramsElements;

                /// <summary>
                /// Attribute lists for "caption", "enabled" and "name". Each is created lazily by
                /// its property and set back to null when null is assigned.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _captionAttributes;
                
                /// <summary>
                /// The item type is a nullable bool, unlike the two string attribute lists; the
                /// property creates it with XmlTypeCode.Boolean.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _enabledAttributes;
                
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _nameAttributes;
                
                /// <summary>
                /// Static map from the five child element names to their typed classes, shared by
                /// all instances and filled once in the static constructor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary;
                
                /// <summary>
                /// Static content model listing the five child names, built once and returned by
                /// GetContentModel.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;
                
                /// <summary>
                /// Allows (EditParameterActionLocalType)xe for an XElement xe. The element is
                /// wrapped through the shared type manager, the same one that resolves its
                /// children.
                /// </summary>
                public static explicit operator Workbook.ActionsLocalType.EditParameterActionLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<Workbook.ActionsLocalType.EditParameterActionLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                }
                
                /// <summary>
                /// The dictionary is created first and filled second. Reversing these steps would
                /// make the Add calls throw on a null field.
                /// </summary>
                static EditParameterActionLocalType()
                {
                    localElementDictionary = new Dictionary<XName, Type>();
                    BuildElementDictionary();
                    // The model lists "activation", "source", "agg-type", "clear-option" and
                    // "params" in the same order as the dictionary and the constructor's
                    // registrations, each built with the flag false.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("activation", ""), false), 
                                new UnorderedSequenceItemContentModelEntity(XName.Get("source", ""), false), 
                                new UnorderedSequenceItemContentModelEntity(XName.Get("agg-type", ""), false), 
                                new UnorderedSequenceItemContentModelEntity(XName.Get("clear-option", ""), false), 
                                new UnorderedSequenceItemContentModelEntity(XName.Get("params", ""), false)});
                }
                
                /// <summary>
                /// Gives each instance the child order activation, source, agg-type, clear-option,
                /// params, at positions 0 to 4.
                /// </summary>
                public EditParameterActionLocalType()
                {
                    // Position 0. Adding a new child type here means giving it a new index, plus
                    // matching entries in BuildElementDictionary and the content model.
                    this.RegisterChildElementOrder(XName.Get("activation", ""), 0);
                    this.RegisterChildElementOrder(XName.Get("source", ""), 1);
                    this.RegisterChildElementOrder(XName.Get("agg-type", ""), 2);
                    this.RegisterChildElementOrder(XName.Get("clear-option", ""), 3);
                    // The last position, 4, belongs to "params". The indices stay unique and
                    // follow the order of the content model.
                    this.RegisterChildElementOrder(XName.Get("params", ""), 4);
                }
                
                /// <summary>
                /// Property corresponding to content element with QName "activation" and expected type "http://tableau.com/api/workbook-xml:actionListActionActivationGActivation".
                /// </summary>
                public IList<ActionListActionActivationGActivation> Activation
                {
                    // Never returns null: the first read creates a list bound to this element for
                    // unqualified "activation" children.
                    get
                    {
                        if ((this._activationElements == null))
                        {
                            this._activationElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionActivationGActivation>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("activation", ""));
                        }
                        return this._activationElements;
                    }
                    set
                    {
                        // Setting null clears the bound list and drops it, so the next read starts
                        // with a fresh empty list. If no list exists yet, nothing is done.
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
                                // The first non-null assignment builds the list from value in one
                                // step, using the same name and type manager as the getter.
                                this._activationElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionActivationGActivation>.Initialize((XTypedElement)(this), Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("activation", ""));
                            }
                            else
                            {
                                // Later assignments copy value's items into the existing list
                                // instead of replacing the list object.
                                XTypedServices.SetList<ActionListActionActivationGActivation>(this._activationElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Property corresponding to content element with QName "source" and expected type "http://tableau.com/api/workbook-xml:actionListActionSourceGSource".
                /// </summary>
                public IList<ActionListActionSourceGSource> Source
                {
                    // Same lazy-list pattern as Activation, for unqualified "source" children
                    // typed as ActionListActionSourceGSource.
                    get
                    {
                        if ((this._sourceElements == null))
                        {
                            this._sourceElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionSourceGSource>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("source", ""));
                        }
                        return this._sourceElements;
                    }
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
                                this._sourceElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<ActionListActionSourceGSource>.Initialize((XTypedElement)(this), Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("source", ""));
                            }
                            else
                            {
                                XTypedServices.SetList<ActionListActionSourceGSource>(this._sourceElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Property corresponding to content element with QName "agg-type" and expected type "http://tableau.com/api/workbook-xml:workbook:actions:edit-parameter-action:agg-typeLocalType".
                /// </summary>
                public IList<Workbook.ActionsLocalType.EditParameterActionLocalType.AggTypeLocalType> AggType
                {
                    // Element list of this action's own AggTypeLocalType, defined below, for
                    // unqualified "agg-type" children. It follows the same create, clear and
                    // refill rules.
                    get
                    {
                        if ((this._aggTypeElements == null))
                        {
                            this._aggTypeElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.EditParameterActionLocalType.AggTypeLocalType>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("agg-type", ""));
                        }
                        return this._aggTypeElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._aggTypeElements != null))
                            {
                                this._aggTypeElements.Clear();
                                this._aggTypeElements = null;
                            }
                        }
                        else
                        {
                            if ((this._aggTypeElements == null))
                            {
                                this._aggTypeElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.EditParameterActionLocalType.AggTypeLocalType>.Initialize((XTypedElement)(this), Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("agg-type", ""));
                            }
                            else
                            {
                                XTypedServices.SetList<Workbook.ActionsLocalType.EditParameterActionLocalType.AggTypeLocalType>(this._aggTypeElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Property corresponding to content element with QName "clear-option" and expected type "http://tableau.com/api/workbook-xml:workbook:actions:edit-parameter-action:clear-optionLocalType".
                /// </summary>
                public IList<Workbook.ActionsLocalType.EditParameterActionLocalType.ClearOptionLocalType> ClearOption
                {
                    // Element list of ClearOptionLocalType wrappers for unqualified "clear-option"
                    // children, with the same null and reassignment handling as the other element
                    // lists.
                    get
                    {
                        if ((this._clearOptionElements == null))
                        {
                            this._clearOptionElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.EditParameterActionLocalType.ClearOptionLocalType>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("clear-option", ""));
                        }
                        return this._clearOptionElements;
                    }
                    set
                    {
                        if ((value == null))
                        {
                            if ((this._clearOptionElements != null))
                            {
                                this._clearOptionElements.Clear();
                                this._clearOptionElements = null;
                            }
                        }
                        else
                        {
                            if ((this._clearOptionElements == null))
                            {
                                this._clearOptionElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.EditParameterActionLocalType.ClearOptionLocalType>.Initialize((XTypedElement)(this), Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("clear-option", ""));
                            }
                            else
                            {
                                XTypedServices.SetList<Workbook.ActionsLocalType.EditParameterActionLocalType.ClearOptionLocalType>(this._clearOptionElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Property corresponding to content element with QName "params" and expected type "http://tableau.com/api/workbook-xml:workbook:actions:edit-parameter-action:paramsLocalType".
                /// </summary>
                public IList<Workbook.ActionsLocalType.EditParameterActionLocalType.ParamsLocalType> Params
                {
                    // Element list for "params" children, typed as this action's own
                    // ParamsLocalType. It is distinct from the edit-group action's ParamsLocalType
                    // above, even though both use the element name "params".
                    get
                    {
                        if ((this._paramsElements == null))
                        {
                            this._paramsElements = new Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.EditParameterActionLocalType.ParamsLocalType>(this, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, XName.Get("params", ""));
                        }
                        return this._paramsElements;
                    }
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
                                // First non-null assignment. From then on the list is refilled
                                // through SetList on the next line rather than replaced.
                                this._paramsElements = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedElementList<Workbook.ActionsLocalType.EditParameterActionLocalType.ParamsLocalType>.Initialize((XTypedElement)(this), Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance, value, XName.Get("params", ""));
                            }
                            else
                            {
                                XTypedServices.SetList<Workbook.ActionsLocalType.EditParameterActionLocalType.ParamsLocalType>(this._paramsElements, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Property corresponding to attribute with QName "caption" and XmlTypeCode "String".
                /// </summary>
                public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Caption
                {
                    // Exposes the "caption" attribute as a list typed as string with
                    // XmlTypeCode.String. The getter creates the list on first read and never
                    // returns null.
                    get
                    {
                        if ((this._captionAttributes == null))
                        {
                            this._captionAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("caption", ""), XmlTypeCode.String);
                        }
                        return this._captionAttributes;
                    }
                    set
                    {
                        // Setting null clears existing caption attributes through the bound list
                        // and drops it. If no list was created yet, nothing happens.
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
                                this._captionAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("caption", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._captionAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Property corresponding to attribute with QName "enabled" and XmlTypeCode "Boolean".
                /// </summary>
                public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?> Enabled
                {
                    // Exposes the "enabled" attribute as a list of nullable bools. Unlike Caption
                    // and Name, it is created with XmlTypeCode.Boolean, so the item type and the
                    // type code match.
                    get
                    {
                        if ((this._enabledAttributes == null))
                        {
                            this._enabledAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("enabled", ""), XmlTypeCode.Boolean);
                        }
                        return this._enabledAttributes;
                    }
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
                                // First non-null assignment of Enabled. The Boolean type code is
                                // repeated here so the list built by Initialize has the same type
                                // code as one built by the getter.
                                this._enabledAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("enabled", ""), XmlTypeCode.Boolean);
                            }
                            else
                            {
                                XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<bool?>>(this._enabledAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Property corresponding to attribute with QName "name" and XmlTypeCode "String".
                /// </summary>
                public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Name
                {
                    // Exposes the "name" attribute with the same rules as Caption: string items,
                    // XmlTypeCode.String, created lazily, cleared on null, refilled in place on
                    // later assignments.
                    get
                    {
                        if ((this._nameAttributes == null))
                        {
                            this._nameAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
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
                                this._nameAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._nameAttributes, value);
                            }
                        }
                    }
                }
                
                /// <summary>
                /// Returns the static map that lets the LinqToXsd services wrap each of the five
                /// child names as its typed class.
                /// </summary>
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
                        // The unqualified element name this class stands for. It has no namespace,
                        // like every child and attribute name in this document.
                        return XName.Get("edit-parameter-action", "");
                    }
                }
                
                /// <summary>
                /// Reports an element origin, the same value every class here returns.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                SchemaOrigin IXMetaData.TypeOrigin
                {
                    get
                    {
                        return SchemaOrigin.Element;
                    }
                }
                
                /// <summary>
                /// The same singleton used by the cast operator and by all five element lists.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                ILinqToXsdTypeManager IXMetaData.TypeManager
                {
                    get
                    {
                        return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                    }
                }
                
                /// <summary>
                /// Copies this action, with its children and attributes, into a new
                /// EditParameterActionLocalType through XTypedServices.CloneXTypedElement.
                /// </summary>
                public override XTypedElement Clone()
                {
                    return XTypedServices.CloneXTypedElement<Workbook.ActionsLocalType.EditParameterActionLocalType>(this);
                }
                
                /// <summary>
                /// Runs only from the static constructor. Each name may be added once, because
                /// Dictionary.Add throws on a duplicate key.
                /// </summary>
                private static void BuildElementDictionary()
                {
                    // "activation" maps to the shared ActionListActionActivationGActivation type,
                    // as "source" on the next line maps to ActionListActionSourceGSource.
                    localElementDictionary.Add(XName.Get("activation", ""), typeof(ActionListActionActivationGActivation));
                    localElementDictionary.Add(XName.Get("source", ""), typeof(ActionListActionSourceGSource));
                    // The last three entries map to classes nested in this action, so an
                    // "agg-type" here is wrapped as this action's own AggTypeLocalType.
                    localElementDictionary.Add(XName.Get("agg-type", ""), typeof(Workbook.ActionsLocalType.EditParameterActionLocalType.AggTypeLocalType));
                    localElementDictionary.Add(XName.Get("clear-option", ""), typeof(Workbook.ActionsLocalType.EditParameterActionLocalType.ClearOptionLocalType));
                    localElementDictionary.Add(XName.Get("params", ""), typeof(Workbook.ActionsLocalType.EditParameterActionLocalType.ParamsLocalType));
                }
                
                /// <summary>
                /// Returns the static five-item model, shared by all instances.
                /// </summary>
                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return contentModel;
                }
                
                /// <summary>
                /// Class corresponding to anonymous type "http://tableau.com/api/workbook-xml:workbook:actions:edit-parameter-action:agg-type".
                /// </summary>
                public class AggTypeLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// Backing list for the "type" attribute. It stays null until Type is first
                    /// read or given a non-null list.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
                    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        get
                        {
                            // The unqualified "agg-type" name, the same key under which the parent
                            // action's dictionary maps to this class.
                            return XName.Get("agg-type", "");
                        }
                    }
                    
                    /// <summary>
                    /// Allows (AggTypeLocalType)xe for an XElement xe, wrapping it through the
                    /// shared type manager.
                    /// </summary>
                    public static explicit operator ActionsLocalType.EditParameterActionLocalType.AggTypeLocalType(XElement xe)
                    {
                        return XTypedServices.ToXTypedElement<Workbook.ActionsLocalType.EditParameterActionLocalType.AggTypeLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                    }
                    
                    /// <summary>
                    /// Property corresponding to attribute with QName "type" and XmlTypeCode "String".
                    /// </summary>
                    public Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> Type
                    {
                        // Never returns null. It creates the "type" attribute list with
                        // XmlTypeCode.String on first read.
                        get
                        {
                            if ((this._typeAttributes == null))
                            {
                                this._typeAttributes = new Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, XName.Get("type", ""), XmlTypeCode.String);
                            }
                            return this._typeAttributes;
                        }
                        set
                        {
                            // Null clears and drops the list. The first non-null value builds the
                            // list through Initialize; later values are copied into the existing
                            // list.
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
                                    this._typeAttributes = Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("type", ""), XmlTypeCode.String);
                                }
                                else
                                {
                                    XTypedServices.SetList<Seldavex.PowerTools.Workbook.Physical.FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._typeAttributes, value);
                                }
                            }
                        }
                    }
                    
                    /// <summary>
                    /// Element origin, as for the other classes in this document.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        get
                        {
                            return SchemaOrigin.Element;
                        }
                    }
                    
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        get
                        {
                            return Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance;
                        }
                    }
                    
                    /// <summary>
                    /// Returns a separate AggTypeLocalType through
                    /// XTypedServices.CloneXTypedElement.
                    /// </summary>
                    public override XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement<Workbook.ActionsLocalType.EditParameterActionLocalType.AggTypeLocalType>(this);
                    }
                    
                    /// <summary>
                    /// The default content model, because this class declares no child elements,
                    /// only the "type" attribute.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        return ContentModelEntity.Default;
                    }
                }
                
                /// <summary>
                /// Class corresponding to anonymous type "http://tableau.com/api/workbook-xml:workbook:actions:edit-parameter-action:clear-option".
                /// </summary>
                public partial class ClearOptionLocalType : XTypedElement, IXMetaData
                {
                    /// <summary>
                    /// Backing list for a "type" attribute, declared like the other lazily created
                    /// attribute lists.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _typeAttributes;
                    
                    /// <summary>
                    /// Backing list for a "value" attribute, declared in the same way.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private Physical.FeatureFlag.XFeatureFlagTypedAttributeList<string> _valueAttributes;
                    
                    /// <summary>
                    /// Allows (ClearOptionLocalType)xe for an XElement xe, as for the other nested
                    /// classes.
                    /// </summary>
                    public static explicit operator ActionsLocalType.EditParameterActionLocalType.ClearOptionLocalType(XElement xe)
                    {
                        // Wraps the element through the shared type manager, the same one the
                        // parent's ClearOption list uses, so both resolve "clear-option" to this
                        // class.
                        return XTypedServices.ToXTypedElement<Workbook.ActionsLocalType.EditParameterActionLocalType.ClearOptionLocalType>(xe, Seldavex.PowerTools.Workbook.Physical.LinqToXsdTypeManager.Instance);
                    }
                }
            }
        }
    }
}
