/*
 * Builds a new MasterRegistrationApi on each Create call from a base URI and an optional
 * certificate thumbprint. Each instance gets a logger categorized by MasterRegistrationApi, taken
 * from the injected logger factory; no instance is cached.
 */
using System;
using Microsoft.Extensions.Logging;

namespace Seldavex.PowerTools.Server.Agent
{
    public class MasterRegistrationApiFactory : IMasterRegistrationApiFactory
    {
        private ILoggerFactory _loggerFactory;

        public MasterRegistrationApiFactory(ILoggerFactory loggerFactory)
        {
            _loggerFactory = loggerFactory;
        }

        /// <summary>
        /// Creates an instance of an IMasterRegistrationApi.
        /// </summary>
        /// <param name="baseServerUri"></param>
        /// <param name="certThumbprint"></param>
        public IMasterRegistrationApi Create(
            Uri baseServerUri,
            string? certThumbprint
        )
        {
            return new MasterRegistrationApi(
                baseServerUri: baseServerUri,
                certThumbprint: certThumbprint,
                logger: _loggerFactory.CreateLogger<MasterRegistrationApi>()
            );
        }
    }
}
