using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Mvc.ViewModels;

namespace Seldavex.PowerTools.Server.Agent
{
    /// <summary>
    /// Client for the agent's calls to the master during registration. Each call returns the raw
    /// HTTP response, and callers must check its status themselves.
    /// </summary>
    public interface IMasterRegistrationApi
    {
        /// <summary>
        /// Builds the registration options using the stored and the provided values for registration
        /// </summary>
        /// <param name="machineInfo">Machine info used for registration</param>
        /// <param name="cancel">A <see cref="CancellationToken"/> source for this request.</param>
        /// <returns>A <see cref="HttpResponseMessage"/> instance.</returns>
        Task<HttpResponseMessage> BuildRegistrationOptions(AgentMachineInfo machineInfo, CancellationToken cancel);

        /// <summary>Validates the specified token and environment against the configuration on the master.</summary>
        /// <returns>A <see cref="HttpResponseMessage"/> instance.</returns>
        Task<HttpResponseMessage> ValidateBootstrapToken(MessageQueueBootstrapParameters args, CancellationToken cancel);

        /// <summary>Validates the specified token and environment against the configuration on the master.</summary>
        /// <returns>A <see cref="HttpResponseMessage"/> instance.</returns>
        Task<HttpResponseMessage> ValidateBootstrapToken(string tokenValue, int environmentId, CancellationToken cancel);

        /// <summary>Authenticates the agent with the master server with the specified credentials.</summary>
        /// <returns>A <see cref="HttpResponseMessage"/> instance.</returns>
        Task<HttpResponseMessage> Login(string user, string password);
    }
}
