using System;
using System.Net.Http;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Creates one registration client per master URI.
    /// </summary>
    public interface IMasterRegistrationApiFactory
    {
        /// <summary>Creates the client for the given uri and thumbprint</summary>
        /// <param name="baseServerUri">The URL for the master server</param>
        /// <param name="certThumbprint">thumbprint of the cert to be used in outbound requests for this api client (optional)</param>
        IMasterRegistrationApi Create(Uri baseServerUri, string certThumbprint);
    }
}
