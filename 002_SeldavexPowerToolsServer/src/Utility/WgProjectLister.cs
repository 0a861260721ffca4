/*
 * Lists every project in the tree. Root projects come from one call; each project reporting
 * children starts an unawaited child request, and its continuation adds the children and starts
 * requests for their children in turn. A CountdownEvent counts outstanding requests and the caller
 * blocks until it reaches zero. The first failure cancels the remaining requests; failures are
 * returned instead of the project list.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using WgApi = Seldavex.PowerTools.Server.WgServer;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Utility
{
	public class WgProjectLister : IWgProjectLister
	{
		private readonly WgApi.Interfaces.IWgServerApiSiteConnection _conn;

		public WgProjectLister(WgApi.Interfaces.IWgServerApiSiteConnection wgConnection)
		{
			_conn = wgConnection ?? throw new ArgumentNullException(nameof(wgConnection));
		}

		public async Task<IResult<WgApi.Interfaces.IProject[]>> ListAllAsync(CancellationToken cancel)
		{
			var rootResult = await _conn.Projects.GetListAsync(cancel: cancel).ConfigureAwait(false);
			// A failed or empty root listing is returned as is.
			if (!rootResult.Success || rootResult.Data.IsNullOrEmpty())
				return rootResult;

			var failedTasks = new ConcurrentBag<Task<IResult<WgApi.Interfaces.IProject[]>>>();
			var allProjects = new ConcurrentBag<WgApi.Interfaces.IProject>(rootResult.Data);
			var data = rootResult.Data.Where(x => x.ChildProjectCount > 0).ToList();

			if (data.Count == 0)
			{
				return rootResult;
			}

			// Starts at the number of root projects with children; each new child request adds one
			// before it starts, and each continuation signals once in finally, so the count
			// reaches zero only after every request has finished.
			using (var countdown = new CountdownEvent(data.Count))
			using (var childCancel = CancellationTokenSource.CreateLinkedTokenSource(cancel))
			{
				void Children(int parentProjectId)
				{
					_conn.Projects.GetListAsync(parentProjectId, childCancel.Token)
						.ContinueWith(t =>
						{
							try
							{
								// Failures are recorded only before cancellation, so requests cut
								// short by the shared cancel are not reported as extra failures.
								if (!t.IsCanceled && !childCancel.IsCancellationRequested)
								{
									if (t.IsFaulted || !t.Result.Success)
									{
										failedTasks.Add(t);
										childCancel.Cancel();
									}
								}

								if (t.Result.Data != null)
								{
									foreach (var project in t.Result.Data)
									{
										allProjects.Add(project);
										if (project.ChildProjectCount > 0)
										{
											countdown.AddCount();
											Children(project.Id);
										}
									}
								}
							}
							finally
							{
								countdown.Signal();
							}
						});
				}

				foreach (var proj in data)
				{
					Children(proj.Id);
				}

				// Blocks the calling thread; cancelling the outer token makes Wait throw
				// OperationCanceledException.
				countdown.Wait(cancel);

				// Faulted tasks become results built from their exception, and other failures keep
				// their own result.
				var allResults = failedTasks.Where(x => !x.IsFaulted).Select(x => x.Result)
					.Concat(failedTasks.Where(x => x.IsFaulted).Select(x => Result<WgApi.Interfaces.IProject[]>.FromException(x.Exception)))
					.ToList();

				// Several continuations can pass the cancel check before one of them cancels, so
				// more than one failure is possible and they are combined into one aggregate
				// result.
				if (allResults.Count > 1)
				{
					return new AggregateResult<WgApi.Interfaces.IProject[]>(allResults);
				}

				return allResults.Count == 1
					? allResults[0]
					: Result<WgApi.Interfaces.IProject[]>.FromSuccessData(allProjects.ToArray());
			}
		}
	}
}
