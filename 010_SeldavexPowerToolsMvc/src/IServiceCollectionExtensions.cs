/*
 * Registers the MVC app's services and configures Kestrel. AddPowerToolsMvcServices adds singleton
 * and per-request services, controllers with views using Newtonsoft JSON, an optional global
 * authenticated-user policy, Razor compilation chosen by environment, and antiforgery settings.
 * ConfigureWebServer reads the ServerUrl setting. It listens on any IP at the port of the first
 * HTTP URL and the port of the first HTTPS URL, with HTTPS only when a certificate is found, and
 * it sets up response compression. ConfigureWebServer resolves ICertificateManager from a provider
 * built from the collection, so AddPowerToolsMvcServices, which registers it, has to run first.
 */
using System.Linq;
using Microsoft.AspNetCore.Antiforgery;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Authorization;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.Razor.RuntimeCompilation;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Mvc.Navigation;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Security;

namespace Seldavex.PowerTools.Mvc
{
    public static class IServiceCollectionExtensions
    {
        /// <summary>
        /// The request header that antiforgery validation reads the token from. It has the same
        /// text as the framework's default form field name.
        /// </summary>
        private const string ANTIFORGERY_HEADER = "__RequestVerificationToken";

        public static IServiceCollection AddPowerToolsMvcServices(this IServiceCollection services, IWebHostEnvironment hostingEnvironment, IRmtApplicationSettings settings, bool requireAuthenticatedUser)
        {
            services.AddSingleton<Server.Common.Security.ICertificateStoreFactory, Server.Common.Security.CertificateStoreFactory>();
            services.AddSingleton<Server.Common.Security.ICertificateManager, Server.Common.Security.CertificateManager>();
            services.AddSingleton<IPowerToolsServerStatusRetriever, PowerToolsServerStatusRetriever>();
            services.AddSingleton<IActionContextAccessor, ActionContextAccessor>();
            services.AddSingleton<IUrlValidator, UrlValidator>();
            // Scoped services get one instance per request.
            services.AddScoped<IScriptManager, ScriptManager>();
            services.AddScoped<INavigationTracker, NavigationTracker>();
            // Registered as a singleton because ConfigurePowerToolsMvcOptions adds this filter by
            // service type, so MVC resolves it from the container.
            services.AddSingleton<AjaxAntiforgeryFilter>();
            services.AddSingleton<IUrlValidator, UrlValidator>();

            services.AddLocalization();

            var mvc = services.AddControllersWithViews(mvcOpts =>
            {
                mvcOpts.ConfigurePowerToolsMvcOptions();

                // When true, every controller action requires an authenticated user unless it opts
                // out, for example with AllowAnonymous.
                if (requireAuthenticatedUser)
                {
                    var policy = new AuthorizationPolicyBuilder()
                        .RequireAuthenticatedUser()
                        .Build();
                    mvcOpts.Filters.Add(new AuthorizeFilter(policy));
                }
            })
             .AddNewtonsoftJson();

            // Registered after AddNewtonsoftJson. Option setups run in registration order, so the
            // Newtonsoft input formatter is already in the list when this runs.
            services.Configure<MvcOptions>(mvcOpts => mvcOpts.ConfigureMvcOptionsCspMediaType());

            // In development, views are recompiled when their files change. Otherwise, runtime
            // compilation gets a provider over the resources embedded in this assembly.
            if (hostingEnvironment.IsDevelopment())
            {
                mvc.AddRazorRuntimeCompilation();
            }
            else
            {
                services.Configure<MvcRazorRuntimeCompilationOptions>(options =>
                {
                    options.FileProviders.Add(new EmbeddedFileProvider(typeof(IServiceCollectionExtensions).Assembly));
                });
            }

            services.AddAntiforgery(options =>
            {
                options.HeaderName = ANTIFORGERY_HEADER;
                // Each app gets its own cookie name; for example, ApplicationName "Portal" gives
                // "Portal-antiforgery".
                options.Cookie.Name = hostingEnvironment.ApplicationName + "-antiforgery";
                options.Cookie.HttpOnly = true;
                // The Secure flag is set only when the request came over HTTPS, so the cookie is
                // still issued over plain HTTP.
                options.Cookie.SecurePolicy = CookieSecurePolicy.SameAsRequest;
            });

            return services;
        }

        /// <summary>
        /// When HttpProtocols has no value, Kestrel's default protocols are kept.
        /// </summary>
        private static void SetListenProtocol(ListenOptions options, IWebSettings settings)
        {
            if (settings.HttpProtocols.HasValue)
            {
                options.Protocols = settings.HttpProtocols.Value;
            }
        }

        public static void ConfigureWebServer(this IServiceCollection services, IRmtApplicationSettings settings)
        {
            // A separate provider is built from the registrations made so far, only to get a
            // logger and the certificate manager. Its instances are separate from those of the
            // app's final container.
            var provider = services.BuildServiceProvider();
            var logger = provider.GetRequiredService<ILoggerFactory>().CreateLogger(typeof(IServiceCollectionExtensions));
            var certificateManager = provider.GetRequiredService<Server.Common.Security.ICertificateManager>();
            var fromSettings = new PowerToolsServerUrls(settings.ServerUrl);
            logger.LogInformation("Configuring web server using ServerUrl: '{0}'", settings.ServerUrl);

            // Only the first URL of each scheme is used. With two HTTP URLs, only the first one's
            // port is listened on. A port with no value skips its block below.
            var httpPort = fromSettings.HttpUrls.FirstOrDefault().ParseUriPort();
            var httpsPort = fromSettings.HttpsUrls.FirstOrDefault().ParseUriPort();

            if (httpsPort.HasValue)
            {
                // The certificate is looked up once, here, and captured by the Kestrel
                // configuration closure.
                var certificate = settings.GetHttpsCertificate(certificateManager);

                if (certificate is not null)
                {
                    services.Configure<KestrelServerOptions>(options =>
                    {
                        options.AddServerHeader = false;
                        options.ListenAnyIP(httpsPort.Value, listenOptions =>
                        {
                            // The protocol setting is applied before the endpoint is switched to
                            // HTTPS.
                            SetListenProtocol(listenOptions, (IWebSettings)settings);
                            listenOptions.UseHttps(certificate);
                        });
                    });
                }
                else
                {
                    logger.LogWarning("Could not find the configured HTTPS certificate, HTTPS will not be available.");
                }
            }

            if (httpPort.HasValue)
            {
                // Configure actions add up, so with both ports set Kestrel listens on two
                // endpoints.
                services.Configure<KestrelServerOptions>(options =>
                {
                    options.AddServerHeader = false;
                    options.ListenAnyIP(httpPort.Value, listenOptions =>
                    {
                        SetListenProtocol(listenOptions, (IWebSettings)settings);
                    });
                });
            }

            services.AddResponseCompression(options =>
            {
                options.Providers.Add<Microsoft.AspNetCore.ResponseCompression.BrotliCompressionProvider>();
                options.Providers.Add<Microsoft.AspNetCore.ResponseCompression.GzipCompressionProvider>();
                // Adds common image and font types to the default compressible MIME types.
                options.MimeTypes = Microsoft.AspNetCore.ResponseCompression.ResponseCompressionDefaults.MimeTypes.Concat(new[]
                {
                    "image/jpeg",
                    "image/png",
                    "application/font-woff2",
                    "image/svg+xml"
                });

                // Compression over HTTPS is off by default; this turns it on.
                options.EnableForHttps = true;
            });
        }
    }
}
