namespace Seldavex.PowerTools.Server.Data.Models
{
    /// <summary>
    /// Graph content that is a view (its content URL is the view segment when known).
    /// </summary>
    public interface ITableauViewGraphContentUrl : ITableauGraphContentUrl
    { }
}
