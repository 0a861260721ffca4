/*
 * Gathers the host's hardware and OS description once, on a background task, and hands the same
 * SystemSpecs object to every later reader. InitAsync fills _cachedValue and then opens _initGate.
 * GetAsync blocks on that gate, so callers may ask for specs before initialization finishes and
 * simply wait. If InitAsync is never called, or stops before setting the gate, GetAsync waits
 * until its token is cancelled.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Collections.Generic;
using Seldavex.PowerTools.Server.Agent.Background.SystemTracking;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.Models;

namespace Seldavex.PowerTools.Server.Agent.Background.ServerMonitoring
{
    internal sealed class SystemSpecsCache : ISystemSpecsCache
    {
        private readonly ISystemReader _systemReader;
        /// <summary>
        /// Opened only after _cachedValue is assigned, so any reader it releases sees the completed
        /// specs.
        /// </summary>
        private readonly ManualResetEventSlim _initGate;
        private readonly ILogger _logger;
        private SystemSpecs _cachedValue;

        public SystemSpecsCache(ISystemReader systemReader, ILogger logger)
        {
            _systemReader = Guard.AgainstNull(systemReader, nameof(systemReader));
            _logger = Guard.AgainstNull(logger, nameof(logger));

            _initGate = new ManualResetEventSlim();
        }

        [Trace]
        public Task InitAsync(CancellationToken cancel = default(CancellationToken))
        {
            return Task.Run(() =>
            {
                // Repeat calls after a successful run do no reading and leave the gate as it is.
                if (_cachedValue != null)
                {
                    return; // Already initialized
                }

                var systemSpecs = new SystemSpecs();
                systemSpecs.Cpus.AddRange(_systemReader.GetCpus());
                systemSpecs.Ram = _systemReader.GetMemoryKB();

                // Network adapters are read only on Windows; elsewhere the list stays empty, so
                // the collector logs a count of 0.
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    systemSpecs.NetworkAdapters.AddRange(_systemReader.GetNetworkAdapters());
                }

                systemSpecs.OperatingSystemFriendlyName = _systemReader.GetFriendlyName(cancel);

                systemSpecs.OperatingSystemID = Environment.OSVersion.Platform;
                systemSpecs.OperatingSystemVersion = Environment.OSVersion.Version;

                _cachedValue = systemSpecs;

                _initGate.Set();
            }, cancel);
        }

        [Trace]
        public Task<SystemSpecs> GetAsync(CancellationToken cancel = default(CancellationToken))
        {
            return Task.Run(() =>
            {
                // Throws OperationCanceledException if the token fires before the gate opens.
                _initGate.Wait(cancel);
                return _cachedValue;
            }, cancel);
        }
    }
}
