// Stand-in for the Topshelf package (not served by the registry): the Windows service that runs the configured service
// when the service control manager starts the host.
using System;
using System.Runtime.Versioning;
using System.ServiceProcess;
using Topshelf.HostConfigurators;

namespace Topshelf
{
    [SupportedOSPlatform("windows")]
    internal sealed class HostedServiceBase : ServiceBase
    {
        private readonly HostConfigurator _config;
        private readonly object _service;

        public HostedServiceBase(HostConfigurator config, object service)
        {
            _config = config;
            _service = service;
            ServiceName = config.ServiceName;
            CanStop = true;
            CanShutdown = true;
        }

        protected override void OnStart(string[] args)
        {
            RequestAdditionalTime((int)_config.StartTimeout.TotalMilliseconds);
            Run(() => _config.Started(_service));
        }

        protected override void OnStop()
        {
            RequestAdditionalTime((int)_config.StopTimeout.TotalMilliseconds);
            Run(() => _config.Stopped(_service));
        }

        protected override void OnShutdown()
        {
            Run(() => _config.Shutdown(_service));
            OnStop();
        }

        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                ExitCode = 1;
                _config.ExceptionCallback(ex);
                throw;
            }
        }
    }
}
