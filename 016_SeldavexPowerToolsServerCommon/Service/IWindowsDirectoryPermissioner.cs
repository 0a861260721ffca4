using System.Security.AccessControl;
using Seldavex.PowerTools.Server.Common.CommandLine;

namespace Seldavex.PowerTools.Server.Common.Service
{
    public interface IWindowsDirectoryPermissioner
    {
        /// <summary>
        /// Grants the service account the rights on the directory; <paramref name="appendPermissions"/> keeps the existing rules.
        /// </summary>
        bool UpdateDirectoryPermissions(WindowsServiceUser user, string directory, FileSystemRights rights, bool appendPermissions);
    }
}
