/*
 * Immutable record of one web server process: host, port, preferred flag and type copied from the
 * process, plus a status and a flag saying whether the host is external. The two factory methods
 * are the only way to build one; the first marks the process external, the second records a status
 * for a worker.
 */
using System;
using Seldavex.PowerTools.Server.Interfaces;
using WgApi = Seldavex.PowerTools.Server.WgServer;

namespace Seldavex.PowerTools.Server.Utility
{
	public sealed class WebServerInfoProcessStatus : IWebServerInfoProcessStatus
	{
		private WebServerInfoProcessStatus(WgApi.Interfaces.IWebServerInfoProcess proc, WgApi.Interfaces.ProcessStatus status, bool external)
		{
			Guard.AgainstNull(proc, nameof(proc));

			Host = proc.Host;
			Port = proc.Port;
			Preferred = proc.Preferred;
			Type = proc.Type;
			Status = status;
			External = external;
		}

		public static WebServerInfoProcessStatus ForExternal(WgApi.Interfaces.IWebServerInfoProcess proc)
		{
			// External processes get Unknown, since no status is queried for them.
			return new WebServerInfoProcessStatus(proc, WgApi.Interfaces.ProcessStatus.Unknown, true);
		}

		public static WebServerInfoProcessStatus ForWorkerStatus(WgApi.Interfaces.IWebServerInfoProcess proc, WgApi.Interfaces.ProcessStatus status)
		{
			return new WebServerInfoProcessStatus(proc, status, false);
		}

		public string Host { get; }
		public int Port { get; }
		public bool Preferred { get; }
		public string Type { get; }
		public WgApi.Interfaces.ProcessStatus Status { get; }
		public bool External { get; }
	}
}
