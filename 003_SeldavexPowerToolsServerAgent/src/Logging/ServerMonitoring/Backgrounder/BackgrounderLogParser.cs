/*
 * Turns Backgrounder log entries into job start, finish, status and error messages. The
 * constructor picks the start and error regexes by product version. ParseMessage joins one entry's
 * lines and reads the shared timestamp, context info, level and text through MessageRegex and
 * CommonValues. It then tries the start, finish, status and error patterns in that order and
 * handles only the first that fits. The open start message and the last error carry over between
 * calls, so entries from one log must be fed in log order.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.Messaging.ServerMonitoring;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Versioning;
using Seldavex.PowerTools;
using Seldavex.PowerTools.Globalization;
using System.Runtime.CompilerServices;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Backgrounder
{
    public class BackgrounderLogParser : ILogParser<BackgroundJobLogMessage>
    {
        /// <summary>
        /// Matches only the prefix every entry starts with: a date, a time with milliseconds, one
        /// more non-space token, then a space and an opening parenthesis.
        /// </summary>
        internal static readonly Regex StartMessageRegex = new Regex(
            @"^(?<DATE>\d{4}-\d{1,2}-\d{1,2} \d{2}:\d{2}:\d{2}.\d{3} \S+) \(",
            RegexOptions.Compiled);

        /// <summary>
        /// Splits a whole entry into DATE, the parenthesised INFO context, PROCESS, LEVEL and MSG;
        /// Singleline lets MSG run across the joined lines, so it holds any continuation lines.
        /// </summary>
        internal static readonly Regex MessageRegex = new Regex(
            @"^(?<DATE>\d{4}-\d{1,2}-\d{1,2} \d{2}:\d{2}:\d{2}.\d{3} \S+) \((?<INFO>.*)\) (?<PROCESS>[\w\-:]*) ?"
            + @" [\w|:]* (?<LEVEL>\w+) +(?<MSG>.+)$",
            RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Requires at least six commas; with exactly seven fields, the fifth (digits or empty)
        /// becomes ID, the sixth TYPE and the seventh REQUEST_ID.
        /// </summary>
        internal static readonly Regex InfoRegex = new Regex(
            @"(.*),(.*),(.*),(.*),(?<ID>\d*),(?<TYPE>[\w_:]*),(?<REQUEST_ID>[\d\w-]*)(,.*)*",
            RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Cheap test for a pre-2020.1 start entry; the full JobStartRegex runs only after this
        /// matches.
        /// </summary>
        internal static readonly Regex JobStartPatternRegex = new Regex(
            @"Running job of type [\w_:]+;",
            RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Pre-2020.1 start: job type, a numeric timeout or the text no timeout, priority, an id of
        /// digits or the word null, then the rest as ARGS. INFO is taken lazily, so it ends at the
        /// earliest closing parenthesis that lets the rest match.
        /// </summary>
        internal static readonly Regex JobStartRegex = new Regex(
            @"(?<INFO>\(.+?\)).+Running job of type (?<TYPE>[\w_:]+);"
            + @" ((timeout: (?<TIMEOUT>[\d]+))|(?<TIMEOUT>no timeout)); priority: (?<PRIORITY>\d+);"
            + @" id: ((?<ID>\d+)|(?<ID>null));\s*args: (?<ARGS>.*)$",
            RegexOptions.Compiled | RegexOptions.Singleline);

        internal static readonly Regex JobStartPatternRegex_2020_1 = new Regex(
            @"activity=backgrounder-job-start",
            RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// 2020.1 key=value start. ARGS may sit inside brackets, optionally quoted, which stay out
        /// of the group, or be the word null; site_id is optional, and timeout is digits or a
        /// quoted no timeout at the very end.
        /// </summary>
        internal static readonly Regex JobStartRegex_2020_1 = new Regex(
            @"(?<INFO>\(.+?\)).+ activity=backgrounder-job-start job_id=((?<ID>\d+)|(?<ID>null))"
            + @" job_type=(?<TYPE>[\w_:]+) request_id=(?<REQUEST_ID>[\d\w-]+)"
            + @" args=((""?\[(?<ARGS>.*)\]""?)|(?<ARGS>null)) site=((?<SITE>.*?)|(?<SITE>null))"
            + @" (site_id=((?<SITE_ID>\d+)|(?<SITE_ID>null))\s)?timeout=((?<TIMEOUT>\d+)|("""
            + @"(?<TIMEOUT>no timeout)""))$",
            RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// 2021.3 form: same fields up to args, then anything is skipped lazily before the trailing
        /// timeout, so site fields are not parsed here; the site id is read separately through
        /// SiteIdRegex.
        /// </summary>
        internal static readonly Regex JobStartRegex_2021_3 = new Regex(
            @"(?<INFO>\(.+?\)).+ activity=backgrounder-job-start job_id=((?<ID>\d+)|(?<ID>null))"
            + @" job_type=(?<TYPE>[\w_:]+) request_id=(?<REQUEST_ID>[\d\w-]+)"
            + @" args=((""?\[(?<ARGS>.*)\]""?)|(?<ARGS>null))"
            + @"(.*?)timeout=((?<TIMEOUT>\d+)|("""
            + @"(?<TIMEOUT>no timeout)""))$",
            RegexOptions.Compiled | RegexOptions.Singleline);

        internal static readonly Regex JobFinishPatternRegex = new Regex(
            @"Job finished: \w+;",
            RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Finish: STATUS, NAME, TYPE, an optional id part (i: is accepted as well as id:),
        /// optional notes, then total and run time with a unit; total time may be negative.
        /// </summary>
        internal static readonly Regex JobFinishRegex = new Regex(
            @"(?<INFO>\(.+?\)).+Job finished: (?<STATUS>\w+); name: (?<NAME>\w[\w.\-/, \(\)]*);"
            + @" type (?<TYPE>[\w_:]+);\s*(?:id?:\s*(?<ID>\d+);)?( notes: (?<NOTES>[\w ]*);)?"
            + @" total time: (?<TOTAL_TIME>-?\d+ \w+); run time: (?<RUN_TIME>\d+ \w+)$",
            RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Allows at most one whitespace character between background and job, while JobErrorRegex
        /// accepts any run of whitespace there.
        /// </summary>
        internal static readonly Regex JobErrorPatternRegex = new Regex(
            @"Error executing background(\s?)job:",
            RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Pre-2020.1 error: the job type ends the first line, and everything after the first line
        /// break, over all later lines, becomes ERROR.
        /// </summary>
        internal static readonly Regex JobErrorRegex = new Regex(
            @"(?<INFO>\(.+?\)).+Error executing background(\s*)job: (?<TYPE>[\w_:]+)\r?\n(?<ERROR>.*)$",
            RegexOptions.Compiled | RegexOptions.Singleline);

        internal static readonly Regex JobErrorPatternRegex_2020_1 = new Regex(
            @"activity=backgrounder-job-error",
            RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// 2020.1 error: after the key=value header, the greedy .* reaches the last has_error_info
        /// followed by a line break, and all text after that break is ERROR.
        /// </summary>
        internal static readonly Regex JobErrorRegex_2020_1 = new Regex(
            @"(?<INFO>\(.+?\)).+ activity=backgrounder-job-error job_id=((?<ID>\d+)|(?<ID>null))"
            + @" job_type=(?<TYPE>[\w_:]+) request_id=(?<REQUEST_ID>[\d\w-]+)"
            + @" args=((""?\[(?<ARGS>.*)\]""?)|(?<ARGS>null)) site=((?<SITE>.*?)|(?<SITE>null))"
            + @" (site_id=((?<SITE_ID>\d+)|(?<SITE_ID>null)))?.*has_error_info.*?\r?\n(?<ERROR>.*)",
            RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// 2021.3 form: like 2020.1, but anything between args and has_error_info is skipped
        /// without reading site fields.
        /// </summary>
        internal static readonly Regex JobErrorRegex_2021_3 = new Regex(
            @"(?<INFO>\(.+?\)).+ activity=backgrounder-job-error job_id=((?<ID>\d+)|(?<ID>null))"
            + @" job_type=(?<TYPE>[\w_:]+) request_id=(?<REQUEST_ID>[\d\w-]+)"
            + @" args=((""?\[(?<ARGS>.*)\]""?)|(?<ARGS>null))"
            + @"(.*?)has_error_info.*?\r?\n(?<ERROR>.*)",
            RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Finds site_id anywhere in the raw entry; used only for extract refresh starts, whichever
        /// start regex matched.
        /// </summary>
        internal static readonly Regex SiteIdRegex = new Regex(
            @" site_id=(?<SITE_ID>\d+)",
            RegexOptions.Compiled | RegexOptions.Singleline);

        /// <summary>
        /// Tested against the MSG group, not the raw entry; everything after the logger name and
        /// dash is an ampersand-separated list of key=value pairs.
        /// </summary>
        internal static readonly Regex JobStatusRegex_2020_1 = new Regex(
            @"^com.tableausoftware.domain.backgroundjobs.BackgroundJobStatusLogger - (?<KEYVALUES>.*)$",
            RegexOptions.Compiled | RegexOptions.Singleline);

        internal readonly IBackgroundJobArgumentsParser ArgumentsParser = new BackgroundJobArgumentsParser();
        private readonly ILogger _logger;
        private readonly TableauProductVersion _tableauProductVersion;
        private readonly Guid _agentKey;

        /// <summary>
        /// Job still considered running: set by a start, read by the next start to close it and by
        /// finish and error parsing as an id fallback, cleared by finish and error entries.
        /// </summary>
        private BackgroundJobStartLogMessage _lastStartMessage;
        /// <summary>
        /// Kept so the finish that follows an error for the same job id is not emitted as a second
        /// record.
        /// </summary>
        private BackgroundJobFinishLogMessage _lastErrorMessage;
        /// <summary>
        /// These four default to the pre-2020.1 formats; finish has no versioned variant, so it is
        /// not among them.
        /// </summary>
        private readonly Regex _jobStartPatternRegex = JobStartPatternRegex;
        private readonly Regex _jobStartRegex = JobStartRegex;
        private readonly Regex _jobErrorPatternRegex = JobErrorPatternRegex;
        private readonly Regex _jobErrorRegex = JobErrorRegex;

        public BackgrounderLogParser(Guid agentKey, ILogger logger, TableauProductVersion tableauProductVersion)
        {
            _agentKey = agentKey;
            _logger = logger;

            _tableauProductVersion = tableauProductVersion;
            // For 2021.3 and later both blocks run: the pattern regexes keep their 2020.1 values
            // and only the full start and error regexes are replaced, e.g.
            // JobStartPatternRegex_2020_1 paired with JobStartRegex_2021_3.
            if (_tableauProductVersion >= TableauProductVersion.v2020_1)
            {
                _jobStartPatternRegex = BackgrounderLogParser.JobStartPatternRegex_2020_1;
                _jobStartRegex = BackgrounderLogParser.JobStartRegex_2020_1;
                _jobErrorPatternRegex = BackgrounderLogParser.JobErrorPatternRegex_2020_1;
                _jobErrorRegex = BackgrounderLogParser.JobErrorRegex_2020_1;
            }
            if (_tableauProductVersion >= TableauProductVersion.v2021_3)
            {
                _jobStartRegex = BackgrounderLogParser.JobStartRegex_2021_3;
                _jobErrorRegex = BackgrounderLogParser.JobErrorRegex_2021_3;
            }
        }

        /// <inheritdoc />
        public bool IsStartOfMessage(string line)
        {
            // Any line lacking the timestamp prefix and opening parenthesis, such as a
            // continuation line, returns false.
            return StartMessageRegex.IsMatch(line);
        }
        /// <inheritdoc />
        public DateTime? TryParseTimestampUtc(string line, ILogSource logSource)
        {
            // Only the prefix is checked, so a line whose remainder is malformed still yields a
            // timestamp.
            var commonMatch = StartMessageRegex.Match(line);
            if (!commonMatch.Success) return null;
            var timestampUtc = ParseTimestamp(commonMatch);
            // A DATE text that DateTimeOffset.Parse rejects throws instead of giving null; only a
            // result equal to default(DateTime) is turned into null.
            if (timestampUtc == default) return null;
            return timestampUtc;
        }
        /// <inheritdoc />
        [Trace]
        public ImmutableArray<BackgroundJobLogMessage> ParseMessage(IList<string> lines, ILogSource logSource)
        {
            Guard.AgainstNull(lines, nameof(lines));
            if (logSource.TableauProcessIndex != logSource.TableauProcessIndex)
            {
                throw new InvalidOperationException($"{nameof(logSource)}.{nameof(logSource.TableauProcessIndex)} ({logSource.TableauProcessIndex}) != {nameof(logSource)}.{nameof(logSource.TableauProcessIndex)} ({logSource.TableauProcessIndex})");
            }
            // An empty list returns an empty array and leaves the stored start and error state
            // untouched.
            if (lines.IsNullOrEmpty()) return ImmutableArray<BackgroundJobLogMessage>.Empty;
            
            // Rejoining with the platform newline fits the \r?\n the error regexes expect between
            // header and error text; TrimEnd keeps trailing blank lines out of MSG and ERROR.
            var raw = string.Join(Environment.NewLine, lines).TrimEnd();
            _logger.LogDebug("Starting ParseMessage: {raw} \n _lastStartMessage: {lastStartMessage} \n _lastErrorMessage: {lastErrorMessage}", raw, _lastStartMessage?.Message, _lastErrorMessage?.Message);
            // preliminary check for processing
            if (!StartMessageRegex.IsMatch(raw))
            {
                _logger.LogDebug("Raw message does not match StartMessageRegex, returning empty");
                return ImmutableArray<BackgroundJobLogMessage>.Empty;
            }

            // Only the first line must carry the prefix; an entry that fails here also returns
            // nothing and changes no state.
            var commonMatch = MessageRegex.Match(raw);
            if (!commonMatch.Success)
            {
                _logger.LogDebug("Raw message does not match MessageRegex, returning empty");
                return ImmutableArray<BackgroundJobLogMessage>.Empty;
            }

            // Also the end time given to any finish synthesized for an unfinished start below.
            var timestampUtc = ParseTimestamp(commonMatch);
            _logger.LogDebug("Parsed timestamp as {timestamp}", timestampUtc);
            var messages = ImmutableArray.CreateBuilder<BackgroundJobLogMessage>(4);
            // Only the first kind whose pattern matches is handled. If a pattern matches but its
            // full regex fails, only a warning is logged and the stored state stays as it was.
            if (_jobStartPatternRegex.IsMatch(raw))
            {
                _logger.LogDebug("Matched _jobStartPatternRegex");
                var jobStartMatch = _jobStartRegex.Match(raw);
                if (jobStartMatch.Success)
                {
                    _logger.LogDebug("Matched jobStartMatch");
                    // special case if we have received a start message before receiving the finish for the last one
                    var jobStartMessage = ParseJobStartMessage(raw, jobStartMatch, commonMatch, logSource);
                    // Example: job 5 starts at 10:00 and job 6 at 10:05 with no finish for 5
                    // between; this returns a finish for 5 stamped 10:05, then the start for 6.
                    if (_lastStartMessage != null)
                    {
                        _logger.LogDebug("StartMessage received before receiving end message from previous log");
                        // A newer open start gets no synthesized finish, only this warning, yet is
                        // still replaced below.
                        if (_lastStartMessage.TimestampUtc > timestampUtc)
                        {
                            // I'm guessing this should never really happen, but if it does it'll be good for
                            // troubleshooting. Maybe this is the result of major changes in the log file?
                            _logger.LogWarning($"A {nameof(BackgroundJobStartLogMessage)} was found that is later than the current timestamp.{Environment.NewLine}Start message: {_lastStartMessage.Raw}{Environment.NewLine}Current message: {raw}");
                        }
                        else
                        {
                            _logger.LogDebug("The last startMessage did not finish. Creating FinishMessage for {jobId} at {timestamp}. Current id {currentJobId}",
                                                _lastStartMessage.ContextJobId,
                                                timestampUtc,
                                                jobStartMessage?.ContextJobId);
                            // finish the last one
                            BackgroundJobFinishLogMessage finishMessage = _lastStartMessage.CreateFinishMessage(timestampUtc);
                            messages.Add(finishMessage);
                        }
                    }
                    if (jobStartMessage != null)
                    {
                        // finally add our start message
                        messages.Add(jobStartMessage);
                    }

                    // Replaced whether or not a finish was created for the previous start;
                    // _lastErrorMessage is left as it is.
                    _lastStartMessage = jobStartMessage;
                }
                else
                {
                    _logger.LogWarning("Backgrounder job start detected but could not be parsed: {raw}", raw);
                }
            }
            else if (JobFinishPatternRegex.IsMatch(raw))
            {
                _logger.LogDebug("JobFinishPatternRegex matched");
                var jobFinishMatch = JobFinishRegex.Match(raw);
                if (jobFinishMatch.Success)
                {
                    _logger.LogDebug("jobFinishMatch matched");
                    var jobFinishMessage = ParseJobFinishMessage(raw, jobFinishMatch, commonMatch, logSource);
                    // When we run across an error before a finish in 2020.1, we should not add a finish
                    // to the messages or _lastStartMessage - the finish messages are issued by an end job
                    // function in a finally {} so both an error and a finish are issued -
                    // we are ignoring the finish in favor of the error
                    // If we don't do this, we end up writing two records for the same job, as well as
                    // the last job never completing.
                    if (_lastErrorMessage == null || _lastErrorMessage.ContextJobId != jobFinishMessage.ContextJobId)
                    {
                        messages.Add(jobFinishMessage);
                    }
                    // Both are cleared even when the finish was suppressed, so one error
                    // suppresses at most one finish. The clearing comes after
                    // ParseJobFinishMessage, which reads the open start's id.
                    _lastStartMessage = null;
                    _lastErrorMessage = null;
                }
                else
                {
                    _logger.LogWarning("Backgrounder job finish detected but could not be parsed: {raw}", raw);
                }
            }
            else if (TryMatch(JobStatusRegex_2020_1, commonMatch.Groups["MSG"].Value, out var jobStatusMatch))
            {
                // Status entries are emitted as they come and change neither the open start nor
                // the last error.
                _logger.LogDebug("JobStatusRegex_2020_1 matched");
                var jobStatusMessage = ParseJobStatusMessage(raw, jobStatusMatch, commonMatch, logSource);
                messages.Add(jobStatusMessage);
            }
            // if it's an error message, we clear the last start message, so we don't try to finish it
            else if (_jobErrorPatternRegex.IsMatch(raw))
            {
                _logger.LogDebug("_jobErrorPatternRegex matched");
                // An error is emitted as a finish message marked unsuccessful.
                var jobErrorMatch = _jobErrorRegex.Match(raw);
                if (jobErrorMatch.Success)
                {
                    _logger.LogDebug("jobErrorMatch matched");
                    var jobErrorMessage = ParseJobErrorMessage(raw, jobErrorMatch, commonMatch, logSource);
                    messages.Add(jobErrorMessage);
                    // A following finish with this job id will be dropped instead of emitted.
                    _lastErrorMessage = jobErrorMessage;
                    _lastStartMessage = null;
                }
                else
                {
                    _logger.LogWarning("Backgrounder job error detected but could not be parsed: {raw}", raw);
                }
            }

            // Skips the scan entirely when warnings would be discarded.
            if (_logger.IsEnabled(LogLevel.Warning))
            {
                // warn about unexpected job types
                foreach (var message in messages.Where(x => x.ContextJobType == TableauBackgroundJobType.None))
                {
                    // Only type text that maps to no known job type is reported; a message with no
                    // type text stays silent.
                    if (!string.IsNullOrEmpty(message.ContextJobTypeString))
                    {
                        _logger.LogWarning(PTEventId.AgentParsedUnknownBackgrounderJobType, "Parsed a backgrounder log message with an unrecognized job type. {@ParsedMessage}", message);
                    }
                }
            }

            _logger.LogDebug("Nothing left to do. Returning.");
            return messages.ToImmutableArray();
        }

        /// <summary>
        /// Lets a regex test bind its match inline within the else-if chain.
        /// </summary>
        private bool TryMatch(Regex regex, string input, out Match match)
        {
            match = regex.Match(input);
            return match.Success;
        }

        /// <summary>
        /// Extract refresh and subscription extract refresh starts get the extract subtype so they
        /// also carry parsed extract arguments.
        /// </summary>
        private BackgroundJobStartLogMessage ParseJobStartMessage(string raw, Match match, Match commonMatch,
            ILogSource logSource)
        {
            var common = new CommonValues(raw, commonMatch, _tableauProductVersion);
            // The resolved type string is compared with the enum values' string forms before the
            // message is created.
            var jobType = ParseContextJobTypeFromMessageInfo(match, common);
            var message =
                jobType == TableauBackgroundJobType.ExtractRefresh.GetSeldavexValue() ||
                jobType == TableauBackgroundJobType.SubscriptionExtractRefresh.GetSeldavexValue()
                    ? SetCommonValues(new ExtractRefreshJobStartLogMessage(_agentKey, logSource, common.ContextJobLuid),
                        common)
                    : SetCommonValues(new BackgroundJobStartLogMessage(_agentKey, logSource, common.ContextJobLuid),
                        common);
            // Overwrites the context type that SetCommonValues copied, so a type resolved from
            // INFO or TYPE takes effect.
            message.ContextJobTypeString = jobType;
            // The id from the context info wins. The ID group from the message is the fallback,
            // and the literal "null" gives -1.
            message.ContextJobId = common.ContextJobId ??
                                   GetGroupValueOrDefault(match, "ID", x => int.TryParse(x, NumberStyles.Integer, PTCulture.Default, out var startId) ? startId : -1, -1);
            // Only the pre-2020.1 start regex has a PRIORITY group; in later formats priority
            // stays -1.
            message.Priority = GetGroupValueOrDefault(match, "PRIORITY", x => int.Parse(x, PTCulture.Default), -1);
            message.Arguments = GetGroupValueOrDefault(match, "ARGS");
            if (message is ExtractRefreshJobStartLogMessage extractMessage)
            {
                var siteIdMatch = SiteIdRegex.Match(raw);
                // A failed SiteIdRegex match leaves SITE_ID unsuccessful, so the site id falls
                // back to 0.
                var siteId = GetGroupValueOrDefault(siteIdMatch, "SITE_ID", x => int.Parse(x, PTCulture.Default), 0);
                extractMessage.ExtractRefreshArguments = ArgumentsParser.Parse(extractMessage.Arguments, siteId);
            }

            return message;
        }

        /// <summary>
        /// Order of resolution: a field of the job regex's INFO that contains a colon, then the
        /// context info type, then the job regex's TYPE group.
        /// </summary>
        private string ParseContextJobTypeFromMessageInfo(Match match, CommonValues common)
        {
            // check for Job Parent Type based on new format of the LLD messages in 2022.1. Parent job type is appended
            // to the end of the "Info" group. Use that value in this method instead of seaching for the type in the correct location
            var tableauInfo = GetGroupValueOrDefault(match, "INFO")?.TrimStart(':');
            if (tableauInfo != null)
            {
                // if the parent jobtype is appended to the end, we search the info for a string that has
                // a ':' which would only exist in the new jobParentType values, in the older format
                // of tableau server logs, we just return the standard job type from the info string
                var tableauInfoParent = tableauInfo.Split(',').LastOrDefault(x => x.Contains(':'));
                // Example: INFO (a,b,c,d,7,,r1,Parent:Child) splits into eight pieces; the last
                // with a colon is Parent:Child) and the trim below gives Parent:Child. Any field
                // with a colon qualifies, including a type written with a leading colon.
                var tableauJobType = tableauInfoParent ?? common.ContextJobType ?? GetGroupValueOrDefault(match, "TYPE");

                return tableauJobType?.Trim(':').Trim(')');
            }

            // Regexes without an INFO group, such as the status regex, fall through to here.
            return common.ContextJobType ?? GetGroupValueOrDefault(match, "TYPE");
        }

        private TableauBackgroundJobType ParseStatusJobTypeFromTableauEnumItemName(string tableauEnumItemName)
        {
            // Case is ignored, and Enum.TryParse also accepts a numeric string; anything else maps
            // to None.
            var parsed = Enum.TryParse(typeof(TableauBackgroundJobType), tableauEnumItemName, true, out var parsedType);
            return parsed ? (TableauBackgroundJobType) parsedType : TableauBackgroundJobType.None;
        }

        private BackgroundJobStatusLogMessage ParseJobStatusMessage(string raw, Match match, Match commonMatch,
            ILogSource logSource)
        {
            // create named temp function (to avoid the static wrapper call)
            bool ParseBoolean(string value) => StringComparer.OrdinalIgnoreCase.Equals("true", value);
            // The literal null in any case becomes a real null; other text, even empty, is kept.
            string MapNullStringToNull(string value) => StringComparer.OrdinalIgnoreCase.Equals("null", value) ? null : value;
            var common = new CommonValues(raw, commonMatch, _tableauProductVersion);
            var message = SetCommonValues(new BackgroundJobStatusLogMessage(_agentKey, logSource, common.ContextJobLuid), common);
            message.ContextJobId = common.ContextJobId;
            // The status regex has no INFO or TYPE group, so the type comes from the context info
            // alone and may be null.
            message.ContextJobTypeString = ParseContextJobTypeFromMessageInfo(match, common);
            var keyValues = match.Groups["KEYVALUES"].Value;
            var comparer = StringComparer.OrdinalIgnoreCase;
            // Each pair splits at its first equals sign only, so a value may contain '='. Example:
            // jobId=12&siteId=3&latencyInMs=250&succeeded=TRUE gives StatusJobId 12, SiteId 3, a
            // 250 ms Latency and Succeeded true.
            foreach(var keyValue in keyValues
                .Split('&', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split('=', 2) is var kvp
                                ? new KeyValuePair<string, string>(kvp[0], kvp[1])
                                : throw new InvalidOperationException()))
            {
                // Keys match case-insensitively. A numeric value that fails to parse matches no
                // later branch, so the property keeps its prior value; unknown keys are ignored,
                // and for a repeated key the last parsable value wins.
                if (comparer.Equals(keyValue.Key, "jobId") && int.TryParse(keyValue.Value, NumberStyles.Integer, PTCulture.Default, out var jobId))
                {
                    message.StatusJobId = jobId;
                }
                else if (comparer.Equals(keyValue.Key, "siteId") && int.TryParse(keyValue.Value, NumberStyles.Integer, PTCulture.Default, out var siteId))
                {
                    message.SiteId = siteId;
                }
                else if (comparer.Equals(keyValue.Key, "taskId") && int.TryParse(keyValue.Value, NumberStyles.Integer, PTCulture.Default, out var taskId))
                {
                    message.TaskId = taskId;
                }
                else if (comparer.Equals(keyValue.Key, "latencyInMs") && long.TryParse(keyValue.Value, NumberStyles.Integer, PTCulture.Default, out var latencyInMilliseconds))
                {
                    // Milliseconds are read as long, so values beyond the int range still parse.
                    message.Latency = TimeSpan.FromMilliseconds(latencyInMilliseconds);
                }
                else if (comparer.Equals(keyValue.Key, "timeInLastStateInMs") && long.TryParse(keyValue.Value, NumberStyles.Integer, PTCulture.Default, out var timeInLastStateInMilliseconds))
                {
                    message.TimeInLastState = TimeSpan.FromMilliseconds(timeInLastStateInMilliseconds);
                }
                else if (comparer.Equals(keyValue.Key, "jobStatus"))
                {
                    // A null or literal null status is passed on as an empty string, with None as
                    // the fallback value.
                    message.JobStatus = (MapNullStringToNull(keyValue.Value) ?? string.Empty).ParseSeldavexValue(TableauBackgroundJobLoggingStatus.None);
                }
                else if (comparer.Equals(keyValue.Key, "exceptionClass"))
                {
                    message.ExceptionClass = MapNullStringToNull(keyValue.Value);
                }
                else if (comparer.Equals(keyValue.Key, "exceptionErrorLogsite"))
                {
                    message.ExceptionErrorLogSite = MapNullStringToNull(keyValue.Value);
                }
                else if (comparer.Equals(keyValue.Key, "exceptionErrorCategory"))
                {
                    message.ExceptionErrorCategory = MapNullStringToNull(keyValue.Value);
                }
                else if (comparer.Equals(keyValue.Key, "exceptionErrorStatusCode"))
                {
                    message.ExceptionErrorStatusCode = MapNullStringToNull(keyValue.Value);
                }
                else if (comparer.Equals(keyValue.Key, "succeeded"))
                {
                    // Only true, in any case, counts as success; any other value, such as 1 or
                    // null, gives false.
                    message.Succeeded = ParseBoolean(keyValue.Value);
                }                
                else if (comparer.Equals(keyValue.Key, "jobType"))
                {
                    // An unknown name gives None, which the type fallback below then copies as is.
                    message.StatusJobType = ParseStatusJobTypeFromTableauEnumItemName(keyValue.Value);
                }
            }

            // copy this so that if the jobId isn't set, it will be set to the right value
            if (!message.ContextJobId.HasValue)
            {
                message.ContextJobId = message.StatusJobId;
            }

            if (message.ContextJobType == TableauBackgroundJobType.None)
            {
                // if the parsed type is empty, we can try to set it to the status job type
                // which appear in the status messages from 2020.1
                message.ContextJobType = message.StatusJobType;
            }

            return message;
        }

        private BackgroundJobFinishLogMessage ParseJobFinishMessage(string raw, Match match, Match commonMatch, ILogSource logSource)
        {
            var common = new CommonValues(raw, commonMatch, _tableauProductVersion);
            // The job id comes from the context info first, then the still-open start, then the id
            // part of the finish text. Example: no context id, open start 77 and id: 80 in the
            // text gives 77.
            var message = SetCommonValues(new BackgroundJobFinishLogMessage(_agentKey, logSource, common.ContextJobLuid), common);
            // LLD messages in 2020.1 (and probably later) have the id at the end of the FINISH message,
            // and not within the context, so we set the ContextJobId to the JobID
            message.ContextJobId = common.ContextJobId ?? _lastStartMessage?.ContextJobId
                ?? (int.TryParse(GetGroupValueOrDefault(match, "ID"), NumberStyles.Integer, PTCulture.Default, out var finishId) ? finishId : (int?)null);
            message.ContextJobTypeString = ParseContextJobTypeFromMessageInfo(match, common);
            // NAME is required by JobFinishRegex, so JobName is always filled for finish entries.
            message.JobName = GetGroupValueOrDefault(match, "NAME");
            message.JobStatus = GetGroupValueOrDefault(match, "STATUS");
            // Recorded as success whatever STATUS text was captured; unsuccessful finishes come
            // only from error entries.
            message.IsSuccessful = true;
            message.ErrorMsg = null;

            return message;
        }

        private BackgroundJobFinishLogMessage ParseJobErrorMessage(string raw, Match match, Match commonMatch, ILogSource logSource)
        {
            var common = new CommonValues(raw, commonMatch, _tableauProductVersion);
            var message = SetCommonValues(new BackgroundJobFinishLogMessage(_agentKey, logSource, common.ContextJobLuid), common);
            // LLD messages in 2020.1 (and probably later) have the id at the end of the ERROR message,
            // and not within the context, so we set the ContextJobId to the JobID
            message.ContextJobId = common.ContextJobId ?? _lastStartMessage?.ContextJobId;
            message.ContextJobTypeString = ParseContextJobTypeFromMessageInfo(match, common);
            // None of the error regexes defines NAME, so JobName stays null.
            message.JobName = GetGroupValueOrDefault(match, "NAME");
            message.JobStatus = "ERROR";
            message.IsSuccessful = false;

            // ERROR covers every line after the header, so it may still hold further
            // has_error_info lines.
            var error = GetGroupValueOrDefault(match, "ERROR");
            // For 2020.1, special logic has been implemented that exports the last error
            // which contains the the "has_error_info" text
            if(error?.Contains("has_error_info") == true){
                // split error at new line where "has_error_info" exists, and get the 
                // error only - this should be the last segment
                if(Regex.Split(error, "has_error_info.*?\\r?\\n").LastOrDefault() is string value){
                    // Example: x has_error_info a, newline, y has_error_info b, newline, real
                    // error splits into three parts and only real error is kept.
                    error = value;
                }
            }
            message.ErrorMsg = error;

            return message;
        }

        private DateTime ParseTimestamp(Match commonMatch)
        {
            // DATE always exists after a successful match, so an unparsable DATE text throws here
            // rather than returning a default.
            return GetGroupUtcDateTime(commonMatch, "DATE");
        }

        private static string GetGroupValueOrDefault(Match match, string group, string defaultValue = null)
        {
            // A group name the regex does not define yields an unsuccessful group, so the default
            // is returned instead of an exception; one helper serves regexes with different group
            // sets.
            var g = match.Groups[group];
            if (!g.Success) return defaultValue;
            return g.Value;
        }

        private static T GetGroupValueOrDefault<T>(Match match, string group, Func<string, T> parse, T defaultValue = default(T)) where T : struct
        {
            var g = match.Groups[group];
            if (!g.Success) return defaultValue;
            // parse runs only on a matched group, and any exception it throws reaches the caller.
            return parse(g.Value);
        }

        public static DateTime GetGroupUtcDateTime(Match match, string group)
        {
            // The token after the time is left to DateTimeOffset.Parse; when it is an offset the
            // result is shifted to UTC, e.g. 12:00 at +02:00 becomes 10:00. A missing group gives
            // default(DateTime).
            return GetGroupValueOrDefault(match, group, x => DateTimeOffset.Parse(x, PTCulture.Default).UtcDateTime);
        }

        private TMessage SetCommonValues<TMessage>(TMessage message, CommonValues common) where TMessage : BackgroundJobLogMessage
        {
            message.TimestampUtc = common.TimestampUtc;
            // Callers later replace this with their resolved type; returning the same instance
            // lets the call wrap the constructor.
            message.ContextJobTypeString = common.ContextJobType;
            message.Severity = common.Severity;
            message.Message = common.Message;
            message.Raw = common.Raw;
            return message;
        }

        /// <summary>
        /// Values every entry shares, read once from the MessageRegex match and copied onto each
        /// message by SetCommonValues.
        /// </summary>
        internal class CommonValues
        {
            public CommonValues(string raw, Match match, TableauProductVersion version)
            {
                TimestampUtc = GetGroupUtcDateTime(match, "DATE");

                Severity = GetGroupValueOrDefault(match, "LEVEL");
                Message = GetGroupValueOrDefault(match, "MSG")?.Trim();
                Raw = raw;

                // INFO always matches when MessageRegex did, so this runs for every entry. Text
                // with fewer than six commas throws FormatException, which ParseMessage does not
                // catch, and the call ends before any state changes.
                if (GetGroupValueOrDefault(match, "INFO") is string info)
                {
                    var infoMatch = InfoRegex.Match(info);
                    if (!infoMatch.Success)
                    {
                        throw new FormatException($"Backgrounder common value info field could not be parsed \"{info}\"");
                    }
                    // A REQUEST_ID that is not a Guid leaves ContextJobLuid as Guid.Empty.
                    if (Guid.TryParse(GetGroupValueOrDefault(infoMatch, "REQUEST_ID"), out var requestId))
                    {
                        ContextJobLuid = requestId;
                    }
                    // Turning an empty type into null lets the ?? fallbacks in type resolution
                    // move on to the next source.
                    ContextJobType = GetGroupValueOrDefault(infoMatch, "TYPE")?.TrimStart(':');
                    if (string.IsNullOrEmpty(ContextJobType))
                    {
                        ContextJobType = null;
                    }
                    // Example: 17 gives 17 and an empty field gives null; digits that overflow int
                    // fail TryParse and leave the id null as well.
                    var id = GetGroupValueOrDefault(infoMatch, "ID");
                    if (string.IsNullOrEmpty(id))
                    {
                        ContextJobId = null;
                    }
                    else if (int.TryParse(id, NumberStyles.Integer, PTCulture.Default, out var idValue))
                    {
                        ContextJobId = idValue;
                    }
                }
            }

            public DateTime TimestampUtc { get; }
            public int? ContextJobId { get; }
            public Guid ContextJobLuid { get; }
            public string ContextJobType { get; }
            public string Severity { get; }
            public string Message { get; }
            public string Raw { get; }
        }
    }
}
