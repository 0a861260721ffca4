using System.Runtime.Versioning;
using Microsoft.Win32;

namespace Seldavex.PowerTools.Win32.Registry
{
    /// <summary>
    /// The Windows registry through Microsoft.Win32. On other systems OpenBaseKey throws
    /// PlatformNotSupportedException.
    /// </summary>
    [SupportedOSPlatform("windows")]
    public class RegistryWrapper : IRegistry
    {
        public static readonly RegistryWrapper Default = new RegistryWrapper();

        public IRegistryKey OpenBaseKey(RegistryHive hive, RegistryView view)
        {
            return Wrap(RegistryKey.OpenBaseKey(hive, view));
        }

        private static IRegistryKey Wrap(RegistryKey key)
        {
            return key == null ? null : new RegistryKeyWrapper(key);
        }

        private sealed class RegistryKeyWrapper : IRegistryKey
        {
            private readonly RegistryKey _key;

            public RegistryKeyWrapper(RegistryKey key)
            {
                _key = key;
            }

            public string Name => _key.Name;

            public IRegistryKey OpenSubKey(string name) => Wrap(_key.OpenSubKey(name));

            public string[] GetSubKeyNames() => _key.GetSubKeyNames();

            public object GetValue(string name) => _key.GetValue(name);
        }
    }
}
