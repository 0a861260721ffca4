/*
 * Copies a GatewayRequest's fields into a flat, mutable set of nullable properties, turning zero
 * type codes into nulls. It treats two instances as equal when their environment id and request id
 * match, whatever the other fields hold, so a hash set or dictionary keeps one entry per request.
 */
using System;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring;

public sealed class GatewayRequestUpsertStub : IEquatable<GatewayRequestUpsertStub>
{
    /// <summary>
    /// Gives environment 0 and an empty request id; every other property stays at its default.
    /// </summary>
    public GatewayRequestUpsertStub() : this(0, string.Empty)
    {
        
    }
    
    /// <summary>
    /// Sets only the key and the optional hint; all remaining properties stay null.
    /// </summary>
    public GatewayRequestUpsertStub(int environmentId, string tableauRequestId,
        DateTime? updateHintStartTimestampUtc = null)
    {
        EnvironmentId = environmentId;
        TableauRequestId = tableauRequestId;
        UpdateHintStartTimestampUtc = updateHintStartTimestampUtc;
    }
    
    public GatewayRequestUpsertStub(GatewayRequest r, bool overwriteVizQLSession = false)
    {
        EnvironmentId = r.EnvironmentId;
        // Only this constructor routes the request id through Guard.AgainstNullOrEmpty, and its
        // return value becomes the key.
        TableauRequestId = Guard.AgainstNullOrEmpty(r.TableauRequestId, nameof(TableauRequestId));
        StartTimestampUtc = r.StartTimestampUtc;
        EndTimestampUtc = r.EndTimestampUtc;
        HttpMethod = r.HttpMethod;
        IPAddress = r.IPAddressValue;
        Port = r.Port;
        RequestContentLength = r.RequestContentLength;
        ResponseCode = r.ResponseCode;
        ResponseContentLength = r.ResponseContentLength;
        Url = r.Url;
        XForwardedForIPAddress = r.XForwardedForIPAddressValue;
        // The session id lands in exactly one of the two session properties and the other stays
        // null; with the default false, VizQLSessionId gets it.
        if (overwriteVizQLSession)
        {
            OverwriteVizQLSessionId = r.VizQLSessionId;
        }
        else
        {
            VizQLSessionId = r.VizQLSessionId;
        }
        TableauProcessId = r.TableauProcessId;
        TableauSiteId = r.TableauSiteId;
        TableauViewId = r.TableauViewId;
        TableauUserDomain = r.TableauUserDomain;
        TableauUsername = r.TableauUsername;
        // Zero means no value here, so a RequestType of 0 becomes null and 3 stays 3.
        RequestType = r.RequestType == 0 ? null : (byte?)r.RequestType;
        ViewRequestType = r.ViewRequestType == 0 ? null : (byte?)r.ViewRequestType;
        // The value is narrowed to byte before widening to short, so only its low eight bits reach
        // the property.
        VizQLRequestType = r.VizQLRequestType == 0 ? null : (short?)(byte)r.VizQLRequestType;
    }

    public int EnvironmentId { get; set; }
    public string TableauRequestId { get; set; }
    public DateTime? StartTimestampUtc { get; set; }
    public DateTime? EndTimestampUtc { get; set; }
    public string HttpMethod { get; set; }
    public byte[] IPAddress { get; set; }
    public int? Port { get; set; }
    public long? RequestContentLength { get; set; }
    public byte? RequestType { get; set; }
    public int? ResponseCode { get; set; }
    public long? ResponseContentLength { get; set; }
    public long? TableauSiteId { get; set; }
    public string Url { get; set; }
    public long? VizQLSessionId { get; set; }
    public long? OverwriteVizQLSessionId { get; set; }
    public byte? ViewRequestType { get; set; }
    public short? VizQLRequestType { get; set; }
    public byte[] XForwardedForIPAddress { get; set; }
    public string TableauUsername { get; set; }
    public long? TableauViewId { get; set; }
    public string TableauUserDomain { get; set; }
    public int? TableauProcessId { get; set; }
    public DateTime? UpdateHintStartTimestampUtc { get; set; }

    /// <summary>
    /// Timestamps, URL and every other field are ignored; the request id is compared ordinally, so
    /// ids differing only in letter case are unequal.
    /// </summary>
    public bool Equals(GatewayRequestUpsertStub other)
    {
        if (other is null) return false;
        if (ReferenceEquals(this, other)) return true;
        return EnvironmentId == other.EnvironmentId && string.Equals(TableauRequestId, other.TableauRequestId, StringComparison.Ordinal);
    }

    public override bool Equals(object obj)
    {
        if (obj is null) return false;
        if (ReferenceEquals(this, obj)) return true;
        return obj.GetType() == GetType() && Equals((GatewayRequestUpsertStub)obj);
    }

    /// <summary>
    /// Hashes the same two fields that Equals compares, keeping equal instances in the same bucket.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(EnvironmentId, TableauRequestId);

    /// <summary>
    /// The static object.Equals treats two nulls as equal and one null as unequal before it reaches
    /// the override.
    /// </summary>
    public static bool operator ==(GatewayRequestUpsertStub left, GatewayRequestUpsertStub right) => Equals(left, right);

    public static bool operator !=(GatewayRequestUpsertStub left, GatewayRequestUpsertStub right) => !Equals(left, right);
}
