using Microsoft.Extensions.Logging;
using System;
using System.IO;
using Seldavex.PowerTools.Server.Agent.Configuration;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;

namespace Seldavex.PowerTools.Server.Agent.LogTracking
{
	/// <summary>
	/// Provides methods for constructing new <see cref="IFileHistorySerializer"/> instances.
	/// </summary>
	public class FileHistorySerializerFactory : IFileHistorySerializerFactory
	{
		private readonly IRmtApplicationEnvironment _ptAppEnv;
		private readonly IAgentSettings _settings;
		private readonly ILogger _log;
		private readonly IMetricsLogger _metricsLogger;

		public FileHistorySerializerFactory(IRmtApplicationEnvironment ptAppEnv, IAgentSettings settings, ILogger log, IMetricsLogger metricsLogger)
		{
			_ptAppEnv = Guard.AgainstNull(ptAppEnv, nameof(ptAppEnv));
			_settings = Guard.AgainstNull(settings, nameof(settings));
			_log = log;
			_metricsLogger = metricsLogger;
		}

		/// <summary>
		/// Creates a new <see cref="IFileHistorySerializer"/> instance for the specified worker key. 
		/// Worker keys are typically fixed hash codes of <see cref="WorkerManagerConfiguration.FilePattern"/>.
		/// </summary>
		/// <param name="key">The worker key.</param>
		/// <returns>A new <see cref="IFileHistorySerializer"/>.</returns>
		public IFileHistorySerializer Create(string key)
		{
			// Memory keeps nothing across restarts; JournaledJson writes under the log directory
			// in a tracking subfolder, one file per worker key.
			return _settings.Background.LogTracking.Serializer switch
			{
				FileHistorySerializerType.Memory => new MemoryFileHistorySerializer(),
				FileHistorySerializerType.JournaledJson => new JournaledJsonFileHistorySerializer(
					Path.Combine(
						_ptAppEnv.LogDirectory,
						$"tracking{Path.DirectorySeparatorChar}{key}.json"),
						_log,
						_metricsLogger),
				_ => throw new InvalidOperationException($"Cannot create file history serializer for type {_settings.Background.LogTracking.Serializer}."),
			};
		}
	}
}
