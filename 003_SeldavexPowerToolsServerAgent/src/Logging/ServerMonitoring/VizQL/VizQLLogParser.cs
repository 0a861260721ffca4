/*
 * Turns single-line JSON log messages from the VizQL server, VizPortal, backgrounder and data
 * server processes into typed log entries. ParseMessage reads only the first line of each message.
 * ParseCommonValues streams the line's top-level properties into a CommonMessageValues, or returns
 * null to drop the line. A parser chosen by the "k" key then builds the entry. For the VizQL
 * server and VizPortal process types, lock-session entries are cached per session id in
 * _openLockSessionsBySessionId, and later entries from the same session and request take their
 * site and workbook from that cache. The cache persists across calls, so one instance must see a
 * log's lines in order.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NewRelic.Api.Agent;
using Seldavex.PowerTools.Server;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.Diagnostics;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.VizQL;
using Seldavex.PowerTools.Server.Common.Models;
using Seldavex.PowerTools.Server.Interfaces;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.VizQL
{
    // vizqlserver logs every request using JSON

    // Example line:
    //   {"ts":"2018-05-14T03:34:33.548","pid":000009b4,"tid":0000202c,"sev":"info","req":"-","sess":"-","site":"-","user":"-","k":"vizql.start","v":5}

    // We need:
    //   1. ts, sev, k
    //   2. Pairs of properties: sess & sess-id, site & site-name, user & user-name
    //   3. Any other keys to supplement the data we can get from 2.
    //   4. Ignore opened sessions like sess-id = "default" and site-name = "default"

    public class VizQLLogParser : ILogParser<BaseVizQLEntry>
    {
        /// <summary>
        /// Every message begins with this text. HandleInvalidMessage searches for its last
        /// occurrence to salvage a line that holds several messages run together.
        /// </summary>
        private const string START_MESSAGE = @"{""ts"":";
        /// <summary>
        /// Prefix of a "msg" value that announces a new data server session. The text after it
        /// becomes CreatedDataSessionId.
        /// </summary>
        private const string DataServerSessionCreated = "ACTION: Created new dataserver session";
        /// <summary>
        /// Property names read from the "v" object of construct-protocol, begin-query and end-query
        /// messages.
        /// </summary>
        private const string PROTOCOL_PROTOCOL_ID_PROPERTY_NAME = "id";
        private const string PROTOCOL_PROTOCOL_ATTRIBUTES_PROPERTY_NAME = "attributes";
        private const string QUERY_PROTOCOL_ID_PROPERTY_NAME = "protocol-id";

        /// <summary>
        /// A single lookup shared by every parser instance. IsAdminWorkbook uses it to recognise
        /// admin-view workbooks, whose lines are dropped.
        /// </summary>
        private static readonly ITableauAdminViewInfoLookup ADMIN_VIEW_LOOKUP = TableauAdminViewInfoLookup.Default;

        private readonly ITableauAgentServerInfo _serverInfo;
        private readonly ILogger _logger;
        private readonly IMetricsLogger _metricsLogger;
        private readonly TableauProcessType _processType;
        private readonly Guid _agentKey;
        /// <summary>
        /// Converts the "attr" and "attributes" objects into string dictionaries.
        /// </summary>
        private readonly JsonSerializer _jsonSerializer = new JsonSerializer();
        /// <summary>
        /// Lock-session entries keyed by VizQL session id, kept between ParseMessage calls. A later
        /// lock-session for the same id overwrites the earlier one. An unlock-session removes it,
        /// and a salvaged "open-log" message clears all of them. Only the VizQL server and
        /// VizPortal process types add to it, because only their key lists include lock-session.
        /// </summary>
        private readonly Dictionary<string, LockSessionEntry> _openLockSessionsBySessionId = new Dictionary<string, LockSessionEntry>();

        /// <summary>
        /// The "k" values each process type handles; lines with any other key produce no entry. A
        /// process type missing from this map makes ParseMessage throw, and that exception is
        /// logged. The backgrounder and data server lists have no session or command keys, so those
        /// process types never touch the session cache.
        /// </summary>
        private static readonly Dictionary<TableauProcessType, string[]> SUPPORTED_KEYS = new Dictionary<TableauProcessType, string[]>
        {
            { TableauProcessType.VizQLServerProcess, new [] {
                "begin-query", "begin-protocol.query", "begin-update-sheet",
                "command-pre", "construct-protocol", "ds-connect", "end-query",
                "end-protocol.query",
                "lock-session", "msg", "unlock-session",
                // VizQLRequestType entries:
                "begin-commands-controller.invoke-command",
                "begin-vql-server-helpers.output-workbook-from-file"} },
            { TableauProcessType.BackgrounderProcess, new [] {
                "begin-query", "begin-protocol.query",
                "construct-protocol", "ds-connect", "end-query",
                "end-protocol.query", "msg"} },
            // The data server's parser (DataServerVizQLLogParserFactory) runs the same queries and protocols.
            { TableauProcessType.DataServer, new [] {
                "begin-query", "begin-protocol.query",
                "construct-protocol", "ds-connect", "end-query",
                "end-protocol.query", "msg"} },
            { TableauProcessType.VizPortalProcess, new [] {
                "begin-query", "begin-protocol.query", "begin-update-sheet",
                "command-pre", "construct-protocol", "ds-connect", "end-query",
                "end-protocol.query",
                "lock-session", "msg", "unlock-session",
                // VizQLRequestType entries:
                "begin-commands-controller.invoke-command"} },
        };

        /// <summary>
        /// Null checks cover serverInfo, logger and metricsLogger only. agentKey is stamped on
        /// every entry, and processType selects the key list and decides whether session filtering
        /// runs.
        /// </summary>
        public VizQLLogParser(
            ITableauAgentServerInfo serverInfo,
            Guid agentKey,
            TableauProcessType processType,
            ILogger logger,
            IMetricsLogger metricsLogger)
        {
            _serverInfo = Guard.AgainstNull(serverInfo, nameof(serverInfo));
            _agentKey = agentKey;
            _logger = Guard.AgainstNull(logger, nameof(logger));
            _metricsLogger = Guard.AgainstNull(metricsLogger, nameof(metricsLogger));
            _processType = processType;
        }

        [Trace]
        public ImmutableArray<BaseVizQLEntry> ParseMessage(IList<string> lines, ILogSource logSource)
        {
            Guard.AgainstNull(lines, nameof(lines));
            Guard.AgainstNull(logSource, nameof(logSource));

            // Only the first line is parsed and any further lines are ignored, which matches
            // IsStartOfMessage treating every line as its own message. A null, empty or missing
            // first line gives an empty result.
            string line = lines.FirstOrDefault();
            if (string.IsNullOrEmpty(line))
            {
                return ImmutableArray<BaseVizQLEntry>.Empty;
            }

            // Collects the result. The salvage path in HandleInvalidMessage can add to it as well
            // as the normal path.
            ImmutableArray<BaseVizQLEntry>.Builder entriesToSend = ImmutableArray.CreateBuilder<BaseVizQLEntry>();

            // Used as an exception filter, so it runs before the stack unwinds. Returning true
            // swallows the exception because the line was salvaged; returning false lets the
            // general catch below log it.
            bool HandleInvalidMessage(Exception ex)
            {
                /*
                    Some logs contain multiple start tokens `{"ts":` - It seems to be an issue only on java code and always occurs on the first log after the orchestrator json log.
                    This test will determine if we are dealing with the root issue.
                 */
                string key = null;
                bool retValue = false;
                try
                {
                    // Only JSON syntax errors can be salvaged. Any other exception, including the
                    // "v before k" error, goes to the error log.
                    if (!(ex is JsonReaderException))
                    {
                        return false;
                    }

                    // For a line such as {"ts":"a",...{"ts":"b",...}, the last token sits past
                    // index 0, so the text from the second {"ts": onward is reparsed. If the only
                    // token is at index 0, the line held a single broken message, and it is logged
                    // instead.
                    int lastStartOfMessageToken = line.LastIndexOf(START_MESSAGE, StringComparison.Ordinal);
                    if (lastStartOfMessageToken > 0)
                    {
                        string lastMessage = line.Substring(lastStartOfMessageToken);
                        // Called only to learn the salvaged message's key for the open-log check
                        // below; the parsed values themselves are discarded.
                        ParseCommonValues(lastMessage, out key);

                        // Because the substring begins with the last start token, the inner call
                        // finds that token at index 0 and cannot recurse a second time.
                        var parsedLastMessages = ParseMessage(new List<string>() { lastMessage }, logSource);
                        if (parsedLastMessages.Length > 0)
                        {
                            entriesToSend.AddRange(parsedLastMessages);
                        }

                        // Returns true even when the tail yields no entries, so the original parse
                        // error is not logged.
                        retValue = true;
                    }
                }
                catch (Exception)
                {
                    // If salvaging fails, the filter returns false and the original exception is
                    // logged.
                    retValue = false;
                }

                // This runs whether or not the salvage succeeded, as long as a key was read before
                // any failure.
                if (key == "open-log")
                {
                    /* Logging the session id is done within the `lock-session` log entry. This is still enough because a session id
                        remains unaltered for the web browser session.
                        However, if multiple messages are erroring for some reason, this could cause the collection to grow too large.
                        On new messages, we should be completely overwriting any previous session information anyways. */
                    _openLockSessionsBySessionId.Clear();
                }

                return retValue;
            }

            // Stays null when a key parser declines the line, for example because of an invalid
            // session id or no view name. No entry is added in that case.
            BaseVizQLEntry entry = null;

            try
            {
                // This throw is not a JsonReaderException, so the filter declines it and it is
                // logged with the line.
                if (!SUPPORTED_KEYS.ContainsKey(_processType))
                {
                    throw new InvalidOperationException($"No supported keys were found for process type {_processType}");
                }

                // A null result covers lines that are not JSON objects, have an unreadable
                // timestamp, belong to the "default" session, or name an admin workbook. Such
                // lines produce nothing.
                var common = this.ParseCommonValues(line, out string originalKey);
                // The key comparison is ordinal and case-sensitive. A line with no "k" has a null
                // key, which matches nothing.
                if (common == null || !SUPPORTED_KEYS[_processType].Contains(common.Key))
                {
                    return ImmutableArray<BaseVizQLEntry>.Empty;
                }

                string key = common.Key;
                // Every key in SUPPORTED_KEYS has a case here. Pairs of keys share a parser
                // because their payloads have the same shape.
                switch (key)
                {
                    case "begin-query":
                    case "begin-protocol.query":
                        entry = ParseQueryBegin(common, logSource);
                        break;
                    case "begin-update-sheet":
                        entry = ParseBeginUpdateSheetEntry(common, logSource);
                        break;
                    case "begin-vql-server-helpers.output-workbook-from-file":
                        entry = ParseBeginVqlServerHelpers(common, logSource);
                        break;
                    case "command-pre":
                    case "begin-commands-controller.invoke-command":
                        entry = ParsePreCommandEntry(common, logSource);
                        break;
                    case "construct-protocol":
                        entry = ParseProtocolConstructed(common, logSource);
                        break;
                    case "ds-connect":
                        entry = ParseDataSourceConnect(common, logSource);
                        break;
                    case "end-query":
                    case "end-protocol.query":
                        entry = ParseQueryEnd(common, logSource);
                        break;
                    case "lock-session":
                        entry = ParseLockSession(common, logSource);
                        break;
                    case "msg":
                        // Empty when "v" is missing, so the prefix check below fails and no entry
                        // is made.
                        var logMessage = common.Value?.Value<string>() ?? String.Empty;
                        switch (_processType)
                        {
                            case TableauProcessType.VizQLServerProcess:
                            case TableauProcessType.VizPortalProcess:
                                // Example: "ACTION: Created new dataserver session: abc " leaves
                                // ": abc " after the prefix. Trim(':') removes the colon and the
                                // final Trim leaves "abc".
                                if (logMessage.StartsWith(DataServerSessionCreated, StringComparison.Ordinal))
                                {
                                    var sessionCreatedEntry = SetCommonValues(new DataServerSessionCreatedEntry(_agentKey, logSource), common);
                                    sessionCreatedEntry.CreatedDataSessionId = logMessage.Substring(DataServerSessionCreated.Length).Trim(':').Trim();
                                    entry = sessionCreatedEntry;
                                }
                                break;
                            // Backgrounder and data server "msg" lines never yield an entry. The
                            // builder is still empty here, so this returns an empty array.
                            default:
                                return entriesToSend.ToImmutable();
                        }
                        break;
                    case "unlock-session":
                        // An unlock only removes the cached lock session. It never produces an
                        // entry and returns before the filtering below.
                        if (common.VizQLSessionId != null)
                        {
                            _openLockSessionsBySessionId.Remove(common.VizQLSessionId);
                        }
                        return entriesToSend.ToImmutable();
                }

                // Enrichment and admin-workbook filtering apply only to the two process types that
                // track sessions. Other process types emit their entries unchanged.
                if (entry != null &&
                    (_processType == TableauProcessType.VizQLServerProcess || _processType == TableauProcessType.VizPortalProcess))
                {
                    // Apply session filtering to the generated entry.
                    if (entry is LockSessionEntry lockSessionEntry)
                    {
                        // An entry without minimum information is not emitted, but the next step
                        // still caches it, so later commands can use its site and workbook.
                        if (!lockSessionEntry.HasMinimumInformation)
                        {
                            entry = null;
                        }

                        // Remember this session so we can look it up for future commands
                        if (lockSessionEntry.TableauVizQLSessionId != null)
                        {
                            // The entry is cached even if it was dropped above or is dropped below
                            // as an admin workbook.
                            _openLockSessionsBySessionId[lockSessionEntry.TableauVizQLSessionId] = lockSessionEntry;
                        }

                        string? lockWorkbook = lockSessionEntry?.WorkbookContentUrl;
                        if (IsAdminWorkbook(lockWorkbook))
                        {
                            entry = null;
                        }
                    }
                    else
                    {
                        // This is not a session starter. See if we have that session cached in _openLockSessionsBySessionId.
                        var matchingSession = GetMatchingLockSession(entry.TableauVizQLSessionId, entry.TableauRequestId);

                        // If the session is already populated, then we are done.
                        string? workbook = matchingSession?.WorkbookContentUrl;
                        // When there is no match, or the match has a blank workbook, the miss is
                        // only counted. The entry is still emitted.
                        if (!string.IsNullOrWhiteSpace(workbook))
                        {
                            if (IsAdminWorkbook(workbook))
                            {
                                entry = null;
                            }
                        }
                        else
                        {
                            _metricsLogger.IncrementTotalVizQLLogParserLockSessionMisses();
                        }

                        // If this is an command, we may still need to update it
                        if (entry is IViewLoadCommandEntry viewCommandEntry)
                        {
                            if (!viewCommandEntry.HasMinimumInformation())
                            {
                                entry = null;
                            }

                            if (matchingSession != null)
                            {
                                // The URLs are overwritten from the lock session, so any values
                                // the command entry carried are replaced.
                                viewCommandEntry.SiteContentUrl = matchingSession.SiteContentUrl;
                                viewCommandEntry.WorkbookContentUrl = matchingSession.WorkbookContentUrl;
                            }

                            if (IsAdminWorkbook(viewCommandEntry.WorkbookContentUrl))
                            {
                                entry = null;
                            }
                        }
                    }
                }


                // At most one entry comes from the normal path per call.
                if (entry != null)
                {
                    entriesToSend.Add(entry);
                }
            }
            catch (Exception e) when (HandleInvalidMessage(e))
            {
                /* Do nothing; this exception was handled and should ignore */
            }
            catch (Exception exc)
            {
                // Logs the raw line and file name. Nothing from this line is returned because the
                // entry is only added at the end of the try block.
                _logger.LogError(exc, "Error parsing " + line + $" in {logSource.FileName}");
                DebugHelper.Break();
            }

            return entriesToSend.ToImmutable();
        }

        /// <summary>
        /// Returns the cached lock session only when the session id is present in the cache and its
        /// request id equals the given one. Two null request ids count as equal. Example: a session
        /// cached under request "r1" does not match an entry from request "r2", which is then
        /// counted as a miss.
        /// </summary>
        private LockSessionEntry? GetMatchingLockSession(string vizQLSessionId, string tableauRequestId)
        {
            LockSessionEntry? matchingSession;

            if (vizQLSessionId == null || !_openLockSessionsBySessionId.TryGetValue(vizQLSessionId, out matchingSession))
            {
                return null;
            }

            if (matchingSession.TableauRequestId != tableauRequestId)
            {
                return null;
            }

            return matchingSession;
        }

        // Looks at each line and returns a populated entry object only if it's an entry we want
        private CommonMessageValues? ParseCommonValues(string line, out string? key)
        {
            key = null;

            using (var reader = new StringReader(line))
            using (var jsonReader = new JsonTextReader(reader))
            {
                // Make sure we have an json object
                if (!(jsonReader.Read() && jsonReader.TokenType == JsonToken.StartObject))
                {
                    // Returns null for anything that does not open with a JSON object, such as a
                    // plain-text line.
                    return null;
                }

                var common = new CommonMessageValues(line, _processType);

                while (jsonReader.Read())
                {
                    if (jsonReader.IsPropertyName("ts"))
                    {
                        // A timestamp without an offset is read as the server's local time and
                        // converted with the server's time zone. Example: 03:34:33.548 on a server
                        // at UTC+2 becomes 01:34:33.548 UTC.
                        DateTime? dt = jsonReader.ReadAsDateTime();
                        if (!dt.HasValue)
                        {
                            return null;
                        }
                        common.TimestampUtc = TimeZoneInfo.ConvertTimeToUtc(dt.Value, _serverInfo.TimeZone);
                    }
                    else if (jsonReader.IsPropertyName("pid"))
                    {
                        common.ProcessId = (uint?)jsonReader.ReadAsInt64Hex();
                    }
                    else if (jsonReader.IsPropertyName("tid"))
                    {
                        common.ThreadId = (uint?)jsonReader.ReadAsInt64Hex();
                    }
                    else if (jsonReader.IsPropertyName("sev"))
                    {
                        common.Severity = jsonReader.ReadAsString();
                    }
                    else if (jsonReader.IsPropertyName("req"))
                    {
                        common.TableauRequestId = jsonReader.ReadAsString()?.FormatTableauRequestId();
                    }
                    else if (jsonReader.IsPropertyName("sess"))
                    {
                        var sessionId = jsonReader.ReadAsString();
                        // The "default" session, in any letter case, discards the whole line,
                        // whatever properties follow.
                        if (string.Equals(sessionId, "default", StringComparison.OrdinalIgnoreCase))
                        {
                            // This is the default session that's for an inactive session or possibly a vizlet request
                            // created to render the html. The default session has a "site" of "default", which has no value.
                            return null;
                        }

                        common.VizQLSessionId = sessionId;
                    }
                    else if (jsonReader.IsPropertyName("site"))
                    {
                        var siteName = jsonReader.ReadAsString();
                        // May need to log the site name from the session cache if this is a guid
                        if (siteName != null)
                        {
                            // A site given as a braced GUID is replaced with the site name of the
                            // cached lock session for the same session. If no session id has been
                            // read yet, or the session is not cached, the GUID text is kept.
                            if (Guid.TryParseExact(siteName, "B", out var siteId) &&
                                common.VizQLSessionId != null &&
                                _openLockSessionsBySessionId.ContainsKey(common.VizQLSessionId))
                            {
                                siteName = _openLockSessionsBySessionId[common.VizQLSessionId].SiteName;
                            }
                        }
                        common.SiteName = siteName;
                    }
                    else if (jsonReader.IsPropertyName("user"))
                    {
                        // Both the name and the domain stay null when "user" is missing or null.
                        var username = jsonReader.ReadAsString()?.ToTableauUsername(_serverInfo.Authentication.DefaultDomain);
                        common.Username = username?.Username;
                        common.UserDomain = username?.Domain;
                    }
                    else if (jsonReader.IsPropertyName("k"))
                    {
                        common.Key = jsonReader.ReadAsString();
                        key = common.Key;
                    }
                    else if (jsonReader.IsPropertyName("v"))
                    {
                        if (common.Key == null)
                        {
                            throw new ApplicationException($"Value (v) appeared before the key (k) in a VizQL JSON log file. Raw log message: {line}");
                        }

                        // The reader is positioned on the value, so JToken.ReadFrom consumes all
                        // of it. The loop then resumes after the value instead of stepping into
                        // its contents.
                        jsonReader.ReadToContentToken();
                        common.Value = JToken.ReadFrom(jsonReader);
                    }
                    else if (jsonReader.IsPropertyName("ctx", -1, null))
                    {
                        jsonReader.ReadToContentToken();
                        var ctxJson = JToken.ReadFrom(jsonReader);

                        var ctx = new SessionContext();
                        // The client type is matched case-insensitively. An unknown or missing
                        // value leaves the default.
                        if (Enum.TryParse<TableauClientType>(ctxJson.Value<string>("client-type"), true, out var clientType))
                        {
                            ctx.ClientType = clientType;
                        }
                        ctx.WorkbookNameOrContentUrl = ctxJson.Value<string>("wb");

                        common.Context = ctx;

                        // The admin check runs on "wb" before the rest of the context is read, so
                        // an admin workbook stops parsing here.
                        if (IsAdminWorkbook(ctx.WorkbookNameOrContentUrl))
                        {
                            return null;
                        }

                        // The context's property names depend on the server version: 26 and above
                        // use the "client-" names, and lower versions use the older names.
                        var (processIdPropertyName, requestIdPropertyName, sessionIdPropertyName, threadIdPropertyName, usernamePropertyName) =
                            (int)_serverInfo.Version >= 26
                                ? ("client-procid", "client-request-id", "client-session-id", "client-tid", "client-user")
                                : ("procid", "requestID", "sessionid", "tid", "username");

                        // A missing property gives null for the ids and user fields.
                        ctx.ProcessId = ctxJson.Value<uint?>(processIdPropertyName);
                        ctx.TableauRequestId = ctxJson.Value<string>(requestIdPropertyName)?.FormatTableauRequestId();
                        ctx.SessionId = ctxJson.Value<string>(sessionIdPropertyName);
                        ctx.ThreadId = ctxJson.Value<uint?>(threadIdPropertyName);
                        var username = ctxJson.Value<string>(usernamePropertyName)?.ToTableauUsername(_serverInfo.Authentication.DefaultDomain);
                        ctx.Username = username?.Username;
                        ctx.UserDomain = username?.Domain;
                    }
                    else if (jsonReader.IsPropertyName("a", -1, null))
                    {
                        jsonReader.ReadToContentToken();
                        common.Attributes = JToken.ReadFrom(jsonReader);

                        if (common.Attributes != null)
                        {
                            // An admin workbook named under "workbook" in the attributes discards
                            // the whole line.
                            string? workbook = common.Attributes.Value<string>("workbook");
                            if (IsAdminWorkbook(workbook))
                            {
                                return null;
                            }
                        }
                    }
                }

                // This can be returned without a key when "k" was absent. The caller then rejects
                // it.
                return common;
            }
        }

        /// <summary>
        /// Every line is treated as a complete message. The method is virtual so subclasses can
        /// change this.
        /// </summary>
        public virtual bool IsStartOfMessage(string line)
        {
            return true;
        }

        /// <summary>
        /// A quick scan for "ts" that uses the same UTC conversion as ParseCommonValues. It returns
        /// null for a non-object line, a missing ts or an unreadable ts, and it does no session or
        /// admin filtering.
        /// </summary>
        public DateTime? TryParseTimestampUtc(string line, ILogSource logSource)
        {
            using (var reader = new StringReader(line))
            using (var jsonReader = new JsonTextReader(reader))
            {
                if (!(jsonReader.Read() && jsonReader.TokenType == JsonToken.StartObject))
                {
                    return null;
                }

                while (jsonReader.Read())
                {
                    if (jsonReader.IsPropertyName("ts"))
                    {
                        DateTime? dt = jsonReader.ReadAsDateTime();
                        if (!dt.HasValue)
                        {
                            return null;
                        }
                        return TimeZoneInfo.ConvertTimeToUtc(dt.Value, _serverInfo.TimeZone);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// A blank name is never treated as an admin workbook. Otherwise the shared lookup decides.
        /// </summary>
        private bool IsAdminWorkbook(string workbookNameOrContentUrl)
        {
            if (string.IsNullOrWhiteSpace(workbookNameOrContentUrl))
            {
                return false;
            }

            if (ADMIN_VIEW_LOOKUP.IsAdminViewWorkbook(workbookNameOrContentUrl))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// "v" must be a JSON object, or ValidateToken throws and the error is logged. The workbook
        /// string from "v" is turned into content URLs by the entry itself. Unlike the query
        /// parsers, this one does no session-id check.
        /// </summary>
        private LockSessionEntry ParseLockSession(CommonMessageValues common, ILogSource logSource)
        {
            ValidateToken(common.Value);
            var entry = SetCommonValues(new LockSessionEntry(_agentKey, logSource), common);

            entry.ParseAndSetContentUrls(common.Value.Value<string>("workbook"));

            return entry;
        }

        private DataSourceConnectionEntry ParseDataSourceConnect(CommonMessageValues common, ILogSource logSource)
        {
            ValidateToken(common.Value);
            var entry = SetCommonValues(new DataSourceConnectionEntry(_agentKey, logSource), common);

            // The "attr" object inside "v" becomes a string-to-string dictionary.
            entry.Attributes = common.Value.Value<JObject>("attr").ToObject<Dictionary<string, string>>(_jsonSerializer);

            return entry;
        }

        /// <summary>
        /// Returns null for an invalid session id, so no entry is emitted. The method is protected,
        /// so subclasses can use it.
        /// </summary>
        protected ProtocolConstructedEntry ParseProtocolConstructed(CommonMessageValues common, ILogSource logSource)
        {
            ValidateToken(common.Value);

            if (!common.VizQLSessionId.IsValidVizQLSessionId())
            {
                return null;
            }

            var entry = SetCommonValues(new ProtocolConstructedEntry(_agentKey, logSource), common);

            entry.ProtocolId = common.Value.Value<string>(PROTOCOL_PROTOCOL_ID_PROPERTY_NAME);

            // The "attributes" object inside "v" becomes a string-to-string dictionary.
            entry.Attributes = common.Value.Value<JObject>(PROTOCOL_PROTOCOL_ATTRIBUTES_PROPERTY_NAME).ToObject<Dictionary<string, string>>(_jsonSerializer);

            return entry;
        }

        private QueryBeginEntry ParseQueryBegin(CommonMessageValues common, ILogSource logSource)
        {
            ValidateToken(common.Value);

            if (!common.VizQLSessionId.IsValidVizQLSessionId())
            {
                return null;
            }

            var entry = SetCommonValues(new QueryBeginEntry(_agentKey, logSource), common);

            // A missing query becomes an empty string before sanitizing.
            entry.QueryText = QueryTextSanitizer.SanitizeQuery(common.Value.Value<string>("query") ?? string.Empty);
            entry.ProtocolId = common.Value.Value<string>(QUERY_PROTOCOL_ID_PROPERTY_NAME);
            // A missing query-hash reads as 0.
            entry.QueryHash = common.Value.Value<long>("query-hash");

            return entry;
        }

        private QueryCompletedEntry ParseQueryEnd(CommonMessageValues common, ILogSource logSource)
        {
            ValidateToken(common.Value);

            if (!common.VizQLSessionId.IsValidVizQLSessionId())
            {
                return null;
            }

            var entry = SetCommonValues(new QueryCompletedEntry(_agentKey, logSource), common);

            // Missing cols or rows read as 0.
            entry.ColumnCount = common.Value.Value<long>("cols");
            entry.RowCount = common.Value.Value<long>("rows");
            entry.ProtocolId = common.Value.Value<string>(QUERY_PROTOCOL_ID_PROPERTY_NAME);
            entry.QueryHash = common.Value.Value<long>("query-hash");
            entry.ProtocolClass = common.Value.Value<string>("protocol-class");

            // "elapsed" in the attributes is preferred over the one in "v", and the duration is 0
            // when neither has it. Both lookups are nullable, so attributes without "elapsed" fall
            // back to the value in "v".
            var elapsed = common.Attributes?.Value<double?>("elapsed") ?? common.Value.Value<double?>("elapsed") ?? 0.0;
            // Example: an elapsed value of 1.25 seconds becomes a duration of 1250 milliseconds.
            entry.Duration = ParseDurationFromSeconds(elapsed);

            return entry;
        }

        /// <summary>
        /// Both command-pre and invoke-command lines become a ViewPreCommandEntry. The view name
        /// comes from the attributes' "vw" when present. Otherwise the command name is removed from
        /// "v"'s "args" string, the rest is parsed as pseudo-JSON, and GetSheetNameArgument
        /// searches it. Returns null when no name is found.
        /// </summary>
        private BasePreCommandEntry ParsePreCommandEntry(CommonMessageValues common, ILogSource logSource)
        {
            ValidateToken(common.Value);

            var commandName = common.Value.Value<string>("name");
            // The command type from "name" also decides which argument keys GetSheetNameArgument
            // searches.
            var commandType = VizQLRequestTypeExtensions.GetByTableauCommandValue(commandName);
            var viewNameArgument = common.Attributes?.Value<string>("vw");

            if (string.IsNullOrEmpty(viewNameArgument))
            {
                var args = common.Value.Value<string>("args").Replace(commandName, string.Empty, StringComparison.Ordinal).Trim();
                JObject argsJson = PseudoJsonParser.Parse(args);
                viewNameArgument = GetSheetNameArgument(commandType, argsJson);
            }

            if (string.IsNullOrEmpty(viewNameArgument))
            {
                return null;
            }

            var entry = SetCommonValues(new ViewPreCommandEntry(_agentKey, logSource), common);
            entry.CommandType = commandType;
            entry.ViewName = viewNameArgument;

            return entry;
        }

        private BeginUpdateSheetEntry ParseBeginUpdateSheetEntry(CommonMessageValues common, ILogSource logSource)
        {
            ValidateToken(common.Value);
            // No session-id check is made, so every begin-update-sheet line with a "v" object
            // becomes an entry.
            var entry = SetCommonValues(new BeginUpdateSheetEntry(_agentKey, logSource), common);
            entry.SheetName = common.Value.Value<string>("sheet");
            entry.ViewName = common.Value.Value<string>("view");

            return entry;
        }

        private BeginVqlServerHelpersEntry ParseBeginVqlServerHelpers(CommonMessageValues common, ILogSource logSource)
        {
            ValidateToken(common.Value);
            // Some versions misspell the repository-url property as respository-url
            var revision = common.Value.Value<string>("revision");
            // SetCommonValues runs after the initializer and sets only the shared fields, so the
            // revision and URL are kept.
            return SetCommonValues(new BeginVqlServerHelpersEntry(_agentKey, logSource)
            {
                RevisionNumber = revision,
                RepositoryUrl = common.Value.Value<string>("repository-url") ?? common.Value.Value<string>("respository-url")
            }, common);
        }

        private static TimeSpan ParseDurationFromSeconds(double seconds)
            => TimeSpan.FromMilliseconds(seconds * 1000.0);

        /// <summary>
        /// Throws an exception if v is null or not a JObject
        /// </summary>
        /// <param name="v">The JToken to validate</param>
        private static void ValidateToken([NotNull] JToken v)
        {
            Guard.AgainstNull(v, nameof(v));
            if (!(v is JObject))
            {
                throw new ArgumentException("v is not a JObject");
            }
        }

        /// <summary>
        /// Collects every scalar property anywhere in the argument tree whose name is in the key
        /// list, together with its nesting depth and its rank in that list. The shallowest match
        /// wins, and ties go to the earlier key. Example: with keys {"Gge","sheet"} and
        /// {"sheet":"A","x":{"Gge":"B"}}, the candidates are ("A", rank 1, depth 0) and ("B", rank
        /// 0, depth 1), so "A" is returned.
        /// </summary>
        private string GetSheetNameArgument(VizQLRequestType commandType, JObject arguments)
        {
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }

            // An empty object has no candidates, so it returns null.
            if (arguments.Count == 0)
            {
                return null;
            }

            string[] keysToSearch;
            // Command types without their own list search every known key.
            if (SHEET_NAME_ARGUMENT_KEYS_BY_COMMAND_TYPE.ContainsKey(commandType))
            {
                keysToSearch = SHEET_NAME_ARGUMENT_KEYS_BY_COMMAND_TYPE[commandType];
            }
            else
            {
                keysToSearch = SHEET_NAME_ARGUMENT_KEYS;
            }

            // Maps each key to its position in the list so the position can serve as the tie-break
            // rank.
            var keyOrdering = keysToSearch.ToDictionary(k => k, k => Array.IndexOf(keysToSearch, k));
            var results = new List<(string, int, int)>();

            Recurse(arguments, depth: 0);

            void Recurse(JObject jObj, int depth)
            {
                foreach (JProperty prop in jObj.Properties())
                {
                    switch (prop.Value)
                    {
                        // Only object elements of arrays are searched. Scalars and nested arrays
                        // inside arrays are skipped.
                        case JArray arr:
                            foreach (var item in arr)
                            {
                                if (item is JObject jObjInItem)
                                {
                                    Recurse(jObjInItem, depth + 1);
                                }
                            }
                            break;
                        case JObject childJObj:
                            Recurse(childJObj, depth + 1);
                            break;
                        default:
                            // Only non-container values are matched, and each is converted to
                            // text.
                            if (keyOrdering.ContainsKey(prop.Name))
                            {
                                results.Add((prop.Value.ToString(), keyOrdering[prop.Name], depth));
                            }
                            break;
                    }
                }
            }

            if (results.Count < 1)
            {
                return null;
            }

            // OrderBy is stable, so candidates with the same depth and rank resolve to the first
            // one found in document order.
            return results.OrderBy(t => t.Item3).ThenBy(t => t.Item2).First().Item1;
        }

        /// <summary>
        /// Copies the shared fields onto the entry and returns the same instance, so callers can
        /// create, fill and assign in one expression.
        /// </summary>
        private TEntry SetCommonValues<TEntry>(TEntry entry, CommonMessageValues common)
            where TEntry : BaseVizQLEntry
        {
            entry.ParentProcessType = common.ProcessType;
            entry.TimestampUtc = common.TimestampUtc;
            entry.ProcessId = common.ProcessId;
            entry.ThreadId = common.ThreadId;
            entry.Severity = common.Severity;
            entry.TableauRequestId = common.TableauRequestId;
            entry.TableauVizQLSessionId = common.VizQLSessionId;
            entry.SiteName = common.SiteName;
            entry.Username = common.Username;
            entry.Context = common.Context;
            entry.MessageKey = common.Key;
            entry.Raw = common.Raw;

            return entry;
        }

        /// <summary>
        /// Argument keys for each command type, in priority order: an earlier key wins when two are
        /// found at the same depth.
        /// </summary>
        private static readonly Dictionary<VizQLRequestType, string[]> SHEET_NAME_ARGUMENT_KEYS_BY_COMMAND_TYPE = new Dictionary<VizQLRequestType, string[]>
        {
            { VizQLRequestType.CommandAddSheetToDashboard, new [] {"AVP", "dashboard"}},
            { VizQLRequestType.CommandCreateWorksheetComparerGen3, new [] { "XwZ" }},
            { VizQLRequestType.CommandCreateWorksheetComparerGen4, new [] { "DYs" }},
            { VizQLRequestType.CommandDuplicateSheet, new [] { "Gge", "sheet" }},
            { VizQLRequestType.CommandMoveSheetToDashboard, new [] { "Gge", "sheet" }},
            { VizQLRequestType.CommandNewWorksheetFloating, new [] { "XwZ" }},
            { VizQLRequestType.CommandRenameSheet, new [] { "XwZ", "worksheet" }},
            { VizQLRequestType.CommandSetDashboardFilter, new [] { "XwZ", "dashboard" }},
            { VizQLRequestType.CommandSetQuickFilterInfo, new [] { "XwZ" }},
            { VizQLRequestType.DashboardOperationChangedSelection, new [] { "Hna" }},
        };

        /// <summary>
        /// The union of all key lists, without duplicates, with "XwZ" moved to the front. The
        /// stable sort keeps the other keys in their first-seen order. This field is initialised
        /// after the dictionary above because static initializers run in textual order; declared
        /// earlier, it would read a null dictionary.
        /// </summary>
        private static readonly string[] SHEET_NAME_ARGUMENT_KEYS =
            SHEET_NAME_ARGUMENT_KEYS_BY_COMMAND_TYPE.Values.SelectMany(x => x).Distinct().OrderByDescending(x => x == "XwZ").ToArray();
    }
}
