using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Seldavex.PowerTools.Server.Common.CommandLine;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
	internal static class ISeldavexAgentEnvironmentExtensions
	{
		private static readonly TimeSpan QUERY_TIMEOUT = new TimeSpan(0, 0, 25);
		private static string[] newLineSplitOptions = new[] { "\r\n", "\r", "\n" };

		/// <summary>
		/// Gets the drive of the Seldavex installation directory
		/// </summary>
		/// <param name="env"></param>
		/// <returns></returns>
		public static string GetSeldavexInstallDisk(this ITableauAgentEnvironment env, ILogger log, IExternalCommandRunner cmdRunner = null)
		{
			string device;

			if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
			{
				// Data Directories do not have to be located on / but Guaranteed to be on whatever is the backing filesystem for that location
				// Data Directory will always be linked to a mounted partition. Since Linux can mount many different ways we need to make sure we get the proper device name (important for volumes)
				if (cmdRunner == null)
				{
					cmdRunner = new ExternalCommandRunner(log);
				}
				// The path is single-quoted for bash so spaces and quotes in it stay one df
				// argument.
				var dfArgument = $"-c \"df {QuoteForShell(env.TableauServer.DataDirectory)}\"";
				// Use output from this command to get filesystem the data is located on (e.g. /dev/sdb1)
				string output = cmdRunner.RunCommand("/bin/bash", dfArgument, QUERY_TIMEOUT).Output;
				string filesystem = ParseFilesystemFromDfOutput(output);

				// All Seldavex Server device locations will be highlevel devices or mapped filesystem devices and not partition devices (sda, vg_data)
				// lsblk in conjunction with the output from df gives us back the device we need to report against
				// Mount this command with KNAME to find our matching device at the highest level
				var lsblkArgument = $"-c \"lsblk -n --list --output KNAME,NAME\"";

				output = cmdRunner.RunCommand("/bin/bash", lsblkArgument, QUERY_TIMEOUT).Output;

				// Returns the KNAME whose NAME equals the last segment of the df filesystem, e.g.
				// /dev/mapper/vg_data gives vg_data.
				return ParseDeviceFromLsblkCommand(filesystem, output, log);
			}

			if (!string.IsNullOrEmpty(env?.TableauServer?.InstallDirectory))
			{
				// Windows
				// Grab the first character, which is the drive letter
				device = env.TableauServer.InstallDirectory[0].ToString();
			}
			else
			{
				device = "C";
				log.LogWarning($"Seldavex install drive not found. Defaulting to {device} drive.");
			}

			device ??= "";
			return device;
		}

		private static string QuoteForShell(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return value;
			}

			// A single quote is written as '\'' to close, escape and reopen the quoting; double
			// quotes are escaped because the whole command sits inside -c "...".
			return "'" + value.Replace("'", "'\\''").Replace("\"", "\\\"") + "'";
		}

		internal static string ParseDeviceFromLsblkCommand(string filesystem, string output, ILogger log)
		{
			if (output.IsNullOrEmpty())
			{
				throw new InvalidOperationException("Unable to parse device. No output returned");
			}

			// Device mappings will have "/dev/mapper/xxxxx". We only want the trailing part of the filesystem match to the KNAME column
			var filesystemSuffix = filesystem.Contains('/', StringComparison.Ordinal)
				? filesystem.Split('/').Last()
				: filesystem;

			// Split the output up per line as it is returned by the Bash command. \r\n for some reason does not always work. Could be due to jenkins machine
			// Build up tuple results of all the name/device returned from lsblk
			var nameDeviceTuples = output.Split(newLineSplitOptions, StringSplitOptions.None)
				.Select(line => line.Contains(" ", StringComparison.Ordinal) ? (line.Split(" ")[0], line.Split(" ",StringSplitOptions.RemoveEmptyEntries)[1]) : ("", ""));

			// Return the first tuple that matches the filesystem name (e.g. vg_data) to the KNAME (e.g. sdb1)
			var tupleResult = nameDeviceTuples.FirstOrDefault(x => x.Item2.Trim() == filesystemSuffix.Trim());
			// FirstOrDefault yields (null, null) when nothing matches; the raw filesystem is then
			// returned as the device.
			if (tupleResult == (null, null))
			{
				log.LogWarning($"Failed to match Seldavex Server Data Directory filesystem ({filesystem}) to a device.");
				log.LogWarning("Output was: " + output);
				return filesystem;
			}

			return tupleResult.Item1; // device name
		}

		internal static string ParseFilesystemFromDfOutput(string output)
		{
			if (output.IsNullOrEmpty())
			{
				throw new InvalidOperationException("Unable to parse filesystem from data directory. No output returned");
			}

			// We are expecting output like below:
			// Filesystem     1K-blocks    Used Available Use% Mounted on
			// /dev/sdb1     1057204656 5964736   1003255560   1% / data // sdb1 is the device
			// We want the first row, first column
			var lines = output.Split(newLineSplitOptions, StringSplitOptions.None);

			// Line 0 is the df header; the first data row holds the filesystem, e.g. /dev/sdb1.
			if (lines.Length >= 2) // header and results
			{
				var firstRow = lines[1];
				var columns = firstRow.Split(" ", StringSplitOptions.RemoveEmptyEntries);
				if (columns.Length >= 1) // columns resulting from a split. 
				{
					return columns[0]; // first column
				}
			}

			throw new InvalidOperationException("Unable to parse filesystem from data directory. Output was not in an expected format: " + output);
		}
	}
}
