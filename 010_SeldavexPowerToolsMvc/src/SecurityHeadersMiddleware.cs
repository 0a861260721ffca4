/*
 * Applies a fixed header policy to every response before passing the request on. Headers in
 * SetHeaders are written, overwriting any earlier value, and then names in RemoveHeaders are
 * deleted, so a name in both lists ends up absent.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Http;

namespace Seldavex.PowerTools.Mvc
{
    public class SecurityHeadersMiddleware
    {
        private readonly RequestDelegate _next;
        private readonly SecurityHeadersPolicy _policy;

        public SecurityHeadersMiddleware(RequestDelegate next, SecurityHeadersPolicy policy)
        {
            _next = next;
            _policy = policy;
        }

        public async Task Invoke(HttpContext context)
        {
            var headers = context.Response.Headers;

            foreach (var item in _policy.SetHeaders)
            {
                headers[item.Key] = item.Value;
            }

            foreach (var name in _policy.RemoveHeaders)
            {
                headers.Remove(name);
            }

            await _next.Invoke(context);
        }
    }
}
