/*
 * Adds relation traversal, named-connection lookup and extract update-time conversion to the typed
 * wrapper for a connection element, plus one typed accessor for each child element and attribute
 * the class exposes. All of those accessors follow one pattern: a cached feature-flag list, bound
 * to this element and one XML name, that is created on first get, cleared and dropped when set to
 * null, and filled or replaced otherwise. The static constructor builds the element dictionary and
 * an unordered content model before the type is first used. The explicit conversion turns a raw
 * XElement into this type through the shared type manager. GetAllRelations walks the Relation
 * lists recursively, FindNamedConnectionsByName filters NamedConnections, and the update-time pair
 * reads and writes UpdateTime with one format chosen from the guessed document version.
 */
namespace Seldavex.PowerTools.Workbook.Physical
{
    using System.Xml.Schema;
    using System.Xml.Linq;
    using global::Xml.Schema.Linq;
    using System.Collections.Generic;
    using System;
    using System.Globalization;
    using System.Linq;
    using Seldavex.PowerTools.Versioning;
    using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
    using static Seldavex.PowerTools.Globalization.TableauCulture;
    
    
    public partial class DataConnection : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Public entry point for the depth-first walk: passing null makes the private overload
        /// start from this connection's own Relation list rather than from a nested relation.
        /// </summary>
        public IEnumerable<DataConnectionRelation> GetAllRelations()
        {
            return GetAllRelations(null);
        }

        /// <summary>
        /// Yields relations in pre-order, each relation before everything nested under it. For
        /// example, if the top list is [A, C] and A holds [B], the order is A, B, C. The iterator
        /// is lazy, so the tree is read only as the caller enumerates, and null entries at any
        /// depth are skipped.
        /// </summary>
        private IEnumerable<DataConnectionRelation> GetAllRelations(DataConnectionRelation parent)
        {
            // A null parent means the top level of this connection; otherwise the recursion
            // descends into the given relation's own Relation list.
            var list = parent == null ? this.Relation : parent.Relation;
            if (list != null)
            {
                foreach (var r in list)
                {
                    if (r != null)
                    {
                        yield return r;
                        // Recurses with r as the new parent, so each level re-yields every
                        // descendant through the enclosing iterators; deeply nested trees
                        // therefore cost one iterator frame per level while enumerating.
                        foreach (var e in this.GetAllRelations(r))
                        {
                            if (e != null)
                            {
                                yield return e;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks up the underlying XML ancestors, starting at the direct parent, and returns the
        /// first one whose conversion to the data-source type is non-null. It returns null only
        /// when the loop runs out of ancestors, for example on a detached element.
        /// </summary>
        public WorkbookDataSources.DataSourceLocalType GetParentDataSource()
        {
            // Starts at the XElement parent rather than this element itself, so a connection never
            // reports itself as its own data source.
            for (var parent = this.Untyped.Parent; parent != null; parent = parent.Parent)
            {
                // should be fine to do the cast here, since we know that we can't parent a datasource anywhere
                // else in the seldavex document structure
                var ancestor = (WorkbookDataSources.DataSourceLocalType)parent;
                // The result of the explicit conversion is tested here; a null result moves the
                // loop on to the next ancestor up the tree.
                if (ancestor != null)
                {
                    return ancestor;
                }
            }

            return null;
        }
        
        /// <summary>
        /// Returns a deferred sequence of named connections whose Name attribute list contains the
        /// given value under the case-sensitive comparer. Because the query runs only on
        /// enumeration, it reflects the document as it is when the caller iterates, not when this
        /// method was called. Callers must handle a null result as well as an empty sequence.
        /// </summary>
        internal IEnumerable<NamedConnectionsLocalType.NamedConnectionLocalType> FindNamedConnectionsByName(string name)
        {
            var connections = NamedConnections;
            if (connections == null)
            {
                return null;
            }

            // There can be several named-connections containers, so their NamedConnection children
            // are flattened into one sequence before filtering.
            var realConnections = connections.SelectMany(x => x.NamedConnection);
            if (realConnections == null)
            {
                return null;
            }

            // Matching is case-sensitive, so "Sales" and "sales" are different names; an entry
            // whose Name list holds several values matches if any one of them equals the argument.
            return realConnections.Where(x => x.Name.ContainsValue(name, SeldavexConstants.CaseSensitiveStringComparer));
        }

        /// <summary>
        /// Parses the first non-empty UpdateTime attribute value that fits the version-dependent
        /// format and returns it. It returns null when there are no such values or none of them
        /// parse. The result has an unspecified DateTimeKind, because DateTimeStyles.None applies
        /// no time-zone adjustment.
        /// </summary>
        internal DateTime? GetExtractUpdateTime()
        {
            // Only non-empty values are tried, so a blank attribute never reaches the parser and
            // never causes a null return on its own.
            var alikeElements = this.UpdateTime.NonEmptyAttributeValues();
            if (alikeElements.IsNullOrEmpty() == false)
            {
                // this needs to be culture-invariant.
                string formatString = this.GetExtractUpdateTimeFormatString();
                
                // Values are tried in document order and the first that parses wins; later values,
                // even valid ones, are ignored.
                foreach (var updateTimeString in alikeElements)
                {
                    // The parse is exact, so a value written in the other version's hour format,
                    // or with extra fields such as milliseconds, fails here and the loop moves on.
                    if (DateTime.TryParseExact(
                            updateTimeString,
                            formatString,
                            XmlCulture,
                            DateTimeStyles.None,
                            out var updateTime))
                    {
                        return updateTime;
                    }
                }
            }
            
            return null;
        }

        /// <summary>
        /// Writes a value to UpdateTime in the same version-dependent format that
        /// GetExtractUpdateTime reads, so a value set here reads back unchanged as long as the
        /// document version does not change between the calls. Passing null removes the values
        /// instead.
        /// </summary>
        internal void SetExtractUpdateTime(DateTime? value)
        {
            if (value.HasValue)
            {
                // this needs to be culture-invariant.
                string formatString = this.GetExtractUpdateTimeFormatString();
                // Formatting keeps only whole seconds. For example, 2021-01-05 15:04:05.750 is
                // written as "1/5/2021 03:04:05 PM" under the newer format, so it reads back
                // without the .750.
                this.UpdateTime.SetAllOrCreateSingle(value.Value.ToString(formatString, XmlCulture));
            }
            else
            {
                // Clearing rather than writing an empty string means GetExtractUpdateTime
                // afterwards finds no values and returns null.
                this.UpdateTime.Clear();
            }
        }

        /// <summary>
        /// Chooses the date-time pattern from the document version guessed for this element. Both
        /// patterns share the month, day, year, minutes, seconds and AM/PM parts and differ only in
        /// whether the 12-hour hour is zero-padded.
        /// </summary>
        private string GetExtractUpdateTimeFormatString()
        {
            var version = (this as XTypedElement).GuessSeldavexDocumentVersion();
            // At or after ver_20_3_0 the hour is two digits, so 3 PM is written "03"; older
            // versions use "3". For 1/5/2021 15:04:05 this gives "1/5/2021 03:04:05 PM" versus
            // "1/5/2021 3:04:05 PM".
            return version >= TableauDocumentVersionHelper.ver_20_3_0
                ? "M/d/yyyy hh:mm:ss tt"
                : "M/d/yyyy h:mm:ss tt";
        }

        /// <summary>
        /// Wraps an existing XElement as a DataConnection through XTypedServices and the shared
        /// LinqToXsdTypeManager, so the typed accessors below operate on that element's children
        /// and attributes.
        /// </summary>
        public static explicit operator DataConnection(XElement xe)
        {
            return XTypedServices.ToXTypedElement<DataConnection>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Runs once per type before first use and sets up the static data the LinqToXsd base
        /// relies on: the local element dictionary and the content model describing which child
        /// elements may appear.
        /// </summary>
        static DataConnection()
        {
            // The dictionary is allocated before BuildElementDictionary is called so that call has
            // a target to fill; reversing the two lines would leave it without one.
            localElementDictionary = new Dictionary<XName, Type>();
            BuildElementDictionary();
            // The unordered sequence lists the eight child element names the accessors below use,
            // all in the empty namespace; relation is the only entry marked true.
            contentModel = new UnorderedSequenceContentModelEntity(new UnorderedSequenceItemContentModelEntity[]
            {
                new UnorderedSequenceItemContentModelEntity(XName.Get("calculations", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("cols", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("connection-customization", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("metadata-records", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("named-connections", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("refresh", ""), false),
                new UnorderedSequenceItemContentModelEntity(XName.Get("relation", ""), true),
                new UnorderedSequenceItemContentModelEntity(XName.Get("semistruct-schemas", ""), false),
            });
        }

        /// <summary>
        /// The parameterless constructor adds no state of its own; every list field starts null and
        /// is built lazily by its property getter.
        /// </summary>
        public DataConnection()
        {
        }

        /// <summary>
        /// Typed view of the calculations children. The getter caches a feature-flag list bound to
        /// this element and name on first access and returns the same instance afterwards. The
        /// setter has three cases: null empties and drops the cache, a first assignment builds the
        /// list from the value, and later assignments replace the cached list's contents in place.
        /// </summary>
        public IList<DataConnectionCalculations> Calculations
        {
            get
            {
                // Lazy creation means merely reading the property never returns null, so callers
                // can add items without first assigning a list.
                if (_calculationsElements == null)
                {
                    _calculationsElements = new XFeatureFlagTypedElementList<DataConnectionCalculations>(this, LinqToXsdTypeManager.Instance, XName.Get("calculations", ""));
                }

                return _calculationsElements;
            }
            set
            {
                // A null assignment empties the cached list before dropping it, so the next get
                // starts from a fresh list bound to the element; if nothing was cached there is
                // nothing to clear.
                if (value == null)
                {
                    if (_calculationsElements != null)
                    {
                        _calculationsElements.Clear();
                        _calculationsElements = null;
                    }
                }
                else if (_calculationsElements == null)
                {
                    // On first assignment Initialize builds the bound list from the supplied
                    // items, so the returned list and the element stay linked rather than the
                    // caller's list being stored directly.
                    _calculationsElements = XFeatureFlagTypedElementList<DataConnectionCalculations>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("calculations", ""));
                }
                else
                {
                    // When a list is already cached, SetList copies the new items into it, so
                    // references callers already hold to this property's list stay valid.
                    XTypedServices.SetList<DataConnectionCalculations>(_calculationsElements, value);
                }
            }
        }

        /// <summary>
        /// Same lazy-cache and three-way setter as Calculations, bound to the cols child element.
        /// </summary>
        public IList<ColsLocalType> Cols
        {
            get
            {
                if (_colsElements == null)
                {
                    _colsElements = new XFeatureFlagTypedElementList<ColsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("cols", ""));
                }

                return _colsElements;
            }
            set
            {
                if (value == null)
                {
                    if (_colsElements != null)
                    {
                        _colsElements.Clear();
                        _colsElements = null;
                    }
                }
                else if (_colsElements == null)
                {
                    _colsElements = XFeatureFlagTypedElementList<ColsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("cols", ""));
                }
                else
                {
                    XTypedServices.SetList<ColsLocalType>(_colsElements, value);
                }
            }
        }

        /// <summary>
        /// Same pattern, bound to the connection-customization child element; note the hyphenated
        /// XML name differs from the property name.
        /// </summary>
        public IList<DataConnectionCustomization> ConnectionCustomization
        {
            get
            {
                if (_connectionCustomizationElements == null)
                {
                    _connectionCustomizationElements = new XFeatureFlagTypedElementList<DataConnectionCustomization>(this, LinqToXsdTypeManager.Instance, XName.Get("connection-customization", ""));
                }

                return _connectionCustomizationElements;
            }
            set
            {
                if (value == null)
                {
                    if (_connectionCustomizationElements != null)
                    {
                        _connectionCustomizationElements.Clear();
                        _connectionCustomizationElements = null;
                    }
                }
                else if (_connectionCustomizationElements == null)
                {
                    _connectionCustomizationElements = XFeatureFlagTypedElementList<DataConnectionCustomization>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("connection-customization", ""));
                }
                else
                {
                    XTypedServices.SetList<DataConnectionCustomization>(_connectionCustomizationElements, value);
                }
            }
        }

        /// <summary>
        /// Same pattern, bound to the metadata-records child element.
        /// </summary>
        public IList<MetadataRecordsLocalType> MetadataRecords
        {
            get
            {
                if (_metadataRecordsElements == null)
                {
                    _metadataRecordsElements = new XFeatureFlagTypedElementList<MetadataRecordsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("metadata-records", ""));
                }

                return _metadataRecordsElements;
            }
            set
            {
                if (value == null)
                {
                    if (_metadataRecordsElements != null)
                    {
                        _metadataRecordsElements.Clear();
                        _metadataRecordsElements = null;
                    }
                }
                else if (_metadataRecordsElements == null)
                {
                    _metadataRecordsElements = XFeatureFlagTypedElementList<MetadataRecordsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("metadata-records", ""));
                }
                else
                {
                    XTypedServices.SetList<MetadataRecordsLocalType>(_metadataRecordsElements, value);
                }
            }
        }

        /// <summary>
        /// Same pattern, bound to named-connections. FindNamedConnectionsByName reads this
        /// property, and since the getter creates the list on demand it yields an empty sequence
        /// rather than failing when no such child exists.
        /// </summary>
        public IList<NamedConnectionsLocalType> NamedConnections
        {
            get
            {
                if (_namedConnectionsElements == null)
                {
                    _namedConnectionsElements = new XFeatureFlagTypedElementList<NamedConnectionsLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("named-connections", ""));
                }

                return _namedConnectionsElements;
            }
            set
            {
                if (value == null)
                {
                    if (_namedConnectionsElements != null)
                    {
                        _namedConnectionsElements.Clear();
                        _namedConnectionsElements = null;
                    }
                }
                else if (_namedConnectionsElements == null)
                {
                    _namedConnectionsElements = XFeatureFlagTypedElementList<NamedConnectionsLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("named-connections", ""));
                }
                else
                {
                    XTypedServices.SetList<NamedConnectionsLocalType>(_namedConnectionsElements, value);
                }
            }
        }

        /// <summary>
        /// Same pattern, bound to the refresh child element.
        /// </summary>
        public IList<RefreshLocalType> Refresh
        {
            get
            {
                if (_refreshElements == null)
                {
                    _refreshElements = new XFeatureFlagTypedElementList<RefreshLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("refresh", ""));
                }

                return _refreshElements;
            }
            set
            {
                if (value == null)
                {
                    if (_refreshElements != null)
                    {
                        _refreshElements.Clear();
                        _refreshElements = null;
                    }
                }
                else if (_refreshElements == null)
                {
                    _refreshElements = XFeatureFlagTypedElementList<RefreshLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("refresh", ""));
                }
                else
                {
                    XTypedServices.SetList<RefreshLocalType>(_refreshElements, value);
                }
            }
        }

        /// <summary>
        /// Same pattern, bound to relation. GetAllRelations reads this list for the top level, so
        /// replacing or nulling it changes what that walk yields.
        /// </summary>
        public IList<DataConnectionRelation> Relation
        {
            get
            {
                if (_relationElements == null)
                {
                    _relationElements = new XFeatureFlagTypedElementList<DataConnectionRelation>(this, LinqToXsdTypeManager.Instance, XName.Get("relation", ""));
                }

                return _relationElements;
            }
            set
            {
                if (value == null)
                {
                    if (_relationElements != null)
                    {
                        _relationElements.Clear();
                        _relationElements = null;
                    }
                }
                else if (_relationElements == null)
                {
                    _relationElements = XFeatureFlagTypedElementList<DataConnectionRelation>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("relation", ""));
                }
                else
                {
                    XTypedServices.SetList<DataConnectionRelation>(_relationElements, value);
                }
            }
        }

        /// <summary>
        /// Same pattern, bound to the semistruct-schemas child element.
        /// </summary>
        public IList<SemiStructSchemasLocalType> SemiStructSchemas
        {
            get
            {
                if (_semiStructSchemasElements == null)
                {
                    _semiStructSchemasElements = new XFeatureFlagTypedElementList<SemiStructSchemasLocalType>(this, LinqToXsdTypeManager.Instance, XName.Get("semistruct-schemas", ""));
                }

                return _semiStructSchemasElements;
            }
            set
            {
                if (value == null)
                {
                    if (_semiStructSchemasElements != null)
                    {
                        _semiStructSchemasElements.Clear();
                        _semiStructSchemasElements = null;
                    }
                }
                else if (_semiStructSchemasElements == null)
                {
                    _semiStructSchemasElements = XFeatureFlagTypedElementList<SemiStructSchemasLocalType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("semistruct-schemas", ""));
                }
                else
                {
                    XTypedServices.SetList<SemiStructSchemasLocalType>(_semiStructSchemasElements, value);
                }
            }
        }

        /// <summary>
        /// Attribute accessor using the element pattern with a typed attribute list: lazily built
        /// on get, bound to the APIVersion attribute name and read as an XML string type. Assigning
        /// null clears and drops the cache.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> ApiVersion
        {
            get
            {
                if (_apiVersionAttributes == null)
                {
                    _apiVersionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("APIVersion", ""), XmlTypeCode.String);
                }

                return _apiVersionAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_apiVersionAttributes != null)
                    {
                        _apiVersionAttributes.Clear();
                        _apiVersionAttributes = null;
                    }
                }
                else if (_apiVersionAttributes == null)
                {
                    _apiVersionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("APIVersion", ""), XmlTypeCode.String);
                }
                else
                {
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_apiVersionAttributes, value);
                }
            }
        }

        /// <summary>
        /// Bound to CATALOG in upper case. XML names are case-sensitive, so this is a different
        /// attribute from the one Catalog1 reads.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Catalog
        {
            get
            {
                if (_catalogAttributes == null)
                {
                    _catalogAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("CATALOG", ""), XmlTypeCode.String);
                }

                return _catalogAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_catalogAttributes != null)
                    {
                        _catalogAttributes.Clear();
                        _catalogAttributes = null;
                    }
                }
                else if (_catalogAttributes == null)
                {
                    _catalogAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("CATALOG", ""), XmlTypeCode.String);
                }
                else
                {
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_catalogAttributes, value);
                }
            }
        }

        /// <summary>
        /// Bound to Catalog in mixed case, the counterpart of the upper-case CATALOG above; both
        /// can be present on the same element and are tracked in separate caches.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Catalog1
        {
            get
            {
                if (_catalog1Attributes == null)
                {
                    _catalog1Attributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("Catalog", ""), XmlTypeCode.String);
                }

                return _catalog1Attributes;
            }
            set
            {
                if (value == null)
                {
                    if (_catalog1Attributes != null)
                    {
                        _catalog1Attributes.Clear();
                        _catalog1Attributes = null;
                    }
                }
                else if (_catalog1Attributes == null)
                {
                    _catalog1Attributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("Catalog", ""), XmlTypeCode.String);
                }
                else
                {
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_catalog1Attributes, value);
                }
            }
        }

        /// <summary>
        /// String attribute list bound to ClientId, using the same lazy get and three-way set as
        /// the other attribute accessors.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> ClientId
        {
            get
            {
                if (_clientIdAttributes == null)
                {
                    _clientIdAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("ClientId", ""), XmlTypeCode.String);
                }

                return _clientIdAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_clientIdAttributes != null)
                    {
                        _clientIdAttributes.Clear();
                        _clientIdAttributes = null;
                    }
                }
                else if (_clientIdAttributes == null)
                {
                    _clientIdAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("ClientId", ""), XmlTypeCode.String);
                }
                else
                {
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_clientIdAttributes, value);
                }
            }
        }

        /// <summary>
        /// String attribute list bound to the ClientSecret attribute name; the values are read and
        /// written as plain strings like every other attribute here.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> ClientSecret
        {
            get
            {
                if (_clientSecretAttributes == null)
                {
                    _clientSecretAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("ClientSecret", ""), XmlTypeCode.String);
                }

                return _clientSecretAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_clientSecretAttributes != null)
                    {
                        _clientSecretAttributes.Clear();
                        _clientSecretAttributes = null;
                    }
                }
                else if (_clientSecretAttributes == null)
                {
                    _clientSecretAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("ClientSecret", ""), XmlTypeCode.String);
                }
                else
                {
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_clientSecretAttributes, value);
                }
            }
        }

        /// <summary>
        /// String attribute list bound to IsolationLevel; values stay strings and are not checked
        /// against any set of levels here.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> IsolationLevel
        {
            get
            {
                if (_isolationLevelAttributes == null)
                {
                    _isolationLevelAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("IsolationLevel", ""), XmlTypeCode.String);
                }

                return _isolationLevelAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_isolationLevelAttributes != null)
                    {
                        _isolationLevelAttributes.Clear();
                        _isolationLevelAttributes = null;
                    }
                }
                else if (_isolationLevelAttributes == null)
                {
                    _isolationLevelAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("IsolationLevel", ""), XmlTypeCode.String);
                }
                else
                {
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_isolationLevelAttributes, value);
                }
            }
        }

        /// <summary>
        /// String attribute list bound to REDIRECT_URI; the value is kept as a string and not
        /// parsed as a URI by this accessor.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> RedirectUri
        {
            get
            {
                if (_redirectUriAttributes == null)
                {
                    _redirectUriAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("REDIRECT_URI", ""), XmlTypeCode.String);
                }

                return _redirectUriAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_redirectUriAttributes != null)
                    {
                        _redirectUriAttributes.Clear();
                        _redirectUriAttributes = null;
                    }
                }
                else if (_redirectUriAttributes == null)
                {
                    _redirectUriAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("REDIRECT_URI", ""), XmlTypeCode.String);
                }
                else
                {
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_redirectUriAttributes, value);
                }
            }
        }

        /// <summary>
        /// String attribute list bound to the upper-case SCOPE attribute name.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Scope
        {
            get
            {
                if (_scopeAttributes == null)
                {
                    _scopeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("SCOPE", ""), XmlTypeCode.String);
                }

                return _scopeAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_scopeAttributes != null)
                    {
                        _scopeAttributes.Clear();
                        _scopeAttributes = null;
                    }
                }
                else if (_scopeAttributes == null)
                {
                    _scopeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("SCOPE", ""), XmlTypeCode.String);
                }
                else
                {
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_scopeAttributes, value);
                }
            }
        }

        /// <summary>
        /// String attribute list bound to access_mode, which uses an underscore where the property
        /// name uses none.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> AccessMode
        {
            get
            {
                if (_accessModeAttributes == null)
                {
                    _accessModeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("access_mode", ""), XmlTypeCode.String);
                }

                return _accessModeAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_accessModeAttributes != null)
                    {
                        _accessModeAttributes.Clear();
                        _accessModeAttributes = null;
                    }
                }
                else if (_accessModeAttributes == null)
                {
                    _accessModeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("access_mode", ""), XmlTypeCode.String);
                }
                else
                {
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_accessModeAttributes, value);
                }
            }
        }

        /// <summary>
        /// The only accessor here typed as int?, with XmlTypeCode.Int, bound to account-id. Its
        /// element type is therefore XFeatureFlagTypedAttribute of int?, and the SetList call in
        /// its setter must use that same type.
        /// </summary>
        public XFeatureFlagTypedAttributeList<int?> AccountId
        {
            get
            {
                if (_accountIdAttributes == null)
                {
                    _accountIdAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("account-id", ""), XmlTypeCode.Int);
                }

                return _accountIdAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_accountIdAttributes != null)
                    {
                        _accountIdAttributes.Clear();
                        _accountIdAttributes = null;
                    }
                }
                else if (_accountIdAttributes == null)
                {
                    _accountIdAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("account-id", ""), XmlTypeCode.Int);
                }
                else
                {
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<int?>>(_accountIdAttributes, value);
                }
            }
        }

        /// <summary>
        /// String attribute list bound to account-name, completing the attribute accessors with the
        /// same lazy-create, clear-on-null and replace-in-place rules.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> AccountName
        {
            get
            {
                if (_accountNameAttributes == null)
                {
                    _accountNameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("account-name", ""), XmlTypeCode.String);
                }

                return _accountNameAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_accountNameAttributes != null)
                    {
                        _accountNameAttributes.Clear();
                        _accountNameAttributes = null;
                    }
                }
                else if (_accountNameAttributes == null)
                {
                    _accountNameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("account-name", ""), XmlTypeCode.String);
                }
                else
                {
                    XTypedServices.SetList<XFeatureFlagTypedAttribute<string>>(_accountNameAttributes, value);
                }
            }
        }
    }
}
