using System;

namespace Seldavex.PowerTools.Server.Interfaces
{
    public interface IResult<out TData> : IResult
    {
        /// <summary>
        /// The data returned from an API call expressed according to the type supported by the API for that resource
        /// Includes any additional paging information that may have been returned with the call.
        /// </summary>
        TData Data { get; }

        IResult<T> Transform<T>(Func<TData, T> getData);

        IResult<T> Transform<T>();
    }
}
