/*
 * Hands out version-specific Tableau repository implementations for a server environment. Each
 * request is validated and turned into DbConnectionSettings. Those settings are mapped to shared
 * repository arguments, which are created once per distinct settings value and cached in a
 * concurrent dictionary. A factory chosen by Tableau version is then asked for the requested
 * interface. The cached arguments hold Entity Framework options for Npgsql, with no-tracking
 * queries and a certificate validator pinned to the configured thumbprint. Dispose closes every
 * cached session, and any lookup after disposal throws.
 */
using System.Collections.Concurrent;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Configuration;
using Seldavex.PowerTools.Data;
using Seldavex.PowerTools.Data.EntityFramework;
using Seldavex.PowerTools.Data.EntityFramework.Postgres;
using Seldavex.PowerTools.Security.Cryptography;
using Seldavex.PowerTools.Server.Data.Models;
using Seldavex.PowerTools.Server.Data.Repositories;
using Seldavex.PowerTools.Versioning;

namespace Seldavex.PowerTools.Repository;

public partial class TableauRepositoryManager : ITableauRepositoryManager, IDisposable
{
    private readonly IServerEnvironmentRepository _environmentRepository;
    private readonly IDbContextRepositoryArgsFactory _dbContextRepositoryArgsFactory;
    private readonly IDataProtection _dataProtection;
    private readonly ILogger<TableauRepositoryManager> _log;

    public bool IsDisposed { get; private set; }

    public TableauRepositoryManager(
        IServerEnvironmentRepository environmentRepository,
        IDbContextRepositoryArgsFactory dbContextRepositoryArgsFactory,
        IDataProtection dataProtection,
        ILogger<TableauRepositoryManager> log)
    {
        _environmentRepository = Guard.AgainstNull(environmentRepository, nameof(environmentRepository));
        _dbContextRepositoryArgsFactory = Guard.AgainstNull(dbContextRepositoryArgsFactory, nameof(dbContextRepositoryArgsFactory));
        _dataProtection = Guard.AgainstNull(dataProtection, nameof(dataProtection));
        _log = Guard.AgainstNull(log, nameof(log));
        _dbContextRepositoryArgsCollection = new ConcurrentDictionary<DbConnectionSettings, IDbContextRepositoryArgs>();
    }

    public TRepo Get<TRepo>(ServerEnvironment serverEnv, IDataProtection dataProtection) where TRepo : ITableauRepository
    {
        return (TRepo)Get(typeof(TRepo), serverEnv, dataProtection);
    }

    public ITableauRepository Get(Type repositoryInterface, ServerEnvironment serverEnv, IDataProtection dataProtection)
    {
        if (!TryGet(repositoryInterface, serverEnv, dataProtection, out var repo))
        {
            // Turns the TryGet miss into an exception that names the interface and the
            // environment's Tableau version.
            throw new ArgumentException($"No implementation of {repositoryInterface.Name} was found for Tableau {serverEnv.CurrentTableauVersion}. Try regenerating the repository classes.");
        }

        return repo;
    }

    public bool TryGet<TRepo>(ServerEnvironment serverEnv, IDataProtection dataProtection, [System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out TRepo? repo) where TRepo : class, ITableauRepository
    {
        if (TryGet(typeof(TRepo), serverEnv, dataProtection, out var tableauRepo))
        {
            repo = (TRepo)tableauRepo;
            return true;
        }

        repo = null;
        return false;
    }

    public bool TryGet(Type repositoryInterface, ServerEnvironment serverEnv, IDataProtection dataProtection, [System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out ITableauRepository? repo)
    {
        Guard.AgainstNull(repositoryInterface, nameof(repositoryInterface));
        // The type must be a specific repository interface. Passing a class, or ITableauRepository
        // itself, is rejected before any other work.
        if (!repositoryInterface.IsInterface || repositoryInterface == typeof(ITableauRepository))
        {
            throw new ArgumentException("Must be an interface that implements ITableauRepository.", nameof(repositoryInterface));
        }

        Guard.AgainstNull(serverEnv, nameof(serverEnv));
        Guard.AgainstNull(dataProtection, nameof(dataProtection));

        // This check sits after argument validation, so bad arguments are reported before disposal
        // is.
        if (IsDisposed)
        {
            throw new ObjectDisposedException("This instance is already disposed.");
        }

        // The dataProtection passed by the caller is used here to build the settings. The
        // instance-held _dataProtection is used later, when the password is wrapped.
        var settings = DbConnectionSettings.FromEnvironment(serverEnv, dataProtection);

        // Requests with equal settings share one arguments object, and therefore one session. That
        // sharing is why Dispose can clean up through this cache alone.
        var repoArgs = GetOrCreateRepositoryArgs(settings);

        // A new factory instance is created on every call. The only per-environment state kept is
        // the cached arguments.
        var repoFactory = GetRepositoryFactory(settings.TableauVersion);

        repo = repoFactory.GetRepoIfSupported(repositoryInterface, repoArgs);

        // A null from the factory means the interface is unsupported for this version, so the
        // method returns false and does not throw.
        return repo != null;
    }

    private ITableauRepositoryFactory GetRepositoryFactory(TableauProductVersion tableauVersion)
    {
        // Each supported version maps to its own generated factory namespace. Any other version
        // throws, which also aborts TryGet instead of returning false.
        return tableauVersion switch
        {
            TableauProductVersion.v2021p1 => new Repository.Tableau_2021_1.TableauRepositoryFactory(),
            TableauProductVersion.v2021p2 => new Repository.Tableau_2021_2.TableauRepositoryFactory(),
            TableauProductVersion.v2021p3 => new Repository.Tableau_2021_3.TableauRepositoryFactory(),
            TableauProductVersion.v2021p4 => new Repository.Tableau_2021_4.TableauRepositoryFactory(),
            TableauProductVersion.v2022p1 => new Repository.Tableau_2022_1.TableauRepositoryFactory(),
            TableauProductVersion.v2022p2 => new Repository.Tableau_2022_2.TableauRepositoryFactory(),
            TableauProductVersion.v2022p3 => new Repository.Tableau_2022_3.TableauRepositoryFactory(),
            TableauProductVersion.v2022p4 => new Repository.Tableau_2022_4.TableauRepositoryFactory(),
            TableauProductVersion.v2023p1 => new Repository.Tableau_2023_1.TableauRepositoryFactory(),
            TableauProductVersion.v2023p2 => new Repository.Tableau_2023_2.TableauRepositoryFactory(),
            TableauProductVersion.v2023p3 => new Repository.Tableau_2023_3.TableauRepositoryFactory(),
            _ => throw new Exception($"Unable to create a Tableau model repository factory. The version of Tableau specified, {tableauVersion}, is unsupported."),
        };
    }

    private IDbContextRepositoryArgs GetOrCreateRepositoryArgs(DbConnectionSettings settings)
    {
        // Under concurrent first calls, ConcurrentDictionary.GetOrAdd may run CreateRepositoryArgs
        // more than once for the same key. Only one of the results is stored and returned to all
        // callers.
        return _dbContextRepositoryArgsCollection.GetOrAdd(settings, CreateRepositoryArgs);
    }

    private IDbContextRepositoryArgs CreateRepositoryArgs(DbConnectionSettings settings)
    {
        Guard.AgainstNull(settings, nameof(settings));

        var builder = new DbContextOptionsBuilder();

        // The unchecked cast turns the int port into uint? without an overflow check. A negative
        // port would wrap to a large value instead of throwing.
        var connInfo = new DatabaseConfiguration()
        {
            Database = settings.Database,
            Port = unchecked((uint?)settings.Port),
            Server = settings.Server,
            Username = settings.Username,
            Password = ProtectedString.Create(settings.Password, _dataProtection),
            TlsConnectionMode = settings.TlsConnectionMode,
        };

        // The validator receives the expected certificate thumbprint, and it is wired into
        // Npgsql's TLS handshake below.
        var certValidator = new RepositoryCertificateValidator(settings.TlsCertificateThumbprint, _log);
        
        // No-tracking means entities read through these options are not kept by the change
        // tracker.
        builder.UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking);

        builder.UseNpgsql(connInfo.BuildConnectionString(includeCertificateInfo: true), npgsqlOptionsBuilder =>
        {
            npgsqlOptionsBuilder.RemoteCertificateValidationCallback(certValidator.ValidateRemoteCertificate);
        });

        // Service provider caching is turned off so each set of options builds its own internal
        // provider instead of sharing a cached one.
        builder.EnableServiceProviderCaching(false);

        return _dbContextRepositoryArgsFactory.GetDbContextRepositoryArgs(settings.TableauVersion, connInfo, builder.Options);
    }

    public void Dispose()
    {
        // A second call returns at once, so Dispose can be called repeatedly.
        if (IsDisposed)
        {
            return;
        }

        foreach (var dbContextRepositoryArgs in _dbContextRepositoryArgsCollection.Values)
        {
            // A session may already have been disposed elsewhere, so it is checked first to avoid
            // disposing it twice.
            if (!dbContextRepositoryArgs.Session.IsDisposed)
            {
                dbContextRepositoryArgs.Session.Dispose();
            }
        }

        IsDisposed = true;
    }
}
