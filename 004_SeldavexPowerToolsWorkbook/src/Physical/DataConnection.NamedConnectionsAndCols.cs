/*
 * Maps a "connection" XML element and two of its nested local elements, "named-connections" and
 * "cols", onto typed LINQ to XSD wrappers. Each attribute or repeated child is exposed through a
 * holder object. The holder is built from this element and an unqualified XML name the first time
 * the getter is read, or when a non-null value is first assigned. The explicit IXMetaData members
 * give the shared type manager each type's schema name, its child-name-to-type dictionary and its
 * content model; the nested types fill their static dictionary and model once, in a static
 * constructor. A named connection holds further DataConnection elements and picks its display
 * caption from its caption attribute, falling back to its name.
 */
using System.Diagnostics;
using System.Xml.Linq;
using System.Xml.Schema;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class DataConnection : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Holder for the userLanguage attribute in no namespace, typed as XmlTypeCode.String so
        /// its text is kept without conversion. The getter and setter below follow the pattern used
        /// by every attribute and child-list property in this file.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> UserLanguage
        {
            // The holder is built on first read and cached in the field, so this getter never
            // returns null and repeated reads return the same instance.
            get
            {
                if (_userLanguageAttributes == null)
                {
                    // The getter uses the plain constructor with no values; the setter's
                    // Initialize path is the one that seeds values.
                    _userLanguageAttributes =
                        new XFeatureFlagTypedAttributeList<string>(
                            this,
                            XName.Get("userLanguage", ""),
                            XmlTypeCode.String);
                }
                return _userLanguageAttributes;
            }
            set
            {
                // Assigning null discards the attribute holder; if nothing was ever read or
                // assigned the field is already null and the assignment does nothing.
                if (value == null)
                {
                    if (_userLanguageAttributes != null)
                    {
                        // The existing holder is cleared before the field is reset, so a reference
                        // obtained earlier from the getter is emptied as well, not left holding
                        // stale values. The next read then builds a fresh, empty holder.
                        _userLanguageAttributes.Clear();
                        _userLanguageAttributes = null;
                    }
                }
                else
                {
                    // The first non-null assignment builds the holder from the supplied values
                    // through Initialize, with the same owner, XML name and type code the getter
                    // would use.
                    if (_userLanguageAttributes == null)
                    {
                        _userLanguageAttributes =
                            XFeatureFlagTypedAttributeList<string>.Initialize(
                                this,
                                value,
                                XName.Get("userLanguage", ""),
                                XmlTypeCode.String);
                    }
                    else
                    {
                        // Later assignments go through SetList into the existing holder instead of
                        // replacing the field, so the instance stays the same and earlier
                        // references to it see the new contents.
                        XTypedServices.SetList(_userLanguageAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Holder for the username attribute, following the same lazy create, clear-on-null and
        /// replace-in-place rules as UserLanguage.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Username
        {
            get
            {
                if (_usernameAttributes == null)
                {
                    _usernameAttributes =
                        new XFeatureFlagTypedAttributeList<string>(
                            this,
                            XName.Get("username", ""),
                            XmlTypeCode.String);
                }
                return _usernameAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_usernameAttributes != null)
                    {
                        _usernameAttributes.Clear();
                        _usernameAttributes = null;
                    }
                }
                else
                {
                    if (_usernameAttributes == null)
                    {
                        _usernameAttributes =
                            XFeatureFlagTypedAttributeList<string>.Initialize(
                                this,
                                value,
                                XName.Get("username", ""),
                                XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_usernameAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The validate attribute is typed as Boolean and wrapped in a nullable-boolean holder. The
        /// "yes" and "no" strings are passed to the holder with the type code. The getter and
        /// Initialize pass the same pair, so a holder built by either path is set up the same way.
        /// </summary>
        public XFeatureFlagNullableBooleanAttributeList Validate
        {
            get
            {
                if (_validateAttributes == null)
                {
                    _validateAttributes =
                        new XFeatureFlagNullableBooleanAttributeList(
                            this,
                            XName.Get("validate", ""),
                            XmlTypeCode.Boolean,
                            "yes",
                            "no");
                }
                return _validateAttributes;
            }
            set
            {
                // As with the other properties, null clears and drops the holder; a later read
                // recreates it with the same "yes"/"no" pair.
                if (value == null)
                {
                    if (_validateAttributes != null)
                    {
                        _validateAttributes.Clear();
                        _validateAttributes = null;
                    }
                }
                else
                {
                    if (_validateAttributes == null)
                    {
                        _validateAttributes =
                            XFeatureFlagNullableBooleanAttributeList.Initialize(
                                this,
                                value,
                                XName.Get("validate", ""),
                                XmlTypeCode.Boolean,
                                "yes",
                                "no");
                    }
                    else
                    {
                        // Replaces the values of the existing nullable-boolean holder in place,
                        // keeping the instance callers may already hold.
                        XTypedServices.SetList(_validateAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Holder for the warehouse attribute, stored as plain string text under the same lazy
        /// create, clear-on-null and replace-in-place rules.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Warehouse
        {
            get
            {
                if (_warehouseAttributes == null)
                {
                    _warehouseAttributes =
                        new XFeatureFlagTypedAttributeList<string>(
                            this,
                            XName.Get("warehouse", ""),
                            XmlTypeCode.String);
                }
                return _warehouseAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_warehouseAttributes != null)
                    {
                        _warehouseAttributes.Clear();
                        _warehouseAttributes = null;
                    }
                }
                else
                {
                    if (_warehouseAttributes == null)
                    {
                        _warehouseAttributes =
                            XFeatureFlagTypedAttributeList<string>.Initialize(
                                this,
                                value,
                                XName.Get("warehouse", ""),
                                XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_warehouseAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The webdataconnector_refresh_enabled attribute is held with XmlTypeCode.String, not
        /// Boolean, so its text passes through without the "yes"/"no" setup that Validate gets. The
        /// underscored XML name must match the attribute exactly, because lookup goes through this
        /// XName.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> WebDataConnectorRefreshEnabled
        {
            get
            {
                if (_webDataConnectorRefreshEnabledAttributes == null)
                {
                    _webDataConnectorRefreshEnabledAttributes =
                        new XFeatureFlagTypedAttributeList<string>(
                            this,
                            XName.Get("webdataconnector_refresh_enabled", ""),
                            XmlTypeCode.String);
                }
                return _webDataConnectorRefreshEnabledAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_webDataConnectorRefreshEnabledAttributes != null)
                    {
                        _webDataConnectorRefreshEnabledAttributes.Clear();
                        _webDataConnectorRefreshEnabledAttributes = null;
                    }
                }
                else
                {
                    if (_webDataConnectorRefreshEnabledAttributes == null)
                    {
                        // The XML name here must be the same literal used in the getter. If the
                        // two differ, the two paths address different attributes.
                        _webDataConnectorRefreshEnabledAttributes =
                            XFeatureFlagTypedAttributeList<string>.Initialize(
                                this,
                                value,
                                XName.Get("webdataconnector_refresh_enabled", ""),
                                XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_webDataConnectorRefreshEnabledAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The workgroup-auth-mode attribute keeps its hyphenated XML name, passed to XName.Get
        /// verbatim with an empty namespace; its value is string text.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> WorkgroupAuthMode
        {
            get
            {
                if (_workgroupAuthModeAttributes == null)
                {
                    _workgroupAuthModeAttributes =
                        new XFeatureFlagTypedAttributeList<string>(
                            this,
                            XName.Get("workgroup-auth-mode", ""),
                            XmlTypeCode.String);
                }
                return _workgroupAuthModeAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_workgroupAuthModeAttributes != null)
                    {
                        _workgroupAuthModeAttributes.Clear();
                        _workgroupAuthModeAttributes = null;
                    }
                }
                else
                {
                    if (_workgroupAuthModeAttributes == null)
                    {
                        _workgroupAuthModeAttributes =
                            XFeatureFlagTypedAttributeList<string>.Initialize(
                                this,
                                value,
                                XName.Get("workgroup-auth-mode", ""),
                                XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_workgroupAuthModeAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Implemented explicitly, so the metadata is reachable only through IXMetaData, and hidden
        /// from debugger views. Returns the shared static dictionary from child element name to CLR
        /// type, filled by BuildElementDictionary.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }

        /// <summary>
        /// The unqualified "connection" name the type manager associates with this type. It is the
        /// same name NamedConnectionLocalType uses for its list of nested DataConnection children.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("connection", "");
            }
        }

        /// <summary>
        /// Reports the type as coming from a schema fragment, the origin every type in this file
        /// reports.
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
        /// All types here return the same LinqToXsdTypeManager.Instance, so wrappers built for
        /// their children resolve through one manager.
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
        /// Copies this element through the LINQ to XSD clone service with DataConnection as the
        /// type argument. The result is declared as XTypedElement, so callers cast it back.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<DataConnection>(this);
        }

        /// <summary>
        /// Registers each known child element name. An open IList&lt;&gt; marks a child name mapped
        /// to a list, while relation alone maps to the concrete DataConnectionRelation type.
        /// Dictionary.Add throws on a repeated key, so each name may be added only once.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("calculations", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("cols", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("connection-customization", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("metadata-records", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("named-connections", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("refresh", ""), typeof(System.Collections.Generic.IList<>));
            localElementDictionary.Add(XName.Get("relation", ""), typeof(DataConnectionRelation));
            localElementDictionary.Add(XName.Get("semistruct-schemas", ""), typeof(System.Collections.Generic.IList<>));
        }

        /// <summary>
        /// Returns the shared content model instead of building a new one on each call.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }

        /// <summary>
        /// Typed wrapper for the local named-connections element. Its only child content is the
        /// list of named-connection entries below.
        /// </summary>
        public class NamedConnectionsLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// Lazily built holder for the named-connection children; null until NamedConnection is
            /// first read or assigned.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<NamedConnectionLocalType> _namedConnectionElements;

            /// <summary>
            /// Static, so one dictionary is shared by every instance; the static constructor
            /// creates and fills it before first use.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;

            public NamedConnectionsLocalType()
                : base()
            {
            }

            /// <summary>
            /// The list of named-connection children. The getter never returns null, and assigning
            /// null clears and drops the holder, as for the attribute properties.
            /// </summary>
            public System.Collections.Generic.IList<NamedConnectionLocalType> NamedConnection
            {
                get
                {
                    if (_namedConnectionElements == null)
                    {
                        // Unlike attribute holders, element holders also take the type manager,
                        // and the type argument makes each named-connection child come back as
                        // NamedConnectionLocalType.
                        _namedConnectionElements = new XFeatureFlagTypedElementList<NamedConnectionLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("named-connection", ""));
                    }
                    return _namedConnectionElements;
                }
                set
                {
                    if (value == null)
                    {
                        if (_namedConnectionElements != null)
                        {
                            _namedConnectionElements.Clear();
                            _namedConnectionElements = null;
                        }
                    }
                    else
                    {
                        if (_namedConnectionElements == null)
                        {
                            // Seeds a new holder with the assigned entries under the
                            // named-connection name, using the same manager and name as the
                            // getter.
                            _namedConnectionElements = XFeatureFlagTypedElementList<NamedConnectionLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("named-connection", ""));
                        }
                        else
                        {
                            XTypedServices.SetList(_namedConnectionElements, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Allows (NamedConnectionsLocalType)someXElement, wrapping an existing XElement
            /// through the shared type manager.
            /// </summary>
            public static explicit operator NamedConnectionsLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<NamedConnectionsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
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
                    // The schema name matches the "named-connections" key DataConnection registers
                    // for this child.
                    return XName.Get("named-connections", "");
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
                // Clones with this nested type as the type argument, so the copy is a
                // NamedConnectionsLocalType.
                return XTypedServices.CloneXTypedElement<NamedConnectionsLocalType>(this);
            }

            private static void BuildElementDictionary()
            {
                // Maps named-connection straight to the concrete NamedConnectionLocalType, where
                // DataConnection maps its repeated children to open IList<>.
                localElementDictionary.Add(XName.Get("named-connection", ""), typeof(NamedConnectionLocalType));
            }

            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }

            /// <summary>
            /// Runs once, before first use of the type. The dictionary has to be created before
            /// BuildElementDictionary calls Add on it, or the type initializer would fail on a null
            /// field. The content model then lists named-connection as its only unordered item,
            /// with the flag set to true, as ColsLocalType does for map.
            /// </summary>
            static NamedConnectionsLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("named-connection", ""), true)});
            }

            /// <summary>
            /// One named-connection entry: caption and name attributes plus a nested list of
            /// DataConnection elements, so connection elements can appear inside other connections.
            /// </summary>
            public class NamedConnectionLocalType : XTypedElement, IXMetaData
            {
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedElementList<DataConnection> _connectionElements;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _captionAttributes;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _nameAttributes;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private static ContentModelEntity contentModel;

                /// <summary>
                /// Prefers the caption and reads the name only when Caption's DefaultNonEmptyValue
                /// gives null or an empty string. For caption "" and name "Sales" the check fails
                /// and "Sales" is returned; for caption "Q1" the name is never read. When both are
                /// empty, the result is whatever the name gives, which may itself be empty.
                /// </summary>
                internal string GetDisplayCaption()
                {
                    string caption = Caption.DefaultNonEmptyValue();
                    if (!string.IsNullOrEmpty(caption))
                    {
                        return caption;
                    }
                    return Name.DefaultNonEmptyValue();
                }

                internal void SetDisplayCaption(string newCaption)
                {
                    // A null caption skips the check and goes straight to Caption. A non-null
                    // caption must contain a visible character: "" or "   " throws
                    // ArgumentException before any attribute is touched, while " Q1 " passes
                    // unchanged.
                    if (newCaption != null && !StringExtensions.ContainsVisibleCharacters(newCaption))
                        throw new System.ArgumentException("Caption must contain visible characters.", nameof(newCaption));
                    // Reading Caption builds the holder if needed, so this call works even when no
                    // caption attribute has been read yet.
                    Caption.SetAllOrCreateSingle(newCaption);
                }


                public NamedConnectionLocalType()
                    : base()
                {
                }

                /// <summary>
                /// Nested DataConnection children stored under the element name "connection"; the
                /// getter never returns null.
                /// </summary>
                public System.Collections.Generic.IList<DataConnection> Connection
                {
                    get
                    {
                        if (_connectionElements == null)
                        {
                            _connectionElements = new XFeatureFlagTypedElementList<DataConnection>(this, LinqToXsdTypeManager.Instance, XName.Get("connection", ""));
                        }
                        return _connectionElements;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_connectionElements != null)
                            {
                                _connectionElements.Clear();
                                _connectionElements = null;
                            }
                        }
                        else
                        {
                            if (_connectionElements == null)
                            {
                                // The first assignment seeds the holder with the given
                                // connections; later ones replace its contents through SetList.
                                _connectionElements = XFeatureFlagTypedElementList<DataConnection>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("connection", ""));
                            }
                            else
                            {
                                XTypedServices.SetList(_connectionElements, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Holder for the caption attribute, read by GetDisplayCaption and written by
                /// SetDisplayCaption.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Caption
                {
                    get
                    {
                        if (_captionAttributes == null)
                        {
                            _captionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("caption", ""), XmlTypeCode.String);
                        }
                        return _captionAttributes;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_captionAttributes != null)
                            {
                                // Clearing drops every caption value, so GetDisplayCaption then
                                // falls back to the name.
                                _captionAttributes.Clear();
                                _captionAttributes = null;
                            }
                        }
                        else
                        {
                            if (_captionAttributes == null)
                            {
                                _captionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("caption", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                XTypedServices.SetList(_captionAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Holder for the name attribute; GetDisplayCaption reads it when the caption is
                /// empty.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Name
                {
                    get
                    {
                        if (_nameAttributes == null)
                        {
                            _nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
                        }
                        return _nameAttributes;
                    }
                    set
                    {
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
                                _nameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                XTypedServices.SetList(_nameAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Wraps an existing XElement as a NamedConnectionLocalType through the shared type
                /// manager.
                /// </summary>
                public static explicit operator NamedConnectionLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<NamedConnectionLocalType>(xe, LinqToXsdTypeManager.Instance);
                }

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                System.Collections.Generic.Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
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
                        // Unqualified "named-connection", the same name the parent's
                        // NamedConnection list is built with.
                        return XName.Get("named-connection", "");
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
                    // Clones with this nested type as the type argument, so the copy keeps its
                    // nested connections under the same wrapper type.
                    return XTypedServices.CloneXTypedElement<NamedConnectionLocalType>(this);
                }

                private static void BuildElementDictionary()
                {
                    // Here the connection child maps to open IList<>, as DataConnection maps its
                    // own repeated children.
                    localElementDictionary.Add(XName.Get("connection", ""), typeof(System.Collections.Generic.IList<>));
                }

                ContentModelEntity IXMetaData.GetContentModel()
                {
                    return contentModel;
                }

                /// <summary>
                /// Same order as in the parent type: create the dictionary, fill it, then build the
                /// content model. Here the single connection item is passed false where the
                /// named-connection and map items pass true.
                /// </summary>
                static NamedConnectionLocalType()
                {
                    localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                    BuildElementDictionary();
                    contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                                new UnorderedSequenceItemContentModelEntity(XName.Get("connection", ""), false)});
                }
            }
        }

        public partial class ColsLocalType : XTypedElement, IXMetaData
        {
            /// <summary>
            /// Lazily built holder for the map children, the only content this cols wrapper
            /// declares.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<MapLocalType> _mapElements;

            /// <summary>
            /// Shared dictionary for the cols element; its static constructor fills it once, with a
            /// single map entry.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;

            public ColsLocalType()
                : base()
            {
            }

            /// <summary>
            /// The list of map children under the element name "map"; null clears and drops the
            /// holder, and other values replace its contents.
            /// </summary>
            public System.Collections.Generic.IList<MapLocalType> Map
            {
                get
                {
                    if (_mapElements == null)
                    {
                        _mapElements = new XFeatureFlagTypedElementList<MapLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("map", ""));
                    }
                    return _mapElements;
                }
                set
                {
                    if (value == null)
                    {
                        if (_mapElements != null)
                        {
                            _mapElements.Clear();
                            _mapElements = null;
                        }
                    }
                    else
                    {
                        if (_mapElements == null)
                        {
                            // Seeds a new holder with the assigned maps; the manager materialises
                            // each child as MapLocalType.
                            _mapElements = XFeatureFlagTypedElementList<MapLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("map", ""));
                        }
                        else
                        {
                            XTypedServices.SetList(_mapElements, value);
                        }
                    }
                }
            }

            /// <summary>
            /// Allows (ColsLocalType)someXElement through the shared type manager.
            /// </summary>
            public static explicit operator ColsLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<ColsLocalType>(xe, LinqToXsdTypeManager.Instance);
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            System.Collections.Generic.Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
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
                    // The schema name matches the "cols" key DataConnection registers for this
                    // child.
                    return XName.Get("cols", "");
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
                // Clones with this nested type as the type argument, so the copy is a
                // ColsLocalType.
                return XTypedServices.CloneXTypedElement<ColsLocalType>(this);
            }

            private static void BuildElementDictionary()
            {
                // Maps map to the concrete MapLocalType, the same way named-connection maps to its
                // own wrapper.
                localElementDictionary.Add(XName.Get("map", ""), typeof(MapLocalType));
            }

            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }

            /// <summary>
            /// The dictionary is created before BuildElementDictionary adds to it; the content
            /// model then lists map as its single unordered item, with the flag set to true.
            /// </summary>
            static ColsLocalType()
            {
                localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[] {
                            new UnorderedSequenceItemContentModelEntity(XName.Get("map", ""), true)});
            }

            public partial class MapLocalType : XTypedElement, IXMetaData
            {
                /// <summary>
                /// Lazily built holder for the key attribute of a map entry.
                /// </summary>
                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _keyAttributes;

                [DebuggerBrowsable(DebuggerBrowsableState.Never)]
                private XFeatureFlagTypedAttributeList<string> _valueAttributes;

                public MapLocalType()
                    : base()
                {
                }

                /// <summary>
                /// String holder for the key attribute, following the same lazy create,
                /// clear-on-null and replace-in-place rules as the other attribute properties.
                /// </summary>
                public XFeatureFlagTypedAttributeList<string> Key
                {
                    get
                    {
                        if (_keyAttributes == null)
                        {
                            _keyAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("key", ""), XmlTypeCode.String);
                        }
                        return _keyAttributes;
                    }
                    set
                    {
                        if (value == null)
                        {
                            if (_keyAttributes != null)
                            {
                                _keyAttributes.Clear();
                                _keyAttributes = null;
                            }
                        }
                        else
                        {
                            if (_keyAttributes == null)
                            {
                                // The first non-null assignment seeds the holder through
                                // Initialize with the same name and type code the getter uses.
                                _keyAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("key", ""), XmlTypeCode.String);
                            }
                            else
                            {
                                XTypedServices.SetList(_keyAttributes, value);
                            }
                        }
                    }
                }

                /// <summary>
                /// Allows (MapLocalType)someXElement through the shared type manager.
                /// </summary>
                public static explicit operator MapLocalType(XElement xe)
                {
                    return XTypedServices.ToXTypedElement<MapLocalType>(xe, LinqToXsdTypeManager.Instance);
                }
            }
        }
    }
}
