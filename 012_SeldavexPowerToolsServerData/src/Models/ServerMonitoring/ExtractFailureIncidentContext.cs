/*
 * Incident context for a failed extract refresh, carrying the refresh id and the refresh, whose
 * getter throws UninitializedPropertyException until a value is set.
 */
namespace Seldavex.PowerTools.Server.Data.Models.ServerMonitoring
{
    public class ExtractFailureIncidentContext : IncidentContext
    {
        private ExtractRefresh? _extractRefresh;

        public long ExtractRefreshId { get; set; }

        public ExtractRefresh ExtractRefresh
        {
            get => _extractRefresh ?? throw new UninitializedPropertyException(nameof(ExtractRefresh));
            set => _extractRefresh = value;
        }
    }
}
