namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// Kind of a request for a view; stored as a number (0 is stored as null) and compared by order: queries for
    /// <see cref="Load"/> and above take initial loads too.
    /// </summary>
    public enum ViewRequestType : byte
    {
        Load = 1,
        InitialLoad = 2,
    }
}
