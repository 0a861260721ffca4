namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// How the first load of a view compared with its baseline; stored as a number. A request not yet rated reads as
    /// <see cref="UnpopulatedWithView"/> (0), which list filters match together with unrated rows.
    /// </summary>
    public enum InitialLoadRequestCategory : byte
    {
        UnpopulatedWithView = 0,
        Green = 1,
        Yellow = 2,
        Red = 3,
        Black = 4,
    }
}
