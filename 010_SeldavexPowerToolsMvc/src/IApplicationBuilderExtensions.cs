/*
 * Builds the web app's request pipeline: error handling that depends on the environment, and a
 * pre-MVC chain of compression, security headers, optional HTTPS redirection, default and static
 * files, a rewrite rule, routing and run-mode enforcement. Middleware runs in the order it is
 * registered. A request for an existing static file is answered by the static file middleware
 * before the run-mode check is reached.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.HttpsPolicy;
using Microsoft.AspNetCore.Rewrite;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common;

namespace Seldavex.PowerTools.Mvc
{
    public static class IApplicationBuilderExtensions
    {
        /// <summary>
        /// Built once, on the first AJAX error. C# property names are written in camelCase, so a
        /// property Message is serialized as "message".
        /// </summary>
        private static readonly Lazy<JsonSerializerSettings> AJAX_ERROR_SERIALIZATION = new(() => new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
        });

        /// <summary>
        /// Status code pages callback. The framework calls it for error status responses that have
        /// no body yet. Non-AJAX requests are redirected and AJAX requests get a JSON error body.
        /// </summary>
        private static async Task HandleStatusErrorRequest(StatusCodeContext ctx)
        {
            if (!ctx.HttpContext.IsAjaxRequest())
            {
                // Redirect replaces the status with 302, so the original code, for example 403,
                // survives only as /error?status=403.
                ctx.HttpContext.Response.Redirect($"/error?status={ctx.HttpContext.Response.StatusCode}");
                return;
            }
            // A 404 gets a fixed message. Any other code, for example 500, becomes "Whoops.
            // Response Code: 500".
            var errMsg = ctx.HttpContext.Response.StatusCode == 404 ? "Are you still there? That location doesn't exist." : $"Whoops. Response Code: {ctx.HttpContext.Response.StatusCode}";
            var response = new AjaxErrorResponse(errMsg);
            await ctx.HttpContext.Response.WriteAsync(JsonConvert.SerializeObject(response, AJAX_ERROR_SERIALIZATION.Value));
        }

        public static IApplicationBuilder ConfigureErrorHandling(this IApplicationBuilder app,
            IWebHostEnvironment hostingEnvironment)
        {
            // Development returns early, so status code pages and ErrorLoggingMiddleware are not
            // added there.
            if (hostingEnvironment.IsDevelopment())
            {
                app.UseDeveloperExceptionPage();
                return app;
            }

            // Registered before the later middleware so that it wraps them; unhandled exceptions
            // are re-executed at the /error path.
            app.UseExceptionHandler("/error");
            app.UseStatusCodePages(HandleStatusErrorRequest);
            app.UseMiddleware<ErrorLoggingMiddleware>();
            return app;
        }

        public static IApplicationBuilder UsePowerToolsPreMvcPipeline(this IApplicationBuilder app, IRmtApplicationSettings settings, string disabledUrlPathAllowlistPattern = null)
        {
            app.UseResponseCompression();
            // The second flag is true only when both the Enabled and BrowserEnabled metrics
            // settings are set.
            app.UseSecurityHeadersMiddleware(new SecurityHeadersPolicy().AddDefaultSecurePolicy(settings.CspReportOnly, settings.Metrics.NewRelic.Enabled && settings.Metrics.NewRelic.BrowserEnabled));

            // HTTPS enforcement is only considered when Enforce is exactly true.
            if (settings.Https.Enforce == true)
            {
                var fromSettings = new PowerToolsServerUrls(settings.ServerUrl);

                // Redirection needs at least one HTTPS URL in ServerUrl. Without one, a warning is
                // logged and requests keep being served over HTTP.
                if (fromSettings.HttpsUrls.Length > 0)
                {
                    app.UseHttpsRedirection();
                }
                else
                {
                    app.ApplicationServices.GetRequiredService<ILoggerFactory>()
                        .CreateLogger(typeof(IApplicationBuilderExtensions))
                        .LogWarning("HTTPS enforcement is enabled, but no HTTPS URLs are configured. HTTPS will not be enforced.");
                }
            }

            var rewriteOptions = new RewriteOptions();
            rewriteOptions.Add(new UnsupportedBrowserRewriteRule());

            // DefaultFiles must come before StaticFiles: it only rewrites a folder path such as
            // "/" to "/index.html", which StaticFiles then serves.
            app.UseDefaultFiles(new DefaultFilesOptions
            {
                DefaultFileNames = new[] { "index.html", "index.htm" }
            }).UseStaticFiles()
              .UseRewriter(rewriteOptions)
              .UseRouting();

            // A null allowlist pattern yields options whose AllowlistUrlPath is null.
            app.EnforceRunMode(new PowerToolsServerRunModeMiddlewareOptions(disabledUrlPathAllowlistPattern));

            return app;
        }

        /// <summary>
        /// The options object becomes an explicit constructor argument; the middleware's other
        /// constructor parameters are resolved from dependency injection.
        /// </summary>
        public static IApplicationBuilder EnforceRunMode(this IApplicationBuilder app, PowerToolsServerRunModeMiddlewareOptions options)
            => app.UseMiddleware<PowerToolsServerRunModeMiddleware>(options);

        public static IApplicationBuilder UseSecurityHeadersMiddleware(this IApplicationBuilder app, SecurityHeadersPolicy policy)
            => app.UseMiddleware<SecurityHeadersMiddleware>(policy);
    }
}
