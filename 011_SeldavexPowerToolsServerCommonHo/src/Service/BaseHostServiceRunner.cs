/*
 * Hosts a service type as a .NET background service that reads the process command line and either
 * runs the service or manages how it is installed. ExecuteAsync first passes the arguments to the
 * host command processor; only a RunService result continues, after an optional single-instance
 * check, into a branch chosen by operating system. On Windows, matching dependency services are
 * installed, started, stopped or uninstalled around the main service, which itself runs through
 * Topshelf. On Linux, one control verb is applied to matching services through the Linux service
 * manager; with no verb, the service is resolved and started directly. StopAsync then also stops
 * any service instance this runner started itself.
 */
using System;
using System.Collections.Immutable;
using System.ComponentModel;
using System.Diagnostics;
using System.IO.Abstractions;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using MassTransit.Util;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.CommandLine;
using Seldavex.PowerTools.Server.Common.Host.Commands;
using Seldavex.PowerTools.Server.Common.Service;
using Topshelf;
using Topshelf.HostConfigurators;
using Topshelf.ServiceConfigurators;

namespace Seldavex.PowerTools.Server.Common.Host.Service
{
    /// <summary>
    /// Hosts an <see cref="IHostService"/>.
    /// Supports running as a service directly or via Topshelf.
    /// </summary>
    public abstract class BaseHostServiceRunner<TService> : BackgroundService where TService : class, IHostService
    {
        /// <summary>
        /// Default start and stop timeout for Topshelf as a global static.
        /// </summary>
        /// <remarks>
        /// The default Topshelf start and stop timeouts can be too short especially in cases of cold start
        /// </remarks>
        private static readonly TimeSpan TopshelfStartStopTimeout = TimeSpan.FromMinutes(1d);

        /// <summary>
        /// Control verbs are matched as whole arguments through ConsoleUtil, and several may appear
        /// together, for example "stop uninstall". Each verb that is present triggers its own step
        /// in the Windows path, while the Linux path acts on only the first one found.
        /// </summary>
        private const string START_ARG = "start";
        private const string STOP_ARG = "stop";
        private const string INSTALL_ARG = "install";
        private const string UNINSTALL_ARG = "uninstall";

        /// <summary>
        /// Command arguments which can be passed to the service.
        /// </summary>
        private static readonly ImmutableArray<string> _serviceControlArguments = ImmutableArray.ToImmutableArray(new[] { START_ARG, STOP_ARG, INSTALL_ARG, UNINSTALL_ARG });

        /// <summary>
        /// Run-as switches that only the Windows install path can use through WindowsServiceUser;
        /// on Linux their presence during install only produces a warning.
        /// </summary>
        private readonly ImmutableArray<string> RunAsArguments = ImmutableArray.ToImmutableArray(new[]
        {
            "username",
            "password",
            "localservice",
            "localsystem",
            "networkservice",
            "virtualaccount",
        });

        /// <summary>
        /// These dependencies are resolved once in the constructor, so every one of them except the
        /// output writer must be registered in the container, or construction throws.
        /// </summary>
        private readonly IHostApplicationLifetime _lifetime;
        private readonly Commands.IHostCommandProcessor _commandProcessor;
        private readonly ISingleInstanceAppGuard _singleInstanceGuard;
        /// <summary>
        /// Assigned only on the run path when the single-instance check is in effect; it stays null
        /// for control verbs or when the environment disables the check.
        /// </summary>
        private IDisposable _instanceGuard;
        private readonly Common.CommandLine.ICommandOutputWriter _output;
        private readonly IServiceDescriptionFactory _serviceDescriptionFactory;
        private readonly ILogger _logger;

        /// <summary>
        /// Service provider
        /// </summary>
        protected readonly IServiceProvider ServiceProvider;

        /// <summary>
        /// Keeps a handle on the service instance that is owned by this instance.
        /// </summary>
        private TService? _ownedService;

        /// <summary>
        /// Used to input the default user type if not provided in the since we know the service.
        /// </summary>
        protected abstract WindowsServiceUserType DefaultUserType { get; }

        /// <summary>
        /// Resolves the required collaborators eagerly so a missing registration fails at
        /// construction rather than partway through a service operation.
        /// </summary>
        protected BaseHostServiceRunner(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
            _lifetime = serviceProvider.GetRequiredService<IHostApplicationLifetime>();
            _commandProcessor = serviceProvider.GetRequiredService<IHostCommandProcessor>();
            _singleInstanceGuard = serviceProvider.GetRequiredService<ISingleInstanceAppGuard>();
            _serviceDescriptionFactory = serviceProvider.GetRequiredService<IServiceDescriptionFactory>();
            _logger = serviceProvider.GetRequiredService<ILogger>();
            // The output writer is optional; without a registration, a CommandOutputWriter built
            // on the resolved logger is used instead.
            _output = serviceProvider.GetService<ICommandOutputWriter>() ?? new CommandOutputWriter(_logger, null);
        }

        /// <inheritdoc/>
        internal async Task ExecuteAsync(string[] args, CancellationToken appCancel)
        {
            // Every failure below, including the unhandled-result exception thrown at the end, is
            // caught here, written as an error and turned into an application stop, so it does not
            // surface as a background service fault.
            try
            {
                // The instance id is set before any command runs, so the processor and the service
                // descriptions can both see it.
                if (ConsoleUtil.TryGetArgValue(args, "--instance", out string instance))
                {
                    HostingEnvironmentHelper.SetInstanceId(instance);
                }

                // The processor decides whether the arguments are a host command handled on its
                // own, ending the run with AppRequestsStop, or a request to run or manage the
                // service itself.
                var commandResult = await _commandProcessor.ProcessAsync(args, appCancel);

                if (commandResult == HostCommandResult.AppRequestsStop)
                {
                    ExitCodes.SetSuccess(quietMode: false);
                    _lifetime.StopApplication();
                    return;
                }

                if (commandResult == HostCommandResult.RunService)
                {
                    // The single-instance check is skipped whenever a control verb is present,
                    // since install, start, stop and uninstall can run while the service itself is
                    // running, and it is also skipped when the environment disables it.
                    if (!ConsoleUtil.HasAnyArg(args, _serviceControlArguments) && 
                        // Log that an instance of the application is already running and exit.
                        // This will not check match install/uninstall arguments or kill the existing instance.
                        !HostingEnvironmentHelper.DisableSingleInstanceCheck())
                    {
                        // The guard is held while the service runs, so a second instance is refused.
                        _instanceGuard = _singleInstanceGuard.TryBegin(out bool isInstanceRunning);
                        {
                            // When the guard reports false through its out value, the runner logs
                            // that another instance is active, records a warning exit code and
                            // stops before reaching the service.
                            if (!isInstanceRunning)
                            {
                                _logger.LogError("An instance of the service is already running. Please stop the existing service before starting a new instance.");
                                ExitCodes.SetWarning(quietMode: false);
                                _lifetime.StopApplication();
                                return;
                            }
                        }
                    }

                    // On Windows this can block for the whole service lifetime inside Topshelf.
                    // After it returns, the processor checks for recorded errors and may end the
                    // process.
                    await RunOrManageServiceAsync(args, appCancel);

                    _commandProcessor.CheckForErrorsAndExit();
                    return;
                }

                // Reached only for a result other than the two handled above; the catch block
                // below reports it.
                throw new InvalidOperationException($"Unhandled host command result: {commandResult}");
            }
            catch (Exception ex)
            {
                _output.WriteErrorLine("Unhandled exception in host runner.", ex);
                _lifetime.StopApplication();
            }
        }

        /// <inheritdoc/>
        protected override async Task ExecuteAsync(CancellationToken appCancel)
        {
            // Environment.GetCommandLineArgs includes the executable path as its first element, so
            // argument lookups must tolerate that extra entry.
            await ExecuteAsync(Environment.GetCommandLineArgs(), appCancel);
        }

        /// <summary>
        /// Runs the host service or manages it based on the host arguments.
        /// </summary>
        private Task RunOrManageServiceAsync(string[] args, CancellationToken appCancel)
        {
            // Windows is checked before Linux. Any other platform throws, and ExecuteAsync reports
            // the exception and stops the application.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return RunOrManageWindowsServicesAsync(args, appCancel);
            }

            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                return RunOrManageLinuxServiceAsync(args, appCancel);
            }

            throw new NotSupportedException("Cannot start host service for OS.");
        }

        /// <summary>
        /// Execute action callback for windows services (and service dependencies)
        /// </summary>
        private Task RunOrManageWindowsServicesAsync(string[] args, CancellationToken appCancel)
        {
            // The main host service is removed from the dependency list so it is handled once,
            // through Topshelf, and not a second time as a dependency.
            var windowsHostService = _serviceDescriptionFactory.GetWindowsHostService();

            var matchingDependencyServices = _serviceDescriptionFactory.GetMatchingWindowsServices(args)
                .Where(x => x.Name != windowsHostService.Name)
                .ToImmutableList();

            // True when no per-service detail argument names specific services, meaning the
            // command applies to all services. Only in that case can the environment override skip
            // dependency handling.
            var implicitAllServices = !ConsoleUtil.HasAnyArg(args, ServiceDescription.ServiceControlDetailArguments);
            (var presentTenseVerb, var pastTenseVerb) = GetCurrentOperationVerbs(args);

            // Execute any dependency service install arg only if installing all services 
            void ManageMatchingDependencyServices(Func<IWindowsServiceDescription, bool> funcToRun, bool reverseOrder = false)
            {
                if (implicitAllServices && HostingEnvironmentHelper.SkipDependencyInstallation())
                {
                    _logger.LogInformation(presentTenseVerb + " dependencies will be skipped due to environment override.");
                    return;
                }

                _serviceDescriptionFactory.RunForWindowsServices(matchingDependencyServices, svc =>
                {
                    _output.WriteLine(presentTenseVerb + " the " + svc.Name + " service.");
                    var sw = Stopwatch.StartNew();

                    var result = funcToRun.Invoke(svc);

                    sw.Stop();

                    if (result)
                    {
                        _output.WriteLine($"{svc.Name} service {pastTenseVerb.ToLowerInvariant()}. [Duration: {sw.Elapsed}]");
                        return result;
                    }

                    _output.WriteErrorLine($"Error {presentTenseVerb.ToLowerInvariant()} the {svc.Name} service. See logs. [Duration: {sw.Elapsed}]");

                    return result;
                }, reverseOrder);
            }

            // A dependency with no service manager counts as installed, because the null-coalesced
            // result is true.
            bool InstallDependency(IWindowsServiceDescription svc)
            {
                var windowsUser = WindowsServiceUser.FromHostArguments(args, svc.Name, DefaultUserType);
                return svc.ServiceManager?.Install(svc, windowsUser, quiet: false, appCancel, _output) ?? true;
            }

            // Falls back to the container's IServiceController when the description has no service
            // manager of its own.
            bool StartDependency(IWindowsServiceDescription svc)
            {
                var serviceController = svc.ServiceManager;
                return (serviceController ?? ServiceProvider.GetRequiredService<IServiceController>())
                    .Start(svc.Name, appCancel, _output);
            }


            // In the case of stopping, start by stopping the main service and then the rest.
            // This is important because other services likely need to run for the main service to
            // execute its shutdown logic.
            // All the ServiceManager.Stop/Uninstall functions will tolerate if the service is not found to run.
            bool StopDependency(IWindowsServiceDescription svc)
            {
                // A service the controller cannot find counts as already stopped, so stopping an
                // absent dependency does not fail the run.
                var serviceController = svc.ServiceManager;

                var controller = (serviceController ?? ServiceProvider.GetRequiredService<IServiceController>());
                var testResult = controller.Test(svc.Name, appCancel);
                if (!testResult.Exists)
                {
                    return true;
                }
                return controller.Stop(svc.Name, appCancel, _output);
            }

            // Existence is tested through the chosen controller, but the uninstall call itself
            // needs the description's own service manager; with no manager, the step reports
            // success.
            bool UninstallDependency(IWindowsServiceDescription svc)
            {
                var serviceController = svc.ServiceManager;
                var controller = (serviceController ?? ServiceProvider.GetRequiredService<IServiceController>());
                var testResult = controller.Test(svc.Name, appCancel);
                if (!testResult.Exists)
                {
                    return true;
                }
                var serviceManager = svc.ServiceManager;
                return serviceManager?.Uninstall(svc, appCancel, _output) ?? true;
            }

            // Dependencies are installed before the main service, so they already exist when
            // Topshelf registers the main one.
            if (ConsoleUtil.HasArg(args, INSTALL_ARG))
            {
                ManageMatchingDependencyServices(InstallDependency);
            }

            // For uninstall, the main service is stopped first if it exists; a failed stop sets
            // the error exit code, but the uninstall steps below still run.
            if (ConsoleUtil.HasArg(args, UNINSTALL_ARG))
            {
                if (windowsHostService.ServiceManager?.Test(windowsHostService.Name, appCancel).Exists == true)
                {
                    if (windowsHostService.ServiceManager?.Stop(windowsHostService.Name, appCancel, _output) == false)
                    {
                        ExitCodes.SetError(quietMode: false);
                    }
                }
            }

            // Dependencies are started before the main service so it can rely on them once it
            // starts.
            if (ConsoleUtil.HasArg(args, START_ARG))
            {
                ManageMatchingDependencyServices(StartDependency);
            }

            // The main service is included when the arguments apply to all services or name its
            // argument identifier explicitly; otherwise only dependencies are touched.
            var matchesMainService = 
                BaseServiceDescriptionFactory.WillRunForAllServices(args) || ConsoleUtil.HasArg(args, windowsHostService.ArgumentIdentifier);

            if (matchesMainService)
            {
                _output.WriteLine(presentTenseVerb + " the " + windowsHostService.Name + " service.");

                // The verbs come from GetCurrentOperationVerbs. With "install", for example, this
                // prints "Installing the X service." and later "X service installed. [Duration:
                // ...]".
                var sw = Stopwatch.StartNew();

                // With a control verb, Topshelf performs that verb; with none, Topshelf runs the
                // service and HostFactory.Run returns only when its host exits.
                var result = RunTopshelf(windowsHostService);

                sw.Stop();

                _output.WriteLine($"TopShelf exit code: {result}");

                // A ServiceNotInstalled result during stop or uninstall is reported as a plain
                // message, not an error, because the service being absent is an expected outcome
                // there.
                if (result == TopshelfExitCode.Ok)
                {
                    _output.WriteLine($"{windowsHostService.Name} service {pastTenseVerb.ToLowerInvariant()}. [Duration: {sw.Elapsed}]");
                }
                else if (result == TopshelfExitCode.ServiceNotInstalled &&
                        ConsoleUtil.HasAnyArg(args, new[] { STOP_ARG, UNINSTALL_ARG }))
                {
                    _output.WriteLine($"{windowsHostService.Name} service could not be {pastTenseVerb.ToLowerInvariant()} because it is not installed. [Duration: {sw.Elapsed}]");
                }
                else
                {
                    _output.WriteErrorLine($"Error {presentTenseVerb.ToLowerInvariant()} the {windowsHostService.Name} service. See logs. [Duration: {sw.Elapsed}]");
                }

                // After Topshelf installs the main service, it is configured again through its
                // service manager with the run-as user derived from the arguments and
                // DefaultUserType.
                if (ConsoleUtil.HasArg(args, INSTALL_ARG))
                {
                    _output.WriteLine("Configuring the " + windowsHostService.Name + " service.");
                    var windowsUser = WindowsServiceUser.FromHostArguments(args, windowsHostService.Name, DefaultUserType);

                    if (windowsHostService.ServiceManager?.Install(windowsHostService, windowsUser, quiet: false, appCancel, _output) ?? true)
                    {
                        _output.WriteLine(windowsHostService.Name + " service configured.");
                    }
                    else
                    {
                        _output.WriteErrorLine("Error configuring the " + windowsHostService.Name + " service. See logs.");
                    }
                }
            }

            // When stopping, the main service is stopped before its dependencies, which are then
            // stopped in reverse order so they stay up while the main service shuts down.
            if (ConsoleUtil.HasArg(args, STOP_ARG))
            {
                if (matchesMainService)
                {
                    if (windowsHostService.ServiceManager?.Test(windowsHostService.Name, appCancel).Exists == true)
                    {
                        if (windowsHostService.ServiceManager?.Stop(windowsHostService.Name, appCancel, _output) == false)
                        {
                            ExitCodes.SetError(quietMode: false);
                        }
                    }
                }

                ManageMatchingDependencyServices(StopDependency, reverseOrder: true);
            }

            // Dependencies are uninstalled last and in reverse order, after the main service was
            // already stopped and handled by Topshelf above.
            if (ConsoleUtil.HasArg(args, UNINSTALL_ARG))
            {
                ManageMatchingDependencyServices(UninstallDependency, reverseOrder: true);
            }

            // Once the Windows work is done, the host is asked to stop unless cancellation was
            // already requested. The task returned below is already complete because all the work
            // above runs synchronously.
            if (!appCancel.IsCancellationRequested)
            {
                _lifetime.StopApplication();
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Checks in a fixed priority: install, uninstall, start, stop, and otherwise running. For
        /// example, "stop uninstall" yields ("Uninstalling", "Uninstalled").
        /// </summary>
        private (string presentTenseVerb, string pastTenseVerb) GetCurrentOperationVerbs(string[] args)
        {
            if (ConsoleUtil.HasArg(args, INSTALL_ARG))
            {
                return ("Installing", "Installed");
            }

            if (ConsoleUtil.HasArg(args, UNINSTALL_ARG))
            {
                return ("Uninstalling", "Uninstalled");
            }

            if (ConsoleUtil.HasArg(args, START_ARG))
            {
                return ("Starting", "Started");
            }

            if (ConsoleUtil.HasArg(args, STOP_ARG))
            {
                return ("Stopping", "Stopped");
            }

            return ("Running", "Ran");
        }

        /// <summary>
        /// Execute action callback for linux services (and service dependencies)
        /// </summary>
        private async Task RunOrManageLinuxServiceAsync(string[] args, CancellationToken appCancel)
        {
            // Any control verb makes this a one-shot management run that sets an exit code and
            // stops the application; the service itself is never started on this path.
            if (ConsoleUtil.HasAnyArg(args, _serviceControlArguments))
            {
                bool succeeded = false;

                // Only the first verb in this order is applied, so "start stop" starts and never
                // stops. Stop and uninstall walk the matching services in reverse order.
                if (ConsoleUtil.HasArg(args, START_ARG))
                {
                    succeeded = ManageLinuxService(args, svcManager => svc => svcManager.Start(svc.Name, appCancel, _output));
                }
                else if (ConsoleUtil.HasArg(args, STOP_ARG))
                {
                    succeeded = ManageLinuxService(args, svcManager => svc => svcManager.Stop(svc.Name, appCancel, _output), reverse: true);
                }
                else if (ConsoleUtil.HasArg(args, INSTALL_ARG))
                {
                    if (ConsoleUtil.HasAnyArg(args, RunAsArguments))
                    {
                        _logger.LogWarning("Run as arguments not supported on Linux");
                    }
                    succeeded = ManageLinuxService(args, svcManager => svc => svcManager.Install(svc, appCancel, _output));
                }
                else if (ConsoleUtil.HasArg(args, UNINSTALL_ARG))
                {
                    succeeded = ManageLinuxService(args, svcManager => svc => svcManager.Uninstall(svc, appCancel, _output), reverse: true);
                }

                // A false result from the matched operation sets the error exit code; otherwise
                // the run is recorded as a success.
                if (!succeeded)
                {
                    ExitCodes.SetError(quietMode: false);
                }
                else
                {
                    ExitCodes.SetSuccess(quietMode: false);
                }

                _lifetime.StopApplication();
                return;
            }

            // Only run the service if no other command is passed 
            _ownedService = ServiceProvider.GetRequiredService<TService>();
            // The instance is kept in _ownedService so StopAsync can stop it later. It receives
            // the host's ApplicationStopping token.
            await _ownedService.StartAsync(_lifetime.ApplicationStopping);
        }

        /// <summary>
        /// Execute an action to manage a linux service
        /// </summary>
        /// <param name="reverse">True to match services in descending order, false for ascending</param>
        private bool ManageLinuxService(string[] args, Func<ILinuxServiceManager, Func<ILinuxServiceDescription, bool>> funcToRun, bool reverse = false)
        {
            // The Linux service manager is resolved only when needed, so it must be registered
            // only on hosts that run this path.
            var linuxServiceManager = ServiceProvider.GetRequiredService<ILinuxServiceManager>();

            // The outer function is applied to the manager once, giving the per-service callback
            // that runs over every service matching the arguments.
            return _serviceDescriptionFactory.RunForMatchingLinuxServices(args, funcToRun(linuxServiceManager), reverse);
        }

        /// <summary>
        /// The base call cancels and awaits ExecuteAsync before the directly owned service is
        /// stopped; when Topshelf or management commands were used, _ownedService is null and
        /// nothing more happens.
        /// </summary>
        public override async Task StopAsync(CancellationToken cancellationToken)
        {
            // stop the background service
            await base.StopAsync(cancellationToken);

            // also stop any real service instances we're hosting (if managing locally)
            await (_ownedService?.StopAsync(cancellationToken) ?? Task.CompletedTask);
        }

        /// <summary>
        /// Virtual method to run with Topshelf by default. Can be overridden to allow for mocking.
        /// </summary>
        /// <param name="windowsHostService"></param>
        protected virtual TopshelfExitCode RunTopshelf(IWindowsServiceDescription windowsHostService)
        {
            // Builds the Topshelf host definition for the main Windows service; HostFactory.Run
            // applies it to the process command line.
            void ConfigureTopshelf(HostConfigurator x)
            {
                // A Topshelf exception is written as an error and also stops the .NET host, so the
                // two lifetimes end together.
                x.OnException(ex =>
                {
                    _output.WriteErrorLine("Topshelf exception", ex);
                    _lifetime.StopApplication();
                });

                x.UseLoggingExtensions(ServiceProvider.GetRequiredService<ILoggerFactory>());

                x.SetServiceName(windowsHostService.Name);
                x.SetDisplayName(windowsHostService.DisplayName);
                x.SetDescription(windowsHostService.Description);

                // The one-minute start and stop timeouts apply to both directions.
                x.SetStartTimeout(TopshelfStartStopTimeout);
                x.SetStopTimeout(TopshelfStartStopTimeout);

                // setup windows service control arguments so Topshelf doesn't error trying to parse them
                x.AddCommandLineSwitch("--verbose".TrimStart('-'), _ => { });

                // Every service control argument is registered as a no-op switch so Topshelf
                // accepts arguments the service descriptions use; the leading dashes are stripped
                // because Topshelf switches are named without them.
                foreach (var arg in ServiceDescription.AllServiceControlArguments)
                {
                    x.AddCommandLineSwitch(arg.TrimStart('-'), _ => { });
                }

                // Use virtual service account
                x.AddCommandLineSwitch("virtualaccount", b =>
                {
                    if (b)
                    {
                        x.RunAsVirtualServiceAccount();
                    }
                });

                // regenerate the service within the constructor instead of using the injected one
                x.Service<TService>(s =>
                {
                    // Topshelf constructs the service by resolving it from the container, not by
                    // reusing an instance held by this runner.
                    s.ConstructUsing(_ => ServiceProvider.GetRequiredService<TService>());

                    s.WhenShutdown(service =>
                    {
                        _output.WriteLine("Shutting down the " + windowsHostService.Name + " service");
                    });

                    s.WhenStarted(service =>
                    {
                        // Topshelf callbacks are synchronous, so the async start is waited on
                        // here; both start and stop use the host's ApplicationStopping token.
                        TaskUtil.Await(service.StartAsync(_lifetime.ApplicationStopping));
                    });

                    s.WhenStopped(service =>
                    {
                        TaskUtil.Await(service.StopAsync(_lifetime.ApplicationStopping));
                    });

                });
            }

            // Returns Topshelf's exit code, which the caller maps to success, not-installed or
            // error messages.
            return HostFactory.Run(ConfigureTopshelf);
        }
    }
}
