using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Seldavex.PowerTools.Server.Common.Host.Configuration
{
    /// <summary>
    /// Finds the upgrade steps among the types of the loaded assemblies.
    /// </summary>
    public sealed class ConfigurationUpgradeFinder : IConfigurationUpgradeFinder
    {
        public IReadOnlyList<IConfigurationUpgrade> FindUpgrades()
        {
            return AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(GetLoadableTypes)
                .Where(t => t.IsClass && !t.IsAbstract && typeof(IConfigurationUpgrade).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (IConfigurationUpgrade)Activator.CreateInstance(t))
                .OrderBy(u => u.Version)
                .ToList();
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }
    }
}
