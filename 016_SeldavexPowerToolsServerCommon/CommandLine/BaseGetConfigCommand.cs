using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// <c>get-config</c>: prints <c>key = value</c> for each setting of <see cref="GetAllSettings"/> (or only the one <c>--key</c> names).
    /// Protected values (passwords) are shown masked. <typeparamref name="T"/> is the registered settings root.
    /// </summary>
    public abstract class BaseGetConfigCommand<T> : BaseCommand where T : class
    {
        internal const string MASKED_VALUE = "********";

        private string _key;

        protected BaseGetConfigCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
            Options.Add("key=", "Key of the one setting to show", k => _key = k);
        }

        public override string CommandName { get; } = "get-config";

        public override string CommandShortDesc { get; } = "Shows configuration settings";

        public override string CommandLongSummary { get; } = "Shows the configuration settings that can be changed with set-config.";

        public override bool RequiresDatabaseAccess { get; }

        /// <summary>
        /// The settings the command line may read and change.
        /// </summary>
        protected abstract IEnumerable<ISetting> GetAllSettings(T settings);

        public override Task ExecuteAsync(CancellationToken cancel)
        {
            var settings = Services.GetRequiredService<T>();
            var container = (ISettingValueContainer)settings;
            var shown = GetAllSettings(settings).Where(s => _key == null || string.Equals(s.Key, _key, StringComparison.OrdinalIgnoreCase)).ToList();
            if (shown.Count == 0)
            {
                Output.WriteErrorLine($"Unknown setting key '{_key}'.");
                return Task.CompletedTask;
            }
            foreach (var setting in shown)
            {
                var value = container.GetValue(setting);
                Output.WriteLine($"{setting.Key} = {(value is ISecureString ? MASKED_VALUE : Convert.ToString(value, PTCulture.Default))}");
            }
            return Task.CompletedTask;
        }
    }
}
