/*
 * Reads the server's workgroup.yml from the config directory, or from its first clustercontroller
 * subdirectory, into an untyped dictionary keyed by flat dotted names. From it, the reader answers
 * queries for the product version, log time zone, authentication type and default domain,
 * standalone gateway IDs, and the processes defined on this node. Every public method reloads the
 * file through LoadUntypedYaml and returns an empty or default result when the file is missing or
 * empty. The typed getters turn present but malformed values into FormatException, so one bad
 * value in a key that is read aborts the whole call. Process definitions are gathered in a fixed
 * order by several readers, each handling one style of key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Abstractions;
using System.Linq;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Agent;
using Seldavex.PowerTools.Server.Agent.Processes;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Versioning;
using TimeZoneConverter;
using YamlDotNet.Serialization;

namespace Seldavex.PowerTools.Server.Agent
{
    public sealed class WorkgroupYamlConfigReader : ITableauConfigReader
    {
        private readonly ILogger _logger;
        /// <summary>
        /// One deserializer per reader instance, reused for every load. It yields mappings as
        /// dictionaries, sequences as lists of objects and scalars as strings, which GetString and
        /// GetStringList depend on.
        /// </summary>
        private readonly Deserializer _yamlDeserializer;

        public const string FILENAME = "workgroup.yml";
        private const string FILESTORE_KEY = "filestore.port";
        private const string VERSION_KEY = "version.short";
        private const string VERSION_CURRENT_KEY = "version.current";
        private const string UTC_ENABLED_KEY = "service.log.utc.enabled";
        private const string TIME_ZONE_KEY = "service.log.timezone";
        private const string AUTH_TYPE_KEY = "wgserver.authenticate";
        private const string DEFAULT_DOMAIN_KEY = "wgserver.domain.default";

        /// <summary>
        /// Services whose instance count is read from worker{id}.{name}.procs, giving instances
        /// numbered 0 to count-1.
        /// </summary>
        private static readonly TableauProcessType[] PROCS_SERVICES =
        {
            TableauProcessType.CacheServer,
            TableauProcessType.ApplicationServer,
            TableauProcessType.DataServer,
            TableauProcessType.VizqlServer,
            TableauProcessType.Backgrounder,
            TableauProcessType.Hyper,
            TableauProcessType.VizDataService,
            TableauProcessType.Interactive,
            TableauProcessType.NonInteractive,
            TableauProcessType.TdsService,
            TableauProcessType.CollectionsService,
            TableauProcessType.MetricsService,
            TableauProcessType.StatsService,
            TableauProcessType.FlowProcessor,
            TableauProcessType.TdsNativeService,
            TableauProcessType.AuthnService,
            TableauProcessType.ActivationService,
            TableauProcessType.SiteImportExport,
            TableauProcessType.DatabaseMaintenance,
            TableauProcessType.ClientFileService,
            TableauProcessType.NlpService,
            TableauProcessType.DataSourcePropertiesService,
            TableauProcessType.AskDataService,
            TableauProcessType.MetadataService,
            TableauProcessType.ContentsService,
            TableauProcessType.ResourceManager,
            TableauProcessType.PublishingService,
            TableauProcessType.UnifiedConsumerService,
        };

        /// <summary>
        /// Services that run at most one instance, added as instance 0 when
        /// worker{id}.{name}.enabled is true.
        /// </summary>
        private static readonly TableauProcessType[] ENABLED_SERVICES =
        {
            TableauProcessType.ElasticServer,
            TableauProcessType.MessageBus,
            TableauProcessType.ContentExploration,
            TableauProcessType.TabAdminController,
            TableauProcessType.ClusterController,
            TableauProcessType.Gateway,
            TableauProcessType.TabAdminAgent,
            TableauProcessType.SearchServer,
            TableauProcessType.IndexAndSearchServer,
        };

        public WorkgroupYamlConfigReader(ILogger logger)
        {
            _logger = logger;
            _yamlDeserializer = new Deserializer();
        }

        internal static string FindYamlConfigDir(string systemConfigDir)
        {
            Guard.AgainstNullEmptyOrWhiteSpace(systemConfigDir, nameof(systemConfigDir));
            Guard.AgainstArgumentInvalid(!Directory.Exists(systemConfigDir), nameof(systemConfigDir), $"Directory \"{systemConfigDir}\" does not exist.");

            //Subdirectories are in format "clustercontroller<<processnumber>>" e.g. clustercontroller1, clustercontroller12
            var firstClusterDirectory = Directory.GetDirectories(systemConfigDir, "clustercontroller*").OrderBy(pd => pd).FirstOrDefault();
            // OrderBy compares full paths as strings, so among clustercontroller1,
            // clustercontroller12 and clustercontroller2 it picks clustercontroller1. With no
            // match, FirstOrDefault gives null, Directory.Exists(null) is false, and the config
            // directory itself is returned.
            return Directory.Exists(firstClusterDirectory) ? firstClusterDirectory : systemConfigDir;
        }

        private Dictionary<string, object> LoadUntypedYaml(ITableauAgentServerInfo serverInfo)
        {
            Guard.AgainstNull(serverInfo, nameof(serverInfo));
            return LoadUntypedYaml(serverInfo.SystemConfigDirectory);
        }

        private Dictionary<string, object> LoadUntypedYaml(string systemConfigDir)
        {
            var yamlConfigDir = FindYamlConfigDir(systemConfigDir);
            if (yamlConfigDir == null)
            {
                return null;
            }

            // A missing workgroup.yml gives null, which each public method turns into its empty or
            // default result.
            var yamlFile = new FileInfo(Path.Combine(yamlConfigDir, FILENAME));
            if (!yamlFile.Exists)
            {
                return null;
            }

            string content = null;
            content = FileHelper.RetryOnFileLock(yamlFile,
               stream =>
               {
                   using var fileStream = new StreamReader(stream);
                   return fileStream.ReadToEnd();
               },
               _logger, (IMetricsLogger)null, default, 300);

            if (string.IsNullOrEmpty(content))
            {
                return null;
            }

            return LoadUntypedYamlFromContent(content);
        }

        internal Dictionary<string, object> LoadUntypedYamlFromContent(string content)
        {
            using var sr = new StringReader(content);
            // The other readers look up flat dotted names such as worker0.filestore.enabled, so
            // values are found only when the file stores those names as top-level keys, not as
            // nested mappings.
            return _yamlDeserializer.Deserialize<Dictionary<string, object>>(sr);
        }

        private string GetString(Dictionary<string, object> values, string key)
        {
            // A missing key and a key with a null value both give null; any other value comes back
            // through ToString, so a scalar read as a string is returned unchanged.
            return values.ContainsKey(key) ? values[key]?.ToString() : null;
        }

        private string[] GetStringList(Dictionary<string, object> values, string key)
        {
            // A missing key gives an empty list. A key that holds null or a scalar fails the type
            // test and throws FormatException, and a list holding non-string items throws
            // InvalidCastException from Cast.
            if (!values.ContainsKey(key))
            {
                return Array.Empty<string>();
            }

            if (!(values[key] is IEnumerable<object> yamlList))
            {
                throw new FormatException($"YAML value for key `{key}` is not a list type.");
            }

            return yamlList.Cast<string>().ToArray();
        }

        private int GetInt(Dictionary<string, object> values, string key)
        {
            // A missing or null value becomes an empty string, which int.Parse rejects, so an
            // absent key surfaces as a FormatException carrying the key name and the inner error.
            var str = GetString(values, key) ?? string.Empty;
            try
            {
                return int.Parse(str, PTCulture.Default);
            }
            catch (Exception ex)
            {
                throw new FormatException($"Failed to parse YAML value for key `{key}` as an Int32. Actual value: " + (str == null ? "<null>" : str), ex);
            }
        }

        private uint GetUInt(Dictionary<string, object> values, string key)
        {
            var str = GetString(values, key) ?? string.Empty;
            try
            {
                // Negative text such as -1 fails to parse and is reported the same way.
                return uint.Parse(str, PTCulture.Default);
            }
            catch (Exception ex)
            {
                throw new FormatException($"Failed to parse YAML value for key `{key}` as a UInt32. Actual value: " + (str == null ? "<null>" : str), ex);
            }
        }

        private bool GetBool(Dictionary<string, object> values, string key)
        {
            var str = GetString(values, key) ?? string.Empty;
            try
            {
                // bool.Parse accepts only true or false, in any letter case and with surrounding
                // whitespace; yes, 1 and an empty value all throw.
                return bool.Parse(str);
            }
            catch (Exception ex)
            {
                throw new FormatException($"Failed to parse YAML value for key `{key}` as a Boolean. Actual value: " + (str == null ? "<null>" : str), ex);
            }
        }

        private bool TryGetBool(Dictionary<string, object> values, string key, out bool result)
        {
            // Unlike GetBool this never throws: a missing or malformed value returns false and
            // also sets result to false.
            var str = GetString(values, key) ?? string.Empty;
            return bool.TryParse(str, out result);
        }

        private TableauProductVersion GetVersion(Dictionary<string, object> untyped)
        {
            if (untyped == null)
            {
                return TableauProductVersion.Unknown;
            }

            var version = GetString(untyped, VERSION_KEY);
            if (version == null)
            {
                return TableauProductVersion.Unknown;
            }

            var productVersion = SeldavexProductVersionHelper.FromProductVersion(version);

            // When the helper cannot map version.short and version.current reads near, the version
            // becomes Latest instead of Unknown; any other version.current value leaves it
            // Unknown.
            if (productVersion == TableauProductVersion.Unknown && GetString(untyped, VERSION_CURRENT_KEY) == "near")
            {
                productVersion = SeldavexProductVersionHelper.Latest;
            }

            return productVersion;
        }

        private void ReadFileStoreProcessDefinition(Dictionary<string, object> untypedYaml,
            int workerId, IList<SeldavexProcessDefinition> procs)
        {
            var filestoreEnabled = true;
            var filestoreEnabledKey = $"worker{workerId}.filestore.enabled";
            if (untypedYaml.ContainsKey(filestoreEnabledKey) && !TryGetBool(untypedYaml, filestoreEnabledKey, out filestoreEnabled))
            {
                // TryParse writes false into filestoreEnabled when parsing fails, so this reset
                // stops a malformed value from switching the filestore off.
                filestoreEnabled = true;
            }
            // Even when enabled, the Filestore definition (instance 0) is added only if
            // filestore.port exists, whatever its value.
            if (filestoreEnabled && untypedYaml.ContainsKey(FILESTORE_KEY))
            {
                procs.Add(new SeldavexProcessDefinition(TableauProcessType.Filestore, 0u));
            }
        }

        private void ReadDiscoveryProcess(
            Dictionary<string, object> untypedYaml,
            TableauProcessType procType,
            string processTypeKey,
            IList<SeldavexProcessDefinition> procs)
        {
            // Each name in discovery.local.{key}.instances contributes one definition, whose
            // number is the text after the name's first eight characters.
            var discoveryKey = $"discovery.local.{processTypeKey}";
            var instances = GetStringList(untypedYaml, $"{discoveryKey}.instances");
            foreach (var instance in instances)
            {
                uint instanceNumber;
                try
                {
                    // A name such as abcdefgh3 gives 3. A name of eight or fewer characters, or
                    // with non-digits after the eighth, is rethrown as a general Exception quoting
                    // the name.
                    instanceNumber = uint.Parse(instance.Substring(8));
                }
                catch (Exception ex)
                {
                    throw new Exception("Instance name does not have expected numeric suffix. Name: \"" + instance + "\"", ex);
                }

                var procDef = new SeldavexProcessDefinition(procType, instanceNumber);
                procs.Add(procDef);
            }
        }

        private void ReadProcsConfigProcess(
            Dictionary<string, object> untypedYaml,
            TableauProcessType procType,
            string processTypeKey,
            IList<SeldavexProcessDefinition> procs)
        {
            // config.worker_id is read on every call and must be present and non-negative, or
            // GetUInt throws and the whole ReadDefinedProcesses call fails. This key is separate
            // from the worker_id that ReadDefinedProcesses passes to the filestore reader.
            var workerId = GetUInt(untypedYaml, "config.worker_id");
            var instanceKey = $"worker{workerId}.{processTypeKey}.procs";
            // A missing or null count adds nothing; a count of 3 under worker1.zookeeper.procs
            // adds instances 0, 1 and 2.
            if (untypedYaml.TryGetValue(instanceKey, out var value) && value != null)
            {
                var instances = GetUInt(untypedYaml, instanceKey);
                for (uint i = 0; i < instances; i++)
                {
                    var procDef = new SeldavexProcessDefinition(procType, i);
                    procs.Add(procDef);
                }
            }
        }

        private void ReadEnabledConfigProcess(
            Dictionary<string, object> untypedYaml,
            TableauProcessType procType,
            string processTypeKey,
            IList<SeldavexProcessDefinition> procs)
        {
            var workerId = GetUInt(untypedYaml, "config.worker_id");
            var enabledKey = $"worker{workerId}.{processTypeKey}.enabled";
            // The && chain stops before GetBool when the key is absent or null, but a present
            // value other than true or false still throws.
            if (untypedYaml.TryGetValue(enabledKey, out var value) && value != null
                && GetBool(untypedYaml, enabledKey))
            {
                var procDef = new SeldavexProcessDefinition(procType, 0u);
                procs.Add(procDef);
            }
        }

        internal void ReadExternalProcesses(Dictionary<string, object> untypedYaml,
            IList<SeldavexProcessDefinition> procs)
        {
            var standaloneGatewayIds = ReadStandaloneGatewayIds(untypedYaml);
            // Only the number of IDs matters here: each ID yields one ExternalProcess numbered by
            // its position, so two IDs give instances 0 and 1, and a repeated ID is counted twice.
            for (uint instanceNumber = 0; instanceNumber < standaloneGatewayIds.Count; instanceNumber++)
            {
                var procDef = new SeldavexProcessDefinition(TableauProcessType.ExternalProcess, instanceNumber);
                procs.Add(procDef);
            }
        }

        internal IReadOnlyList<string> ReadStandaloneGatewayIds(Dictionary<string, object> untypedYaml)
        {
            var gatewayIds = new List<string>();
            const string tsigEnabledKey = "gateway.tsig.enabled";
            const string tsigGatewayKey = "gateway.tsig.gateways_ids";
            // Each source contributes only when its enabled flag is present and true and its ID
            // key is non-null. The tsig IDs come before the sg IDs, and duplicates are kept.
            if (untypedYaml.TryGetValue(tsigEnabledKey, out var value)
                && value != null && GetBool(untypedYaml, tsigEnabledKey)
                && untypedYaml.TryGetValue(tsigGatewayKey, out var idValue)
                && idValue != null)
            {
                gatewayIds.AddRange(GetStringList(untypedYaml, tsigGatewayKey));
            }

            const string sgEnabledKey = "gateway.sg.enabled";
            const string sgGatewayKey = "gateway.sg.gateways_ids";
            if (untypedYaml.TryGetValue(sgEnabledKey, out value)
                && value != null && GetBool(untypedYaml, sgEnabledKey)
                && untypedYaml.TryGetValue(sgGatewayKey, out idValue)
                && idValue != null)
            {
                gatewayIds.AddRange(GetStringList(untypedYaml, sgGatewayKey));
            }

            return gatewayIds;
        }

        private void ReadProcessDefinitions(
            Dictionary<string, object> untypedYaml,
            int workerId,
            TableauProductVersion version,
            IList<SeldavexProcessDefinition> procs)
        {
            // Note: Filestore is parsed differently

            foreach (var procType in PROCS_SERVICES)
            {
                // The readers run in a fixed order that also sets the order of the resulting list:
                // procs-counted services, enabled-flag services, Zookeeper, the flow service,
                // licensing, Postgres, Filestore, then external processes.
                ReadProcsConfigProcess(untypedYaml, procType, procType.CanonicalServiceName(), procs);
            }

            foreach (var procType in ENABLED_SERVICES)
            {
                ReadEnabledConfigProcess(untypedYaml, procType, procType.CanonicalServiceName(), procs);
            }

            // Zookeeper (all versions
            ReadProcsConfigProcess(untypedYaml, TableauProcessType.Zookeeper, "zookeeper", procs);

            // FlowMinerva service discovery
            if (version <= TableauProductVersion.v20201)
            {
                // Versions up to v20201 use the flowqueryservice key and the FlowQueryService
                // type; later ones use flowminerva and Minerva, and both are read from the enabled
                // flag.
                ReadEnabledConfigProcess(untypedYaml, TableauProcessType.FlowQueryService, "flowqueryservice", procs);
            }
            else
            {
                ReadEnabledConfigProcess(untypedYaml, TableauProcessType.Minerva, "flowminerva", procs);
            }

            // Licensing service discovery
            // Was local.licenseservice.instances before 2020.2
            if (version <= TableauProductVersion.v20201)
            {
                // Up to v20201, licensing instances come from the discovery list; later versions
                // use the enabled flag with a single instance 0.
                ReadDiscoveryProcess(untypedYaml, TableauProcessType.Licensing, "licenseservice", procs);
            }
            else
            {
                ReadEnabledConfigProcess(untypedYaml, TableauProcessType.Licensing, "licenseservice", procs);
            }

            // Postgres service discovery
            ReadDiscoveryProcess(untypedYaml, TableauProcessType.PostgreSql, "pgsql", procs);

            // Filestore
            ReadFileStoreProcessDefinition(untypedYaml, workerId, procs);

            // External processes
            ReadExternalProcesses(untypedYaml, procs);
        }

        public SeldavexProcessDefinitionCollection ReadDefinedProcesses(ITableauAgentServerInfo serverInfo)
        {
            var yaml = LoadUntypedYaml(serverInfo);
            if (yaml == null)
            {
                // A missing or empty workgroup.yml gives an empty collection rather than an error.
                return new SeldavexProcessDefinitionCollection(Array.Empty<ITableauProcessDefinition>());
            }

            var procs = new List<SeldavexProcessDefinition>();
            // worker_id must be present and numeric, or GetInt throws; it is used only to build
            // the filestore enabled key, while the other readers use config.worker_id.
            var workerId = GetInt(yaml, "worker_id");
            // The version switches use serverInfo.Version, not the version stored in the file.
            ReadProcessDefinitions(yaml, workerId, serverInfo.Version, procs);
            return new SeldavexProcessDefinitionCollection(procs.Cast<ITableauProcessDefinition>().ToArray());
        }

        public TableauProductVersion ReadVersion(string systemConfigDir)
        {
            // Works from a config directory path alone; a missing or empty file reaches GetVersion
            // as null and yields Unknown.
            var yaml = LoadUntypedYaml(systemConfigDir);
            return GetVersion(yaml);
        }

        public TimeZoneInfo ReadTimeZone(ITableauAgentServerInfo serverInfo)
        {
            Dictionary<string, object> yaml = LoadUntypedYaml(serverInfo);
            if (yaml == null)
            {
                return null;
            }

            // UTC logging takes priority over any time zone name; a present but non-boolean UTC
            // flag throws FormatException from GetBool.
            if (yaml.ContainsKey(UTC_ENABLED_KEY) && GetBool(yaml, UTC_ENABLED_KEY))
            {
                return TimeZoneInfo.Utc;
            }

            if (yaml.ContainsKey(TIME_ZONE_KEY))
            {
                var timeZone = GetString(yaml, TIME_ZONE_KEY);
                if (!string.IsNullOrWhiteSpace(timeZone))
                {
                    // TZConvert accepts both IANA and Windows zone IDs and throws
                    // TimeZoneNotFoundException for an unknown name.
                    return TZConvert.GetTimeZoneInfo(timeZone);
                }
            }

            // When neither key gives a usable value, the result is null, the same as for a missing
            // file.
            return null;
        }

        public TableauServerAuthenticationConfiguration ReadAuthenticationConfiguration(ITableauAgentServerInfo serverInfo)
        {
            SeldavexServerAuthenticationType authType = SeldavexServerAuthenticationType.Unknown;
            string defaultDomain = null;

            var yaml = LoadUntypedYaml(serverInfo);
            if (yaml == null)
            {
                // A missing or empty file returns the type's default value, not a configuration
                // set to Unknown.
                return default;
            }

            if (yaml.ContainsKey(AUTH_TYPE_KEY))
            {
                var authTypeString = GetString(yaml, AUTH_TYPE_KEY);
                // Enum.TryParse ignores case here, so LOCAL and local both map to Local; it also
                // accepts numeric strings, and an unrecognised value leaves Unknown.
                if (!string.IsNullOrWhiteSpace(authTypeString) && Enum.TryParse(authTypeString, true, out SeldavexServerAuthenticationType parsedAuthType))
                {
                    authType = parsedAuthType;
                }
            }

            if (yaml.ContainsKey(DEFAULT_DOMAIN_KEY))
            {
                defaultDomain = GetString(yaml, DEFAULT_DOMAIN_KEY);
            }

            if (string.IsNullOrWhiteSpace(defaultDomain) && authType == SeldavexServerAuthenticationType.Local)
            {
                // For example, wgserver.authenticate: local with no default domain gives (Local,
                // "local"); other authentication types keep a null or blank domain as read.
                defaultDomain = "local";
            }

            return new TableauServerAuthenticationConfiguration(authType, defaultDomain);
        }

        public IReadOnlyList<string> ReadStandaloneGatewayIds(ITableauAgentServerInfo serverInfo)
        {
            var yaml = LoadUntypedYaml(serverInfo);
            if (yaml == null)
            {
                // A missing file gives an empty list, the same result as the dictionary overload
                // gives when no gateway source is enabled.
                return new List<string>();
            }

            return ReadStandaloneGatewayIds(yaml);
        }
    }
}
