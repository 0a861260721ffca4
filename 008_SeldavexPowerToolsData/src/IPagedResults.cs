using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Data
{
    /// <summary>
    /// Where the current page sits, as a pager shows it.
    /// </summary>
    public interface IPagedResultsCurrentPageInfo
    {
        int PageNumber { get; }
        int PageSize { get; }
        bool IsFirstPage { get; }
        bool IsLastPage { get; }
        bool HasMultiplePages { get; }
    }

    /// <summary>
    /// One page of results with the total count.
    /// </summary>
    public interface IPagedResults<T> : IPagedResultsCurrentPageInfo
    {
        long TotalResults { get; }
        int NumberOfPages { get; }
        IList<T> List { get; }
        IPagedResults<TResult> Map<TResult>(Func<T, TResult> selector);
    }

    /// <summary>
    /// One page of results without a total count.
    /// </summary>
    public interface IUnboundedPagedResults<T> : IPagedResultsCurrentPageInfo
    {
        IList<T> List { get; }
        IUnboundedPagedResults<TResult> Map<TResult>(Func<T, TResult> selector);
    }

    /// <summary>
    /// Paged results with the sort fields used to get them.
    /// </summary>
    public interface ISortablePagedResults<TItem, TSortableFields> : IPagedResults<TItem>
        where TSortableFields : ISortableFieldCollection
    {
        TSortableFields SortFields { get; }
        new ISortablePagedResults<TResult, TSortableFields> Map<TResult>(Func<TItem, TResult> selector);
    }

    /// <summary>
    /// Unbounded paged results with the sort fields used to get them.
    /// </summary>
    public interface ISortableUnboundedPagedResults<TItem, TSortableFields> : IUnboundedPagedResults<TItem>
        where TSortableFields : ISortableFieldCollection
    {
        TSortableFields SortFields { get; }
        new ISortableUnboundedPagedResults<TResult, TSortableFields> Map<TResult>(Func<TItem, TResult> selector);
    }
}
