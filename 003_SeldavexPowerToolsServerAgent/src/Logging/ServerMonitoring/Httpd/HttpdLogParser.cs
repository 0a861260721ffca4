/*
 * Turns httpd log lines into zero or one HttpdLogEntry each by handing them to an entry parser
 * that the factory picks by server version. Every method asks the factory for that parser on each
 * call instead of keeping one. Entries that fail the request id check or whose URL the URL parser
 * marks as ignored are dropped.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Seldavex.PowerTools.Server.Agent.LogMonitoring;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Httpd;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd;
using NewRelic.Api.Agent;

public sealed class HttpdLogParser : ILogParser<HttpdLogEntry>
{
    private readonly ITableauServerUrlParser _urlParser;

    public HttpdLogParser(IHttpdLogEntryParserFactory logEntryParserFactory, ITableauAgentServerInfo serverInfo, ITableauServerUrlParser urlParser)
    {
        this._logEntryParserFactory = logEntryParserFactory.AgainstNull(nameof(logEntryParserFactory));
        this._serverInfo = serverInfo.AgainstNull(nameof(serverInfo));
        this._urlParser = urlParser.AgainstNull(nameof(urlParser));
    }

    [Trace]
    public ImmutableArray<HttpdLogEntry> ParseMessage(IList<string> lines, ILogSource logSource)
    {
        lines.AgainstNull(nameof(lines));

        // Only the first line of the message is parsed; any further lines are not read.
        HttpdLogEntry httpdLogEntry = this._logEntryParserFactory.GetParser(this._serverInfo.Version).Parse(lines[0], logSource);
        // A dropped entry yields an empty array rather than null, so callers can always iterate
        // the result.
        if (httpdLogEntry.SeldavexRequestId.IsNullOrTableauEmpty() ||
            this._urlParser.ShouldIgnoreUrl(httpdLogEntry.Url))
        {
            return ImmutableArray<HttpdLogEntry>.Empty;
        }

        return ImmutableArray.Create(httpdLogEntry);
    }

    private readonly IHttpdLogEntryParserFactory _logEntryParserFactory;
    private readonly ITableauAgentServerInfo _serverInfo;

    public bool IsStartOfMessage(string line)
    {
        return this._logEntryParserFactory.GetParser(this._serverInfo.Version).MatchesExpression(line);
    }

    public DateTime? TryParseTimestampUtc(string line, ILogSource logSource)
    {
        DateTime? timestampUtc = this._logEntryParserFactory.GetParser(this._serverInfo.Version).Parse(line, logSource)?.TimestampUtc;
        // A missing timestamp becomes null, and so does default(DateTime), which equals
        // DateTime.MinValue. That is the value RegexHttpdLogEntryParser.ParseTimestamp sets when
        // it fails, so callers see no timestamp instead of year one.
        return timestampUtc == null || timestampUtc == default(DateTime) || timestampUtc == DateTime.MinValue ? null : timestampUtc;
    }
}
