/*
 * Maps the link, command and navigation-action parts of a workbook XML document onto typed
 * LinqToXsd wrapper classes nested inside Workbook. Each class stands over an XElement. An
 * explicit conversion operator types an existing element through the shared LinqToXsdTypeManager,
 * and the IXMetaData members report the element's unqualified schema name, its origin and its
 * content model. Child elements and attributes are reached through XFeatureFlag typed lists. Each
 * list is created lazily, bound to the owning element and an XML name, and is reset, initialised
 * or refilled by its setter. Static constructors fill each class's child-name-to-type dictionary
 * and build its content model before instances read them, and instance constructors register the
 * order indices of child elements.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Xml.Linq;
    using System.Xml.XPath;
    using System.Xml.Schema;
    using global::Xml.Schema.Linq;
    using Physical;
    using FeatureFlag;
    
    /// <summary />
    public partial class Workbook
    {
        /// <summary />
        public partial class ActionsLocalType
        {
            /// <summary />
            public partial class ActionLocalType
            {
                /// <summary />
                public partial class LinkLocalType
                {
                    /// <summary />
                    public class UrlActionTypeLocalType : XTypedElement, IXMetaData
                    {
                        /// <summary>
                        /// Defines an explicit conversion of a <see cref="XElement"/> to <see cref="Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTypeLocalType"/>.
                        /// </summary>
                        /// <param name="xe">The <see cref="XElement"/> instance.</param>
                        /// <returns>An instance of <see cref="Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTypeLocalType"/>.</returns>
                        public static explicit operator UrlActionTypeLocalType(XElement xe)
                        {
                            // Gets the typed view of xe from XTypedServices, passing the same
                            // LinqToXsdTypeManager.Instance that this class reports as its
                            // TypeManager.
                            return XTypedServices.ToXTypedElement<UrlActionTypeLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        /// <summary />
                        public UrlActionTypeLocalType()
                        {
                        }

                        /// <summary>
                        /// Gets or sets the value of the element in the appropriate CLR type.
                        /// </summary>
                        public System.String TypedValue
                        {
                            get
                            {
                                // Untyped is the XElement behind this wrapper, so a wrapper with
                                // no element yields null instead of an empty string.
                                XElement xe = Untyped;
                                // The element text goes through ChangeType of the built-in
                                // xs:string datatype and is then cast to string; for example,
                                // element text abc reads back as abc.
                                return (xe == null) ? null : (System.String)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(System.String));
                            }
                            set
                            {
                                // Writes through SetValue with the same xs:string datatype the
                                // getter reads with, which keeps the read and write paths on one
                                // schema type.
                                SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                            }
                        }

                        /// <summary>
                        /// Returns a typed copy of this child element.
                        /// </summary>
                        /// <remarks>
                        /// This method is the polymorphic implementation of the Clone() method.
                        /// </remarks>
                        /// <returns>
                        /// A new child typed element which is a deep equal copy of this instance.
                        /// </returns>
                        public override XTypedElement Clone()
                        {
                            // The declared return type is XTypedElement, so callers cast the
                            // result back to UrlActionTypeLocalType before they can use
                            // TypedValue.
                            return XTypedServices.CloneXTypedElement(this);
                        }
                        #region IXMetaData Members

                        /// <summary>
                        /// The name is url-action-type in no namespace, because XName.Get is given
                        /// an empty namespace string. It is the same key that
                        /// LinkLocalType.BuildElementDictionary maps to this class.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            get { return XName.Get("url-action-type", ""); }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin
                        {
                            // Element marks this class as modelling an element declaration rather
                            // than a named schema type.
                            get { return SchemaOrigin.Element; }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager
                        {
                            // Each IXMetaData.TypeManager shown in this file returns this same
                            // singleton, the one that the explicit conversions also hand to
                            // XTypedServices.
                            get { return LinqToXsdTypeManager.Instance; }
                        }

                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            // This class exposes text only, through TypedValue, and has no child
                            // element lists, so it returns the default content model and does not
                            // keep a static one the way LinkLocalType and CommandLocalType do.
                            return ContentModelEntity.Default;
                        }
                        #endregion
                    }

                    /// <summary />
                    public class UrlActionTargetLocalType : XTypedElement, IXMetaData
                    {
                        /// <summary>
                        /// Defines an explicit conversion of a <see cref="XElement"/> to <see cref="Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTargetLocalType"/>.
                        /// </summary>
                        /// <param name="xe">The <see cref="XElement"/> instance.</param>
                        /// <returns>An instance of <see cref="Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTargetLocalType"/>.</returns>
                        public static explicit operator UrlActionTargetLocalType(XElement xe)
                        {
                            // Same conversion path as UrlActionTypeLocalType, through
                            // XTypedServices and the shared type manager, producing the
                            // url-action-target wrapper.
                            return XTypedServices.ToXTypedElement<UrlActionTargetLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        /// <summary />
                        public UrlActionTargetLocalType()
                        {
                        }

                        /// <summary>
                        /// Gets or sets the value of the element in the appropriate CLR type.
                        /// </summary>
                        public System.String TypedValue
                        {
                            get
                            {
                                // With no underlying element the getter returns null, so callers
                                // must tell an absent element apart from an empty one.
                                XElement xe = Untyped;
                                // Converted with the built-in xs:string datatype exactly like
                                // UrlActionTypeLocalType.TypedValue; text xyz reads as xyz.
                                return (xe == null) ? null : (System.String)XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype.ChangeType(xe.Value, typeof(System.String));
                            }
                            set
                            {
                                // Uses the same xs:string datatype as the getter, so reads and
                                // writes stay symmetric.
                                SetValue(value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
                            }
                        }

                        /// <summary>
                        /// Returns a typed copy of this child element.
                        /// </summary>
                        /// <remarks>
                        /// This method is the polymorphic implementation of the Clone() method.
                        /// </remarks>
                        /// <returns>
                        /// A new child typed element which is a deep equal copy of this instance.
                        /// </returns>
                        public override XTypedElement Clone()
                        {
                            // Returns XTypedElement, so callers cast the result to
                            // UrlActionTargetLocalType.
                            return XTypedServices.CloneXTypedElement(this);
                        }
                        #region IXMetaData Members

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            // url-action-target in no namespace; this must stay equal to the key
                            // LinkLocalType registers for this class, or lookups by that name
                            // would not find this type.
                            get { return XName.Get("url-action-target", ""); }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin
                        {
                            // Reported as an element origin, like every IXMetaData.TypeOrigin
                            // shown in this file.
                            get { return SchemaOrigin.Element; }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager
                        {
                            // Shared singleton type manager, the one also passed by this class's
                            // explicit conversion.
                            get { return LinqToXsdTypeManager.Instance; }
                        }

                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            // A text-only leaf with no child element lists, so the default content
                            // model is enough.
                            return ContentModelEntity.Default;
                        }
                        #endregion
                    }

                    /// <summary>
                    /// XML attribute enumeration wrapper.
                    /// </summary>
                    public XFeatureFlagTypedAttributeList<System.Boolean?> UrlEscape
                    {
                        // url-escape is exposed as a typed attribute list of nullable booleans,
                        // bound to this element with the xs:boolean type code.
                        get
                        {
                            // Built on first read and cached, so later reads return the same list
                            // object until the setter replaces or drops it.
                            if (_urlEscapeAttributes == null)
                            {
                                _urlEscapeAttributes = new XFeatureFlagTypedAttributeList<System.Boolean?>(this, XName.Get("url-escape", ""), XmlTypeCode.Boolean);
                            }
                            return _urlEscapeAttributes;
                        }
                        set
                        {
                            // Assigning null tears the list down: the existing list is cleared and
                            // the cached reference dropped, and the next read builds a fresh
                            // wrapper.
                            if (value == null)
                            {
                                if (_urlEscapeAttributes != null)
                                {
                                    // Clear has to run before the field is nulled, because the
                                    // field is the only handle this class keeps on the old list.
                                    _urlEscapeAttributes.Clear();
                                    _urlEscapeAttributes = null;
                                }
                            }
                            else
                            {
                                // With no cached list yet, Initialize builds one bound to this
                                // element and url-escape, seeded from value.
                                if (_urlEscapeAttributes == null)
                                {
                                    _urlEscapeAttributes = XFeatureFlagTypedAttributeList<System.Boolean?>.Initialize(this, value, XName.Get("url-escape", ""), XmlTypeCode.Boolean);
                                }
                                else
                                {
                                    // An existing list is refilled through SetList rather than
                                    // swapped out, so a list obtained earlier from the getter is
                                    // still the same object as the field.
                                    XTypedServices.SetList(_urlEscapeAttributes, value);
                                }
                            }
                        }
                    }

                    #region IXMetaData Members

                    /// <summary>
                    /// Returns the class-wide static map that BuildElementDictionary fills; it is
                    /// shared by every LinkLocalType instance, not held per instance.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                    {
                        get { return localElementDictionary; }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        // The link element in no namespace, since XName.Get is given an empty
                        // namespace string.
                        get { return XName.Get("link", ""); }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        // Element origin, matching the nested url-action-type and
                        // url-action-target classes.
                        get { return SchemaOrigin.Element; }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        // The same singleton type manager that the child classes report.
                        get { return LinqToXsdTypeManager.Instance; }
                    }

                    /// <summary>
                    /// Returns a typed copy of this child element.
                    /// </summary>
                    /// <remarks>
                    /// This method is the polymorphic implementation of the Clone() method.
                    /// </remarks>
                    /// <returns>
                    /// A new child typed element which is a deep equal copy of this instance.
                    /// </returns>
                    public override XTypedElement Clone()
                    {
                        // Returns XTypedElement, so callers cast back to LinkLocalType to reach
                        // UrlEscape.
                        return XTypedServices.CloneXTypedElement(this);
                    }

                    /// <summary>
                    /// Runs against the static localElementDictionary, which must already exist.
                    /// Dictionary.Add throws ArgumentException on a duplicate key, so filling the
                    /// same map a second time would fail on its first entry.
                    /// </summary>
                    private static void BuildElementDictionary()
                    {
                        // Both url-action-type and url-action-target are registered as their
                        // nested element types, so the type manager knows which typed class
                        // each child maps to.
                        localElementDictionary.Add(XName.Get("url-action-type", ""), typeof(Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTypeLocalType));
                        localElementDictionary.Add(XName.Get("url-action-target", ""), typeof(Workbook.ActionsLocalType.ActionLocalType.LinkLocalType.UrlActionTargetLocalType));
                    }

                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        // Returns the class-wide contentModel field, so all LinkLocalType
                        // instances share one content model object.
                        return contentModel;
                    }

                    #endregion
                }

                /// <summary />
                public class CommandLocalType : XTypedElement, IXMetaData
                {
                    /// <summary />
                    public class ParamLocalType : XTypedElement, IXMetaData
                    {
                        /// <summary>
                        /// Cached wrapper for the name attribute; it stays null until Name is first
                        /// read or assigned.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<System.String> _nameAttributes;

                        /// <summary>
                        /// Cached wrapper for the value attribute; it is created lazily by Value
                        /// and dropped again when null is assigned.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<System.String> _valueAttributes;

                        /// <summary>
                        /// Defines an explicit conversion of a <see cref="XElement"/> to <see cref="Workbook.ActionsLocalType.ActionLocalType.CommandLocalType.ParamLocalType"/>.
                        /// </summary>
                        /// <param name="xe">The <see cref="XElement"/> instance.</param>
                        /// <returns>An instance of <see cref="Workbook.ActionsLocalType.ActionLocalType.CommandLocalType.ParamLocalType"/>.</returns>
                        public static explicit operator ParamLocalType(XElement xe)
                        {
                            // Types a param XElement through XTypedServices with the shared type
                            // manager.
                            return XTypedServices.ToXTypedElement<ParamLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        /// <summary />
                        public ParamLocalType()
                        {
                        }

                        /// <summary />
                        public XFeatureFlagTypedAttributeList<System.String> Name
                        {
                            get
                            {
                                // The first read binds a new string attribute list to this element
                                // under the name name; later reads reuse it.
                                if (_nameAttributes == null)
                                {
                                    _nameAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("name", ""), XmlTypeCode.String);
                                }
                                return _nameAttributes;
                            }
                            set
                            {
                                // Null clears the current list and forgets it; if nothing was
                                // cached yet, assigning null does nothing.
                                if (value == null)
                                {
                                    if (_nameAttributes != null)
                                    {
                                        _nameAttributes.Clear();
                                        _nameAttributes = null;
                                    }
                                }
                                else
                                {
                                    if (_nameAttributes == null)
                                    {
                                        // Initialize seeds a new list from value, bound to this
                                        // element with the xs:string type code.
                                        _nameAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                                    }
                                    else
                                    {
                                        // Refills the cached list in place, so references already
                                        // held by callers keep pointing at the same list as the
                                        // field.
                                        XTypedServices.SetList(_nameAttributes, value);
                                    }
                                }
                            }
                        }

                        /// <summary />
                        public XFeatureFlagTypedAttributeList<System.String> Value
                        {
                            get
                            {
                                // Lazily creates the value attribute list on first read, typed as
                                // xs:string.
                                if (_valueAttributes == null)
                                {
                                    _valueAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("value", ""), XmlTypeCode.String);
                                }
                                return _valueAttributes;
                            }
                            set
                            {
                                // Assigning null clears the cached list before dropping it; a
                                // later read starts a new wrapper.
                                if (value == null)
                                {
                                    if (_valueAttributes != null)
                                    {
                                        _valueAttributes.Clear();
                                        _valueAttributes = null;
                                    }
                                }
                                else
                                {
                                    if (_valueAttributes == null)
                                    {
                                        // No list yet: build one from value through Initialize for
                                        // the value attribute.
                                        _valueAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.String);
                                    }
                                    else
                                    {
                                        // A list already exists, so SetList reloads its contents
                                        // and keeps the same list object.
                                        XTypedServices.SetList(_valueAttributes, value);
                                    }
                                }
                            }
                        }
                        #region IXMetaData Members

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            // The param name in no namespace; it matches the key
                            // CommandLocalType.BuildElementDictionary maps to this class.
                            get { return XName.Get("param", ""); }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin
                        {
                            // Element origin, as with the other nested types here.
                            get { return SchemaOrigin.Element; }
                        }

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager
                        {
                            // Same shared type manager as the parent CommandLocalType.
                            get { return LinqToXsdTypeManager.Instance; }
                        }

                        /// <summary>
                        /// Returns a typed copy of this child element.
                        /// </summary>
                        /// <remarks>
                        /// This method is the polymorphic implementation of the Clone() method.
                        /// </remarks>
                        /// <returns>
                        /// A new child typed element which is a deep equal copy of this instance.
                        /// </returns>
                        public override XTypedElement Clone()
                        {
                            // Returns XTypedElement; cast to ParamLocalType to reach Name and
                            // Value.
                            return XTypedServices.CloneXTypedElement(this);
                        }

                        ContentModelEntity IXMetaData.GetContentModel()
                        {
                            // ParamLocalType has no child element lists, only the name and value
                            // attributes, so the default content model is used.
                            return ContentModelEntity.Default;
                        }
                        #endregion
                    }

                    /// <summary>
                    /// Cached typed list over this element's param children; it is null until Param
                    /// is first read or assigned.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedElementList<Workbook.ActionsLocalType.ActionLocalType.CommandLocalType.ParamLocalType> _paramElements;

                    /// <summary>
                    /// Cached wrapper for the command attribute, created lazily by Command.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private XFeatureFlagTypedAttributeList<System.String> _commandAttributes;

                    /// <summary>
                    /// Defines an explicit conversion of a <see cref="XElement"/> to <see cref="Workbook.ActionsLocalType.ActionLocalType.CommandLocalType"/>.
                    /// </summary>
                    /// <param name="xe">The <see cref="XElement"/> instance.</param>
                    /// <returns>An instance of <see cref="Workbook.ActionsLocalType.ActionLocalType.CommandLocalType"/>.</returns>
                    public static explicit operator CommandLocalType(XElement xe)
                    {
                        // Types a command XElement through XTypedServices and the shared type
                        // manager.
                        return XTypedServices.ToXTypedElement<CommandLocalType>(xe, LinqToXsdTypeManager.Instance);
                    }

                    /// <summary>
                    /// The static constructor runs once before the class is first used, so the
                    /// dictionary and content model exist before any instance or IXMetaData call
                    /// reads them.
                    /// </summary>
                    static CommandLocalType()
                    {
                        // The dictionary must be created before BuildElementDictionary adds to it;
                        // with the order reversed, Add would be called on null and throw
                        // NullReferenceException.
                        localElementDictionary = new Dictionary<XName, Type>();
                        BuildElementDictionary();
                        // The content model lists a single unordered-sequence item, param, and
                        // passes true for it, whereas NavActionLocalType passes false for each of
                        // its three items.
                        contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(XName.Get("param", ""), true) });
                    }

                    /// <summary />
                    public CommandLocalType()
                    {
                        // Registers param at index 0, the only child name of this element and the
                        // single item of the content model.
                        RegisterChildElementOrder(XName.Get("param", ""), 0);
                    }

                    /// <summary />
                    public IList<Workbook.ActionsLocalType.ActionLocalType.CommandLocalType.ParamLocalType> Param
                    {
                        get
                        {
                            if (_paramElements == null)
                            {
                                // Bound to this element by the name param and resolved through the
                                // shared type manager, with ParamLocalType as the item type.
                                _paramElements = new XFeatureFlagTypedElementList<Workbook.ActionsLocalType.ActionLocalType.CommandLocalType.ParamLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("param", ""));
                            }
                            return _paramElements;
                        }
                        set
                        {
                            // Null clears the existing param list and drops the cache; assigning
                            // null when nothing was cached is a no-op.
                            if (value == null)
                            {
                                if (_paramElements != null)
                                {
                                    _paramElements.Clear();
                                    _paramElements = null;
                                }
                            }
                            else
                            {
                                if (_paramElements == null)
                                {
                                    // With no list cached, Initialize creates one for param and
                                    // loads it from value.
                                    _paramElements = XFeatureFlagTypedElementList<Workbook.ActionsLocalType.ActionLocalType.CommandLocalType.ParamLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("param", ""));
                                }
                                else
                                {
                                    // Otherwise the cached list is refilled through SetList, so
                                    // the field keeps the same object.
                                    XTypedServices.SetList(_paramElements, value);
                                }
                            }
                        }
                    }

                    /// <summary />
                    public XFeatureFlagTypedAttributeList<System.String> Command
                    {
                        get
                        {
                            if (_commandAttributes == null)
                            {
                                // On first read, a string attribute list is created for command on
                                // this element and then cached.
                                _commandAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("command", ""), XmlTypeCode.String);
                            }
                            return _commandAttributes;
                        }
                        set
                        {
                            if (value == null)
                            {
                                // Clearing happens only when a list was cached; otherwise
                                // assigning null leaves the element alone.
                                if (_commandAttributes != null)
                                {
                                    _commandAttributes.Clear();
                                    _commandAttributes = null;
                                }
                            }
                            else
                            {
                                if (_commandAttributes == null)
                                {
                                    // Initialize builds the command list from value when none is
                                    // cached yet.
                                    _commandAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("command", ""), XmlTypeCode.String);
                                }
                                else
                                {
                                    // Reuses the cached list and replaces its contents through
                                    // SetList.
                                    XTypedServices.SetList(_commandAttributes, value);
                                }
                            }
                        }
                    }

                    #region IXMetaData Members

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                    {
                        // Returns the static map built in the static constructor, shared by all
                        // CommandLocalType instances.
                        get { return localElementDictionary; }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    XName IXMetaData.SchemaName
                    {
                        // The command element in no namespace.
                        get { return XName.Get("command", ""); }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    SchemaOrigin IXMetaData.TypeOrigin
                    {
                        // Element origin, like the other IXMetaData.TypeOrigin members in this
                        // file.
                        get { return SchemaOrigin.Element; }
                    }

                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    ILinqToXsdTypeManager IXMetaData.TypeManager
                    {
                        // Shared type manager, the same one the explicit conversion and the Param
                        // list use.
                        get { return LinqToXsdTypeManager.Instance; }
                    }

                    /// <summary>
                    /// Returns a typed copy of this child element.
                    /// </summary>
                    /// <remarks>
                    /// This method is the polymorphic implementation of the Clone() method.
                    /// </remarks>
                    /// <returns>
                    /// A new child typed element which is a deep equal copy of this instance.
                    /// </returns>
                    public override XTypedElement Clone()
                    {
                        // Returns XTypedElement; cast to CommandLocalType to use Param and
                        // Command.
                        return XTypedServices.CloneXTypedElement(this);
                    }

                    /// <summary>
                    /// One map per class, filled once by the static constructor and exposed through
                    /// IXMetaData.LocalElementsDictionary.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static Dictionary<XName, Type> localElementDictionary;

                    /// <summary>
                    /// Called only from the static constructor, after the map is created; running
                    /// it twice would throw on the duplicate param key.
                    /// </summary>
                    private static void BuildElementDictionary()
                    {
                        // Maps param to ParamLocalType, the same name ParamLocalType reports as
                        // its SchemaName.
                        localElementDictionary.Add(XName.Get("param", ""), typeof(Workbook.ActionsLocalType.ActionLocalType.CommandLocalType.ParamLocalType));
                    }

                    /// <summary>
                    /// Built once in the static constructor and returned unchanged by
                    /// GetContentModel.
                    /// </summary>
                    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                    private static ContentModelEntity contentModel;

                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        // Every instance receives the same static content model object.
                        return contentModel;
                    }

                    #endregion
                }
            }

            /// <summary />
            public partial class NavActionLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// Cached list over activation children, typed as
                /// ActionListActionActivationGActivation; it stays null until Activation is first
                /// used.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<ActionListActionActivationGActivation> _activationElements;

                /// <summary>
                /// Cached list over source children, created lazily by Source.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<ActionListActionSourceGSource> _sourceElements;

                /// <summary>
                /// Cached list over params children, typed with the nested ParamsLocalType.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<Workbook.ActionsLocalType.NavActionLocalType.ParamsLocalType> _paramsElements;

                /// <summary>
                /// Cached wrapper for the caption attribute, as an xs:string list.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<System.String> _captionAttributes;

                /// <summary>
                /// Cached wrapper for the enabled attribute, as nullable booleans under the
                /// xs:boolean type code.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<System.Boolean?> _enabledAttributes;

                /// <summary>
                /// Cached wrapper for the name attribute of a navigation action.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<System.String> _nameAttributes;

                /// <summary>
                /// Class-wide map from child element name to typed class, created and filled by the
                /// static constructor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static Dictionary<XName, Type> localElementDictionary;

                /// <summary>
                /// Class-wide content model, built once by the static constructor.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;

                /// <summary>
                /// Defines an explicit conversion of a <see cref="XElement"/> to <see cref="Workbook.ActionsLocalType.NavActionLocalType"/>.
                /// </summary>
                /// <param name="xe">The <see cref="XElement"/> instance.</param>
                /// <returns>An instance of <see cref="Workbook.ActionsLocalType.NavActionLocalType"/>.</returns>
                public static explicit operator NavActionLocalType(XElement xe)
                {
                    // Types a navigation-action XElement through XTypedServices and the shared
                    // type manager.
                    return XTypedServices.ToXTypedElement<NavActionLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                /// <summary>
                /// Runs once before first use, so the map and content model are ready before any
                /// instance reads them.
                /// </summary>
                static NavActionLocalType()
                {
                    // Must come before BuildElementDictionary, which adds entries to this map and
                    // would otherwise dereference null.
                    localElementDictionary = new Dictionary<XName, Type>();
                    BuildElementDictionary();
                    // Three unordered-sequence items, activation, source and params, each created
                    // with false, in the same order as the indices the instance constructor
                    // registers.
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] { new UnorderedSequenceItemContentModelEntity(XName.Get("activation", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("source", ""), false), new UnorderedSequenceItemContentModelEntity(XName.Get("params", ""), false) });
                }

                /// <summary />
                public NavActionLocalType()
                {
                    // Child order indices follow the content-model order: activation 0, source 1,
                    // params 2.
                    RegisterChildElementOrder(XName.Get("activation", ""), 0);
                    RegisterChildElementOrder(XName.Get("source", ""), 1);
                    RegisterChildElementOrder(XName.Get("params", ""), 2);
                }

                /// <summary />
                public IList<ActionListActionActivationGActivation> Activation
                {
                    get
                    {
                        // The activation list is built on first read, bound to this element and
                        // the shared type manager, and cached after that.
                        if (_activationElements == null)
                        {
                            _activationElements = new XFeatureFlagTypedElementList<ActionListActionActivationGActivation>(this, LinqToXsdTypeManager.Instance, XName.Get("activation", ""));
                        }
                        return _activationElements;
                    }
                    set
                    {
                        // Null clears any cached activation list and forgets it, so the next read
                        // creates a new wrapper.
                        if (value == null)
                        {
                            if (_activationElements != null)
                            {
                                _activationElements.Clear();
                                _activationElements = null;
                            }
                        }
                        else
                        {
                            if (_activationElements == null)
                            {
                                // With no list cached, Initialize creates the activation list and
                                // loads it from value.
                                _activationElements = XFeatureFlagTypedElementList<ActionListActionActivationGActivation>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("activation", ""));
                            }
                            else
                            {
                                // A cached list is refilled in place, so earlier references from
                                // the getter still match the field.
                                XTypedServices.SetList(_activationElements, value);
                            }
                        }
                    }
                }

                /// <summary />
                public IList<ActionListActionSourceGSource> Source
                {
                    get
                    {
                        if (_sourceElements == null)
                        {
                            // Creates the source list on first read under the name source.
                            _sourceElements = new XFeatureFlagTypedElementList<ActionListActionSourceGSource>(this, LinqToXsdTypeManager.Instance, XName.Get("source", ""));
                        }
                        return _sourceElements;
                    }
                    set
                    {
                        // Null clears and drops the source list; when nothing is cached, this does
                        // nothing.
                        if (value == null)
                        {
                            if (_sourceElements != null)
                            {
                                _sourceElements.Clear();
                                _sourceElements = null;
                            }
                        }
                        else
                        {
                            if (_sourceElements == null)
                            {
                                // Initialize builds the source list from value when none exists
                                // yet.
                                _sourceElements = XFeatureFlagTypedElementList<ActionListActionSourceGSource>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("source", ""));
                            }
                            else
                            {
                                // Otherwise SetList reloads the existing source list, keeping the
                                // same object.
                                XTypedServices.SetList(_sourceElements, value);
                            }
                        }
                    }
                }

                /// <summary />
                public IList<Workbook.ActionsLocalType.NavActionLocalType.ParamsLocalType> Params
                {
                    get
                    {
                        if (_paramsElements == null)
                        {
                            // Creates the params list on first read, typed with the nested
                            // ParamsLocalType.
                            _paramsElements = new XFeatureFlagTypedElementList<Workbook.ActionsLocalType.NavActionLocalType.ParamsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("params", ""));
                        }
                        return _paramsElements;
                    }
                    set
                    {
                        // Null clears the params list before the cache is dropped, since the field
                        // is the only handle on it.
                        if (value == null)
                        {
                            if (_paramsElements != null)
                            {
                                _paramsElements.Clear();
                                _paramsElements = null;
                            }
                        }
                        else
                        {
                            if (_paramsElements == null)
                            {
                                // No cached list: Initialize builds one for params from value.
                                _paramsElements = XFeatureFlagTypedElementList<Workbook.ActionsLocalType.NavActionLocalType.ParamsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("params", ""));
                            }
                            else
                            {
                                // Existing list: contents replaced through SetList, object kept.
                                XTypedServices.SetList(_paramsElements, value);
                            }
                        }
                    }
                }

                /// <summary />
                public XFeatureFlagTypedAttributeList<System.String> Caption
                {
                    get
                    {
                        if (_captionAttributes == null)
                        {
                            // First read binds a string attribute list to caption on this element.
                            _captionAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("caption", ""), XmlTypeCode.String);
                        }
                        return _captionAttributes;
                    }
                    set
                    {
                        // Null clears the caption list and forgets it; the next read builds a new
                        // one.
                        if (value == null)
                        {
                            if (_captionAttributes != null)
                            {
                                _captionAttributes.Clear();
                                _captionAttributes = null;
                            }
                        }
                        else
                        {
                            if (_captionAttributes == null)
                            {
                                // Initialize seeds the caption list from value when none is
                                // cached.
                                _captionAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("caption", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                // The cached caption list is refilled in place rather than
                                // replaced.
                                XTypedServices.SetList(_captionAttributes, value);
                            }
                        }
                    }
                }

                /// <summary />
                public XFeatureFlagTypedAttributeList<System.Boolean?> Enabled
                {
                    get
                    {
                        if (_enabledAttributes == null)
                        {
                            // First read creates the enabled list as nullable booleans under
                            // XmlTypeCode.Boolean, the same pairing UrlEscape uses.
                            _enabledAttributes = new XFeatureFlagTypedAttributeList<System.Boolean?>(this, XName.Get("enabled", ""), XmlTypeCode.Boolean);
                        }
                        return _enabledAttributes;
                    }
                    set
                    {
                        // Null clears the enabled list and drops the cache, and does nothing if no
                        // list was ever built.
                        if (value == null)
                        {
                            if (_enabledAttributes != null)
                            {
                                _enabledAttributes.Clear();
                                _enabledAttributes = null;
                            }
                        }
                        else
                        {
                            if (_enabledAttributes == null)
                            {
                                // Initialize builds the enabled list from value, typed with
                                // xs:boolean.
                                _enabledAttributes = XFeatureFlagTypedAttributeList<System.Boolean?>.Initialize(this, value, XName.Get("enabled", ""), XmlTypeCode.Boolean);
                            }
                            else
                            {
                                // An existing enabled list is refilled through SetList, keeping
                                // the same object as the field.
                                XTypedServices.SetList(_enabledAttributes, value);
                            }
                        }
                    }
                }
            }
        }
    }
}
