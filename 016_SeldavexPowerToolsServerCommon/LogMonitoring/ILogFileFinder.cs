using System.Collections.Generic;

namespace Seldavex.PowerTools.Server.Common.LogMonitoring
{
    /// <summary>
    /// Finds the log files of one generator.
    /// </summary>
    public interface ILogFileFinder
    {
        LogGenerator Generator { get; }

        /// <summary>
        /// The files to read, in the order to read them.
        /// </summary>
        IEnumerable<ILogSource> GetLogSources();

        /// <summary>
        /// The files present but not read.
        /// </summary>
        IEnumerable<ILogSource> GetIgnoredLogSources();
    }

    /// <summary>
    /// Splits the logs of a folder into one finder per writing process.
    /// </summary>
    public interface ILogSplitter
    {
        List<ILogFileFinder> SplitLogs(IComparer<string> fileSorter = null);
    }
}
