/*
 * An action filter that lets an action run only when IsLocal reports the request as local. Any
 * other request throws SecurityException before the action runs.
 */
using Microsoft.AspNetCore.Mvc.Filters;
using System.Security;
using System.Threading.Tasks;

namespace Seldavex.PowerTools.Mvc
{
    public class LocalOnlyAttribute : ActionFilterAttribute
    {
        public override async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
        {
            if (!context.HttpContext.Request.IsLocal())
            {
                throw new SecurityException();
            }

            await next();
        }
    }
}
