/*
 * Carries one fetched page to a page handler: its number, its size and its items. PagerAction is
 * the only settable member, so it is where a handler can record its response.
 */
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Rest
{
    public class PageHandlerArgs<TData>
    {
        public int PageNumber { get; }
        public int PageSize { get; }
        public IEnumerable<TData> Data { get; }

        public PagerAction PagerAction { get; set; }

        public PageHandlerArgs(int pageSize, int pageNumber, IEnumerable<TData> data)
        {
            PageSize = pageSize;
            PageNumber = pageNumber;
            Data = data;
        }
    }
}
