/*
 * Maps connection-type tokens to displayable names. A fixed table adds tokens beyond those the
 * workbook library's ConnectionType provides. All merges the library types, the unknown type and
 * the table into one list, sorted by name and unique by token, built once. ParseToken resolves a
 * single token in this order: the unknown type, then the table, then ConnectionType.FromClass. The
 * extension methods gather distinct types from query executions and test for the unknown type.
 * UsesDataExtract is a separate token check.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Workbook.Connections;

namespace Seldavex.PowerTools.Server.Data.Models;

public static class ConnectionTypeHelper
{
    /// <summary>
    /// These tokens are keys for the lookup below and are compared exactly, so case and punctuation
    /// must match the incoming token text.
    /// </summary>
    const string AnaplanToken = "webdata-direct:anaplan-anaplan";
    const string ApacheHiveToken = "hive";
    const string BoxExcelToken = "cloudfile:box-excel-direct";
    const string BoxJsonToken = "cloudfile:box-semistructpassivestore-direct";
    const string BoxTextToken = "cloudfile:box-textscan";
    const string DatabricksToken = "databricks";
    const string DenodoToken = "denodo";
    const string DenormalizedCubeToken = "denormalized-cube";
    const string DropboxExcelToken = "cloudfile:dropbox-excel-direct";
    const string DropboxJsonToken = "cloudfile:dropbox-semistructpassivestore-direct";
    const string DropboxTextToken = "cloudfile:dropbox-textscan";
    const string DropboxToken = "dropbox";
    const string GoogleAdsToken = "webdata-direct:google-ads";
    const string GoogleDriveExcelToken = "cloudfile:googledrive-excel-direct";
    const string GoogleDriveJsonToken = "cloudfile:googledrive-semistructpassivestore-direct";
    const string GoogleDriveTextToken = "cloudfile:googledrive-textscan";
    const string JdbcToken = "jdbc";
    const string JsonFileBlankToken = "semistructpassivestore";
    const string KognitioToken = "kognitio";
    const string MariadbToken = "mariadb";
    const string MarketoToken = "webdata-direct:marketo-marketo";
    const string MemsqlToken = "memsql";
    const string MonetdbToken = "monetdb";
    const string MongoMongodbToken = "mongodb";
    const string MysqlOdbcToken = "mysql_odbc";
    const string OgrToken = "ogr";
    const string OgrdirectToken = "ogrdirect";
    const string OneDriveExcelToken = "cloudfile:onedrive-excel-direct";
    const string OneDriveJsonToken = "cloudfile:onedrive-semistructpassivestore-direct";
    const string OneDriveTextToken = "cloudfile:onedrive-textscan";
    const string OracleEloquaToken = "webdata-direct:oracle-eloqua";
    const string PdfReaderToken = "pdf-reader";
    const string PrestoToken = "presto";
    const string QuickbooksOnlineToken = "webdata-direct:intuit-quickbooks";
    const string QuickbooksOnlineV3Token = "webdata-direct:intuit-quickbooks-v3";
    const string RemoteDomainToken = "remote-domain";
    const string ServiceNowToken = "webdata-direct:ServiceNowITSM-ServiceNowITSM";
    const string SharepointToken = "sharepoint";
    const string StatToken = "stat";
    const string TeradataOlapToken = "tbio";
    const string TextcleanToken = "textclean";
    const string TextscanreaderToken = "textscan-reader";
    const string TibcoDataToken = "composite";
    const string VizengineToken = "vizengine";
    const string WebDataToken = "webdata";

    /// <summary>
    /// Keyed by Token with the default case-sensitive string comparer, so a duplicate token in this
    /// list would throw during type initialization. This field must stay above All, because static
    /// initializers run in textual order and All reads its Values.
    /// </summary>
    static readonly ImmutableDictionary<string, IDisplayableConnectionType> _extendedDisplayableConnectionTypes = ImmutableDictionary.ToImmutableDictionary(
        new List<IDisplayableConnectionType>
        {
            new DisplayableConnectionType(AnaplanToken, "Anaplan"),
            new DisplayableConnectionType(ApacheHiveToken, "Apache Hive"),
            new DisplayableConnectionType(BoxExcelToken, "Box (Excel)"),
            new DisplayableConnectionType(BoxJsonToken, "Box (Json)"),
            new DisplayableConnectionType(BoxTextToken, "Box (Text)"),
            new DisplayableConnectionType(DatabricksToken, "Databricks"),
            new DisplayableConnectionType(DenodoToken, "Denodo"),
            new DisplayableConnectionType(DenormalizedCubeToken, "Denormalized Cube"),
            new DisplayableConnectionType(DropboxToken, "Dropbox"),
            new DisplayableConnectionType(DropboxExcelToken, "Dropbox (Excel)"),
            new DisplayableConnectionType(DropboxJsonToken, "Dropbox (Json)"),
            new DisplayableConnectionType(DropboxTextToken, "Dropbox (Text)"),
            new DisplayableConnectionType(GoogleAdsToken, "Google Ads"),
            new DisplayableConnectionType(GoogleDriveExcelToken, "Google Drive (Excel)"),
            new DisplayableConnectionType(GoogleDriveJsonToken, "Google Drive (Json)"),
            new DisplayableConnectionType(GoogleDriveTextToken, "Google Drive (Text)"),
            new DisplayableConnectionType(JdbcToken, "Other Databases (JDBC)"),
            new DisplayableConnectionType(JsonFileBlankToken, "JSON File (Blank)"),
            new DisplayableConnectionType(KognitioToken, "Kognitio"),
            new DisplayableConnectionType(MariadbToken, "MariaDB"),
            new DisplayableConnectionType(MarketoToken, "Marketo"),
            new DisplayableConnectionType(MemsqlToken, "MemSQL"),
            new DisplayableConnectionType(MonetdbToken, "MonetDB"),
            new DisplayableConnectionType(MongoMongodbToken, "MongoDB BI Connector"),
            new DisplayableConnectionType(MysqlOdbcToken, "MySQL (ODBC)"),
            new DisplayableConnectionType(OgrToken, "Spatial File"),
            new DisplayableConnectionType(OgrdirectToken, "Spatial File (Direct)"),
            new DisplayableConnectionType(OneDriveExcelToken, "OneDrive (Excel)"),
            new DisplayableConnectionType(OneDriveJsonToken, "OneDrive (Json)"),
            new DisplayableConnectionType(OneDriveTextToken, "OneDrive (Text)"),
            new DisplayableConnectionType(OracleEloquaToken, "Oracle Eloqua"),
            new DisplayableConnectionType(PdfReaderToken, "PDF Reader"),
            new DisplayableConnectionType(PrestoToken, "Presto"),
            new DisplayableConnectionType(QuickbooksOnlineToken, "Quickbooks Online"),
            new DisplayableConnectionType(QuickbooksOnlineV3Token, "Quickbooks Online V3"),
            new DisplayableConnectionType(RemoteDomainToken, "Remote Domain"),
            new DisplayableConnectionType(ServiceNowToken, "ServiceNow"),
            new DisplayableConnectionType(SharepointToken, "Sharepoint"),
            new DisplayableConnectionType(StatToken, "Stat"),
            new DisplayableConnectionType(TeradataOlapToken, "Teradata Olap"),
            new DisplayableConnectionType(TextcleanToken, "Text Clean"),
            new DisplayableConnectionType(TextscanreaderToken, "Text Scan Reader"),
            new DisplayableConnectionType(TibcoDataToken, "Tibco Data"),
            new DisplayableConnectionType(VizengineToken, "Viz Engine"),
            new DisplayableConnectionType(WebDataToken, "Web Data"),
        },
        ct => ct.Token,
        ct => ct);

    /// <summary>
    /// Sorting by FriendlyName happens before DistinctBy. When a token appears more than once, the
    /// entry whose name sorts first is kept. For equal names the stable sort keeps library types
    /// ahead of the unknown type, and the unknown type ahead of the table.
    /// </summary>
    public static IEnumerable<IDisplayableConnectionType> All { get; } = ImmutableList.ToImmutableList(
            ConnectionType.GetAll(false).Cast<IConnectionType>()
                .Select(x => new DisplayableConnectionType(x.Token, x.FriendlyName))
                .Concat(new IDisplayableConnectionType[] { UnknownConnectionType.Instance })
                .Concat(_extendedDisplayableConnectionTypes.Values)
                .OrderBy(x => x.FriendlyName)
                .DistinctBy(x => x.Token));

    public static IDisplayableConnectionType ParseToken(string token)
    {
        // Null and empty tokens both return null rather than the unknown type, so callers must
        // handle a null result.
        if (string.IsNullOrEmpty(token)) return null;
        // The unknown token is matched case-sensitively here, and the shared instance is returned.
        if (string.Equals(token, UnknownConnectionType.Instance.Token, StringComparison.Ordinal))
            return UnknownConnectionType.Instance;

        // A token found in the table is never passed to FromClass. A FromClass result is wrapped
        // in a new object on each call.
        return _extendedDisplayableConnectionTypes.TryGetValue(token, out var ct) ? ct
            : new DisplayableConnectionType(ConnectionType.FromClass(token));

    }

    /// <summary>
    /// A missing Query or Query.ConnectionType counts as unknown. Unlike All, duplicates are
    /// removed before sorting, so the first occurrence in input order wins. Evaluation is deferred
    /// until the result is enumerated.
    /// </summary>
    public static IEnumerable<IDisplayableConnectionType> DistinctConnectionTypes(this IEnumerable<TableauDataQueryExecution> queryExecs)
        => queryExecs
            .Select(qe => qe.Query?.ConnectionType ?? UnknownConnectionType.Instance)
            .DistinctBy(x => x.Token)
            .OrderBy(x => x.FriendlyName);

    /// <summary>
    /// Ignores case, unlike the ordinal check in ParseToken. A null ct gives a null token, and
    /// string.Equals treats that as equal only to another null.
    /// </summary>
    public static bool IsUnknownConnectionType(this IDisplayableConnectionType ct)
        => string.Equals(UnknownConnectionType.Instance.Token, ct?.Token, StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// True only for hyper or dataengine in any casing. Everything else, including null, gives
    /// false, so the nullable result is never null.
    /// </summary>
    public static bool? UsesDataExtract(string connectionNameToken)
        => (string.Equals(connectionNameToken, "hyper", StringComparison.OrdinalIgnoreCase)
            || string.Equals(connectionNameToken, "dataengine", StringComparison.OrdinalIgnoreCase));
}
