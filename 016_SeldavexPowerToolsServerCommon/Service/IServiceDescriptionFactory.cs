using System;
using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.Service
{
    /// <summary>
    /// Describes the services an application installs, and runs an action for those the host arguments name.
    /// </summary>
    public interface IServiceDescriptionFactory
    {
        /// <summary>
        /// The service the host itself runs as on Windows.
        /// </summary>
        IWindowsServiceDescription GetWindowsHostService();

        /// <summary>
        /// The Windows services the host arguments name (every service when they name none), in install order.
        /// </summary>
        IEnumerable<IWindowsServiceDescription> GetMatchingWindowsServices(string[] args);

        /// <summary>
        /// Runs the action for each service in order (reversed when asked); true when it succeeded for all.
        /// </summary>
        bool RunForWindowsServices(IEnumerable<IWindowsServiceDescription> services, Func<IWindowsServiceDescription, bool> action, bool reverseOrder = false);

        /// <summary>
        /// Runs the action for each Linux service the host arguments name; true when it succeeded for all.
        /// </summary>
        bool RunForMatchingLinuxServices(string[] args, Func<ILinuxServiceDescription, bool> action, bool reverseOrder = false);
    }
}
