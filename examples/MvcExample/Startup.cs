using System.IO.Abstractions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Mvc;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Messaging;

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
            services.AddSingleton<IFileSystem, FileSystem>();
            services.AddPowerToolsMvcServices(_environment, _settings, requireAuthenticatedUser: false);
            services.ConfigureWebServer(_settings);

            // As the agent does: the queue client the status retriever asks, only when the settings name a queue.
            if (_settings.MessageQueue.Connect)
            {
                var loggerFactory = services.BuildServiceProvider().GetRequiredService<ILoggerFactory>();
                services.AddMessageQueue(_settings.MessageQueue, new MessageQueueAuthenticationValidator(PowerToolsStartupConfiguration.Get()), new FileSystem(), loggerFactory);
            }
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
