// Stand-in for the Windows registry (Microsoft.Win32.Registry behind IRegistry), which is not on
// this machine: holds the keys and values a test gives it.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using Seldavex.PowerTools.Win32.Registry;

namespace Seldavex.PowerTools.Stubs.Registry
{
    /// <summary>
    /// An in-memory registry. Key names compare case-insensitively, as on Windows; each hive and
    /// view pair is its own tree.
    /// </summary>
    public class InMemoryRegistry : IRegistry
    {
        private readonly Dictionary<(RegistryHive, RegistryView), Key> _roots = new Dictionary<(RegistryHive, RegistryView), Key>();

        public IRegistryKey OpenBaseKey(RegistryHive hive, RegistryView view)
        {
            return Root(hive, view);
        }

        /// <summary>
        /// Creates the key at a path such as @"SOFTWARE\Vendor\App" (and the keys above it).
        /// </summary>
        public void CreateKey(RegistryHive hive, RegistryView view, string path)
        {
            Root(hive, view).Create(path);
        }

        /// <summary>
        /// Sets a value on the key at the path, creating the key if needed.
        /// </summary>
        public void SetValue(RegistryHive hive, RegistryView view, string path, string name, object value)
        {
            Root(hive, view).Create(path).Values[name] = value;
        }

        private Key Root(RegistryHive hive, RegistryView view)
        {
            if (!_roots.TryGetValue((hive, view), out var root))
            {
                root = new Key(HiveName(hive));
                _roots.Add((hive, view), root);
            }

            return root;
        }

        private static string HiveName(RegistryHive hive)
        {
            switch (hive)
            {
                case RegistryHive.ClassesRoot: return "HKEY_CLASSES_ROOT";
                case RegistryHive.CurrentUser: return "HKEY_CURRENT_USER";
                case RegistryHive.LocalMachine: return "HKEY_LOCAL_MACHINE";
                case RegistryHive.Users: return "HKEY_USERS";
                case RegistryHive.PerformanceData: return "HKEY_PERFORMANCE_DATA";
                case RegistryHive.CurrentConfig: return "HKEY_CURRENT_CONFIG";
                default: return hive.ToString();
            }
        }

        private sealed class Key : IRegistryKey
        {
            private readonly Dictionary<string, Key> _subKeys = new Dictionary<string, Key>(StringComparer.OrdinalIgnoreCase);

            public Key(string name)
            {
                Name = name;
            }

            public string Name { get; }

            public Dictionary<string, object> Values { get; } = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

            public IRegistryKey OpenSubKey(string name)
            {
                var key = this;
                foreach (var part in Split(name))
                {
                    if (!key._subKeys.TryGetValue(part, out key))
                    {
                        return null;
                    }
                }

                return key;
            }

            public string[] GetSubKeyNames()
            {
                return _subKeys.Values.Select(k => k.Name.Substring(k.Name.LastIndexOf('\\') + 1)).ToArray();
            }

            public object GetValue(string name)
            {
                return Values.TryGetValue(name ?? string.Empty, out var value) ? value : null;
            }

            public Key Create(string path)
            {
                var key = this;
                foreach (var part in Split(path))
                {
                    if (!key._subKeys.TryGetValue(part, out var child))
                    {
                        child = new Key(key.Name + "\\" + part);
                        key._subKeys.Add(part, child);
                    }

                    key = child;
                }

                return key;
            }

            private static string[] Split(string path)
            {
                return path.Split(new[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
    }
}
