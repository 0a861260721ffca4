/*
 * Handles a request to detach this agent from its master. If the request's agent key matches the
 * stored key, it wipes the master URL, certificate thumbprint and queue connection settings, turns
 * off the background process, saves the settings and answers with an empty response. A request for
 * any other key is only logged and gets no response.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Messaging;
using Seldavex.PowerTools.Server.Common.Messaging.Agent;

namespace Seldavex.PowerTools.Server.Agent.Background.Tasks
{
    public interface IDisconnectMasterProcessor : ISingleMessageProcessor<AgentDisconnectMasterRequest>
    {

    }

    public class DisconnectMasterProcessor : SingleMessageProcessor<AgentDisconnectMasterRequest>, IDisconnectMasterProcessor
    {
        private readonly ISetupSettings _settings;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serviceProvider"></param>
        public DisconnectMasterProcessor(IServiceProvider serviceProvider, ISetupSettings settings)
            : base(serviceProvider)
        {
            this._settings = Guard.AgainstNull(settings, nameof(settings));
        }

        public override async Task ProcessAsync(AgentDisconnectMasterRequest message, IMessageProcessingContext<AgentDisconnectMasterRequest> context, CancellationToken cancel)
        {
            if (message.AgentKey != this._settings.AgentKey)
            {
                this.Logger.LogDebug("Agent de-registration message for {targetKey} received but does not match current key.", message.AgentKey);
                return;
            }

            // The response is set only after the settings have been saved, so if saving throws, no
            // response is sent.
            await DisconnectAsync(cancel);

            context.SetResponse(new AgentDisconnectMasterResponse());
        }

        /// <summary>
        /// The four changes are made in memory and written together by one SaveAsync call. If that
        /// call fails, the in-memory settings are already cleared but the stored ones are not.
        /// </summary>
        public async Task DisconnectAsync(CancellationToken cancel)
        {
            // Clear the master URL and message queue settings
            this._settings.MasterUrl = null;
            this._settings.MasterCertificateThumbprint = null;
            this._settings.MessageQueue.ClearAllConnectionSettings();

            // Disable the background process to disconnect from RabbitMq
            this._settings.RunBackgroundProcess = false;

            // Save all setting changes.
            await this._settings.SaveAsync(cancel);

            this.Logger.LogInformation(PTEventId.DeregisteredAgent, "Agent de-registered - configuration reset.");
        }

    }
}
