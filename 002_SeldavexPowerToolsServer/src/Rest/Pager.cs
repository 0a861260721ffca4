/*
 * Fetches a large result set one page at a time by calling a page-selector delegate, passing each
 * non-empty page to an optional handler, and moving the paging options forward until the running
 * item count reaches the total the last page reports. The shorter overloads fill in a page size of
 * 1000 and a start page of 1, turn synchronous handlers into async ones, and build a PagingOptions
 * before calling the IPagingOptions overload, where the loop lives. GetAllAsync uses the same loop
 * with a wrapping handler that gathers every page's items into one array. The same IPagingOptions
 * instance is passed to the selector on every call and advanced with UpdatePage, so the selector
 * sees the current page number.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Rest
{
    /// <summary>
    /// Class for paging through a large result set.
    /// </summary>
    public static class Pager
    {
        /// <summary>
        /// Page size used by every overload that takes no pageSize argument.
        /// </summary>
        private const int defaultPageSize = 1000;

        /// <summary>
        /// Pages through data, executing a function on each page of data. Supports cancellation.
        /// </summary>
        /// <typeparam name="TData">Data type.</typeparam>
        /// <param name="pageSelector">Delegate for retrieving a page of data.</param>
        /// <param name="pageHandler">Delegate for executing on each page of data.</param>
        /// <param name="cancel">Token used to signal cancellation.</param>
        public static Task<IResult> EnumerateAllAsync<TData>(PageSelectorAsync<TData> pageSelector, PageHandlerAsync<TData> pageHandler, CancellationToken cancel)
        {
            return EnumerateAllAsync(defaultPageSize, 1, pageSelector, pageHandler, cancel);
        }

        /// <summary>
        /// Same as the overload above, but the synchronous handler is first wrapped so it returns a
        /// completed task.
        /// </summary>
        public static Task<IResult> EnumerateAllAsync<TData>(PageSelectorAsync<TData> pageSelector, PageHandler<TData> pageHandler, CancellationToken cancel)
        {
            var asyncPageHandler = ConvertToAsyncPageHandler(pageHandler);

            return EnumerateAllAsync(defaultPageSize, 1, pageSelector, asyncPageHandler, cancel);
        }

        public static Task<IResult> EnumerateAllAsync<TData>(int pageSize, int startAtPageNumber, PageSelectorAsync<TData> pageSelector, PageHandler<TData> pageHandler, CancellationToken cancel)
        {
            var asyncPageHandler = ConvertToAsyncPageHandler(pageHandler);

            return EnumerateAllAsync(pageSize, startAtPageNumber, pageSelector, asyncPageHandler, cancel);
        }

        public static Task<IResult> EnumerateAllAsync<TData>(int pageSize, int startAtPageNumber, PageSelectorAsync<TData> pageSelector, PageHandlerAsync<TData> pageHandler, CancellationToken cancel)
        {
            var pagingOptions = new PagingOptions()
            {
                PageSize = pageSize,
                PageNumber = startAtPageNumber
            };

            return EnumerateAllAsync(
                pagingOptions as IPagingOptions,
                pageSelector,
                pageHandler,
                cancel
                );
        }

        public static async Task<IResult> EnumerateAllAsync<TData>(IPagingOptions pagingOptions, PageSelectorAsync<TData> pageSelector, PageHandlerAsync<TData> pageHandler, CancellationToken cancel)
        {
            // Options are validated before any request is made; pageSelector must be non-null, but
            // pageHandler may be null, in which case pages are fetched and counted only.
            pagingOptions.Validate();

            if (pageSelector == null)
            {
                throw new ArgumentNullException(nameof(pageSelector));
            }

            int totalDataCount = 0;
            IPagedResult<TData> page;
            do
            {
                // Cancellation is checked before each fetch, so a cancelled token stops the loop
                // between pages rather than only inside the selector.
                cancel.ThrowIfCancellationRequested();
                // This is designed to be pass IPagingOptions by reference, as we want any paging implementation to
                // update the paging options when GetDataAsync() is executed. This will allow us check the resulting
                // out paging options against the total of the items.
                page = await pageSelector.Invoke(cancel, pagingOptions).ConfigureAwait(false);
                // A page with null Data is treated as empty, which ends the loop below.
                var pageData = page.Data ?? new TData[0];
                // The count is added before the break checks, so it includes the last page
                // fetched.
                totalDataCount += pageData.Length;
                // A failed or empty page stops paging, and that page's result is what the method
                // returns.
                if (!page.Success || pageData.Length < 1)
                {
                    break;
                }

                if (pageHandler != null)
                {
                    cancel.ThrowIfCancellationRequested();
                    // The args are built before UpdatePage, so they carry the size and number of
                    // the page just fetched.
                    var handlerArgs = new PageHandlerArgs<TData>(pagingOptions.PageSize, pagingOptions.PageNumber, pageData);
                    await pageHandler(handlerArgs, cancel).ConfigureAwait(false);
                    // The handler can stop paging early by setting PagerAction to Break;
                    // UpdatePage is then skipped.
                    if (handlerArgs.PagerAction == PagerAction.Break)
                    {
                        break;
                    }
                }
                // Increment the page number.
                pagingOptions.UpdatePage(pageData.Length);
            } while (totalDataCount < page.TotalAvailable);

            // Returns the last page fetched. Example with TotalAvailable 2500 and page size 1000:
            // pages of 1000, 1000 and 500 bring the count to 2500, so the loop ends after the
            // third page.
            return page;
        }

        public static Task<IResult<TData[]>> GetAllAsync<TData>(int pageSize, PageSelectorAsync<TData> pageSelector, CancellationToken cancel)
        {
            return GetAllAsync(pageSize, 1, pageSelector, default(PageHandlerAsync<TData>), cancel);
        }

        public static Task<IResult<TData[]>> GetAllAsync<TData>(PageSelectorAsync<TData> pageSelector, CancellationToken cancel)
        {
            return GetAllAsync(defaultPageSize, 1, pageSelector, default(PageHandlerAsync<TData>), cancel);
        }

        public static Task<IResult<TData[]>> GetAllAsync<TData>(PageSelectorAsync<TData> pageSelector, PageHandler<TData> pageHandler, CancellationToken cancel)
        {
            var asyncPageHandler = ConvertToAsyncPageHandler(pageHandler);

            return GetAllAsync(defaultPageSize, 1, pageSelector, asyncPageHandler, cancel);
        }

        public static Task<IResult<TData[]>> GetAllAsync<TData>(PageSelectorAsync<TData> pageSelector, PageHandlerAsync<TData> pageHandler, CancellationToken cancel)
        {
            return GetAllAsync(defaultPageSize, 1, pageSelector, pageHandler, cancel);
        }

        public static Task<IResult<TData[]>> GetAllAsync<TData>(int pageSize, int startAtPageNumber, PageSelectorAsync<TData> pageSelector, PageHandler<TData> pageHandler, CancellationToken cancel)
        {
            var asyncPageHandler = ConvertToAsyncPageHandler(pageHandler);

            return GetAllAsync(pageSize, startAtPageNumber, pageSelector, asyncPageHandler, cancel);
        }

        public static Task<IResult<TData[]>> GetAllAsync<TData>(int pageSize, int startAtPageNumber, PageSelectorAsync<TData> pageSelector, PageHandlerAsync<TData> pageHandler, CancellationToken cancel)
        {
            var pagingOptions = new PagingOptions()
            {
                PageSize = pageSize,
                PageNumber = startAtPageNumber
            };

            return GetAllAsync(
                pagingOptions as IPagingOptions,
                pageSelector,
                pageHandler,
                cancel
                );
        }

        public static async Task<IResult<TData[]>> GetAllAsync<TData>(IPagingOptions pagingOptions, PageSelectorAsync<TData> pageSelector, PageHandlerAsync<TData> pageHandler, CancellationToken cancel)
        {
            var allData = new List<TData>();
            // Arguments run left to right, so allData.ToArray() runs only after enumeration has
            // finished. The result keeps the status of the last page fetched.
            return new Result<TData[]>(await EnumerateAllAsync(
                pagingOptions,
                pageSelector,
                pageHandler: (args, pageCancel) =>
                {
                    // Items are collected before the caller's handler runs, so a page on which the
                    // handler asks to Break is still part of the returned array.
                    if (args?.Data != null)
                    {
                        allData.AddRange(args.Data);
                    }
                    if (pageHandler != null)
                    {
                        return pageHandler(args, pageCancel);
                    }
                    else
                    {
                        // With no caller handler, a completed task lets the loop go on. Because
                        // this wrapper is never null, every non-empty page is collected.
                        return Task.FromResult(0);
                    }
                }, cancel: cancel).ConfigureAwait(continueOnCapturedContext: false), allData.ToArray());
        }

        /// <summary>
        /// A null handler stays null, so EnumerateAllAsync skips the handler step entirely.
        /// </summary>
        private static PageHandlerAsync<TData> ConvertToAsyncPageHandler<TData>(PageHandler<TData> handler)
        {
            if (handler == null)
            {
                return null;
            }

            // The cancellation token is ignored; the sync handler runs to completion, and the
            // returned task has already finished.
            return (args, _) =>
            {
                handler(args);
                return Task.FromResult(0);
            };
        }
    }
}
