/*
 * Maps GatewayRequest's two Value-suffixed address properties to the IPAddress and
 * XForwardedForIPAddress columns, with case-sensitive column matching, for Dapper queries.
 */
using System.Net;

using Dapper.FluentMap.Mapping;

using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;

namespace Seldavex.PowerTools.Server.Data.Dapper.Mapping;

public class GatewayRequestMap : EntityMap<GatewayRequest>
{
    public GatewayRequestMap()
    {
        Map(p => p.IPAddressValue).ToColumn("IPAddress", caseSensitive: true);
        Map(p => p.XForwardedForIPAddressValue).ToColumn("XForwardedForIPAddress", caseSensitive: true);
    }
}
