/*
 * Defines two result types for paged REST calls. The single-type form is built from an existing
 * result or an exception and only holds an array. The two-type form is built from a raw response:
 * it reads the pagination block and then the typed XML body, and turns failures into exceptions on
 * the result. Both expose Transform, which runs a caller's function over Data to produce a plain
 * IResult and drops the paging numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Rest.Extensions;
using static Seldavex.PowerTools.Server.Rest.Serialization.Pagination;
using HttpStatusCode = System.Net.HttpStatusCode;

namespace Seldavex.PowerTools.Server.Rest
{
    internal class PagedResult<TData> : Result, IPagedResult<TData>
    {
        public int PageNumber { get; private set; }
        
        public int PageSize { get; private set; }
        
        public int TotalAvailable { get; private set; }

        public TData[] Data { get; }

        protected PagedResult(
            Exception exception,
            HttpStatusCode? statusCode
        ) : base(exception, statusCode)
        {
        }

        /// <summary>
        /// Create result from an existing result and data
        /// </summary>
        /// <param name="result">Existing result</param>
        public PagedResult(IResult result, IEnumerable<TData> data) : base(result)
        {
            // Reuses the array when data already is one, copies any other sequence, and turns null
            // into an empty array, so Data is non-null after this constructor.
            Data = data is TData[] dataArray ? dataArray : data?.ToArray() ?? Array.Empty<TData>();
        }

        public IResult<T> Transform<T>()
        {
            // Passes a function that ignores the data, so the new result carries this result's
            // outcome with a default value.
            return Transform<T>(_ => default);
        }

        /// <summary>
        /// When Data is null, as after the exception constructor, the result holds a default value.
        /// Any exception thrown by getData is swallowed and also yields default. Either way, the
        /// new result is built from this one.
        /// </summary>
        public IResult<T> Transform<T>(Func<TData[], T> getData)
        {
            if (getData == null) throw new ArgumentNullException(nameof(getData));
            if (Data == null)
                return new Result<T>(this, default!);

            var result = default(T)!;
            try
            {
                result = getData(Data);
            }
            catch
            {
                // ignored
            }

            return new Result<T>(this, result);
        }
        

        public static IPagedResult<TData> FromException(
            Exception exception,
            HttpStatusCode? statusCode = default
        )
        {
            // Rejects null, so every result built here carries an exception.
            if(exception == null) throw new ArgumentNullException(nameof(exception));
            return new PagedResult<TData>(
                exception,
                statusCode
            );
        }
    }
    
    internal class PagedResult<TResponse, TData> : Result, IPagedResult<TData>
    {
        public int PageNumber { get; private set; }
        
        public int PageSize { get; private set; }
        
        public int TotalAvailable { get; private set; }

        public TData[] Data { get; }

        protected PagedResult(Exception exception, System.Net.HttpStatusCode statusCode) : base(exception, statusCode)
        {
        }

        /// <summary>
        /// Create result from an existing result and data
        /// </summary>
        /// <param name="result">Existing result</param>
        public PagedResult(IResult result, IEnumerable<TData> data) : base(result)
        {
            Data =  data is TData[] dataArray
                    ? dataArray 
                    : data?.ToArray() ?? Array.Empty<TData>();
        }

        public PagedResult(IResponse response, Func<TResponse, IEnumerable<TData>> getData) : base(response)
        {
            // With no string body nothing is parsed and Data stays null. Success then reflects
            // only the base constructor.
            if (StringContent == null) return;

            if (!Success)
            {
                // A failed result with a non-success HTTP status gets a server exception built
                // from the response body. A failure that has a success status returns early
                // instead, with Data still null.
                if (!IsSuccessStatusCode)
                {
                    var ex = this.CreateSeldavexServerException(response, StringContent);
                    AddException(ex);
                }
                else
                {
                    return;
                }
            }
            
            // Checked again after the failure handling above, so parsing runs only for a
            // successful result.
            if (Success)
            {
                try
                {
                    //Set the paging
                    SetPagination();

                    //If the content type is XML then parse, else return empty array
                    if (Content?.Headers?.ContentType?.MediaType == "application/xml")
                    {
                        // Only XML bodies reach this point. For any other media type, Data stays
                        // null even on success.
                        var parsedResponse = StringContent.FromXml<TResponse>();
                        if (parsedResponse != null)
                        {
                            try
                            {
                                // Errors thrown by getData are swallowed. A null return leaves
                                // Data null until the fallback below replaces it.
                                var data = getData(parsedResponse);
                                Data = data is TData[] dataArray
                                    ? dataArray
                                    : data?.ToArray();
                            }
                            catch
                            {}
                        }

                        // Ensures that an XML success always ends with a non-null Data, even when
                        // parsing gave null or getData failed.
                        Data ??= Array.Empty<TData>();
                    }
                }
                catch (Exception e)
                {
                    // Any failure while reading pagination or parsing replaces the exception with
                    // one that names the target type and includes the full body text, and marks
                    // the result failed.
                    Exception = new InvalidOperationException(
                        $"Could not parse type {typeof(TResponse).FullName} from content \"{StringContent}\"", e);
                    Success = false;
                }
            }
        }

        public IResult<T> Transform<T>()
        {
            return Transform<T>(_ => default);
        }

        /// <summary>
        /// Behaves like the single-type form: null Data or a throwing getData yields a default
        /// value in a result built from this one.
        /// </summary>
        public IResult<T> Transform<T>(Func<TData[], T> getData)
        {
            if(getData == null) throw new ArgumentNullException(nameof(getData));
            if (Data == null)
                return new Result<T>(this, default!);

            var result = default(T)!;
            try
            {
                result = getData(Data);
            }
            catch
            {
                // ignored
            }

            return new Result<T>(this, result);
        }

        /// <summary>
        /// Parses the body a second time, as a pagination envelope. If no pagination element comes
        /// back, the dereference throws, and the constructor's catch marks the result failed.
        /// </summary>
        private void SetPagination()
        {
            var pageResponse = StringContent.FromXml<PaginationResponse>();
            PageNumber = pageResponse.Pagination.PageNumber;
            PageSize = pageResponse.Pagination.PageSize;
            TotalAvailable = pageResponse.Pagination.TotalAvailable;
        }
    }
}
