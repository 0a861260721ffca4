namespace Seldavex.PowerTools.Server.Data.Migrations.Postgres
{
    /// <summary>
    /// The request kind the first schema stored in "gatewayrequest"."RequestType" before it became a
    /// <see cref="Seldavex.PowerTools.Server.Common.Models.GatewayRequestType"/> (1 a view page, 2 a query),
    /// read only by the migration that derives session types from it.
    /// </summary>
    public enum RequestType : byte
    {
        Unknown = 0,
        HTML = 1,
        REST = 2,
    }
}
