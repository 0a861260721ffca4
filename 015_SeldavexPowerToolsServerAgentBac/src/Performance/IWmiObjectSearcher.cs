using System;
using System.Management;
using System.Runtime.Versioning;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// Runs one WMI query.
    /// </summary>
    public interface IWmiObjectSearcher : IDisposable
    {
        [SupportedOSPlatform("windows")]
        ManagementObjectCollection Get();
    }

    /// <summary>
    /// Creates the searcher of a WMI query.
    /// </summary>
    public interface IWmiObjectSearcherFactory
    {
        [SupportedOSPlatform("windows")]
        IWmiObjectSearcher Create(ManagementScope scope, ObjectQuery query);
    }

    [SupportedOSPlatform("windows")]
    public class WmiObjectSearcherFactory : IWmiObjectSearcherFactory
    {
        public IWmiObjectSearcher Create(ManagementScope scope, ObjectQuery query) => new WmiObjectSearcher(new ManagementObjectSearcher(scope, query));

        private sealed class WmiObjectSearcher : IWmiObjectSearcher
        {
            private readonly ManagementObjectSearcher _searcher;

            public WmiObjectSearcher(ManagementObjectSearcher searcher)
            {
                _searcher = searcher;
            }

            public ManagementObjectCollection Get() => _searcher.Get();

            public void Dispose() => _searcher.Dispose();
        }
    }
}
