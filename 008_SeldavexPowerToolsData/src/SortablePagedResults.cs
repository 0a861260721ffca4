/*
 * Two immutable page types that also carry the sortable-field collection used to produce them.
 * SortablePagedResults knows the total count and derives the page count and last-page status from
 * it, as PagedResults does. SortableUnboundedPagedResults has no total, so the caller states
 * whether this is the last page. Each exposes Map both through its base interface and with the
 * richer sortable return type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Data
{
    public struct SortablePagedResults<TItem, TSortableFields> : ISortablePagedResults<TItem, TSortableFields>
        where TSortableFields : ISortableFieldCollection
    {
        public SortablePagedResults(
            IList<TItem> results,
            long totalResults,
            int pageNumber,
            int pageSize,
            TSortableFields sortableFields)
        {
            if (results == null) throw new ArgumentNullException(nameof(results));
            if (pageNumber < 1) throw new ArgumentOutOfRangeException(nameof(pageNumber), pageNumber, "Must be greater than or equal to 1.");
            if (pageSize < 0) throw new ArgumentOutOfRangeException(nameof(pageSize), pageSize, "Must be greater than or equal to 0.");
            // For a value-type TSortableFields this comparison is always false; it only rejects
            // null for reference types.
            if (sortableFields == null) throw new ArgumentNullException(nameof(sortableFields));

            List = results;
            TotalResults = totalResults;
            PageNumber = pageNumber;
            PageSize = pageSize;
            SortFields = sortableFields;

            // Same rule as PagedResults: 41 results at size 20 give ceiling(2.05) = 3 pages, and
            // size 0 leaves NumberOfPages at 0, which makes IsLastPage true.
            if (PageSize != 0) NumberOfPages = (int)Decimal.Ceiling((decimal)TotalResults / PageSize);
            IsFirstPage = PageNumber == 1;
            IsLastPage = NumberOfPages <= PageNumber;
        }

        public long TotalResults { get; }
        public int PageNumber { get; }
        public int PageSize { get; }
        public int NumberOfPages { get; }
        public bool IsFirstPage { get; }
        public bool IsLastPage { get; }

        /// <summary>
        /// A page counts as single only when it is both first and last; page 2 of 3 reports true.
        /// </summary>
        public bool HasMultiplePages => IsFirstPage == false || IsLastPage == false;

        public IList<TItem> List { get; }

        /// <summary>
        /// The explicit implementation lets callers holding only IPagedResults map the page, and it
        /// still builds a sortable result.
        /// </summary>
        IPagedResults<TResult> IPagedResults<TItem>.Map<TResult>(Func<TItem, TResult> selector) => Map(selector);

        public TSortableFields SortFields { get; }

        public ISortablePagedResults<TResult, TSortableFields> Map<TResult>(Func<TItem, TResult> selector)
        {
            if (selector == null) throw new ArgumentNullException(nameof(selector));

            // SortFields is passed through as is, so for a reference-type collection the source
            // and projected pages share one collection and its active-field state.
            return new SortablePagedResults<TResult, TSortableFields>(List.Select(selector).ToList(), TotalResults, PageNumber, PageSize, SortFields);
        }
    }

    public struct SortableUnboundedPagedResults<TItem, TSortableFields> : ISortableUnboundedPagedResults<TItem, TSortableFields>
        where TSortableFields : ISortableFieldCollection
    {
        public SortableUnboundedPagedResults(
            IList<TItem> results,
            bool isLastPage,
            int pageNumber,
            int pageSize,
            TSortableFields sortableFields)
        {
            if (results == null) throw new ArgumentNullException(nameof(results));
            if (pageNumber < 1) throw new ArgumentOutOfRangeException(nameof(pageNumber), pageNumber, "Must be greater than or equal to 1.");
            if (pageSize < 0) throw new ArgumentOutOfRangeException(nameof(pageSize), pageSize, "Must be greater than or equal to 0.");
            if (sortableFields == null) throw new ArgumentNullException(nameof(sortableFields));

            List = results;
            PageNumber = pageNumber;
            PageSize = pageSize;
            SortFields = sortableFields;
            IsFirstPage = PageNumber == 1;
            // Last-page status is taken as given, since there is no total to derive it from;
            // HasMultiplePages then follows from it and the page number.
            IsLastPage = isLastPage;
        }

        public int PageNumber { get; }
        public int PageSize { get; }
        public bool IsFirstPage { get; }
        public bool IsLastPage { get; }

        public bool HasMultiplePages => IsFirstPage == false || IsLastPage == false;

        public IList<TItem> List { get; }

        IUnboundedPagedResults<TResult> IUnboundedPagedResults<TItem>.Map<TResult>(Func<TItem, TResult> selector) => Map(selector);

        public TSortableFields SortFields { get; }

        public ISortableUnboundedPagedResults<TResult, TSortableFields> Map<TResult>(Func<TItem, TResult> selector)
        {
            if (selector == null) throw new ArgumentNullException(nameof(selector));

            // IsLastPage is carried over so the projected page keeps the caller's answer.
            return new SortableUnboundedPagedResults<TResult, TSortableFields>(List.Select(selector).ToList(), IsLastPage, PageNumber, PageSize, SortFields);
        }
    }
}
