/*
 * Provides typed wrappers for a referenced extension's manifest element and its
 * dashboard-extension child, so code can read and edit that XML through lists instead of raw
 * XElement calls. Each of the ten child-element properties and the two attribute properties
 * creates a list on first use, binds it to this element and an unqualified XML name, and caches it
 * in a private field that a null assignment resets. The element dictionary and an unordered
 * content model are static, so they are built once per type and shared by all instances. Each new
 * instance registers a fixed index for each child name in its constructor. The IXMetaData members
 * expose the static state, the schema name and the shared LinqToXsdTypeManager, while Clone and
 * the explicit XElement conversion delegate to XTypedServices.
 */
using System;
using System.Xml.XPath;
using System.Xml.Serialization;
using global::Xml.Schema.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Diagnostics;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Collections;
using Seldavex.PowerTools.Workbook;
using Seldavex.PowerTools.Workbook.Physical;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class Workbook
    {
        public partial class ReferencedExtensionsLocalType
        {
            public partial class ReferencedExtensionLocalType
            {
                public partial class ManifestLocalType
                {
                    /// <summary>
                    /// Returns a copy made by XTypedServices, typed as ManifestLocalType so a
                    /// caller can cast the XTypedElement result back to the concrete nested type.
                    /// </summary>
                    public override XTypedElement Clone()
                    {
                        return XTypedServices.CloneXTypedElement<ManifestLocalType>(this);
                    }

                    /// <summary>
                    /// Adds to the shared static dictionary with Dictionary.Add, which throws
                    /// ArgumentException on a repeated key, so a second run over the same
                    /// dictionary would fail on the first name.
                    /// </summary>
                    private static void BuildElementDictionary()
                    {
                        // Both child names map to their element classes, so code that reads
                        // LocalElementsDictionary for this type gets the typed child classes.
                        localElementDictionary.Add(XName.Get("dashboard-extension", ""), typeof(DashboardExtensionLocalType));
                        localElementDictionary.Add(XName.Get("resources", ""), typeof(ResourcesLocalType));
                    }

                    /// <summary>
                    /// Explicit IXMetaData implementation, so it is reachable only through the
                    /// interface; it returns the shared static model rather than a per-instance
                    /// object.
                    /// </summary>
                    ContentModelEntity IXMetaData.GetContentModel()
                    {
                        return contentModel;
                    }

                    public partial class DashboardExtensionLocalType : XTypedElement, IXMetaData
                    {
                        /// <summary>
                        /// Cached list for default-locale children. It stays null until the
                        /// DefaultLocale getter or a non-null assignment creates it, and it goes
                        /// back to null when DefaultLocale is set to null. The nine element-list
                        /// fields below follow the same pattern for their own names.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedElementList<DefaultLocaleLocalType> _defaultLocaleElements;

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedElementList<LocalizedTextCT> _nameElements;

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedElementList<LocalizedTextCT> _descriptionElements;

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedElementList<AuthorLocalType> _authorElements;

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedElementList<MinApiVersionLocalType> _minApiVersionElements;

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedElementList<SourceLocationLocalType> _sourceLocationElements;

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedElementList<IconLocalType> _iconElements;

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedElementList<PermissionsLocalType> _permissionsElements;

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedElementList<ContextMenuLocalType> _contextMenuElements;

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedElementList<LayoutLocalType> _layoutElements;

                        /// <summary>
                        /// These two fields hold attribute lists rather than element lists:
                        /// extension-version and id are kept as typed string attributes, with the
                        /// same create-on-first-use and reset-on-null handling as the element
                        /// fields above.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<string> _extensionVersionAttributes;

                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private XFeatureFlagTypedAttributeList<string> _idAttributes;

                        /// <summary>
                        /// Static, so one map is shared by every instance; it is created in the
                        /// static constructor and returned as is through
                        /// IXMetaData.LocalElementsDictionary.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private static Dictionary<XName, Type> localElementDictionary;

                        /// <summary>
                        /// Shared content model, assigned once in the static constructor; nothing
                        /// else in this class writes it.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        private static ContentModelEntity contentModel;

                        /// <summary>
                        /// Wraps an existing XElement as this type through the shared type manager,
                        /// so a parsed dashboard-extension element is read by casting, as in
                        /// (DashboardExtensionLocalType)element, rather than by calling a
                        /// constructor.
                        /// </summary>
                        public static explicit operator DashboardExtensionLocalType(XElement xe)
                        {
                            return XTypedServices.ToXTypedElement<DashboardExtensionLocalType>(xe, LinqToXsdTypeManager.Instance);
                        }

                        /// <summary>
                        /// Runs once per type before first use. The dictionary is allocated before
                        /// BuildElementDictionary is called, so it is never null while that call
                        /// runs or when IXMetaData.LocalElementsDictionary reads it later.
                        /// </summary>
                        static DashboardExtensionLocalType()
                        {
                            localElementDictionary = new Dictionary<XName, Type>();
                            BuildElementDictionary();
                            // Ten entries, one per child-element property and in the same order as
                            // the indexes the instance constructor registers; every entry passes
                            // false as its second argument. A new child element needs an entry
                            // here as well as a property and an index.
                            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[]
                            {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("default-locale", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("name", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("description", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("author", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("min-api-version", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("source-location", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("icon", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("permissions", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("context-menu", ""), false),
                                new UnorderedSequenceItemContentModelEntity(XName.Get("layout", ""), false)
                            });
                        }

                        /// <summary>
                        /// Registers indexes 0 through 9 for the ten child names on every new
                        /// instance, in the order the content model lists them. For example, icon
                        /// gets 6 and layout gets 9, so both rank after default-locale at 0.
                        /// Keeping this numbering contiguous and in step with the static content
                        /// model keeps the two views of the children consistent.
                        /// </summary>
                        public DashboardExtensionLocalType()
                        {
                            RegisterChildElementOrder(XName.Get("default-locale", ""), 0);
                            RegisterChildElementOrder(XName.Get("name", ""), 1);
                            RegisterChildElementOrder(XName.Get("description", ""), 2);
                            RegisterChildElementOrder(XName.Get("author", ""), 3);
                            RegisterChildElementOrder(XName.Get("min-api-version", ""), 4);
                            RegisterChildElementOrder(XName.Get("source-location", ""), 5);
                            RegisterChildElementOrder(XName.Get("icon", ""), 6);
                            RegisterChildElementOrder(XName.Get("permissions", ""), 7);
                            RegisterChildElementOrder(XName.Get("context-menu", ""), 8);
                            RegisterChildElementOrder(XName.Get("layout", ""), 9);
                        }

                        /// <summary>
                        /// Exposes the default-locale children as a live typed list. The getter and
                        /// setter below set the pattern that every other list property in this
                        /// class repeats with its own field, element type and XML name.
                        /// </summary>
                        public IList<DefaultLocaleLocalType> DefaultLocale
                        {
                            get
                            {
                                // The getter never returns null. The first read binds a new list
                                // to this element and the default-locale name, and later reads
                                // return that same cached object.
                                if (_defaultLocaleElements == null)
                                {
                                    _defaultLocaleElements = new XFeatureFlagTypedElementList<DefaultLocaleLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("default-locale", ""));
                                }
                                return _defaultLocaleElements;
                            }
                            set
                            {
                                // A null assignment clears the cached list before dropping it. A
                                // caller still holding the old list therefore sees it emptied, and
                                // the next get builds a fresh, empty list.
                                if (value == null)
                                {
                                    if (_defaultLocaleElements != null)
                                    {
                                        _defaultLocaleElements.Clear();
                                        _defaultLocaleElements = null;
                                    }
                                }
                                else if (_defaultLocaleElements == null)
                                {
                                    // No list exists yet, so Initialize builds one bound to this
                                    // element and fills it from value in a single step.
                                    _defaultLocaleElements = XFeatureFlagTypedElementList<DefaultLocaleLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("default-locale", ""));
                                }
                                else
                                {
                                    // A list already exists, so SetList refills it from value. The
                                    // field is not reassigned, so a caller holding the result of
                                    // an earlier get keeps a reference to the list now in use.
                                    XTypedServices.SetList<DefaultLocaleLocalType>(_defaultLocaleElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Same pattern as DefaultLocale, over name children typed as
                        /// LocalizedTextCT. Description below uses the same element type but binds
                        /// to the description name, so the two lists are kept apart by XML name,
                        /// not by type.
                        /// </summary>
                        public IList<LocalizedTextCT> Name
                        {
                            get
                            {
                                if (_nameElements == null)
                                {
                                    _nameElements = new XFeatureFlagTypedElementList<LocalizedTextCT>(this, LinqToXsdTypeManager.Instance, XName.Get("name", ""));
                                }
                                return _nameElements;
                            }
                            set
                            {
                                if (value == null)
                                {
                                    if (_nameElements != null)
                                    {
                                        // Clear runs on the list that is about to be dropped, so
                                        // it empties the list every earlier Name reader still
                                        // holds.
                                        _nameElements.Clear();
                                        _nameElements = null;
                                    }
                                }
                                else if (_nameElements == null)
                                {
                                    _nameElements = XFeatureFlagTypedElementList<LocalizedTextCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("name", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList<LocalizedTextCT>(_nameElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Same pattern as Name. An item added to Description is bound to the
                        /// description name, even though its type is the same LocalizedTextCT.
                        /// </summary>
                        public IList<LocalizedTextCT> Description
                        {
                            get
                            {
                                if (_descriptionElements == null)
                                {
                                    _descriptionElements = new XFeatureFlagTypedElementList<LocalizedTextCT>(this, LinqToXsdTypeManager.Instance, XName.Get("description", ""));
                                }
                                return _descriptionElements;
                            }
                            set
                            {
                                if (value == null)
                                {
                                    if (_descriptionElements != null)
                                    {
                                        _descriptionElements.Clear();
                                        _descriptionElements = null;
                                    }
                                }
                                else if (_descriptionElements == null)
                                {
                                    _descriptionElements = XFeatureFlagTypedElementList<LocalizedTextCT>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("description", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList<LocalizedTextCT>(_descriptionElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Same pattern for author children. Setting Author to null before it was
                        /// ever read does nothing, because the field is still null; a later
                        /// non-null assignment then goes through Initialize rather than SetList.
                        /// </summary>
                        public IList<AuthorLocalType> Author
                        {
                            get
                            {
                                if (_authorElements == null)
                                {
                                    _authorElements = new XFeatureFlagTypedElementList<AuthorLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("author", ""));
                                }
                                return _authorElements;
                            }
                            set
                            {
                                if (value == null)
                                {
                                    if (_authorElements != null)
                                    {
                                        _authorElements.Clear();
                                        _authorElements = null;
                                    }
                                }
                                else if (_authorElements == null)
                                {
                                    _authorElements = XFeatureFlagTypedElementList<AuthorLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("author", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList<AuthorLocalType>(_authorElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Same pattern for min-api-version children, typed as
                        /// MinApiVersionLocalType and registered at index 4.
                        /// </summary>
                        public IList<MinApiVersionLocalType> MinApiVersion
                        {
                            get
                            {
                                if (_minApiVersionElements == null)
                                {
                                    _minApiVersionElements = new XFeatureFlagTypedElementList<MinApiVersionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("min-api-version", ""));
                                }
                                return _minApiVersionElements;
                            }
                            set
                            {
                                if (value == null)
                                {
                                    if (_minApiVersionElements != null)
                                    {
                                        _minApiVersionElements.Clear();
                                        _minApiVersionElements = null;
                                    }
                                }
                                else if (_minApiVersionElements == null)
                                {
                                    _minApiVersionElements = XFeatureFlagTypedElementList<MinApiVersionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("min-api-version", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList<MinApiVersionLocalType>(_minApiVersionElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Same pattern for source-location children, registered at index 5.
                        /// Reading the property only creates the cached wrapper and adds no items.
                        /// </summary>
                        public IList<SourceLocationLocalType> SourceLocation
                        {
                            get
                            {
                                if (_sourceLocationElements == null)
                                {
                                    _sourceLocationElements = new XFeatureFlagTypedElementList<SourceLocationLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("source-location", ""));
                                }
                                return _sourceLocationElements;
                            }
                            set
                            {
                                if (value == null)
                                {
                                    if (_sourceLocationElements != null)
                                    {
                                        _sourceLocationElements.Clear();
                                        _sourceLocationElements = null;
                                    }
                                }
                                else if (_sourceLocationElements == null)
                                {
                                    _sourceLocationElements = XFeatureFlagTypedElementList<SourceLocationLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("source-location", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList<SourceLocationLocalType>(_sourceLocationElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Same pattern for icon children, registered at index 6.
                        /// </summary>
                        public IList<IconLocalType> Icon
                        {
                            get
                            {
                                if (_iconElements == null)
                                {
                                    _iconElements = new XFeatureFlagTypedElementList<IconLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("icon", ""));
                                }
                                return _iconElements;
                            }
                            set
                            {
                                if (value == null)
                                {
                                    if (_iconElements != null)
                                    {
                                        _iconElements.Clear();
                                        _iconElements = null;
                                    }
                                }
                                else if (_iconElements == null)
                                {
                                    _iconElements = XFeatureFlagTypedElementList<IconLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("icon", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList<IconLocalType>(_iconElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Same pattern for permissions children, registered at index 7.
                        /// </summary>
                        public IList<PermissionsLocalType> Permissions
                        {
                            get
                            {
                                if (_permissionsElements == null)
                                {
                                    _permissionsElements = new XFeatureFlagTypedElementList<PermissionsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("permissions", ""));
                                }
                                return _permissionsElements;
                            }
                            set
                            {
                                if (value == null)
                                {
                                    if (_permissionsElements != null)
                                    {
                                        _permissionsElements.Clear();
                                        _permissionsElements = null;
                                    }
                                }
                                else if (_permissionsElements == null)
                                {
                                    _permissionsElements = XFeatureFlagTypedElementList<PermissionsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("permissions", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList<PermissionsLocalType>(_permissionsElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Same pattern for context-menu children, registered at index 8.
                        /// </summary>
                        public IList<ContextMenuLocalType> ContextMenu
                        {
                            get
                            {
                                if (_contextMenuElements == null)
                                {
                                    _contextMenuElements = new XFeatureFlagTypedElementList<ContextMenuLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("context-menu", ""));
                                }
                                return _contextMenuElements;
                            }
                            set
                            {
                                if (value == null)
                                {
                                    if (_contextMenuElements != null)
                                    {
                                        _contextMenuElements.Clear();
                                        _contextMenuElements = null;
                                    }
                                }
                                else if (_contextMenuElements == null)
                                {
                                    _contextMenuElements = XFeatureFlagTypedElementList<ContextMenuLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("context-menu", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList<ContextMenuLocalType>(_contextMenuElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Same pattern for layout children. Layout has the highest registered
                        /// index, 9, and is the last entry in the content model.
                        /// </summary>
                        public IList<LayoutLocalType> Layout
                        {
                            get
                            {
                                if (_layoutElements == null)
                                {
                                    _layoutElements = new XFeatureFlagTypedElementList<LayoutLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("layout", ""));
                                }
                                return _layoutElements;
                            }
                            set
                            {
                                if (value == null)
                                {
                                    if (_layoutElements != null)
                                    {
                                        _layoutElements.Clear();
                                        _layoutElements = null;
                                    }
                                }
                                else if (_layoutElements == null)
                                {
                                    _layoutElements = XFeatureFlagTypedElementList<LayoutLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("layout", ""));
                                }
                                else
                                {
                                    XTypedServices.SetList<LayoutLocalType>(_layoutElements, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Unlike the element properties, this exposes the concrete
                        /// XFeatureFlagTypedAttributeList type rather than IList. It binds to the
                        /// extension-version attribute name with XmlTypeCode.String, so the values
                        /// are handled as schema strings.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<string> ExtensionVersion
                        {
                            get
                            {
                                if (_extensionVersionAttributes == null)
                                {
                                    _extensionVersionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("extension-version", ""), XmlTypeCode.String);
                                }
                                return _extensionVersionAttributes;
                            }
                            set
                            {
                                // The null case matches the element properties: the cached
                                // attribute list is cleared and then dropped, and the next get
                                // builds a new one.
                                if (value == null)
                                {
                                    if (_extensionVersionAttributes != null)
                                    {
                                        _extensionVersionAttributes.Clear();
                                        _extensionVersionAttributes = null;
                                    }
                                }
                                else if (_extensionVersionAttributes == null)
                                {
                                    // Attribute lists are initialized without the type manager,
                                    // because the name and XmlTypeCode.String are enough to
                                    // describe a string attribute.
                                    _extensionVersionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("extension-version", ""), XmlTypeCode.String);
                                }
                                else
                                {
                                    // SetList is instantiated over
                                    // XFeatureFlagTypedAttribute<string>, the item type this list
                                    // holds, not over string.
                                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_extensionVersionAttributes, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Same handling as ExtensionVersion, bound to the id attribute name and
                        /// typed as a string.
                        /// </summary>
                        public XFeatureFlagTypedAttributeList<string> Id
                        {
                            get
                            {
                                if (_idAttributes == null)
                                {
                                    _idAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("id", ""), XmlTypeCode.String);
                                }
                                return _idAttributes;
                            }
                            set
                            {
                                if (value == null)
                                {
                                    if (_idAttributes != null)
                                    {
                                        _idAttributes.Clear();
                                        _idAttributes = null;
                                    }
                                }
                                else if (_idAttributes == null)
                                {
                                    // Initialize receives the same id name and type code as the
                                    // getter, so a list created here matches the one a get would
                                    // have built.
                                    _idAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("id", ""), XmlTypeCode.String);
                                }
                                else
                                {
                                    // Refills the existing id list in place, so earlier readers of
                                    // Id keep a reference to the list in use.
                                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_idAttributes, value);
                                }
                            }
                        }

                        /// <summary>
                        /// Returns the shared static dictionary itself, not a copy, so anything
                        /// added through it is seen by every instance.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
                        {
                            get { return localElementDictionary; }
                        }

                        /// <summary>
                        /// Names the element this type stands for: dashboard-extension with an
                        /// empty namespace, matching the unqualified names used for all children
                        /// and attributes here.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        XName IXMetaData.SchemaName
                        {
                            get { return XName.Get("dashboard-extension", ""); }
                        }

                        /// <summary>
                        /// Reports an element origin, because this is the local type of the
                        /// dashboard-extension element rather than a named schema type.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        SchemaOrigin IXMetaData.TypeOrigin
                        {
                            get { return SchemaOrigin.Element; }
                        }

                        /// <summary>
                        /// Returns the same singleton type manager that the conversion operator and
                        /// every element list in this class use.
                        /// </summary>
                        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                        ILinqToXsdTypeManager IXMetaData.TypeManager
                        {
                            get { return LinqToXsdTypeManager.Instance; }
                        }

                        /// <summary>
                        /// Returns a copy made by XTypedServices, typed as
                        /// DashboardExtensionLocalType. Its cached list fields start null and are
                        /// rebuilt on first access.
                        /// </summary>
                        public override XTypedElement Clone()
                        {
                            return XTypedServices.CloneXTypedElement<DashboardExtensionLocalType>(this);
                        }
                    }
                }
            }
        }
    }
}
