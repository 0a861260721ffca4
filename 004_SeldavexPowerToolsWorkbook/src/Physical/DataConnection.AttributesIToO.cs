/*
 * Gives the DataConnection element typed access to a run of its XML attributes, each wrapped in a
 * feature-flag attribute list bound to this element. Every property follows the same pattern: the
 * getter creates its list the first time it is read and reuses it afterwards, and the setter
 * either discards the list, builds it from the given values, or loads the values into the list it
 * already has. All attribute names are created with an empty namespace, so they are unqualified
 * attributes. Each property owns one backing field and touches no other, so properties can be read
 * or set in any order without affecting one another.
 */
using System;
using System.Xml.Linq;
using System.Xml.Schema;
using global::Xml.Schema.Linq;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;

#pragma warning disable 1591

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class @DataConnection : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Exposes the "imex" attribute as a nullable-boolean list. It is one of two properties
        /// here that use the dedicated nullable-boolean list type, which takes two extra strings
        /// after the type code.
        /// </summary>
        public XFeatureFlagNullableBooleanAttributeList Imex
        {
            // DebuggerStepThrough makes the debugger step over this accessor, so stepping through
            // caller code does not stop inside the lazy-creation logic.
            [DebuggerStepThrough]
            get
            {
                // For a reference type, default(T) is null, so this is a plain null check. The
                // list is built only on the first read, bound to this element, and the same
                // instance is returned on every later read until the setter clears it.
                if (_imexAttributes == default(XFeatureFlagNullableBooleanAttributeList))
                    _imexAttributes = new XFeatureFlagNullableBooleanAttributeList(this, XName.Get("imex", ""), XmlTypeCode.Boolean, "1", "0");
                // The returned list is never null, so callers can add to or enumerate it without
                // checking first, even when the attribute has never been set.
                return _imexAttributes;
            }
            // The setter has three outcomes, chosen by whether the incoming value is null and
            // whether a list already exists.
            [DebuggerStepThrough]
            set
            {
                // A null value resets the property instead of storing null. After the reset, the
                // next read of Imex creates a fresh, empty list.
                if (value == null)
                {
                    // This guard makes a null assignment a no-op when no list was ever created, so
                    // a property that was never read or set stays unallocated.
                    if (_imexAttributes != default(XFeatureFlagNullableBooleanAttributeList))
                    {
                        // Clear runs before the field is dropped so the list empties itself while
                        // it is still reachable. Any caller still holding the old reference sees
                        // it empty, not stale.
                        _imexAttributes.Clear();
                        // Nulling the field sends the next getter call back into the lazy-creation
                        // branch, so a later read starts from an empty list.
                        _imexAttributes = null;
                    }
                }
                else if (_imexAttributes == default(XFeatureFlagNullableBooleanAttributeList))
                    _imexAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("imex", ""), XmlTypeCode.Boolean, "1", "0");
                else
                    XTypedServices.SetList(_imexAttributes, value);
            }
        }
        
        /// <summary>
        /// Exposes "increment-key" as a list of strings with XmlTypeCode.String. A worked trace of
        /// the setter: when the field is null, assigning a list goes through Initialize; assigning
        /// a second list goes through XTypedServices.SetList on the same object; assigning null
        /// clears it and nulls the field; a later read then creates a new empty list.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> IncrementKey
        {
            [DebuggerStepThrough]
            get
            {
                // The attribute name passed here must match the one in the setter's Initialize
                // call. If only one is changed, a list reached through the getter and one reached
                // through the setter would address different attributes.
                if (_incrementKeyAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _incrementKeyAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("increment-key", ""), XmlTypeCode.String);
                // The cached instance is the one later handed to XTypedServices.SetList, so
                // references taken from this getter still point at the live list after a non-null
                // assignment.
                return _incrementKeyAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                // Null clears and forgets the list, exactly as in Imex. Only the element type and
                // attribute name differ between these properties.
                if (value == null)
                {
                    if (_incrementKeyAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _incrementKeyAttributes.Clear();
                        _incrementKeyAttributes = null;
                    }
                }
                else if (_incrementKeyAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _incrementKeyAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("increment-key", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_incrementKeyAttributes, value);
            }
        }
        
        /// <summary>
        /// Exposes "incremental-refresh-enabled" as a typed list of Boolean? with
        /// XmlTypeCode.Boolean. It uses the generic typed list rather than the nullable-boolean
        /// list, so no pair of strings follows the type code.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Boolean?> IncrementalRefreshEnabled
        {
            [DebuggerStepThrough]
            get
            {
                // The element type Boolean? here must agree with XmlTypeCode.Boolean. Changing one
                // without the other would mismatch the CLR type and the schema type given to the
                // list.
                if (_incrementalRefreshEnabledAttributes == default(XFeatureFlagTypedAttributeList<System.Boolean?>))
                    _incrementalRefreshEnabledAttributes = new XFeatureFlagTypedAttributeList<System.Boolean?>(this, XName.Get("incremental-refresh-enabled", ""), XmlTypeCode.Boolean);
                return _incrementalRefreshEnabledAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    // Only an existing list is cleared; a never-created list needs no work.
                    if (_incrementalRefreshEnabledAttributes != default(XFeatureFlagTypedAttributeList<System.Boolean?>))
                    {
                        _incrementalRefreshEnabledAttributes.Clear();
                        _incrementalRefreshEnabledAttributes = null;
                    }
                }
                else if (_incrementalRefreshEnabledAttributes == default(XFeatureFlagTypedAttributeList<System.Boolean?>))
                    _incrementalRefreshEnabledAttributes = XFeatureFlagTypedAttributeList<System.Boolean?>.Initialize(this, value, XName.Get("incremental-refresh-enabled", ""), XmlTypeCode.Boolean);
                else
                    XTypedServices.SetList(_incrementalRefreshEnabledAttributes, value);
            }
        }
        /// <summary>
        /// Exposes the "instanceurl" attribute as a list of strings. The XML name is all lowercase
        /// although the property name is PascalCase, so a lookup by name must use the string
        /// literal, not the property name.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> InstanceUrl
        {
            [DebuggerStepThrough]
            get
            {
                // The same lazy-creation pattern applies: on first access a list is created that
                // is tied to this element and to the unqualified "instanceurl" name.
                if (_instanceUrlAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _instanceUrlAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("instanceurl", ""), XmlTypeCode.String);
                return _instanceUrlAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    // If the field is already null, assigning null leaves everything unchanged.
                    if (_instanceUrlAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _instanceUrlAttributes.Clear();
                        _instanceUrlAttributes = null;
                    }
                }
                else if (_instanceUrlAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _instanceUrlAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("instanceurl", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_instanceUrlAttributes, value);
            }
        }
        
        /// <summary>
        /// Exposes "interpretationMode" as a typed list of Int32? with XmlTypeCode.Int. The XML
        /// name keeps its internal capital letter, and the literal must be matched exactly,
        /// including case.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Int32?> InterpretationMode
        {
            [DebuggerStepThrough]
            get
            {
                // Int32? pairs with XmlTypeCode.Int, just as Boolean? pairs with
                // XmlTypeCode.Boolean above. Keep the two consistent when editing.
                if (_interpretationModeAttributes == default(XFeatureFlagTypedAttributeList<System.Int32?>))
                    _interpretationModeAttributes = new XFeatureFlagTypedAttributeList<System.Int32?>(this, XName.Get("interpretationMode", ""), XmlTypeCode.Int);
                return _interpretationModeAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                // Null clears and discards the list. A non-null value either initializes a new
                // list or reloads the existing one.
                if (value == null)
                {
                    if (_interpretationModeAttributes != default(XFeatureFlagTypedAttributeList<System.Int32?>))
                    {
                        _interpretationModeAttributes.Clear();
                        _interpretationModeAttributes = null;
                    }
                }
                else if (_interpretationModeAttributes == default(XFeatureFlagTypedAttributeList<System.Int32?>))
                    _interpretationModeAttributes = XFeatureFlagTypedAttributeList<System.Int32?>.Initialize(this, value, XName.Get("interpretationMode", ""), XmlTypeCode.Int);
                else
                    XTypedServices.SetList(_interpretationModeAttributes, value);
            }
        }
        /// <summary>
        /// Exposes the "kind" attribute as a list of strings.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> Kind
        {
            [DebuggerStepThrough]
            get
            {
                // The list object is shared by every read of Kind on this element until a null
                // assignment discards it.
                if (_kindAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _kindAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("kind", ""), XmlTypeCode.String);
                return _kindAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_kindAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _kindAttributes.Clear();
                        _kindAttributes = null;
                    }
                }
                else if (_kindAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _kindAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("kind", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_kindAttributes, value);
            }
        }
        
        /// <summary>
        /// Exposes "lastRecord" as a list of strings, typed with XmlTypeCode.String rather than a
        /// numeric code, so its values are handled as text here.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> LastRecord
        {
            [DebuggerStepThrough]
            get
            {
                // This lazy creation happens on first read, so reading LastRecord only to inspect
                // it still allocates a list for this element.
                if (_lastRecordAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _lastRecordAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("lastRecord", ""), XmlTypeCode.String);
                return _lastRecordAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_lastRecordAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _lastRecordAttributes.Clear();
                        _lastRecordAttributes = null;
                    }
                }
                else if (_lastRecordAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _lastRecordAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("lastRecord", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_lastRecordAttributes, value);
            }
        }
        
        
        /// <summary>
        /// Exposes "local-wdc" as a list of strings. The hyphenated XML name differs from the
        /// property name, so use the literal when searching for the attribute.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> LocalWdc
        {
            [DebuggerStepThrough]
            get
            {
                // Both this getter and the Initialize call in the setter use the same literal
                // "local-wdc", which keeps the two paths on the same attribute.
                if (_localWdcAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _localWdcAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("local-wdc", ""), XmlTypeCode.String);
                return _localWdcAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_localWdcAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _localWdcAttributes.Clear();
                        _localWdcAttributes = null;
                    }
                }
                else if (_localWdcAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _localWdcAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("local-wdc", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_localWdcAttributes, value);
            }
        }
        
        
        /// <summary>
        /// Exposes "login_title" as a list of strings. The XML name uses an underscore, unlike the
        /// hyphenated names elsewhere here, and must be copied exactly.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> LoginTitle
        {
            [DebuggerStepThrough]
            get
            {
                // The list is created on first read and cached in its backing field.
                if (_loginTitleAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _loginTitleAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("login_title", ""), XmlTypeCode.String);
                return _loginTitleAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_loginTitleAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _loginTitleAttributes.Clear();
                        _loginTitleAttributes = null;
                    }
                }
                else if (_loginTitleAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _loginTitleAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("login_title", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_loginTitleAttributes, value);
            }
        }
        
        /// <summary>
        /// Exposes "maxfieldlength" as a typed list of Int32? with XmlTypeCode.Int. This is one of
        /// two integer-typed properties in this part, the other being InterpretationMode.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.Int32?> MaxFieldLength
        {
            [DebuggerStepThrough]
            get
            {
                // The type code Int goes with the Int32? element type, in both this constructor
                // call and the setter's Initialize call.
                if (_maxFieldLengthAttributes == default(XFeatureFlagTypedAttributeList<System.Int32?>))
                    _maxFieldLengthAttributes = new XFeatureFlagTypedAttributeList<System.Int32?>(this, XName.Get("maxfieldlength", ""), XmlTypeCode.Int);
                return _maxFieldLengthAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_maxFieldLengthAttributes != default(XFeatureFlagTypedAttributeList<System.Int32?>))
                    {
                        _maxFieldLengthAttributes.Clear();
                        _maxFieldLengthAttributes = null;
                    }
                }
                else if (_maxFieldLengthAttributes == default(XFeatureFlagTypedAttributeList<System.Int32?>))
                    _maxFieldLengthAttributes = XFeatureFlagTypedAttributeList<System.Int32?>.Initialize(this, value, XName.Get("maxfieldlength", ""), XmlTypeCode.Int);
                else
                    XTypedServices.SetList(_maxFieldLengthAttributes, value);
            }
        }
        /// <summary>
        /// Exposes "mdwpath" as a list of strings, all lowercase in XML.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> MdwPath
        {
            [DebuggerStepThrough]
            get
            {
                // Creates and caches the list on first access, as the other getters do.
                if (_mdwPathAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _mdwPathAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("mdwpath", ""), XmlTypeCode.String);
                return _mdwPathAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_mdwPathAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _mdwPathAttributes.Clear();
                        _mdwPathAttributes = null;
                    }
                }
                else if (_mdwPathAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _mdwPathAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("mdwpath", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_mdwPathAttributes, value);
            }
        }
        /// <summary>
        /// Exposes "metrics" as a list of strings.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> Metrics
        {
            [DebuggerStepThrough]
            get
            {
                // One list instance per element serves all reads until the setter resets it with
                // null.
                if (_metricsAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _metricsAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("metrics", ""), XmlTypeCode.String);
                return _metricsAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_metricsAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _metricsAttributes.Clear();
                        _metricsAttributes = null;
                    }
                }
                else if (_metricsAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _metricsAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("metrics", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_metricsAttributes, value);
            }
        }
        
        /// <summary>
        /// Exposes "mimeType" as a list of strings, with the XML name in mixed case.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> MimeType
        {
            [DebuggerStepThrough]
            get
            {
                // The name literal's case matters, because the name is used exactly as written, in
                // both this getter and the setter.
                if (_mimeTypeAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _mimeTypeAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("mimeType", ""), XmlTypeCode.String);
                return _mimeTypeAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_mimeTypeAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _mimeTypeAttributes.Clear();
                        _mimeTypeAttributes = null;
                    }
                }
                else if (_mimeTypeAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _mimeTypeAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("mimeType", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_mimeTypeAttributes, value);
            }
        }
        
        /// <summary>
        /// Exposes "minimum-driver-version" as a list of strings. Values stay text here; nothing in
        /// this property parses them as numbers.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> MinimumDriverVersion
        {
            [DebuggerStepThrough]
            get
            {
                // Creates the list on first read and keeps it for later reads.
                if (_minimumDriverVersionAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _minimumDriverVersionAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("minimum-driver-version", ""), XmlTypeCode.String);
                return _minimumDriverVersionAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_minimumDriverVersionAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _minimumDriverVersionAttributes.Clear();
                        _minimumDriverVersionAttributes = null;
                    }
                }
                else if (_minimumDriverVersionAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _minimumDriverVersionAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("minimum-driver-version", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_minimumDriverVersionAttributes, value);
            }
        }
        
        /// <summary>
        /// Exposes "odbc-connect-string-extras" as a list of strings, handled the same way as the
        /// other string-typed attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> OdbcConnectStringExtras
        {
            [DebuggerStepThrough]
            get
            {
                // Creates the list on first read, bound to this element and to the unqualified
                // hyphenated name.
                if (_odbcConnectStringExtrasAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _odbcConnectStringExtrasAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("odbc-connect-string-extras", ""), XmlTypeCode.String);
                return _odbcConnectStringExtrasAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_odbcConnectStringExtrasAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _odbcConnectStringExtrasAttributes.Clear();
                        _odbcConnectStringExtrasAttributes = null;
                    }
                }
                else if (_odbcConnectStringExtrasAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _odbcConnectStringExtrasAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("odbc-connect-string-extras", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_odbcConnectStringExtrasAttributes, value);
            }
        }
        
        /// <summary>
        /// Exposes "odbc-dbms-name" as a list of strings.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> OdbcDbmsName
        {
            [DebuggerStepThrough]
            get
            {
                // The backing field stays null until this first read or a non-null assignment.
                if (_odbcDbmsNameAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _odbcDbmsNameAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("odbc-dbms-name", ""), XmlTypeCode.String);
                return _odbcDbmsNameAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_odbcDbmsNameAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _odbcDbmsNameAttributes.Clear();
                        _odbcDbmsNameAttributes = null;
                    }
                }
                else if (_odbcDbmsNameAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _odbcDbmsNameAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("odbc-dbms-name", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_odbcDbmsNameAttributes, value);
            }
        }
        
        /// <summary>
        /// Exposes "odbc-driver" as a list of strings.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> OdbcDriver
        {
            [DebuggerStepThrough]
            get
            {
                // Creates and caches the list the same way as the other getters.
                if (_odbcDriverAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _odbcDriverAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("odbc-driver", ""), XmlTypeCode.String);
                return _odbcDriverAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_odbcDriverAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _odbcDriverAttributes.Clear();
                        _odbcDriverAttributes = null;
                    }
                }
                else if (_odbcDriverAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _odbcDriverAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("odbc-driver", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_odbcDriverAttributes, value);
            }
        }
        /// <summary>
        /// Exposes "odbc-dsn" as a list of strings.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> OdbcDsn
        {
            [DebuggerStepThrough]
            get
            {
                // Lazily creates the list; later reads return the cached instance.
                if (_odbcDsnAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _odbcDsnAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("odbc-dsn", ""), XmlTypeCode.String);
                return _odbcDsnAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_odbcDsnAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _odbcDsnAttributes.Clear();
                        _odbcDsnAttributes = null;
                    }
                }
                else if (_odbcDsnAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _odbcDsnAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("odbc-dsn", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_odbcDsnAttributes, value);
            }
        }
        
        /// <summary>
        /// Exposes "odbc-native-protocol" as the second nullable-boolean list in this part. It
        /// passes "yes" and "no" after the type code where Imex passes "1" and "0", so the two
        /// boolean attributes are built with different string pairs.
        /// </summary>
        public XFeatureFlagNullableBooleanAttributeList OdbcNativeProtocol
        {
            [DebuggerStepThrough]
            get
            {
                // The string pair here must match the one in the setter's Initialize call.
                // Otherwise a list created by reading would be configured differently from one
                // created by assigning.
                if (_odbcNativeProtocolAttributes == default(XFeatureFlagNullableBooleanAttributeList))
                    _odbcNativeProtocolAttributes = new XFeatureFlagNullableBooleanAttributeList(this, XName.Get("odbc-native-protocol", ""), XmlTypeCode.Boolean, "yes", "no");
                return _odbcNativeProtocolAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                // Null resets the list. A non-null value initializes a new list with the same
                // name, type code and string pair, or reloads the existing list.
                if (value == null)
                {
                    if (_odbcNativeProtocolAttributes != default(XFeatureFlagNullableBooleanAttributeList))
                    {
                        _odbcNativeProtocolAttributes.Clear();
                        _odbcNativeProtocolAttributes = null;
                    }
                }
                else if (_odbcNativeProtocolAttributes == default(XFeatureFlagNullableBooleanAttributeList))
                    _odbcNativeProtocolAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("odbc-native-protocol", ""), XmlTypeCode.Boolean, "yes", "no");
                else
                    XTypedServices.SetList(_odbcNativeProtocolAttributes, value);
            }
        }
        /// <summary>
        /// Exposes "odbc-suppress-connection-pooling" as a list of strings with XmlTypeCode.String,
        /// not as a boolean list like OdbcNativeProtocol, so its values pass through this property
        /// as text.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> OdbcSuppressConnectionPooling
        {
            [DebuggerStepThrough]
            get
            {
                // Creates the list on first read and caches it.
                if (_odbcSuppressConnectionPoolingAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _odbcSuppressConnectionPoolingAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("odbc-suppress-connection-pooling", ""), XmlTypeCode.String);
                return _odbcSuppressConnectionPoolingAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_odbcSuppressConnectionPoolingAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _odbcSuppressConnectionPoolingAttributes.Clear();
                        _odbcSuppressConnectionPoolingAttributes = null;
                    }
                }
                else if (_odbcSuppressConnectionPoolingAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _odbcSuppressConnectionPoolingAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("odbc-suppress-connection-pooling", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_odbcSuppressConnectionPoolingAttributes, value);
            }
        }
        
        /// <summary>
        /// Exposes "odbc-use-connection-pooling" as a list of strings, typed the same way as
        /// OdbcSuppressConnectionPooling.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> OdbcUseConnectionPooling
        {
            [DebuggerStepThrough]
            get
            {
                // Lazily creates the list with XmlTypeCode.String.
                if (_odbcUseConnectionPoolingAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _odbcUseConnectionPoolingAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("odbc-use-connection-pooling", ""), XmlTypeCode.String);
                return _odbcUseConnectionPoolingAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                if (value == null)
                {
                    if (_odbcUseConnectionPoolingAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _odbcUseConnectionPoolingAttributes.Clear();
                        _odbcUseConnectionPoolingAttributes = null;
                    }
                }
                else if (_odbcUseConnectionPoolingAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _odbcUseConnectionPoolingAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("odbc-use-connection-pooling", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_odbcUseConnectionPoolingAttributes, value);
            }
        }
        /// <summary>
        /// Exposes "ogr-grid-shift-folder" as a list of strings. It follows the same get and set
        /// contract as every other property here, so changing the pattern means changing all of
        /// them alike.
        /// </summary>
        public XFeatureFlagTypedAttributeList<System.String> OgrGridShiftFolder
        {
            [DebuggerStepThrough]
            get
            {
                // Creates the list on first access and returns the same instance until a null
                // assignment.
                if (_ogrGridShiftFolderAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _ogrGridShiftFolderAttributes = new XFeatureFlagTypedAttributeList<System.String>(this, XName.Get("ogr-grid-shift-folder", ""), XmlTypeCode.String);
                return _ogrGridShiftFolderAttributes;
            }
            [DebuggerStepThrough]
            set
            {
                // Null clears and drops the list. Otherwise the value either seeds a new list
                // through Initialize or is loaded into the existing one through
                // XTypedServices.SetList.
                if (value == null)
                {
                    if (_ogrGridShiftFolderAttributes != default(XFeatureFlagTypedAttributeList<System.String>))
                    {
                        _ogrGridShiftFolderAttributes.Clear();
                        _ogrGridShiftFolderAttributes = null;
                    }
                }
                else if (_ogrGridShiftFolderAttributes == default(XFeatureFlagTypedAttributeList<System.String>))
                    _ogrGridShiftFolderAttributes = XFeatureFlagTypedAttributeList<System.String>.Initialize(this, value, XName.Get("ogr-grid-shift-folder", ""), XmlTypeCode.String);
                else
                    XTypedServices.SetList(_ogrGridShiftFolderAttributes, value);
            }
        }
    }
}
#pragma warning restore 1591
