/*
 * Stores the data behind DataConnection, a LINQ to XSD typed element (XTypedElement) that also
 * implements IXMetaData. Each instance field is a private list tied to one child element name or
 * one attribute name. The list's type parameter fixes the value type: element lists carry typed
 * element classes, and attribute lists carry string, int?, bool?, decimal? or a dedicated
 * nullable-boolean list type. Two static fields are shared by every instance instead of being
 * stored per element: a dictionary from XName to Type, and a content model.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.XPath;
using global::Xml.Schema.Linq;

namespace Seldavex.PowerTools.Workbook.Physical
{
    public partial class DataConnection : XTypedElement, IXMetaData
    {
        /// <summary>
        /// DebuggerBrowsableState.Never keeps this field out of debugger variable windows such as
        /// Locals and Watch. It has no effect at run time, so the list behaves the same in code.
        /// Every field in the class carries this attribute. The element type
        /// DataConnectionCalculations is written without the DataConnection. prefix that the
        /// *LocalType element types below use.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<DataConnectionCalculations> _calculationsElements;
        /// <summary>
        /// The element type is spelled DataConnection.ColsLocalType, which is a type nested in this
        /// class. MetadataRecordsLocalType, NamedConnectionsLocalType, RefreshLocalType and
        /// SemiStructSchemasLocalType use the same nested form. The calculations, customization and
        /// relation lists do not.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<DataConnection.ColsLocalType> _colsElements;
        /// <summary>
        /// The field name and the element type put the words in a different order
        /// (connectionCustomization against DataConnectionCustomization), so a text search for one
        /// will not find the other.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<DataConnectionCustomization> _connectionCustomizationElements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<DataConnection.MetadataRecordsLocalType> _metadataRecordsElements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<DataConnection.NamedConnectionsLocalType> _namedConnectionsElements;
        /// <summary>
        /// The type parameter is DataConnection.RefreshLocalType, so items taken from this list are
        /// already typed as that class and need no cast.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<DataConnection.RefreshLocalType> _refreshElements;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<DataConnectionRelation> _relationElements;
        /// <summary>
        /// This is the last element list. The fields from here to _workgroupAuthModeAttributes hold
        /// attribute values instead of child elements, and the field name suffix changes from
        /// Elements to Attributes to match.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedElementList<DataConnection.SemiStructSchemasLocalType> _semiStructSchemasElements;
        /// <summary>
        /// The attribute lists open with eight fields, apiVersion through scope, that sit outside
        /// the alphabetical run starting at _accessModeAttributes. To find an attribute field by
        /// name, check both this group and that run.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _apiVersionAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _catalogAttributes;
        /// <summary>
        /// _catalog1Attributes is a separate field from _catalogAttributes, though both have type
        /// string. A value held in one list is not visible through the other.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _catalog1Attributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _clientIdAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _clientSecretAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _isolationLevelAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _redirectUriAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _scopeAttributes;
        /// <summary>
        /// From this field on, the attribute lists are in alphabetical order of their names, ending
        /// at _workgroupAuthModeAttributes. Putting a new field in its alphabetical place keeps
        /// that order.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _accessModeAttributes;
        /// <summary>
        /// With int? as the type parameter, this attribute is held as a nullable integer, not as
        /// text: an id such as 1234 is an int. Null and 0 are distinct int? values, so a test
        /// against 0 does not catch null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _accountIdAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _accountNameAttributes;
        /// <summary>
        /// This list is typed string, not bool?, so reads return text. The same holds for
        /// _canPartitionAttributes, _disableUnicodeAttributes,
        /// _odbcSuppressConnectionPoolingAttributes, _odbcUseConnectionPoolingAttributes and
        /// _webDataConnectorRefreshEnabledAttributes. Comparing any of them with true or false has
        /// to be done on the text.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _alwaysShowAuthUiAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _authenticationAttributes;
        /// <summary>
        /// _authenticationTypeAttributes is int?, while _authenticationAttributes just above is
        /// string. The two lists hold different value types, so a value from one cannot go into the
        /// other without conversion.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _authenticationTypeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _authorLocaleAttributes;
        /// <summary>
        /// Boolean attributes come in two shapes. Most use this dedicated
        /// XFeatureFlagNullableBooleanAttributeList. Only _incrementalRefreshEnabledAttributes and
        /// _preferIndSemanticsAttributes use XFeatureFlagTypedAttributeList&lt;bool?&gt; instead.
        /// These are different field types and not interchangeable, so moving a field from one
        /// shape to the other changes its declared type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _autoExtractAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _bqSchemaAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _canPartitionAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _channelAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _characterSetAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _classAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _cleaningAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _cloudFileExtensionAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _cloudFileIdAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _cloudFileMetadataFolderAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _cloudFileNameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _cloudFileProviderAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _cloudFileRequestHeaderDropboxApiArgAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _cloudFileRequestUrlAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _compatAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _connectionDialectAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _connectionTypeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _connectionDataAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _connectionNameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _currencyAttributes;
        /// <summary>
        /// _dataRefreshTimeAttributes, _endDateAttributes, _startDateAttributes and
        /// _updateTimeAttributes are all typed string, so their lists yield strings and not
        /// DateTime values. Comparing two of them compares characters, not points in time: as text,
        /// "10" sorts before "9".
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _dataRefreshTimeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _dateTypeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _dbFormatAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _dbNameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _defaultSettingsAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _dimensionsAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _directoryAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _disableUnicodeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _driverAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _encryptionModeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _endDateAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _enumWithPermissionsAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _expectedDriverVersionAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _fileNameAttributes;
        /// <summary>
        /// _forceCharacterSetAttributes, _forceHeaderAttributes and _forceSeparatorAttributes all
        /// use the nullable-boolean list. Of the similarly named fields, _characterSetAttributes
        /// and _separatorAttributes are string, and _headerAttributes is a nullable-boolean list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _forceCharacterSetAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _forceHeaderAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _forceSeparatorAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _goalNameIdsAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _googleSheetIdAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _headerAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _httpPathAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _idTokenAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _imexAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _incrementKeyAttributes;
        /// <summary>
        /// This is one of the two bool? lists. A read yields one of three states: true, false or
        /// null. Code that treats null as false merges two of those states.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _incrementalRefreshEnabledAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _instanceUrlAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _interpretationModeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _kindAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _lastRecordAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _localWdcAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _loginTitleAttributes;
        /// <summary>
        /// This is typed int?, so a length such as 255 is held as a number. The largest value the
        /// type can hold is int.MaxValue, 2147483647.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _maxFieldLengthAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _mdwPathAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _metricsAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _mimeTypeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _minimumDriverVersionAttributes;
        /// <summary>
        /// The odbc* attribute lists, from here through _odbcUseConnectionPoolingAttributes, are
        /// all string except _odbcNativeProtocolAttributes, which uses the nullable-boolean list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _odbcConnectStringExtrasAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _odbcDbmsNameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _odbcDriverAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _odbcDsnAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _odbcNativeProtocolAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _odbcSuppressConnectionPoolingAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _odbcUseConnectionPoolingAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _ogrGridShiftFolderAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _oneTimeSqlAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _origFileNameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _pageSizeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _passwordAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _pathAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _pgFromAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _pgToAttributes;
        /// <summary>
        /// The port is typed int?, so a value such as 5432 is held as a number. An int keeps no
        /// leading zeros, so text such as "05432" and "5432" would give the same value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _portAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<bool?> _preferIndSemanticsAttributes;
        /// <summary>
        /// The id fields do not share one type. _accountIdAttributes, _profileIdAttributes and
        /// _segmentIdAttributes are int?, while _propertyIdAttributes is string. The matching name
        /// fields (_accountNameAttributes, _profileNameAttributes, _propertyNameAttributes,
        /// _segmentNameAttributes) are all string.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _profileIdAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _profileNameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _projectAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _propertyIdAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _propertyNameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _queryBandSpecAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _requestUnsamplingAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _responseSampledAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _roleAttributes;
        /// <summary>
        /// This is the only decimal? list in the class. A value such as 52.0 is held as a decimal,
        /// so 52.0 and 52 compare equal as numbers. The same two texts in a string list would not
        /// compare equal.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<decimal?> _salesforceApiVersionAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _sampleSizeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _sampleSpaceAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _sampledDataAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _schemaAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _scriptVersionAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _segmentIdAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _segmentNameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _separatorAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _serverAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _serverDsFriendlyNameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _serverOAuthAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _serviceAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _sfPercentValidAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _sourceCharsetAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _sslModeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _standardAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _startDateAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _tableAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _tableNameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _temporaryAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _timeZoneAttributes;
        /// <summary>
        /// Like _sampleSizeAttributes and _sampleSpaceAttributes, this count is typed int?. A read
        /// gives either a number or null, never text.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _totalResultsAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<int?> _transportTypeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _updateTimeAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _updatedDatabaseAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _urlQueryAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _useNonEmptyCrossJoinAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _userLanguageAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _usernameAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagNullableBooleanAttributeList _validateAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _warehouseAttributes;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _webDataConnectorRefreshEnabledAttributes;
        /// <summary>
        /// This is the last instance field. The two fields below are static and belong to the type,
        /// not to any one DataConnection.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureFlag.XFeatureFlagTypedAttributeList<string> _workgroupAuthModeAttributes;
        /// <summary>
        /// Because it is static, one dictionary is shared by every DataConnection. The collection
        /// initializer is empty, so the dictionary starts with zero entries, and a lookup of any
        /// XName in it finds nothing until entries are added.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type> { };
        /// <summary>
        /// This is static and initialised to null, so every instance starts with no content model.
        /// Code that reads it must allow for null until something assigns it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel = null;
    }
}
