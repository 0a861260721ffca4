namespace Seldavex.PowerTools.Server.Common.Models
{
    /// <summary>
    /// How an initial view load compares with its baseline, from best to worst; stored as a byte, and the
    /// session summary SQL keeps the greatest (worst) one of a session.
    /// </summary>
    public enum InitialLoadRequestCategory : byte
    {
        /// <summary>Not categorised: the request could not be matched to a populated view.</summary>
        UnpopulatedWithView = 0,
        Green = 1,
        Yellow = 2,
        Red = 3,
        Black = 4,
    }
}
