/*
 * Agent registration server for web forms, labelling Id as "Server" and taking metadata from the
 * data-layer Server model. The populated constructor gives the base no processes, then sets a
 * collection built from the server and the optional processes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Microsoft.AspNetCore.Mvc;

using Seldavex.PowerTools.Server.Common.Messaging.Agent.Registration;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models;

namespace Seldavex.PowerTools.Mvc.ViewModels
{
    [ModelMetadataType(typeof(Seldavex.PowerTools.Server.Data.Models.Server))]
    public class WebAgentRegistrationServer : AgentRegistrationServerBase
    {
        [Display(Name = "Server")]
        public override int Id { get; set; }

        public WebAgentRegistrationServer() : base() { }

        public WebAgentRegistrationServer(IServer server, ICollection<ProcessInstance> processes = null)
            : base(server, null)
        {
            base.Processes = new AgentRegistrationProcessInstanceCollection(server, processes);
        }
    }
}
