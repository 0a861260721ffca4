using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Mono.Options;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// One command of an admin command line: its word, its help texts, its options and what it does.
    /// </summary>
    public abstract class BaseCommand
    {
        /// <summary>
        /// How long a command waits for the central server to answer a request.
        /// </summary>
        public static readonly TimeSpan SYSTEM_STATUS_RESPONSE_TIMEOUT = TimeSpan.FromSeconds(30);

        /// <param name="output">Where the command writes; null takes the registered writer, else the console.</param>
        protected BaseCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter output = null)
        {
            Services = services ?? throw new ArgumentNullException(nameof(services));
            AppEnvironment = appEnvironment;
            FileSystem = fileSystem;
            Input = input;
            LoggerFactory = loggerFactory;
            MetricsLogger = metricsLogger;
            Logger = loggerFactory.CreateLogger(GetType());
            Output = output ?? services.GetService<ICommandOutputWriter>() ?? new CommandOutputWriter(Logger, null);
        }

        /// <summary>
        /// The word that names the command on the command line.
        /// </summary>
        public abstract string CommandName { get; }

        /// <summary>
        /// One line for the list of commands.
        /// </summary>
        public abstract string CommandShortDesc { get; }

        /// <summary>
        /// The text of the command's own help.
        /// </summary>
        public virtual string CommandLongSummary => CommandShortDesc;

        /// <summary>
        /// A developer command runs when named but is left out of the list of commands.
        /// </summary>
        public virtual bool IsDeveloperCommand => false;

        public abstract bool RequiresDatabaseAccess { get; }

        /// <summary>
        /// When true, the command runs only if the configuration directory can be written.
        /// </summary>
        public virtual bool RequiresConfigurationDirectoryAccess => false;

        /// <summary>
        /// The command's options; the commander parses the arguments after the command word with them before <see cref="ExecuteAsync"/>.
        /// </summary>
        public OptionSet Options { get; } = new OptionSet();

        protected IServiceProvider Services { get; }

        protected IRmtApplicationEnvironment AppEnvironment { get; }

        protected IFileSystem FileSystem { get; }

        protected ICommandInput Input { get; }

        protected ICommandOutputWriter Output { get; }

        protected ILogger Logger { get; }

        protected ILoggerFactory LoggerFactory { get; }

        protected IMetricsLogger MetricsLogger { get; }

        public abstract Task ExecuteAsync(CancellationToken cancel);

        protected bool PromptYesNo(string message, bool defaultValue = false) => Input.PromptYesNo(message, defaultValue);

        /// <summary>
        /// Splits a list of directories joined by the path separator into full paths; empty for no input.
        /// </summary>
        protected List<string> UserInputAsDirectoryPathList(string input)
        {
            return (input ?? string.Empty)
                .Split(Path.PathSeparator, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Select(FileSystem.Path.GetFullPath)
                .ToList();
        }

        /// <summary>
        /// The number in the input (invariant culture), or null when there is none.
        /// </summary>
        protected decimal? UserInputAsDecimal(string input) =>
            decimal.TryParse(input?.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out var value) ? value : null;

        protected double? UserInputAsDouble(string input) =>
            double.TryParse(input?.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var value) ? value : null;

        /// <summary>
        /// The date/time in the input; one without an offset is taken as local time. Null when there is none.
        /// </summary>
        protected DateTimeOffset? UserInputAsDateTimeOffset(string input) =>
            DateTimeOffset.TryParse(input?.Trim(), CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var value) ? value : null;

        /// <summary>
        /// True when the file or directory exists; otherwise writes an error.
        /// </summary>
        protected bool ValidatePathExists(string path)
        {
            if (!string.IsNullOrEmpty(path) && (FileSystem.Directory.Exists(path) || FileSystem.File.Exists(path)))
            {
                return true;
            }
            Output.WriteErrorLine($"Path not found: {path}");
            return false;
        }
    }
}
