/*
 * Runs a shell query and splits its text output into one string per data row, with the parsing
 * chosen by the command name. Get hands the query to the command runner with a 25-second timeout,
 * then GetCommandType looks past the first four characters of the query to pick mpstat, ps, ss,
 * top, iostat or df handling. Each parser treats null output as empty, splits on any line-ending
 * style, drops blank lines and removes header lines; mpstat rows are further reduced to a CPU
 * label and its idle value. Unrecognised commands return the whole output as a single entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Server.Common.CommandLine;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace Seldavex.PowerTools.Server.Agent.Background.Performance
{
    public class LinuxPerformanceRetriever: ILinuxPerformanceRetriever
    {
        private readonly string _queryString;
        private readonly string _command;
        private readonly IExternalCommandRunner _commandRunner;
        private readonly ILogger _logger;
        /// <summary>
        /// Passed to the runner on each Get; what happens when it expires is decided by the runner.
        /// </summary>
        private readonly TimeSpan QUERY_TIMEOUT = TimeSpan.FromSeconds(25);

        /// <summary>
        /// "\r\n" comes first so it is matched as one separator before its parts; with
        /// RemoveEmptyEntries the blank pieces disappear either way.
        /// </summary>
        private string[] newLineSplitOptions = new string[] { "\r\n", "\r", "\n" };

        // Linux commands being used to get system counters
        private const string MPSTAT_COMMAND = "mpstat";
        private const string PS_COMMAND = "ps";
        private const string SS_COMMAND = "ss";
        private const string TOP_COMMAND = "top";
        private const string DISK_QUEUE_COMMAND = "iostat";
        private const string DISK_USAGE_COMMAND = "df";

        /// <summary>
        /// Runs the query through /bin/bash, so the query string carries the bash arguments, such
        /// as "-c mpstat -P ALL".
        /// </summary>
        public LinuxPerformanceRetriever(string queryString, IExternalCommandRunner commandRunner, ILogger logger): this("/bin/bash", queryString, commandRunner, logger)
        {}

            public LinuxPerformanceRetriever(string command, string queryString, IExternalCommandRunner commandRunner, ILogger logger)
        {
            _command = command;
            _queryString = queryString;
            _commandRunner = commandRunner;
            _logger = logger;
        }
            /// <summary>
        /// Run the linux query and parse its output
        /// </summary>
        /// <returns> List of strings that represent data entries</returns>
        public virtual List<string> Get()
        {
            var retrievedEntries = new List<string>();

            var result = _commandRunner.RunCommand(_command, _queryString, QUERY_TIMEOUT);
            // The command type is derived from the query text, not from the output, and only after
            // the command has already run.
            var queryCommand = GetCommandType(_queryString);

            switch (queryCommand)
            {
                case LinuxPerformanceCommandType.Mpstat:
                    return ParseMpStat(result.Output);
                case LinuxPerformanceCommandType.Ps:
                    return ParsePs(result.Output);
                case LinuxPerformanceCommandType.Ss:
                    return ParseSs(result.Output);
                case LinuxPerformanceCommandType.Top:
                    return ParseTop(result.Output);
                case LinuxPerformanceCommandType.Iostat:
                    return ParseIostat(result.Output);
                case LinuxPerformanceCommandType.Df:
                    return ParseDfStat(result.Output);
                default:
                    // Null output becomes a single empty-string entry rather than an empty list.
                    retrievedEntries.Add(result.Output ?? string.Empty);
                    return retrievedEntries;
            }
        }

        private List<string> ParseSs(string linuxContent)
        {
            linuxContent = linuxContent ?? string.Empty;
            // Drops only the first non-blank line, taken as the column header.
            return new List<string>(linuxContent.Split(newLineSplitOptions, StringSplitOptions.RemoveEmptyEntries)).Skip(1).ToList();
        }

        private List<string> ParsePs(string linuxContent)
        {
            /*A sample output when we run a command ps -eo pid,user,args
                PID USER     COMMAND
                5135 root     [kworker/u17:7-e]
                7650 root     [kworker/u17:0-e]
               33537 root     [kworker/u16:0-e]
            */
            linuxContent = linuxContent ?? string.Empty;
            // In the sample above the "PID USER COMMAND" line is removed and each process line is
            // kept unchanged.
            return new List<string>(linuxContent.Split(newLineSplitOptions, StringSplitOptions.RemoveEmptyEntries)).Skip(1).ToList();
        }

        private List<string> ParseTop(string linuxContent)
        {
            linuxContent = linuxContent ?? string.Empty;
            var linuxContentArray = new List<string>(linuxContent.Split(newLineSplitOptions, StringSplitOptions.RemoveEmptyEntries));

            // Skips the first line, then every line until one starting with "PID", then that
            // header itself, leaving the process rows; if no line starts with "PID" the result is
            // empty. The TakeWhile bound is never reached because the remaining rows are fewer
            // than the full list, so every remaining row is kept.
            return linuxContentArray.Skip(1).SkipWhile(s => !s.Trim().StartsWith("PID", StringComparison.OrdinalIgnoreCase)).
                Skip(1).TakeWhile((s, i) => i < linuxContentArray.Count).ToList();
        }

        private List<string> ParseIostat(string linuxContent)
        {
            linuxContent = linuxContent ?? string.Empty;
            // Keeps only lines with at least 12 space-separated fields, then drops the first kept
            // line as the device header. Fields are split on spaces only, so tab-separated columns
            // would count as one field.
            return new List<string>(linuxContent.Split(newLineSplitOptions, StringSplitOptions.RemoveEmptyEntries)).Where(s => s.Split(" ", StringSplitOptions.RemoveEmptyEntries).Length >= 12).Skip(1).ToList();
        }

        private List<string> ParseDfStat(string linuxContent)
        {
            linuxContent = linuxContent ?? string.Empty;
            // Drops the first line as the df column header.
            return new List<string>(linuxContent.Split(newLineSplitOptions, StringSplitOptions.RemoveEmptyEntries)).Skip(1).ToList(); ;
        }

        private List<string> ParseMpStat(string linuxContent)
        {
            linuxContent = linuxContent ?? string.Empty;
            var parsedEntries = new List<string>();

            try
            {
                //Parsing the output from command- mpstat -P ALL
                //A sample output from the command
                /*
                    Linux 4.15.0-1048-aws 	08/10/2022 	_aarch64_	(16 CPU)

                    07:53:34     CPU    %usr   %nice    %sys %iowait    %irq   %soft  %steal  %guest  %gnice   %idle
                    07:53:34     all    0.80    0.04    2.63    0.29    0.00    0.04    0.00    0.00    0.00   96.20
                    07:53:34       0    1.20    0.00    3.65    0.12    0.00    0.01    0.00    0.00    0.00   95.02
                    07:53:34       1    1.23    0.01    2.06    0.36    0.00    0.01    0.00    0.00    0.00   96.33
                    07:53:34       2    1.37    0.11    2.77    0.37    0.00    0.01    0.00    0.00    0.00   95.37
                    07:53:34       3    1.08    0.01    2.24    0.32    0.00    0.01    0.00    0.00    0.00   96.33
                    07:53:34       4    0.17    0.06    1.76    0.32    0.00    0.01    0.00    0.00    0.00   97.68
                    07:53:34       5    1.11    0.01    2.55    0.30    0.00    0.01    0.00    0.00    0.00   96.03
                    07:53:34       6    0.05    0.01    1.71    0.31    0.00    0.01    0.00    0.00    0.00   97.92
                    07:53:34       7    0.53    0.17    3.68    0.35    0.00    0.01    0.00    0.00    0.00   95.26
                    07:53:34       8    1.17    0.05    2.81    0.24    0.00    0.11    0.00    0.00    0.00   95.62
                    07:53:34       9    1.54    0.05    1.66    0.08    0.00    0.15    0.00    0.00    0.00   96.52
                    07:53:34      10    0.99    0.05    3.57    0.30    0.00    0.01    0.00    0.00    0.00   95.08
                    07:53:34      11    1.47    0.02    2.40    0.24    0.00    0.01    0.00    0.00    0.00   95.85
                    07:53:34      12    0.44    0.02    2.76    0.20    0.00    0.03    0.00    0.00    0.00   96.54
                    07:53:34      13    1.67    0.02    1.78    0.35    0.00    0.01    0.00    0.00    0.00   96.18
                    07:53:34      14    0.56    0.07    2.26    0.37    0.00    0.01    0.00    0.00    0.00   96.73
                    07:53:34      15    0.74    0.37    3.37    0.33    0.00    0.01    0.00    0.00    0.00   95.19
                                
                    Output from the command which we need to ignore is the 1st line and the header line
                    All the lines which start with time in 24 hr format for example 07:53:34 provides information about the CPUs
            */
                linuxContent = linuxContent ?? string.Empty;
                var linuxPerformanceMetrics = new List<string>();
                //The first line is discarded here, the header line in the loop below
                linuxPerformanceMetrics = new List<string>(linuxContent.Split(newLineSplitOptions, StringSplitOptions.RemoveEmptyEntries)).Skip(1).ToList();

                //In the below loop we will skip the
                //1. Header line. See the command output above for more information.
                //2. Second half of the lines read above
                for (int i = 0; i < linuxPerformanceMetrics.Count() / 2; i++)
                {
                    // Only indices below half the line count are read, and index 0 is skipped as
                    // the column header; with 10 lines after the banner, Count()/2 is 5 and
                    // indices 1 to 4 are parsed.
                    if (i != 0)
                    {
                        var whitespaceRegex = new Regex(@"\s");
                        // Splitting on single whitespace characters leaves empty strings between
                        // runs of spaces, which the Where removes.
                        var entryValues = whitespaceRegex.Split(linuxPerformanceMetrics[i]).Where(x => !string.IsNullOrEmpty(x)).ToArray();
                        //Format of metric = cpu number + utilization
                        //Different versions of mpstat printout different headers...
                        //We want to get "%idle" which is at entryValues[12] on some platforms OR entryValues[11] on others
                        // (where CPU# is [2] or [1] respectively)
                        var idleEntryIndex = entryValues.Length > 12
                            ? 12
                            : 11;
                        // For the sample row "07:53:34 all 0.80 ... 96.20" there are 12 tokens, so
                        // the index is 11 and the entry becomes "all 96.20"; with 13 tokens the
                        // index is 12 and tokens 2 and 12 are used. A row with fewer than 12
                        // tokens throws here and ends the parse through the catch below.
                        var metricStreamToRead = entryValues[idleEntryIndex - 10] + " " + entryValues[idleEntryIndex];
                        parsedEntries.Add(metricStreamToRead);
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the whole raw output; the caller still receives the rows appended before
                // the failure.
                _logger.LogError(PTEventId.SystemCpuRetrieverEntryParseError, ex, "Failed to parse MpStat entry {0}", linuxContent);
            }

            return parsedEntries;
        }

        public virtual LinuxPerformanceCommandType GetCommandType(string command)
        {
            //-c blah is constant
            var queryCommand = command.Substring(4);
            // Matching is ordinal, by prefix and in this order, after skipping the first four
            // characters, so "-c mpstat -P ALL" becomes "mpstat -P ALL" and maps to Mpstat. A
            // query shorter than four characters makes Substring throw.
            if (queryCommand.StartsWith(MPSTAT_COMMAND, StringComparison.Ordinal))
            {
                return LinuxPerformanceCommandType.Mpstat;
            }

            if (queryCommand.StartsWith(PS_COMMAND, StringComparison.Ordinal))
            {
                return LinuxPerformanceCommandType.Ps;
            }

            if (queryCommand.StartsWith(SS_COMMAND, StringComparison.Ordinal))
            {
                return LinuxPerformanceCommandType.Ss;
            }

            if (queryCommand.StartsWith(TOP_COMMAND, StringComparison.Ordinal))
            {
                return LinuxPerformanceCommandType.Top;
            }

            if (queryCommand.StartsWith(DISK_QUEUE_COMMAND, StringComparison.Ordinal))
            {
                return LinuxPerformanceCommandType.Iostat;
            }
            if (queryCommand.StartsWith(DISK_USAGE_COMMAND, StringComparison.Ordinal))
            {
                return LinuxPerformanceCommandType.Df;
            }

            // Unknown makes Get return the raw output as one entry.
            return LinuxPerformanceCommandType.Unknown;
        }
    }
}
