/*
 * Exposes twenty-three XML attributes of the data-connection element as typed list properties,
 * each backed by a private field that caches one list object bound to this element, an attribute
 * name and an XML type code. Seventeen carry strings, three carry Nullable<int> values tagged
 * XmlTypeCode.Int, and three use the nullable boolean list, which is also handed the strings "yes"
 * and "no". Every getter builds its list on first read and returns that same instance afterwards,
 * so all readers share one object per attribute. Every setter takes one of three paths: null
 * clears and drops the cache, a value with no cache builds the list through Initialize, and a
 * value with a cache is applied to the existing list through XTypedServices.SetList.
 */
namespace Seldavex.PowerTools.Workbook.Physical;


public partial class DataConnection : global::Xml.Schema.Linq.XTypedElement, global::Xml.Schema.Linq.IXMetaData
{
    /// <summary>
    /// Reads and writes the attribute named "scriptVersion". That name is camelCase, unlike the
    /// hyphenated names most other properties here use, so the XName string and not the property
    /// name decides what matches the XML.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> ScriptVersion
    {
        get
        {
            // On the first read the field is null, so a list is built with this element as owner
            // plus the attribute name and type code. Every later read returns that cached object,
            // so a caller holding the returned list keeps working with the same instance the
            // setter's SetList branch updates.
            if ((this._scriptVersionAttributes == null))
            {
                this._scriptVersionAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("scriptVersion", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._scriptVersionAttributes;
        }
        set
        {
            // A null assignment calls Clear on the cached list before dropping the reference, so
            // the next read builds a new list instead of reusing the cleared one. If the property
            // was never read or set, there is no cached list and nothing runs. Example: read, then
            // assign null, then read again yields two distinct list objects.
            if ((value == null))
            {
                if ((this._scriptVersionAttributes != null))
                {
                    this._scriptVersionAttributes.Clear();
                    this._scriptVersionAttributes = null;
                }
                return;
            }
            else
            {
                // With no cached list, the value goes to Initialize together with the same name
                // and type code the getter uses, and the result becomes the cache. The early
                // return keeps SetList from also being applied to the freshly built list.
                if ((this._scriptVersionAttributes == null))
                {
                    this._scriptVersionAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("scriptVersion", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                // With a cached list, the field is not reassigned: SetList receives the existing
                // list and the new value, so references obtained earlier from the getter still
                // point at the list the setter just updated.
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._scriptVersionAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps the "segment-id" attribute as Nullable&lt;int&gt; with XmlTypeCode.Int. The getter and
    /// the Initialize call in the setter must pass the same name and type code; if one drifted,
    /// which attribute the cached list addressed would depend on whether a read or a write happened
    /// first.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> SegmentId
    {
        get
        {
            if ((this._segmentIdAttributes == null))
            {
                // Example: reading SegmentId on a new element builds the list here; assigning null
                // then clears it and nulls the field; the next read reaches this line again and
                // builds a second list.
                this._segmentIdAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, System.Xml.Linq.XName.Get("segment-id", ""), System.Xml.Schema.XmlTypeCode.Int);
            }
            return this._segmentIdAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._segmentIdAttributes != null))
                {
                    this._segmentIdAttributes.Clear();
                    this._segmentIdAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._segmentIdAttributes == null))
                {
                    this._segmentIdAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("segment-id", ""), System.Xml.Schema.XmlTypeCode.Int);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(this._segmentIdAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "segment-name" through its own field, separate from the one behind SegmentId, so
    /// clearing or replacing one of the two leaves the other list and its cache untouched.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> SegmentName
    {
        get
        {
            if ((this._segmentNameAttributes == null))
            {
                this._segmentNameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("segment-name", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._segmentNameAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._segmentNameAttributes != null))
                {
                    this._segmentNameAttributes.Clear();
                    this._segmentNameAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._segmentNameAttributes == null))
                {
                    this._segmentNameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("segment-name", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                // Same pattern as the other string properties: the generic argument to SetList is
                // the typed attribute over string, matching the list's element type.
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._segmentNameAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "separator" as a string. The value stays text in this class; no splitting or character
    /// handling happens here, so any meaning of the separator is left to callers.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> Separator
    {
        get
        {
            if ((this._separatorAttributes == null))
            {
                this._separatorAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("separator", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._separatorAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._separatorAttributes != null))
                {
                    this._separatorAttributes.Clear();
                    this._separatorAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._separatorAttributes == null))
                {
                    this._separatorAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("separator", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._separatorAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "server". ServerDsFriendlyName and ServerOAuth each own a separate field and attribute
    /// name, so setting Server to null leaves those two lists as they are.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> Server
    {
        get
        {
            if ((this._serverAttributes == null))
            {
                this._serverAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("server", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._serverAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._serverAttributes != null))
                {
                    this._serverAttributes.Clear();
                    this._serverAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._serverAttributes == null))
                {
                    this._serverAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("server", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._serverAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "server-ds-friendly-name", a hyphenated name that differs in spelling from the
    /// property; renaming the property does not change the XML name, and changing the string here
    /// alone would leave it out of step with the Initialize call below.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> ServerDsFriendlyName
    {
        get
        {
            if ((this._serverDsFriendlyNameAttributes == null))
            {
                this._serverDsFriendlyNameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("server-ds-friendly-name", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._serverDsFriendlyNameAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._serverDsFriendlyNameAttributes != null))
                {
                    this._serverDsFriendlyNameAttributes.Clear();
                    this._serverDsFriendlyNameAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._serverDsFriendlyNameAttributes == null))
                {
                    // Initialize gets the identical "server-ds-friendly-name" string and String
                    // type code as the getter, so a list built by either path targets the same
                    // attribute.
                    this._serverDsFriendlyNameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("server-ds-friendly-name", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._serverDsFriendlyNameAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "server-oauth". The property name uses mixed case while the attribute is lowercase and
    /// hyphenated, so searches in XML output have to use the attribute spelling.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> ServerOAuth
    {
        get
        {
            if ((this._serverOAuthAttributes == null))
            {
                this._serverOAuthAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("server-oauth", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._serverOAuthAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._serverOAuthAttributes != null))
                {
                    this._serverOAuthAttributes.Clear();
                    this._serverOAuthAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._serverOAuthAttributes == null))
                {
                    this._serverOAuthAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("server-oauth", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._serverOAuthAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "service" as a string, following the same lazy getter and three-way setter as the other
    /// string-typed attributes.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> Service
    {
        get
        {
            if ((this._serviceAttributes == null))
            {
                this._serviceAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("service", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._serviceAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._serviceAttributes != null))
                {
                    this._serviceAttributes.Clear();
                    this._serviceAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._serviceAttributes == null))
                {
                    this._serviceAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("service", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._serviceAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Uses the non-generic nullable boolean list rather than the typed list. Its constructor
    /// receives XmlTypeCode.Boolean and the strings "yes" and "no"; the Initialize call in the
    /// setter passes the same pair in the same order, and both places must be changed together.
    /// </summary>
    public FeatureFlag.XFeatureFlagNullableBooleanAttributeList SfPercentValid
    {
        get
        {
            if ((this._sfPercentValidAttributes == null))
            {
                this._sfPercentValidAttributes = new FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, System.Xml.Linq.XName.Get("sf-percent-valid", ""), System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
            }
            return this._sfPercentValidAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._sfPercentValidAttributes != null))
                {
                    this._sfPercentValidAttributes.Clear();
                    this._sfPercentValidAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._sfPercentValidAttributes == null))
                {
                    this._sfPercentValidAttributes = FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, System.Xml.Linq.XName.Get("sf-percent-valid", ""), System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
                    return;
                }
                // The SetList type argument here is the nullable boolean attribute type, not the
                // generic typed attribute used by string and int properties, because the cached
                // list is of the boolean list type.
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagNullableBooleanAttribute>(this._sfPercentValidAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "source-charset" as plain text; no encoding lookup or validation of the charset value
    /// happens in this class.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> SourceCharset
    {
        get
        {
            if ((this._sourceCharsetAttributes == null))
            {
                this._sourceCharsetAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("source-charset", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._sourceCharsetAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._sourceCharsetAttributes != null))
                {
                    this._sourceCharsetAttributes.Clear();
                    this._sourceCharsetAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._sourceCharsetAttributes == null))
                {
                    this._sourceCharsetAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("source-charset", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._sourceCharsetAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "sslmode", written entirely in lowercase with no hyphen, unlike the property name
    /// SslMode.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> SslMode
    {
        get
        {
            if ((this._sslModeAttributes == null))
            {
                this._sslModeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("sslmode", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._sslModeAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._sslModeAttributes != null))
                {
                    this._sslModeAttributes.Clear();
                    this._sslModeAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._sslModeAttributes == null))
                {
                    this._sslModeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("sslmode", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._sslModeAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "standard" as a string with the same caching and null-clearing behaviour as the other
    /// properties.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> Standard
    {
        get
        {
            if ((this._standardAttributes == null))
            {
                this._standardAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("standard", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._standardAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._standardAttributes != null))
                {
                    this._standardAttributes.Clear();
                    this._standardAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._standardAttributes == null))
                {
                    this._standardAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("standard", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._standardAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "start-date" typed as string with XmlTypeCode.String, so no date parsing or formatting
    /// happens here; callers read and write the raw text.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> StartDate
    {
        get
        {
            if ((this._startDateAttributes == null))
            {
                this._startDateAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("start-date", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._startDateAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._startDateAttributes != null))
                {
                    this._startDateAttributes.Clear();
                    this._startDateAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._startDateAttributes == null))
                {
                    this._startDateAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("start-date", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._startDateAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "table". This and TableName are two separate attributes, "table" and "tablename", with
    /// separate fields, so setting one has no effect on the other.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> Table
    {
        get
        {
            if ((this._tableAttributes == null))
            {
                this._tableAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("table", ""), System.Xml.Schema.XmlTypeCode.String);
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
                return;
            }
            else
            {
                if ((this._tableAttributes == null))
                {
                    this._tableAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("table", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._tableAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "tablename", all lowercase, distinct from the "table" attribute above.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> TableName
    {
        get
        {
            if ((this._tableNameAttributes == null))
            {
                this._tableNameAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("tablename", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._tableNameAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._tableNameAttributes != null))
                {
                    this._tableNameAttributes.Clear();
                    this._tableNameAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._tableNameAttributes == null))
                {
                    this._tableNameAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("tablename", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._tableNameAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Second nullable boolean property; like SfPercentValid, both its construction paths pass
    /// XmlTypeCode.Boolean with "yes" and "no" for the "temporary" attribute.
    /// </summary>
    public FeatureFlag.XFeatureFlagNullableBooleanAttributeList Temporary
    {
        get
        {
            if ((this._temporaryAttributes == null))
            {
                this._temporaryAttributes = new FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, System.Xml.Linq.XName.Get("temporary", ""), System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
            }
            return this._temporaryAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._temporaryAttributes != null))
                {
                    this._temporaryAttributes.Clear();
                    this._temporaryAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._temporaryAttributes == null))
                {
                    this._temporaryAttributes = FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, System.Xml.Linq.XName.Get("temporary", ""), System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagNullableBooleanAttribute>(this._temporaryAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "timezone", a single lowercase word, while the property splits it as TimeZone; the
    /// value is kept as a string.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> TimeZone
    {
        get
        {
            if ((this._timeZoneAttributes == null))
            {
                this._timeZoneAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("timezone", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._timeZoneAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._timeZoneAttributes != null))
                {
                    this._timeZoneAttributes.Clear();
                    this._timeZoneAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._timeZoneAttributes == null))
                {
                    this._timeZoneAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("timezone", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._timeZoneAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "total-results" as Nullable&lt;int&gt; with XmlTypeCode.Int, the same element type and
    /// type code as SegmentId and TransportType.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> TotalResults
    {
        get
        {
            if ((this._totalResultsAttributes == null))
            {
                this._totalResultsAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, System.Xml.Linq.XName.Get("total-results", ""), System.Xml.Schema.XmlTypeCode.Int);
            }
            return this._totalResultsAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._totalResultsAttributes != null))
                {
                    this._totalResultsAttributes.Clear();
                    this._totalResultsAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._totalResultsAttributes == null))
                {
                    this._totalResultsAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("total-results", ""), System.Xml.Schema.XmlTypeCode.Int);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(this._totalResultsAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "transport-type" as a Nullable&lt;int&gt;; in this class the number is stored as is,
    /// with no enum or named values attached to it.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>> TransportType
    {
        get
        {
            if ((this._transportTypeAttributes == null))
            {
                this._transportTypeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>(this, System.Xml.Linq.XName.Get("transport-type", ""), System.Xml.Schema.XmlTypeCode.Int);
            }
            return this._transportTypeAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._transportTypeAttributes != null))
                {
                    this._transportTypeAttributes.Clear();
                    this._transportTypeAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._transportTypeAttributes == null))
                {
                    this._transportTypeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<System.Nullable<int>>.Initialize(this, value, System.Xml.Linq.XName.Get("transport-type", ""), System.Xml.Schema.XmlTypeCode.Int);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<System.Nullable<int>>>(this._transportTypeAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "update-time" as a string, so, as with StartDate, any time value stays unparsed text
    /// here.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> UpdateTime
    {
        get
        {
            if ((this._updateTimeAttributes == null))
            {
                this._updateTimeAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("update-time", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._updateTimeAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._updateTimeAttributes != null))
                {
                    this._updateTimeAttributes.Clear();
                    this._updateTimeAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._updateTimeAttributes == null))
                {
                    this._updateTimeAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("update-time", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._updateTimeAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "updated-database" as a string; the name is hyphenated while the property is
    /// UpdatedDatabase.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> UpdatedDatabase
    {
        get
        {
            if ((this._updatedDatabaseAttributes == null))
            {
                this._updatedDatabaseAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("updated-database", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._updatedDatabaseAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._updatedDatabaseAttributes != null))
                {
                    this._updatedDatabaseAttributes.Clear();
                    this._updatedDatabaseAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._updatedDatabaseAttributes == null))
                {
                    this._updatedDatabaseAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("updated-database", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._updatedDatabaseAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Maps "urlQuery", another camelCase attribute like "scriptVersion", so it does not follow the
    /// hyphenated naming of most attributes in this class.
    /// </summary>
    public FeatureFlag.XFeatureFlagTypedAttributeList<string> UrlQuery
    {
        get
        {
            if ((this._urlQueryAttributes == null))
            {
                this._urlQueryAttributes = new FeatureFlag.XFeatureFlagTypedAttributeList<string>(this, System.Xml.Linq.XName.Get("urlQuery", ""), System.Xml.Schema.XmlTypeCode.String);
            }
            return this._urlQueryAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._urlQueryAttributes != null))
                {
                    this._urlQueryAttributes.Clear();
                    this._urlQueryAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._urlQueryAttributes == null))
                {
                    this._urlQueryAttributes = FeatureFlag.XFeatureFlagTypedAttributeList<string>.Initialize(this, value, System.Xml.Linq.XName.Get("urlQuery", ""), System.Xml.Schema.XmlTypeCode.String);
                    return;
                }
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagTypedAttribute<string>>(this._urlQueryAttributes, value);
                return;
            }
        }
    }

    /// <summary>
    /// Third nullable boolean property, mapped to "use-nonemptycrossjoin", where only the first two
    /// words are hyphen-separated; the property name splits all four words.
    /// </summary>
    public FeatureFlag.XFeatureFlagNullableBooleanAttributeList UseNonEmptyCrossJoin
    {
        get
        {
            if ((this._useNonEmptyCrossJoinAttributes == null))
            {
                this._useNonEmptyCrossJoinAttributes = new FeatureFlag.XFeatureFlagNullableBooleanAttributeList(this, System.Xml.Linq.XName.Get("use-nonemptycrossjoin", ""), System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
            }
            return this._useNonEmptyCrossJoinAttributes;
        }
        set
        {
            if ((value == null))
            {
                if ((this._useNonEmptyCrossJoinAttributes != null))
                {
                    this._useNonEmptyCrossJoinAttributes.Clear();
                    this._useNonEmptyCrossJoinAttributes = null;
                }
                return;
            }
            else
            {
                if ((this._useNonEmptyCrossJoinAttributes == null))
                {
                    this._useNonEmptyCrossJoinAttributes = FeatureFlag.XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, System.Xml.Linq.XName.Get("use-nonemptycrossjoin", ""), System.Xml.Schema.XmlTypeCode.Boolean, "yes", "no");
                    return;
                }
                // Final branch of the last setter: the cached boolean list object is kept and
                // SetList applies the new value to it, matching the other two boolean properties.
                global::Xml.Schema.Linq.XTypedServices.SetList<FeatureFlag.XFeatureFlagNullableBooleanAttribute>(this._useNonEmptyCrossJoinAttributes, value);
                return;
            }
        }
    }


}
