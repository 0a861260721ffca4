namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    /// <summary>
    /// Table and column names of <see cref="GatewayRequest"/> for raw SQL (quoted and lower-cased by the query helper).
    /// </summary>
    public partial class GatewayRequest
    {
        public const string TableName = nameof(GatewayRequest);
        public const string IdColumnName = nameof(Id);
        public const string TableauSiteIdColumnName = nameof(TableauSiteId);
        public const string TableauUserDomainColumnName = nameof(TableauUserDomain);
        public const string TableauUsernameColumnName = nameof(TableauUsername);
        public const string TableauViewIdColumnName = nameof(TableauViewId);
    }
}
