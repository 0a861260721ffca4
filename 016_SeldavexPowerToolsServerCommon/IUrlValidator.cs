using System.Threading;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common
{
    public interface IUrlValidator
    {
        /// <summary>
        /// True when the URL answers a request with success.
        /// </summary>
        Task<bool> TestUrlAsync(string url, CancellationToken cancel);
    }
}
