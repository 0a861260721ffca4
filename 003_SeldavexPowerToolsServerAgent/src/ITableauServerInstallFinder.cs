/*
 * Returns the Tableau Server installs that are found, as an immutable array.
 */
using System.Collections.Immutable;

namespace Seldavex.PowerTools.Server.Agent
{
    public interface ITableauServerInstallFinder
    {
        ImmutableArray<TableauServerInstall> FindInstalls();
    }
}
