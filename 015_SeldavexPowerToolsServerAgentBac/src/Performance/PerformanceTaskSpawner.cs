using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Agent.Background.Performance.DiskQueueLength;
using Seldavex.PowerTools.Server.Agent.Background.Performance.DiskUsage;
using Seldavex.PowerTools.Server.Agent.Background.Performance.NetworkUsage;
using Seldavex.PowerTools.Server.Agent.Background.Performance.ProcessPerformance;
using Seldavex.PowerTools.Server.Agent.Background.Performance.SystemCpu;
using Seldavex.PowerTools.Server.Agent.Background.Performance.SystemMemory;
using Seldavex.PowerTools.Server.Common.Background;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    /// <summary>
    /// Starts the performance collectors registered for this operating system and stops them when the agent stops.
    /// </summary>
    public class PerformanceTaskSpawner
    {
        private readonly IServiceProvider _services;
        private readonly ILogger _logger;

        public PerformanceTaskSpawner(IServiceProvider services, ILogger<PerformanceTaskSpawner> logger)
        {
            _services = Guard.AgainstNull(services, nameof(services));
            _logger = Guard.AgainstNull(logger, nameof(logger));
        }

        public void StartTasks(IAppendOnlyBackgroundTaskListBuilder tasks, CancellationToken cancel)
        {
            var collectors = new List<IDisposable>();
            if (OperatingSystem.IsLinux())
            {
                collectors.Add(Start(_services.GetService<LinuxSystemCpuCollector>()));
                collectors.Add(Start(_services.GetService<LinuxSystemMemoryCollector>()));
                collectors.Add(Start(_services.GetService<LinuxProcessPerformanceCollector>()));
                collectors.Add(Start(_services.GetService<LinuxDiskUsageCollector>()));
                collectors.Add(Start(_services.GetService<LinuxDiskQueueLengthCollector>()));
            }
            else if (OperatingSystem.IsWindows())
            {
                collectors.Add(Start(_services.GetService<SystemCpuCollector>()));
                collectors.Add(Start(_services.GetService<WmiSystemMemoryCollector>()));
                collectors.Add(Start(_services.GetService<ProcessPerformanceCollector>()));
                collectors.Add(Start(_services.GetService<DiskUsageCollector>()));
                collectors.Add(Start(_services.GetService<DiskQueueLengthCollector>()));
                collectors.Add(Start(_services.GetService<NetworkUsageCollector>()));
            }

            collectors.RemoveAll(c => c == null);
            _logger.LogInformation("Started {count} performance collectors.", collectors.Count);
            tasks.Add(StopOnCancelAsync(collectors, cancel));
        }

        private static PerformanceCollector<T> Start<T>(PerformanceCollector<T> collector)
        {
            collector?.Start();
            return collector;
        }

        private static async Task StopOnCancelAsync(IReadOnlyList<IDisposable> collectors, CancellationToken cancel)
        {
            try
            {
                await Task.Delay(Timeout.Infinite, cancel).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                foreach (var collector in collectors)
                {
                    collector.Dispose();
                }
            }
        }
    }
}
