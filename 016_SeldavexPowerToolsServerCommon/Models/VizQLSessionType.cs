namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Kind of VizQL session; stored as an int (012 "vizqlsession"."Type", where 1 marks a session that is populated without a view).
    /// </summary>
    public enum VizQLSessionType
    {
        VizQL = 0,
        DatasourceServer = 1,
        ViewServer = 2,
    }
}
