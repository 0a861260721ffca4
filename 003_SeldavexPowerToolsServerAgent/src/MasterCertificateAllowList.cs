using System.Net.Http;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Static access to HTTP handlers that only trust the Master server certificate.
    /// </summary>
    public static class MasterCertificateAllowList
    {
        /// <summary>
        /// Creates a SocketsHttpHandler for use in outgoing http from the Agent.
        /// </summary>
        public static SocketsHttpHandler BuildHandler(
            string? masterCertificateThumbprint,
            ILogger logger
        )
        {
            // The logger is required because the certificate validator reports through it.
            Guard.AgainstNull(logger, nameof(logger));

            // A new handler is built per call. Its options are set before any request is sent,
            // since a handler's settings cannot change after it starts sending.
            SocketsHttpHandler handler = new SocketsHttpHandler();

            // Ensures that the HTTP token passed to the Master server is only passed when calling to the Master server itself
            var certValidator = new ThumbprintCertificateValidator(
                                    thumbprint: masterCertificateThumbprint,
                                    logger: logger,
                                    thumbprintSource: $"Master certificate"
                                );

            // Replaces the default chain validation. Acceptance depends solely on the thumbprint
            // validator's result.
            handler.SslOptions.RemoteCertificateValidationCallback = certValidator.ValidateCertificate;

            return handler;
        }
    }
}
