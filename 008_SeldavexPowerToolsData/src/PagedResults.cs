/*
 * An immutable page of results, plus paging figures derived from the total count, page number and
 * page size given to the constructor. Map projects the items while keeping the same figures.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldavex.PowerTools.Data
{
    public struct PagedResults<T> : IPagedResults<T>, IPagedResultsCurrentPageInfo
    {
        public PagedResults(IList<T> results, long totalResults, int pageNumber, int pageSize)
        {
            if (pageNumber < 1) throw new ArgumentOutOfRangeException(nameof(pageNumber), pageNumber, "Must be greater than or equal to 1.");
            if (pageSize < 0) throw new ArgumentOutOfRangeException(nameof(pageSize), pageSize, "Must be greater than or equal to 0.");

            List = results ?? throw new ArgumentNullException(nameof(results));
            TotalResults = totalResults;
            PageNumber = pageNumber;
            PageSize = pageSize;

            // The page count rounds up: 25 results at size 10 gives ceiling(2.5) = 3. With size 0
            // no division happens and NumberOfPages stays 0.
            if (PageSize != 0) NumberOfPages = (int)decimal.Ceiling((decimal)TotalResults / PageSize);
            IsFirstPage = PageNumber == 1;
            // Because the comparison is <=, a page past the end, or any page when NumberOfPages is
            // 0, counts as the last page.
            IsLastPage = NumberOfPages <= PageNumber;
        }

        public long TotalResults { get; }
        public int PageNumber { get; }
        public int PageSize { get; }
        public int NumberOfPages { get; }
        public bool IsFirstPage { get; }
        public bool IsLastPage { get; }

        public bool HasMultiplePages => IsFirstPage == false || IsLastPage == false;

        public IList<T> List { get; }

        public IPagedResults<TResult> Map<TResult>(Func<T, TResult> selector)
        {
            if (selector == null) throw new ArgumentNullException(nameof(selector));

            return new PagedResults<TResult>(List.Select(selector).ToList(), TotalResults, PageNumber, PageSize);
        }
    }
}
