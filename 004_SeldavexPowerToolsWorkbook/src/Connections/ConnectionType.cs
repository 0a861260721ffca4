/*
 * Maps the type tokens read from workbook data connections to ConnectionType instances that carry
 * a display name, an OLAP flag and the relation parts they support. A fixed set of static
 * instances forms the catalogue in _types, and FromClass resolves a token against it. Tokens of
 * the form group:type-subtype go to ConnectionTypeGroup, which builds a composite instance through
 * the internal copy constructor. A token that is not recognised yields a new instance named after
 * the token rather than null, and FromFeatureFlaggedConnection walks a set of connections and
 * their class values to find the first known type. Equality covers token, group and subtype, while
 * ConnectionTypeComparer compares tokens only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Workbook.Connections.Relations;
using Seldavex.PowerTools.Workbook.Physical;

namespace Seldavex.PowerTools.Workbook.Connections
{
    /// <summary>
    /// Instances are immutable. The private constructor makes catalogue entries and unknown types,
    /// and the internal copy constructor makes grouped and sub-typed variants. So one token can
    /// back several distinct instances that compare unequal.
    /// </summary>
    public sealed class ConnectionType
        : IEquatable<ConnectionType>, IConnectionType, IEquatable<IConnectionType>, IComparable<ConnectionType>
    {

#pragma warning disable CA2211 // Non-constant fields should not be visible
        /// <summary>
        /// Types that pass supportedRelationParts get that value; those that omit it, like
        /// AmazonAthena below, default to RelationParts.None.
        /// </summary>
        public static readonly ConnectionType ActianVectorwise = new ConnectionType(ActianVectorwiseToken, "Actian Vector", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType AmazonAthena = new ConnectionType(AmazonAthenaToken, "Athena");

        public static readonly ConnectionType AmazonAurora = new ConnectionType(AmazonAuroraToken, "Amazon Aurora", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType AmazonEmr = new ConnectionType(AmazonEmrToken, "Amazon EMR");

        public static readonly ConnectionType ApacheDrill = new ConnectionType(ApacheDrillToken, "Apache Drill", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType AsterDatabase = new ConnectionType(AsterDatabaseToken, "Aster Database", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType AzureSynapseAnalytics = new ConnectionType(AzureSynapseAnalyticsToken, "Azure Synapse Analytics", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType Box = new ConnectionType(BoxToken, "Box");

        public static readonly ConnectionType ClouderaHadoop = new ConnectionType(ClouderaHadoopToken, "Cloudera Hadoop", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType DataEngine = new ConnectionType(DataEngineToken, "Tableau Data Extract (TDE)");

        public static readonly ConnectionType DataStaxEnterprise = new ConnectionType(DataStaxEnterpriseToken, "DataStax Enterprise");

        public static readonly ConnectionType DelimitedTextFile = new ConnectionType(DelimitedTextFileToken, "Text File (Legacy)");

        public static readonly ConnectionType EmcGreenplum = new ConnectionType(EmcGreenplumToken, "Pivotal Greenplum Database", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType ExaSolution = new ConnectionType(ExaSolutionToken, "EXASOL", supportedRelationParts: RelationParts.Extended);

        /// <summary>
        /// Federated and JavaScriptConnector are not in _types, so GetAll does not return them;
        /// FromClass matches their tokens explicitly before it searches the list.
        /// </summary>
        public static readonly ConnectionType Federated = new ConnectionType(FederatedToken, "Tableau Federated Connection");

        public static readonly ConnectionType Firebird = new ConnectionType(FirebirdToken, "Firebird", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType GoogleAnalytics = new ConnectionType(GoogleAnalyticsToken, "Google Analytics");

        public static readonly ConnectionType GoogleBigQuery = new ConnectionType(GoogleBigQueryToken, "Google BigQuery", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType GoogleCloudSql = new ConnectionType(GoogleCloudSqlToken, "Google Cloud SQL", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType GoogleDrive = new ConnectionType(GoogleDriveToken, "Google Drive");

        public static readonly ConnectionType GoogleSheets = new ConnectionType(GoogleSheetsToken, "Google Sheets");

        public static readonly ConnectionType HortonworksHadoopHive = new ConnectionType(HortonworksHadoopHiveToken, "Hortonworks Hadoop Hive", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType HyperExtract = new ConnectionType(HyperExtractToken, "Tableau Data Extract (Hyper)");

        public static readonly ConnectionType IbmBigInsights = new ConnectionType(IbmBigInsightsToken, "IBM BigInsights");

        public static readonly ConnectionType IbmDb2 = new ConnectionType(IbmDb2Token, "IBM DB2", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType IbmNetezza = new ConnectionType(IbmNetezzaToken, "IBM PDA (Netezza)", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType JavaScriptConnector = new ConnectionType(JavaScriptConnectorToken, "JavaScript Connector");

        public static readonly ConnectionType JsonFile = new ConnectionType(JsonFileToken, "JSON File");

        public static readonly ConnectionType MarkLogic = new ConnectionType(MarkLogicToken, "MarkLogic");

        public static readonly ConnectionType MapRHadoopHive = new ConnectionType(MapRHadoopHiveToken, "MapR Hadoop Hive", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType MicrosoftAccess = new ConnectionType(MicrosoftAccessToken, "Microsoft Access", supportedRelationParts: RelationParts.Extended);

        /// <summary>
        /// Only the two instances that pass isOlapCube: true report IsOlapCube. Every other
        /// instance reports false, including unknown ones built by FromClass, while grouped copies
        /// inherit the flag of their base.
        /// </summary>
        public static readonly ConnectionType MicrosoftAnalysisServices = new ConnectionType(MicrosoftAnalysisServicesToken, "Microsoft Analysis Services", isOlapCube: true);

        public static readonly ConnectionType MicrosoftExcel = new ConnectionType(MicrosoftExcelToken, "Microsoft Excel (Legacy)");

        public static readonly ConnectionType MicrosoftExcelDirect = new ConnectionType(MicrosoftExcelDirectToken, "Microsoft Excel");

        public static readonly ConnectionType MicrosoftExcelReader = new ConnectionType(MicrosoftExcelReaderToken, "Microsoft Excel Reader");

        public static readonly ConnectionType MicrosoftPowerPivot = new ConnectionType(MicrosoftPowerPivotToken, "Microsoft PowerPivot");

        public static readonly ConnectionType MicrosoftSqlServer = new ConnectionType(MicrosoftSqlServerToken, "Microsoft SQL Server", supportedRelationParts: RelationParts.Full);

        public static readonly ConnectionType MySql = new ConnectionType(MySqlToken, "MySQL", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType OData = new ConnectionType(ODataToken, "OData");

        public static readonly ConnectionType Odbc = new ConnectionType(OdbcToken, "Other Databases (ODBC)", supportedRelationParts: RelationParts.Full);

        public static readonly ConnectionType OneDrive = new ConnectionType(OneDriveToken, "OneDrive");

        public static readonly ConnectionType Oracle = new ConnectionType(OracleToken, "Oracle", supportedRelationParts: RelationParts.Full);

        public static readonly ConnectionType OracleEssbase = new ConnectionType(OracleEssbaseToken, "Oracle Essbase", isOlapCube: true);

        public static readonly ConnectionType ParAccel = new ConnectionType(ParAccelToken, "Actian Matrix (ParAccel)", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType PdfFile = new ConnectionType(PdfFileToken, "PDF File");

        public static readonly ConnectionType PostgreSql = new ConnectionType(PostgreSqlToken, "PostgreSQL", supportedRelationParts: RelationParts.Full);

        public static readonly ConnectionType ProgressOpenEdge = new ConnectionType(ProgressOpenEdgeToken, "Progress OpenEdge", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType Redshift = new ConnectionType(RedshiftToken, "Amazon Redshift", supportedRelationParts: RelationParts.Full);

        public static readonly ConnectionType Salesforce = new ConnectionType(SalesforceToken, "Salesforce");

        public static readonly ConnectionType SapHana = new ConnectionType(SapHanaToken, "SAP HANA", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType SapNetweaverBusinessWarehouse = new ConnectionType(SapNetweaverBusinessWarehouseToken, "SAP NetWeaver Business Warehouse");

        public static readonly ConnectionType SapSybaseAse = new ConnectionType(SapSybaseAseToken, "SAP Sybase ASE", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType SapSybaseIQ = new ConnectionType(SapSybaseIQToken, "Sybase IQ", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType Snowflake = new ConnectionType(SnowflakeToken, "Snowflake", supportedRelationParts: RelationParts.Full);

        public static readonly ConnectionType SparkSql = new ConnectionType(SparkSqlToken, "Spark SQL", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType Splunk = new ConnectionType(SplunkToken, "Splunk");

        public static readonly ConnectionType StatisticalFile = new ConnectionType(StatisticalFileToken, "Statistical File");

        public static readonly ConnectionType TableauServer = new ConnectionType(TableauServerToken, "Tableau Server");

        public static readonly ConnectionType Teradata = new ConnectionType(TeradataToken, "Teradata", supportedRelationParts: RelationParts.Full);

        public static readonly ConnectionType TextFile = new ConnectionType(TextFileToken, "Text File");

        public static readonly ConnectionType Vertica = new ConnectionType(VerticaToken, "HP Vertica", supportedRelationParts: RelationParts.Extended);

        public static readonly ConnectionType WebDataConnector = new ConnectionType(WebDataConnectorToken, "Web Data Connector");

        /// <summary>
        /// The catalogue that FromClass searches and GetAll returns; GetAll(true) yields it in this
        /// order. Static field initializers run in textual order, so any new instance must be
        /// declared above this array, or its slot here would still be null.
        /// </summary>
        private static readonly ConnectionType[] _types = new ConnectionType[]
        {
            DataEngine,
            HyperExtract,
            MicrosoftAccess,
            MicrosoftExcel,
            MicrosoftExcelDirect,
            MicrosoftExcelReader,
            TextFile,
            DelimitedTextFile,
            JsonFile,
            PdfFile,
            StatisticalFile,
            TableauServer,
            ActianVectorwise,
            Redshift,
            AmazonAthena,
            AmazonAurora,
            AmazonEmr,
            ApacheDrill,
            AsterDatabase,
            AzureSynapseAnalytics,
            Box,
            ClouderaHadoop,
            DataStaxEnterprise,
            ExaSolution,
            Firebird,
            GoogleAnalytics,
            GoogleBigQuery,
            GoogleCloudSql,
            GoogleDrive,
            GoogleSheets,
            HortonworksHadoopHive,
            Vertica,
            IbmBigInsights,
            IbmDb2,
            IbmNetezza,
            MarkLogic,
            MapRHadoopHive,
            MicrosoftAnalysisServices,
            MicrosoftPowerPivot,
            MicrosoftSqlServer,
            MySql,
            OData,
            OneDrive,
            Oracle,
            OracleEssbase,
            ParAccel,
            EmcGreenplum,
            PostgreSql,
            ProgressOpenEdge,
            Salesforce,
            SapHana,
            SapNetweaverBusinessWarehouse,
            SapSybaseAse,
            SapSybaseIQ,
            Snowflake,
            SparkSql,
            Splunk,
            Teradata,
            WebDataConnector,
            Odbc
        };

        /// <summary>
        /// FromClass matches these tokens exactly, with ordinal case-sensitive comparison. They are
        /// compile-time constants, so the instance initializers above can use them even though they
        /// appear later in the class.
        /// </summary>
        public const string ActianVectorwiseToken = "vectorwise";

        public const string AmazonAthenaToken = "athena";

        public const string AmazonAuroraToken = "aurora";

        public const string AmazonEmrToken = "awshadoophive";

        public const string ApacheDrillToken = "drill";

        public const string AsterDatabaseToken = "asterncluster";

        public const string AzureSynapseAnalyticsToken = "azure_sql_dw";

        public const string BoxToken = "box";

        public const string ClouderaHadoopToken = "hadoophive";

        public const string DataEngineToken = "dataengine";

        public const string DataStaxEnterpriseToken = "datastax";

        public const string DelimitedTextFileToken = "csv";

        public const string EmcGreenplumToken = "greenplum";

        public const string ExaSolutionToken = "exasolution";

        public const string FederatedToken = "federated";

        public const string FirebirdToken = "firebird";

        public const string GoogleAnalyticsToken = "google-analytics";

        public const string GoogleBigQueryToken = "bigquery";

        public const string GoogleCloudSqlToken = "googlecloudsql";

        public const string GoogleDriveToken = "googledrive";

        public const string GoogleSheetsToken = "google-sheets";

        public const string HortonworksHadoopHiveToken = "hortonworkshadoophive";

        public const string HyperExtractToken = "hyper";

        public const string IbmBigInsightsToken = "bigsql";

        public const string IbmDb2Token = "db2";

        public const string IbmNetezzaToken = "netezza";

        public const string JavaScriptConnectorToken = "jsconnector";

        public const string JsonFileToken = "semistructpassivestore-direct";

        public const string MapRHadoopHiveToken = "maprhadoophive";

        public const string MarkLogicToken = "marklogic";

        public const string MicrosoftAccessToken = "msaccess";

        public const string MicrosoftAnalysisServicesToken = "msolap";

        public const string MicrosoftExcelToken = "excel";

        public const string MicrosoftExcelDirectToken = "excel-direct";

        public const string MicrosoftExcelReaderToken = "excel-reader";

        public const string MicrosoftPowerPivotToken = "powerpivot";

        public const string MicrosoftSqlServerToken = "sqlserver";

        public const string MySqlToken = "mysql";

        public const string ODataToken = "odata";

        public const string OdbcToken = "genericodbc";

        public const string OneDriveToken = "onedrive";

        public const string OracleEssbaseToken = "essbase";

        public const string OracleToken = "oracle";

        public const string ParAccelToken = "paraccel";

        public const string PdfFileToken = "pdf";

        public const string PostgreSqlToken = "postgres";

        public const string ProgressOpenEdgeToken = "progressopenedge";

        public const string RedshiftToken = "redshift";

        public const string SalesforceToken = "salesforce";

        public const string SapHanaToken = "saphana";

        public const string SapNetweaverBusinessWarehouseToken = "sapbw";

        public const string SapSybaseAseToken = "sybasease";

        public const string SapSybaseIQToken = "sybaseiq";

        public const string SnowflakeToken = "snowflake";

        public const string SparkSqlToken = "spark";

        public const string SplunkToken = "splunk";

        public const string StatisticalFileToken = "stat-direct";

        public const string TableauServerToken = "sqlproxy";

        public const string TeradataToken = "teradata";

        public const string TextFileToken = "textscan";

        public const string VerticaToken = "vertica";

        public const string WebDataConnectorToken = "webdata-direct";

#pragma warning restore CA2211 // Non-constant fields should not be visible

        /// <summary>
        /// Used for catalogue entries and for unknown tokens; with no group or subtype, FullToken
        /// is just the token.
        /// </summary>
        private ConnectionType(string tableauTypeToken, string friendlyName, bool isOlapCube = false, RelationParts supportedRelationParts = RelationParts.None)
        {
            Token = tableauTypeToken;
            FriendlyName = friendlyName;
            IsOlapCube = isOlapCube;
            SupportedRelationParts = supportedRelationParts;
            FullToken = tableauTypeToken;
        }

        /// <summary>
        /// Builds a variant of copy that is placed in a group, given a subtype, or both. It keeps
        /// the base Token, so Equals tells variants apart only by Group and SubType.
        /// ConnectionTypeGroup.GetConnectionType is the caller that creates such variants.
        /// </summary>
        internal ConnectionType(ConnectionType copy, IConnectionTypeGroup? group = null, IConnectionType? subType = null)
        {
            Guard.AgainstNull(copy, nameof(copy));
            Token = copy.Token;
            IsOlapCube = copy.IsOlapCube;
            SupportedRelationParts = copy.SupportedRelationParts;
            Group = group;
            SubType = subType;
            // Example: copying GoogleDrive with subtype MicrosoftExcelDirect gives the
            // FriendlyName "Google Drive (Microsoft Excel)".
            FriendlyName = SubType == null ? copy.FriendlyName : copy.FriendlyName + " (" + SubType.FriendlyName + ")";
            FullToken = Token;
            // The group prefix and subtype suffix rebuild the composite form that FromClass
            // parses: group CloudFile plus the example above gives
            // "cloudfile:googledrive-excel-direct".
            if (Group != null)
            {
                FullToken = Group.Token + ":" + FullToken;
            }
            if (SubType != null)
            {
                FullToken += "-" + SubType.Token;
            }
        }
        public string FriendlyName { get; }

        public string Token { get; }

        /// <summary>
        /// Token plus any group prefix and subtype suffix; it equals Token for catalogue and
        /// unknown instances.
        /// </summary>
        public string FullToken { get; }

        /// <summary> Indicates OLAP cube connection type </summary>
        public bool IsOlapCube { get; }

        public RelationParts SupportedRelationParts { get; }

        /// <summary>
        /// Group and SubType are set only by the copy constructor and are null on every other
        /// instance.
        /// </summary>
        public IConnectionTypeGroup? Group { get; }

        public IConnectionType? SubType { get; }

        /// <summary>
        /// Scans connections in order and, within each one, its class values in order, then returns
        /// the first type FromClass recognises, catalogue or grouped. If none matches, it falls
        /// back to the first non-empty class value of the first connection. When the input is null
        /// or yields no value, it uses an empty string instead, and FromClass builds an unknown
        /// instance from whichever string it gets. FromClass returns an instance for any non-null
        /// token, so this method yields one as well.
        /// </summary>
        public static ConnectionType? FromFeatureFlaggedConnection(IEnumerable<DataConnection>? connFfsGroup)
        {
            if (connFfsGroup != null)
            {
                foreach (var ffs in connFfsGroup)
                {
                    var connectionType = Get(ffs, out var found);
                    if (found)
                    {
                        return connectionType;
                    }
                }
            }

            // Each step is null-conditional, so a null input, a null first connection or a null
            // Class all lead to the empty-string fallback below rather than an exception here.
            var typeName = connFfsGroup?.FirstOrDefault()?.Class?.NonEmptyAttributeValues()?.FirstOrDefault();

            if (typeName == null)
            {
                typeName = string.Empty;
            }

            // return unknown type if we don't find it in the feature flagged connections list.
            return FromClass(typeName);
        }

        /// <summary>
        /// Tries each non-empty class value of one connection and returns the first type FromClass
        /// recognises. found is false and the result is null for a null connection or when no value
        /// matches.
        /// </summary>
        private static ConnectionType? Get(DataConnection conn, out bool found)
        {
            if (conn != null)
            {
                foreach (var @class in conn.Class.NonEmptyAttributeValues())
                {
                    var connectionType = FromClass(@class, out found);

                    if (found)
                    {
                        return connectionType;
                    }
                }
            }
            found = false;
            return null;
        }

        /// <summary>
        /// Public form that discards the found flag, so callers get an unknown instance rather than
        /// null for tokens outside the catalogue.
        /// </summary>
        public static ConnectionType? FromClass(string tableauTypeToken)
        {
            return FromClass(tableauTypeToken, out _);
        }

        /// <summary>
        /// Resolution order: the two special tokens, then the group:type syntax, then an exact
        /// catalogue match, then a fresh unknown instance. found is set true up front and is
        /// cleared only in that last case.
        /// </summary>
        private static ConnectionType? FromClass(string tableauTypeToken, out bool found)
        {
            if (tableauTypeToken == null)
            {
                throw new ArgumentNullException(nameof(tableauTypeToken));
            }

            found = true;

            if (string.Equals(FederatedToken, tableauTypeToken, StringComparison.Ordinal))
            {
                return Federated;
            }

            if (string.Equals(JavaScriptConnectorToken, tableauTypeToken, StringComparison.Ordinal))
            {
                return JavaScriptConnector;
            }

            // A colon counts as a group separator only when it is neither the first nor the last
            // character and the prefix names a known group. Otherwise, as with "cloudfile:", ":x"
            // or "other:x", the whole string falls through to the catalogue search and becomes an
            // unknown instance.
            var i = tableauTypeToken.IndexOf(':', StringComparison.Ordinal);
            if (i > 0 && (i + 1) < tableauTypeToken.Length)
            {
                var group = ConnectionTypeGroup.Get(tableauTypeToken.Substring(0, i));
                if (group != null)
                {
                    var subType = tableauTypeToken.Substring(i + 1);
                    // found stays true here even though the composite is built on the fly, and
                    // each call returns a new instance.
                    return group.GetConnectionType(subType);
                }
            }

            // Linear ordinal search, so FromClass("MySQL") does not find the "mysql" entry and
            // yields an unknown instance instead.
            var type = _types.FirstOrDefault(x => string.Equals(x.Token, tableauTypeToken, StringComparison.Ordinal));
            if (type == null)
            {
                // An unknown token becomes its own friendly name, with no OLAP flag and
                // RelationParts.None. Each call creates a separate instance, but such instances
                // still compare equal by token.
                type = new ConnectionType(tableauTypeToken, tableauTypeToken);
                found = false;
            }
            return type;
        }

        /// <summary>
        /// With true it returns the catalogue array itself, in declaration order; with false it
        /// returns a new array sorted by FriendlyName.
        /// </summary>
        public static ConnectionType[] GetAll(bool tableauOrder = false)
        {
            if (tableauOrder)
            {
                return _types;
            }
            // OrderBy uses the default culture-sensitive string comparer, not the ordinal
            // comparison in CompareTo, so the two orders can differ. Ordinally, "HP Vertica" comes
            // before "Hortonworks Hadoop Hive" because 'P' sorts before 'o'. A culture comparison
            // weighs letters ignoring case first and places it after.
            return _types.OrderBy(x => x.FriendlyName).ToArray();
        }

        #region Equality and comparison operators
        public static bool operator !=(ConnectionType? a, ConnectionType? b)
        {
            return !(a == b);
        }

        /// <summary>
        /// The reference check covers the case where both are null. Otherwise this delegates to
        /// Equals(object), so grouped or sub-typed variants of one token are unequal.
        /// </summary>
        public static bool operator ==(ConnectionType? a, ConnectionType? b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a is null || b is null)
            {
                return false;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Accepts any IConnectionType implementation, not only ConnectionType. Group and SubType
        /// go through the static object.Equals, so two nulls match and a non-null SubType is
        /// compared by its own Equals.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (obj is not IConnectionType)
            {
                return false;
            }

            var other = (IConnectionType)obj;
            if (!string.Equals(other.Token, Token, StringComparison.Ordinal))
            {
                return false;
            }
            if (!Equals(Group, other.Group))
            {
                return false;
            }
            if (!Equals(SubType, other.SubType))
            {
                return false;
            }
            return true;
        }

        public bool Equals(ConnectionType? other)
        {
            return Equals((object?)other);
        }

        /// <summary> Checks for equality between any two IConnectionTypes </summary>
        public bool Equals(IConnectionType? other)
        {
            return Equals((object?)other);
        }

        /// <summary>
        /// Hashes only Token, which stays consistent with Equals because equal instances share a
        /// Token; variants of one token simply share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return Token.GetHashCode(StringComparison.Ordinal);
        }

        #endregion Equality operators

        public override string ToString()
        {
            return FriendlyName;
        }

        /// <summary>
        /// Orders by FriendlyName alone, so it can return 0 for instances that Equals treats as
        /// different. For example, FromClass("Oracle") builds an unknown type whose name is also
        /// "Oracle", but its token differs in case from the catalogue entry's "oracle".
        /// </summary>
        public int CompareTo(ConnectionType? other)
        {
            if (other is null)
            {
                // we are greater than null
                return 1;
            }
            return string.Compare(FriendlyName, other.FriendlyName, StringComparison.Ordinal);
        }
    }

    /// <summary>
    /// Compares by Token only, so unlike ConnectionType.Equals it treats a grouped or sub-typed
    /// variant as equal to its base type: GoogleDrive matches the
    /// cloudfile:googledrive-excel-direct variant. The constructor is private, so use Default.
    /// </summary>
    public sealed class ConnectionTypeComparer : IEqualityComparer<IConnectionType>
    {
        public static readonly ConnectionTypeComparer Default = new ConnectionTypeComparer();

        private ConnectionTypeComparer()
        { }

        public bool Equals(IConnectionType? x, IConnectionType? y)
        {
            if (x is null && y is null)
            {
                return true;
            }
            if (x is null || y is null)
            {
                return false;
            }
            return string.Equals(x.Token, y.Token, StringComparison.Ordinal);
        }

        /// <summary>
        /// Null objects and null tokens hash to 0, which agrees with Equals treating two null
        /// tokens as equal.
        /// </summary>
        public int GetHashCode(IConnectionType obj)
        {
            if (obj is null || obj.Token is null)
            {
                return 0;
            }
            return SeldavexConstants.CaseSensitiveStringComparer.GetHashCode(obj.Token);
        }
    }
}
