using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Mvc;
using Seldavex.PowerTools.Server.Common;

namespace MvcExample
{
    public class Startup
    {
        /// <summary>
        /// The page and the chart data stay reachable while the system status is unknown; any
        /// other path is sent to /status/unknown.
        /// </summary>
        private const string ALLOWLIST = "^/$|^/charts/";

        private readonly IWebHostEnvironment _environment;
        private readonly ExampleSettings _settings;

        public Startup(IConfiguration configuration, IWebHostEnvironment environment)
        {
            _environment = environment;
            _settings = new ExampleSettings(PowerToolsStartupConfiguration.Get(), Program.BootstrapLog, configuration["urls"]);
        }

        public void ConfigureServices(IServiceCollection services)
        {
            services.AddSingleton<IRmtApplicationSettings>(_settings);
            services.AddSingleton(PowerToolsStartupConfiguration.Get());
            services.AddSingleton<ITaskDelayer, TaskDelayer>();
            services.AddSingleton<RequestLog>();
            services.AddPowerToolsMvcServices(_environment, _settings, requireAuthenticatedUser: false);
            // ConfigureWebServer would add this too, but it listens on every interface.
            services.AddResponseCompression();
        }

        public void Configure(IApplicationBuilder app)
        {
            app.ConfigureErrorHandling(_environment);
            app.UseMiddleware<RequestLog.Middleware>();
            app.UsePowerToolsPreMvcPipeline(_settings, ALLOWLIST);
            app.UseEndpoints(endpoints => endpoints.MapControllers());
        }
    }
}
