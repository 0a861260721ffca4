using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Internals;

// This is too pre-existing, I'm afraid to enable the nullable feature. Maybe separate nullable for Interfaces namespace?
#nullable disable
namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Outcome of an API call: status code, content and any exception. Success is true only for a
    /// 2xx status with no exception.
    /// </summary>
    internal class Result : IResult
    {
        private string _stringContent;

        protected bool IsSuccessStatusCode { get; } = false;

        public bool Success { get; protected internal set; } = false;

        public HttpStatusCode? StatusCode { get; }

        public Exception Exception { get; protected internal set; }

        public HttpContent Content { get; }

#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member
        /// <summary>
        ///     String content for the result. NOTE: This option may consume any async stream,
        ///     so you may not be able to replay the Content afterwards.
        /// </summary>
        protected internal string StringContent
        {
            get
            {
                // The content is read once and cached; later reads return the same string. The
                // blocking .Result waits synchronously on the read.
                if (_stringContent == null && Content != null)
                {
                    _stringContent = Content.ReadAsEncodedStringAsync().Result;
                }

                return _stringContent;
            }
        }

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

        // This is here for serializer purposes. Microsoft's Xml serializer doesn't call constructors.
        protected Result() { }

        // Do not call base(response) - the content streams may not be independently consumable.
        protected Result(IResult result)
        {
            if (result == null)
                throw new ArgumentNullException(nameof(result));
            // Shares the same Content object, so the source and the copy read one underlying
            // stream.
            Success        = result.Success;
            StatusCode     = result.StatusCode;
            Exception      = result.Exception;
            this.Content = result.Content;
        }

        protected Result(Exception exception, HttpStatusCode? statusCode)
        {
            Success     = false;
            Exception   = exception ?? throw new ArgumentNullException(nameof(exception));
            StatusCode  = statusCode;
        }

        public Result(IResponse response)
        {
            if (response == null)
                throw new ArgumentNullException(nameof(response));

            // With no HTTP response there is no status or content, and the call counts as failed.
            if (response.HttpResponse == null)
            {
                this.Success = false;
                this.IsSuccessStatusCode = false;
                this.StatusCode = null;
                this.Exception = response.Exception;
            }
            else
            {
                var httpResponse = response.HttpResponse;
                this.StatusCode = response.HttpResponse.StatusCode;
                this.Exception = response.Exception;
                this.IsSuccessStatusCode = response.HttpResponse.IsSuccessStatusCode;
                // A 2xx status can still be a failure when an exception was recorded.
                this.Success = response.HttpResponse.IsSuccessStatusCode && this.Exception == null;
                this.Content = response.HttpResponse.Content;
            }
        }

        //
        // This ended up replacing our usages of Result.Failure() pretty often.
        // I didn't want to invent another 10 overloads, but understanding the user's intent would help make
        // code easier to read.
        //
        public static IResult FromException(Exception exception, HttpStatusCode? statusCode = null)
        {
            if (exception is null)
            {
                throw new ArgumentNullException(nameof(exception));
            }

            return new Result(exception, statusCode);
        }

        /// <summary>
        /// Builds a diagnostic block of method, URI, status, content type and body for exception
        /// messages. Every part tolerates null.
        /// </summary>
        internal static string GetHttpDetailsForExceptionMessageIncludingStringContent(HttpResponseMessage httpResponse, string content)
        {
            var request = httpResponse?.RequestMessage;
            return
            $"Request: {request?.Method?.ToString().GetValueOrNullPlaceholder()} {request?.RequestUri?.ToString().GetValueOrNullPlaceholder()}" +
            $"\nStatus Code: {httpResponse?.StatusCode.ToString().GetValueOrNullPlaceholder()}" +
            $"\nCLR Content Type: {httpResponse?.Content?.GetType()?.FullName.GetValueOrNullPlaceholder()}" +
            $"\nString Content:\n{content.GetValueOrNullPlaceholder()}"        
        ;
        }

        /// <summary>
        /// One shared instance with no status, content or exception; Success is settable
        /// internally, so it must not be changed.
        /// </summary>
        public static readonly Result EmptySuccess = new Result
        {
            Success = true
        };

        /// <summary>
        ///     Makes a best-attempt to add an <see cref="Exception"/>, otherwise wraps it in an <see cref="AggregateException"/>.
        /// </summary>
        /// <param name="ex"></param>
        protected void AddException(Exception ex)
        {
            if (ex is null)
            {
                return;
            }

            // The first exception is stored as it is. Later ones produce an AggregateException,
            // and an existing aggregate is flattened by one level rather than nested.
            if (this.Exception is null)
            {
                this.Exception = ex;
            }
            else if (this.Exception is AggregateException aggregateException)
            {
                this.Exception = new AggregateException(aggregateException.InnerExceptions.Concat(new[] { ex }));
            }
            else
            {
                this.Exception = new AggregateException(this.Exception, ex);
            }
        }

        protected internal TData ParseJsonContent<TData>()
        {
            var encoding = Content?.Headers?.ContentType?.CharSet;
            // For a declared UTF-8 charset the raw bytes are parsed directly, skipping the string
            // decode. Any other or missing charset goes through StringContent. An unknown charset
            // name makes GetEncoding throw.
            if (encoding != null && Encoding.GetEncoding(encoding) == Encoding.UTF8)
            {
                return JsonSerializer.Deserialize<TData>(Content.ReadAsByteArrayAsync().Result, JsonOptions.Default);
            }
            else
            {
                return JsonSerializer.Deserialize<TData>(StringContent, JsonOptions.Default);
            }
        }
    }
}
