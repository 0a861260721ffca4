// Stand-in for the Topshelf.Extensions.Logging package (not served by the registry): routes the host's messages to a logger factory.
using Microsoft.Extensions.Logging;
using Topshelf.HostConfigurators;

namespace Topshelf
{
    public static class HostConfiguratorExtensions
    {
        public static void UseLoggingExtensions(this HostConfigurator configurator, ILoggerFactory loggerFactory)
            => configurator.SetLogger(loggerFactory.CreateLogger("Topshelf"));
    }
}
