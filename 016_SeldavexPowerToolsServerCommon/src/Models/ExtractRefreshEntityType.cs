namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// The kind of content an extract refresh refreshes; stored as an int (012 "extractrefresh"."TableauEntityType").
    /// </summary>
    public enum ExtractRefreshEntityType
    {
        Workbook = 0,
        Datasource = 1,
    }
}
