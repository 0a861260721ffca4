/*
 * Base for httpd entry parsers driven by a regular expression with named groups and a date format,
 * both supplied by a subclass. Parse first checks a line against the expression. ParseMessage then
 * copies each named group into an HttpdLogEntry, converting the numbers and the timestamp, while
 * lines that do not match become an entry flagged invalid. ParseTimestamp splits the timestamp
 * group into a time and a zone name, parses the time with the format, and converts it to UTC using
 * the named zone or, failing that, the machine's local zone.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Logging;
using Seldavex.PowerTools.Globalization;
using Seldavex.PowerTools.Server.Common;
using Seldavex.PowerTools.Server.Common.LogMonitoring;
using Seldavex.PowerTools.Server.Common.LogMonitoring.Httpd;
using NewRelic.Api.Agent;

namespace Seldavex.PowerTools.Server.Agent.Logging.ServerMonitoring.Httpd;

internal abstract class RegexHttpdLogEntryParser : IHttpdLogEntryParser
{
    protected readonly Guid AgentKey;
    private readonly Regex _logEntryRegex;
    protected const string TIMESTAMP_TIMESTAMP_GROUP = "timestamp";
    protected const string TIMESTAMP_TIMEZONE_GROUP = "timezone";
    private readonly string _dateTimeFormat;
    protected ILogger Logger { get; }

    protected RegexHttpdLogEntryParser(
        Guid agentKey,
        Regex logEntryPattern,
        string dateTimeFormat,
        ILogger log)
    {
        this.AgentKey = agentKey;
        this._logEntryRegex = logEntryPattern ?? throw new ArgumentNullException(nameof(logEntryPattern));
        this._dateTimeFormat = dateTimeFormat;
        this.Logger = log ?? throw new ArgumentNullException(nameof(log));
    }

    private bool ParseDateTimeFromEntryFormat(string dateTimeAsString, out DateTime dateTime)
    {
        return DateTime.TryParseExact(dateTimeAsString, this._dateTimeFormat, PTCulture.Default, DateTimeStyles.AdjustToUniversal,
            out dateTime);
    }

    /// <summary>
    /// Static, so one flag is shared by every instance and subclass. After the first time-zone
    /// failure in the process, later failures log at Debug instead of Warning.
    /// </summary>
    private static bool _timeZoneParseFailureLogged = false;

    /// <summary>
    /// Takes a date and time joined by whitespace or T, then a space, then the zone name.
    /// Everything after that space goes into the timezone group, so zone names may contain spaces.
    /// </summary>
    private static readonly Regex TIMESTAMP_PATTERN = new Regex(@"(?<timestamp>[\w:-]+(\s|T)\S+) (?<timezone>.+)", RegexOptions.Compiled);

    protected bool ParseTimestamp(string fullTimestamp, out DateTime dateTime)
    {
        if (!string.IsNullOrEmpty(fullTimestamp))
        {
            Match match = TIMESTAMP_PATTERN.Match(fullTimestamp);
            // Parse the timestamp, which does not include timezone.
            if (match.Success && this.ParseDateTimeFromEntryFormat(match.Groups[TIMESTAMP_TIMESTAMP_GROUP].Value, out dateTime))
            {
                // Get the timezone GMT offset string.
                string timezone = match.Groups[TIMESTAMP_TIMEZONE_GROUP].Value;

                // Get the timezone
                TimeZoneInfo timeZone = TimeZoneInfoParser.GetTimeZoneInfoFromName(timezone);
                if (timeZone != null)
                {
                    // Perform conversion from GMT to UTC.
                    dateTime = TimeZoneInfo.ConvertTimeToUtc(dateTime, timeZone);
                    return true;
                }
                else
                {
                    // The first failure logs at Warning and adds a note that later failures drop
                    // to Debug; once the flag is set, the note is an empty string.
                    var logLevel = _timeZoneParseFailureLogged ? LogLevel.Debug : LogLevel.Warning;
                    this.Logger.Log(logLevel,
                        "{type} could not parse time zone from string {logTimestamp}, using local time zone. {logInfoMessage}",
                        this.GetType().Name,
                        fullTimestamp,
                        logLevel == LogLevel.Debug
                            ? string.Empty
                            : $"Future time zone parsing failures will be logged at {LogLevel.Debug} level.");
                    _timeZoneParseFailureLogged = true;
                    // Falling back to the local zone still returns true, so the entry counts as
                    // valid.
                    dateTime = TimeZoneInfo.ConvertTimeToUtc(dateTime, TimeZoneInfo.Local);
                    return true;
                }
            }
        }

        // Reached for an empty string, for text the pattern cannot split, or for a time that does
        // not fit the format.
        dateTime = DateTime.MinValue;
        return false;
    }

    protected virtual HttpdLogEntry ParseMessage(string httpdRequest, ILogSource logSource)
    {
        // IsValidRequest starts as true but is replaced below by the result of ParseTimestamp, so
        // an entry is valid exactly when its timestamp parsed.
        HttpdLogEntry httpdLogEntry = new HttpdLogEntry(this.AgentKey, logSource)
        {
            IsValidRequest = true,
            Raw = httpdRequest
        };

        // A group that the subclass pattern does not define or did not capture yields an empty
        // string. String fields then become empty, and the numeric parses below fail and leave
        // their properties unset.
        Match match = this._logEntryRegex.Match(httpdRequest);
        httpdLogEntry.IPAddress = match.Groups["ip"].Value;
        httpdLogEntry.Username = match.Groups["username"].Value;
        httpdLogEntry.LogName = match.Groups["log"].Value;
        // The timestamp group holds the full time together with its zone; ParseTimestamp splits it
        // further.
        httpdLogEntry.IsValidRequest = this.ParseTimestamp(match.Groups[TIMESTAMP_TIMESTAMP_GROUP].Value, out DateTime utcTime);
        httpdLogEntry.TimestampUtc = utcTime;
        if (int.TryParse(match.Groups["port"].Value, NumberStyles.Integer, PTCulture.Default, out int port))
        {
            httpdLogEntry.Port = port;
        }

        httpdLogEntry.HttpMethod = match.Groups["method"].Value;
        httpdLogEntry.Address = match.Groups["address"].Value;
        httpdLogEntry.TransportProtocol = match.Groups["protocol"].Value;
        httpdLogEntry.XForwardedForIP = match.Groups["forwardedIp"].Value;
        if (int.TryParse(match.Groups["responseCode"].Value, NumberStyles.Integer, PTCulture.Default,
            out int responseCode))
        {
            httpdLogEntry.ResponseCode = responseCode;
        }

        if (int.TryParse(match.Groups["responseLength"].Value, NumberStyles.Integer, PTCulture.Default,
            out int responseLength))
        {
            httpdLogEntry.ResponseContentLength = responseLength;
        }

        if (int.TryParse(match.Groups["requestLength"].Value, NumberStyles.Integer, PTCulture.Default,
            out int requestLength))
        {
            httpdLogEntry.RequestContentLength = requestLength;
        }

        if (double.TryParse(match.Groups["duration"].Value, NumberStyles.Float, PTCulture.Default,
            out double duration))
        {
            // The value is divided by 1000 before it is read as milliseconds, so a value of
            // 2500000 becomes 2500 ms.
            httpdLogEntry.ResponseTime = TimeSpan.FromMilliseconds(duration / 1000);
        }

        httpdLogEntry.RequestId = match.Groups["id"].Value;

        return httpdLogEntry;
    }

    [Trace]
    public HttpdLogEntry Parse(string httpdRequest, ILogSource logSource)
    {
        // The expression is matched here and then again inside ParseMessage.
        if (this.MatchesExpression(httpdRequest))
        {
            return this.ParseMessage(httpdRequest, logSource);
        }

        Logger.LogWarning("Could not parse HTTPD log entry {0}", httpdRequest);
        // An unmatched line still yields an entry, with Raw set and IsValidRequest false, rather
        // than null.
        return new HttpdLogEntry(this.AgentKey, logSource)
        {
            IsValidRequest = false,
            Raw = httpdRequest
        };
    }

    public bool MatchesExpression(string httpdRequest)
    {
        return this._logEntryRegex.Match(httpdRequest).Success;
    }
}
