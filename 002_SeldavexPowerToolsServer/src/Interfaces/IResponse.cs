using System;
using System.Net.Http;

namespace Seldavex.PowerTools.Server.Interfaces
{
    /// <summary>
    /// Defines public members for IResponse implementations.
    /// </summary>
    public interface IResponse
    {
        /// <summary>
        /// Carries the raw HTTP response together with any exception from sending or reading it.
        /// </summary>
        Exception Exception { get; }

        HttpResponseMessage HttpResponse { get; }
    }
}
