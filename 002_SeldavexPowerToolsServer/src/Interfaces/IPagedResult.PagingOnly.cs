namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// Defines public members for IPagedResult implementations.
    /// </summary>
    public interface IPagedResult<TData> : IResult<TData[]>
    {
        int PageNumber { get; }
        int PageSize { get; }
        /// <summary>
        /// TotalAvailable counts across all pages, not just the items in this result.
        /// </summary>
        int TotalAvailable { get; }
    }
}
