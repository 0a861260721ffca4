/*
 * Products with explicit numbers whose Display names differ from the member names; for example,
 * Server is shown as "Server Monitoring".
 */
using System.ComponentModel.DataAnnotations;

namespace Seldavex.PowerTools.Server.Rest.Interfaces
{
    public enum PowerToolsProduct
    {
        /// <summary>
        /// Unknown is 0, so it is the default value.
        /// </summary>
        [Display(Name = "Unknown")]
        Unknown = 0,
        [Display(Name = "Server Monitoring")]
        Server = 1,
        [Display(Name = "Power Tools Deployment")]
        Deployment = 2
    }
}
