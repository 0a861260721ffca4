/*
 * An object result whose body is an anonymous object carrying the wait, shutdown and landing URLs
 * exactly as given.
 */
using Microsoft.AspNetCore.Http;

namespace Seldavex.PowerTools.Mvc
{
    public class ShutdownWaitResult : Microsoft.AspNetCore.Mvc.ObjectResult
    {
        public ShutdownWaitResult(string waitUrl, string shutdownUrl, string landingUrl) : base(new { WaitUrl = waitUrl, ShutdownUrl = shutdownUrl, LandingUrl = landingUrl })
        {

        }
    }
}
