/*
 * Base for data migrations that keeps a session, its EF context, a command timeout and state
 * rebuilt from a saved JSON string. Subclasses supply the initialization, per-iteration and
 * completion steps.
 */
using System.Threading;
using System.Threading.Tasks;

using Microsoft.EntityFrameworkCore;

using Newtonsoft.Json;

namespace Seldavex.PowerTools.Server.Data.DataMigrations.Migrations;

public abstract class BaseDataMigration<TState> : IDataMigration
    where TState : new()
{
    internal readonly IMasterServiceSession Session;
    internal readonly MasterServiceDbContext Ctx;
    internal readonly int Timeout;
    internal readonly TState MigrationState;

    public abstract Task OnInitializedAsync(CancellationToken cancelToken);

    public abstract Task<IDataMigrationState> RunIterationAsync(CancellationToken cancelToken);

    public abstract Task OnCompletionAsync(CancellationToken cancelToken);

    public BaseDataMigration(IMasterServiceSession session, string state, int timeout)
    {
        Session = Guard.AgainstNull(session, nameof(session));
        Timeout = Guard.AgainstNumbersEqualToZero(timeout, nameof(timeout));
        // A null, empty or whitespace state string starts a fresh TState; any other string is
        // deserialized, so a run can continue from saved progress.
        MigrationState = string.IsNullOrWhiteSpace(state) ? new() : JsonConvert.DeserializeObject<TState>(state);

        Ctx = Session.Context;
        // The timeout is set on the session's context itself, so it applies to every command later
        // sent through that context.
        Session.Context.Database.SetCommandTimeout(timeout);
    }
}
