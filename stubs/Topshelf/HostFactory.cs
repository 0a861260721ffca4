// Stand-in for the Topshelf package (not served by the registry): runs the configured service in the console, or installs,
// uninstalls, starts or stops it as a Windows service through sc.exe, as the command word on the command line says.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Topshelf.HostConfigurators;

namespace Topshelf
{
    public static class HostFactory
    {
        private const int ERROR_SERVICE_DOES_NOT_EXIST = 1060;

        public static TopshelfExitCode Run(Action<HostConfigurator> configure)
        {
            var config = new HostConfigurator();
            configure(config);
            var args = Environment.GetCommandLineArgs().Skip(1).ToArray();
            try
            {
                foreach (var sw in config.Switches)
                {
                    sw.Value(args.Any(a => string.Equals(a.TrimStart('-', '/'), sw.Key, StringComparison.OrdinalIgnoreCase)));
                }

                var command = args.FirstOrDefault(a => a is "install" or "uninstall" or "start" or "stop");
                switch (command)
                {
                    case "install":
                        var exitCode = RunServiceControl(config, "create", $"\"{config.ServiceName}\" binPath= \"\\\"{Environment.ProcessPath}\\\"\" DisplayName= \"{config.DisplayName}\" start= auto"
                            + (config.VirtualServiceAccount ? $" obj= \"NT SERVICE\\{config.ServiceName}\"" : string.Empty));
                        return exitCode != TopshelfExitCode.Ok ? exitCode : RunServiceControl(config, "description", $"\"{config.ServiceName}\" \"{config.Description}\"");
                    case "uninstall":
                        return RunServiceControl(config, "delete", $"\"{config.ServiceName}\"");
                    case "start":
                        return RunServiceControl(config, "start", $"\"{config.ServiceName}\"");
                    case "stop":
                        return RunServiceControl(config, "stop", $"\"{config.ServiceName}\"");
                    default:
                        // Started by the service control manager: no console, run as a Windows service.
                        return OperatingSystem.IsWindows() && !Environment.UserInteractive ? RunAsService(config) : RunInConsole(config);
                }
            }
            catch (Exception ex)
            {
                config.Logger?.LogError(ex, "Topshelf host failed for service {serviceName}.", config.ServiceName);
                config.ExceptionCallback(ex);
                return TopshelfExitCode.AbnormalExit;
            }
        }

        private static TopshelfExitCode RunServiceControl(HostConfigurator config, string verb, string arguments)
        {
            using var proc = Process.Start(new ProcessStartInfo("sc.exe", verb + " " + arguments) { UseShellExecute = false, CreateNoWindow = true });
            proc.WaitForExit();
            config.Logger?.LogInformation("sc.exe {verb} {serviceName} exited with code {exitCode}.", verb, config.ServiceName, proc.ExitCode);
            return proc.ExitCode switch
            {
                0 => TopshelfExitCode.Ok,
                ERROR_SERVICE_DOES_NOT_EXIST => TopshelfExitCode.ServiceNotInstalled,
                _ => TopshelfExitCode.AbnormalExit,
            };
        }

        private static TopshelfExitCode RunAsService(HostConfigurator config)
        {
            var service = config.Factory(new HostSettings(config.ServiceName, config.DisplayName, config.Description));
            using var serviceBase = new HostedServiceBase(config, service);
            System.ServiceProcess.ServiceBase.Run(serviceBase);
            return serviceBase.ExitCode == 0 ? TopshelfExitCode.Ok : TopshelfExitCode.AbnormalExit;
        }

        /// <summary>
        /// Starts the service, blocks until Ctrl+C or process exit, then stops it.
        /// </summary>
        private static TopshelfExitCode RunInConsole(HostConfigurator config)
        {
            var service = config.Factory(new HostSettings(config.ServiceName, config.DisplayName, config.Description));
            using var exit = new ManualResetEventSlim(false);
            ConsoleCancelEventHandler onCancel = (_, e) => { e.Cancel = true; exit.Set(); };
            EventHandler onProcessExit = (_, _) => { config.Shutdown?.Invoke(service); exit.Set(); };
            Console.CancelKeyPress += onCancel;
            AppDomain.CurrentDomain.ProcessExit += onProcessExit;
            try
            {
                if (!Task.Run(() => config.Started(service)).Wait(config.StartTimeout))
                {
                    throw new TimeoutException($"The service {config.ServiceName} did not start within {config.StartTimeout}.");
                }
                exit.Wait();
                if (!Task.Run(() => config.Stopped(service)).Wait(config.StopTimeout))
                {
                    throw new TimeoutException($"The service {config.ServiceName} did not stop within {config.StopTimeout}.");
                }
                return TopshelfExitCode.Ok;
            }
            finally
            {
                Console.CancelKeyPress -= onCancel;
                AppDomain.CurrentDomain.ProcessExit -= onProcessExit;
            }
        }
    }
}
