/*
 * Gives DataConnection one property per XML attribute, from one-time-sql through schema. Each
 * property is backed by a feature-flag attribute list that is bound to this element, an
 * unqualified attribute name and an XmlTypeCode. All 23 properties share one shape. The getter
 * creates its list on first read and keeps returning that same instance. The setter clears and
 * drops the list on null, builds one with Initialize when none exists, or copies new values into
 * the existing list through XTypedServices.SetList. The backing field is each property's only
 * state, and getter and setter must pass matching arguments so that both paths address the same
 * attribute.
 */
using System;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class DataConnection : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Holds the one-time-sql values as strings. The C# name drops the hyphens, so a search of
        /// the markup needs the hyphenated attribute name, not the property name.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> OneTimeSql
        {
            get
            {
                // A null field means no list has been handed out since construction or since the
                // last null assignment. The getter never returns null, so callers can use the
                // result without a null check.
                if (_oneTimeSqlAttributes == null)
                {
                    // The empty namespace argument makes this an unqualified name, which is how
                    // unprefixed XML attributes are named, so the attribute is matched by its
                    // local name alone.
                    _oneTimeSqlAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("one-time-sql", ""), XmlTypeCode.String);
                }
                return _oneTimeSqlAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_oneTimeSqlAttributes != null)
                    { 
                        // Clear runs while the field still holds the list. Once the field is
                        // nulled, this element keeps no reference through which the old list could
                        // still be emptied.
                        _oneTimeSqlAttributes.Clear();
                        // After this, the next read of OneTimeSql builds a new empty list. A
                        // caller still holding the old instance keeps a cleared list that this
                        // property no longer tracks.
                        _oneTimeSqlAttributes = null;
                    }
                }
                else
                {
                    if (_oneTimeSqlAttributes == null)
                    {
                        // Reached only on the first non-null assignment, or the first after a null
                        // one. Initialize gets the same name and type code as the getter, so a
                        // list made by either path targets the one attribute.
                        _oneTimeSqlAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("one-time-sql", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        // The field is not reassigned here. Any list reference a caller got
                        // earlier from the getter stays the live one and sees the values copied in
                        // from value.
                        XTypedServices.SetList(_oneTimeSqlAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Maps to origfilename, written in lowercase with no separators, unlike the hyphenated
        /// names of most properties here. XML names are case-sensitive, so the exact spelling in
        /// both calls below matters.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> OrigFileName
        {
            get
            {
                if (_origFileNameAttributes == null)
                {
                    _origFileNameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("origfilename", ""), XmlTypeCode.String);
                }
                return _origFileNameAttributes;
            }
            set
            {
                // Assigning null when no list was ever created falls through both checks and does
                // nothing, so clearing twice in a row has no further effect.
                if (value == null)
                {
                    if (_origFileNameAttributes != null)
                    { 
                        _origFileNameAttributes.Clear();
                        _origFileNameAttributes = null;
                    }
                }
                else
                {
                    if (_origFileNameAttributes == null)
                    {
                        // Whichever branch runs, the getter afterwards returns the list held in
                        // the field, so reads after a set reflect the assigned values.
                        _origFileNameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("origfilename", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_origFileNameAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Values are int? read and written under XmlTypeCode.Int, the XML Schema int type, whose
        /// range matches the 32-bit C# int.
        /// </summary>
        public XFeatureFlagTypedAttributeList<int?> PageSize
        {
            get
            {
                if (_pageSizeAttributes == null)
                {
                    _pageSizeAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("pagesize", ""), XmlTypeCode.Int);
                }
                return _pageSizeAttributes;
            }
            set
            {
                // Example sequence: the first PageSize = list goes through Initialize, a second
                // assignment copies into that same object through SetList, PageSize = null clears
                // and drops it, and the next get creates a fresh empty list.
                if (value == null)
                {
                    if (_pageSizeAttributes != null)
                    { 
                        _pageSizeAttributes.Clear();
                        _pageSizeAttributes = null;
                    }
                }
                else
                {
                    if (_pageSizeAttributes == null)
                    {
                        // The int? type argument and XmlTypeCode.Int here must stay the same as in
                        // the getter's constructor call, or the two creation paths would build
                        // lists with differing typing.
                        _pageSizeAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("pagesize", ""), XmlTypeCode.Int);
                    }
                    else
                    {
                        XTypedServices.SetList(_pageSizeAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// A string attribute list with the same lazy creation and replacement rules as the other
        /// properties in this class; nothing here transforms the values.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Password
        {
            get
            {
                if (_passwordAttributes == null)
                {
                    _passwordAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("password", ""), XmlTypeCode.String);
                }
                return _passwordAttributes;
            }
            set
            {
                // Null is the only way to detach the list; assigning an empty list instead keeps a
                // list in the field and goes through Initialize or SetList.
                if (value == null)
                {
                    if (_passwordAttributes != null)
                    { 
                        _passwordAttributes.Clear();
                        _passwordAttributes = null;
                    }
                }
                else
                {
                    if (_passwordAttributes == null)
                    {
                        _passwordAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("password", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_passwordAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Maps to the attribute path as plain strings; the getter and setter agree on the name
        /// path, which keeps both creation paths on the same attribute.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Path
        {
            get
            {
                if (_pathAttributes == null)
                {
                    _pathAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("path", ""), XmlTypeCode.String);
                }
                return _pathAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_pathAttributes != null)
                    { 
                        _pathAttributes.Clear();
                        _pathAttributes = null;
                    }
                }
                else
                {
                    if (_pathAttributes == null)
                    {
                        _pathAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("path", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        // The value argument is read by SetList but not stored in the field, so
                        // later changes a caller makes to value do not pass through this
                        // assignment into the field.
                        XTypedServices.SetList(_pathAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the camel-case attribute name pgFrom. Because XML names are case-sensitive, an
        /// attribute spelled pgfrom or pg-from would not be addressed by this list.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> PgFrom
        {
            get
            {
                if (_pgFromAttributes == null)
                {
                    _pgFromAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("pgFrom", ""), XmlTypeCode.String);
                }
                return _pgFromAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_pgFromAttributes != null)
                    { 
                        _pgFromAttributes.Clear();
                        _pgFromAttributes = null;
                    }
                }
                else
                {
                    if (_pgFromAttributes == null)
                    {
                        _pgFromAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("pgFrom", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_pgFromAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Shares the camel-case naming of PgFrom, but the two lists are independent. Nothing here
        /// checks that both are set together or that their values relate.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> PgTo
        {
            get
            {
                if (_pgToAttributes == null)
                {
                    _pgToAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("pgTo", ""), XmlTypeCode.String);
                }
                return _pgToAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_pgToAttributes != null)
                    { 
                        _pgToAttributes.Clear();
                        _pgToAttributes = null;
                    }
                }
                else
                {
                    if (_pgToAttributes == null)
                    {
                        _pgToAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("pgTo", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_pgToAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// An int? list under XmlTypeCode.Int, so a port number outside the 32-bit int range cannot
        /// be stored as an int value here.
        /// </summary>
        public XFeatureFlagTypedAttributeList<int?> Port
        {
            get
            {
                if (_portAttributes == null)
                {
                    _portAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("port", ""), XmlTypeCode.Int);
                }
                return _portAttributes;
            }
            set
            {
                // Null detaches the list only if one exists; the check keeps Clear from being
                // called on a null field.
                if (value == null)
                {
                    if (_portAttributes != null)
                    { 
                        _portAttributes.Clear();
                        _portAttributes = null;
                    }
                }
                else
                {
                    if (_portAttributes == null)
                    {
                        _portAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("port", ""), XmlTypeCode.Int);
                    }
                    else
                    {
                        XTypedServices.SetList(_portAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// A generic bool? list under XmlTypeCode.Boolean, with no yes and no literals, unlike
        /// ResponseSampled and SampledData. Moving it to that list type means changing the property
        /// type, both construction calls and the backing field together.
        /// </summary>
        public XFeatureFlagTypedAttributeList<bool?> PreferIndSemantics
        {
            get
            {
                if (_preferIndSemanticsAttributes == null)
                {
                    _preferIndSemanticsAttributes = new XFeatureFlagTypedAttributeList<bool?>(this, XName.Get("prefer-ind-semantics", ""), XmlTypeCode.Boolean);
                }
                return _preferIndSemanticsAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_preferIndSemanticsAttributes != null)
                    { 
                        _preferIndSemanticsAttributes.Clear();
                        _preferIndSemanticsAttributes = null;
                    }
                }
                else
                {
                    if (_preferIndSemanticsAttributes == null)
                    {
                        // Initialize is the static factory on the same generic list type the
                        // getter constructs, so a list built by either path has the type the
                        // property declares.
                        _preferIndSemanticsAttributes = XFeatureFlagTypedAttributeList<bool?>.Initialize(this, value, XName.Get("prefer-ind-semantics", ""), XmlTypeCode.Boolean);
                    }
                    else
                    {
                        XTypedServices.SetList(_preferIndSemanticsAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Typed int? under XmlTypeCode.Int, while its companion ProfileName below is a string
        /// list. The two are kept in separate fields and are set independently.
        /// </summary>
        public XFeatureFlagTypedAttributeList<int?> ProfileId
        {
            get
            {
                if (_profileIdAttributes == null)
                {
                    _profileIdAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("profile-id", ""), XmlTypeCode.Int);
                }
                return _profileIdAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_profileIdAttributes != null)
                    { 
                        _profileIdAttributes.Clear();
                        _profileIdAttributes = null;
                    }
                }
                else
                {
                    if (_profileIdAttributes == null)
                    {
                        _profileIdAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("profile-id", ""), XmlTypeCode.Int);
                    }
                    else
                    {
                        XTypedServices.SetList(_profileIdAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Stored as strings and unrelated in code to ProfileId. Setting one to null leaves the
        /// other's list untouched.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> ProfileName
        {
            get
            {
                if (_profileNameAttributes == null)
                {
                    _profileNameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("profile-name", ""), XmlTypeCode.String);
                }
                return _profileNameAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_profileNameAttributes != null)
                    { 
                        _profileNameAttributes.Clear();
                        _profileNameAttributes = null;
                    }
                }
                else
                {
                    if (_profileNameAttributes == null)
                    {
                        _profileNameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("profile-name", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_profileNameAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The project attribute as a string list; it follows the same three-way setter: null
        /// clears and drops, a first value initializes, a later value copies in.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Project
        {
            get
            {
                if (_projectAttributes == null)
                {
                    _projectAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("project", ""), XmlTypeCode.String);
                }
                return _projectAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_projectAttributes != null)
                    { 
                        _projectAttributes.Clear();
                        _projectAttributes = null;
                    }
                }
                else
                {
                    if (_projectAttributes == null)
                    {
                        _projectAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("project", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_projectAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike ProfileId, this identifier is typed as a string under XmlTypeCode.String, so its
        /// values are not limited to integers by this property.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> PropertyId
        {
            get
            {
                if (_propertyIdAttributes == null)
                {
                    _propertyIdAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("property-id", ""), XmlTypeCode.String);
                }
                return _propertyIdAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_propertyIdAttributes != null)
                    { 
                        _propertyIdAttributes.Clear();
                        _propertyIdAttributes = null;
                    }
                }
                else
                {
                    if (_propertyIdAttributes == null)
                    {
                        _propertyIdAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("property-id", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_propertyIdAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Holds property-name strings; the getter's lazy construction means merely reading this
        /// property creates a list even if nothing is ever added to it.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> PropertyName
        {
            get
            {
                if (_propertyNameAttributes == null)
                {
                    _propertyNameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("property-name", ""), XmlTypeCode.String);
                }
                return _propertyNameAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_propertyNameAttributes != null)
                    { 
                        _propertyNameAttributes.Clear();
                        _propertyNameAttributes = null;
                    }
                }
                else
                {
                    if (_propertyNameAttributes == null)
                    {
                        _propertyNameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("property-name", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_propertyNameAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The query-band-spec attribute as strings; any structure inside the text is not parsed or
        /// checked by this property.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> QueryBandSpec
        {
            get
            {
                if (_queryBandSpecAttributes == null)
                {
                    _queryBandSpecAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("query-band-spec", ""), XmlTypeCode.String);
                }
                return _queryBandSpecAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_queryBandSpecAttributes != null)
                    { 
                        _queryBandSpecAttributes.Clear();
                        _queryBandSpecAttributes = null;
                    }
                }
                else
                {
                    if (_queryBandSpecAttributes == null)
                    {
                        _queryBandSpecAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("query-band-spec", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_queryBandSpecAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Typed as a string list, not a Boolean one like ResponseSampled, so this property places
        /// no yes or no restriction on its values.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> RequestUnsampling
        {
            get
            {
                if (_requestUnsamplingAttributes == null)
                {
                    _requestUnsamplingAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("request-unsampling", ""), XmlTypeCode.String);
                }
                return _requestUnsamplingAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_requestUnsamplingAttributes != null)
                    { 
                        _requestUnsamplingAttributes.Clear();
                        _requestUnsamplingAttributes = null;
                    }
                }
                else
                {
                    if (_requestUnsamplingAttributes == null)
                    {
                        _requestUnsamplingAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("request-unsampling", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_requestUnsamplingAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Uses XFeatureFlagNullableBooleanAttributeList rather than the generic list, and both
        /// constructions also receive the literals yes and no after the Boolean type code.
        /// </summary>
        public XFeatureFlagNullableBooleanAttributeList ResponseSampled
        {
            get
            {
                if (_responseSampledAttributes == null)
                {
                    // The literals yes and no appear here and again in the Initialize call below.
                    // If one call site changes without the other, a lazily created list and an
                    // initialized one would be configured differently.
                    _responseSampledAttributes = new XFeatureFlagNullableBooleanAttributeList(this, XName.Get("response-sampled", ""), XmlTypeCode.Boolean, "yes", "no");
                }
                return _responseSampledAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_responseSampledAttributes != null)
                    { 
                        _responseSampledAttributes.Clear();
                        _responseSampledAttributes = null;
                    }
                }
                else
                {
                    if (_responseSampledAttributes == null)
                    {
                        _responseSampledAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("response-sampled", ""), XmlTypeCode.Boolean, "yes", "no");
                    }
                    else
                    {
                        // SetList is not given the yes and no literals, so an existing list keeps
                        // the settings it was constructed with and only its values change.
                        XTypedServices.SetList(_responseSampledAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The role attribute as a string list, following the shared pattern of this class with no
        /// extra handling.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Role
        {
            get
            {
                if (_roleAttributes == null)
                {
                    _roleAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("role", ""), XmlTypeCode.String);
                }
                return _roleAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_roleAttributes != null)
                    { 
                        _roleAttributes.Clear();
                        _roleAttributes = null;
                    }
                }
                else
                {
                    if (_roleAttributes == null)
                    {
                        _roleAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("role", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        XTypedServices.SetList(_roleAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Typed decimal? under XmlTypeCode.Decimal. A version such as 48.1 is held exactly in a C#
        /// decimal, where a double would hold only a close binary approximation.
        /// </summary>
        public XFeatureFlagTypedAttributeList<decimal?> SalesforceApiVersion
        {
            get
            {
                if (_salesforceApiVersionAttributes == null)
                {
                    _salesforceApiVersionAttributes = new XFeatureFlagTypedAttributeList<decimal?>(this, XName.Get("salesforce-api-version", ""), XmlTypeCode.Decimal);
                }
                return _salesforceApiVersionAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_salesforceApiVersionAttributes != null)
                    { 
                        _salesforceApiVersionAttributes.Clear();
                        _salesforceApiVersionAttributes = null;
                    }
                }
                else
                {
                    if (_salesforceApiVersionAttributes == null)
                    {
                        // The decimal? type argument and Decimal type code must match the
                        // getter's, so values read through either creation path have the same
                        // type.
                        _salesforceApiVersionAttributes = XFeatureFlagTypedAttributeList<decimal?>.Initialize(this, value, XName.Get("salesforce-api-version", ""), XmlTypeCode.Decimal);
                    }
                    else
                    {
                        XTypedServices.SetList(_salesforceApiVersionAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// The sample-size attribute as int? under XmlTypeCode.Int, stored separately from
        /// SampleSpace below.
        /// </summary>
        public XFeatureFlagTypedAttributeList<int?> SampleSize
        {
            get
            {
                if (_sampleSizeAttributes == null)
                {
                    _sampleSizeAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("sample-size", ""), XmlTypeCode.Int);
                }
                return _sampleSizeAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_sampleSizeAttributes != null)
                    { 
                        _sampleSizeAttributes.Clear();
                        _sampleSizeAttributes = null;
                    }
                }
                else
                {
                    if (_sampleSizeAttributes == null)
                    {
                        _sampleSizeAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("sample-size", ""), XmlTypeCode.Int);
                    }
                    else
                    {
                        XTypedServices.SetList(_sampleSizeAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Independent of SampleSize. No code here compares the two counts or requires one to be
        /// set when the other is.
        /// </summary>
        public XFeatureFlagTypedAttributeList<int?> SampleSpace
        {
            get
            {
                if (_sampleSpaceAttributes == null)
                {
                    _sampleSpaceAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("sample-space", ""), XmlTypeCode.Int);
                }
                return _sampleSpaceAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_sampleSpaceAttributes != null)
                    { 
                        _sampleSpaceAttributes.Clear();
                        _sampleSpaceAttributes = null;
                    }
                }
                else
                {
                    if (_sampleSpaceAttributes == null)
                    {
                        _sampleSpaceAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("sample-space", ""), XmlTypeCode.Int);
                    }
                    else
                    {
                        XTypedServices.SetList(_sampleSpaceAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Built the same way as ResponseSampled, with the nullable Boolean list type and the
        /// literals yes and no in both constructions.
        /// </summary>
        public XFeatureFlagNullableBooleanAttributeList SampledData
        {
            get
            {
                if (_sampledDataAttributes == null)
                {
                    _sampledDataAttributes = new XFeatureFlagNullableBooleanAttributeList(this, XName.Get("sampled-data", ""), XmlTypeCode.Boolean, "yes", "no");
                }
                return _sampledDataAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_sampledDataAttributes != null)
                    { 
                        // Clearing before nulling gives SampledData the same detach order as every
                        // other property, so a held reference to the old list sees it emptied.
                        _sampledDataAttributes.Clear();
                        _sampledDataAttributes = null;
                    }
                }
                else
                {
                    if (_sampledDataAttributes == null)
                    {
                        _sampledDataAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("sampled-data", ""), XmlTypeCode.Boolean, "yes", "no");
                    }
                    else
                    {
                        XTypedServices.SetList(_sampledDataAttributes, value);
                    }
                }
            }
        }

        /// <summary>
        /// Inside DataConnection, the simple name Schema resolves to this property before any
        /// namespace, because class members are looked up first. A reference to the
        /// System.Xml.Schema namespace from this class therefore needs its full name.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Schema
        {
            get
            {
                if (_schemaAttributes == null)
                {
                    _schemaAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("schema", ""), XmlTypeCode.String);
                }
                return _schemaAttributes;
            }
            set
            {
                if (value == null)
                {
                    if (_schemaAttributes != null)
                    { 
                        _schemaAttributes.Clear();
                        _schemaAttributes = null;
                    }
                }
                else
                {
                    if (_schemaAttributes == null)
                    {
                        _schemaAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("schema", ""), XmlTypeCode.String);
                    }
                    else
                    {
                        // As with the other properties, reassigning a new list to Schema keeps the
                        // same backing object, so the identity returned by the getter changes only
                        // after a null assignment.
                        XTypedServices.SetList(_schemaAttributes, value);
                    }
                }
            }
        }
    }
}
