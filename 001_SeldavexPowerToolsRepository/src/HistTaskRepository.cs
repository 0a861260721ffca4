using Seldavex.PowerTools.Data.EntityFramework;

namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Reads the hist_tasks table of one repository version.
    /// </summary>
    internal abstract class HistTaskRepository<THistTask>
        : DbContextRepository<THistTask>, IHistTaskRepository
        where THistTask : class, IHistTask, new()
    {
        protected HistTaskRepository(IDbContextRepositoryArgs args)
            : base(args)
        {
        }
    }
}
