namespace Seldavex.PowerTools.Repository
{
    /// <summary>
    /// Marks a repository over the monitored server's own repository database; the version's
    /// repository factory hands these out by their sub-interface.
    /// </summary>
    public interface ITableauRepository
    {
    }
}
