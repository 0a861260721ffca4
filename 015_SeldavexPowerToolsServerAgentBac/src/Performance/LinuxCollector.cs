using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.CommandLine;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
	public abstract class LinuxCollector<T> : PerformanceCollector<T>
	{
		protected readonly string _query;
		protected readonly ILinuxPerformanceRetrieverFactory _linuxObjectSearcherFactory;
		protected ILogger _logger;

		public LinuxCollector(IPerformanceProcessor<T> processor,
			ILinuxPerformanceRetrieverFactory linuxObjectSearcherFactory,
			IClock clock,
			ILogger logger,
			Common.Diagnostics.IMetricsLogger metricsLogger, string query)
			: base(processor, clock, logger, metricsLogger)
		{
			_query = Guard.AgainstNull(query, nameof(query));
			_linuxObjectSearcherFactory = linuxObjectSearcherFactory;
			_logger = logger;
		}

		/// <summary>
		/// The final true argument is passed through to LinuxPerformanceQuery unchanged.
		/// </summary>
		protected override IPerformanceQuery<T> CreateQuery(ILogger logger) => new LinuxPerformanceQuery<T>(_query, ParseLinuxResult, _linuxObjectSearcherFactory, logger, true);

		/// <summary>
		/// Override to parse a computer system performance output into a specific class to deserialize the results from bash
		/// </summary>
		/// <param name="result"></param>
		/// <returns></returns>
		protected abstract T ParseLinuxResult(string result);
	}
}
