/*
 * Holds one archived gateway request as a flat record. Each request is denormalized with its
 * environment, server, process, VizQL session, site, container, workbook and view, and most of
 * these carry both an internal Pts id and a Tableau-side id. GetRowData turns the record into
 * ordered name/value pairs whose names are the property names, and this is how a row's values
 * leave the type. Values are read when the pairs are enumerated, not when the method is called, so
 * changes made between the call and the enumeration show up in the output.
 */
using System;
using System.Collections.Generic;

using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Models;

using VizQLSessionType = Seldavex.PowerTools.Server.Common.Models.VizQLSessionType;
using TableauContainerType = Seldavex.PowerTools.Server.Data.Models.TableauContainerType;

namespace Seldavex.PowerTools.Server.Data.Archive;

public class GatewayRequestArchiveRow : IArchiveDataRow
{
    /// <summary>
    /// Fixed at 1 for every instance, because it is an expression-bodied getter with no setter. It
    /// is not among the pairs GetRowData yields.
    /// </summary>
    public int DataSetSchemaVersion => 1;

    /// <summary>
    /// Nothing in this type assigns it; whatever the creator sets is emitted as the last pair of
    /// GetRowData.
    /// </summary>
    public DateTime ArchiveCreatedTimestampUtc { get; set; }

    public long PtsGatewayRequestId { get; set; }

    public string HttpMethod { get; set; }

    public string? RequestUrl { get; set; }

    public int? HttpResponseCode { get; set; }

    public DateTime? RequestStartTimestampUtc { get; set; }

    public DateTime? ResponseEndTimestampUtc { get; set; }

    /// <summary>
    /// Unlike the two timestamps above it, this is not nullable, so every row yields a TimeSpan,
    /// which is TimeSpan.Zero if it was never set.
    /// </summary>
    public TimeSpan ResponseTime { get; set; }

    public long? RequestContentLengthBytes { get; set; }

    public long? ResponseContentLengthBytes { get; set; }

    public string RemoteIpAddress { get; set; }

    public string? XForwardedForIpAddress { get; set; }

    /// <summary>
    /// The three request-type enums are non-nullable, so each yields a boxed enum value, the zero
    /// value when unset, never null.
    /// </summary>
    public GatewayRequestType RequestType { get; set; }

    public ViewRequestType ViewRequestType { get; set; }

    public VizQLRequestType VizQLRequestType { get; set; }

    public string? TableauRequestId { get; set; }

    public string TableauUsername { get; set; }

    public string TableauUserDomain { get; set; }

    /// <summary>
    /// The environment id is a plain int while the server, process and site ids are nullable, so an
    /// unset environment id yields 0 rather than null.
    /// </summary>
    public int PtsEnvironmentId { get; set; }

    public string EnvironmentToken { get; set; }

    public string EnvironmentName { get; set; }

    public string? TableauServerGatewayUrl { get; set; }

    public int? PtsServerId { get; set; }

    public string? ServerHostName { get; set; }

    public string? ServerName { get; set; }

    public string? ServerDescription { get; set; }

    public int? PtsProcessId { get; set; }

    public TableauProcessType? ProcessType { get; set; }

    public uint? ProcessIndex { get; set; }

    public long? PtsVizQLSessionId { get; set; }

    public VizQLSessionType? VizQLSessionType { get; set; }

    public string? TableauVizQLSessionId { get; set; }

    public DateTime? VizQLSessionStartTimestampUtc { get; set; }

    public DateTime? VizQLSessionEndTimestampUtc { get; set; }

    public TimeSpan? VizQLSessionDuration { get; set; }

    public DateTime? VizQLSessionInitialLoadEndTimestampUtc { get; set; }

    public TimeSpan? VizQLSessionInitialLoadDuration { get; set; }

    public long? PtsSiteId { get; set; }

    public string? SiteContentUrl { get; set; }

    public string? SiteName { get; set; }

    public int? TableauSiteId { get; set; }

    public Guid? TableauSiteLuid { get; set; }

    public long? PtsContainerId { get; set; }

    public TableauContainerType? ContainerType { get; set; }

    public string? ContainerName { get; set; }

    public int? TableauProjectId { get; set; }

    public Guid? TableauContainerLuid { get; set; }

    public long? PtsWorkbookId { get; set; }

    public string? WorkbookContentUrl { get; set; }

    public string? WorkbookName { get; set; }

    public int? TableauWorkbookId { get; set; }

    public Guid? TableauWorkbookLuid { get; set; }

    public string? WorkbookOwnerUsername { get; set; }

    public string? WorkbookOwnerUserDomain { get; set; }

    public DateTime? WorkbookCreatedTimestampUtc { get; set; }

    public DateTime? WorkbookUpdatedTimestampUtc { get; set; }

    public long? PtsViewId { get; set; }

    public string? ViewContentUrl { get; set; }

    public string? ViewName { get; set; }

    public int? TableauViewId { get; set; }

    public Guid? TableauViewLuid { get; set; }
    
    /// <summary>
    /// Yields (column, value) pairs in a fixed order and names each column with nameof, so renaming
    /// a property also renames its emitted column. Nullable members with no value box to null; for
    /// example, a request with no VizQL session yields ("PtsVizQLSessionId", null). A new property
    /// reaches the output only if a yield is added here, because declaring it is not enough.
    /// </summary>
    public IEnumerable<(string ColumnName, object? Value)> GetRowData()
    {
        yield return (nameof(this.PtsGatewayRequestId), this.PtsGatewayRequestId);
        yield return (nameof(this.HttpMethod), this.HttpMethod);
        yield return (nameof(this.RequestUrl), this.RequestUrl);
        yield return (nameof(this.HttpResponseCode), this.HttpResponseCode);
        yield return (nameof(this.RequestStartTimestampUtc), this.RequestStartTimestampUtc);
        yield return (nameof(this.ResponseEndTimestampUtc), this.ResponseEndTimestampUtc);
        yield return (nameof(this.ResponseTime), this.ResponseTime);
        yield return (nameof(this.RequestContentLengthBytes), this.RequestContentLengthBytes);
        yield return (nameof(this.ResponseContentLengthBytes), this.ResponseContentLengthBytes);
        yield return (nameof(this.RemoteIpAddress), this.RemoteIpAddress);
        yield return (nameof(this.XForwardedForIpAddress), this.XForwardedForIpAddress);
        yield return (nameof(this.RequestType), this.RequestType);
        yield return (nameof(this.ViewRequestType), this.ViewRequestType);
        yield return (nameof(this.VizQLRequestType), this.VizQLRequestType);
        yield return (nameof(this.TableauRequestId), this.TableauRequestId);
        yield return (nameof(this.TableauUsername), this.TableauUsername);
        yield return (nameof(this.TableauUserDomain), this.TableauUserDomain);
        // Server fields come before environment fields here, the reverse of their declaration
        // order, so the output order follows this method, not the property list.
        yield return (nameof(this.PtsServerId), this.PtsServerId);
        yield return (nameof(this.ServerHostName), this.ServerHostName);
        yield return (nameof(this.ServerName), this.ServerName);
        yield return (nameof(this.ServerDescription), this.ServerDescription);
        yield return (nameof(this.PtsEnvironmentId), this.PtsEnvironmentId);
        yield return (nameof(this.EnvironmentToken), this.EnvironmentToken);
        yield return (nameof(this.EnvironmentName), this.EnvironmentName);
        yield return (nameof(this.TableauServerGatewayUrl), this.TableauServerGatewayUrl);
        yield return (nameof(this.PtsVizQLSessionId), this.PtsVizQLSessionId);
        yield return (nameof(this.VizQLSessionType), this.VizQLSessionType);
        yield return (nameof(this.TableauVizQLSessionId), this.TableauVizQLSessionId);
        yield return (nameof(this.VizQLSessionStartTimestampUtc), this.VizQLSessionStartTimestampUtc);
        yield return (nameof(this.VizQLSessionEndTimestampUtc), this.VizQLSessionEndTimestampUtc);
        yield return (nameof(this.VizQLSessionDuration), this.VizQLSessionDuration);
        yield return (nameof(this.VizQLSessionInitialLoadEndTimestampUtc), this.VizQLSessionInitialLoadEndTimestampUtc);
        yield return (nameof(this.VizQLSessionInitialLoadDuration), this.VizQLSessionInitialLoadDuration);
        yield return (nameof(this.PtsSiteId), this.PtsSiteId);
        yield return (nameof(this.SiteContentUrl), this.SiteContentUrl);
        yield return (nameof(this.SiteName), this.SiteName);
        yield return (nameof(this.TableauSiteId), this.TableauSiteId);
        yield return (nameof(this.TableauSiteLuid), this.TableauSiteLuid);
        yield return (nameof(this.PtsContainerId), this.PtsContainerId);
        yield return (nameof(this.ContainerType), this.ContainerType);
        yield return (nameof(this.ContainerName), this.ContainerName);
        yield return (nameof(this.TableauProjectId), this.TableauProjectId);
        yield return (nameof(this.TableauContainerLuid), this.TableauContainerLuid);
        yield return (nameof(this.PtsWorkbookId), this.PtsWorkbookId);
        yield return (nameof(this.WorkbookContentUrl), this.WorkbookContentUrl);
        yield return (nameof(this.WorkbookName), this.WorkbookName);
        yield return (nameof(this.TableauWorkbookId), this.TableauWorkbookId);
        yield return (nameof(this.TableauWorkbookLuid), this.TableauWorkbookLuid);
        yield return (nameof(this.WorkbookOwnerUsername), this.WorkbookOwnerUsername);
        yield return (nameof(this.WorkbookOwnerUserDomain), this.WorkbookOwnerUserDomain);
        yield return (nameof(this.WorkbookCreatedTimestampUtc), this.WorkbookCreatedTimestampUtc);
        yield return (nameof(this.WorkbookUpdatedTimestampUtc), this.WorkbookUpdatedTimestampUtc);
        yield return (nameof(this.PtsViewId), this.PtsViewId);
        yield return (nameof(this.ViewContentUrl), this.ViewContentUrl);
        yield return (nameof(this.ViewName), this.ViewName);
        yield return (nameof(this.TableauViewId), this.TableauViewId);
        yield return (nameof(this.TableauViewLuid), this.TableauViewLuid);
        // The archive creation time is emitted last, after every source field, even though it is
        // declared first.
        yield return (nameof(this.ArchiveCreatedTimestampUtc), this.ArchiveCreatedTimestampUtc);
    }

    /// <summary>
    /// Gives a short label; a row whose PtsGatewayRequestId is 42 prints "GatewayRequest.Id: 42".
    /// </summary>
    public override string ToString()
    {
        return $"GatewayRequest.Id: {this.PtsGatewayRequestId}";
    }
}
