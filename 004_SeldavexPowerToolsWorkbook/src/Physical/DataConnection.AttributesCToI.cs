/*
 * Presents attributes of a data-connection element as lazily created list objects, one backing
 * field per attribute, each tied to this element, an XML attribute name and an XmlTypeCode. Every
 * getter builds its list on the first read and caches it, so reads do not return null. Every
 * setter handles three cases: null drops the list after clearing it, a value with no list yet goes
 * through the static Initialize, and a value with an existing list is passed to
 * XTypedServices.SetList on that same instance. Most lists hold strings, one holds int?, and the
 * yes/no lists pass "yes" and "no" after XmlTypeCode.Boolean.
 */
using Seldavex.PowerTools.Workbook.Physical.FeatureFlag;
using System;
using System.Xml.Schema;
using System.Xml.Linq;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    /// <summary>
    /// The type of Data Sources.
    /// </summary>
    public partial class DataConnection : XTypedElement, IXMetaData 
    {
        /// <summary>
        /// Gets a list of Currency attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Currency { 
            // The list is created the first time Currency is read and stored in
            // _currencyAttributes, so every later read returns that same instance until null is
            // assigned. The list is bound to this element and to the attribute name "currency".
            get {
                if (null == _currencyAttributes) _currencyAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("currency", ""), XmlTypeCode.String);
                return _currencyAttributes;
            } 
			// Assigning null removes the list. Assigning a list either builds the backing list
			// from it or feeds its values into the list that already exists, so an instance a
			// caller got from the getter stays the one in use.
			set {
				if (null == value) {
					// If the list was never created, assigning null does nothing. For example, a
					// fresh element given Currency = null keeps _currencyAttributes null, and the
					// next read builds an empty list.
					if (null != _currencyAttributes) {
					    // Clear runs on the old instance before the field is dropped, so a caller
					    // still holding that instance sees it emptied rather than keeping stale
					    // values. A later read of Currency then builds a new, separate list.
					    _currencyAttributes.Clear();
                        _currencyAttributes = null;
                    }
				} else {
					// Initialize is used only when no list exists yet. It must get the same name
					// and XmlTypeCode as the getter's constructor call, or a list made by reading
					// and one made by assigning would address different attributes.
					if (null == _currencyAttributes) _currencyAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("currency", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_currencyAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of DataRefreshTime attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> DataRefreshTime { 
            get {
                // The XML name is the camel-cased "dataRefreshTime", while most other properties
                // here use hyphenated lower-case names. The attribute name therefore cannot be
                // derived from the property name by one rule and must be kept as written in both
                // places.
                if (null == _dataRefreshTimeAttributes) _dataRefreshTimeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("dataRefreshTime", ""), XmlTypeCode.String);
                return _dataRefreshTimeAttributes;
            } 
			set {
				if (null == value) {
					if (null != _dataRefreshTimeAttributes) {
					    _dataRefreshTimeAttributes.Clear();
                        _dataRefreshTimeAttributes = null;
                    }
				} else {
					// Example: assigning a two-item list while _dataRefreshTimeAttributes is null
					// goes through Initialize. Assigning another list afterwards goes to SetList,
					// and the field keeps pointing at the instance the first call created.
					if (null == _dataRefreshTimeAttributes) _dataRefreshTimeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("dataRefreshTime", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_dataRefreshTimeAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of DateType attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<int?> DateType { 
            get {
                // This is the only list here typed as int?, paired with XmlTypeCode.Int. The
                // generic argument and the type code have to change together, in this line and in
                // the setter's Initialize call, or the two paths would describe the value
                // differently.
                if (null == _dateTypeAttributes) _dateTypeAttributes = new XFeatureFlagTypedAttributeList<int?>(this, XName.Get("date-type", ""), XmlTypeCode.Int);
                return _dateTypeAttributes;
            } 
			set {
				if (null == value) {
					if (null != _dateTypeAttributes) {
					    _dateTypeAttributes.Clear();
                        _dateTypeAttributes = null;
                    }
				} else {
					// This is the int? counterpart of the getter's constructor. The arguments are
					// the same except that the assigned values come right after the owning
					// element.
					if (null == _dateTypeAttributes) _dateTypeAttributes = XFeatureFlagTypedAttributeList<int?>.Initialize(this, value, XName.Get("date-type", ""), XmlTypeCode.Int);
					else XTypedServices.SetList(_dateTypeAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of DbFormat attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> DbFormat { 
            get {
                // The list is created on read, not when the element is built, so an element that
                // never touches DbFormat holds no list object for it.
                if (null == _dbFormatAttributes) _dbFormatAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("db-format", ""), XmlTypeCode.String);
                return _dbFormatAttributes;
            } 
			set {
				if (null == value) {
					if (null != _dbFormatAttributes) {
					    _dbFormatAttributes.Clear();
                        _dbFormatAttributes = null;
                    }
				} else {
					if (null == _dbFormatAttributes) _dbFormatAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("db-format", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_dbFormatAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of DbName attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> DbName { 
            get {
                // The XML name is the lower-case "dbname"; the capital N in the property name has
                // no counterpart in the attribute name.
                if (null == _dbNameAttributes) _dbNameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("dbname", ""), XmlTypeCode.String);
                return _dbNameAttributes;
            } 
			set {
				if (null == value) {
					if (null != _dbNameAttributes) {
					    _dbNameAttributes.Clear();
                        _dbNameAttributes = null;
                    }
				} else {
					// Assigning DbName twice, once before any read and once after, runs Initialize
					// on the first call and SetList on the second. Both calls act on the one
					// instance stored in _dbNameAttributes.
					if (null == _dbNameAttributes) _dbNameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("dbname", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_dbNameAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of DefaultSettings attributes.
        /// </summary>
        public XFeatureFlagNullableBooleanAttributeList DefaultSettings { 
			get {
                // The yes/no attributes use a separate list type that takes "yes" and "no" after
                // XmlTypeCode.Boolean. These two strings appear in the same order here and in the
                // setter's Initialize, and changing them in only one place would make reading and
                // assigning disagree.
                if (null == _defaultSettingsAttributes) _defaultSettingsAttributes = new XFeatureFlagNullableBooleanAttributeList (this, XName.Get("default-settings", ""), XmlTypeCode.Boolean, "yes", "no");
                return _defaultSettingsAttributes;
            } 
			// The setter follows the same three cases as the string lists. Only the list type and
			// the two extra strings differ.
			set {
				if (null == value) {
					if (null != _defaultSettingsAttributes) {
					    _defaultSettingsAttributes.Clear();
                        _defaultSettingsAttributes = null;
                    }
				} else {
					if (null == _defaultSettingsAttributes) _defaultSettingsAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("default-settings", ""), XmlTypeCode.Boolean, "yes", "no");
					else XTypedServices.SetList(_defaultSettingsAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of Dimensions attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Dimensions { 
            get {
                // Dimensions is kept as a plain string list under the lower-case name
                // "dimensions", with no further typing of its contents.
                if (null == _dimensionsAttributes) _dimensionsAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("dimensions", ""), XmlTypeCode.String);
                return _dimensionsAttributes;
            } 
			set {
				if (null == value) {
					if (null != _dimensionsAttributes) {
					    _dimensionsAttributes.Clear();
                        _dimensionsAttributes = null;
                    }
				} else {
					if (null == _dimensionsAttributes) _dimensionsAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("dimensions", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_dimensionsAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of Directory attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Directory { 
            get {
                if (null == _directoryAttributes) _directoryAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("directory", ""), XmlTypeCode.String);
                return _directoryAttributes;
            } 
			// Null clears and discards the directory list. A non-null value either creates it or
			// refills the existing one, so code holding the earlier instance keeps seeing current
			// values.
			set {
				if (null == value) {
					if (null != _directoryAttributes) {
					    _directoryAttributes.Clear();
                        _directoryAttributes = null;
                    }
				} else {
					if (null == _directoryAttributes) _directoryAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("directory", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_directoryAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of DisableUnicode attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> DisableUnicode { 
            get {
                // disable-unicode is a string list with XmlTypeCode.String, not one of the yes/no
                // lists, so assigned values pass through as text.
                if (null == _disableUnicodeAttributes) _disableUnicodeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("disable-unicode", ""), XmlTypeCode.String);
                return _disableUnicodeAttributes;
            } 
			set {
				if (null == value) {
					if (null != _disableUnicodeAttributes) {
					    _disableUnicodeAttributes.Clear();
                        _disableUnicodeAttributes = null;
                    }
				} else {
					if (null == _disableUnicodeAttributes) _disableUnicodeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("disable-unicode", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_disableUnicodeAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of Driver attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> Driver { 
            get {
                if (null == _driverAttributes) _driverAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("driver", ""), XmlTypeCode.String);
                return _driverAttributes;
            } 
			// The driver attribute follows the common setter pattern. A null assignment on a list
			// that was never read leaves _driverAttributes untouched.
			set {
				if (null == value) {
					if (null != _driverAttributes) {
					    _driverAttributes.Clear();
                        _driverAttributes = null;
                    }
				} else {
					if (null == _driverAttributes) _driverAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("driver", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_driverAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of EncryptionMode attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> EncryptionMode { 
            get {
                // The XML name is camel-cased "encryptionMode". Its values are handled as strings
                // under XmlTypeCode.String.
                if (null == _encryptionModeAttributes) _encryptionModeAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("encryptionMode", ""), XmlTypeCode.String);
                return _encryptionModeAttributes;
            } 
			set {
				if (null == value) {
					if (null != _encryptionModeAttributes) {
					    _encryptionModeAttributes.Clear();
                        _encryptionModeAttributes = null;
                    }
				} else {
					if (null == _encryptionModeAttributes) _encryptionModeAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("encryptionMode", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_encryptionModeAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of EndDate attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> EndDate { 
            get {
                // end-date is declared with XmlTypeCode.String and a string list, so its values
                // are not handled as a date type by this property.
                if (null == _endDateAttributes) _endDateAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("end-date", ""), XmlTypeCode.String);
                return _endDateAttributes;
            } 
			set {
				if (null == value) {
					if (null != _endDateAttributes) {
					    _endDateAttributes.Clear();
                        _endDateAttributes = null;
                    }
				} else {
					if (null == _endDateAttributes) _endDateAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("end-date", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_endDateAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of EnumWithPermissions attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> EnumWithPermissions { 
            get {
                if (null == _enumWithPermissionsAttributes) _enumWithPermissionsAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("enum-with-permissions", ""), XmlTypeCode.String);
                return _enumWithPermissionsAttributes;
            } 
			set {
				if (null == value) {
					if (null != _enumWithPermissionsAttributes) {
					    _enumWithPermissionsAttributes.Clear();
                        _enumWithPermissionsAttributes = null;
                    }
				} else {
					if (null == _enumWithPermissionsAttributes) _enumWithPermissionsAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("enum-with-permissions", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_enumWithPermissionsAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of ExpectedDriverVersion attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> ExpectedDriverVersion { 
            get {
                // The getter creates the list once under "expected-driver-version". The same
                // hyphenated name must appear in the setter's Initialize call.
                if (null == _expectedDriverVersionAttributes) _expectedDriverVersionAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("expected-driver-version", ""), XmlTypeCode.String);
                return _expectedDriverVersionAttributes;
            } 
			set {
				if (null == value) {
					if (null != _expectedDriverVersionAttributes) {
					    _expectedDriverVersionAttributes.Clear();
                        _expectedDriverVersionAttributes = null;
                    }
				} else {
					if (null == _expectedDriverVersionAttributes) _expectedDriverVersionAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("expected-driver-version", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_expectedDriverVersionAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of FileName attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> FileName { 
            get {
                // The XML name is the lower-case "filename", which differs in casing from the
                // property FileName.
                if (null == _fileNameAttributes) _fileNameAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("filename", ""), XmlTypeCode.String);
                return _fileNameAttributes;
            } 
			set {
				if (null == value) {
					if (null != _fileNameAttributes) {
					    _fileNameAttributes.Clear();
                        _fileNameAttributes = null;
                    }
				} else {
					if (null == _fileNameAttributes) _fileNameAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("filename", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_fileNameAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of ForceCharacterSet attributes.
        /// </summary>
        public XFeatureFlagNullableBooleanAttributeList ForceCharacterSet { 
			get {
                // force-character-set is one of the yes/no lists, created with the same "yes"/"no"
                // pair as the other boolean attributes in this class.
                if (null == _forceCharacterSetAttributes) _forceCharacterSetAttributes = new XFeatureFlagNullableBooleanAttributeList (this, XName.Get("force-character-set", ""), XmlTypeCode.Boolean, "yes", "no");
                return _forceCharacterSetAttributes;
            } 
			set {
				if (null == value) {
					if (null != _forceCharacterSetAttributes) {
					    _forceCharacterSetAttributes.Clear();
                        _forceCharacterSetAttributes = null;
                    }
				} else {
					if (null == _forceCharacterSetAttributes) _forceCharacterSetAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("force-character-set", ""), XmlTypeCode.Boolean, "yes", "no");
					else XTypedServices.SetList(_forceCharacterSetAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of ForceHeader attributes.
        /// </summary>
        public XFeatureFlagNullableBooleanAttributeList ForceHeader { 
			get {
                // force-header uses the yes/no list type. A first read creates it even if the
                // element carries no such attribute yet.
                if (null == _forceHeaderAttributes) _forceHeaderAttributes = new XFeatureFlagNullableBooleanAttributeList (this, XName.Get("force-header", ""), XmlTypeCode.Boolean, "yes", "no");
                return _forceHeaderAttributes;
            } 
			set {
				if (null == value) {
					if (null != _forceHeaderAttributes) {
					    _forceHeaderAttributes.Clear();
                        _forceHeaderAttributes = null;
                    }
				} else {
					// When the force-header list already exists, the new values go through SetList
					// and the instance is kept. A list first assigned here instead comes from the
					// boolean Initialize with the same name and strings as the getter.
					if (null == _forceHeaderAttributes) _forceHeaderAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("force-header", ""), XmlTypeCode.Boolean, "yes", "no");
					else XTypedServices.SetList(_forceHeaderAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of ForceSeparator attributes.
        /// </summary>
        public XFeatureFlagNullableBooleanAttributeList ForceSeparator { 
			get {
                // force-separator is another yes/no list. Its name and the "yes"/"no" pair are
                // repeated verbatim in the setter.
                if (null == _forceSeparatorAttributes) _forceSeparatorAttributes = new XFeatureFlagNullableBooleanAttributeList (this, XName.Get("force-separator", ""), XmlTypeCode.Boolean, "yes", "no");
                return _forceSeparatorAttributes;
            } 
			set {
				if (null == value) {
					if (null != _forceSeparatorAttributes) {
					    _forceSeparatorAttributes.Clear();
                        _forceSeparatorAttributes = null;
                    }
				} else {
					if (null == _forceSeparatorAttributes) _forceSeparatorAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("force-separator", ""), XmlTypeCode.Boolean, "yes", "no");
					else XTypedServices.SetList(_forceSeparatorAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of GoalNameIds attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> GoalNameIds { 
            get {
                // goal-name-ids is held as a string list, so any structure inside its values is
                // left to the caller.
                if (null == _goalNameIdsAttributes) _goalNameIdsAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("goal-name-ids", ""), XmlTypeCode.String);
                return _goalNameIdsAttributes;
            } 
			set {
				if (null == value) {
					if (null != _goalNameIdsAttributes) {
					    _goalNameIdsAttributes.Clear();
                        _goalNameIdsAttributes = null;
                    }
				} else {
					if (null == _goalNameIdsAttributes) _goalNameIdsAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("goal-name-ids", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_goalNameIdsAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of GoogleSheetId attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> GoogleSheetId { 
            get {
                // The XML name is camel-cased "googleSheetId". The getter and the setter must use
                // it identically.
                if (null == _googleSheetIdAttributes) _googleSheetIdAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("googleSheetId", ""), XmlTypeCode.String);
                return _googleSheetIdAttributes;
            } 
			set {
				if (null == value) {
					if (null != _googleSheetIdAttributes) {
					    _googleSheetIdAttributes.Clear();
                        _googleSheetIdAttributes = null;
                    }
				} else {
					if (null == _googleSheetIdAttributes) _googleSheetIdAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("googleSheetId", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_googleSheetIdAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of Header attributes.
        /// </summary>
        public XFeatureFlagNullableBooleanAttributeList Header { 
			get {
                // The lower-case name "header" is tied to the yes/no list type here, not to a
                // string list.
                if (null == _headerAttributes) _headerAttributes = new XFeatureFlagNullableBooleanAttributeList (this, XName.Get("header", ""), XmlTypeCode.Boolean, "yes", "no");
                return _headerAttributes;
            } 
			// Assigning null after Header has been read clears and discards the list. Assigning
			// null before any read does nothing, and a later read builds an empty list either way.
			set {
				if (null == value) {
					if (null != _headerAttributes) {
					    _headerAttributes.Clear();
                        _headerAttributes = null;
                    }
				} else {
					if (null == _headerAttributes) _headerAttributes = XFeatureFlagNullableBooleanAttributeList.Initialize(this, value, XName.Get("header", ""), XmlTypeCode.Boolean, "yes", "no");
					else XTypedServices.SetList(_headerAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of HttpPath attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> HttpPath { 
            get {
                // http-path is created lazily as a string list under its hyphenated XML name.
                if (null == _httpPathAttributes) _httpPathAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("http-path", ""), XmlTypeCode.String);
                return _httpPathAttributes;
            } 
			set {
				if (null == value) {
					if (null != _httpPathAttributes) {
					    _httpPathAttributes.Clear();
                        _httpPathAttributes = null;
                    }
				} else {
					if (null == _httpPathAttributes) _httpPathAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("http-path", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_httpPathAttributes, value);
				}
			}
        }

        /// <summary>
        /// Gets a list of IdToken attributes.
        /// </summary>
        public XFeatureFlagTypedAttributeList<string> IdToken { 
            get {
                // id-token is kept as a string list with XmlTypeCode.String, like the other text
                // attributes here.
                if (null == _idTokenAttributes) _idTokenAttributes = new XFeatureFlagTypedAttributeList<string>(this, XName.Get("id-token", ""), XmlTypeCode.String);
                return _idTokenAttributes;
            } 
			set {
				if (null == value) {
					if (null != _idTokenAttributes) {
					    _idTokenAttributes.Clear();
                        // After the field is set to null, the next read of IdToken creates a new
                        // instance. Any reference taken earlier points to the cleared, discarded
                        // list, not to the new one.
                        _idTokenAttributes = null;
                    }
				} else {
					if (null == _idTokenAttributes) _idTokenAttributes = XFeatureFlagTypedAttributeList<string>.Initialize(this, value, XName.Get("id-token", ""), XmlTypeCode.String);
					else XTypedServices.SetList(_idTokenAttributes, value);
				}
			}
        }
    }
}
