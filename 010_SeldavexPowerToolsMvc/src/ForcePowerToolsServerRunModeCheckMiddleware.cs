/*
 * A variant of the run-mode middleware that passes the base no options and sets skipUrlAllowlists
 * to true. Its Configure method adds this same type to an application pipeline, and the
 * parameterless constructor passes null for every dependency.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Mvc
{
    public class ForcePowerToolsServerRunModeCheckMiddleware : PowerToolsServerRunModeMiddleware
    {
        public ForcePowerToolsServerRunModeCheckMiddleware(RequestDelegate next, IPowerToolsServerStatusRetriever statusRetriever, ITaskDelayer delayer) : base(next, statusRetriever, null, delayer, true)
        {
        }

        public ForcePowerToolsServerRunModeCheckMiddleware() : base(null, null, null, null)
        {
        }

        public void Configure(IApplicationBuilder app)
        {
            app.UseMiddleware<ForcePowerToolsServerRunModeCheckMiddleware>();
        }
    }
}
