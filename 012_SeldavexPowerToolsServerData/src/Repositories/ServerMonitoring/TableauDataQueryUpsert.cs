namespace Seldavex.PowerTools.Server.Data.Repositories.ServerMonitoring
{
    /// <summary>
    /// One data query to find or insert; mapped by name onto the composite type "tableaudataqueryupsert".
    /// </summary>
    public class TableauDataQueryUpsert
    {
        public int EnvironmentId { get; set; }

        public string DataSourceAttributes { get; set; }

        public string ProtocolAttributes { get; set; }

        public string QueryText { get; set; }
    }
}
