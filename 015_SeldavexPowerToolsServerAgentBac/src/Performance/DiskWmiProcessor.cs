using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
	internal abstract class DiskWmiProcessor<TSnapshot> : WmiProcessor<TSnapshot>
	{
		protected string DeviceFilter { get; }

		public DiskWmiProcessor(ITableauAgentEnvironment agentEnvironment, IPerformanceLogSink perfLog, ILogger log)
			: base(perfLog, log)
		{
			// The filter is resolved once at construction; on Linux this runs df and lsblk shell
			// commands.
			DeviceFilter = agentEnvironment.GetSeldavexInstallDisk(log);
		}

		/// <summary>
		/// True if the deviceName matches the running machines's tab device. Will do a case insensitive match by default.
		/// </summary>
		/// <param name="deviceName"></param>
		/// <returns></returns>
		protected bool DeviceNameMatches(string deviceName)
		{
			if (deviceName == null)
			{
				return false;
			}

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				// Windows and Linux will need to be parsed slightly differently

				// For some reason Linux will not do the InStr() or CONTAINS() method, but will do REGEXP.
				var regex = new Regex(".*" + deviceName + ".*");
				return regex.IsMatch(DeviceFilter);
			}

			// Windows: if the filter is contained in the name then return true
			return deviceName.Contains(DeviceFilter, StringComparison.OrdinalIgnoreCase);
		}
	}
}
