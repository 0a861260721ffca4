namespace Seldavex.PowerTools.Win32.Registry
{
    /// <summary>
    /// A read-only view of one registry key.
    /// </summary>
    public interface IRegistryKey
    {
        /// <summary>
        /// The full key path, e.g. "HKEY_LOCAL_MACHINE\SOFTWARE\Vendor".
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The sub-key at a relative path (parts separated by "\"), or null when it does not exist.
        /// </summary>
        IRegistryKey OpenSubKey(string name);

        string[] GetSubKeyNames();

        /// <summary>
        /// The value's data, or null when the value does not exist.
        /// </summary>
        object GetValue(string name);
    }
}
