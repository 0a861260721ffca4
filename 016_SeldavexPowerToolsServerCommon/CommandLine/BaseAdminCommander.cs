using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Mono.Options;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// The admin command line: <c>&lt;command&gt; [options]</c> runs a registered command, <c>help [command]</c> (or no command) lists the
    /// commands or shows one command's options. Arguments before the command word are startup arguments and are not read here.
    /// </summary>
    public abstract class BaseAdminCommander : IAdminCommander
    {
        public const string HELP_COMMAND = "help";

        /// <summary>
        /// Read at startup (before the commander runs), so it is allowed after any command.
        /// </summary>
        private const string VERBOSE_ARGUMENT = "--verbose";

        private readonly List<BaseCommand> _commands = new List<BaseCommand>();

        protected BaseAdminCommander(IPowerToolsStartupConfiguration startupConfig, IServiceProvider services, IRmtApplicationEnvironment appEnvironment,
            IFileSystem fileSystem, ICommandInput input, ILoggerFactory loggerFactory, IMetricsLogger metricsLogger)
        {
            StartupConfig = startupConfig;
            Services = services ?? throw new ArgumentNullException(nameof(services));
            LoggerFactory = loggerFactory;
            MetricsLogger = metricsLogger;
            Logger = loggerFactory.CreateLogger(GetType());
            Output = services.GetService<ICommandOutputWriter>() ?? new CommandOutputWriter(Logger, null);
        }

        protected IPowerToolsStartupConfiguration StartupConfig { get; }

        protected IServiceProvider Services { get; }

        protected ILoggerFactory LoggerFactory { get; }

        protected IMetricsLogger MetricsLogger { get; }

        protected ILogger Logger { get; }

        protected ICommandOutputWriter Output { get; }

        protected void RegisterCommand(BaseCommand command)
        {
            if (command == null)
            {
                throw new ArgumentNullException(nameof(command));
            }
            if (FindCommand(command.CommandName) != null || string.Equals(command.CommandName, HELP_COMMAND, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException($"A command named '{command.CommandName}' is already registered.", nameof(command));
            }
            _commands.Add(command);
        }

        public bool IsCommand(string[] args) => CommandWord(args, out _) != null;

        public async Task<int> ExecuteAsync(string[] args, CancellationToken cancel)
        {
            var word = CommandWord(args, out var commandArgs);
            if (word == null || string.Equals(word, HELP_COMMAND, StringComparison.OrdinalIgnoreCase))
            {
                var helpCommand = commandArgs.Count > 0 ? FindCommand(commandArgs[0]) : null;
                if (helpCommand != null)
                {
                    WriteCommandHelp(helpCommand);
                }
                else
                {
                    WriteHelp();
                }
                ExitCodes.SetSuccess(quietMode: true);
                return Environment.ExitCode;
            }

            var command = FindCommand(word);
            if (command == null)
            {
                Output.WriteErrorLine($"Unknown command '{word}'.");
                WriteHelp();
                return Environment.ExitCode;
            }

            try
            {
                var unknown = command.Options.Parse(commandArgs);
                if (unknown.Count > 0)
                {
                    Output.WriteErrorLine($"Unknown argument(s) for '{command.CommandName}': {string.Join(" ", unknown)}");
                    WriteCommandHelp(command);
                    return Environment.ExitCode;
                }
            }
            catch (OptionException ex)
            {
                Output.WriteErrorLine($"Invalid option for '{command.CommandName}': {ex.Message}");
                WriteCommandHelp(command);
                return Environment.ExitCode;
            }

            if (command.RequiresConfigurationDirectoryAccess && StartupConfig?.VerifyConfigurationDirectoryAccess(false) == false)
            {
                Output.WriteErrorLine($"The configuration directory {StartupConfig.ConfigurationDirectory} cannot be written. Run '{command.CommandName}' as a user that can write it.");
                return Environment.ExitCode;
            }

            try
            {
                Logger.LogInformation("Running command {command} {arguments}", command.CommandName, string.Join(" ", commandArgs));
                await command.ExecuteAsync(cancel).ConfigureAwait(false);
                ExitCodes.SetSuccess(quietMode: true);
            }
            catch (OperationCanceledException) when (cancel.IsCancellationRequested)
            {
                Output.WriteErrorLine($"Command '{command.CommandName}' cancelled.");
            }
            catch (Exception ex)
            {
                Output.WriteErrorLine($"Command '{command.CommandName}' failed.", ex);
            }
            return Environment.ExitCode;
        }

        private BaseCommand FindCommand(string name) =>
            _commands.FirstOrDefault(c => string.Equals(c.CommandName, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// The first argument that is not an option; <paramref name="commandArgs"/> gets the ones after it.
        /// </summary>
        private static string CommandWord(string[] args, out List<string> commandArgs)
        {
            args ??= Array.Empty<string>();
            var index = Array.FindIndex(args, a => !a.StartsWith("-", StringComparison.Ordinal));
            commandArgs = index < 0
                ? new List<string>()
                : args.Skip(index + 1).Where(a => !string.Equals(a, VERBOSE_ARGUMENT, StringComparison.OrdinalIgnoreCase)).ToList();
            return index < 0 ? null : args[index];
        }

        private void WriteHelp()
        {
            var commands = _commands.Where(c => !c.IsDeveloperCommand).ToList();
            var width = commands.Select(c => c.CommandName.Length).DefaultIfEmpty(0).Max();
            Output.WriteLine("Usage: <command> [options]");
            Output.WriteLine();
            Output.WriteLine("Commands:");
            foreach (var command in commands)
            {
                Output.WriteLine("  " + command.CommandName.PadRight(width) + "  " + command.CommandShortDesc);
            }
            Output.WriteLine();
            Output.WriteLine($"Run '{HELP_COMMAND} <command>' for the options of a command.");
        }

        private void WriteCommandHelp(BaseCommand command)
        {
            Output.WriteLine($"Usage: {command.CommandName} [options]");
            Output.WriteLine();
            Output.WriteLine(command.CommandLongSummary);
            if (command.Options.Count > 0)
            {
                using var options = new StringWriter();
                command.Options.WriteOptionDescriptions(options);
                Output.WriteLine();
                Output.WriteLine("Options:");
                Output.WriteLine(options.ToString().TrimEnd());
            }
        }
    }
}
