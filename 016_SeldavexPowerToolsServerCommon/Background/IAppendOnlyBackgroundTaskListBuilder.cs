using System.Threading.Tasks;

namespace Seldavex.PowerTools.Server.Common.Background
{
    /// <summary>
    /// Collects the running tasks of a background application, which waits for them when it stops.
    /// </summary>
    public interface IAppendOnlyBackgroundTaskListBuilder
    {
        void Add(Task task);
    }
}
