namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// What an extract refresh job refreshes; stored as a number.
    /// </summary>
    public enum ExtractRefreshEntityType
    {
        Datasource = 1,
        Workbook = 2,
    }
}
