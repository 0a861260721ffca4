/*
 * Lists every process in the server info together with its status. Processes on hosts outside the
 * worker host set are marked external without a query; each worker process gets its own status
 * request. The first failed status request ends the walk, returning the entries gathered so far
 * with that failure.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Seldavex.PowerTools.Server.Interfaces;
using WgApi = Seldavex.PowerTools.Server.WgServer;

namespace Seldavex.PowerTools.Server.Utility
{
	public sealed class WebServerInfoProcessStatusLister : IWebServerInfoProcessStatusLister
	{
		private readonly WgApi.Interfaces.IWgServerApiSiteConnection _conn;

		public WebServerInfoProcessStatusLister(WgApi.Interfaces.IWgServerApiSiteConnection wgConnection)
		{
			_conn = Guard.AgainstNull(wgConnection, nameof(wgConnection));
		}

		public async Task<IResult<IWebServerInfoProcessStatus[]>> ListAllAsync(CancellationToken cancel)
		{
			var infoResult = await _conn.Web.GetServerInfoAsync(cancel);
			// Null Data makes the ?. chain null, which is not false, so null info, a null process
			// list and an empty one all return an empty array with the info result's status.
			if (!infoResult.Success || infoResult.Data?.Processes.IsNullOrEmpty() != false)
				return new WgApi.WebApiResult<IWebServerInfoProcessStatus[]>(infoResult, Array.Empty<IWebServerInfoProcessStatus>());

			var workerHosts = new HashSet<string>(infoResult.Data.WorkerHosts);
			var results = new List<IWebServerInfoProcessStatus>(infoResult.Data.Processes.Length);
			foreach (var proc in infoResult.Data.Processes)
			{
				if (!workerHosts.Contains(proc.Host))
				{
					results.Add(WebServerInfoProcessStatus.ForExternal(proc));
					continue;
				}

				var statResult = await _conn.Web.GetWorkerProcessStatusAsync(proc, cancel);
				// Status data is kept even when the request reports failure, so the failing
				// process can still appear in the partial list.
				if (statResult.Data != null)
				{
					results.Add(WebServerInfoProcessStatus.ForWorkerStatus(proc, statResult.Data.Status));
				}

				if (!statResult.Success)
				{
					return CopyResult(statResult);
				}
			}

			return CopyResult(infoResult);

			// Captures results, so each return copies the entries gathered up to that point.
			IResult<IWebServerInfoProcessStatus[]> CopyResult(IResult copyResult)
			{
				return new WgApi.WebApiResult<IWebServerInfoProcessStatus[]>(copyResult, results.ToArray());
			}
		}
	}
}
