/*
 * Models one Tableau Server environment as a persisted entity. It holds identity and display
 * fields checked by data annotations, a decimal version column mirrored by a cached version value,
 * encrypted API and repository passwords, repository connection details, and collections of
 * servers and sites. Passwords are held in the entity only as bytes, and the Get/Set methods take
 * an IDataProtection to convert them to and from plain text. HasApiCredentials and
 * HasRepositoryConnection read the same fields those setters write. GetOperatingSystemType
 * combines ActiveServers with per-server specs that the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.DataAnnotations;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Data.Models.ServerMonitoring;
using Seldavex.PowerTools.Versioning;
using DisplayAttribute = System.ComponentModel.DataAnnotations.DisplayAttribute;

namespace Seldavex.PowerTools.Server.Data.Models
{
    public class ServerEnvironment :
        Identifiable<int>,
        IServerEnvironment,
        IServerEnvironmentIdentifier,
        ISettingValueLevel,
        IInvalidatableArchivedModel
    {
        /// <summary>
        /// Bounds for RepoPort, applied through PTRange: 1 to 65535 is the full TCP port range with
        /// 0 excluded.
        /// </summary>
        public const int MIN_REPO_PORT = 1;
        public const int MAX_REPO_PORT = 65535;
        public const string ENV_NAME_DESC = "Name of the environment.";
        public const string ENV_ID_DESC = "System generated Identifier of the environment used in web interface URLs.";
        public const string GATEWAY_URL_DESC = "URL used to access the Tableau Server gateway.";
        public const string CURRENT_TABLEAU_VERSION_DESC = "Version of Tableau Server the environment is currently running.";
        public const string TIME_ZONE_DESC = "Time zone used by Tableau Server.";
        public const string API_USERNAME_DESC = "User to connect to Tableau Server APIs with. The user should be a Server Administrator with access to all sites in Tableau Server.";
        public const string API_PASSWORD_DESC = "Password to connect to Tableau Server APIs with.";
        public const string API_PASSWORD_FILE_DESC = "File containing password to connect to Tableau Server APIs with.";
        /// <summary>
        /// Cache for CurrentTableauVersion; it stays null until the first read converts the stored
        /// decimal or a write sets it.
        /// </summary>
        private TableauProductVersion? _currentTableauVersion;
        private DateTime _archiveInvalidatedTimestampUtc;
        /// <summary>
        /// Backing fields for Servers and Sites, which are replaced by new empty HashSets on read
        /// whenever they are null.
        /// </summary>
        private ICollection<Server> _servers;
        private ICollection<TableauSite> _sites;

        public override int Id { get; set; }

        /// <summary>
        /// Required and at most 512 characters; the regex allows one or more letters, digits,
        /// hyphens or underscores. Key returns this value.
        /// </summary>
        [Required]
        [MaxLength(512)]
        [RegularExpression("^([a-zA-Z0-9-_]+)$", ErrorMessage = "Identifiers only allow alphanumeric characters, hyphens, and underscores.")]
        [Display(Description = ENV_ID_DESC)]
        public string Identifier { get; set; }

        [Required]
        [MaxLength(512)]
        [Display(Description = ENV_NAME_DESC)]
        public string Name { get; set; }

        [Required]
        [MaxLength(2048)]
        [HttpUrl(false)]
        [Display(Name = "Gateway URL", Description = GATEWAY_URL_DESC)]
        public string GatewayUrl { get; set; }

        /// <summary>
        /// Persisted form of the version as decimal(18,2); the setter is protected, and this class
        /// writes it only from the CurrentTableauVersion setter.
        /// </summary>
        [Column("CurrentTableauVersion", TypeName = "decimal(18,2)")]
        public decimal CurrentTableauVersionValue { get; protected set; }

        [NotMapped]
        [Display(Name = "Current Tableau Version", Description = CURRENT_TABLEAU_VERSION_DESC)]
        public TableauProductVersion CurrentTableauVersion
        {
            get
            {
                // The first read converts the stored decimal and caches it, so later reads return
                // the cached value without consulting CurrentTableauVersionValue again.
                if (!_currentTableauVersion.HasValue)
                {
                    _currentTableauVersion = CurrentTableauVersionValue.FromDecimalVersion();
                }

                return _currentTableauVersion.Value;
            }
            set
            {
                // Cache and column are updated together, so the persisted decimal and the returned
                // version stay in step.
                _currentTableauVersion = value;
                CurrentTableauVersionValue = value.GetProductVersionDecimal();
            }
        }

        [Display(Name = "Tableau API Username", Description = API_USERNAME_DESC)]
        [MaxLength(512)]
        public string ApiUsername { get; set; }

        /// <summary>
        /// Ciphertext of the API password; GetApiPassword produces the plain text with an
        /// IDataProtection.
        /// </summary>
        public byte[] EncryptedApiPassword { get; set; }

        /// <summary>
        /// Throws ArgumentNullException when factory is null, even if no password is stored;
        /// otherwise returns null when nothing is stored and the decrypted string when something
        /// is.
        /// </summary>
        public string GetApiPassword(IDataProtection factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            if (EncryptedApiPassword != null)
            {
                return factory.DecryptAsString(EncryptedApiPassword);
            }

            return null;
        }

        /// <summary>
        /// A null, empty or whitespace-only password clears the stored ciphertext and returns null;
        /// any other value is encrypted and stored, and that same array is returned.
        /// </summary>
        public byte[] SetApiPassword(IDataProtection factory, string password)
        {
            Guard.AgainstNull(factory, nameof(factory));

            if (string.IsNullOrWhiteSpace(password))
            {
                EncryptedApiPassword = null;
                return null;
            }

            EncryptedApiPassword = factory.EncryptAsBytes(password);
            return EncryptedApiPassword;
        }

        /// <summary>
        /// Same contract as GetApiPassword, but reads EncryptedRepoPassword.
        /// </summary>
        public string GetRepoPassword(IDataProtection factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            if (EncryptedRepoPassword != null)
            {
                return factory.DecryptAsString(EncryptedRepoPassword);
            }

            return null;
        }
        
        /// <summary>
        /// Same contract as SetApiPassword, but writes EncryptedRepoPassword; a blank password
        /// removes it, which makes HasRepositoryConnection false.
        /// </summary>
        public byte[] SetRepoPassword(IDataProtection factory, string password)
        {
            Guard.AgainstNull(factory, nameof(factory));

            if (string.IsNullOrWhiteSpace(password))
            {
                EncryptedRepoPassword = null;
                return null;
            }

            EncryptedRepoPassword = factory.EncryptAsBytes(password);
            return EncryptedRepoPassword;
        }

        /// <summary>
        /// True only with a non-empty username and a non-empty ciphertext; a zero-length array
        /// counts as no password.
        /// </summary>
        [NotMapped]
        public bool HasApiCredentials => 
                !string.IsNullOrEmpty(ApiUsername) &&
                EncryptedApiPassword != null &&
                EncryptedApiPassword.Length > 0;

        /// <summary>
        /// Requires server, port, database, username and a non-empty encrypted password; SSL mode
        /// and thumbprint do not affect the result.
        /// </summary>
        [NotMapped]
        public bool HasRepositoryConnection =>
                !string.IsNullOrEmpty(RepoServer) &&
                RepoPort.HasValue &&
                !string.IsNullOrEmpty(RepoDatabase) &&
                !string.IsNullOrEmpty(RepoUsername) &&
                EncryptedRepoPassword != null &&
                EncryptedRepoPassword.Length > 0;

        /// <summary>
        /// Both write and read pass the value through EnsureUtcKind, so callers always get it back
        /// after that conversion.
        /// </summary>
        public DateTime ArchiveInvalidatedTimestampUtc
        {
            get
            {
                return _archiveInvalidatedTimestampUtc.EnsureUtcKind();
            }
            set
            {
                _archiveInvalidatedTimestampUtc = value.EnsureUtcKind();
            }
        }

        public bool PendingDeletion { get; set; }

        public ServerEnvironmentOperatingSystemType GetOperatingSystemType(
            IReadOnlyDictionary<int, ServerSystemSpecs> latestSpecsByServer)
        {
            // If no servers are active (none at all, or all pending deletion or external), the
            // result is None before latestSpecsByServer is touched.
            if (!ActiveServers.Any())
            {
                return ServerEnvironmentOperatingSystemType.None;
            }
            // Each active server is looked up by Id, and a server with no entry yields null specs
            // and so null OS info. The query is deferred, so the Any, FirstOrDefault and All calls
            // below each re-run the lookups and BuildOperatingSystemInfo.
            var allOsInfo = ActiveServers
                .Select(s =>
                {
                    if (!latestSpecsByServer.ContainsKey(s.Id))
                    {
                        return null;
                    }
                    return latestSpecsByServer[s.Id];
                })
                .Select(ss => ss?.BuildOperatingSystemInfo()).ExceptNulls();
            // If any server's OS info or platform Id is missing, the whole environment is Unknown
            // rather than judged from the other servers.
            if (allOsInfo.Any(o => o == null || o.Id == null))
            {
                return ServerEnvironmentOperatingSystemType.Unknown;
            }

            // If the sequence is empty, first is null and All returns true, so the result falls
            // through to Unknown.
            PlatformID? first = allOsInfo.FirstOrDefault()?.Id;

            bool allMatching = allOsInfo.All(x => Equals(x.Id, first));

            // Example: two Win32NT servers give Windows, two Unix servers give Linux, one of each
            // gives Mixed, and a shared platform other than these two gives Unknown.
            if (allMatching)
            {
                if (Equals(first, PlatformID.Win32NT))
                {
                    return ServerEnvironmentOperatingSystemType.Windows;
                }
                if (Equals(first, PlatformID.Unix))
                {
                    return ServerEnvironmentOperatingSystemType.Linux;
                }
                return ServerEnvironmentOperatingSystemType.Unknown;
            }

            // Something other than the normal expected scenario of all Windows or all Linux, so must be a mix
            return ServerEnvironmentOperatingSystemType.Mixed;
        }

        /// <summary>
        /// Never returns null: a null or unset collection is replaced on read by a new empty
        /// HashSet, which is kept.
        /// </summary>
        public virtual ICollection<Server> Servers { get => _servers ?? (_servers = new HashSet<Server>()); set => _servers = value; }
        [NotMapped]
        public virtual IEnumerable<Agent> Agents => Servers.Select(x => x.Agent).ExceptNulls();
        [NotMapped]
        public IEnumerable<Server> ActiveServers => this.Servers.Where(x => !x.PendingDeletion && !x.IsExternal);
        /// <summary>
        /// The explicit interface members expose the same collections typed as IServer.
        /// </summary>
        [NotMapped]
        IEnumerable<IServer> IServerEnvironment.Servers => this.Servers.Cast<IServer>();
        [NotMapped]
        IEnumerable<IServer> IServerEnvironment.ActiveServers => this.ActiveServers.Cast<IServer>();

        public virtual ICollection<TableauSite> Sites { get => _sites ?? (_sites = new HashSet<TableauSite>()); set => _sites = value; }

        [Display(Name = "Server", Description = "Name or IP address of the Tableau Server repository host.")]
        [MaxLength(512)]
        public string RepoServer { get; set; }

        /// <summary>
        /// Nullable so the port can be left unset; when set, PTRange keeps it between MIN_REPO_PORT
        /// and MAX_REPO_PORT.
        /// </summary>
        [Display(Name = "Port", Description = "Repository (PostgreSQL) port number. Tableau Server defaults to 8060.")]
        [PTRange(MIN_REPO_PORT, MAX_REPO_PORT)]
        public int? RepoPort { get; set; }

        [Display(Name = "Database", Description = "Repository (PostgreSQL) database name.")]
        [MaxLength(512)]
        public string RepoDatabase { get; set; }

        [Display(Name = "Username", Description =
            "Repository (PostgreSQL) username. " +
            "User must have read access to all tables in the Tableau Repository (PostgreSQL) database. " +
            "Tableau's built-in `readonly` user is recommended.")]
        [MaxLength(512)]
        public string RepoUsername { get; set; }

        [Display(Name = "SSL Mode")]
        public TlsConnectionMode RepoSslMode { get; set; }

        [Display(Name = "SSL Certificate Thumbprint", Description = "Optional SHA1 certificate hash to validate.")]
        [MaxLength(64)]
        public string RepoSslCertificateThumbprint { get; set; }

        public byte[] EncryptedRepoPassword { get; set; }

        [Display(Name = "Time Zone", Description = TIME_ZONE_DESC)]
        public string TimeZoneId { get; set; }

        [NotMapped]
        public TimeZoneInfo TimeZoneInfo
        {
            get
            {
                // Returns null both for a blank TimeZoneId and when the lookup throws for any
                // reason, so callers must handle null rather than an exception; every read repeats
                // the lookup.
                try
                {
                    return string.IsNullOrWhiteSpace(TimeZoneId) ? null : TimeZoneInfo.FindSystemTimeZoneById(TimeZoneId);
                }
                catch
                {
                    return null;
                }
            }
        }

        [NotMapped]
        public string Key => Identifier;

        /// <summary>
        /// Sorter key for the environment <see cref = "Name" />.
        /// </summary>
        public static SorterKey<ServerEnvironment, string> NameSorter { get; } =
            new SorterKey<ServerEnvironment, string>(x => x.Name, "Name");

        /// <summary>
        /// Sorter key for the environment <see cref = "GatewayUrl" />.
        /// </summary>
        public static SorterKey<ServerEnvironment, string> GatewayUrlSorter { get; } =
            new SorterKey<ServerEnvironment, string>(x => x.GatewayUrl, "gateway");

        /// <summary>
        /// Sorter key for the number of environment servers with an agent.
        /// </summary>
        public static SorterKey<ServerEnvironment, int> AgentCountSorter { get; } =
            new SorterKey<ServerEnvironment, int>(x => x.Servers.Where(y => y.Agent != null).Count(), "count");

        /// <summary>
        /// Example: Name "Prod" with Id 3 gives "Prod (ID: 3, URL: " followed by the gateway URL
        /// and a closing parenthesis.
        /// </summary>
        public override string ToString()
        {
            return $"{Name} (ID: {Id}, URL: {GatewayUrl})";
        }
    }
}
