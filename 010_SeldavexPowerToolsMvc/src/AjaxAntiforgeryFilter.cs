using System;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Antiforgery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Seldavex.PowerTools.Mvc
{
    /// <summary>
    /// Checks the antiforgery token of AJAX requests that change state (any method but GET,
    /// HEAD, OPTIONS and TRACE); a missing or wrong token gives 400 Bad Request.
    /// </summary>
    public class AjaxAntiforgeryFilter : IAsyncAuthorizationFilter
    {
        private readonly IAntiforgery _antiforgery;

        public AjaxAntiforgeryFilter(IAntiforgery antiforgery)
        {
            _antiforgery = Guard.AgainstNull(antiforgery, nameof(antiforgery));
        }

        public async Task OnAuthorizationAsync(AuthorizationFilterContext context)
        {
            var request = context.HttpContext.Request;

            if (!context.HttpContext.IsAjaxRequest()
                || HttpMethods.IsGet(request.Method) || HttpMethods.IsHead(request.Method)
                || HttpMethods.IsOptions(request.Method) || HttpMethods.IsTrace(request.Method))
            {
                return;
            }

            try
            {
                await _antiforgery.ValidateRequestAsync(context.HttpContext);
            }
            catch (AntiforgeryValidationException)
            {
                context.Result = new BadRequestResult();
            }
        }
    }
}
