using Microsoft.Win32;

namespace Seldavex.PowerTools.Win32.Registry
{
    /// <summary>
    /// The registry roots, behind an interface so readers can be tested without Windows.
    /// </summary>
    public interface IRegistry
    {
        /// <summary>
        /// The root key of a hive in the given view, or null when it cannot be opened.
        /// </summary>
        IRegistryKey OpenBaseKey(RegistryHive hive, RegistryView view);
    }
}
