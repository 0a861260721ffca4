using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Common.CommandLine
{
    /// <summary>
    /// <c>set-config --key=&lt;key&gt; --value=&lt;value&gt;</c>: changes one setting of <see cref="GetAllSettings"/> and saves the settings file.
    /// An empty value clears the setting. <typeparamref name="T"/> is the registered settings root.
    /// </summary>
    public abstract class BaseSetConfigCommand<T> : BaseCommand where T : class
    {
        private string _key;
        private string _value;

        protected BaseSetConfigCommand(IServiceProvider services, IRmtApplicationEnvironment appEnvironment, IFileSystem fileSystem, ICommandInput input,
            ILoggerFactory loggerFactory, IMetricsLogger metricsLogger, ICommandOutputWriter output = null)
            : base(services, appEnvironment, fileSystem, input, loggerFactory, metricsLogger, output)
        {
            Options.Add("key=", "Key of the setting to change", k => _key = k);
            Options.Add("value=", "New value of the setting", v => _value = v);
        }

        public override string CommandName { get; } = "set-config";

        public override string CommandShortDesc { get; } = "Changes a configuration setting";

        public override string CommandLongSummary { get; } = "Changes a configuration setting; get-config lists the settings that can be changed.";

        public override bool RequiresDatabaseAccess { get; }

        public override bool RequiresConfigurationDirectoryAccess { get; } = true;

        /// <summary>
        /// The settings the command line may read and change.
        /// </summary>
        protected abstract IEnumerable<ISetting> GetAllSettings(T settings);

        public override async Task ExecuteAsync(CancellationToken cancel)
        {
            if (string.IsNullOrEmpty(_key) || _value == null)
            {
                Output.WriteErrorLine("Both --key and --value are required.");
                return;
            }

            var settings = Services.GetRequiredService<T>();
            var setting = GetAllSettings(settings).FirstOrDefault(s => string.Equals(s.Key, _key, StringComparison.OrdinalIgnoreCase));
            if (setting == null)
            {
                Output.WriteErrorLine($"Unknown setting key '{_key}'.");
                return;
            }

            object value;
            try
            {
                value = _value.Length == 0 ? null : setting.Deserialize(_value);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException || ex is ArgumentException)
            {
                Output.WriteErrorLine($"'{_value}' is not a valid value for {setting.Key}.");
                return;
            }

            ((ISettingValueContainer)settings).SetValue(setting, value);
            await ((RootSettingValueContainer)(object)settings).SaveAsync(cancel).ConfigureAwait(false);
            Output.WriteLine($"{setting.Key} changed.");
        }
    }
}
