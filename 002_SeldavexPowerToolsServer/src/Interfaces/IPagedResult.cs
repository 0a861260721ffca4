using System;

namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// Contains the result of a call to the Tableau Rest API that returns paged content
    /// </summary>
    /// <typeparam name="TData">Type of the data returned as the array of the page</typeparam>
    public interface IPagedResult<out TData> : IResult<TData[]>
    {
        /// <summary>
        /// Current page number from the response from the Rest API
        /// </summary>
        int PageNumber { get; }
        
        /// <summary>
        /// Number of items on this page from the response from the Rest API
        /// </summary>
        int PageSize { get; }
        
        /// <summary>
        /// Total number of items available from the request to the Rest API
        /// </summary>
        int TotalAvailable { get; }
        
        /// <summary>
        /// Transform the underlying data to a different <see cref="IResult{T}"/>. This drops information about the paging
        /// </summary>
        IResult<T> Transform<T>();

        /// <summary>
        /// Transform the underlying data to a different <see cref="IResult{T}"/> using <paramref name="getData"/>. This drops information about the paging
        /// </summary>
        IResult<T> Transform<T>(Func<TData[], T> getData);

    }
}
