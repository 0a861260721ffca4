using System;
using System.Net;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Internals;

#nullable disable
namespace Seldavex.PowerTools.Server
{
    /// <summary>
    /// Internal class to hold results from making calls to Seldavex Server. This is a convenience
    /// wrapper for our HTTP Response, and any possible exceptions that occurred while making the API
    /// request.
    /// </summary>
    internal partial class Result<TData> : Result, Interfaces.IResult<TData>, Interfaces.IDeserializedResult
    {
        /// <summary>
        /// Set only by AddDeserializeException, which also marks the result as failed.
        /// </summary>
        public bool ErrorDeserializingData { get; private set; } = false;

        public TData Data { get; protected set; } = default;

#pragma warning restore CS1591 // Missing XML comment for publicly visible type or member

#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

        // This is here for serializer purposes. Microsoft's Xml serializer doesn't call constructors.
        protected Result() { }


        protected Result(Exception exception, HttpStatusCode? statusCode)
            :base(exception, statusCode)
        {
            
        }

        // This is a mess, but I want to include it here for backwards compatibility.

        public Result(IResponse response)
            :this(response, true)      // This has to be true to keep backwards compatibility...
        {

        }
        /// <summary>
        /// Copies status, exception and content from the source result and attaches the new data.
        /// </summary>
        public Result(IResult result, TData data)
            : base(result)
        {
            Data = data;
        }

        /// <summary>
        /// Keeps the outcome but discards the data, since every mapped value is default.
        /// </summary>
        public Interfaces.IResult<T> Transform<T>()
        {
            return Transform<T>(_ => default);
        }

        internal Result(IResult result)
            : base(result)
        {

        }
        /// <summary>
        /// With null Data, getData is never called and the source outcome passes through. A
        /// throwing getData produces a failed result that keeps the original status code.
        /// </summary>
        public Interfaces.IResult<T> Transform<T>(Func<TData, T> getData)
        {
            if (getData == null)
                throw new ArgumentNullException(nameof(getData));

            // If there are (server/external) Deserialization errors, this will propagate them.
            if (Data == null)
                return new Result<T>(this, default);
            else
            {
                T data = default;
                try
                {
                    data = getData(Data);
                }
                catch (Exception transformException)
                {
                    return Result<T>.FromException(transformException, this.StatusCode);
                }

                return new Result<T>(this, data);
            }
        }

        public static new Interfaces.IResult<TData> FromException(Exception exception, HttpStatusCode? statusCode = null)
        {
            if (exception is null)
            {
                throw new ArgumentNullException(nameof(exception));
            }

            return new Result<TData>(exception, statusCode);
        }

        /// <summary>
        /// Has no status code or content, only Success and the data.
        /// </summary>
        public static Interfaces.IResult<TData> FromSuccessData(TData data)
        {
            return new Result<TData>
            {
                Success = true,
                Data = data
            };
        }

        /// <summary>
        /// Reads StringContent for the message. That reading consumes the content stream, so the
        /// content cannot be replayed afterwards.
        /// </summary>
        private void AddDeserializeException(Exception ex, string formatLabel, IResponse response)
        {
            var exception = new Interfaces.ServerSdkException($"Error deserializing the response content as {formatLabel}." +
                    $"\nDeserialize As Type: {typeof(TData).FullName}" +
                    $"\n{GetHttpDetailsForExceptionMessageIncludingStringContent(response?.HttpResponse, this.StringContent)}", ex);
            this.AddException(exception);
            this.ErrorDeserializingData = true;
            this.Success = false;
        }
    }
}
