/*
 * Typed LinqToXsd wrappers over two small XML fragments. One is a "dashboard" element holding
 * "zone" children, and each zone holds "formatted-text" children. The other is a "datasource"
 * element holding "column" children that carry "alias", "name" and "value" attributes. A wrapper
 * is either created empty or built over an existing XElement through its explicit cast, and it
 * exposes children and attributes through lists that are created on first read and cached in
 * private fields. Per-type static data (a map from child name to wrapper type, plus a content
 * model) is filled in a static constructor and handed to LinqToXsd through explicit IXMetaData
 * members, and all types share LinqToXsdTypeManager.Instance.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Linq;

using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// Wraps a "dashboard" element. Its only mapped child is "zone", read as ZoneLocalType, and its
    /// "name" attribute is exposed as a list of strings.
    /// </summary>
    public class OneDeltaDashboard: XTypedElement, IXMetaData
    {
        #region Constructors
        /// <summary>
        /// Builds the typed view of an existing XElement through the shared type manager, the same
        /// manager that later resolves child names to wrapper types.
        /// </summary>
        public static explicit operator OneDeltaDashboard(XElement xe)
        {
            return XTypedServices.ToXTypedElement<OneDeltaDashboard>(xe, (ILinqToXsdTypeManager) LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Runs once per type before first use. The dictionary must exist before
        /// BuildElementDictionary adds to it, or that call would throw NullReferenceException. The
        /// content model names zone as the only child.
        /// </summary>
        static OneDeltaDashboard()
        {
            localElementDictionary = new Dictionary<XName, Type>();
            BuildElementDictionary();
            contentModel = new UnorderedSequenceContentModelEntity(
                  new UnorderedSequenceItemContentModelEntity(XName.Get("zone", ""), true));
        }

        /// <summary>
        /// Records index 0 for zone, the only child name in this type's order table.
        /// </summary>
        public OneDeltaDashboard()
        {
            RegisterChildElementOrder(XName.Get("zone", ""), 0);
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// The getter never returns null: the first read builds a list bound to this element and
        /// the "zone" name, and later reads return that cached list. Assigning null clears the
        /// current list and drops the cache, so the next read starts from a fresh, empty list.
        /// </summary>
        public IList<ZoneLocalType> Zone
        {
            get
            {
                if (_zoneElements == null)
                    _zoneElements = new XFeatureFlagTypedElementList<ZoneLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("zone", ""));
                return _zoneElements;
            }
            set
            {
                if (value == null)
                {
                    // Nothing to clear when the list was never read or set.
                    if (_zoneElements != null)
                    {
                        _zoneElements.Clear();
                        _zoneElements = null;
                    }
                }
                else
                {
                    // The first non-null assignment goes through Initialize, so the list is
                    // created already holding value's items. Later assignments keep the bound list
                    // and swap its contents through XTypedServices.SetList.
                    if (_zoneElements == null)
                        _zoneElements =
                            XFeatureFlagTypedElementList<ZoneLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("zone", ""));
                    else
                        XTypedServices.SetList(_zoneElements, value);
                }
            }
        }

        /// <summary>
        /// Same lazy, cached pattern as Zone, for the "name" attribute typed as XmlTypeCode.String.
        /// The property's type is the list wrapper itself, so callers read and write the attribute
        /// through it rather than through a plain string.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Name
        {
            get
            {
                if (_nameAttributes == null)
                    _nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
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
                        _nameAttributes =
                            XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                    else
                        XTypedServices.SetList(_nameAttributes, value);
                }
            }
        }
        #endregion

        #region Protected Properties

         /// <summary>
         /// Hands LinqToXsd the static map filled in the static constructor; through it a "zone"
         /// child is materialised as OneDeltaDashboard.ZoneLocalType.
         /// </summary>
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }

        #endregion

        #region Public Methods
         /// <summary>
         /// The element name this wrapper matches is "dashboard" with no namespace, not the class
         /// name.
         /// </summary>
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("dashboard", "");
            }
        }
        
        /// <summary>
        /// Reports SchemaOrigin.Fragment, the same origin every wrapper in this file reports.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get { return SchemaOrigin.Fragment;}
        }

        /// <summary>
        /// Returns the same LinqToXsdTypeManager.Instance used by the cast operator and the list
        /// constructors, so lookups stay consistent.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get { return LinqToXsdTypeManager.Instance; }
        }
        #endregion
        /// <summary>
        /// Delegates copying to XTypedServices. The result is typed as XTypedElement, so callers
        /// cast it back to OneDeltaDashboard.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement(this);
        }

        #region Fields

        /// <summary>
        /// Null until Zone is first read or set, and reset to null whenever Zone is assigned null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ZoneLocalType> _zoneElements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _nameAttributes;
        /// <summary>
        /// Static and shared by all instances; written only by the static constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        #endregion
        #region Private Methods
        /// <summary>
        /// Holds one entry. A second Add with the same name would throw ArgumentException, so each
        /// child name can appear only once.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("zone", ""), typeof(OneDeltaDashboard.ZoneLocalType));
        }

        /// <summary>
        /// Returns the model built once in the static constructor rather than building one per
        /// call.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
        #endregion
         #region Nested Types

        /// <summary>
        /// Wraps a "zone" element inside a dashboard, holding "formatted-text" children and an "id"
        /// attribute. As a nested class it has its own static map and content model, separate from
        /// OneDeltaDashboard's.
        /// </summary>
        public class ZoneLocalType: XTypedElement, IXMetaData
        {
            #region Constructors
            public static explicit operator ZoneLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<ZoneLocalType>(xe, (ILinqToXsdTypeManager) LinqToXsdTypeManager.Instance);
            }

            /// <summary>
            /// Same ordering rule as the outer static constructor: create the dictionary, then fill
            /// it. The content model entry for formatted-text passes false where the dashboard's
            /// zone entry passes true.
            /// </summary>
            static ZoneLocalType()
            {
                localElementDictionary = new Dictionary<XName, Type>();
                BuildElementDictionary();
                contentModel = new UnorderedSequenceContentModelEntity(
                      new UnorderedSequenceItemContentModelEntity(XName.Get("formatted-text", ""), false));
            }

            /// <summary>
            /// Index 0 for formatted-text, the only child name this type orders.
            /// </summary>
            public ZoneLocalType()
            {
                RegisterChildElementOrder(XName.Get("formatted-text", ""), 0);
            }
            #endregion
            #region Public Properties

            /// <summary>
            /// Items are FormattedText wrappers, resolved through the map built in
            /// BuildElementDictionary. The lazy cache and null-assignment rules are the same as for
            /// the dashboard's Zone list.
            /// </summary>
            public IList<FormattedText> FormattedText
            {
                get
                {
                    if (_formattedTextElements == null)
                        _formattedTextElements = new XFeatureFlagTypedElementList<FormattedText>(this, LinqToXsdTypeManager.Instance, XName.Get("formatted-text", ""));
                    return _formattedTextElements;
                }
                set
                {
                    if (value == null)
                    {
                        if (_formattedTextElements != null)
                        {
                            _formattedTextElements.Clear();
                            _formattedTextElements = null;
                        }
                    }
                    else
                    {
                        // The first assignment creates the list prefilled from value; later ones
                        // reuse the cached list.
                        if (_formattedTextElements == null)
                            _formattedTextElements =
                                XFeatureFlagTypedElementList<FormattedText>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("formatted-text", ""));
                        else
                            XTypedServices.SetList(_formattedTextElements, value);
                    }
                }
            }

            /// <summary>
            /// Declared with XmlTypeCode.Int (xs:int), unlike the string-typed attributes elsewhere
            /// in this file, so the list is typed as int. Assigning null clears the current list
            /// and drops the cache.
            /// </summary>
            public XFeatureFlagTypedAttributeList<int> Id
            {
                get
                {
                    if (_idAttributes == null)
                        _idAttributes = new XFeatureFlagTypedAttributeList<int>(this, XName.Get("id", ""), XmlTypeCode.Int);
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
                    else
                    {
                        if (_idAttributes == null)
                            _idAttributes =
                                XFeatureFlagTypedAttributeList<int>.Initialize(this, value, XName.Get("id", ""), XmlTypeCode.Int);
                        else
                            XTypedServices.SetList(_idAttributes, value);
                    }
                }
            }
            #endregion

            #region Protected Properties

             /// <summary>
             /// Exposes this nested type's own map, which holds only the formatted-text entry.
             /// </summary>
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
            {
                get
                {
                    return localElementDictionary;
                }
            }

            #endregion

            #region Public Methods
             /// <summary>
             /// Matches "zone" with no namespace, the same name the dashboard's map and order table
             /// use for this child.
             /// </summary>
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             XName IXMetaData.SchemaName
            {
                get
                {
                    return XName.Get("zone", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get { return SchemaOrigin.Fragment;}
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get { return LinqToXsdTypeManager.Instance; }
            }
            #endregion
            /// <summary>
            /// Copies through XTypedServices just as the outer class does; the caller casts the
            /// result back to ZoneLocalType.
            /// </summary>
            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement(this);
            }

            #region Fields

            /// <summary>
            /// Cached formatted-text list, null until first use or after Zone's FormattedText is
            /// assigned null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedElementList<FormattedText> _formattedTextElements;
            /// <summary>
            /// Cached id attribute list; same null and reset rules as the element list above.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<int> _idAttributes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static Dictionary<XName, Type> localElementDictionary;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private static ContentModelEntity contentModel;
            #endregion
            #region Private Methods
            /// <summary>
            /// Maps "formatted-text" to FormattedText. Called only from the static constructor,
            /// after the dictionary exists.
            /// </summary>
            private static void BuildElementDictionary()
            {
                localElementDictionary.Add(XName.Get("formatted-text", ""), typeof(FormattedText));
            }

            /// <summary>
            /// Returns the model built once in this type's static constructor.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return contentModel;
            }
            #endregion
        }
        #endregion
    }
    /// <summary>
    /// Wraps a "datasource" element. It is built like OneDeltaDashboard, but its only mapped child
    /// is "column", read as ColumnLocalType, and it has a string-typed "name" attribute list.
    /// </summary>
    public class OneDeltaDataSource: XTypedElement, IXMetaData
    {
        #region Constructors
        public static explicit operator OneDeltaDataSource(XElement xe)
        {
            return XTypedServices.ToXTypedElement<OneDeltaDataSource>(xe, (ILinqToXsdTypeManager) LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Creates the dictionary before filling it, then builds a content model naming column as
        /// the only child.
        /// </summary>
        static OneDeltaDataSource()
        {
            localElementDictionary = new Dictionary<XName, Type>();
            BuildElementDictionary();
            contentModel = new UnorderedSequenceContentModelEntity(
                  new UnorderedSequenceItemContentModelEntity(XName.Get("column", ""), true));
        }

        /// <summary>
        /// Index 0 for column, the only child name in this type's order table.
        /// </summary>
        public OneDeltaDataSource()
        {
            RegisterChildElementOrder(XName.Get("column", ""), 0);
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Lazy, cached list of column wrappers. Assigning null clears it and drops the cache; a
        /// non-null value initializes the list or replaces its items through SetList.
        /// </summary>
        public IList<ColumnLocalType> Column
        {
            get
            {
                if (_columnElements == null)
                    _columnElements = new XFeatureFlagTypedElementList<ColumnLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("column", ""));
                return _columnElements;
            }
            set
            {
                if (value == null)
                {
                    if (_columnElements != null)
                    {
                        _columnElements.Clear();
                        _columnElements = null;
                    }
                }
                else
                {
                    if (_columnElements == null)
                        _columnElements =
                            XFeatureFlagTypedElementList<ColumnLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("column", ""));
                    else
                        XTypedServices.SetList(_columnElements, value);
                }
            }
        }

        /// <summary>
        /// String-typed "name" attribute list with the same cache rules as Column; it is separate
        /// from the dashboard's Name though it is built the same way.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Name
        {
            get
            {
                if (_nameAttributes == null)
                    _nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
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
                        _nameAttributes =
                            XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                    else
                        XTypedServices.SetList(_nameAttributes, value);
                }
            }
        }
        #endregion

        #region Protected Properties

         /// <summary>
         /// Exposes the map holding the single column entry.
         /// </summary>
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }

        #endregion

        #region Public Methods
         /// <summary>
         /// Matches "datasource" with no namespace.
         /// </summary>
         [DebuggerBrowsable(DebuggerBrowsableState.Never)]
         XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("datasource", "");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get { return SchemaOrigin.Fragment;}
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get { return LinqToXsdTypeManager.Instance; }
        }
        #endregion
        /// <summary>
        /// Copies through XTypedServices; the caller casts the result back to OneDeltaDataSource.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement(this);
        }

        #region Fields

        /// <summary>
        /// Cached column list, null until first use or after Column is assigned null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedElementList<ColumnLocalType> _columnElements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XFeatureFlagTypedAttributeList<string> _nameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        #endregion
        #region Private Methods
        private static void BuildElementDictionary()
        {
            // Maps "column" to the nested ColumnLocalType; a duplicate Add here would throw.
            localElementDictionary.Add(XName.Get("column", ""), typeof(OneDeltaDataSource.ColumnLocalType));
        }

        /// <summary>
        /// Returns the model built once in the static constructor.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
        #endregion
         #region Nested Types

        /// <summary>
        /// Wraps a "column" element that has only attributes: "alias", "name" and "value", all
        /// string-typed. It has no static constructor, no child map and no order registration,
        /// since there are no child elements to resolve.
        /// </summary>
        public class ColumnLocalType: XTypedElement, IXMetaData
        {
            #region Constructors
            /// <summary>
            /// Builds the typed view of an existing column XElement through the shared type
            /// manager.
            /// </summary>
            public static explicit operator ColumnLocalType(XElement xe)
            {
                return XTypedServices.ToXTypedElement<ColumnLocalType>(xe, (ILinqToXsdTypeManager) LinqToXsdTypeManager.Instance);
            }

            public ColumnLocalType()
            {
            }
            #endregion
            #region Public Properties

            /// <summary>
            /// Lazy, cached "alias" attribute list. Assigning null clears it and drops the cache; a
            /// non-null value initializes it or replaces its items.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Alias
            {
                get
                {
                    if (_aliasAttributes == null)
                        _aliasAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("alias", ""), XmlTypeCode.String);
                    return _aliasAttributes;
                }
                set
                {
                    if (value == null)
                    {
                        if (_aliasAttributes != null)
                        {
                            _aliasAttributes.Clear();
                            _aliasAttributes = null;
                        }
                    }
                    else
                    {
                        if (_aliasAttributes == null)
                            _aliasAttributes =
                                XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("alias", ""), XmlTypeCode.String);
                        else
                            XTypedServices.SetList(_aliasAttributes, value);
                    }
                }
            }

            /// <summary>
            /// Same pattern for "name"; distinct from the datasource's own Name attribute on the
            /// parent element.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Name
            {
                get
                {
                    if (_nameAttributes == null)
                        _nameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("name", ""), XmlTypeCode.String);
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
                            _nameAttributes =
                                XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("name", ""), XmlTypeCode.String);
                        else
                            XTypedServices.SetList(_nameAttributes, value);
                    }
                }
            }

            /// <summary>
            /// Same pattern for the "value" attribute.
            /// </summary>
            public XFeatureFlagTypedAttributeList<string> Value
            {
                get
                {
                    if (_valueAttributes == null)
                        _valueAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("value", ""), XmlTypeCode.String);
                    return _valueAttributes;
                }
                set
                {
                    // Here value is the setter's implicit parameter (the incoming list), not this
                    // Value property.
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
                            _valueAttributes =
                                XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("value", ""), XmlTypeCode.String);
                        else
                            XTypedServices.SetList(_valueAttributes, value);
                    }
                }
            }
            #endregion

            #region Public Methods
             /// <summary>
             /// Matches "column" with no namespace, the same name the datasource's map uses for
             /// this child.
             /// </summary>
             [DebuggerBrowsable(DebuggerBrowsableState.Never)]
             XName IXMetaData.SchemaName
            {
                get
                {
                    return XName.Get("column", "");
                }
            }
            
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            SchemaOrigin IXMetaData.TypeOrigin
            {
                get { return SchemaOrigin.Fragment;}
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            ILinqToXsdTypeManager IXMetaData.TypeManager
            {
                get { return LinqToXsdTypeManager.Instance; }
            }
            #endregion
            /// <summary>
            /// Copies through XTypedServices; the caller casts the result back to ColumnLocalType.
            /// </summary>
            public override XTypedElement Clone()
            {
                return XTypedServices.CloneXTypedElement(this);
            }

            #region Fields

            /// <summary>
            /// Cached attribute lists, each null until its property is first read or set, and reset
            /// to null when that property is assigned null.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _aliasAttributes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _nameAttributes;
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            private XFeatureFlagTypedAttributeList<string> _valueAttributes;
            #endregion
            #region Private Methods
            /// <summary>
            /// Returns the library's ContentModelEntity.Default instead of a built model, since no
            /// child elements are declared for column.
            /// </summary>
            ContentModelEntity IXMetaData.GetContentModel()
            {
                return ContentModelEntity.Default;
            }
            #endregion
        }
        #endregion
    }
}
