/*
 * Logs each HTTP exchange passing through the pipeline as a single structured log entry. A message
 * template is built line by line while its argument values go into a parallel list. Slots for
 * response status, elapsed time, response headers and response content are reserved up front and
 * filled after the inner handler returns. With network logging off, only a one-line summary is
 * written at trace level. Otherwise headers from an allowed set and content bodies are written at
 * information level. Bodies are shown only for text media types unless binary logging is on, and
 * known secret fields are masked first.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Seldavex.PowerTools.Server.Extensions;
using Seldavex.PowerTools.Server.Interfaces;
using Seldavex.PowerTools.Server.Logging;

namespace Seldavex.PowerTools.Server
{
    internal class LoggingHandler : DelegatingHandler
    {
        /// <summary>
        /// Marker that replaces masked values in logged bodies and multipart parts.
        /// </summary>
        internal const string SENSITIVE_DATA_PLACEHOLDER = "*****";
        /// <summary>
        /// Null slot value. Reserved argument slots start as this and stay null if the send throws
        /// before they are filled.
        /// </summary>
        private const string NULL_PLACEHOLDER = null;
        private const string _NOT_DISPLAYED_PLACEHOLDER = "<not displayed>";
        private readonly bool _enableLogging;
        private readonly bool _enableBinaryLogging;

        private readonly ILogger _logger;

        private const string MS_FORMAT = "0.####";

        public LoggingHandler(HttpMessageHandler innerHandler, NetworkLogging logging, ILogger logger)
            : base(innerHandler)
        {
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));

            // Any nonzero flag enables the full log; the Binary flag also allows non-text bodies
            // to be shown.
            _enableLogging = logging != 0;
            _enableBinaryLogging = logging.HasFlag(NetworkLogging.Binary);
        }

        protected async override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request,
                                                                     CancellationToken cancellationToken)
        {
            // Use a single log message template passed to ILogger.Log* to ensure that we stay within the
            // spirit of facilitating log filtering by structured logging data.
            // It's also more efficient to pass a single message template with value
            // arguments rather than multiple log message templates.

            // The StringBuilder is used to "assemble" the log message template.
            var logBuffer = new StringBuilder();
            var logArgs = new List<object>();

            using (_logger.BeginScopeWithCorrelationData(("RequestId", Guid.NewGuid())))
            {
                // Template holes are matched to logArgs by position, not by name. Each Add must
                // therefore follow the order in which the holes appear in logBuffer.
                logBuffer.AppendLine("HTTP {Method} {RequestUri} responded {ResponseStatus} in {Elapsed} ms");

                logArgs.Add(request.Method.ToString().ToUpperInvariant());
                logArgs.Add(request.RequestUri!.ToString());

                // The status slot is reserved now and its index remembered, so it can be filled in
                // once the response arrives.
                var responseStatusIdx = logArgs.Count;
                logArgs.Add(NULL_PLACEHOLDER);

                var elapsedMsIdx = logArgs.Count;
                logArgs.Add(NULL_PLACEHOLDER);

                // With network logging disabled, the summary line is still written at Trace level,
                // with no header or body sections.
                if (!_enableLogging)
                {
                    // Time the request.
                    var traceTimer = Stopwatch.StartNew();
                    try
                    {
                        HttpResponseMessage response = await base.SendAsync(request, cancellationToken)
                                                                 .ConfigureAwait(false);
                        logArgs[responseStatusIdx] = DumpHttpStatus(response.StatusCode);
                        return response;
                    }
                    finally
                    {
                        traceTimer.Stop();
                        // Elapsed time is formatted with up to four decimals, so 12.345678 ms
                        // becomes 12.3457.
                        logArgs[elapsedMsIdx] = traceTimer.Elapsed.TotalMilliseconds.ToString(MS_FORMAT);
                        _logger.Log(LogLevel.Trace, new EventId(LoggingEvents.HttpRequest), logBuffer.ToString(), logArgs.ToArray());
                    }
                }

                // -- Request info
                logBuffer.AppendLine();
                logBuffer.AppendLine(FormatSectionHeader("Request Headers"));
                logBuffer.AppendLine("{RequestHeaders}");
                // Request headers and content headers are joined by a newline. A null content
                // contributes an empty second part.
                logArgs.Add(DumpHeaders(request.Headers) + Environment.NewLine +
                            DumpHeaders(request.Content?.Headers));

                logBuffer.AppendLine();
                logBuffer.AppendLine(FormatSectionHeader("Response Headers"));
                logBuffer.AppendLine("{ResponseHeaders}");

                var responseHeadersIdx = logArgs.Count;
                logArgs.Add(NULL_PLACEHOLDER);


                logBuffer.AppendLine();
                logBuffer.AppendLine(FormatSectionHeader("Request Content"));
                logBuffer.AppendLine("CLR Type: {RequestContentClrType}");
                logArgs.Add(DumpContentClrType(request.Content));

                logBuffer.AppendLine();
                logBuffer.AppendLine("{RequestContentAsString}");
                // The request body is rendered into its slot before the request is sent.
                logArgs.Add(await DumpContentAsString(request.Content, _enableBinaryLogging).ConfigureAwait(false));


                // -- Response info
                logBuffer.AppendLine();
                logBuffer.AppendLine();
                logBuffer.AppendLine(FormatSectionHeader("Response Content"));
                logBuffer.AppendLine("CLR Type: {ResponseContentClrType}");

                var responseContentClrTypeIdx = logArgs.Count;
                logArgs.Add(NULL_PLACEHOLDER);

                logBuffer.AppendLine();
                logBuffer.AppendLine("{ResponseContentAsString}");

                var responseContentAsStringIdx = logArgs.Count;
                logArgs.Add(NULL_PLACEHOLDER);

                logBuffer.AppendLine();

                // Time the request.
                var timer = Stopwatch.StartNew();
                try
                {
                    HttpResponseMessage response = await base.SendAsync(request, cancellationToken)
                                                             .ConfigureAwait(false);

                    // Status and response headers go into their reserved slots. If SendAsync
                    // throws, these slots stay null in the logged entry.
                    logArgs[responseStatusIdx] = DumpHttpStatus(response.StatusCode);
                    logArgs[responseHeadersIdx] = DumpHeaders(response.Headers) + Environment.NewLine +
                                                  DumpHeaders(response.Content?.Headers);

                    logArgs[responseContentClrTypeIdx] = DumpContentClrType(response.Content);
                    logArgs[responseContentAsStringIdx] = await DumpContentAsString(response.Content, _enableBinaryLogging).ConfigureAwait(false);

                    return response;
                }
                finally
                {
                    timer.Stop();
                    // The finally block logs even when the send throws, recording the elapsed time
                    // with null response fields.
                    logArgs[elapsedMsIdx] = timer.Elapsed.TotalMilliseconds.ToString(MS_FORMAT);
                    _logger.LogInformation(new EventId(LoggingEvents.HttpRequest), logBuffer.ToString(), logArgs.ToArray());
                }
            }
        }

        private string FormatSectionHeader(string headerText)
        {
            // For example, "Request Headers" becomes "# REQUEST HEADERS".
            return "# " + headerText.ToUpperInvariant();
        }

        private string? DumpContentClrType(HttpContent? content)
        {
            if (content == null)
            {
                return NULL_PLACEHOLDER;
            }

            // Returns the runtime type name of the content object.
            return content.GetType().ToString();
        }

        private static string? DumpHeaders(HttpHeaders? headers)
        {
            if (headers == null)
            {
                return NULL_PLACEHOLDER;
            }

            var sb = new StringBuilder();

            // Only allowed headers are printed, compared case-insensitively, so headers such as
            // Authorization or Cookie never appear. A header with several values gets one line per
            // value.
            foreach (var header in headers.Where(x => _whitelistHeaders.Contains(x.Key)))
            {
                foreach (var value in header.Value)
                {
                    sb.AppendLine($"{header.Key}: {value}");
                }
            }

            return sb.ToString().TrimEnd();
        }

        private string DumpHttpStatus(System.Net.HttpStatusCode statusCode)
        {
            // For example, 404 gives "404 NotFound". A code with no enum name prints its number
            // twice.
            return ((int)statusCode).ToString("d") + " " + statusCode.ToString("g");
        }

        internal static async Task<string?> DumpContentAsString(HttpContent? content, bool logBinaryContent)
        {
            if (content == null)
            {
                return NULL_PLACEHOLDER;
            }

            // Multipart bodies are rendered part by part, so each part is shown, hidden or masked
            // on its own.
            if (content is MultipartFormDataContent multipartContent)
            {
                var sb = new StringBuilder();
                foreach (var part in multipartContent)
                {
                    sb.AppendLine(DumpHeaders(part.Headers));
                    var contentType = part.Headers?.ContentType?.MediaType;

                    if (logBinaryContent || IsTextContentType(contentType))
                    {
                        // Part names are trimmed and lower-cased before the substring test. A part
                        // named "Password" or "auth_token" is therefore replaced whole by the
                        // mask.
                        var itemName = part.Headers?.ContentDisposition?.Name?.Trim().ToLower();
                        if (itemName != null && SENSITIVE_HEADER_NAMES.Any(n => itemName.Contains(n, StringComparison.Ordinal)))
                        {
                            sb.AppendLine(SENSITIVE_DATA_PLACEHOLDER);
                            sb.AppendLine();
                        }
                        else
                        {
                            // Other displayed parts are read as text and passed through the regex
                            // masking.
                            sb.AppendLine(StripSensitiveData(await part.ReadAsEncodedStringAsync().ConfigureAwait(false)));
                            sb.AppendLine();
                        }
                    }
                    else
                    {
                        // When binary logging is off, non-text parts are not read at all.
                        sb.AppendLine(_NOT_DISPLAYED_PLACEHOLDER);
                        sb.AppendLine();
                    }
                }

                return sb.ToString().TrimEnd();
            }
            else
            {
                var contentType = content.Headers?.ContentType?.MediaType;
                // For example, application/json is read and masked, while application/octet-stream
                // yields "<not displayed>" unless binary logging is on.
                if (logBinaryContent || IsTextContentType(contentType))
                {
                    return StripSensitiveData(await content.ReadAsEncodedStringAsync().ConfigureAwait(false));
                }

                return _NOT_DISPLAYED_PLACEHOLDER;
            }
        }

        private static bool IsTextContentType(string? mimeType)
        {
            // A missing media type counts as binary.
            if (string.IsNullOrEmpty(mimeType))
            {
                return false;
            }

            if (mimeType.StartsWith("text/", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (_otherTextMediaTypes.Contains(mimeType))
            {
                return true;
            }

            return false;
        }

        internal static string? StripSensitiveData(string? input)
        {
            // Null, empty or whitespace input is returned unchanged.
            if (string.IsNullOrWhiteSpace(input))
            {
                return input;
            }

            foreach (var regex in SENSITIVE_TEXT_REGEXES)
            {
                // Each pattern is applied in turn to the output of the previous one.
                if (regex.IsMatch(input))
                {
                    input = regex.Replace(input, (m) =>
                    {
                        if (m.Groups["SENSITIVE_VALUE"].Success)
                        {
                            // Only the captured value inside the match is replaced by the mask,
                            // and the surrounding key is kept: password="abc" becomes
                            // password="*****". Every occurrence of that value text within the
                            // match is replaced.
                            return m.Value.Replace(m.Groups["SENSITIVE_VALUE"].Value, SENSITIVE_DATA_PLACEHOLDER, StringComparison.Ordinal);
                        }
                        return m.Value;
                    });
                }
            }

            return input;
        }

        /// <summary>
        /// Singleline lets a value span line breaks, and IgnoreCase matches PASSWORD= as well as
        /// password=.
        /// </summary>
        private static readonly Regex[] SENSITIVE_TEXT_REGEXES = {
            new Regex("password=\"(?<SENSITIVE_VALUE>.*[^\"]*)\"", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase),
            new Regex("token=\"(?<SENSITIVE_VALUE>.*[^\"]*)\"", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase),
            new Regex("<authenticity_token>(?<SENSITIVE_VALUE>.*)</authenticity_token>", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase),
            new Regex("<modulus>(?<SENSITIVE_VALUE>.*)</modulus>", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase),
            new Regex("<exponent>(?<SENSITIVE_VALUE>.*)</exponent>", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase)
        };

        /// <summary>
        /// These substrings are checked against lower-cased multipart part names, not against HTTP
        /// headers.
        /// </summary>
        private static readonly string[] SENSITIVE_HEADER_NAMES = {
            "password", "token", "authenticity_token", "full_keychain_key", "crypted"
        };

        /// <summary>
        /// Headers allowed into the log; DumpHeaders drops every other header.
        /// </summary>
        private static readonly ISet<string> _whitelistHeaders = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "Accept", "Cache-Control", "Content-Disposition", "Content-Length", "Content-Type", "Etag",
            "Expires", "Last-Modified", "Status", "User-Agent"
        };

        private static readonly ISet<string> _otherTextMediaTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase) {
            "application/json", "application/javascript", "application/ecmascript", "application/rtf", "application/typescript",
            "application/xhtml+xml", "application/xml", "application/sql", "application/x-www-form-urlencoded",
            "application/graphql"
        };

    }
}
